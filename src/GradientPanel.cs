using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Panel whose background is a vertical gradient from <see cref="Control.BackColor"/> at the top
/// to the gradient end colour at the bottom, with an optional border.
/// </summary>
public class GradientPanel : Panel
{
    private ButtonBorderStyle borderStyle = ButtonBorderStyle.None;
    private Color gradientEnd = SystemColors.Control;

    public GradientPanel()
    {
        // Repaint the whole panel on resize, since the gradient spans its full height.
        SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
    }

    /// <summary>
    /// Sets the style of the border drawn around the panel; None draws no border.
    /// </summary>
    public void SetBorderStyle(ButtonBorderStyle value)
    {
        borderStyle = value;
        Invalidate();
    }

    /// <summary>
    /// Sets the colour at the bottom of the gradient.
    /// </summary>
    public void SetGradientEnd(Color value)
    {
        gradientEnd = value;
        Invalidate();
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        Rectangle bounds = ClientRectangle;
        // A brush cannot be made for an empty rectangle.
        if (bounds.Width <= 0 || bounds.Height <= 0)
        {
            base.OnPaintBackground(e);
            return;
        }
        using (LinearGradientBrush brush = new LinearGradientBrush(bounds, BackColor, gradientEnd, LinearGradientMode.Vertical))
        {
            e.Graphics.FillRectangle(brush, bounds);
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (borderStyle != ButtonBorderStyle.None)
        {
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, borderStyle);
        }
    }
}
