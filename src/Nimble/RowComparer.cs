/*
 * Decides whether a left row matches a right row, as a string equality comparer. Absolute compares
 * whole rows, Like tests whether the left row contains the right one, and every other type
 * compares the chosen column pairs. Case folding and row trimming apply to each type, and
 * leftFirst sets which Equals argument is the left row.
 */
using System;
using System.Collections.Generic;
using Nimble.Model;

namespace Nimble
{
    /// <summary>
    /// Compares a left row with a right row by the chosen comparison type.
    /// </summary>
    public sealed class RowComparer : IEqualityComparer<string>
    {
        private readonly LeftRight[] columns;
        private readonly StringComparison comparison;
        private readonly string leftColumnDelimiter;
        private readonly bool trimEachRow;
        private readonly bool leftFirst;

        /// <param name="leftFirst">True when Equals gets the left row first; Enumerable.Contains
        /// hands the searched list's row first, so MatchRows and SymmetricDiffRows pass false.</param>
        public RowComparer(ComparisonType type, LeftRight[] columns, bool ignoreCase, string leftColumnDelimiter,
            string rightColumnDelimiter, bool trimEachRow, bool leftFirst)
        {
            ComparisonType = type;
            this.columns = columns ?? new LeftRight[0];
            comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            this.leftColumnDelimiter = leftColumnDelimiter;
            RightColumnDelimiter = rightColumnDelimiter;
            this.trimEachRow = trimEachRow;
            this.leftFirst = leftFirst;
        }

        public ComparisonType ComparisonType { get; private set; }

        public string RightColumnDelimiter { get; private set; }

        public bool Equals(string x, string y)
        {
            // With leftFirst false, the arguments arrive right row first, so under Like
            // Equals("42", "order-42") is true.
            string left = leftFirst ? x : y;
            string right = leftFirst ? y : x;
            if (left == null || right == null)
            {
                return left == right;
            }
            if (trimEachRow)
            {
                left = left.Trim();
                right = right.Trim();
            }
            switch (ComparisonType)
            {
                case ComparisonType.Absolute:
                    return string.Equals(left, right, comparison);
                case ComparisonType.Like:
                    // This is a one-way test; an empty right row matches every left row, because
                    // IndexOf of an empty string is 0.
                    return left.IndexOf(right, comparison) >= 0;
                default:
                    return ColumnsMatch(left, right);
            }
        }

        /// <summary>
        /// True when every column pair holds equal values; a row too short for a pair, or no pairs
        /// at all, is no match.
        /// </summary>
        private bool ColumnsMatch(string left, string right)
        {
            if (columns.Length == 0)
            {
                return false;
            }
            // Splitting keeps empty cells, so "a;;b" has three columns; the cells themselves are
            // not trimmed.
            string[] leftColumns = left.Split(new string[] { leftColumnDelimiter }, StringSplitOptions.None);
            string[] rightColumns = right.Split(new string[] { RightColumnDelimiter }, StringSplitOptions.None);
            foreach (LeftRight pair in columns)
            {
                // With delimiters ";" and "|", left "1;x" and right "x|1" with pair (1, 0) compare
                // "x" with "x" and match.
                if (pair.LeftIndex >= leftColumns.Length || pair.RightIndex >= rightColumns.Length
                    || !string.Equals(leftColumns[pair.LeftIndex], rightColumns[pair.RightIndex], comparison))
                {
                    return false;
                }
            }
            return true;
        }

        public int GetHashCode(string obj)
        {
            // Like and column matches cannot be hashed consistently, so they share one constant,
            // and hashed collections fall back to Equals on every row.
            if (ComparisonType != ComparisonType.Absolute || obj == null)
            {
                return 0;
            }
            // Trims and folds case as Equals does, so rows that are equal there get equal hashes.
            string row = trimEachRow ? obj.Trim() : obj;
            return comparison == StringComparison.OrdinalIgnoreCase
                ? StringComparer.OrdinalIgnoreCase.GetHashCode(row)
                : StringComparer.Ordinal.GetHashCode(row);
        }
    }
}
