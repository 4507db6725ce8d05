#pragma warning disable 169

using System;
using System.Collections.Generic;
using System.Linq;
using Nimble.Model;
using Nimble.Utils;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace Nimble
{
	/// <summary>
	/// Executor class
	/// </summary>
	[ComVisible(true)]
	public sealed class Executor : IDisposable
	{
		/// <summary>
		/// Instance of settings object
		/// </summary>
		private Settings settings = null;
		/// <summary>
		/// callback invoked after loading left data with line count of left data
		/// </summary>
		private Action<int> _leftCountedHandler = null;
		/// <summary>
		/// callback invoked after loading right data with line count of right data
		/// </summary>
		private Action<int> _rightCountedHandler = null;
		/// <summary>
		/// callback invoked after each operation has completed with number of rows in result dataset
		/// </summary>
		private Action<int> _resultCountedHandler = null;
		/// <summary>
		/// callback invokes when a error has occurred, with error message
		/// </summary>
		private Action<string> _errorEvent;
		/// <summary>
		/// Result of the last operation
		/// </summary>
		private string _result;

		#region [ Constructors ]

		/// <summary>
		/// A constructor
		/// </summary>
		/// <param name="settings"></param>
		/// <param name="leftCountedHandler">callback invoked after loading left data with line count of left data</param>
		/// <param name="rightCountedHandler">callback invoked after loading right data with line count of right data</param>
		/// <param name="resultCountedHandler">callback invoked after each operation has completed with number of rows in result dataset</param>
		/// <param name="errorEvent">callback invokes when a error has occurred, with error message</param>
		public Executor(Settings settings, Action<int> leftCountedHandler, Action<int> rightCountedHandler
            , Action<int> resultCountedHandler, Action<string> errorEvent)
		{
			this.settings = settings;
			this._leftCountedHandler = leftCountedHandler;
			this._rightCountedHandler = rightCountedHandler;
			this._resultCountedHandler = resultCountedHandler;
			this._errorEvent = errorEvent;
		}

		#endregion

		#region [ Props ]

		/// <summary>
		/// Returns Result of the last operation
		/// </summary>
		public string GetResult()
		{
			return _result;
		}
		/// <summary>
		/// Set Result of Executor
		/// </summary>
		/// <param name="value"></param>
		private void SetResult(string value)
		{
			_result = value;
		}

		#endregion

		#region [ Matching ]

		/// <summary>
		/// Match operation
		/// </summary>
		/// <param name="left">Left data string</param>
		/// <param name="right">right data string</param>
		/// <returns>Matched rows with respect to defined columns in settings</returns>
		public string MatchRows(string left, string right)
		{
			// The last argument is false here and in SymmetricDiffRows, but true for join and
			// reversed match.
			RowComparer comparer = new RowComparer(settings.ComparisonType, settings.ComparisonLeftRight, settings.IgnoreCase, 
				settings.LeftColumnDelimiter, settings.RightColumnDelimiter, settings.TrimEachRow, false);
			// Empty entries are dropped, so consecutive delimiters and a trailing delimiter add no
			// rows to the reported counts.
			string[] leftData = left.Split(new string[] { settings.LeftRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			// The count callbacks are invoked without a null check, so all three must be supplied
			// to the constructor.
			_leftCountedHandler(leftData.Count());
			string[] rightData = right.Split(new string[] { settings.RightRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			_rightCountedHandler(rightData.Count());
			string[] results;
			// A Like comparison is routed to ExceptToList, and every other type to WhereNotIn.
			// Both get the left rows as the source.
			if (settings.ComparisonType == ComparisonType.Like)
			{
				results = Extensions.ExceptToList(leftData, rightData, comparer).ToArray();
			}
			else
			{
				results = Extensions.WhereNotIn(leftData, rightData, comparer).ToArray();
			}
			string result = string.Join(settings.ResultRowDelimiter, results);
			_resultCountedHandler(results.Count());
			return result;
		}

		/// <summary>
		/// Join operation
		/// </summary>
		/// <param name="left">Left data string</param>
		/// <param name="right">right data string</param>
		/// <returns>Joined rows with respect to defined columns in settings</returns>
		public string JoinRows(string left, string right)
		{
			RowComparer comparer = new RowComparer(settings.ComparisonType, settings.ComparisonLeftRight, settings.IgnoreCase, 
				settings.LeftColumnDelimiter, settings.RightColumnDelimiter, settings.TrimEachRow, true);
			string[] leftData = left.Split(new string[] { settings.LeftRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			_leftCountedHandler(leftData.Count());
			string[] rightData = right.Split(new string[] { settings.RightRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			_rightCountedHandler(rightData.Count());
			string[] results = JoinMatches(leftData, rightData, comparer).ToArray();
			_resultCountedHandler(results.Count());
			return string.Join(settings.ResultRowDelimiter, results);
		}

		/// <summary>
		/// Join of matching rows
		/// </summary>
		/// <param name="left">Left data rows</param>
		/// <param name="right">right data rows</param>
		/// <param name="comparer"></param>
		/// <returns>Joined rows with respect to defined columns in settings</returns>
		public IEnumerable<string> JoinMatches(IEnumerable<string> left, IEnumerable<string> right, RowComparer comparer)
		{
			List<string> results = new List<string>();

			foreach (string leftRow in left)
			{
				// Every matching pair produces a row, so a left row that matches two right rows
				// appears twice. The output size is at most left count times right count.
				foreach (string rightRow in right)
				{
					if (comparer.Equals(leftRow, rightRow))
					{
						// Absolute keeps only the left row. Natural and any other comparison type
						// append right-side data after ResultColumnDelimiter.
						if (comparer.ComparisonType == ComparisonType.Absolute)
						{
							results.Add(leftRow);
						}
						else if (comparer.ComparisonType == ComparisonType.Natural)
						{
							// The row is split on the whole delimiter string, as the comparer
							// splits it.
							string[] rightColumns = rightRow.Split(new string[] { comparer.RightColumnDelimiter }, StringSplitOptions.None);
							string natural = leftRow;
							// Natural join appends only the right columns that are not used as
							// comparison keys. For example, left "1,a", right "1,x,y", with right
							// key index 0 and a "," result delimiter, gives "1,a,x,y".
							for (int i = 0; i < rightColumns.Length; i++)
							{
								bool found = false;
								foreach (LeftRight lr in settings.ComparisonLeftRight)
								{
									if (lr.RightIndex == i)
									{
										found = true;
										break;
									}
								}
								if (!found)
								{
									natural = natural + settings.ResultColumnDelimiter + rightColumns[i];
								}
							}
							results.Add(natural);
						}
						else
						{
							results.Add(leftRow + settings.ResultColumnDelimiter + rightRow);
						}
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Match operation with right data as source
		/// </summary>
		/// <param name="left">Left data string</param>
		/// <param name="right">right data string</param>
		/// <returns>Matched right rows with respect to defined columns in settings</returns>
		public string MatchRowsReversed(string left, string right)
		{
			RowComparer comparer = new RowComparer(settings.ComparisonType, settings.ComparisonLeftRight, settings.IgnoreCase, 
				settings.LeftColumnDelimiter, settings.RightColumnDelimiter, settings.TrimEachRow, true);
			string[] leftData = left.Split(new string[] { settings.LeftRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			_leftCountedHandler(leftData.Count());
			string[] rightData = right.Split(new string[] { settings.RightRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			_rightCountedHandler(rightData.Count());
			// The arguments are swapped compared with MatchRows, so the kept rows come from the
			// right data.
			string[] results = Extensions.WhereNotIn(rightData, leftData, comparer).ToArray();
			string result = string.Join(settings.ResultRowDelimiter, results);
			_resultCountedHandler(results.Count());
			return result;
		}

		#endregion


		#region [ Normal operations ]

		/// <summary>
		/// Union operation
		/// </summary>
		/// <param name="left">Left data string</param>
		/// <param name="right">right data string</param>
		/// <returns>Left rows followed by right rows</returns>
		public string UnionRows(string left, string right)
		{
			var l = left.Split(new string[] { settings.LeftRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			_leftCountedHandler(l.Count());
			var r = right.Split(new string[] { settings.RightRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			_rightCountedHandler(r.Count());
			// Concatenation keeps duplicates and the order, left rows first. The result count
			// equals the left count plus the right count.
			var res = l.Concat(r);
			_resultCountedHandler(res.Count());
			return string.Join(settings.ResultRowDelimiter, res.ToArray());
		}

		/// <summary>
		/// Symmetric difference operation
		/// </summary>
		/// <param name="left">Left data string</param>
		/// <param name="right">right data string</param>
		/// <returns></returns>
		public string SymmetricDiffRows(string left, string right)
		{
			RowComparer comparer = new RowComparer(settings.ComparisonType, settings.ComparisonLeftRight, settings.IgnoreCase, 
				settings.LeftColumnDelimiter, settings.RightColumnDelimiter, settings.TrimEachRow, false);
			string[] leftData = left.Split(new string[] { settings.LeftRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			_leftCountedHandler(leftData.Count());
			string[] rightData = right.Split(new string[] { settings.RightRowDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			_rightCountedHandler(rightData.Count());
			var leftOnes = Extensions.WhereNotIn(leftData, rightData, comparer).ToArray();
			// Here the left rows are searched, so Equals gets the left row first.
			var rightOnes = Extensions.WhereNotIn(rightData, leftData, new RowComparer(settings.ComparisonType, settings.ComparisonLeftRight, settings.IgnoreCase, 
				settings.LeftColumnDelimiter, settings.RightColumnDelimiter, settings.TrimEachRow, true)).ToArray();
			// The rows found only on the left come first, followed by the rows found only on the
			// right.
			string[] results = leftOnes.Concat(rightOnes).ToArray();
			string res = string.Join(settings.ResultRowDelimiter, results);
			_resultCountedHandler(results.Count());
			return res;
		}

		/// <summary>
		/// Distinct Operations
		/// </summary>
		/// <param name="source">Source string</param>
		/// <param name="includeCount">If true the reult is groued another wise distincted</param>
		/// <param name="columnDelimiter">Column delimiter in the Source data</param>
		/// <param name="rowDelimiter">Row delimiter in the Source data</param>
		/// <returns></returns>
		public string DeduplicateRows(string source, bool? includeCount, string columnDelimiter, string rowDelimiter)
		{
			// When the edition is locked, the input is returned unchanged and no result count is
			// reported.
			if (settings.IsLocked)
			{
				_errorEvent("Error! Distinct operation is locked! \r\nTo buy an application for this feature and other extented features please contact us:\r\n\r\nsales@vendor.example\r\nskype: vendor.sales");
				return source;
			}
			string[] rowDelimiters = new string[] { rowDelimiter };
			string[] transformedData = source.Split(rowDelimiters, StringSplitOptions.RemoveEmptyEntries);
			var comparer = settings.IgnoreCase
				   ? StringComparer.OrdinalIgnoreCase
				   : StringComparer.Ordinal;
			if (includeCount.HasValue && includeCount.Value)
			{
				// Grouping honours the IgnoreCase setting as Distinct does below; each group is
				// named by its first row.
				transformedData = transformedData.GroupBy(d => d, comparer)
				   .Select(d => d.Count() + columnDelimiter + d.Key)
				   .ToArray();
			}
			else
			{
				transformedData = transformedData.Distinct(comparer).ToArray();
			}
			_resultCountedHandler(transformedData.Count());
			// The output is joined with the same delimiter that was used to split the input.
			source = string.Join(rowDelimiters[0], transformedData);
			return source;
		}

		/// <summary>
		/// Sort ascending operation
		/// </summary>
		/// <param name="source"></param>
		/// <returns>Sorted asencding Source string</returns>
		public string SortRows(string source)
		{
			if (settings.IsLocked)
			{
				_errorEvent("Error! Ascending operation is locked! \r\nTo buy an application for this feature and other extented features please contact us:\r\n\r\nsales@vendor.example\r\nskype: vendor.sales");
				return source;
			}
			// Sort, reverse and shuffle always split and join on CRLF and ignore the row
			// delimiters set in settings. Their input is expected to use CRLF.
			string delimiter = "\r\n";
			string[] delimiters = new string[] { delimiter };
			string[] transformedData = source.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
			if (!settings.IgnoreCase)
			{
				// With a case-sensitive comparison, OrderBy uses the current culture's string
				// comparison, not ordinal.
				transformedData = transformedData.OrderBy(data => data).ToArray();
			}
			else
			{
				// Lowercasing only the key makes the order ignore case while keeping each row's
				// original casing in the output.
				transformedData = transformedData.OrderBy(data => data.ToLowerInvariant()).ToArray();
			}
			source = string.Join(delimiter, transformedData);
			return source;
		}

		/// <summary>
		/// Reverse operation
		/// </summary>
		/// <param name="source"></param>
		/// <returns>Reversed Source string</returns>
		public string ReverseRows(string source)
		{
			if (settings.IsLocked)
			{
				_errorEvent("Error! Descending operation is locked! \r\nTo buy an application for this feature and other extented features please contact us:\r\n\r\nsales@vendor.example\r\nskype: vendor.sales");
				return source;
			}
			string delimiter = "\r\n";
			string[] delimiters = new string[] { delimiter };
			string[] transformedData = source.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
			// This reverses the row order without sorting the rows.
			return string.Join(delimiter, transformedData.Reverse().ToArray());
		}

		/// <summary>
		/// Shuffle operation
		/// </summary>
		/// <param name="source"></param>
		/// <returns>Source string</returns>
		public string ShuffleRows(string source)
		{
            string delimiter = "\r\n";
            string[] delimiters = new string[] { delimiter };
            string[] transformedData = source.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
			// Every row gets a fresh random Guid string as its sort key, which produces a random
			// order. OrderBy computes each key once per element, so the ordering stays consistent
			// within one call.
			return string.Join(delimiter, transformedData.OrderBy((b) => Guid.NewGuid().ToString()).ToArray());
		}

		/// <summary>
		/// Sorts rows by the given column
		/// </summary>
		/// <param name="text"></param>
		/// <param name="index"></param>
		/// <param name="rowDelimiter"></param>
		/// <param name="columnDelimiter"></param>
		/// <returns></returns>
		internal string SortByColumn(string text, int index, string rowDelimiter, string columnDelimiter)
		{
			string[] columnDelimiters = new string[] { columnDelimiter };
			string[] rowDelimiters = new string[] { rowDelimiter };
			// Empty rows are kept here, unlike the other operations, and they are sorted along
			// with the rest.
			var res = text.Split(rowDelimiters, StringSplitOptions.None);
			// A row with fewer than index+1 columns, such as the empty row after a closing row
			// delimiter, gets a null key and sorts first.
			res = res.OrderBy(e =>
			{
				string[] columns = e.Split(columnDelimiters, StringSplitOptions.None);
				return index < columns.Length ? columns[index] : null;
			}).ToArray();
			return string.Join(rowDelimiter, res);
		}

		#endregion

		#region [ IDisposable ]

		/// <summary>
		/// Dispose method
		/// </summary>
		void IDisposable.Dispose()
		{
			// Dispose(bool) releases nothing.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// A private dispose method
		/// </summary>
		/// <param name="disposing"></param>
		private void Dispose(bool disposing)
		{
		}

		#endregion

		#region [ Support functions ]

		/// <summary>
		/// Calls the operation base on flags
		/// </summary>
		/// <param name="flags">Flags</param>
		internal void ApplyOperations(UpdateOptions flags)
		{
			// Each set flag overwrites the stored result, so when several of the first five flags
			// are set only the last one's output survives. The later flags read that result back,
			// so they run on the output of whichever comparison ran last, in this order.
			if (flags.GetMatch())
			{
				SetResult(this.MatchRows(settings.Left, settings.Right));
			}
			if (flags.GetJoin())
			{
				SetResult(this.JoinRows(settings.Left, settings.Right));
			}
			if (flags.GetMatchReversed())
			{
				SetResult(this.MatchRowsReversed(settings.Left, settings.Right));
			}
			if (flags.GetUnion())
			{
				SetResult(this.UnionRows(settings.Left, settings.Right));
			}
			if (flags.GetSymmetricDiff())
			{
				SetResult(this.SymmetricDiffRows(settings.Left, settings.Right));
			}
			if (flags.GetDistinct())
			{
				// With both dedupe flags set, grouping runs on rows that are already distinct, so
				// every count comes out as 1.
				SetResult(this.DeduplicateRows(this.GetResult(), false, settings.ResultColumnDelimiter, settings.ResultRowDelimiter));
			}
			if (flags.GetGroup())
			{
				SetResult(this.DeduplicateRows(this.GetResult(), true, settings.ResultColumnDelimiter, settings.ResultRowDelimiter));
			}
			if (flags.GetSort())
			{
				SetResult(this.SortRows(this.GetResult()));
			}
			if (flags.GetReverse())
			{
				SetResult(this.ReverseRows(this.GetResult()));
			}
		}
		#endregion
	}
}
