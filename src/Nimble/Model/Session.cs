/*
 * A plain data holder for a comparison: the left and right values with their titles, plus separate
 * column and row delimiters for each side.
 */
namespace Nimble.Model
{
    public class Session
    {
        public string Left { get; set; }
        public string Right { get; set; }
        public string LeftTitle { get; set; }
        public string RightTitle { get; set; }

        public string LeftColumnDelimiter { get; set; }
        public string LeftRowDelimiter { get; set; }
        public string RightColumnDelimiter { get; set; }
        public string RightRowDelimiter { get; set; }
    }
}
