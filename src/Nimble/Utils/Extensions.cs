/*
 * String and sequence helpers: blank-text tests, replacing a set entry, comparer-based filtering
 * that keeps order and duplicates, and exchanging two separator characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Nimble.Utils
{
    internal static class Extensions
    {
        public static bool IsBlank(this string s)
        {
            return string.IsNullOrEmpty(s) || s.Trim() == string.Empty;
        }

        /// <summary>
        /// Removing before adding makes the set hold the new instance, since Add keeps an existing
        /// equal entry; with an OrdinalIgnoreCase set, adding "abc" replaces "ABC". A null set is
        /// ignored.
        /// </summary>
        public static void AddOrReplace(this HashSet<string> set, string item)
        {
            if(set == null)
                return;

            if(set.Contains(item))
                set.Remove(item);

            set.Add(item);
        }

        public static string[] IntersectWithComparer(this string[] items, string[] intersect, StringComparer stringComparer)
        {
            return items.Where(o => intersect.Contains(o, stringComparer))
                .ToArray();
        }

        /// <summary>
        /// Lazy: except is searched again for each item as the result is enumerated.
        /// </summary>
        public static IEnumerable<T> WhereNotIn<T>(this IEnumerable<T> list, IEnumerable<T> except, IEqualityComparer<T> eq)
        {
            return list.Where(i => !except.Contains(i, eq));
        }

        /// <summary>
        /// Unlike Enumerable.Except, duplicates in left are kept and the result is built eagerly;
        /// right is scanned once per left item.
        /// </summary>
        public static IEnumerable<T> ExceptToList<T>
               (this IEnumerable<T> left, IEnumerable<T> right,
                IEqualityComparer<T> comparer)
        {
            List<T> resultList = new List<T>();
            foreach (T sourceItem in left)
            {
                bool found = false;
                foreach (T rightItem in right)
                {
                    if (comparer.Equals(rightItem, sourceItem))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    resultList.Add(sourceItem);
                }
            }
            return resultList;
        }

        public static string SwapSeparators(this string input)
        {
            if (input == null) return null;

            // The third replacement turns the temporary character back, so original first and
            // second characters trade places.
            return input.Replace("\xFDD1", "\xFDD2").Replace("\xFDD0", "\xFDD1").Replace("\xFDD2", "\xFDD0");
        }
    }
}
