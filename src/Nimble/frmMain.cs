/*
 * Runs the main window, whose three text panes (left, right and result) can each be loaded from
 * and saved to files, along with whole sessions. Opening goes from OpenFromHistory into
 * LoadNounFile, which reads text in the encoding DetectEncoding picks, or hands a session path to
 * LoadSession. Saving goes from SaveNoun into WriteNoun directly when a name is known, or through
 * PromptNounName's dialog first. LoadNounFile and SaveSession add "noun, separator, path" entries
 * to the shared recentFiles set, and RefreshRecentMenu turns that set into menu items that reopen
 * a file through LoadNounFile. The constructor must run first, because it sets the settings,
 * session and executor that OnFormLoad then reads to build tool variables, menus and toolbar
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Nimble.Model;
using Nimble.Utils;

namespace Nimble
{
    public sealed partial class frmMain : Form
    {
        #region fields

        /// <summary>
        /// Each entry is a noun name, a separator and a path, and RefreshRecentMenu splits entries
        /// back apart on that separator. The constructor replaces this empty set with the one
        /// IOUtils.LoadStringSet returns.
        /// </summary>
        private HashSet<string> recentFiles = new HashSet<string>();

        private readonly ToolTip helpToolTip = new ToolTip();

        private object syncLock = new object();

        /// <summary>
        /// Set once by the constructor from DefaultSettingsFactory; loading and saving later update
        /// its IsDirty flag and its file names.
        /// </summary>
        private CurrentSession currentSession;

        /// <summary>
        /// Created in the constructor with callbacks that push counts into the badges and the
        /// result label and that can show the activation dialog.
        /// </summary>
        private Executor executor;

        /// <summary>
        /// Read throughout for delimiters, titles, lock state and tools; OnFormLoad writes
        /// EulaAccepted back to it and saves it.
        /// </summary>
        private Nimble.Model.Settings settings;

        private bool comparisonMenuOutdated;

        /// <summary>
        /// Stays null until OnFormLoad builds it; each entry resolves its value only when asked.
        /// </summary>
        private List<MessageBuilder> toolVariables;

        /// <summary>
        /// Created in OnFormLoad rather than by InitializeComponent, so it is null before the form
        /// loads; it sits on mainToolStrip inside a ToolStripControlHost.
        /// </summary>
        private System.Windows.Forms.CheckBox ignoreCaseCheckBox;

#pragma warning disable 169
        private QueryDialog findDialog;

        private IContainer components;

        private System.Windows.Forms.MenuStrip menuStrip;

        private ToolStripMenuItem fileMenu;

        private ToolStripMenuItem newSessionMenu;

        private ToolStripMenuItem openSessionMenu;

        private ToolStripMenuItem saveSessionMenu;

        private ToolStripMenuItem saveSessionAsMenu;

        private ToolStripSeparator fileMenuSeparator1;

        private ToolStripMenuItem editMenu;

        private ToolStripMenuItem copyMenu;

        private ToolStripMenuItem pasteMenu;

        private ToolStripMenuItem clearMenu;

        private ToolStripMenuItem viewMenu;

        private ToolStripMenuItem zoomMenu;

        private ToolStripMenuItem saveAsMenu;

        private ToolStripMenuItem optionsMenu;

        private ToolStripMenuItem helpMenu;

        private ToolStripMenuItem aboutMenu;

        private ToolStripSeparator fileMenuSeparator2;

        private ToolStripMenuItem recentMenu;

        private ToolStripSeparator recentMenuSeparator;

        private ToolStripMenuItem exportMenu;

        private ToolStripMenuItem exportCsvMenu;

        private ToolStripMenuItem exportTextMenu;

        private ToolStripMenuItem exportHtmlMenu;

        private ToolStripSeparator exportMenuSeparator;

        private ToolStripMenuItem importMenu;

        private ToolStripMenuItem importCsvMenu;

        private ToolStripMenuItem importTextMenu;

        private ToolStripMenuItem refreshMenu;

        private ToolStripMenuItem resetMenu;

        private ToolStripSeparator viewMenuSeparator1;

        private ToolStripMenuItem lockMenu;

        private ToolStripSeparator lockMenuSeparator;

        private ToolStripMenuItem leftMenu;

        private ToolStripMenuItem leftOpenMenu;

        private ToolStripMenuItem leftSaveMenu;

        private ToolStripMenuItem leftClearMenu;

        private ToolStripMenuItem leftRowDelimiterMenu;

        private ToolStripMenuItem leftColumnDelimiterMenu;

        private ToolStripMenuItem leftTitleMenu;

        private ToolStripMenuItem leftSwapMenu;

        private ToolStripMenuItem toolsMenu;

        private ToolStripMenuItem rightOpenMenu;

        private ToolStripSeparator rightMenuSeparator1;

        private ToolStripMenuItem rightSaveMenu;

        private ToolStripMenuItem rightClearMenu;

        private ToolStripMenuItem rightRowDelimiterMenu;

        private ToolStripSeparator rightMenuSeparator2;

        private ToolStripMenuItem rightColumnDelimiterMenu;

        private ToolStripMenuItem rightTitleMenu;

        private ToolStripSeparator resultMenuSeparator1;

        private ToolStripMenuItem resultMenu;

        private ToolStripMenuItem resultSaveMenu;

        private ToolStripSeparator resultMenuSeparator2;

        private ToolStripMenuItem resultRowDelimiterMenu;

        private ToolStripSeparator menuSeparator;

        private ToolStripMenuItem pasteMenuItem;

        private ToolStripMenuItem deleteMenuItem;

        private SplitContainer mainSplitter;

        private SplitContainer resultSplitter;

        /// <summary>
        /// Its text goes into saved sessions and into the temp file that the left file variable
        /// resolves to.
        /// </summary>
        private PasteTextBox leftTextBox;

        private PasteTextBox rightTextBox;

        private PasteTextBox resultTextBox;

        private Label hintLabel;

        private ToolStripMenuItem editToolsMenu;

        private ToolStripSeparator helpMenuSeparator;

        /// <summary>
        /// OnFormLoad replaces its renderer and appends the ignore-case check box after all
        /// existing items.
        /// </summary>
        private ToolStrip mainToolStrip;

        private ToolStripButton openSessionButton;

        private ToolStripButton useResultAsLeftButton;

        private ToolStripButton useResultAsRightButton;

        private ToolStripSeparator toolbarSeparator1;

        private ToolStripButton openButton;

        private ToolStrip secondaryToolStrip;

        private ToolStripButton resultFontButton;

        private ToolStripButton leftCopyButton;

        private ToolStripButton rightCopyButton;

        private ToolStripButton resultCopyButton;

        private ToolStripButton clearButton;

        private ToolStripSeparator toolbarSeparator2;

        private ToolStripButton lockButton;

        private TextBox leftTitleBox;

        private TextBox rightTitleBox;

        /// <summary>
        /// Its text is copied into leftBadge or rightBadge when the result is reused as left or
        /// right input.
        /// </summary>
        private Label resultCountLabel;

        /// <summary>
        /// Updated through the executor's first callback, which calls UpdateCountLabel with this
        /// label.
        /// </summary>
        private Label leftBadge;

        private Label rightBadge;

        private ToolStripButton helpButton;

        /// <summary>
        /// Carries the tooltip of the ignore-case check box added in OnFormLoad.
        /// </summary>
        private ToolTip toolTipHelper;

        private ToolStripMenuItem showMenu;

        private ToolStripMenuItem cutMenuItem;

        private ToolStripDropDownButton comparisonButton;

        private ToolStripMenuItem moreMenuItem1;

        private ToolStripMenuItem moreMenuItem2;

        private ToolStripMenuItem moreMenuItem3;

        private ToolStripMenuItem moreMenuItem4;

        private ToolStripMenuItem moreMenuItem5;

        private ToolStripMenuItem moreMenuItem6;

        private ToolStripMenuItem moreMenuItem7;

        private ToolStripMenuItem moreMenuItem8;

        private ToolStripMenuItem moreMenuItem9;

        private ToolStripMenuItem moreMenuItem10;

        private ToolStripMenuItem moreMenuItem11;

        private ToolStripMenuItem moreMenuItem12;

        private ToolStripMenuItem moreMenuItem13;

        private ToolStripMenuItem moreMenuItem14;

        private ToolStripSeparator moreMenuSeparator1;

        private ToolStripMenuItem moreMenuItem15;

        private ToolStripMenuItem moreMenuItem16;

        private ToolStripMenuItem moreMenuItem17;

        private ToolStripMenuItem moreMenuItem18;

        private ToolStripMenuItem findMenuItem;

        private ToolStripMenuItem moreMenuItem20;

        private ToolStripMenuItem moreMenuItem21;

        /// <summary>
        /// OnFormLoad sets its text to a label followed by the escaped left row delimiter; the
        /// other delimiter items follow the same pattern.
        /// </summary>
        private ToolStripMenuItem leftRowDelimiterItem;

        private ToolStripSeparator moreMenuSeparator2;

        private ToolStripSeparator moreMenuSeparator3;

        private ToolStripMenuItem leftColumnDelimiterItem;

        private ToolStripMenuItem moreMenuItem22;

        private ToolStripMenuItem helpMenuItem;

        private ToolStripMenuItem moreMenuItem24;

        private ToolStripMenuItem moreMenuItem25;

        private ToolStripSeparator moreMenuSeparator4;

        private ToolStripMenuItem aboutMenuItem;

        private ToolStripMenuItem moreMenuItem27;

        private ToolStripMenuItem moreMenuItem28;

        private ToolStripSeparator moreMenuSeparator5;

        private ToolStripMenuItem rightRowDelimiterItem;

        private ToolStripMenuItem rightColumnDelimiterItem;

        private ToolStripMenuItem moreMenuItem29;

        private ToolStripMenuItem moreMenuItem30;

        private ToolStripMenuItem moreMenuItem31;

        private ToolStripSeparator moreMenuSeparator6;

        private ToolStripMenuItem moreMenuItem32;

        private ToolStripButton runAllButton;

        private ToolStripSplitButton recentFilesButton;

        /// <summary>
        /// Its check state comes from settings, with a null DistinctIncludeCount shown as
        /// unchecked.
        /// </summary>
        private ToolStripMenuItem distinctIncludeCountItem;

        private ToolStripSeparator moreMenuSeparator7;

        private ToolStripMenuItem resultRowDelimiterItem;

        private ToolStripMenuItem resultColumnDelimiterItem;

#pragma warning restore 169

        #endregion fields

        #region constructors

        public frmMain(Nimble.Model.Settings settings)
        {
            // Must run first, because the next lines use resultFontButton, which it creates.
            InitializeComponent();
            resultFontButton.Font = ThemeHelper.GetFont(ColorRole.Accent);
            resultFontButton.ForeColor = ThemeHelper.GetForeColor(ColorRole.Accent);
            // Settings are stored before the session and the executor are built, since both are
            // given the settings.
            SetSettings(settings);
            // Replaces the field's empty set with the stored entries; the recent menu is built
            // from them later, in OnFormLoad.
            recentFiles = IOUtils.LoadStringSet();
            this.Icon = ResourceLoader.GetIcon(StringTable.Get(1693656753));
            // The session factory receives this.Icon, which is why the icon is assigned on the
            // line above.
            SetSession(DefaultSettingsFactory.CreateSession(this.Icon, settings));
            // The four callbacks route the left count through UpdateCountLabel on leftBadge, the
            // right and result counts to SetRightCount and SetResultCount, and activation prompts
            // to ShowActivationDialog.
            SetExecutor(new Executor(GetSettings(), i => UpdateCountLabel(leftBadge, i), SetRightCount, SetResultCount, ShowActivationDialog));
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// The getters are public and the setters private, so other code can read the session,
        /// executor and settings, but only this form replaces them.
        /// </summary>
        public CurrentSession GetSession()
        {
            return currentSession;
        }

        private void SetSession(CurrentSession session)
        {
            currentSession = session;
        }

        public Executor GetExecutor()
        {
            return executor;
        }

        private void SetExecutor(Executor value)
        {
            executor = value;
        }

        public Nimble.Model.Settings GetSettings()
        {
            return settings;
        }

        private void SetSettings(Nimble.Model.Settings value)
        {
            settings = value;
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Returns false when the user declines to discard changes or cancels the dialog; otherwise
        /// it returns whatever LoadNounFile reports.
        /// </summary>
        private bool OpenFromHistory(Noun noun, string[] filters, MRUHistory history)
        {
            // Asked before any dialog opens, so declining leaves the status and the panes
            // untouched.
            if (!ConfirmDiscardChanges())
            {
                return false;
            }

            string fileName;
            // The status is set before the open dialog and cleared below on cancel, so no
            // stale prompt stays visible.
            SetStatus(string.Concat(StringTable.Get(1693661927), noun, StringTable.Get(1693661942)));
            if (!IOUtils.ShowOpenDialog(noun.ToString(), history, this.Text, out fileName, filters))
            {
                SetStatus(string.Empty);
                return false;
            }

            // Names the chosen file before loading; for non-session nouns, LoadNounFile overwrites
            // this status on success.
            SetStatus(string.Concat(StringTable.Get(1693661927), noun, StringTable.Get(1693661944), fileName, StringTable.Get(1693661942)));
            return LoadNounFile(fileName, noun);
        }

        /// <summary>
        /// Reads the first four bytes and compares them with byte-order marks, returning the
        /// encoding that goes with the first mark that matches.
        /// </summary>
        private static Encoding DetectEncoding(string path)
        {
            // The buffer starts zeroed, and slots the read does not fill stay 0. An empty file
            // fails every test (the last one needs bom[2] to be 254) and falls back to
            // Encoding.Default.
            byte[] bom = new byte[4];
            // The stream is closed before returning, so the StreamReader in LoadNounFile can open
            // the same file again.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                stream.Read(bom, 0, 4);
            }

            if (bom[0] == 43 && bom[1] == 47 && bom[2] == 118)
            {
                return Encoding.UTF7;
            }
            if (bom[0] == 239 && bom[1] == 187 && bom[2] == 191)
            {
                return Encoding.UTF8;
            }
            if (bom[0] == 255 && bom[1] == 254)
            {
                return Encoding.Unicode;
            }
            if (bom[0] == 254 && bom[1] == 255)
            {
                return Encoding.BigEndianUnicode;
            }
            if (bom[0] == 0 && bom[1] == 0 && bom[2] == 254 && bom[3] == 255)
            {
                return Encoding.UTF32;
            }
            return Encoding.Default;
        }

        /// <summary>
        /// Left, right and result files are read whole and put into their pane; a session path goes
        /// to LoadSession. Any exception is logged and reported, and the method returns false.
        /// </summary>
        private bool LoadNounFile(string path, Noun noun)
        {
            try
            {
                if (noun != Noun.Session)
                {
                    // The file is opened twice: once to sniff its encoding, then again here to
                    // read it with that encoding.
                    using (StreamReader reader = new StreamReader(path, DetectEncoding(path)))
                    {
                        string text = reader.ReadToEnd();
                        // The same SwapSeparators step that OnFormLoad applies to the stored Left
                        // and Right text.
                        text = Extensions.SwapSeparators(text);
                        SetEditorText(noun, text);
                    }

                    // Reached only after the text is in the pane, so a read failure leaves IsDirty
                    // as it was.
                    GetSession().IsDirty = false;
                    // The entry is built from the noun's enum name, so Noun.Left gives "Left"
                    // followed by the separator and the path; the recent-menu click handler parses
                    // that name back with Enum.Parse.
                    Extensions.AddOrReplace(recentFiles, string.Concat(noun, StringTable.Get(1693661889), path));
                    RefreshRecentMenu();
                    SetStatus(string.Concat(StringTable.Get(1693661897), noun, StringTable.Get(1693661944), path));
                    return true;
                }

                // Any exception from LoadSession also lands in the catch below.
                LoadSession(path);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                // Choosing Yes in the first box opens a second box with the full ex.ToString()
                // text.
                if (MessageBox.Show(StringTable.Get(1693661919) + path + StringTable.Get(1693661700) + ex.Message + StringTable.Get(1693661719), this.Text + StringTable.Get(1693661803), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    MessageBox.Show(ex.ToString(), this.Text + StringTable.Get(1693661761), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }
        }

        /// <summary>
        /// A non-empty name writes straight away. A null or empty name, as in SaveNoun(Noun.Left,
        /// history, "", filters), goes through the save dialog in PromptNounName.
        /// </summary>
        private bool SaveNoun(Noun noun, MRUHistory history, string fileName, string[] filters)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                return WriteNoun(noun, fileName);
            }
            return PromptNounName(noun, history, fileName, filters);
        }

        /// <summary>
        /// Session saves go through SaveSession. Other nouns write their pane text with
        /// IOUtils.WriteTextFile and then record the file name on the session, whatever
        /// WriteTextFile returned.
        /// </summary>
        private bool WriteNoun(Noun noun, string fileName)
        {
            SetStatus(string.Concat(StringTable.Get(1693661787), noun, StringTable.Get(1693661944), fileName, StringTable.Get(1693661942)));
            bool saved = false;
            if (noun == Noun.Session)
            {
                saved = SaveSession(fileName, recentFiles);
            }
            else
            {
                saved = IOUtils.WriteTextFile(fileName, GetNounText(noun), recentFiles, noun.ToString());
                // Noun.Session never reaches this switch, so it has no case here.
                switch (noun)
                {
                    case Noun.Left:
                        GetSession().LeftName = fileName;
                        break;
                    case Noun.Right:
                        GetSession().RightName = fileName;
                        break;
                    case Noun.Result:
                        GetSession().ResultsName = fileName;
                        break;
                }
            }

            // The recent menu and the success status are refreshed only when saved is true; on
            // failure the "saving" status set above remains.
            if (saved)
            {
                RefreshRecentMenu();
                SetStatus(string.Concat(StringTable.Get(1693661609), noun, StringTable.Get(1693661944), fileName));
            }
            return saved;
        }

        /// <summary>
        /// The dialog can change fileName through ref, and the chosen name is passed to WriteNoun;
        /// cancelling returns false and leaves the prompt status showing.
        /// </summary>
        private bool PromptNounName(Noun noun, MRUHistory history, string fileName, string[] filters)
        {
            SetStatus(string.Concat(StringTable.Get(1693661630), noun));
            if (IOUtils.ShowSaveDialog(noun.ToString(), history, this.Text, ref fileName, filters))
            {
                return WriteNoun(noun, fileName);
            }
            return false;
        }

        /// <summary>
        /// Clears and rebuilds the menu on every call. HashSet enumeration order is not specified,
        /// and Insert(0) reverses whatever order the set yields, so the last entry enumerated ends
        /// up on top.
        /// </summary>
        private void RefreshRecentMenu()
        {
            recentMenu.DropDownItems.Clear();
            foreach (string entry in recentFiles)
            {
                // Each entry holds the noun name, then the separator the entries are written with,
                // then the path; an entry without it has no parts[1] and throws while the menu is
                // being built.
                string[] parts = entry.Split(new string[] { StringTable.Get(1693661889) }, StringSplitOptions.None);
                // The Replace is applied only to the path shown in the item's text; the Tag keeps
                // the entry unchanged.
                ToolStripMenuItem item = new ToolStripMenuItem(parts[0] + StringTable.Get(1693661944) + parts[1].Replace(StringTable.Get(1693661570), StringTable.Get(1693661578)), null, (sender, e) =>
                {
                    // The handler splits the Tag again rather than capturing parts. It loads
                    // straight through LoadNounFile, without the ConfirmDiscardChanges step that
                    // OpenFromHistory runs.
                    string[] tagParts = ((sender as ToolStripMenuItem).Tag as string).Split(new string[] { StringTable.Get(1693661889) }, StringSplitOptions.None);
                    LoadNounFile(tagParts[1], (Noun)Enum.Parse(typeof(Noun), tagParts[0]));
                });
                item.Tag = entry;
                recentMenu.DropDownItems.Insert(0, item);
            }
        }

        /// <summary>
        /// Builds a Session from the four left and right delimiters in settings plus the titles and
        /// text of the left and right boxes, then writes it as XML; the result pane's text is not
        /// part of it.
        /// </summary>
        private bool SaveSession(string fileName, HashSet<string> files)
        {
            try
            {
                Session session = new Session();
                session.LeftColumnDelimiter = GetSettings().LeftColumnDelimiter;
                session.LeftRowDelimiter = GetSettings().LeftRowDelimiter;
                session.RightColumnDelimiter = GetSettings().RightColumnDelimiter;
                session.RightRowDelimiter = GetSettings().RightRowDelimiter;
                session.LeftTitle = leftTitleBox.Text;
                session.Left = leftTextBox.Text;
                session.Right = rightTextBox.Text;
                session.RightTitle = rightTitleBox.Text;
                XmlFileHelper.SaveXml(fileName, session);
                // Runs only after SaveXml returns, so if the write throws, neither the session
                // name nor the recent entry changes.
                GetSession().SessionName = fileName;
                Extensions.AddOrReplace(recentFiles, string.Concat(Noun.Session, StringTable.Get(1693661889), fileName));
                return true;
            }
            catch (Exception ex)
            {
                // Returning false here makes WriteNoun skip the recent-menu refresh and the
                // success status.
                Logger.LogErrorWithContext(ex, StringTable.Get(1693661587) + fileName);
                MessageBox.Show(StringTable.Get(1693661674) + ex.Message, this.Text + StringTable.Get(1693661653), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Noun.Session, and any other value not listed, gives null; WriteNoun calls this only for
        /// non-session nouns.
        /// </summary>
        private string GetNounText(Noun noun)
        {
            switch (noun)
            {
                case Noun.Left:
                    return leftTextBox.Text;
                case Noun.Right:
                    return rightTextBox.Text;
                case Noun.Result:
                    return resultTextBox.Text;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs in this order: toolbar renderers, the licence prompt, tool variables, lock mode,
        /// tools menu and toolbar, restored text and titles, delimiter labels, the ignore-case box,
        /// the comparison menu, then the optional update check.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            secondaryToolStrip.Renderer = new ToolStripCheckRenderer();
            mainToolStrip.Renderer = new ToolStripCheckRenderer();
            // Accepting sets EulaAccepted and saves the settings at once, so the prompt does not
            // come back; any other result ends the process with exit code 0.
            if (!GetSettings().EulaAccepted)
            {
                BrowseDocument eula = new BrowseDocument(StringTable.Get(1693661493))
                {
                    Text = AppInfo.DataFolderName + StringTable.Get(1693661444),
                    StartPosition = FormStartPosition.CenterParent
                };
                if (eula.ShowDialog(this) == DialogResult.OK)
                {
                    GetSettings().EulaAccepted = true;
                    IOUtils.SaveSettings(GetSettings());
                }
                else
                {
                    // Application.Exit here would dispose the form while it is still being shown.
                    Environment.Exit(0);
                }
            }

            // Each variable uses the same string as prefix and name, and gets a resolver that is
            // called for its value; the left title uses GetLeftTitle, and the right title reads
            // its box directly.
            List<MessageBuilder> variables = new List<MessageBuilder>();

            MessageBuilder leftTitleVariable = new MessageBuilder();
            leftTitleVariable.SetPrefix(StringTable.Get(1693661536));
            leftTitleVariable.SetName(StringTable.Get(1693661536));
            leftTitleVariable.SetResolver(GetLeftTitle);
            variables.Add(leftTitleVariable);

            MessageBuilder rightTitleVariable = new MessageBuilder();
            rightTitleVariable.SetPrefix(StringTable.Get(1693661552));
            rightTitleVariable.SetName(StringTable.Get(1693661552));
            rightTitleVariable.SetResolver(() => rightTitleBox.Text);
            variables.Add(rightTitleVariable);

            MessageBuilder leftFileVariable = new MessageBuilder();
            leftFileVariable.SetPrefix(StringTable.Get(1693661505));
            leftFileVariable.SetName(StringTable.Get(1693661505));
            // Each resolution writes the pane's current text to a new file from
            // Path.GetTempFileName and returns its path, so resolving twice gives two separate
            // files.
            leftFileVariable.SetResolver(() =>
            {
                string tempPath = Path.GetTempFileName();
                File.WriteAllText(tempPath, leftTextBox.Text);
                return tempPath;
            });
            variables.Add(leftFileVariable);

            MessageBuilder rightFileVariable = new MessageBuilder();
            rightFileVariable.SetPrefix(StringTable.Get(1693661524));
            rightFileVariable.SetName(StringTable.Get(1693661524));
            rightFileVariable.SetResolver(() =>
            {
                string tempPath = Path.GetTempFileName();
                File.WriteAllText(tempPath, rightTextBox.Text);
                return tempPath;
            });
            variables.Add(rightFileVariable);

            MessageBuilder resultFileVariable = new MessageBuilder();
            resultFileVariable.SetPrefix(StringTable.Get(1693661528));
            resultFileVariable.SetName(StringTable.Get(1693661528));
            // The result file goes through WriteTempFile instead of an inline lambda like the left
            // and right ones.
            resultFileVariable.SetResolver(WriteTempFile);
            variables.Add(resultFileVariable);

            // The field is assigned only after all five variables have been added.
            toolVariables = variables;

            // Either ApplyAbsoluteMode or UpdateMenuImages runs, never both.
            if (GetSettings().IsLocked)
            {
                ApplyAbsoluteMode();
            }
            else
            {
                UpdateMenuImages();
            }

            RefreshRecentMenu();
            // The tools menu and the toolbar are both built from the same Tools list in settings.
            RebuildToolsMenu(GetSettings().Tools);
            RebuildToolbar(GetSettings().Tools);
            // Restored text goes through SwapSeparators, just as file text does in LoadNounFile.
            leftTextBox.Text = Extensions.SwapSeparators(GetSettings().Left);
            rightTextBox.Text = Extensions.SwapSeparators(GetSettings().Right);
            leftTitleBox.Text = GetSettings().LeftTitle;
            rightTitleBox.Text = GetSettings().RightTitle;
            // The row labels share one prefix and the column labels another across all three
            // panes, with only the escaped delimiter differing.
            leftRowDelimiterItem.Text = StringTable.Get(1693661357) + EscapeText(GetSettings().LeftRowDelimiter);
            leftColumnDelimiterItem.Text = StringTable.Get(1693661371) + EscapeText(GetSettings().LeftColumnDelimiter);
            rightRowDelimiterItem.Text = StringTable.Get(1693661357) + EscapeText(GetSettings().RightRowDelimiter);
            rightColumnDelimiterItem.Text = StringTable.Get(1693661371) + EscapeText(GetSettings().RightColumnDelimiter);
            resultRowDelimiterItem.Text = StringTable.Get(1693661357) + EscapeText(GetSettings().ResultRowDelimiter);
            resultColumnDelimiterItem.Text = StringTable.Get(1693661371) + EscapeText(GetSettings().ResultColumnDelimiter);
            distinctIncludeCountItem.Checked = GetSettings().DistinctIncludeCount ?? false;

            ignoreCaseCheckBox = new System.Windows.Forms.CheckBox();
            ignoreCaseCheckBox.Text = StringTable.Get(1693661340);
            // The initial state is set before ApplyIgnoreCase is attached, so setting it does not
            // fire that handler.
            UpdateIgnoreCaseCheck();
            ignoreCaseCheckBox.CheckStateChanged += ApplyIgnoreCase;
            ignoreCaseCheckBox.BackColor = Color.Transparent;
            ToolStripControlHost host = new ToolStripControlHost(ignoreCaseCheckBox);
            // Inserting at Items.Count appends the host after every existing item.
            mainToolStrip.Items.Insert(mainToolStrip.Items.Count, host);
            toolTipHelper.SetToolTip(ignoreCaseCheckBox, StringTable.Get(1693661417));

            // Built after all settings have been applied; the update check comes last and passes
            // false.
            RebuildComparisonMenu();
            if (GetSettings().CheckForUpdates)
            {
                CheckForUpdates(false);
            }
        }

        private void OnUnionClick(object sender, EventArgs e)
        {
            // In Natural mode, columns are matched by name before the union is computed.
            ApplyComparisonType();
            ApplyUnionTransform();
        }

        private void ApplyComparisonType()
        {
            // Only ComparisonType.Natural does anything here; every other type leaves the panes as
            // they are.
            if (GetSettings().ComparisonType == ComparisonType.Natural)
            {
                MatchColumnsByName();
            }
        }

        private void OnExitMenuClick(object sender, EventArgs e)
        {
            OnExitClick();
        }

        private void OnUndoMenuClick(object sender, EventArgs e)
        {
            OnUndoClick();
        }

        private void OnNoOpClick(object sender, EventArgs e)
        {
            OnNoOp();
        }

        private void OnPasteMenuClick(object sender, EventArgs e)
        {
            OnPasteClick();
        }

        private void OnClearMenuClick(object sender, EventArgs e)
        {
            OnClearClick();
        }

        private void OnSelectAllMenuClick(object sender, EventArgs e)
        {
            OnSelectAllClick();
        }

        private void OnCopyResultToRightClick(object sender, EventArgs e)
        {
            CopyResultToRight();
        }

        /// <summary>
        /// Import, refresh and reset each go through their own wrapper, and all three end at the
        /// same message box in ShowUnsupportedFeature.
        /// </summary>
        private void OnImportClick(object sender, EventArgs e)
        {
            ShowUnsupportedFeatureA();
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            ShowUnsupportedFeatureB();
        }

        private void OnResetClick(object sender, EventArgs e)
        {
            ShowUnsupportedFeatureC();
        }

        private void ShowUnsupportedFeatureA()
        {
            ShowUnsupportedFeature();
        }

        private void ShowUnsupportedFeatureB()
        {
            ShowUnsupportedFeature();
        }

        private void ShowUnsupportedFeatureC()
        {
            ShowUnsupportedFeature();
        }

        /// <summary>
        /// Tells the user that the command is not available.
        /// </summary>
        private void ShowUnsupportedFeature()
        {
            MessageBox.Show(Resources.FeatureNotAvailable, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void OnWebsiteButtonClick(object sender, EventArgs e)
        {
            OpenWebsite();
        }

        private void OnHideLabelClick(object sender, EventArgs e)
        {
            // Only hides the label; its text stays and is still copied into the badges by the
            // use-result handlers.
            resultCountLabel.Visible = false;
        }

        private void OnDistinctResultClick(object sender, EventArgs e)
        {
            // Works on the result pane with the result delimiters, passing the nullable
            // DistinctIncludeCount through as it is.
            ApplyDeduplicate(resultTextBox, GetSettings().DistinctIncludeCount, GetSettings().ResultColumnDelimiter, GetSettings().ResultRowDelimiter);
        }

        private void OnUseResultAsLeftClick(object sender, EventArgs e)
        {
            // In locked mode this shows the activation dialog and leaves both text boxes
            // unchanged.
            if (GetSettings().IsLocked)
            {
                ShowActivationDialog(StringTable.Get(1693661293));
                return;
            }

            // The left badge takes the result count, so it matches the text just copied.
            leftTextBox.Text = resultTextBox.Text;
            leftBadge.Text = resultCountLabel.Text;
        }

        private void OnUseResultAsRightClick(object sender, EventArgs e)
        {
            // Same lock check as the left case, but with its own activation message.
            if (GetSettings().IsLocked)
            {
                ShowActivationDialog(StringTable.Get(1693661304));
                return;
            }

            rightTextBox.Text = resultTextBox.Text;
            // The right badge also takes its count from resultCountLabel, the same label used for
            // the left badge.
            rightBadge.Text = resultCountLabel.Text;
        }

        private void OnSortResultClick(object sender, EventArgs e)
        {
            // Sorting and reversing act only on the result pane.
            ApplySort(resultTextBox);
        }

        private void OnReverseResultClick(object sender, EventArgs e)
        {
            ApplyReverse(resultTextBox);
        }

        #endregion methods
    }
}
