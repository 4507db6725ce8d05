/*
 * Splits a string into lines whose maximum lengths follow a sequence of widths, reusing the last
 * width once the sequence runs out. A line ends after a newline or after the last character in the
 * window that is not a letter or digit. A run of letters or digits that fills the window is cut
 * one character short and a suffix is added. Lines are produced lazily.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static class TextWrapper
{
	/// <summary>
	/// With width 1, a hard break would shorten the piece to nothing and pos would never advance.
	/// </summary>
	private const int MinWidth = 2;

	public static IEnumerable<string> SplitLines(string s, params int[] widths)
	{
		IEnumerable<int> widthList = widths;
		return TextWrapper.SplitLines(s, widthList);
	}
	/// <summary>
	/// This method is not an iterator, so the null check runs at once, while width errors from
	/// GetNext appear only during enumeration.
	/// </summary>
	public static IEnumerable<string> SplitLines(string s, IEnumerable<int> widths)
	{
		if (widths != null)
		{
			return CreateIterator(s, widths);
		}
		throw new ArgumentNullException(StringTable.fb(1693656901));
	}
	private static IEnumerable<string> CreateIterator(string s, IEnumerable<int> widths)
	{
		// Null or empty input yields exactly one empty line.
		if (string.IsNullOrEmpty(s))
		{
			yield return string.Empty;
			yield break;
		}
		using(IEnumerator<int> enumerator = widths.GetEnumerator())
		{
			bool? hasMoreWidths = null;
			int pos, width;

			pos           = 0;
			// If no widths are given, int.MaxValue is kept, so the text splits only at newlines.
			width         = GetNext(enumerator, int.MaxValue, ref hasMoreWidths);

			while ( pos < s.Length )
			{
				int next = GetEndPos(pos, width, s);
				char lastChar = s[next - 1];
				if ( char.IsWhiteSpace(lastChar) )
				{
					next--;
				}

				string suffix = string.Empty;
				// For example, "abcdef" with width 4: GetEndPos returns 4, and 'd' is a letter, so
				// "abc" plus the suffix is yielded, then "def".
				if ( next != s.Length && !IsSpaceOrLineGap(lastChar) )
				{
					next--;
					suffix = StringTable.fb(1693655052);
				}
				yield return s.Substring(pos, next - pos) + suffix;

				pos   = next;
				// The whitespace dropped from the end of the line is skipped here.
				if ( char.IsWhiteSpace(lastChar) )
				{
					pos++;
				}
				width = GetNext(enumerator, width, ref hasMoreWidths);
			}
		}

	}
	private static int GetEndPos(int pos, int width, string text)
	{
		int  maxPos    = pos + Math.Min(width, text.Length - pos);
		bool isMaxPosAtTheEnd = (maxPos == text.Length);
        int lastEntranceSpacePos   = -1;
		for (int currPos = pos; currPos < maxPos; currPos++)
		{
			if (text[currPos] == '\n')
			{
				return currPos + 1;
			}
			if (IsSpaceOrLineGap(text[currPos]))
			{
				lastEntranceSpacePos = currPos+1;
			}                
        }
        if ( lastEntranceSpacePos == -1 || isMaxPosAtTheEnd)
        {
            return maxPos;
        }
		return lastEntranceSpacePos;
	}

	private static bool IsSpaceOrLineGap(char val)
	{
        return !(char.IsLetterOrDigit(val));
	}
    private static int GetNext(IEnumerator<int> enumerator, int width, ref bool? hasMoreWidths)
	{
		// Null means enumeration has not started. Once MoveNext returns false it is never called
		// again, and the previous width repeats.
		if (!hasMoreWidths.HasValue || (hasMoreWidths.HasValue && hasMoreWidths.Value))
		{
            hasMoreWidths = enumerator.MoveNext();
            if ( (hasMoreWidths.HasValue && hasMoreWidths.Value) )
            {
                width = enumerator.Current;   
            }

            if (width < MinWidth)
            {
                throw new ArgumentOutOfRangeException(StringTable.fb(1693656901),
                    string.Format(StringTable.fb(1693656906), MinWidth, width));
            }
			return width;
		}
		return width;
	}
}
