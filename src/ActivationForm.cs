/*
 * Runs product activation in a dialog. Activate normalizes the typed key and checks its format,
 * then sends it with the product name, machine name and level to a SOAP Validate service. The
 * reply is accepted only if IOUtils.MatchesHash confirms it for those same inputs. On acceptance
 * the reply, key and time are written into the shared Settings object and CheckLicense runs; the
 * settings are saved and the dialog closes with OK unless IsLocked stays true. Failures reveal a
 * manual activation link, kept visible through Settings, which hands the settings and typed text
 * to ActivationForm2.
 */
using System;
#region

using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Nimble.QuickCheck;
using Nimble.Utils;

#endregion

public sealed class ActivationForm : Form
{
    private Nimble.Model.Settings _Settings;
    /// <summary>
    /// Key given to the constructor; only FrmActivationLoad reads it, for the title and notice,
    /// while Activate reads the text box instead.
    /// </summary>
    private string _ActivationCode = null;
    private IContainer components;
    internal Panel mainPanel;
    internal Label errorLabel;
    internal TextBox codeTextBox;
    internal Label codeLabel;
    internal Label hintLabel;
    internal Button checkButton;
    internal Button cancelButton;
    internal LinkLabel helpLinkLabel;
    internal Label infoLabel;
    private ToolTip toolTip;
    private Label keyNoticeLabel;
    private Button supportButton;
    internal GradientPanel topPanel;
    internal GradientPanel bottomPanel;
    internal LinkLabel manualActivationLink;

    /// <summary>
    /// Creates the activation dialog for the given settings.
    /// </summary>
    /// <param name="key">Activation key to show as a hint, or null.</param>
    /// <param name="settings">Settings that receive the activation.</param>
    public ActivationForm(string key, Nimble.Model.Settings settings)
    {
        // InitializeComponent must run first; SetUserCode only stores the key and does not fill
        // codeTextBox.
        InitializeComponent();
        SetSettings(settings);
        SetUserCode(key);
    }

    public Nimble.Model.Settings GetSettings()
    {
        return _Settings;
    }

    private void SetSettings(Nimble.Model.Settings value)
    {
        _Settings = value;
    }

    public string GetUserCode()
    {
        return _ActivationCode;
    }

    public void SetUserCode(string value)
    {
        _ActivationCode = value;
    }

    private void BtnActivateClick(object sender, EventArgs e)
    {
        Activate();
    }

