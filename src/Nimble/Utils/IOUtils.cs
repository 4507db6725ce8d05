/*
 * Collects static helpers for the file system, file dialogs, settings persistence, shell launching
 * and updates, with two lazily created file dialogs shared across calls. Settings and a string set
 * are stored as XML files under the local data folder. Loaded settings fall back to factory
 * defaults, get missing delimiters filled in, get a viewer tool added if absent, and are
 * license-checked before they are returned. The open and save dialogs build their filter from
 * entries of the form "description|ext1,ext2" and record the chosen path in an MRUHistory. Update
 * checking downloads a version line and compares versions; when a newer release exists it extracts
 * and runs an updater, then hands the ReleaseInfo to a callback on a thread-pool thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Nimble;
using Nimble.Model;

namespace Nimble.Utils
{
    public static class IOUtils
    {
        /// <summary>
        /// One instance of each dialog is reused by every call, and each call resets it first so
        /// that options from an earlier call do not carry over.
        /// </summary>
        private static OpenFileDialog odInstance;
        private static SaveFileDialog sdInstance;

        /// <summary>
        ///   Create the specified directory on the file system if it doesn't already exist.
        /// </summary>
        /// <param name="folderPath"> Full path of the directory to create. </param>
        public static void EnsureDirectory(string folderPath)
        {
            // Directory.CreateDirectory also creates any missing intermediate folders, so a nested
            // path needs only one call.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
        }

        /// <summary>
        ///   Create the parent directory of the specified path if it doesn't already exist.
        /// </summary>
        public static void EnsureParentDirectory(string path, bool isFilePath)
        {
            // Path.GetDirectoryName drops the last segment, so for C:\a\b\c.txt the folder C:\a\b
            // is created.
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }
        }

        /// <summary>
        /// Compares the key with the checksum built from the product folder name, the given name,
        /// the current machine name and the default level.
        /// </summary>
        internal static bool IsValidKey(string key, string name)
        {
            return MatchesHash(key, AppInfo.DataFolderName, name, AppInfo.GetMachineName(), AppInfo.DefaultLevel);
        }

        internal static bool MatchesHash(string key, string product, string name, string machineName, int level)
        {
            // A null name becomes empty so that ComputeChecksum can call Replace on it without
            // throwing.
            if (name == null)
            {
                name = string.Empty;
            }
            // String equality here is ordinal and case-sensitive, and the checksum is all
            // lowercase, so a key containing uppercase letters never matches.
            return (key == ComputeChecksum(product, name, machineName, level));
        }

        /// <summary>
        /// Joins the lowercased product, name and machine name, the level and a fixed suffix with a
        /// separator, then MD5-hashes the result to Base64 and lowercases it.
        /// </summary>
        internal static string ComputeChecksum(string product, string name, string machineName, int level)
        {
            var str = string.Empty;
            // A string-table value is removed from the name, and the separator itself is removed
            // from the machine name so that it cannot add an extra field; the level uses
            // int.ToString with the current culture.
            return
                ComputeMd5Base64(
                    str + product.ToLowerInvariant() + StringTable.fb(1693665988) +
                    name.Replace(StringTable.fb(1693656973), string.Empty).ToLowerInvariant() +
                    StringTable.fb(1693665988) +
                    machineName.Replace(StringTable.fb(1693665988), string.Empty).ToLowerInvariant() +
                    StringTable.fb(1693665988) + level.ToString() + StringTable.fb(1693665988) +
                    StringTable.fb(1693665996)).ToLowerInvariant();
        }

        internal static Settings LoadSettings()
        {
            // The defaults are built up front so that both fallback paths below use the same
            // object.
            var defaults = DefaultSettingsFactory.CreateDefaultSettings();
            Settings settings = null;
            // Only FileNotFoundException is caught; any other load failure propagates to the
            // caller.
            try
            {
                var result =
                    ((Settings)
                        XmlFileHelper.LoadXml(Path.Combine(ResourceLoader.GetLocalDataFolder(), StringTable.fb(1693665827)),
                            typeof(Settings)));
                if ((result == null))
                {
                    ;
                }
                else
                {
                    settings = result;
                }
            }
            catch (FileNotFoundException)
            {
                Logger.LogFormat(StringTable.fb(1693665854),
                    new object[] {Path.Combine(ResourceLoader.GetLocalDataFolder(), StringTable.fb(1693665827))});
                settings = defaults;
            }
            // Covers a file that loaded but deserialized to null.
            if (settings == null)
            {
                settings = defaults;
            }
            // Each delimiter is filled in separately, so a file that lacks only some of them keeps
            // the rest; the column delimiters share one default and the row delimiters share
            // another.
            if (settings.LeftColumnDelimiter == null)
            {
                settings.LeftColumnDelimiter = StringTable.fb(1693659249);
            }
            if (settings.RightColumnDelimiter == null)
            {
                settings.RightColumnDelimiter = StringTable.fb(1693659249);
            }
            if (settings.ResultColumnDelimiter == null)
            {
                settings.ResultColumnDelimiter = StringTable.fb(1693659249);
            }
            if (settings.LeftRowDelimiter == null)
            {
                settings.LeftRowDelimiter = StringTable.fb(1693659232);
            }
            if (settings.RightRowDelimiter == null)
            {
                settings.RightRowDelimiter = StringTable.fb(1693659232);
            }
            if (settings.ResultRowDelimiter == null)
            {
                settings.ResultRowDelimiter = StringTable.fb(1693659232);
            }
            // This runs after the fallbacks so that defaults get the viewer-tool check too; a null
            // Tools list is left as it is.
            AddViewerToolIfMissing(settings.Tools);
            // The license check runs on the final object, after defaults and delimiter patches
            // have been applied.
            settings.CheckLicense();
            var isLocked = settings.IsLocked;
            return settings;
        }

        /// <summary>
        /// Appends the factory viewer tool unless some tool's lowercased executable path contains a
        /// fixed marker string.
        /// </summary>
        private static void AddViewerToolIfMissing(List<Tool> tools)
        {
            if ((tools == null))
            {
                return;
            }
            if (!tools.Any(tool => tool.Executable.ToLowerInvariant().Contains(StringTable.fb(1693666031))))
            {
                tools.Add(DefaultSettingsFactory.CreateViewerTool());
            }
        }

        /// <summary>
        /// Serializes a deep clone, so the XML writer works on a snapshot separate from the live
        /// settings object.
        /// </summary>
        internal static void SaveSettings(Settings settings)
        {
            var copy = XmlFileHelper.DeepClone<Settings>(settings);
            XmlFileHelper.SaveXml(Path.Combine(ResourceLoader.GetLocalDataFolder(), StringTable.fb(1693665827)), copy);
        }

        internal static void SaveStringSet(HashSet<string> recentFiles)
        {
            // The data folder is created first so that the save also works when the folder does
            // not exist yet.
            EnsureDirectory(ResourceLoader.GetLocalDataFolder());
            XmlFileHelper.SaveXml(Path.Combine(ResourceLoader.GetLocalDataFolder(), StringTable.fb(1693665908)), recentFiles);
        }

        /// <summary>
        /// Returns an empty set when the file is missing; duplicate entries in the file collapse
        /// into one because the result is a set.
        /// </summary>
        internal static HashSet<string> LoadStringSet()
        {
            var path = Path.Combine(ResourceLoader.GetLocalDataFolder(), StringTable.fb(1693665908));
            var set = new HashSet<string>();
            if (File.Exists(path))
            {
                foreach (var entry in (string[]) XmlFileHelper.LoadXml(path, typeof(string[])))
                {
                    set.Add(entry);
                }
                return set;
            }
            return new HashSet<string>();
        }

        /// <summary>
        ///   Opens the specified directory in the shell.
        /// </summary>
        /// <param name="directoryPath"> Full path of the directory to open. </param>
        public static void OpenFolder(string directoryPath)
        {
            // A missing directory shows a warning box instead of launching anything.
            if (Directory.Exists(directoryPath))
            {
                var startInfo = new ProcessStartInfo {UseShellExecute = true, FileName = directoryPath};
                // First tries shell execute with a verb from the string table; if the shell throws
                // Win32Exception, starts a fixed program with the directory as its argument.
                try
                {
                    startInfo.Verb = StringTable.fb(1693676279);
                    Process.Start(startInfo);
                }
                catch (Win32Exception)
                {
                    Process.Start(StringTable.fb(1693665858), directoryPath);
                }
            }
            else
            {
                // Placeholder {0} receives a newline and {1} receives the path.
                MessageBox.Show(string.Format(StringTable.fb(1693665885), Environment.NewLine, directoryPath),
                    (AppInfo.DataFolderName + StringTable.fb(1693665673)),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// extensionFilters must be non-empty, and each entry must have the form
        /// "description|extensions"; the filter string is built once here and passed to the core
        /// method.
        /// </summary>
        public static bool ShowOpenDialog(string fileType, MRUHistory history, string dialogTitle,
            out string filePath, string[] extensionFilters)
        {
            var filters = GetFilters(extensionFilters);
            return ShowOpenDialogCore(fileType, history, dialogTitle, out filePath, extensionFilters, filters);
        }

        /// <summary>
        /// Returns false on cancel, leaving filePath null; on OK it sets filePath and records it in
        /// history when it differs from the last file name.
        /// </summary>
        public static bool ShowOpenDialogCore(string fileType, MRUHistory history, string dialogTitle,
            out string filePath, string[] extensionFilters, string filters)
        {
            filePath = null;

            if (odInstance == null)
            {
                odInstance = new OpenFileDialog();
            }
            else
            {
                odInstance.Reset();
            }

            odInstance.AddExtension = true;
            // DefaultExt is the text after the first '|' of the first entry, so "Text|txt" gives
            // "txt".
            odInstance.DefaultExt = extensionFilters[0].Split('|')[1];
            if (history != null)
            {
                // A path whose file-name part is empty clears FileName; otherwise an existing
                // folder sets InitialDirectory and the bare name, and any other value goes to
                // FileName unchanged.
                if (Path.GetFileNameWithoutExtension(history.LastFileName) == string.Empty)
                {
                    odInstance.FileName = string.Empty;
                }
                else
                    if (!string.IsNullOrEmpty(history.LastFileName) &&
                        Directory.Exists(Path.GetDirectoryName(history.LastFileName)))
                    {
                        odInstance.InitialDirectory = Path.GetDirectoryName(history.LastFileName);
                        odInstance.FileName = Path.GetFileName(history.LastFileName);
                    }
                    else
                    {
                        odInstance.FileName = history.LastFileName;
                    }
            }
            odInstance.Filter = filters;
            odInstance.Title = (dialogTitle + StringTable.fb(1693665763)) + fileType;
            odInstance.ValidateNames = true;

            if (odInstance.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            filePath = odInstance.FileName;

            // A path equal to LastFileName is not added again, so opening the same file twice in a
            // row records it once.
            if ((history != null) && (history.LastFileName != filePath))
            {
                history.LastFileName = filePath;
                history.FileNames.Add(filePath);
            }

            return true;
        }

        public static bool ShowSaveDialog(string fileType, MRUHistory history, string dialogTitle, ref string filePath,
            string[] extensionFilters)
        {
            var filters = GetFilters(extensionFilters);

            return ShowSaveDialogCore(fileType, history, dialogTitle, ref filePath, extensionFilters, filters);
        }

        /// <summary>
        /// Turns {"Text|txt,csv"} into "Text (*.txt,*.csv)|*.txt;*.csv|" followed by one final
        /// string-table entry; an entry with no '|' makes split[1] throw IndexOutOfRangeException.
        /// </summary>
        private static string GetFilters(string[] extensionFilters)
        {
            var filters = string.Empty;

            foreach (var extensionFilter in extensionFilters)
            {
                var split = extensionFilter.Split('|');
                var description = split[0];
                var extensions = split[1].Split(',');

                var pattern = string.Empty;
                var wildcard = string.Empty;

                foreach (var extension in extensions)
                {
                    pattern += string.Format("*.{0};", extension);
                    wildcard += string.Format("*.{0},", extension);
                }
                // Trimming the trailing separators keeps ';' or ',' from following the last
                // extension.
                pattern = pattern.TrimEnd(';');
                wildcard = wildcard.TrimEnd(',');
                filters += string.Format("{0} ({1})|{2}|", description, wildcard, pattern);
            }
            // The final entry goes after the trailing '|' left by the loop, which completes the
            // alternating description|pattern list.
            filters += StringTable.fb(1693665583);
            return filters;
        }

        /// <summary>
        /// Unlike the open dialog, the starting location comes from the ref filePath rather than
        /// from history; on cancel filePath is left as it was and false is returned.
        /// </summary>
        public static bool ShowSaveDialogCore(string fileType, MRUHistory history, string dialogTitle, ref string filePath,
            string[] extensionFilters, string filters)
        {
            if (sdInstance == null)
            {
                sdInstance = new SaveFileDialog();
            }
            else
            {
                sdInstance.Reset();
            }

            // An existing folder is split into InitialDirectory and the file name; otherwise the
            // whole value, null included, goes to FileName.
            if (!string.IsNullOrEmpty(filePath) && Directory.Exists(Path.GetDirectoryName(filePath)))
            {
                sdInstance.InitialDirectory = Path.GetDirectoryName(filePath);
                sdInstance.FileName = Path.GetFileName(filePath);
            }
            else
            {
                sdInstance.FileName = filePath;
            }

            sdInstance.AddExtension = true;
            sdInstance.DefaultExt = extensionFilters[0].Split('|')[1];
            sdInstance.Filter = filters;
            sdInstance.Title = (dialogTitle + StringTable.fb(1693665537)) + fileType;
            sdInstance.ValidateNames = true;
            if (sdInstance.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            filePath = sdInstance.FileName;

            if ((history != null) && (history.LastFileName != filePath))
            {
                history.LastFileName = filePath;
                history.FileNames.Add(filePath);
            }
            return true;
        }

        /// <summary>
        /// Creates or overwrites the file, then records noun, separator and path in recentFiles
        /// through AddOrReplace; it always returns true, and I/O errors propagate as exceptions.
        /// </summary>
        public static bool WriteTextFile(string filePath, string text, HashSet<string> recentFiles,
            string noun)
        {
            // The using block closes the writer before the path is recorded.
            using (var writer = File.CreateText(filePath))
            {
                writer.Write(text);
            }
            Extensions.AddOrReplace(recentFiles, noun + StringTable.fb(1693661889) + filePath);
            return true;
        }

        /// <summary>
        ///   Hashes the specified input string using the MD5 algorithm.
        /// </summary>
        /// <param name="fromThisValue"> The input string to be hashed. </param>
        public static string ComputeMd5Base64(string fromThisValue)
        {
            // Hashes the UTF-16 little-endian bytes of the string, since Encoding.Unicode is
            // UTF-16LE.
            var hashBytes =
                new MD5CryptoServiceProvider().ComputeHash(Encoding.Unicode.GetBytes(fromThisValue.ToCharArray()));
            // Base64 length is ceil(n/3)*4; MD5's 16 bytes give ceil(16/3)=6 groups, so 24
            // characters including padding.
            var charArray = new char[Convert.ToInt32((Math.Ceiling((hashBytes.Length/3d))*4d))];
            Convert.ToBase64CharArray(hashBytes, 0, hashBytes.Length, charArray, 0);
            return new string(charArray);
        }

        /// <summary>
        /// Tries shell execute on the path, then two fixed programs with the path as argument, and
        /// logs and shows a warning if all three fail; only a Win32Exception from the first attempt
        /// starts the fallbacks.
        /// </summary>
        internal static void OpenWithShell(string filePath)
        {
            try
            {
                var startInfo = new ProcessStartInfo()
                {
                    UseShellExecute = true,
                };
                startInfo.FileName = filePath;
                Process.Start(startInfo);
                return;
            }
            catch (Win32Exception)
            {
                try
                {
                    Process.Start(StringTable.fb(1693665552), filePath);
                }
                catch (Exception)
                {
                    try
                    {
                        Process.Start(StringTable.fb(1693665635), filePath);
                    }
                    catch (Exception)
                    {
                        Logger.LogLine(StringTable.fb(1693665661));
                        MessageBox.Show(AppInfo.DataFolderName + StringTable.fb(1693665463) + filePath,
                            (Application.ProductName + StringTable.fb(1693665493)), MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Always returns a non-null ReleaseInfo: either one parsed from the last downloaded line,
        /// or one marked as failed with the exception text as its changelog.
        /// </summary>
        private static ReleaseInfo GetLatestAvailableVersion()
        {
            ReleaseInfo info = null;

            var versionCheckUrl = AppInfo.GetVersionCheckUrl();
            try
            {
                var result = string.Empty;
                using (var client = new WebClient())
                {
                    client.Headers.Add(StringTable.fb(1693665322), StringTable.fb(1693665343));
                    client.Headers.Add(StringTable.fb(1693665294), StringTable.fb(1693665306));
                    // Requests go through the system proxy with the current user's default
                    // credentials.
                    client.Proxy = WebRequest.DefaultWebProxy;
                    client.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    result = client.DownloadString(versionCheckUrl).Trim();
                }
                // The text is split on the characters of a string-table value, and only the last
                // line's comma-separated fields are used.
                var lines = result.Trim().Split(StringTable.fb(1693659241).ToCharArray());
                info = new ReleaseInfo(lines[lines.Length - 1].Split(','));
                // CompareTo greater than zero means the remote version is strictly newer, so an
                // equal version reports no update.
                info.SetUpdateAvailable(info.GetVersion().CompareTo(AppInfo.GetVersion()) > 0);
                return info;
            }
            catch (Exception exception)
            {
                Logger.LogErrorWithContext(exception, string.Format(StringTable.fb(1693665356), versionCheckUrl));
                // info is non-null here only if the exception came after construction, for example
                // from GetVersion; that partly filled object is then reused.
                if (info == null)
                {
                    info = new ReleaseInfo();
                }
                info.SetHasFailed(true);
                info.SetChangelog(exception.ToString());
                info.SetErrorMessage(StringTable.fb(1693667263));
            }
            return info;
        }

        /// <summary>
        ///   Extracts the updater to the temporary folder and runs it with the download location of the provided release.
        /// </summary>
        /// <param name = "updateInfo">ReleaseInfo describing the update to be installed</param>
        internal static bool RunUpdater(ReleaseInfo updateInfo)
        {
            var downloadUrl = updateInfo.GetDownloadUrl();
            var executableName = StringTable.fb(1693667310);
            var folderPath = Path.GetTempPath();
            // The updater executable is written from an embedded resource into the temp folder,
            // which must happen before it can be started.
            AssemblyResolver.ExtractResource(executableName, folderPath);

            var updaterPath = Path.Combine(folderPath, executableName);
            // Redirecting standard output and standard error requires UseShellExecute to be false.
            var startInfo = new ProcessStartInfo
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                Verb = StringTable.fb(1693667269)
            };

            // Double quotes are stripped from the URL before it goes into the argument format; a
            // null URL stays null.
            var url = downloadUrl == null ? null : downloadUrl.Replace("\"", string.Empty);

            // The second argument is the folder containing the entry assembly.
            var appFolder = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            startInfo.CreateNoWindow = true;
            startInfo.Arguments = string.Format(StringTable.fb(1693667273), url, appFolder);
            startInfo.FileName = updaterPath;

            var p = Process.Start(startInfo);

            // Standard error is read asynchronously while standard output is read synchronously,
            // so neither pipe can fill up and block the child while the other one is being
            // drained.
            var errorReader = p.StandardError.ReadToEndAsync();
            var output = p.StandardOutput.ReadToEnd();
            var error = errorReader.Result;

            p.WaitForExit();
            var exitCode = p.ExitCode;
            p.Dispose();

            // Only a positive exit code counts as failure; on failure stdout becomes the error
            // message and stderr the changelog, both on the same ReleaseInfo.
            if (exitCode > 0)
            {
                Logger.LogLine(string.Format(StringTable.fb(1693667121), output, error));
                updateInfo.SetHasFailed(true);
                updateInfo.SetChangelog(error);
                updateInfo.SetErrorMessage(output);
                return false;
            }
            return true;
        }

        /// <summary>
        ///   Get the latest version and install it if there is one
        /// </summary>
        private static ReleaseInfo GetLatestVersionAndInstallIfAvailable()
        {
            // RunUpdater records a failing exit on this same ReleaseInfo, so its return value is
            // not needed here; exceptions are caught and recorded on it in the same way.
            var latestUpdateInfo = GetLatestAvailableVersion();
            if (latestUpdateInfo.IsUpdateAvailable())
            {
                try
                {
                    RunUpdater(latestUpdateInfo);
                }
                catch (Exception exception)
                {
                    Logger.LogException(exception);
                    latestUpdateInfo.SetHasFailed(true);
                    latestUpdateInfo.SetChangelog(exception.ToString());
                    latestUpdateInfo.SetErrorMessage(exception.Message);
                }
            }
            return latestUpdateInfo;
        }

        /// <summary>
        /// Checks on a worker thread for a new version, installs it if one is available, and passes the result
        /// to the callback.
        /// </summary>
        /// <param name="showMessages">Value passed on to the callback together with the result</param>
        internal static void CheckForUpdateAsync(Action<ReleaseInfo, bool> postBackAction, bool showMessages)
        {
            // The callback runs on the thread-pool thread, not the UI thread, so a Windows Forms
            // caller must marshal back before touching controls; exceptions thrown by the callback
            // are not caught here.
            ThreadPool.QueueUserWorkItem(
                delegate (Object state)
                {
                    var latestUpdateInfo = GetLatestVersionAndInstallIfAvailable();
                    postBackAction(latestUpdateInfo, showMessages);
                }
            );
        }
    }
}
