using System;
using System.Drawing;
using System.Windows.Forms;
using Nimble.Model;
using Nimble.Utils;

/// <summary>
/// Modal dialog for the preferences that no other dialog sets: case, trimming of rows and the
/// update check at start. OK stores them into the settings and saves; Cancel changes nothing.
/// </summary>
public sealed class SettingsForm : Form
{
    private Settings settings;
    internal CheckBox matchCaseCheckBox;
    internal CheckBox trimEachRowCheckBox;
    internal CheckBox checkForUpdatesCheckBox;
    internal Button okButton;
    internal Button cancelButton;
    private ToolTip toolTip;

    /// <summary>
    /// Creates the dialog with its boxes showing the given settings.
    /// </summary>
    /// <param name="settings">Settings that OK writes to and saves.</param>
    public SettingsForm(Settings settings)
    {
        InitializeComponent();
        this.settings = settings;
        SetIgnoreCase(settings.IgnoreCase);
        SetTrimEachRow(settings.TrimEachRow);
        SetCheckForUpdates(settings.CheckForUpdates);
    }

    /// <summary>
    /// The box is the main window's match-case box, so it shows the inverse of IgnoreCase.
    /// </summary>
    public bool GetIgnoreCase()
    {
        return !matchCaseCheckBox.Checked;
    }

    public void SetIgnoreCase(bool value)
    {
        matchCaseCheckBox.Checked = !value;
    }

    public bool GetTrimEachRow()
    {
        return trimEachRowCheckBox.Checked;
    }

    public void SetTrimEachRow(bool value)
    {
        trimEachRowCheckBox.Checked = value;
    }

    public bool GetCheckForUpdates()
    {
        return checkForUpdatesCheckBox.Checked;
    }

    public void SetCheckForUpdates(bool value)
    {
        checkForUpdatesCheckBox.Checked = value;
    }

    /// <summary>
    /// Stores the boxes into the settings, saves them, answers OK and closes.
    /// </summary>
    internal void OnOkClick(object sender, EventArgs e)
    {
        settings.IgnoreCase = GetIgnoreCase();
        settings.TrimEachRow = GetTrimEachRow();
        settings.CheckForUpdates = GetCheckForUpdates();
        IOUtils.SaveSettings(settings);
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Leaves the settings as they are, answers Cancel and closes.
    /// </summary>
    internal void OnCancelClick(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && toolTip != null)
        {
            toolTip.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        matchCaseCheckBox = new CheckBox();
        trimEachRowCheckBox = new CheckBox();
        checkForUpdatesCheckBox = new CheckBox();
        okButton = new Button();
        cancelButton = new Button();
        toolTip = new ToolTip();
        SuspendLayout();
        // 
        // matchCaseCheckBox
        // 
        matchCaseCheckBox.AutoSize = true;
        matchCaseCheckBox.Location = new Point(16, 16);
        matchCaseCheckBox.Name = "matchCaseCheckBox";
        matchCaseCheckBox.TabIndex = 0;
        matchCaseCheckBox.Text = StringTable.Get(1693661340);
        toolTip.SetToolTip(matchCaseCheckBox, StringTable.Get(1693661417));
        // 
        // trimEachRowCheckBox
        // 
        trimEachRowCheckBox.AutoSize = true;
        trimEachRowCheckBox.Location = new Point(16, 44);
        trimEachRowCheckBox.Name = "trimEachRowCheckBox";
        trimEachRowCheckBox.TabIndex = 1;
        trimEachRowCheckBox.Text = nameof(Settings.TrimEachRow);
        // 
        // checkForUpdatesCheckBox
        // 
        checkForUpdatesCheckBox.AutoSize = true;
        checkForUpdatesCheckBox.Location = new Point(16, 72);
        checkForUpdatesCheckBox.Name = "checkForUpdatesCheckBox";
        checkForUpdatesCheckBox.TabIndex = 2;
        checkForUpdatesCheckBox.Text = nameof(Settings.CheckForUpdates);
        // 
        // okButton
        // 
        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.Location = new Point(146, 112);
        okButton.Name = "okButton";
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 3;
        okButton.Text = StringTable.fb(1693648694);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(OnOkClick);
        // 
        // cancelButton
        // 
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.Location = new Point(227, 112);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 4;
        cancelButton.Text = StringTable.fb(1693648703);
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += new EventHandler(OnCancelClick);
        // 
        // SettingsForm
        // 
        AcceptButton = okButton;
        CancelButton = cancelButton;
        ClientSize = new Size(314, 147);
        Controls.Add(matchCaseCheckBox);
        Controls.Add(trimEachRowCheckBox);
        Controls.Add(checkForUpdatesCheckBox);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SettingsForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = AppInfo.DataFolderName;
        ResumeLayout(false);
        PerformLayout();
    }
}
