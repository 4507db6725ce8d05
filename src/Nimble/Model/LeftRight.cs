/*
 * A plain holder that pairs a left and a right column, each by its index and its name.
 */
namespace Nimble.Model
{
    public class LeftRight
    {
        public int LeftIndex { get; set; }
        public int RightIndex { get; set; }
        public string LeftColumnName { get; set; }
        public string RightColumnName { get; set; }
    }
}
