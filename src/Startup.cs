/*
 * Starts the program either as a console tool or as a Windows Forms window, depending on whether
 * any command-line arguments were given. Main installs the exception logging handlers and the
 * assembly resolver, then runs the message loop with a MainContext. The MainContext constructor
 * loads the settings, sets the log path and then takes one of two paths. With arguments,
 * ConsoleRun attaches a console and parses the options through Mono.Options into OptionState and
 * UpdateOptions. It then validates them, loads both files into the shared Settings object, and
 * either hands that object to GuiRun or runs an Executor and writes the result. Without arguments,
 * GuiRun sets MainForm directly. The showProgress field is set by ConsoleRun and read by the
 * progress callbacks while the Executor runs.
 */
using Nimble;
using Nimble.Model;
using Nimble.Utils;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

static class Startup
{
    // Единственная точка входа для приложения.
    [STAThread]
    static void Main(string[] args)
    {
        // Both handlers only log. ThreadException receives exceptions that escape Windows Forms
        // event handlers on the UI thread, and UnhandledException receives exceptions from any
        // other thread in the domain.
        Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
        // This is registered before MainContext is constructed, so assembly loads triggered by the
        // settings, the option parsing or the form can fall back to
        // AssemblyResolver.ResolveAssembly when normal probing fails.
        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolver.ResolveAssembly);

