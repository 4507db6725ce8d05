using Nimble.QuickCheck;
using Nimble.Model;
using Nimble.Snippets;
using Nimble.Utils;

namespace Nimble.Snippets
{
    /// <summary>
    ///   Represents the way in which list items will be sorted.
    /// </summary>
    public enum SortAs
    {
        /// <summary>
        ///   Sorts list items by their textual value.
        /// </summary>
        Text, 
        /// <summary>
        ///   Sorts list items by their numerical value.
        /// </summary>
        Number,
        /// <summary>
        ///   Sorts list items by their date-time value.
        /// </summary>
        Date
    }
}
