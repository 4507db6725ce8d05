/*
 * Drives the program's forms and controls in-process: the pasting text box, find and replace in
 * the main form, and saving and reopening results. It also covers the settings, sort and tools
 * dialogs and the update check. Private controls and handlers are reached by reflection through
 * Field and Call, so these tests depend on the designer's field and method names. Most tests build
 * a main form from default settings, fill its panes, and then call its private handlers as the
 * user's clicks would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nimble;
using Nimble.Model;
using Nimble.Snippets;
using Nimble.Utils;
using Xunit;

public class DialogTests
{
    [Fact]
    public void PasteIntoAPaneMakesBareLineFeedsCrLfRows()
    {
        PasteTextBox pane = new PasteTextBox { Multiline = true, Text = "x" };
        // The caret sits after the x with nothing selected, so the paste goes in at the end.
        pane.Select(1, 0);
        // The leading line feed becomes CR LF, so a starts a new row after the x.
        pane.PasteText("\na\nb");
        Assert.Equal("x\r\na\r\nb", pane.Text);
    }

    [Fact]
    public void LineBreakRuleTurnsEveryBreakIntoOneCrLfAndReadOnlyPanesTakeNoPaste()
    {
        // LF, CR and CR LF each count as one break, so the closing CR LF followed by LF becomes
        // two CR LF pairs.
        Assert.Equal("a\r\nb\r\nc\r\nd\r\n\r\n", PasteTextBox.NormalizeLineBreaks("a\nb\rc\r\nd\r\n\n"));
        Assert.Equal(string.Empty, PasteTextBox.NormalizeLineBreaks(null));
        PasteTextBox readOnly = new PasteTextBox { ReadOnly = true, Text = "kept" };
        // A read-only pane ignores the paste and keeps its text.
        readOnly.PasteText("a\nb");
        Assert.Equal("kept", readOnly.Text);
    }

    [Fact]
    public void FindStepsThroughMatchesWrapsFromTheStartAndReplaceMovesPastTheInsertion()
    {
        frmMain form = new frmMain(DefaultSettingsFactory.CreateDefaultSettings());
        TextBox box = new TextBox { Text = "a b a" };
        // FindText selects the match and returns its index; ignoring case lets A find the a at 0.
        Assert.Equal(0, form.FindText(box, "A", 0, StringComparison.CurrentCultureIgnoreCase));
        Assert.Equal("a", box.SelectedText);
        // The search starts at the end of the selection, 0 plus 1, and finds the second a at 4.
        Assert.Equal(4, form.FindText(box, "a", box.SelectionStart + box.SelectionLength, StringComparison.CurrentCulture));
        // From 5 there is no match, so -1 comes back and the selection stays where it was.
        Assert.Equal(-1, form.FindText(box, "a", box.SelectionStart + box.SelectionLength, StringComparison.CurrentCulture));
        Assert.Equal(4, box.SelectionStart);
        Assert.Equal(0, form.FindText(box, "a", 0, StringComparison.CurrentCulture));

        // Replacing the first a with aa returns 0 and puts the caret at 2, just past the inserted
        // text, so the next search cannot stop on the a it just added.
        Assert.Equal(0, form.ReplaceText(box, "a", "aa", 0, StringComparison.CurrentCulture));
        Assert.Equal(2, box.SelectionStart);
        // From 2, the next a in aa b a is at 5, and replacing it gives aa b aa.
        Assert.Equal(5, form.ReplaceText(box, "a", "aa", box.SelectionStart, StringComparison.CurrentCulture));
        Assert.Equal("aa b aa", box.Text);
    }

    [Fact]
    public void FindAndReplaceRejectEmptyOrNullQueriesAndNegativeStarts()
    {
        frmMain form = new frmMain(DefaultSettingsFactory.CreateDefaultSettings());
        TextBox box = new TextBox { Text = "abc" };
        Assert.Equal(-1, form.FindText(box, string.Empty, 0, StringComparison.CurrentCulture));
        Assert.Equal(-1, form.FindText(box, "b", -1, StringComparison.CurrentCulture));
        Assert.Equal(-1, form.ReplaceText(box, null, "x", 0, StringComparison.CurrentCulture));
        // A query that never occurs also returns -1 and leaves the text untouched.
        Assert.Equal(-1, form.ReplaceText(box, "z", "x", 0, StringComparison.CurrentCulture));
        Assert.Equal("abc", box.Text);
    }

    [Fact]
    public void FindNextAfterTheLastMatchWrapsToAMatchAtTheStart()
    {
        frmMain form = new frmMain(DefaultSettingsFactory.CreateDefaultSettings());
        TextBox left = Field<TextBox>(form, "leftTextBox");
        left.Text = "ab ab";
        QueryDialog dialog = new QueryDialog();
        dialog.SetQuery("ab");
        // The category decides which pane the handler searches; the asserts below show that it is
        // the left pane.
        dialog.SetCategory(StringTable.Get(1693656212));
        dialog.SetChoice(DialogAction.find);
        // The first search selects ab at 0 and the second selects ab at 3.
        Call(form, "OnFindDialogSearch", dialog, EventArgs.Empty);
        Call(form, "OnFindDialogSearch", dialog, EventArgs.Empty);
        Assert.Equal(3, left.SelectionStart);
        // Nothing follows the match at 3, so the search wraps and selects ab at 0 again, with
        // length 2.
        Call(form, "OnFindDialogSearch", dialog, EventArgs.Empty);
        Assert.Equal(0, left.SelectionStart);
        Assert.Equal(2, left.SelectionLength);
    }

    [Fact]
    public void SavingTheResultWritesTheResultFileAndItsRecentEntryReloadsTheResultPane()
    {
        frmMain form = new frmMain(DefaultSettingsFactory.CreateDefaultSettings());
        // GetTempFileName creates empty files, so both session names point at paths that exist.
        string left = Path.GetTempFileName();
        string result = Path.GetTempFileName();
        File.WriteAllText(left, "left rows");
        form.GetSession().LeftName = left;
        form.GetSession().ResultsName = result;
        TextBox resultBox = Field<TextBox>(form, "resultTextBox");
        resultBox.Text = "result rows";
        Field<TextBox>(form, "rightTextBox").Text = "right rows";
        // Saving writes only the result pane to the results file; the left file keeps its own
        // text.
        Call(form, "SaveResultFile");
        Assert.Equal("left rows", File.ReadAllText(left));
        Assert.Equal("result rows", File.ReadAllText(result));

        resultBox.Text = string.Empty;
        // The save added an entry to the recent menu; clicking the first entry refills the emptied
        // result pane from the file and leaves the right pane as it was.
        Field<ToolStripMenuItem>(form, "recentMenu").DropDownItems[0].PerformClick();
        Assert.Equal("result rows", resultBox.Text);
        Assert.Equal("right rows", Field<TextBox>(form, "rightTextBox").Text);
        File.Delete(left);
        File.Delete(result);
    }

    // The forms keep their controls and handlers private, as the designer made them.
    private static T Field<T>(object owner, string name)
    {
        // If the type has no instance field by that name, GetField returns null and the call
        // throws NullReferenceException.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    private static void Call(object owner, string name, params object[] args)
    {
        // Invoke wraps any exception the handler throws in a TargetInvocationException.
        owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
    }

    [Fact]
    public void SettingsOkStoresTheBoxesAndSaves()
    {
        Settings settings = DefaultSettingsFactory.CreateDefaultSettings();
        SettingsForm form = new SettingsForm(settings);
        // Default settings open with match case ticked, which matches IgnoreCase starting false.
        Assert.True(form.matchCaseCheckBox.Checked);
        form.matchCaseCheckBox.Checked = false;
        form.trimEachRowCheckBox.Checked = true;
        form.checkForUpdatesCheckBox.Checked = true;
        // OK copies each box into the settings, so unticked match case becomes IgnoreCase true,
        // and then saves; the asserts check both the object and a fresh load.
        form.OnOkClick(null, EventArgs.Empty);

        Assert.Equal(DialogResult.OK, form.DialogResult);
        Settings saved = IOUtils.LoadSettings();
        Assert.True(settings.IgnoreCase && settings.TrimEachRow && settings.CheckForUpdates);
        Assert.True(saved.IgnoreCase && saved.TrimEachRow && saved.CheckForUpdates);
    }

    [Fact]
    public void SettingsCancelLeavesTheSettingsAsTheyWere()
    {
        Settings settings = DefaultSettingsFactory.CreateDefaultSettings();
        SettingsForm form = new SettingsForm(settings);
        form.matchCaseCheckBox.Checked = false;
        form.trimEachRowCheckBox.Checked = true;
        // Cancel discards the changed boxes, so both flags keep their default false.
        form.OnCancelClick(null, EventArgs.Empty);

        Assert.Equal(DialogResult.Cancel, form.DialogResult);
        Assert.False(settings.IgnoreCase || settings.TrimEachRow);
    }

    [Fact]
    public void UpdateCheckWithoutNetworkReportsAFailedRelease()
    {
        ReleaseInfo release = null;
        bool passedOn = false;
        ManualResetEvent done = new ManualResetEvent(false);
        // The callback runs on another thread, so the test waits on an event; the true passed in
        // returns as the callback's second argument.
        IOUtils.CheckForUpdateAsync((info, showMessages) => { release = info; passedOn = showMessages; done.Set(); }, true);

        // Sixty seconds leaves room for network timeouts before the check gives up.
        Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)));
        // Without a network, the release is marked failed, offers no update, and carries the
        // string table's error text.
        Assert.True(release.HasFailed());
        Assert.False(release.IsUpdateAvailable());
        Assert.Equal(StringTable.fb(1693667263), release.GetErrorMessage());
        Assert.True(passedOn);
    }

    [Fact]
    public void SortRowStoresTheSortTypeChosenFromItsList()
    {
        SortItem item = new SortItem(0);
        SortOrderItem row = new SortOrderItem(item, null, new SortSettings(), new[] { "a", "b" });
        Form host = new Form();
        host.Controls.Add(row);
        host.Show();
        // The list index is cast from a SortAs value, so the list order follows the enum order.
        Field<ComboBox>(row, "sortAsDropDownList").SelectedIndex = (int)SortAs.Date;
        Assert.Equal(SortAs.Date, item.SortAs);
        host.Close();
    }

    [Fact]
    public void SortDialogKeepsRowsInOrderAfterDeleteAndAddAndTheTickedHeaderStaysOnTop()
    {
        // bySecond points at the second column.
        SortItem byFirst = new SortItem(0), bySecond = new SortItem(1) { ColIndex = 1 };
        SortSettings settings = new SortSettings { SortItems = new List<SortItem> { byFirst, bySecond } };
        SortOrderDialog dialog = new SortOrderDialog(settings, new[] { "h1", "h2" }, true, "x");
        dialog.Show();
        Field<CheckBox>(dialog, "cbReorderSorts").Checked = true;
        // The row's close picture, clicked as the user does in reorder mode.
        Call(Field<Control>(dialog.Controls.Find(StringTable.fb(1693664565) + 0, true)[0], "closePicture"), "OnClick", EventArgs.Empty);
        Field<CheckBox>(dialog, "cbReorderSorts").Checked = false;
        Field<Button>(dialog, "btClearReorderMode").PerformClick();
        Assert.True(Field<CheckBox>(dialog, "cbOmitHeaderRow").Checked);
        // OK writes the dialog's rows back into the settings.
        Field<Button>(dialog, "buttonOK").PerformClick();

        // Two sort items remain, with bySecond first, so the second column now leads the sort.
        Assert.Equal(2, settings.SortItems.Count);
        Assert.Same(bySecond, settings.SortItems[0]);
        TextBox box = new TextBox { Text = "h1,h2\r\nb,2\r\nc,1\r\na,1" };
        // The header h1,h2 stays on top, and rows sort by the second column, 1 before 2; the two
        // rows with 1 end up as a then c, not in their input order.
        Call(new frmMain(DefaultSettingsFactory.CreateDefaultSettings()), "ApplySortToText", box, "\r\n", ",", settings);
        Assert.Equal("h1,h2\r\na,1\r\nc,1\r\nb,2", box.Text);
    }

    [Fact]
    public void NumberSortPutsNegativeNumbersBelowPositiveOnes()
    {
        // Compared as numbers, the rows order as -10, -5, 3, and the first row, 3, takes part in
        // the sort and moves to the end.
        SortSettings settings = new SortSettings { DontSortHeaderRow = true, SortItems = new List<SortItem> { new SortItem(0) { SortAs = SortAs.Number } } };
        TextBox box = new TextBox { Text = "3\r\n-5\r\n-10" };
        Call(new frmMain(DefaultSettingsFactory.CreateDefaultSettings()), "ApplySortToText", box, "\r\n", ",", settings);
        Assert.Equal("-10\r\n-5\r\n3", box.Text);
    }

    [Fact]
    public void NaturalComparisonPairsHeadersSplitOnTheWholeColumnDelimiter()
    {
        Settings settings = DefaultSettingsFactory.CreateDefaultSettings();
        // The column delimiters are two characters long, so the header names must be split on the
        // whole delimiter to come out without a leading space.
        settings.LeftColumnDelimiter = ", ";
        settings.RightColumnDelimiter = "; ";
        settings.ResultColumnDelimiter = "|";
        frmMain form = new frmMain(settings);
        Field<TextBox>(form, "leftTextBox").Text = "id, name\r\n1, a";
        Field<TextBox>(form, "rightTextBox").Text = "name; id; x\r\na; 1; y";
        // Pairs columns by equal header names; the right side's name and id match the left's id
        // and name, though in swapped positions.
        Call(form, "MatchColumnsByName");
        // Only x has no left partner, so the join appends x and its value y after the bar, giving
        // id, name|x and 1, a|y.
        Assert.Equal("id, name|x\r\n1, a|y", form.GetExecutor().JoinRows("id, name\r\n1, a", "name; id; x\r\na; 1; y"));
    }

    [Fact]
    public void AnUpdaterThatCannotStartIsReportedAsAFailedCheck()
    {
        // A loopback proxy answers the update check with a newer version; no updater is embedded
        // here, so starting it throws.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        // Port 0 asks the system for a free port, which is read back from LocalEndpoint below.
        server.Start();
        Task.Run(() =>
        {
            using (TcpClient client = server.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream);
                // Reads request lines up to the blank line that ends the headers before answering.
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                // The body is the seven bytes that Content-Length announces.
                byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 7\r\nConnection: close\r\n\r\n7.0,x,y");
                stream.Write(answer, 0, answer.Length);
            }
        });
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        // Every request without its own proxy now goes to the loopback listener, whatever host it
        // names.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        try
        {
            MethodInfo check = typeof(IOUtils).GetMethod("GetLatestVersionAndInstallIfAvailable", BindingFlags.Static | BindingFlags.NonPublic);
            // The check is a private static method with no parameters, so it is invoked with null
            // target and null arguments.
            ReleaseInfo release = (ReleaseInfo)check.Invoke(null, null);
            Assert.True(release.IsUpdateAvailable());
            // A newer version was found but the updater could not start, so both flags are set.
            Assert.True(release.HasFailed());
        }
        finally
        {
            // Restores the process-wide proxy so later requests are not sent to the closed
            // listener.
            WebRequest.DefaultWebProxy = proxy;
            server.Stop();
        }
    }

    // The message a right click (or the menu key) sends; the control shows its ContextMenuStrip.
    private static void RightClick(Control control)
    {
        // 0x007B is WM_CONTEXTMENU; an lParam of -1 marks it as coming from the keyboard, so the
        // menu opens at the control and not at a mouse position.
        Call(control, "WndProc", Message.Create(control.Handle, 0x007B, control.Handle, new IntPtr(-1)));
    }

    [Fact]
    public void TokenMenuInsertsIntoTheBoxOfTheButtonThatOpenedItByLeftOrRightClick()
    {
        MessageBuilder token = new MessageBuilder();
        token.SetName("$d");
        ToolsForm form = new ToolsForm(DefaultSettingsFactory.CreateDefaultSettings(), new List<Tool> { new Tool() }, new List<MessageBuilder> { token });
        // The load handler fills the token menu from the builders passed in, so its first item is
        // $d.
        Call(form, "ToolsForm_Load", null, EventArgs.Empty);
        ContextMenuStrip menu = Field<ContextMenuStrip>(form, "toolsContextMenu");
        Button argumentsButton = Field<Button>(form, "toolArgumentsMenuButton");

        // A right click opens the arguments button's ContextMenuStrip, which is the token menu.
        RightClick(argumentsButton);
        menu.Items[0].PerformClick();
        menu.Close();
        // A left click on the initial-directory button goes through the shared handler, which
        // opens the same menu for that button's box.
        Call(form, "toolMacrosButton_Click", Field<Button>(form, "toolInitialDirectoryMenuButton"), EventArgs.Empty);
        menu.Items[0].PerformClick();
        menu.Close();
        // A second right click sends the token to the arguments box again, not to the box the left
        // click last targeted.
        RightClick(argumentsButton);
        menu.Items[0].PerformClick();
        menu.Close();

        // The arguments box got two insertions and the initial-directory box got one.
        Assert.Equal("$d$d", Field<TextBox>(form, "toolArgumentsTextBox").Text);
        Assert.Equal("$d", Field<TextBox>(form, "toolInitialDirectoryTextBox").Text);
    }
}
