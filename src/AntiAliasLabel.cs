/*
 * A Label that switches its text rendering to anti-aliasing before the base class paints it.
 */
#region

using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

#endregion

internal sealed class AntiAliasLabel : Label
{
    protected override void OnPaint(PaintEventArgs e)
    {
        e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
        base.OnPaint(e);
    }
}
