using System;
using System.Windows.Forms;

/// <summary>
/// Presents the find and replace dialog.
/// </summary>
public sealed partial class QueryDialog : Form
{
    private EventHandler completed;
    private String query;
    private String replacement;
    private bool matchCase;
    private DialogAction choice;
    private String category;
    private int slot;
    private int step;
    private int level;

    /// <summary>
    /// Fired when the user has chosen find or change.
    /// </summary>
    public EventHandler GetCompleted() { return completed; }

    public void SetCompleted(EventHandler value) { completed = value; }

    /// <summary>
    /// Text to find, as last confirmed by the operator.
    /// </summary>
    public String GetQuery() { return query; }

    public void SetQuery(String value) { query = value; }

    /// <summary>
    /// Replacement text, as last confirmed by the operator.
    /// </summary>
    public String GetReplacement() { return replacement; }

    public void SetReplacement(String value) { replacement = value; }

    /// <summary>
    /// Whether the search matches case, as last confirmed by the operator.
    /// </summary>
    public bool GetMatchCase() { return matchCase; }

    public void SetMatchCase(bool value) { matchCase = value; }

    /// <summary>
    /// Action chosen by the operator.
    /// </summary>
    public DialogAction GetChoice() { return choice; }

    public void SetChoice(DialogAction value) { choice = value; }

    /// <summary>
    /// Which panes are searched (left, right, both, result or all).
    /// </summary>
    public String GetCategory() { return category; }

    public void SetCategory(String value) { category = value; }

    /// <summary>
    /// Find stores everything except the replacement text, so GetReplacement keeps the value it held
    /// before. A search scope must be selected and a Completed handler set, or this throws.
    /// </summary>
    private void okBtn_Click(object sender, EventArgs ev)
    {
        HideStatus();
        SetQuery(email.Text);
        SetMatchCase(showmeserial.Checked);
        SetCategory(licenseType.SelectedItem.ToString());
        SetChoice(DialogAction.find);
        GetCompleted()(this, new EventArgs());
    }

    /// <summary>
    /// Change also stores the replacement text. It has the same preconditions as find: a selected
    /// search scope and a Completed handler.
    /// </summary>
    private void activateBtn_Click(object sender, EventArgs ev)
    {
        HideStatus();
        SetQuery(email.Text);
        SetReplacement(serial.Text);
        SetMatchCase(showmeserial.Checked);
        SetCategory(licenseType.SelectedItem.ToString());
        SetChoice(DialogAction.change);
        GetCompleted()(this, new EventArgs());
    }

    private void OnFormLoaded(object sender, EventArgs e)
    {
        // When the stored category matches no list item exactly, the current selection is left as
        // it is.
        var index = licenseType.FindStringExact(GetCategory());
        if(index != -1) { licenseType.SelectedIndex = index; }
    }

    /// <summary>
    /// This runs on every activation, so stored values are pushed back into the controls each time
    /// the dialog regains focus.
    /// </summary>
    private void QueryDialog_Activated(object sender, EventArgs e)
    {
        Opacity = 0.9;
        // A null or empty query leaves whatever the operator has already typed in the box.
        if (!String.IsNullOrEmpty(GetQuery()))
        {
            email.Text = string.Empty;
            email.SelectedText = GetQuery();
        }
        var index = licenseType.FindStringExact(GetCategory());
        if(index != -1) { licenseType.SelectedIndex = index; }
        // Focus stays on the serial box if the operator was typing there; otherwise it moves to
        // the e-mail box.
        if (!serial.Focused) { email.Focus(); }
    }

    private void QueryDialog_Deactivate(object sender, EventArgs e)
    {
        // The dialog is dimmed while another window has focus and restored to 0.9 on activation.
        Opacity = 0.5;
    }
    
    private void QueryDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
        // A user close only hides the form, so it and its stored values survive to be shown again.
        // Other close reasons, such as application exit, still close it.
        if (e.CloseReason == CloseReason.UserClosing)
        {
            this.Hide();
            e.Cancel = true;
        }
    }

    public int GetSlot() { return slot; }

    public void SetSlot(int value) { slot = value; }

    public int GetStep() { return step; }

    public void SetStep(int value) { step = value; }

    public int GetLevel() { return level; }

    public void SetLevel(int value) { level = value; }

    /// <summary>
    /// Shows the status label at the bottom of the dialog with the given text.
    /// </summary>
    public void ShowStatus(String text)
    {
        freeTrial.Visible = true;
        freeTrial.Text = text;
    }

    /// <summary>
    /// Hides the status label at the bottom of the dialog.
    /// </summary>
    public void HideStatus()
    {
        freeTrial.Visible = false;
    }
}
