/*
 * Appends timestamped entries to a log file and opens that file with the shell. For each entry the
 * file is opened, appended to and closed again, and the first failure to do so switches logging
 * off for the rest of the process. LogException, LogLine, LogFormat and LogErrorWithContext all
 * pass their text to WriteLogEntry. OpenFileInShell tries the shell open verb first, then Notepad,
 * then shows a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Nimble.Utils;


static class Logger
{
    /// <summary>
    /// Computed once, when the class is first used, from the local data folder and the product
    /// name.
    /// </summary>
    public static string LogFilePath = Path.Combine(ResourceLoader.GetLocalDataFolder(), Application.ProductName + Resources.NimbleLogFileExtension);

    /// <summary>
    /// Stays null until the first write, which sets it to LogFilePath; assigning it before then
    /// sends all entries to another file.
    /// </summary>
    public static string ActiveLogPath = null;
    private static bool canWrite = true;

    public static void LogErrorWithContext(Exception e, string message)
    {
        WriteLogEntry(message + Resources.GeneralNextLine);
        LogException(e);
    }

    /// <summary>
    /// Walks the inner exception chain recursively and writes a marker line before each inner
    /// exception.
    /// </summary>
    public static void LogException(Exception e)
    {
        LogLine(e.ToString());
        if (e.InnerException != null)
        {
            WriteLogEntry(Resources.GeneralInnerException);
            LogException(e.InnerException);
        }
    }

    public static void LogLine(string text)
    {
        WriteLogEntry(text + Environment.NewLine);
    }

    public static void WriteLogEntry(string text)
    {
        StreamWriter writer = null;

        // Once canWrite is false, every entry is dropped without raising an error; a failure while
        // closing the writer also sets it.
        if (!canWrite)
            return;
        try
        {
            if (ActiveLogPath == null)
            {
                ActiveLogPath = LogFilePath;
            }
            IOUtils.EnsureDirectory(Path.GetDirectoryName(ActiveLogPath));
            writer = File.AppendText(ActiveLogPath);
            writer.Write(string.Format(Resources.LogFormat, DateTime.Now, text));
        }
        catch ( Exception )
        {
            canWrite = false;
        }
        finally
        {
            try
            {
                if (writer != null)
                    writer.Close();
            }
            catch (System.IO.IOException )
            {
                canWrite = false;
            }
        }
    }

    public static void LogFormat(string format, params object[] arg)
    {
        LogLine(string.Format(format, arg));
    }

    public static void OpenLogFile()
    {
        // Before any entry is written, ActiveLogPath is null; File.Exists returns false for null,
        // so the user gets the not-exists message.
        OpenFileInShell(Logger.ActiveLogPath);
    }

    public static void OpenFileInShell(string filename)
    {
        if (File.Exists(filename))
        {
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
            psi.UseShellExecute = true;
            psi.FileName = filename;

            try
            {
                psi.Verb = Resources.ShellVerbOpen;
                System.Diagnostics.Process.Start(psi);
            }
            catch (System.ComponentModel.Win32Exception shellOpenException)
            {
                // A Win32Exception from the shell open is retried with Notepad. If Notepad also
                // fails, both error messages appear in one warning box.
                try
                {
                    System.Diagnostics.Process.Start(Resources.NotepadPath, filename);
                }
                catch (Exception notepadException)
                {
                    MessageBox.Show(Resources.LogNotepadStartFailed + shellOpenException.Message +
                                Resources.LogDirectoryStartFailed + notepadException.Message,
                                Application.ProductName + Resources.ExceptionWarning,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception startException)
            {
                MessageBox.Show(Resources.LogDirectoryStartFailedProceed + startException.Message,
                                Application.ProductName + Resources.ExceptionWarning,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        else
        {
            MessageBox.Show(Resources.DiagnosticLogNotExists,
                            Application.ProductName + Resources.ExceptionInformation,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }
    }
}