        Application.EnableVisualStyles();
        // SetCompatibleTextRenderingDefault throws once any window has been created, so it must
        // run here, before MainContext can build a form.
        Application.SetCompatibleTextRenderingDefault(false);
        // If the console path finishes, Environment.Exit ends the process inside the constructor
        // and this loop never starts. Otherwise this loop shows the main form, and
        // onMainFormClosed ends it.
        Application.Run(new MainContext(args));
    }
    static void OnThreadException(object sender,
        System.Threading.ThreadExceptionEventArgs e)
    {
        HandleException(e.Exception);
    }
    static void OnUnhandledException(object sender,
        UnhandledExceptionEventArgs e)
    {
        HandleException((Exception)e.ExceptionObject);
    }
    /// <summary>
    /// The handler logs and returns. For the AppDomain event the runtime still terminates the
    /// process afterwards, as it does for any unhandled exception.
    /// </summary>
    static void HandleException(Exception ex)
    {
        Logger.LogException(ex);
    }
    /// <summary>
    /// This is the context passed to Application.Run. It shows a form only when GuiRun has assigned
    /// MainForm; the console path instead ends the process from the constructor.
    /// </summary>
    public sealed class MainContext : ApplicationContext
    {
        /// <summary>
        /// This is written once in ConsoleRun, before the Executor is created, and read on every
        /// PrintProgress call.
        /// </summary>
        private bool showProgress;

        [DllImport("kernel32", EntryPoint = "FreeConsole", SetLastError = true)]
        static extern bool FreeConsole();

        [DllImport("kernel32", EntryPoint = "AllocConsole", SetLastError = true)]
        static extern bool AllocConsole();
        [DllImport("kernel32.dll", EntryPoint = "AttachConsole", SetLastError = true)]
        static extern bool AttachConsole(uint dwProcessId);
        public MainContext(string[] args)
        {
            // One Settings instance is shared. The console path overwrites its text, file and case
            // fields in memory before giving it to the form or to the Executor.
            Settings applicationSettings = IOUtils.LoadSettings();
            Logger.ActiveLogPath = applicationSettings.LogFilename;

            // Any argument at all selects the console path, including a request for help.
            if (args.Length != 0)
            {
                int ExitCode = ConsoleRun(args, applicationSettings);

                // Only -1 keeps the process running, and ConsoleRun returns it after GuiRun has
                // set MainForm. Every other code, including 0 and -2, ends the process here with
                // that code as the exit code.
                if (ExitCode != -1)
                {
                    Environment.Exit(ExitCode);
                }
            }
            else
            {
                GuiRun(applicationSettings);
            }
        }
        /// <summary>
        /// Application.Exit stops the loop started by Application.Run, so Main returns.
        /// </summary>
        void onMainFormClosed(object sender, EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// The returned codes are 0 for success or help, 1 for a parse error or leftover arguments,
        /// -2 for locked settings and -1 when the window takes over. Codes 12 and 13 mean the
        /// output file could not be written. Any other positive value is a sum of the validation
        /// bits 0x02, 0x04, 0x08 and 0x10.
        /// </summary>
        private int ConsoleRun(string[] args, Settings applicationSettings)
        {
            OptionState argSet = new OptionState();

            // The console is attached before parsing so that parse errors can be printed.
            AttachOrAllocConsole();

            argSet.showHelp = false;
            // UpdateOptions must exist before Parse runs, because every OptionState setter writes
            // through Arguments.
            argSet.Arguments = new UpdateOptions();

            // Each entry pairs a prototype and a description from StringTable with a callback. The
            // Set*Flag callbacks treat any non-null value as on and null as off.
            Mono.Options.OptionSet p = new Mono.Options.OptionSet()
            {
                { StringTable.fb(1693677890), StringTable.fb(1693677904), new Action<string>(argSet.SetLeftFile) },
                { StringTable.fb(1693677699), StringTable.fb(1693677714), new Action<string>(argSet.SetRightFile) },
                { StringTable.fb(1693677774), StringTable.fb(1693677790), new Action<string>(argSet.SetOutputFile) },
                { StringTable.fb(1693677628), StringTable.fb(1693677582), new Action<string>(argSet.SetMatchFlag) },
                { StringTable.fb(1693679525), StringTable.fb(1693679543), new Action<string>(argSet.SetJoinFlag) },
                { StringTable.fb(1693679612), StringTable.fb(1693679567), new Action<string>(argSet.SetMatchReversedFlag) },
                { StringTable.fb(1693679462), StringTable.fb(1693679476), new Action<string>(argSet.SetUnionFlag) },
                { StringTable.fb(1693679272), StringTable.fb(1693679292), new Action<string>(argSet.SetSymmetricDiffFlag) },
                { StringTable.fb(1693679355), StringTable.fb(1693679316), new Action<string>(argSet.SetDistinctFlag) },
                { StringTable.fb(1693679115), StringTable.fb(1693679201), new Action<string>(argSet.SetGroupFlag) },
                { StringTable.fb(1693678995), StringTable.fb(1693679072), new Action<string>(argSet.SetSortFlag) },
                { StringTable.fb(1693678880), StringTable.fb(1693678903), new Action<string>(argSet.SetReverseFlag) },
                { StringTable.fb(1693678973), StringTable.fb(1693678923), new Action<string>(argSet.SetCaseSensitiveFlag) },
                { StringTable.fb(1693678732), StringTable.fb(1693678736), new Action<string>(argSet.SetOpenWindowFlag) },
                { StringTable.fb(1693678840), StringTable.fb(1693678792), new Action<string>(argSet.SetProgressFlag) },
                { StringTable.fb(1693678639), StringTable.fb(1693678654), new Action<string>(argSet.SetHelpFlag) },
            };

            try
            {
                p.Parse(args);
            }
            catch (ReleaseException ex)
            {
                Logger.LogException(ex);

                System.Console.ForegroundColor = ConsoleColor.Red;
                System.Console.WriteLine(StringTable.fb(1693678623));
                System.Console.WriteLine(ex.Message);
                System.Console.ResetColor();

                // When the exception carries an option, that option's names and description are
                // printed after the message.
                if (ex.GetPayload() != null)
                {
                    // WriteOptionNames updates size by reference, and WriteOptionDescription uses
                    // it so the description lines up after the names. The same pattern below
                    // resets size to 0 before each option.
                    int size = 0;

                    p.WriteOptionNames(System.Console.Out,
                        ex.GetPayload(), ref size);

                    p.WriteOptionDescription(System.Console.Out,
                        ex.GetPayload(), size);

                    System.Console.WriteLine();
                }
                // The usage hint is formatted with the program's name, taken from the entry
                // assembly's file name without its extension.
                System.Console.WriteLine(String.Format(StringTable.fb(1693678719),
                    Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)));
                return 1;
            }

            // Unrecognised leftover arguments are an error (exit code 1); PrintHelp lists them
            // before the usage text.
            if (p.Extra != null && p.Extra.Count > 0)
            {
                PrintHelp(p);
                return 1;
            }

            // Help is handled before the lock check, so it still works when the settings are
            // locked.
            if (argSet.showHelp)
            {
                PrintHelp(p);
                return 0;
            }

            int ReturnCode = 0;

            // Locked settings stop the run before any file is read, and the constructor then exits
            // with -2.
            if (applicationSettings.IsLocked)
            {
                PrintError(StringTable.fb(1693664172));
                return -2;
            }

            // The flag is stored before the Executor exists, so the count callbacks already see
            // it.
            SetShowProgress(argSet.Arguments.GetShowProgress());

            // Each validation step adds its own bit instead of returning, so one run reports every
            // problem. For example, with no files but one operation chosen: File.Exists returns
            // false for a null or empty path, so 0x02 + 0x08 + 0x10 = 26.
            if (string.IsNullOrEmpty(argSet.Arguments.GetLeftFile()) && string.IsNullOrEmpty(argSet.Arguments.GetRightFile()))
            {
                ReturnCode += 0x02;
                System.Console.ForegroundColor = ConsoleColor.Red;
                System.Console.WriteLine(StringTable.fb(1693664130));
                System.Console.ResetColor();
                int size = 0;

                p.WriteOptionNames(System.Console.Out,
                            p[StringTable.fb(1693664200)], ref size);

                p.WriteOptionDescription(System.Console.Out,
                    p[StringTable.fb(1693664200)], size);

                size = 0;
                p.WriteOptionNames(System.Console.Out,
                            p[StringTable.fb(1693664208)], ref size);

                p.WriteOptionDescription(System.Console.Out,
                    p[StringTable.fb(1693664208)], size);
            }
            // At least one of these operations, or the open-window flag, is required. The other
            // flags alone do not pass this check.
            if (!argSet.Arguments.GetMatch() && !argSet.Arguments.GetMatchReversed() && !argSet.Arguments.GetUnion()
                && !argSet.Arguments.GetSymmetricDiff() && !argSet.Arguments.GetJoin() && !argSet.Arguments.GetOpenWindow())
            {
                ReturnCode += 0x04;
                System.Console.ForegroundColor = ConsoleColor.Red;
                System.Console.WriteLine(StringTable.fb(1693664216));
                System.Console.ResetColor();
                System.Console.WriteLine(StringTable.fb(1693664114));
                int size = 0;

                p.WriteOptionNames(System.Console.Out,
                            p[StringTable.fb(1693664077)], ref size);

                p.WriteOptionDescription(System.Console.Out,
                    p[StringTable.fb(1693664077)], size);

                size = 0;
                p.WriteOptionNames(System.Console.Out,
                            p[StringTable.fb(1693664086)], ref size);

                p.WriteOptionDescription(System.Console.Out,
                    p[StringTable.fb(1693664086)], size);

                size = 0;
                p.WriteOptionNames(System.Console.Out,
                            p[StringTable.fb(1693664095)], ref size);

                p.WriteOptionDescription(System.Console.Out,
                    p[StringTable.fb(1693664095)], size);

                size = 0;
                p.WriteOptionNames(System.Console.Out,
                            p[StringTable.fb(1693663911)], ref size);

                p.WriteOptionDescription(System.Console.Out,
                    p[StringTable.fb(1693663911)], size);

                size = 0;
                p.WriteOptionNames(System.Console.Out,
                            p[StringTable.fb(1693663919)], ref size);

                p.WriteOptionDescription(System.Console.Out,
                    p[StringTable.fb(1693663919)], size);
            }
            // Each file is checked separately, so a missing left file and a missing right file add
            // 0x08 and 0x10 independently.
            if (!File.Exists(argSet.Arguments.GetLeftFile()))
            {
                ReturnCode += 0x08;
                System.Console.ForegroundColor = ConsoleColor.Red;
                System.Console.WriteLine(StringTable.fb(1693663927) + argSet.Arguments.GetLeftFile() + StringTable.fb(1693662179));
                System.Console.ResetColor();
            }

            if (!File.Exists(argSet.Arguments.GetRightFile()))
            {
                ReturnCode += 0x10;
                System.Console.ForegroundColor = ConsoleColor.Red;
                System.Console.WriteLine(StringTable.fb(1693663889) + argSet.Arguments.GetRightFile() + StringTable.fb(1693662179));
                System.Console.ResetColor();
            }

            // Returning on any nonzero sum means ReadAllText below is only reached when both paths
            // exist.
            if (ReturnCode > 0)
            {
                return ReturnCode;
            }

            // The command-line texts and paths replace the values that were loaded from the
            // settings, but only in memory.
            applicationSettings.Left = File.ReadAllText(argSet.Arguments.GetLeftFile());
            applicationSettings.LeftFile = argSet.Arguments.GetLeftFile();
            applicationSettings.LeftTitle = StringTable.fb(1693656212);

            applicationSettings.Right = File.ReadAllText(argSet.Arguments.GetRightFile());
            applicationSettings.RightFile = argSet.Arguments.GetRightFile();
            applicationSettings.RightTitle = StringTable.fb(1693656256);


            // This value is inverted: the flag set by SetCaseSensitiveFlag turns IgnoreCase off.
            applicationSettings.IgnoreCase = !argSet.Arguments.GetCaseSensitive();

            // The window receives the settings with both files already loaded. Returning -1 tells
            // the constructor not to exit, so the outer Application.Run shows the form.
            if (argSet.Arguments.GetOpenWindow())
            {
                GuiRun(applicationSettings);
                return -1;
            }

            // The int callbacks print the left, right and result counts, only when progress output
            // is on. The string callback prints the error message, always, in red.
            using (Executor cr = new Executor(applicationSettings, new Action<int>(this.OnLeftCounted), new Action<int>(
                    (num) => PrintProgress(StringTable.fb(1693656256), num)),
                    new Action<int>(this.OnResultCounted), new Action<string>(this.PrintError)))
            {
                // ApplyOperations must run before GetResult, which reads what it produced.
                cr.ApplyOperations(argSet.Arguments);

                // Without an output file, the result goes to standard output.
                if (String.IsNullOrEmpty(argSet.Arguments.GetOutputFile()))
                {
                    System.Console.WriteLine(cr.GetResult());
                }
                else
                {
                    // DirectoryNotFoundException derives from IOException, so it has to be caught
                    // first for code 12 to be reachable.
                    try
                    {
                        IOUtils.WriteTextFile(argSet.Arguments.GetOutputFile(), cr.GetResult(), null, null);
                    }
                    catch (DirectoryNotFoundException)
                    {
                        System.Console.ForegroundColor = ConsoleColor.Red;
                        System.Console.WriteLine(StringTable.fb(1693663996) + argSet.Arguments.GetOutputFile());
                        System.Console.ResetColor();
                        return 12;
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        System.Console.ForegroundColor = ConsoleColor.Red;
                        System.Console.WriteLine(StringTable.fb(1693663776) + argSet.Arguments.GetOutputFile());
                        System.Console.ResetColor();
                        System.Console.WriteLine(ex.ToString());
                        return 13;
                    }
                }
            }
            return 0;
        }

        private void OnLeftCounted(int num)
        {
            PrintProgress(StringTable.fb(1693656212), num);
        }

        private void OnResultCounted(int count)
        {
            PrintProgress(StringTable.fb(1693656276), count);
        }

        private void PrintProgress(string label, int num)
        {
            // The flag is read at call time, so each callback respects the value set from the
            // parsed options.
            if (GetShowProgress())
            {
                System.Console.WriteLine(StringTable.fb(1693663756), label, num);
            }
        }

        /// <summary>
        /// This prints unconditionally, in red, and appends the support URL to the message.
        /// </summary>
        private void PrintError(string message)
        {
            System.Console.ForegroundColor = ConsoleColor.Red;
            System.Console.WriteLine(message + StringTable.fb(1693663768) + AppInfo.GetSupportUrl());
            System.Console.ResetColor();
        }

        /// <summary>
        /// Reached either with no arguments, or from ConsoleRun when the option read by
        /// GetOpenWindow is set. Calling the style setup a second time is harmless only while no
        /// window exists yet.
        /// </summary>
        private int GuiRun(Nimble.Model.Settings applicationSettings)
        {
            // Визуальные стили
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Создаем гланое окно
            Nimble.frmMain MainForm = new Nimble.frmMain(applicationSettings);
            // Closing the form calls onMainFormClosed, which ends the message loop.
            MainForm.Closed += onMainFormClosed;
            // Запускаем окно: the outer Application.Run shows it and ends when it closes.
            this.MainForm = MainForm;
            return 0;
        }
        /// <summary>
        /// When arguments are left over, it lists each one in red under a heading. Otherwise it
        /// prints a title line with the data folder name and the version. Both branches then print
        /// the usage lines and every option description.
        /// </summary>
        private static void PrintHelp(Mono.Options.OptionSet p)
        {
            if (p.Extra != null && p.Extra.Count > 0)
            {
                System.Console.ForegroundColor = ConsoleColor.Red;
                // The middle piece of text is inserted only when more than one argument is left
                // over.
                System.Console.WriteLine(StringTable.fb(1693663820) + (p.Extra.Count > 1 ? StringTable.fb(1693662803) : string.Empty) + StringTable.fb(1693647522));
                System.Console.ForegroundColor = ConsoleColor.Yellow;
                System.Console.ResetColor();
                foreach (string s in p.Extra)
                {
                    System.Console.Write(StringTable.fb(1693663667));
                    System.Console.ForegroundColor = ConsoleColor.Red;
                    System.Console.WriteLine(s);
                    System.Console.ResetColor();
                }
                System.Console.ForegroundColor = ConsoleColor.Red;
                System.Console.WriteLine(StringTable.fb(1693663624));
                System.Console.ResetColor();
            }
            else
            {
                System.Console.ForegroundColor = ConsoleColor.White;
                System.Console.Write(StringTable.fb(1693659232) + AppInfo.DataFolderName);
                System.Console.ResetColor();
                System.Console.WriteLine(StringTable.fb(1693663742) + AppInfo.GetVersion().ToString());
                System.Console.WriteLine(StringTable.fb(1693663694));
            }
            System.Console.Write(StringTable.fb(1693663521));
            System.Console.ForegroundColor = ConsoleColor.White;
            System.Console.Write(AppInfo.DataFolderName + StringTable.fb(1693663543));
            System.Console.ResetColor();
            System.Console.WriteLine(StringTable.fb(1693663547));

            System.Console.Write(StringTable.fb(1693663499));
            System.Console.ForegroundColor = ConsoleColor.White;
            System.Console.Write(StringTable.fb(1693663601));
            System.Console.ResetColor();
            System.Console.WriteLine(StringTable.fb(1693663556));
            System.Console.WriteLine();
            System.Console.WriteLine(StringTable.fb(1693663568));
            p.WriteOptionDescriptions(System.Console.Out);
        }

        private static void AttachOrAllocConsole()
        {
            // uint.MaxValue is ATTACH_PARENT_PROCESS. A new console is allocated when attaching
            // fails for any reason but error 5, which means the process has a console already.
            if (!AttachConsole(uint.MaxValue)
                 && Marshal.GetLastWin32Error() != 5 // Access denied - already has console
                 && !AllocConsole())
            {
                // No console could be attached or allocated, so the failure is shown in a message
                // box. The exception then leaves ConsoleRun and the constructor and reaches the
                // AppDomain handler in Main.
                Logger.LogLine(StringTable.fb(1693663399));
                MessageBox.Show(StringTable.fb(1693663375));
                throw new Exception(StringTable.fb(1693663486));
            }
        }

        public bool GetShowProgress()
        {
            return this.showProgress;
        }
        public void SetShowProgress(bool value)
        {
            this.showProgress = value;
        }

        /// <summary>
        /// This collects the parse results. Arguments must be assigned before Parse, and showHelp
        /// is kept apart from UpdateOptions because only ConsoleRun reads it.
        /// </summary>
        internal sealed class OptionState
        {
            public UpdateOptions Arguments;
            public bool showHelp;

            /// <summary>
            /// The path is stored as given; ConsoleRun checks whether it exists after parsing.
            /// </summary>
            internal void SetLeftFile(string path)
            {
                Arguments.SetLeftFile(path);
            }

            internal void SetRightFile(string path)
            {
                Arguments.SetRightFile(path);
            }

            internal void SetOutputFile(string path)
            {
                Arguments.SetOutputFile(path);
            }

            /// <summary>
            /// This flag and every one below it become true for any non-null value and false for
            /// null.
            /// </summary>
            internal void SetMatchFlag(string value)
            {
                Arguments.SetMatch(value != null);
            }

            internal void SetJoinFlag(string value)
            {
                Arguments.SetJoin(value != null);
            }

            internal void SetMatchReversedFlag(string value)
            {
                Arguments.SetMatchReversed(value != null);
            }

            internal void SetUnionFlag(string value)
            {
                Arguments.SetUnion(value != null);
            }

            internal void SetSymmetricDiffFlag(string value)
            {
                Arguments.SetSymmetricDiff(value != null);
            }

            internal void SetDistinctFlag(string value)
            {
                Arguments.SetDistinct(value != null);
            }

            internal void SetGroupFlag(string value)
            {
                Arguments.SetGroup(value != null);
            }

            internal void SetSortFlag(string value)
            {
                Arguments.SetSort(value != null);
            }

            internal void SetReverseFlag(string value)
            {
                Arguments.SetReverse(value != null);
            }

            internal void SetCaseSensitiveFlag(string value)
            {
                Arguments.SetCaseSensitive(value != null);
            }

            internal void SetOpenWindowFlag(string value)
            {
                Arguments.SetOpenWindow(value != null);
            }

            internal void SetProgressFlag(string value)
            {
                Arguments.SetShowProgress(value != null);
            }

            internal void SetHelpFlag(string value)
            {
                // Help is recorded here rather than in UpdateOptions because it never reaches the
                // Executor.
                showHelp = value != null;
            }
        }
    }
}
