/*
 * Carries out the main window's menu and toolbar commands. Edit commands act on whichever of five
 * text controls has focus. Find and replace run through one reusable QueryDialog that searches the
 * panes picked by its category and wraps back to the start. Row transforms pass pane text to the
 * executor and write its output back into a pane. Other commands open dialogs, shell links and
 * update checks. The settings object from GetSettings is shared with child forms and saved, with
 * the recent-file set, by the FormClosed handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Nimble.Utils;
using Nimble.Model;

namespace Nimble
{
    public sealed partial class frmMain : Form
    {
        private void OnToolItemClick(object sender, EventArgs e)
        {
            // A clicked item whose Tag holds no Tool is ignored.
            Tool tool = (sender as ToolStripItem).Tag as Tool;
            if (tool != null)
            {
                LaunchTool(tool);
            }
        }

        private void OnWebsiteClick(object sender, EventArgs e)
        {
            OpenWebsite();
        }

        private void OnOpenRightFileClick(object sender, EventArgs e)
        {
            OpenRightFile();
        }

        private void OnSaveSessionClick(object sender, EventArgs e)
        {
            RememberSession();
        }

        private void OnSaveLeftFileClick(object sender, EventArgs e)
        {
            SaveLeftFile();
        }

        private void OnSaveResultFileClick(object sender, EventArgs e)
        {
            SaveResultFile();
        }

        private void OnSaveRightFileAsClick(object sender, EventArgs e)
        {
            SaveRightFileAs();
        }

        private void RestartApplication()
        {
            // Hands the restart to AssemblyResolver; the form itself does nothing more.
            AssemblyResolver.RestartApplication();
        }

        private void OnExitClick()
        {
            // Close raises the form's closing events, so pending close handling runs before the
            // window goes away.
            Close();
        }

        private void ShowActivationDialog(string key)
        {
            // The dialog gets the shared settings object, so any change it makes is visible here
            // as soon as it closes.
            ActivationForm form = new ActivationForm(key, GetSettings());
            form.Icon = Icon;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog(this);
            // ShowDialog blocks until the dialog closes, so IsLocked is read after any change it
            // made; the menus are rebuilt only when settings are no longer locked.
            if (!GetSettings().IsLocked)
            {
                RefreshMenuState();
            }
        }

        private void RefreshMenuState()
        {
            UpdateMenuImages();
        }

        private void UpdateMenuImages()
        {
            // Sets the same thirteen items that ApplyAbsoluteMode covers, but to per-item images
            // or none, and hides the font button and the three edit items it shows.
            showMenu.Image = ImageResources.GetBitmap09();
            leftMenu.Image = ImageResources.GetBitmap08();
            cutMenuItem.Image = null;
            leftSaveMenu.Image = ImageResources.GetBitmap19();
            leftClearMenu.Image = null;
            leftRowDelimiterMenu.Image = ImageResources.GetBitmap14();
            recentFilesButton.Image = null;
            openButton.Image = ImageResources.GetBitmap19();
            openSessionButton.Image = ImageResources.GetBitmap14();
            moreMenuItem16.Image = ImageResources.GetBitmap19();
            helpMenuItem.Image = ImageResources.GetBitmap19();
            findMenuItem.Image = null;
            aboutMenuItem.Image = null;
            resultFontButton.Visible = false;
            deleteMenuItem.Available = false;
            pasteMenuItem.Available = false;
            menuSeparator.Available = false;
        }

        private void ApplyAbsoluteMode()
        {
            // Sets the comparison mode, then gives all thirteen items one shared image and shows
            // the items UpdateMenuImages hides.
            GetSettings().ComparisonType = ComparisonType.Absolute;
            ToolStripItem[] items = new ToolStripItem[]
            {
                leftMenu,
                showMenu,
                cutMenuItem,
                leftSaveMenu,
                leftClearMenu,
                leftRowDelimiterMenu,
                recentFilesButton,
                openButton,
                openSessionButton,
                moreMenuItem16,
                helpMenuItem,
                findMenuItem,
                aboutMenuItem
            };
            SetImages(ImageResources.GetBitmap17(), items);
            resultFontButton.Visible = true;
            deleteMenuItem.Visible = true;
            pasteMenuItem.Visible = true;
        }

        private void SetImages(Image image, ToolStripItem[] items)
        {
            foreach (ToolStripItem item in items)
            {
                // Every item receives the same Image instance.
                item.Image = image;
            }
        }

        private void OnUndoClick()
        {
            // Each control is checked on its own, so the command reaches whichever one has focus;
            // with none focused, nothing happens.
            if (leftTextBox.Focused)
            {
                leftTextBox.Undo();
            }
            if (rightTextBox.Focused)
            {
                rightTextBox.Undo();
            }
            if (resultTextBox.Focused)
            {
                resultTextBox.Undo();
            }
            if (leftTitleBox.Focused)
            {
                leftTitleBox.Undo();
            }
            if (rightTitleBox.Focused)
            {
                rightTitleBox.Undo();
            }
        }

        /// <summary>
        /// Left empty on purpose, for commands that should do nothing.
        /// </summary>
        private void OnNoOp()
        {
        }

        private void OnCutClick()
        {
            if (leftTextBox.Focused)
            {
                leftTextBox.Cut();
            }
            if (rightTextBox.Focused)
            {
                rightTextBox.Cut();
            }
            if (resultTextBox.Focused)
            {
                resultTextBox.Cut();
            }
            if (leftTitleBox.Focused)
            {
                leftTitleBox.Cut();
            }
            if (rightTitleBox.Focused)
            {
                rightTitleBox.Cut();
            }
        }

        private void OnCopyClick()
        {
            if (leftTextBox.Focused)
            {
                leftTextBox.Copy();
            }
            if (rightTextBox.Focused)
            {
                rightTextBox.Copy();
            }
            if (resultTextBox.Focused)
            {
                resultTextBox.Copy();
            }
            if (leftTitleBox.Focused)
            {
                leftTitleBox.Copy();
            }
            if (rightTitleBox.Focused)
            {
                rightTitleBox.Copy();
            }
        }

        private void OnPasteClick()
        {
            if (leftTextBox.Focused)
            {
                leftTextBox.Paste();
            }
            if (rightTextBox.Focused)
            {
                rightTextBox.Paste();
            }
            if (resultTextBox.Focused)
            {
                resultTextBox.Paste();
            }
            if (leftTitleBox.Focused)
            {
                leftTitleBox.Paste();
            }
            if (rightTitleBox.Focused)
            {
                rightTitleBox.Paste();
            }
        }

        private void OnDeleteClick()
        {
            if (leftTextBox.Focused)
            {
                // Setting SelectedText to empty removes the selection; with nothing selected the
                // text stays as it is.
                leftTextBox.SelectedText = string.Empty;
            }
            if (rightTextBox.Focused)
            {
                rightTextBox.SelectedText = string.Empty;
            }
            if (resultTextBox.Focused)
            {
                resultTextBox.SelectedText = string.Empty;
            }
            if (leftTitleBox.Focused)
            {
                leftTitleBox.SelectedText = string.Empty;
            }
            if (rightTitleBox.Focused)
            {
                rightTitleBox.SelectedText = string.Empty;
            }
        }

        private void OnClearClick()
        {
            leftTextBox.Text = string.Empty;
            rightTextBox.Text = string.Empty;
            resultTextBox.Text = string.Empty;
            // The titles go back to the same table entries that serve as the left and right find
            // categories.
            leftTitleBox.Text = StringTable.Get(1693656212);
            rightTitleBox.Text = StringTable.Get(1693656256);
        }

        private void OnSelectAllClick()
        {
            if (leftTextBox.Focused)
            {
                leftTextBox.SelectAll();
            }
            if (rightTextBox.Focused)
            {
                rightTextBox.SelectAll();
            }
            if (resultTextBox.Focused)
            {
                resultTextBox.SelectAll();
            }
            if (leftTitleBox.Focused)
            {
                leftTitleBox.SelectAll();
            }
            if (rightTitleBox.Focused)
            {
                rightTitleBox.SelectAll();
            }
        }

        private void ShowFindDialog()
        {
            // The dialog is built once and rebuilt only after it is disposed, so the search
            // handler is attached only once and never runs twice per search.
            if (findDialog == null || findDialog.IsDisposed)
            {
                findDialog = new QueryDialog();
                findDialog.Icon = Icon;
                findDialog.SetCompleted((EventHandler)Delegate.Combine(findDialog.GetCompleted(), new EventHandler(OnFindDialogSearch)));
            }
            // The focused pane sets the category and seeds the query from its selection; if no
            // pane has focus, the previous category and query are kept.
            if (leftTextBox.Focused)
            {
                findDialog.SetCategory(StringTable.Get(1693656212));
                findDialog.SetQuery(leftTextBox.SelectedText);
            }
            if (rightTextBox.Focused)
            {
                findDialog.SetCategory(StringTable.Get(1693656256));
                findDialog.SetQuery(rightTextBox.SelectedText);
            }
            if (resultTextBox.Focused)
            {
                findDialog.SetCategory(StringTable.Get(1693661268));
                findDialog.SetQuery(resultTextBox.SelectedText);
            }
            if (!findDialog.Visible)
            {
                // The old status line is cleared either way, so an earlier not-found message does
                // not linger; Show(this) opens the dialog modeless and owned by this form.
                findDialog.HideStatus();
                findDialog.Show(this);
            }
            else
            {
                findDialog.HideStatus();
                findDialog.Activate();
            }
        }

        private void OnFindNextClick()
        {
            if (findDialog != null && findDialog.GetQuery() != null)
            {
                // Forcing find means a repeat never redoes an earlier replace.
                findDialog.SetChoice(DialogAction.find);
                OnFindDialogSearch(findDialog, new EventArgs());
                return;
            }
            ShowFindDialog();
        }

        private void OnFindDialogSearch(object sender, EventArgs e)
        {
            QueryDialog dialog = sender as QueryDialog;
            // When GetMatchCase() is true the search is case-sensitive; otherwise case is ignored.
            // All matching uses the current culture.
            StringComparison comparison = dialog.GetMatchCase()
                ? StringComparison.CurrentCulture
                : StringComparison.CurrentCultureIgnoreCase;
            List<TextBox> boxes = new List<TextBox>();
            string category = dialog.GetCategory();
            // The category string picks the panes to search, in the order they will be tried; a
            // category that matches none leaves the list empty, so nothing is searched and no wrap
            // happens.
            if (category == StringTable.Get(1693656212))
            {
                boxes.Add(leftTextBox);
            }
            else if (category == StringTable.Get(1693656256))
            {
                boxes.Add(rightTextBox);
            }
            else if (category == StringTable.Get(1693661274))
            {
                boxes.Add(leftTextBox);
                boxes.Add(rightTextBox);
            }
            else if (category == StringTable.Get(1693661268))
            {
                boxes.Add(resultTextBox);
            }
            else if (category == StringTable.Get(1693663157))
            {
                boxes.Add(leftTextBox);
                boxes.Add(rightTextBox);
                boxes.Add(resultTextBox);
            }
            int start;
            foreach (TextBox box in boxes)
            {
                switch (dialog.GetChoice())
                {
                    case DialogAction.askForString:
                        // While the dialog is still asking for its query, no search is run.
                        return;
                    case DialogAction.find:
                        // The search starts at the end of the current selection so a repeat moves
                        // past the last hit, e.g. with 3 characters selected at 10 it starts at
                        // 13.
                        start = box.SelectionStart + box.SelectionLength;
                        if (FindText(box, dialog.GetQuery(), start, comparison) != -1)
                        {
                            return;
                        }
                        break;
                    case DialogAction.change:
                        start = box.SelectionStart + box.SelectionLength;
                        // ReplaceText leaves the caret after the inserted text, so the next
                        // replace goes on from there rather than matching inside the replacement.
                        if (ReplaceText(box, dialog.GetQuery(), dialog.GetReplacement(), start, comparison) != -1)
                        {
                            return;
                        }
                        break;
                }
            }
            // When no pane gives a hit, every pane whose caret is past the start is reset to 0 with
            // no selection, and the whole search runs again. On the second pass the carets are
            // already at 0, so wrapped stays false and the recursion stops after one extra pass.
            bool wrapped = false;
            foreach (TextBox box in boxes)
            {
                if (box.SelectionStart > 0)
                {
                    box.Select(0, 0);
                    wrapped = true;
                }
            }
            if (wrapped)
            {
                OnFindDialogSearch(sender, e);
                return;
            }
            // Only a failed find shows the not-found status; a failed replace ends silently.
            if (dialog.GetChoice() == DialogAction.find)
            {
                dialog.ShowStatus(StringTable.Get(1693663167));
                dialog.Activate();
            }
        }

        public int FindText(TextBox box, string text, int start, StringComparison comparison)
        {
            // Returns -1 without searching when the query is null or empty or the start is
            // negative.
            if (string.IsNullOrEmpty(text) || start < 0)
            {
                return -1;
            }
            int index = box.Text.IndexOf(text, start, comparison);
            if (index > -1)
            {
                // The form is focused before the box, so the selection shows and the caret can be
                // scrolled into view.
                Focus();
                box.Focus();
                // E.g. in "abcabc", "bc" from start 3 is found at 4, and characters 4 to 5 are
                // selected.
                box.Select(index, text.Length);
                box.ScrollToCaret();
            }
            return index;
        }

        public int ReplaceText(TextBox box, string text, string replacement, int start, StringComparison comparison)
        {
            // Only a null query is rejected here; the replacement is used as given.
            if (text == null || start < 0)
            {
                return -1;
            }
            int index = box.Text.IndexOf(text, start, comparison);
            if (index > -1)
            {
                box.Select(index, text.Length);
                // Replacing through the selection puts the change into the box's undo buffer
                // instead of rebuilding Text.
                box.SelectedText = replacement;
                // E.g. in "a-b", replacing "-" with ", " from 0 finds index 1, gives "a, b" and
                // sets the caret at 1 + 2 = 3.
                box.Select(index + replacement.Length, 0);
            }
            return index;
        }

        private void OnNewWindowClick()
        {
            // The new window gets the same settings object, so changes made in either window are
            // shared.
            frmMain form = new frmMain(GetSettings());
            form.Icon = Icon;
            form.Show();
        }

        private void OnSettingsClick()
        {
            SettingsForm form = new SettingsForm(GetSettings());
            form.Icon = Icon;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog(this);
            // The settings dialog is modal, so the checkbox is refreshed only after it closes.
            UpdateIgnoreCaseCheck();
        }

        private void UpdateIgnoreCaseCheck()
        {
            // The checkbox shows the negation of IgnoreCase.
            ignoreCaseCheckBox.Checked = !GetSettings().IgnoreCase;
        }

        private void OnHelpContentsClick()
        {
            // Help is routed through the session object, not through OpenHelp below.
            GetSession().Help();
        }

        private void OpenHelp()
        {
            IOUtils.OpenWithShell(StringTable.Get(1693663134));
        }

        private void OpenVersionPage()
        {
            // The page address is the version string placed between two table entries.
            IOUtils.OpenWithShell(string.Concat(StringTable.Get(1693663015), AppInfo.GetVersion(), StringTable.Get(1693663075)));
        }

        private void CheckForUpdates(bool interactive)
        {
            // The status text is set before the check starts; interactive is passed on to the
            // check with ShowUpdateCheckResult as its callback.
            SetStatus(StringTable.Get(1693662828));
            IOUtils.CheckForUpdateAsync(new Action<ReleaseInfo, bool>(ShowUpdateCheckResult), interactive);
        }

        private void ShowUpdateCheckResult(ReleaseInfo release, bool showMessages)
        {
            // The handler carries the release, the owner form and the message flag, so Run needs
            // no other arguments.
            ExportHandler handler = new ExportHandler();
            handler.owner = this;
            handler.release = release;
            handler.showMessages = showMessages;
            // A form that is disposed, has no handle or is hidden cannot take Invoke, so the
            // result is dropped.
            if (IsDisposed || !IsHandleCreated || !Visible)
            {
                return;
            }
            // Invoke runs the handler on the form's UI thread and waits for it to finish.
            Invoke(new MethodInvoker(handler.Run));
        }

        private void OpenLicense()
        {
            IOUtils.OpenWithShell(AppInfo.GetPurchaseUrl());
        }

        private void ShowAboutBox()
        {
            AboutForm form = new AboutForm();
            form.Icon = Icon;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog(this);
        }

        private void OnActivateClick()
        {
            // A null key opens the activation dialog with nothing filled in.
            ShowActivationDialog(null);
        }

        private void OpenWebsite()
        {
            IOUtils.OpenWithShell(AppInfo.GetSupportUrl());
        }

        /// <summary>
        /// The right count is written to rightBadge and the result count to resultCountLabel.
        /// </summary>
        private void SetRightCount(int count)
        {
            UpdateCountLabel(rightBadge, count);
        }

        private void SetResultCount(int count)
        {
            UpdateCountLabel(resultCountLabel, count);
        }

        private void UpdateCountLabel(Label label, int count)
        {
            label.Visible = true;
            // The suffix is empty only for exactly 1; counts of 0, 2 or more take the table
            // suffix.
            string suffix = count == 1 ? string.Empty : StringTable.Get(1693662803);
            // The label is made visible on every update, so a hidden badge appears once a count is
            // set.
            label.Text = string.Format(StringTable.Get(1693662786), count, suffix);
        }

        private void SetStatus(string text)
        {
            // Clearing Tag keeps a tag set by SetStatusWithTag from staying attached to unrelated
            // text; unlike that method, this one does not change visibility.
            hintLabel.Tag = null;
            hintLabel.Text = text;
        }

        private void SetStatusWithTag(string text, string tag)
        {
            hintLabel.Tag = tag;
            hintLabel.Text = text;
            hintLabel.Visible = true;
        }

        private void ApplyMatchTransform()
        {
            // Each two-pane transform reads both panes' text and replaces the whole result pane
            // with the executor's output.
            resultTextBox.Text = GetExecutor().MatchRows(leftTextBox.Text, rightTextBox.Text);
        }

        private void ApplyJoinTransform()
        {
            resultTextBox.Text = GetExecutor().JoinRows(leftTextBox.Text, rightTextBox.Text);
        }

        private void ApplyMatchReversedTransform()
        {
            resultTextBox.Text = GetExecutor().MatchRowsReversed(leftTextBox.Text, rightTextBox.Text);
        }

        private void ApplyUnionTransform()
        {
            resultTextBox.Text = GetExecutor().UnionRows(leftTextBox.Text, rightTextBox.Text);
        }

        private void ApplySymmetricDiffTransform()
        {
            resultTextBox.Text = GetExecutor().SymmetricDiffRows(leftTextBox.Text, rightTextBox.Text);
        }

        private void ApplyDeduplicate(TextBox box, bool? includeCount, string columnDelimiter, string rowDelimiter)
        {
            // Per-pane transforms rewrite the given box in place; the nullable count flag and the
            // delimiters are passed to the executor unchanged.
            box.Text = GetExecutor().DeduplicateRows(box.Text, includeCount, columnDelimiter, rowDelimiter);
        }

        private void ApplyReverse(TextBox box)
        {
            box.Text = GetExecutor().ReverseRows(box.Text);
        }

        private void ApplyShuffle(TextBox box)
        {
            box.Text = GetExecutor().ShuffleRows(box.Text);
        }

        private void CopyResultToLeft()
        {
            // Copies the whole result text, replacing the left pane's contents.
            leftTextBox.Text = resultTextBox.Text;
        }

        private void CopyResultToRight()
        {
            rightTextBox.Text = resultTextBox.Text;
        }

        /// <summary>
        /// Returns false to stop the pending action. Cancel stops it. Yes stops it unless
        /// SaveCurrentSession succeeds. No lets it continue without saving.
        /// </summary>
        private bool ConfirmDiscardChanges()
        {
            if (GetSession().IsDirty)
            {
                // No prompt appears when the session is not dirty, and the caller goes ahead.
                DialogResult result = MessageBox.Show(string.Format(StringTable.Get(1693662811), GetSession().Name), Text + StringTable.Get(1693662605), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
                if (result == DialogResult.Yes && !SaveCurrentSession())
                {
                    return false;
                }
            }
            return true;
        }

        private void OnFormClosedSaveSettings(object sender, FormClosedEventArgs e)
        {
            // Pane text and titles are copied into settings first so SaveSettings writes their
            // final values; the result pane is not stored.
            GetSettings().Left = leftTextBox.Text;
            GetSettings().Right = rightTextBox.Text;
            GetSettings().LeftTitle = leftTitleBox.Text;
            GetSettings().RightTitle = rightTitleBox.Text;
            IOUtils.SaveSettings(GetSettings());
            IOUtils.SaveStringSet(recentFiles);
        }

        private string EscapeText(string text)
        {
            // The three replacements run in order, so each one works on the output of the one
            // before it.
            return text.Replace(StringTable.Get(1693662694), StringTable.Get(1693662702)).Replace(StringTable.Get(1693659241), StringTable.Get(1693662711)).Replace(StringTable.Get(1693662712), StringTable.Get(1693662656));
        }
    }
}
