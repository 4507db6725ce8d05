using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Shows an embedded text document read-only (the licence agreement, the help). The accept
/// button answers <see cref="DialogResult.OK"/>, the decline button <see cref="DialogResult.Abort"/>;
/// closing the window answers Cancel. Shown modeless (help), either button just closes it.
/// </summary>
public sealed class BrowseDocument : Form
{
    internal TextBox documentTextBox;
    internal Panel buttonPanel;
    internal Button acceptButton;
    internal Button declineButton;

    /// <summary>
    /// Creates the window for the embedded document of the given name.
    /// </summary>
    /// <param name="documentName">Resource name as given to <see cref="ResourceLoader.GetResourceStream"/>.</param>
    public BrowseDocument(string documentName)
    {
        InitializeComponent();
        documentTextBox.Text = ReadDocument(documentName);
    }

    /// <summary>
    /// Reads the embedded document as text with CRLF line breaks.
    /// </summary>
    internal static string ReadDocument(string documentName)
    {
        using (StreamReader reader = new StreamReader(ResourceLoader.GetResourceStream(documentName), Encoding.UTF8, true))
        {
            return PasteTextBox.NormalizeLineBreaks(reader.ReadToEnd());
        }
    }

    /// <summary>
    /// Accepts: the dialog answers OK.
    /// </summary>
    internal void OnAcceptClick(object sender, EventArgs e)
    {
        Finish(DialogResult.OK);
    }

    /// <summary>
    /// Declines: the dialog answers Abort.
    /// </summary>
    internal void OnDeclineClick(object sender, EventArgs e)
    {
        Finish(DialogResult.Abort);
    }

    private void Finish(DialogResult result)
    {
        DialogResult = result;
        // A modal dialog ends when DialogResult is set; a modeless window must be closed.
        if (!Modal)
        {
            Close();
        }
    }

    private void InitializeComponent()
    {
        documentTextBox = new TextBox();
        buttonPanel = new Panel();
        acceptButton = new Button();
        declineButton = new Button();
        buttonPanel.SuspendLayout();
        SuspendLayout();
        // 
        // documentTextBox
        // 
        documentTextBox.BackColor = SystemColors.Window;
        documentTextBox.Dock = DockStyle.Fill;
        documentTextBox.Multiline = true;
        documentTextBox.Name = "documentTextBox";
        documentTextBox.ReadOnly = true;
        documentTextBox.ScrollBars = ScrollBars.Vertical;
        documentTextBox.TabIndex = 0;
        documentTextBox.WordWrap = true;
        // 
        // buttonPanel
        // 
        buttonPanel.Controls.Add(acceptButton);
        buttonPanel.Controls.Add(declineButton);
        buttonPanel.Dock = DockStyle.Bottom;
        buttonPanel.Name = "buttonPanel";
        buttonPanel.Size = new Size(640, 44);
        buttonPanel.TabIndex = 1;
        // 
        // acceptButton
        // 
        acceptButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        acceptButton.DialogResult = DialogResult.OK;
        acceptButton.Location = new Point(472, 10);
        acceptButton.Name = "acceptButton";
        acceptButton.Size = new Size(75, 23);
        acceptButton.TabIndex = 0;
        acceptButton.Text = StringTable.fb(1693648694);
        acceptButton.UseVisualStyleBackColor = true;
        acceptButton.Click += new EventHandler(OnAcceptClick);
        // 
        // declineButton
        // 
        declineButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        declineButton.DialogResult = DialogResult.Abort;
        declineButton.Location = new Point(553, 10);
        declineButton.Name = "declineButton";
        declineButton.Size = new Size(75, 23);
        declineButton.TabIndex = 1;
        declineButton.Text = StringTable.fb(1693648703);
        declineButton.UseVisualStyleBackColor = true;
        declineButton.Click += new EventHandler(OnDeclineClick);
        // 
        // BrowseDocument
        // 
        AcceptButton = acceptButton;
        ClientSize = new Size(640, 480);
        Controls.Add(documentTextBox);
        Controls.Add(buttonPanel);
        MinimizeBox = false;
        Name = "BrowseDocument";
        StartPosition = FormStartPosition.CenterParent;
        buttonPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