    private void Activate()
    {
        string productName = "";
        int level = 0;
        string uniqueCode = "";
        DateTime clientDate;
        string machineName = "";

        Cursor = Cursors.WaitCursor;

        // Process-wide switch that drops the Expect: 100-continue handshake, so the SOAP POST body
        // is sent at once.
        ServicePointManager.Expect100Continue = false;
        BasicHttpBinding binding = new BasicHttpBinding();
        EndpointAddress endpointAddr = new EndpointAddress(new Uri("http://quickcheck.example/QuickCheck.asmx"), new AddressHeader[] { });
        QuickCheckSoapClient qc = new QuickCheckSoapClient(binding, endpointAddr);

        try
        {
            productName = AppInfo.GetProduct();

            level = AppInfo.DefaultLevel;

            uniqueCode = codeTextBox.Text.Trim();

            clientDate = DateTime.Now;

            machineName = AppInfo.GetMachineName();

            // Removing '?' and '-' lets a key pasted as dash-separated groups still match the
            // 32-hex-digit pattern; Trim only strips the ends, so inner spaces make the check
            // fail.
            uniqueCode = uniqueCode.Replace("?" , string.Empty);
            uniqueCode = uniqueCode.Replace("-", string.Empty);

            String regEx1 = @"^[a-fA-F0-9]{32}$";
            Regex rgx1 = new Regex(regEx1);
            
            // A malformed key shows guidance and returns before any network call; the finally
            // block still restores the cursor.
            if (!rgx1.Match(uniqueCode).Success)
            {
                StringBuilder message2 = new StringBuilder();
                message2.Append("The Activation Key that you have entered is invalid!" + Environment.NewLine);
                message2.Append(Environment.NewLine + "Please enter the correct " + productName + " Activation Key that we have sent by email after your purchase." + Environment.NewLine);
                message2.Append("Please copy and paste it." + Environment.NewLine);
                message2.Append("If the email did not arrive, please check your email spam folder." + Environment.NewLine);
                message2.Append("If you can't find it, please contact our support center." + Environment.NewLine);
                message2.Append("You may find the support center in all of our program Help menus and our websites." + Environment.NewLine);
                message2.Append(Environment.NewLine + "Please make sure that:" + Environment.NewLine);
                message2.Append("- the key is complete;" + Environment.NewLine);
                message2.Append("- the key contains no spaces or line breaks;" + Environment.NewLine);
                message2.Append("- the key belongs to this program;" + Environment.NewLine);
                message2.Append("- your internet connection is working." + Environment.NewLine);
                message2.Append(Environment.NewLine + "Thank you!");

                MessageBox.Show(message2.ToString(), this.Text + " - Invalid Activation Key", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                return;
            }


            // Keeps the first 16 of the 32 digits as four dash-separated groups, uppercasing the
            // first and third: "a1b2c3d4e5f6a7b8..." becomes "A1B2-c3d4-E5F6-a7b8". This formatted
            // value is what is sent, checked, stored and logged.
            uniqueCode = uniqueCode.Substring(0, 4).ToUpper() + "-" + uniqueCode.Substring(4, 4) + "-" + uniqueCode.Substring(8, 4).ToUpper() + "-" +  uniqueCode.Substring(12, 4);

            ArrayOfString response = qc.Validate(productName, uniqueCode, machineName, level);

            // The reply is read by position: element 0 is the data to verify, element 1 the text
            // shown when verification fails; a shorter reply throws into the catch block.
            string activationMessage = response[0];
            string message = response[1];

            // Settings change only when MatchesHash returns true for the reply and the four values
            // sent to Validate; otherwise the manual link appears now and, through
            // ShowManualActivationLink, on later openings.
            if (!IOUtils.MatchesHash(activationMessage, productName, uniqueCode, machineName, level))
            {
                manualActivationLink.Visible = true;
                GetSettings().ShowManualActivationLink = true;

                MessageBox.Show(message, productName + " - Activation Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                GetSettings().ActivationCode = activationMessage;
                GetSettings().UniqueCode = uniqueCode;
                GetSettings().ClientDate = clientDate;
                
                // Only if IsLocked is false after CheckLicense are the settings saved and the
                // dialog closed with OK; when locked, the new values stay on the in-memory object
                // but this method does not save them.
                GetSettings().CheckLicense();

                if (!GetSettings().IsLocked)
                {
                    IOUtils.SaveSettings(GetSettings());

                    Logger.LogLine("OK: Valid Activation: " + uniqueCode);

                    MessageBox.Show("The program has been activated successfully!  You may now start using " + productName + "." + Environment.NewLine + "Thank you for your purchase!", productName + "Activation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    Logger.LogLine("Abort: Invalid Activation: " + uniqueCode);

                    MessageBox.Show("Invalid information has been provided!", productName + " - Activation Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        catch (Exception ex)
        {
            manualActivationLink.Visible = true;
            GetSettings().ShowManualActivationLink = true;

            Logger.LogException(ex);

            MessageBox.Show(string.Format(@"Fail to connect with the activation server. Please make sure that you have internet connection." + Environment.NewLine + Environment.NewLine + AppInfo.DataFolderName + @" could not be activated. You may try the manual activation of " + AppInfo.DataFolderName + @" or contact our support center." + Environment.NewLine + @"When contacting support about " + AppInfo.DataFolderName + @", please include these details:" + Environment.NewLine + @"{0} [{1}] {2}",
                "Activation", AppInfo.GetVersion().ToString(), ex.ToString()), this.Text + " - Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// A key passed in is shown in the title and, with spaces removed, in the notice; the text box
    /// stays empty.
    /// </summary>
    private void FrmActivationLoad(object sender, EventArgs e)
    {

        if (!String.IsNullOrEmpty(GetUserCode()))
        {
            Text = AppInfo.DataFolderName + @" (Code: " + GetUserCode() + @")";
            
            keyNoticeLabel.Text = String.Format(@"This appears to be your Unique Activation Key but in different format: {0}", GetUserCode().Replace(" ", ""));
        }

        manualActivationLink.Visible = GetSettings().ShowManualActivationLink;
        toolTip.SetToolTip(helpLinkLabel, AppInfo.GetSupportUrl());
    }

    private void InfoLabelClick(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Passes the raw text box contents to ActivationForm2 and closes this dialog only when that
    /// one returns OK.
    /// </summary>
    private void ManualActivationLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        ActivationForm2 form = new ActivationForm2(GetSettings(), codeTextBox.Text);
        form.Icon = Icon;

        form.StartPosition = FormStartPosition.CenterParent;
        if (form.ShowDialog() == DialogResult.OK)
        {
            Close();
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

    /// <summary>
    /// keyNoticeLabel and topPanel dock to the top, bottomPanel to the bottom and mainPanel fills
    /// the rest; the notice's 95-pixel right padding leaves room for supportButton anchored
    /// top-right. cancelButton is also CancelButton, so Escape closes the dialog.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivationForm));
        mainPanel = new Panel();
        manualActivationLink = new LinkLabel();
        errorLabel = new Label();
        codeTextBox = new TextBox();
        codeLabel = new Label();
        hintLabel = new Label();
        checkButton = new Button();
        bottomPanel = new GradientPanel();
        cancelButton = new Button();
        topPanel = new GradientPanel();
        helpLinkLabel = new LinkLabel();
        infoLabel = new Label();
        toolTip = new ToolTip(components);
        keyNoticeLabel = new Label();
        supportButton = new Button();
        mainPanel.SuspendLayout();
        bottomPanel.SuspendLayout();
        topPanel.SuspendLayout();
        SuspendLayout();
        // 
        // mainPanel
        // 
        mainPanel.BackColor = Color.WhiteSmoke;
        mainPanel.Controls.Add(manualActivationLink);
        mainPanel.Controls.Add(errorLabel);
        mainPanel.Controls.Add(codeTextBox);
        mainPanel.Controls.Add(codeLabel);
        mainPanel.Controls.Add(hintLabel);
        mainPanel.Controls.Add(checkButton);
        mainPanel.Dock = DockStyle.Fill;
        mainPanel.Location = new Point(0, 86);
        mainPanel.Name = "mainPanel";
        mainPanel.Padding = new Padding(16, 0, 0, 0);
        mainPanel.Size = new Size(490, 111);
        mainPanel.TabIndex = 4;
        // 
        // manualActivationLink
        // 
        manualActivationLink.AutoSize = true;
        manualActivationLink.BackColor = Color.Transparent;
        manualActivationLink.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        manualActivationLink.Location = new Point(19, 86);
        manualActivationLink.Name = "manualActivationLink";
        manualActivationLink.Size = new Size(167, 13);
        manualActivationLink.TabIndex = 11;
        manualActivationLink.TabStop = true;
        manualActivationLink.Text = "Click here to activate manually";
        manualActivationLink.Visible = false;
        manualActivationLink.LinkClicked += new LinkLabelLinkClickedEventHandler(ManualActivationLinkClicked);
        // 
        // errorLabel
        // 
        errorLabel.AutoSize = true;
        errorLabel.Location = new Point(16, 64);
        errorLabel.Name = "errorLabel";
        errorLabel.Size = new Size(0, 13);
        errorLabel.TabIndex = 9;
        // 
        // codeTextBox
        // 
        codeTextBox.Location = new Point(19, 32);
        codeTextBox.Name = "codeTextBox";
        codeTextBox.Size = new Size(344, 20);
        codeTextBox.TabIndex = 0;
        // 
        // codeLabel
        // 
        codeLabel.AutoSize = true;
        codeLabel.Location = new Point(19, 16);
        codeLabel.Name = "codeLabel";
        codeLabel.Size = new Size(276, 13);
        codeLabel.TabIndex = 7;
        codeLabel.Text = "Please enter the Activation Key that you have received:";
        // 
        // hintLabel
        // 
        hintLabel.AutoSize = true;
        hintLabel.ForeColor = Color.DimGray;
        hintLabel.Location = new Point(153, 64);
        hintLabel.Name = "hintLabel";
        hintLabel.Size = new Size(146, 13);
        hintLabel.TabIndex = 8;
        hintLabel.Text = "(copy and paste it from the email)";
        // 
        // checkButton
        // 
        checkButton.FlatStyle = FlatStyle.System;
        checkButton.Location = new Point(19, 58);
        checkButton.Name = "checkButton";
        checkButton.Size = new Size(128, 23);
        checkButton.TabIndex = 1;
        checkButton.Text = "Activate";
        checkButton.Click += new EventHandler(BtnActivateClick);
        // 
        // bottomPanel
        // 
        bottomPanel.BackColor = Color.WhiteSmoke;
        bottomPanel.SetBorderStyle(ButtonBorderStyle.None);
        bottomPanel.Controls.Add(cancelButton);
        bottomPanel.Dock = DockStyle.Bottom;
        bottomPanel.Location = new Point(0, 197);
        bottomPanel.Name = "bottomPanel";
        bottomPanel.SetGradientEnd(Color.Gainsboro);
        bottomPanel.Size = new Size(490, 40);
        bottomPanel.TabIndex = 5;
        // 
        // cancelButton
        // 
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.FlatStyle = FlatStyle.System;
        cancelButton.Location = new Point(410, 8);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new Size(75, 23);
        cancelButton.TabIndex = 1;
        cancelButton.Text = "Cancel";
        cancelButton.Click += (sender, e) => Close();
        // 
        // topPanel
        // 
        topPanel.BackColor = Color.WhiteSmoke;
        topPanel.SetBorderStyle(ButtonBorderStyle.None);
        topPanel.Controls.Add(helpLinkLabel);
        topPanel.Controls.Add(infoLabel);
        topPanel.Dock = DockStyle.Top;
        topPanel.Location = new Point(0, 54);
        topPanel.Name = "topPanel";
        topPanel.Padding = new Padding(16, 5, 0, 0);
        topPanel.SetGradientEnd(Color.WhiteSmoke);
        topPanel.Size = new Size(490, 32);
        topPanel.TabIndex = 6;
        // 
        // helpLinkLabel
        // 
        helpLinkLabel.AutoSize = true;
        helpLinkLabel.BackColor = Color.Transparent;
        helpLinkLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        helpLinkLabel.Location = new Point(180, 5);
        helpLinkLabel.Name = "helpLinkLabel";
        helpLinkLabel.Size = new Size(187, 13);
        helpLinkLabel.TabIndex = 0;
        helpLinkLabel.TabStop = true;
        helpLinkLabel.Text = "Submit a ticket to our support center";
        helpLinkLabel.LinkClicked += (sender, e) => IOUtils.OpenWithShell(AppInfo.GetSupportUrl());
        // 
        // infoLabel
        // 
        infoLabel.AutoSize = true;
        infoLabel.BackColor = Color.Transparent;
        infoLabel.Dock = DockStyle.Left;
        infoLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        infoLabel.Location = new Point(16, 5);
        infoLabel.Name = "infoLabel";
        infoLabel.Size = new Size(158, 13);
        infoLabel.TabIndex = 2;
        infoLabel.Text = "Problems activating the program?";
        infoLabel.Click += new EventHandler(InfoLabelClick);
        // 
        // keyNoticeLabel
        // 
        keyNoticeLabel.BackColor = Color.LightGoldenrodYellow;
        keyNoticeLabel.BorderStyle = BorderStyle.FixedSingle;
        keyNoticeLabel.Dock = DockStyle.Top;
        keyNoticeLabel.Location = new Point(0, 0);
        keyNoticeLabel.Name = "keyNoticeLabel";
        keyNoticeLabel.Padding = new Padding(16, 5, 95, 3);
        keyNoticeLabel.Size = new Size(490, 54);
        keyNoticeLabel.TabIndex = 7;
        keyNoticeLabel.Text = "Please enter your Activation Key to activate the program.";
        // 
        // supportButton
        // 
        supportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        supportButton.BackgroundImage = (Image)resources.GetObject("supportButton.BackgroundImage");
        supportButton.FlatStyle = FlatStyle.Flat;
        supportButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
        supportButton.ForeColor = Color.GhostWhite;
        supportButton.Image = ImageResources.GetBitmap16();
        supportButton.ImageAlign = ContentAlignment.TopCenter;
        supportButton.Location = new Point(392, 12);
        supportButton.Name = "supportButton";
        supportButton.Size = new Size(86, 26);
        supportButton.TabIndex = 8;
        supportButton.Text = "Support";
        supportButton.TextImageRelation = TextImageRelation.ImageBeforeText;
        supportButton.UseVisualStyleBackColor = true;
        supportButton.Click += (sender, e) =>
        {
            IOUtils.OpenWithShell(AppInfo.GetSupportUrl());
        };
        // 
        // ActivationForm
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(490, 237);
        Controls.Add(supportButton);
        Controls.Add(mainPanel);
        Controls.Add(bottomPanel);
        Controls.Add(topPanel);
        Controls.Add(keyNoticeLabel);
        Name = "ActivationForm";
        Text = "Activation";
        Load += new EventHandler(FrmActivationLoad);
        mainPanel.ResumeLayout(false);
        mainPanel.PerformLayout();
        bottomPanel.ResumeLayout(false);
        topPanel.ResumeLayout(false);
        topPanel.PerformLayout();
        ResumeLayout(false);
    }
}
