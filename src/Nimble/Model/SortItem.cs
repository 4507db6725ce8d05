/*
 * Describes one sort key: two integer indexes, a descending flag and a SortAs mode. All of them
 * are public so XmlSerializer can store them.
 */
using System.Xml.Serialization;
using Nimble.Snippets;

namespace Nimble.Model
{
    public class SortItem
    {
        public int index;
        public int ColIndex;

        /// <summary>
        /// XmlSerializer needs the parameterless constructor to read stored settings.
        /// </summary>
        public SortItem()
        {
        }

        /// <summary>
        /// Sets only index. ColIndex, Descending and SortAs keep their defaults (0, false, default
        /// SortAs).
        /// </summary>
        public SortItem(int index)
        {
            this.index = index;
        }

        private bool descendingField;
        public bool Descending { get { return descendingField; } set { descendingField = value; } }

        private SortAs sortAsField;
        public SortAs SortAs { get { return sortAsField; } set { sortAsField = value; } }
    }
}
