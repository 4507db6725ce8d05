using System.Text;
using System.Windows.Forms;

/// <summary>
/// Text box of the three panes. A paste inserts the clipboard text with every line break made
/// CRLF, the row delimiter that the settings and the row operations use, in place of the
/// selection.
/// </summary>
public class PasteTextBox : TextBox
{
    /// <summary>
    /// Windows message sent to an edit control to paste (Ctrl+V, Shift+Insert, context menu).
    /// </summary>
    private const int WM_PASTE = 0x0302;

    /// <summary>
    /// Pastes the clipboard text with its line breaks made CRLF. Hides <see cref="TextBoxBase.Paste()"/>,
    /// which under Mono pastes directly without sending WM_PASTE.
    /// </summary>
    public new void Paste()
    {
        PasteFromClipboard();
    }

    /// <summary>
    /// Inserts the given text with its line breaks made CRLF, replacing the selection. Does
    /// nothing when the box is read-only or the text is empty.
    /// </summary>
    internal void PasteText(string text)
    {
        if (ReadOnly || string.IsNullOrEmpty(text))
        {
            return;
        }
        SelectedText = NormalizeLineBreaks(text);
    }

    /// <summary>
    /// Makes every line break CRLF: a bare "\n" and a bare "\r" both become "\r\n", an existing
    /// "\r\n" stays as it is. A null text gives an empty string.
    /// </summary>
    internal static string NormalizeLineBreaks(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        StringBuilder builder = new StringBuilder(text.Length + 16);
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\r')
            {
                builder.Append("\r\n");
                // A CR followed by LF is one break: skip the LF.
                if (i + 1 < text.Length && text[i + 1] == '\n')
                {
                    i++;
                }
            }
            else if (c == '\n')
            {
                builder.Append("\r\n");
            }
            else
            {
                builder.Append(c);
            }
        }
        return builder.ToString();
    }

    protected override void WndProc(ref Message m)
    {
        if (m.Msg == WM_PASTE)
        {
            PasteFromClipboard();
            return;
        }
        base.WndProc(ref m);
    }

    /// <summary>
    /// Mono's text box handles the paste keys here instead of through WM_PASTE.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (ShortcutsEnabled && (keyData == (Keys.Control | Keys.V) || keyData == (Keys.Shift | Keys.Insert)))
        {
            PasteFromClipboard();
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    private void PasteFromClipboard()
    {
        PasteText(Clipboard.GetText());
    }
}
