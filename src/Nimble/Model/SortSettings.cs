/*
 * Groups the options for one sort: whether the header row is left out of sorting, case
 * sensitivity, and the ordered SortItem keys. The list stays null until assigned or read from
 * stored settings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Nimble.Model
{
    public class SortSettings
    {
        private bool dontSortHeaderRowField;
        public bool DontSortHeaderRow { get { return dontSortHeaderRowField; } set { dontSortHeaderRowField = value; } }

        private bool sortCaseSensitiveField;
        public bool SortCaseSensitive { get { return sortCaseSensitiveField; } set { sortCaseSensitiveField = value; } }

        private List<SortItem> sortItemsField;
        public List<SortItem> SortItems { get { return sortItemsField; } set { sortItemsField = value; } }
    }
}
