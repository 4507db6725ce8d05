/*
 * Three named values, Normal, DragOver and Dragged, numbered 0 to 2 by default.
 */
namespace Nimble.Model
{
    public enum Style
    {
        Normal,
        DragOver,
        Dragged
    }
}
