/*
 * Handles the main form's column and comparison commands: choosing how the left and right texts
 * are compared, building per-column menus from a text box's first row, prompting for delimiters,
 * and sorting, deduplicating or reversing text box contents. Comparison choices write
 * ComparisonType and ComparisonLeftRight into the settings object returned by GetSettings() and
 * mirror the choice in comparisonButton's text and tooltip. MarkChanged and the delimiter handlers
 * set comparisonMenuOutdated, and the comparison menu is rebuilt only when the right box loses
 * focus or the comparison button is clicked. Several text-changing commands check IsLocked first
 * and show the activation dialog instead of acting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using Nimble.Model;
using Nimble.Snippets;

namespace Nimble
{
    public sealed partial class frmMain : Form
    {
        private void OnAbsoluteComparisonClick(object sender, EventArgs e)
        {
            // The clicked item is checked and its siblings in the same menu are unchecked, so only
            // one comparison mode appears selected.
            CheckOnlyMenuItem(sender as ToolStripMenuItem);

            GetSettings().ComparisonType = ComparisonType.Absolute;
            comparisonButton.ToolTipText = Nimble.Model.Strings.AbsoluteToolTip;
            comparisonButton.Text = Nimble.Model.Strings.Absolute;
        }

        /// <summary>
        /// Pairs columns whose header cells match after trimming and lowercasing, testing every
        /// left header against every right header. For example, left "Id,Name" and right "name,ID "
        /// give pairs (0,1) and (1,0), ordered by left index and then by right index. A header that
        /// matches several on the other side yields one pair per match, and no matches leaves an
        /// empty array.
        /// </summary>
        void MatchColumnsByName()
        {
            string[] LeftHeaders = SplitRowsToColumns(leftTextBox, GetSettings().LeftRowDelimiter, GetSettings().LeftColumnDelimiter), RightHeaders = SplitRowsToColumns(rightTextBox, GetSettings().RightRowDelimiter, GetSettings().RightColumnDelimiter);
            GetSettings().ComparisonType = ComparisonType.Natural;

            var Comparison = new List<LeftRight>();

            int LeftIndex = 0;

            foreach (string s in LeftHeaders)
            {
                int RightIndex = 0;

                foreach (string r in RightHeaders)
                {
                    if (s.Trim().ToLowerInvariant() == r.Trim().ToLowerInvariant())
                    {
                        Comparison.Add(new LeftRight { LeftIndex = LeftIndex, RightIndex = RightIndex, LeftColumnName = s, RightColumnName = r });
                    }

                    RightIndex++;
                }

                LeftIndex++;
            }

            // ComparisonLeftRight is replaced as a whole, so pairs from an earlier match or a
            // specific pair do not survive.
            GetSettings().ComparisonLeftRight = Comparison.ToArray();
            comparisonButton.ToolTipText = Nimble.Model.Strings.NaturalToolTip;
            comparisonButton.Text = Nimble.Model.Strings.Natural;
        }

        private void OnLikeComparisonClick(object sender, EventArgs e)
        {
            // When locked, the type is reset to Absolute rather than left unchanged, and the menu
            // check marks are not touched.
            if (GetSettings().IsLocked)
            {
                GetSettings().ComparisonType = ComparisonType.Absolute;
                ShowActivationDialog(Nimble.Model.Strings.full60411);
                return;
            }

            CheckOnlyMenuItem(sender as ToolStripMenuItem);

            GetSettings().ComparisonType = ComparisonType.Like;
            comparisonButton.ToolTipText = Nimble.Model.Strings.LikeToolTip;
            comparisonButton.Text = Nimble.Model.Strings.Like;
        }

        private void OnSpecificPairClick(object sender, EventArgs e)
        {
            if (GetSettings().IsLocked)
            {
                GetSettings().ComparisonType = ComparisonType.Absolute;
                ShowActivationDialog(Nimble.Model.Strings.full60492);
                return;
            }

            // The pair comes from the menu item's Tag; an item without a LeftRight tag does
            // nothing.
            LeftRight lr = ((sender as ToolStripItem).Tag) as LeftRight;

            if (lr != null)
            {
                SelectSpecificPair(lr);
                // The parent submenu item is checked among its own siblings first, and then the
                // clicked pair is checked within the submenu, so both menu levels show the
                // selection.
                CheckOnlyMenuItem((sender as ToolStripMenuItem).OwnerItem as ToolStripMenuItem);
                CheckOnlyMenuItem(sender as ToolStripMenuItem);
            }
        }

        /// <summary>
        /// Specific mode compares only this one column pair, held as a one-element
        /// ComparisonLeftRight array. Column names are trimmed for the button text, but the stored
        /// pair keeps them untouched.
        /// </summary>
        void SelectSpecificPair(LeftRight lr)
        {
            GetSettings().ComparisonType = ComparisonType.Specific;
            GetSettings().ComparisonLeftRight = new LeftRight[] { lr };
            comparisonButton.ToolTipText = Nimble.Model.Strings.ColumnPairToolTip + lr.LeftColumnName.Trim() + Nimble.Model.Strings.ColumnPairSeparator + lr.RightColumnName.Trim();
            comparisonButton.Text = Nimble.Model.Strings.ColumnPairText + lr.LeftColumnName.Trim() + Nimble.Model.Strings.ColumnPairSeparator + lr.RightColumnName.Trim();
        }

        void SetComparisonType(ComparisonType ct)
        {
            GetSettings().ComparisonType = ct;
        }

        /// <summary>
        /// Returns the header cells of the first row, as used by MatchColumnsByName. When the row
        /// delimiter equals the fb(1693659232) string and the text lacks it but contains the
        /// fb(1693659241) string, the latter is used, so the first row is still found.
        /// </summary>
        string[] SplitRowsToColumns(TextBox tb, string RowDelim, string ColDelim)
        {
            string text = tb.Text;

            if (RowDelim == StringTable.fb(1693659232))
            {
                if (text.IndexOf(RowDelim) == -1 && text.IndexOf(StringTable.fb(1693659241)) != -1)
                {
                    RowDelim = StringTable.fb(1693659241);
                }
            }

            // Only the first row is used here, split on the whole ColDelim string, as the row
            // comparer splits the rows, so the column indices found here fit its columns.
            return (text ?? string.Empty).Split(new string[] { RowDelim }, StringSplitOptions.None)[0].Split(new string[] { ColDelim }, StringSplitOptions.None);
        }

        /// <summary>
        /// Only raises the flag; the costly menu rebuild is deferred to OnRightTextLeave or
        /// OnComparisonButtonClick.
        /// </summary>
        private void MarkChanged(object sender, EventArgs e)
        {
            comparisonMenuOutdated = true;
        }

        private void OnRightTextLeave(object sender, EventArgs e)
        {
            if (comparisonMenuOutdated)
                RebuildComparisonMenu();
        }

        private void OnComparisonButtonClick(object sender, EventArgs e)
        {
            if (comparisonMenuOutdated)
                RebuildComparisonMenu();
        }

        /// <summary>
        /// Only ToolStripMenuItem siblings are changed; separators and other item kinds in
        /// item.Owner are skipped by the as-cast.
        /// </summary>
        public void CheckOnlyMenuItem(ToolStripMenuItem item)
        {
            item.Checked = true;

            var others = from object o in item.Owner.Items
                         let mi = o as ToolStripMenuItem
                         where mi != null
                         where mi != item
                         select mi;

            foreach (ToolStripMenuItem other in others)
            {
                other.Checked = false;
            }
        }

        private void OnSortRightClick(object sender, EventArgs e)
        {
            ApplySort(rightTextBox);
        }

        private void OnDistinctRightClick(object sender, EventArgs e)
        {
            // The right box is deduplicated without counts, whereas the result box uses the
            // DistinctIncludeCount setting.
            ApplyDeduplicate(rightTextBox, false, GetSettings().RightColumnDelimiter, GetSettings().RightRowDelimiter);
        }

        private void OnDistinctResultMenuClick(object sender, EventArgs e)
        {
            ApplyDeduplicate(resultTextBox, GetSettings().DistinctIncludeCount, GetSettings().ResultColumnDelimiter, GetSettings().ResultRowDelimiter);
        }

        private void OnReverseResultMenuClick(object sender, EventArgs e)
        {
            ApplyReverse(resultTextBox);
        }

        private void OnReverseLeftClick(object sender, EventArgs e)
        {
            ApplyReverse(leftTextBox);
        }

        /// <summary>
        /// The current value is shown in escaped form, and the returned text, which on cancel is
        /// that same escaped default, always goes through SanitizeText before it is stored.
        /// </summary>
        string PromptForDelimiter(string currentValue, string target, string delimiterName)
        {
            return SanitizeText(ShowInputDialog(delimiterName + StringTable.fb(1693646923) + target + StringTable.fb(1693648821), target + StringTable.fb(1693656973) + delimiterName + StringTable.fb(1693648854), EscapeText(currentValue)));
        }

        /// <summary>
        /// Builds a fixed-size 470 by 190 modal form with a prompt label, a text box filled with
        /// defaultValue, and OK and Cancel buttons.
        /// </summary>
        public string ShowInputDialog(string prompt, string caption, string defaultValue)
        {
            DialogButtons buttons = new DialogButtons();
            buttons.dialog = new Form();
            buttons.dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            buttons.dialog.Icon = Icon;
            buttons.dialog.Width = 470;
            buttons.dialog.Height = 190;
            buttons.dialog.Text = caption;
            buttons.dialog.StartPosition = FormStartPosition.CenterScreen;

            Label promptLabel = new Label();
            promptLabel.Left = 30;
            promptLabel.Top = 30;
            promptLabel.Text = prompt;
            promptLabel.AutoSize = true;

            TextBox inputBox = new TextBox();
            inputBox.Left = 30;
            inputBox.Top = 80;
            inputBox.Width = 400;
            inputBox.Text = defaultValue;
            inputBox.Font = new Font(StringTable.fb(1693648679), 8.25f);

            Button okButton = new Button { Text = StringTable.fb(1693648694), Left = 268, Width = 76, Top = 110 };
            Button cancelButton = new Button { Text = StringTable.fb(1693648703), Left = 354, Width = 76, Top = 110 };

            okButton.Click += buttons.OkClick;
            cancelButton.Click += buttons.CancelClick;

            buttons.dialog.Controls.Add(inputBox);
            buttons.dialog.Controls.Add(okButton);
            buttons.dialog.Controls.Add(cancelButton);
            buttons.dialog.Controls.Add(promptLabel);
            // AcceptButton and CancelButton make Enter and Escape act as the OK and Cancel
            // buttons.
            buttons.dialog.AcceptButton = okButton;
            buttons.dialog.CancelButton = cancelButton;

            // Cancel or closing the window returns the original value, so the caller can always
            // store the result. The form, its controls and the box's font are released on return.
            using (inputBox.Font)
            using (buttons.dialog)
            {
                if (buttons.dialog.ShowDialog() == DialogResult.OK)
                {
                    return inputBox.Text;
                }
            }

            return defaultValue;
        }

        void OnLeftRowDelimiterClick(object sender, EventArgs e)
        {
            GetSettings().LeftRowDelimiter = PromptForDelimiter(GetSettings().LeftRowDelimiter, Nimble.Model.Strings.Left, Nimble.Model.Strings.rowDelim);
            leftRowDelimiterItem.Text = Nimble.Model.Strings.RowDelimiterLabel + EscapeText(GetSettings().LeftRowDelimiter);
            // The new delimiter changes how the left text splits into columns, so the comparison
            // menu must be rebuilt.
            comparisonMenuOutdated = true;
        }

        /// <summary>
        /// Rebuilds DestinationMenu with one item per first-row cell. Each item's ControlState
        /// carries the column index, the text box and both delimiters (row delimiter as SecondText,
        /// column delimiter as FirstText), so a click can sort that column without reading the
        /// settings again.
        /// </summary>
        void BuildColumnMenu(ToolStripMenuItem DestinationMenu, TextBox txt, string RowDelim, string ColDelim)
        {
            int ColumnIndex = 0;
            string[] FirstRow = SplitFirstRow(txt, RowDelim, ColDelim);

            // The Tag holds all header cells joined with no separator; Split always returns at
            // least one element, so Aggregate without a seed never sees an empty array.
            DestinationMenu.Tag = FirstRow.Aggregate((a, b) => a + b);

            DestinationMenu.DropDownItems.Clear();

            foreach (string ColumnName in FirstRow)
            {
                // Each Strings.Ampersand in a column name is replaced by Strings.EscapedAmpersand
                // before it becomes menu text.
                var mi = new ToolStripMenuItem(ColumnName.Replace(Nimble.Model.Strings.Ampersand, Nimble.Model.Strings.EscapedAmpersand), null, OnColumnMenuItemClick);

                ControlState state = new ControlState();
                state.SetIndex(ColumnIndex);
                state.SetTextBox(txt);
                state.SetSecondText(RowDelim);
                state.SetFirstText(ColDelim);
                mi.Tag = state;

                if (GetSettings().IsLocked)
                {
                    mi.Image = ImageResources.GetBitmap17();
                }

                // The drop-down list was just cleared, so inserting at ColumnIndex appends items
                // in column order.
                DestinationMenu.DropDownItems.Insert(ColumnIndex, mi);

                ColumnIndex++;
            }
        }

        void OnColumnMenuItemClick(object sender, EventArgs e)
        {
            if (GetSettings().IsLocked)
            {
                ShowActivationDialog(Nimble.Model.Strings.full60520);
                return;
            }

            ControlState cs = (sender as ToolStripMenuItem).Tag as ControlState;

            int ColIndex = cs.GetIndex();
            TextBox txtTextBox = cs.GetTextBox();
            string RowDelim = cs.GetSecondText();
            string ColDelim = cs.GetFirstText();

            ApplyColumnOperation(ColIndex, txtTextBox, RowDelim, ColDelim);
        }

        /// <summary>
        /// Repeats the lock check, so the column sort is also blocked when called from anywhere
        /// other than the menu handler.
        /// </summary>
        void ApplyColumnOperation(int ColIndex, TextBox txtTextBox, string RowDelim, string ColDelim)
        {
            if (GetSettings().IsLocked)
            {
                ShowActivationDialog(Nimble.Model.Strings.full60491);
                return;
            }

            txtTextBox.Text = GetExecutor().SortByColumn(txtTextBox.Text, ColIndex, RowDelim, ColDelim);
        }

        void ApplySort(TextBox txtTextBox)
        {
            if (GetSettings().IsLocked)
            {
                ShowActivationDialog(Nimble.Model.Strings.full60491);
                return;
            }

            txtTextBox.Text = GetExecutor().SortRows(txtTextBox.Text);
        }

        /// <summary>
        /// Uses the same first-row and row-delimiter fallback logic as SplitRowsToColumns, here for
        /// the column menus and the sort dialog.
        /// </summary>
        string[] SplitFirstRow(TextBox tb, string RowDelim, string ColDelim)
        {
            string text = tb.Text;

            if (RowDelim == StringTable.fb(1693659232))
            {
                if (text.IndexOf(RowDelim) == -1 && text.IndexOf(StringTable.fb(1693659241)) != -1)
                {
                    RowDelim = StringTable.fb(1693659241);
                }
            }

            return text.Split(new string[] { RowDelim }, StringSplitOptions.None)[0].Split(new string[] { ColDelim }, StringSplitOptions.None);
        }

        /// <summary>
        /// The dialog edits a deep clone, so Cancel, or OK while locked, returns the untouched
        /// initial settings, and the text box is sorted only on an unlocked OK. The caller stores
        /// whatever is returned.
        /// </summary>
        SortSettings EditSortSettings(SortSettings initial, string Title, TextBox txtTextBox, string RowDelim, string ColDelim)
        {
            SortSettings sett = XmlFileHelper.DeepClone(initial);

            string[] firstRow = SplitFirstRow(txtTextBox, RowDelim, ColDelim);

            SortOrderDialog sd = new SortOrderDialog(sett, firstRow, GetSettings().IsLocked, Title);
            sd.Icon = Icon;
            sd.StartPosition = FormStartPosition.CenterParent;

            if (sd.ShowDialog(this) == DialogResult.OK)
            {
                if (GetSettings().IsLocked)
                {
                    ShowActivationDialog(Nimble.Model.Strings.full60422);
                    return initial;
                }

                ApplySortToText(txtTextBox, RowDelim, ColDelim, sd.GetSettings());

                return sd.GetSettings();
            }
            else
            {
                return initial;
            }
        }

        /// <summary>
        /// Sorts rows by the first SortItem and then breaks ties with each later item in turn. When
        /// DontSortHeaderRow is false, row 0 is held out and put back on top; when it is true,
        /// every row is sorted. Enumerable.OrderBy is stable, so rows with equal keys keep their
        /// original order.
        /// </summary>
        void ApplySortToText(TextBox txtTextBox, string RowDelim, string ColDelim, SortSettings st)
        {
            if (st.SortItems == null || st.SortItems.Count() == 0)
            {
                return;
            }

            string[] rows = txtTextBox.Text.Split(new string[] { RowDelim }, StringSplitOptions.None);
            string Header = string.Empty;

            if (!st.DontSortHeaderRow)
            {
                Header = rows[0];

                rows = rows.Skip(1).ToArray();
            }

            string[] split = { ColDelim };

            SortItem s = st.SortItems.First();

            // Every key, ascending or descending, keeps its case only when the sort is case
            // sensitive, so reversing the direction reverses the order.
            var order = (s.Descending) ? rows.OrderByDescending(r => GetSortKey(r, split, s, st.SortCaseSensitive)) : rows.OrderBy(r => GetSortKey(r, split, s, st.SortCaseSensitive));

            if (st.SortItems.Count() > 1)
            {
                foreach (SortItem si in st.SortItems.Skip(1))
                {
                    // Each lambda captures its own si, because a foreach variable is fresh on
                    // every iteration; the keys are computed only when order.ToArray() runs below.
                    order = (si.Descending) ? order.ThenByDescending(r => GetSortKey(r, split, si, st.SortCaseSensitive)) : order.ThenBy(r => GetSortKey(r, split, si, st.SortCaseSensitive));
                }
            }

            txtTextBox.Text = ((!st.DontSortHeaderRow) ? Header + RowDelim : string.Empty) + string.Join(RowDelim, order.ToArray());
        }

        /// <summary>
        /// Builds a comparable key for the si.ColIndex column of one row. Empty rows and rows with
        /// too few columns return null, which the default string comparer places before every
        /// string, so such rows come first when ascending and last when descending.
        /// </summary>
        string GetSortKey(string r, string[] split, SortItem si, bool keepCase = true)
        {
            if (string.IsNullOrEmpty(r))
            {
                return null;
            }

            string[] columns = r.Split(split, StringSplitOptions.None);

            if (columns.Length <= si.ColIndex)
            {
                return null;
            }

            string column = columns[si.ColIndex];

            switch (si.SortAs)
            {
                case SortAs.Text:
                    
                    if (!keepCase)
                        return column.ToLowerInvariant();
                    else
                        return column;
                    
                case SortAs.Date:
                    
                    DateTime date;
                    
                    // DateTime.TryParse follows the current culture; parsed dates are formatted
                    // with Strings.isoMachineDate, while text that does not parse keeps its raw
                    // form.
                    if (DateTime.TryParse(column, out date))
                        return date.ToString(Nimble.Model.Strings.isoMachineDate);
                    else
                        return column;
                    
                case SortAs.Number:
                    
                    int i32;
                    
                    // Parsed integers are shifted past int.MinValue and formatted as strings of
                    // the same length, so negative numbers sort below positive ones as text.
                    // Values outside Int32 range, decimals and blanks fall back to raw text.
                    if (int.TryParse(column, out i32))
                        return ((long)i32 - int.MinValue).ToString(Nimble.Model.Strings.NumberSortKeyFormat);
                    else
                        return column;
                    
                default:
                    return column;
            }
        }

        /// <summary>
        /// The edited settings are stored back even when the dialog was cancelled, in which case
        /// they equal the old settings.
        /// </summary>
        void OnCustomRightSortClick(object sender, EventArgs e)
        {
            GetSettings().CustomRightSortSettings = EditSortSettings(GetSettings().CustomRightSortSettings, Nimble.Model.Strings.Right, rightTextBox, GetSettings().RightRowDelimiter, GetSettings().RightColumnDelimiter);
        }

        /// <summary>
        /// Runs as a Paint handler, so the right column menu is rebuilt from the current text and
        /// delimiters every time the control repaints.
        /// </summary>
        void RebuildRightColumnMenu(object sender, PaintEventArgs e)
        {
            BuildColumnMenu(moreMenuItem24, rightTextBox, GetSettings().RightRowDelimiter, GetSettings().RightColumnDelimiter);
        }

        void OnSymmetricDiffClick(object sender, EventArgs e)
        {
            // The comparison type is applied before the symmetric difference transform.
            ApplyComparisonType();
            ApplySymmetricDiffTransform();
        }

        void OnResultRowDelimiterClick(object sender, EventArgs e)
        {
            // The target label comes from StringTable rather than Strings, unlike the left
            // delimiter prompt.
            GetSettings().ResultRowDelimiter = PromptForDelimiter(GetSettings().ResultRowDelimiter, StringTable.fb(1693656276), Nimble.Model.Strings.rowDelim);
            resultRowDelimiterItem.Text = Nimble.Model.Strings.RowDelimiterLabel + EscapeText(GetSettings().ResultRowDelimiter);
            comparisonMenuOutdated = true;
        }

        /// <summary>
        /// Releases the designer's components container when disposing explicitly, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
