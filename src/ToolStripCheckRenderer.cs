/*
 * Draws the check mark for checked tool strip items as a 19-pixel outlined square, filled with the
 * selected or normal check background color, holding a black tick; the image margin keeps the
 * professional renderer's default.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public sealed class ToolStripCheckRenderer : ToolStripProfessionalRenderer
{
    protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e) {
        Graphics G = e.Graphics;
        Brush B = e.Item.Selected ? new SolidBrush(ColorTable.CheckSelectedBackground) : new SolidBrush(ColorTable.CheckBackground);
        
        G.FillRectangle(B, new Rectangle(3,1,19,19));
        B.Dispose();
        using (Pen P = new Pen(ColorTable.ButtonCheckedHighlightBorder, 1.0F))
            G.DrawRectangle(P, new Rectangle(3, 1, 19, 19));

        // Two identical polylines one pixel apart give the tick a two-pixel thickness.
        G.DrawLines(Pens.Black, new Point[] { new Point(10,9), new Point(12,11), new Point(16,7)});
        G.DrawLines(Pens.Black, new Point[] { new Point(10,10), new Point(12, 12), new Point(16, 8) });
    }

    protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
    {
        base.OnRenderImageMargin(e);
    }

}
