#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nimble.Utils;

#endregion

/// <summary>
/// Manual activation: shows the code and the machine name to send to the vendor and takes the
/// activation code the vendor sends back. Opened from the link that a failed activation shows.
/// </summary>
public sealed class ActivationForm2 : Form
{
    private Nimble.Model.Settings _Settings;
    private string _Code;
    private IContainer components;
    internal TextBox codeTextBox;
    internal TextBox machineNameTextBox;
    internal TextBox activationCodeTextBox;
    internal Button okButton;
    internal Button cancelButton;

    /// <summary>
    /// Creates the manual activation dialog.
    /// </summary>
    /// <param name="settings">Settings that receive the activation.</param>
    /// <param name="code">Code the activation is for (the key typed in the activation dialog).</param>
    public ActivationForm2(Nimble.Model.Settings settings, string code)
    {
        InitializeComponent();
        SetSettings(settings);
        SetCode(code);
        codeTextBox.Text = code;
        machineNameTextBox.Text = AppInfo.GetMachineName();
    }

    public Nimble.Model.Settings GetSettings()
    {
        return _Settings;
    }

    private void SetSettings(Nimble.Model.Settings value)
    {
        _Settings = value;
    }

    public string GetCode()
    {
        return _Code;
    }

    private void SetCode(string value)
    {
        _Code = value;
    }

    /// <summary>
    /// Stores the code and the given activation code in the settings and checks the licence.
    /// When that unlocks, saves the settings; otherwise puts the earlier codes back, so the
    /// settings stay as they were. Shows nothing.
    /// </summary>
    /// <param name="activationCode">Activation code the vendor sent.</param>
    /// <returns>Whether the settings are unlocked.</returns>
    internal bool TryActivate(string activationCode)
    {
        Nimble.Model.Settings settings = GetSettings();
        string earlierUniqueCode = settings.UniqueCode;
        string earlierActivationCode = settings.ActivationCode;

        settings.UniqueCode = GetCode();
        settings.ActivationCode = activationCode == null ? null : activationCode.Trim();

        if (settings.CheckLicense())
        {
            IOUtils.SaveSettings(settings);
            return true;
        }

        settings.UniqueCode = earlierUniqueCode;
        settings.ActivationCode = earlierActivationCode;
        settings.CheckLicense();
        return false;
    }

    private void OkButtonClick(object sender, EventArgs e)
    {
        if (TryActivate(activationCodeTextBox.Text))
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        else
        {
            MessageBox.Show("Invalid information has been provided!", AppInfo.GetProduct() + " - Activation Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    protected override void Dispose(Boolean disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        codeTextBox = new TextBox();
        machineNameTextBox = new TextBox();
        activationCodeTextBox = new TextBox();
        okButton = new Button();
        cancelButton = new Button();
        SuspendLayout();
        // 
        // codeTextBox
        // 
        codeTextBox.Location = new Point(12, 12);
        codeTextBox.Name = "codeTextBox";
        codeTextBox.ReadOnly = true;
        codeTextBox.Size = new Size(356, 20);
        codeTextBox.TabIndex = 3;
        codeTextBox.TabStop = false;
        // 
        // machineNameTextBox
        // 
        machineNameTextBox.Location = new Point(12, 38);
        machineNameTextBox.Name = "machineNameTextBox";
        machineNameTextBox.ReadOnly = true;
        machineNameTextBox.Size = new Size(356, 20);
        machineNameTextBox.TabIndex = 4;
        machineNameTextBox.TabStop = false;
        // 
        // activationCodeTextBox
        // 
        activationCodeTextBox.Location = new Point(12, 64);
        activationCodeTextBox.Name = "activationCodeTextBox";
        activationCodeTextBox.Size = new Size(356, 20);
        activationCodeTextBox.TabIndex = 0;
        // 
        // okButton
        // 
        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.FlatStyle = FlatStyle.System;
        okButton.Location = new Point(212, 100);
        okButton.Name = "okButton";
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 1;
        okButton.Text = "OK";
        okButton.Click += new EventHandler(OkButtonClick);
        // 
        // cancelButton
        // 
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.FlatStyle = FlatStyle.System;
        cancelButton.Location = new Point(293, 100);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 2;
        cancelButton.Text = "Cancel";
        // 
        // ActivationForm2
        // 
        AcceptButton = okButton;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(380, 135);
        Controls.Add(codeTextBox);
        Controls.Add(machineNameTextBox);
        Controls.Add(activationCodeTextBox);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ActivationForm2";
        ShowInTaskbar = false;
        Text = "Activation";
        ResumeLayout(false);
        PerformLayout();
    }
}
