using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nimble;
using Nimble.Model;
using Nimble.Utils;
using Xunit;

public class DialogTests
{
    [Fact]
    public void PasteIntoAPaneMakesBareLineFeedsCrLfRows()
    {
        PasteTextBox pane = new PasteTextBox { Multiline = true, Text = "x" };
        pane.Select(1, 0);
        pane.PasteText("\na\nb");
        Assert.Equal("x\r\na\r\nb", pane.Text);
    }

    [Fact]
    public void LineBreakRuleTurnsEveryBreakIntoOneCrLfAndReadOnlyPanesTakeNoPaste()
    {
        Assert.Equal("a\r\nb\r\nc\r\nd\r\n\r\n", PasteTextBox.NormalizeLineBreaks("a\nb\rc\r\nd\r\n\n"));
        Assert.Equal(string.Empty, PasteTextBox.NormalizeLineBreaks(null));
        PasteTextBox readOnly = new PasteTextBox { ReadOnly = true, Text = "kept" };
        readOnly.PasteText("a\nb");
        Assert.Equal("kept", readOnly.Text);
    }

    [Fact]
    public void FindStepsThroughMatchesWrapsFromTheStartAndReplaceMovesPastTheInsertion()
    {
        frmMain form = new frmMain(DefaultSettingsFactory.CreateDefaultSettings());
        TextBox box = new TextBox { Text = "a b a" };
        Assert.Equal(0, form.FindText(box, "A", 0, StringComparison.CurrentCultureIgnoreCase));
        Assert.Equal("a", box.SelectedText);
        Assert.Equal(4, form.FindText(box, "a", box.SelectionStart + box.SelectionLength, StringComparison.CurrentCulture));
        Assert.Equal(-1, form.FindText(box, "a", box.SelectionStart + box.SelectionLength, StringComparison.CurrentCulture));
        Assert.Equal(4, box.SelectionStart);
        Assert.Equal(0, form.FindText(box, "a", 0, StringComparison.CurrentCulture));

        Assert.Equal(0, form.ReplaceText(box, "a", "aa", 0, StringComparison.CurrentCulture));
        Assert.Equal(2, box.SelectionStart);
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
        Assert.Equal(-1, form.ReplaceText(box, "z", "x", 0, StringComparison.CurrentCulture));
        Assert.Equal("abc", box.Text);
    }

    [Fact]
    public void SettingsOkStoresTheBoxesAndSaves()
    {
        Settings settings = DefaultSettingsFactory.CreateDefaultSettings();
        SettingsForm form = new SettingsForm(settings);
        Assert.True(form.matchCaseCheckBox.Checked);
        form.matchCaseCheckBox.Checked = false;
        form.trimEachRowCheckBox.Checked = true;
        form.checkForUpdatesCheckBox.Checked = true;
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
        IOUtils.CheckForUpdateAsync((info, showMessages) => { release = info; passedOn = showMessages; done.Set(); }, true);

        Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)));
        Assert.True(release.HasFailed());
        Assert.False(release.IsUpdateAvailable());
        Assert.Equal(StringTable.fb(1693667263), release.GetErrorMessage());
        Assert.True(passedOn);
    }

    // ToolsForm keeps its controls and handlers private, as the designer made them.
    private static T Member<T>(ToolsForm form, string name)
    {
        return (T)typeof(ToolsForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private static void Handle(ToolsForm form, string name, object sender)
    {
        typeof(ToolsForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { sender, EventArgs.Empty });
    }

    // The message a right click (or the menu key) sends; the control shows its ContextMenuStrip.
    private static void RightClick(Control control)
    {
        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control,
            new object[] { Message.Create(control.Handle, 0x007B, control.Handle, new IntPtr(-1)) });
    }

    [Fact]
    public void TokenMenuInsertsIntoTheBoxOfTheButtonThatOpenedItByLeftOrRightClick()
    {
        MessageBuilder token = new MessageBuilder();
        token.SetName("$d");
        ToolsForm form = new ToolsForm(DefaultSettingsFactory.CreateDefaultSettings(), new List<Tool> { new Tool() }, new List<MessageBuilder> { token });
        Handle(form, "AdminForm_Load", null);
        ContextMenuStrip menu = Member<ContextMenuStrip>(form, "toolsContextMenu");
        Button argumentsButton = Member<Button>(form, "toolArgumentsMenuButton");

        // A right click opens the arguments button's ContextMenuStrip, which is the token menu.
        RightClick(argumentsButton);
        menu.Items[0].PerformClick();
        menu.Close();
        Handle(form, "toolMacrosButton_Click", Member<Button>(form, "toolInitialDirectoryMenuButton"));
        menu.Items[0].PerformClick();
        menu.Close();
        RightClick(argumentsButton);
        menu.Items[0].PerformClick();
        menu.Close();

        Assert.Equal("$d$d", Member<TextBox>(form, "toolArgumentsTextBox").Text);
        Assert.Equal("$d", Member<TextBox>(form, "toolInitialDirectoryTextBox").Text);
    }
}
