/*
 * Shows the program name and assembly version in a fixed dialog whose single button is bound to
 * Enter and Escape; either one answers OK and closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shows the program's name and version, with a button that closes the window.
/// </summary>
public sealed class AboutForm : Form
{
    internal Label nameLabel;
    internal Label versionLabel;
    internal Button closeButton;

    public AboutForm()
    {
        // InitializeComponent must run first, because it creates the labels that the next lines
        // fill.
        InitializeComponent();
        nameLabel.Text = AppInfo.DataFolderName;
        versionLabel.Text = AppInfo.GetVersion().ToString();
    }

    /// <summary>
    /// Answers OK and closes.
    /// </summary>
    internal void OnCloseClick(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void InitializeComponent()
    {
        nameLabel = new Label();
        versionLabel = new Label();
        closeButton = new Button();
        SuspendLayout();
        // 
        // nameLabel
        // 
        nameLabel.AutoSize = true;
        nameLabel.Font = ThemeHelper.GetFont(ColorRole.Note1);
        nameLabel.ForeColor = ThemeHelper.GetForeColor(ColorRole.Title);
        nameLabel.Location = new Point(16, 16);
        nameLabel.Name = "nameLabel";
        nameLabel.TabIndex = 0;
        // 
        // versionLabel
        // 
        versionLabel.AutoSize = true;
        versionLabel.Font = ThemeHelper.GetFont(ColorRole.Normal);
        versionLabel.ForeColor = ThemeHelper.GetForeColor(ColorRole.Note1);
        versionLabel.Location = new Point(18, 52);
        versionLabel.Name = "versionLabel";
        versionLabel.TabIndex = 1;
        // 
        // closeButton
        // 
        closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        closeButton.Location = new Point(207, 88);
        closeButton.Name = "closeButton";
        closeButton.Size = new Size(75, 23);
        closeButton.TabIndex = 2;
        closeButton.Text = StringTable.fb(1693648694);
        closeButton.UseVisualStyleBackColor = true;
        closeButton.Click += new EventHandler(OnCloseClick);
        // 
        // AboutForm
        // 
        AcceptButton = closeButton;
        CancelButton = closeButton;
        ClientSize = new Size(294, 123);
        Controls.Add(nameLabel);
        Controls.Add(versionLabel);
        Controls.Add(closeButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AboutForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = AppInfo.DataFolderName;
        ResumeLayout(false);
        PerformLayout();
    }
}
