/*
 * Private helpers for the main form: small accessors, a writer that saves the result text to a
 * temp file, and nested classes whose fields are set from outside and whose methods act as event
 * handlers or delegates. ExportHandler turns a release check into a status line; when a newer
 * version exists, it shows a Yes/No prompt that can open the release page. The sort classes
 * forward to the form's GetSortKey with stored delimiters and a case setting. DelegateCache holds
 * static delegate slots, along with instance methods that match two of their signatures.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceModel.Description;

using Nimble.Model;
using Nimble.Utils;

namespace Nimble
{
    /// <summary>The application frmMain C# implemenation.</summary>
    public sealed partial class frmMain
    {
        /// <summary>
        /// Four named values, numbered 0 to 3 in declaration order.
        /// </summary>
        private enum Noun
        {
            Left,
            Right,
            Result,
            Session
        }

        private void ApplyIgnoreCase(object sender, EventArgs e)
        {
            GetSettings().IgnoreCase = ignoreCaseCheckBox.CheckState != CheckState.Checked;
        }

        private string GetLeftTitle()
        {
            return leftTitleBox.Text;
        }

        /// <summary>
        /// GetTempFileName creates an empty, uniquely named file and returns its path, and
        /// WriteAllText then replaces its contents with the result box text. Nothing here deletes
        /// the file, so whoever receives the path owns it.
        /// </summary>
        private string WriteTempFile()
        {
            string tempFileName = Path.GetTempFileName();

            File.WriteAllText(tempFileName, resultTextBox.Text);
            return tempFileName;
        }

        private sealed class ExportHandler
        {
            #pragma warning disable 649
            /// <summary>
            /// Set by the creator before Run is called; a null release makes Run throw on its first
            /// line.
            /// </summary>
            public ReleaseInfo release;
            public bool showMessages;
            public frmMain owner;
            #pragma warning restore 649

            /// <summary>
            /// Checks three cases in order, each ending the method. A failed check sets a failure
            /// status, no newer version sets a status naming the running version, and a newer
            /// version sets a status tagged with the release page. showMessages governs only the
            /// first two message boxes; the Yes/No prompt for a newer version is shown either way.
            /// </summary>
            internal void Run()
            {
                if (release.HasFailed())
                {
                    owner.SetStatus(StringTable.fb(1693660411));
                    if (showMessages)
                    {
                        MessageBox.Show(StringTable.fb(1693660193) + release.GetErrorMessage() + StringTable.fb(1693660182),
                            Application.ProductName + StringTable.fb(1693660228), MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    }
                    return;
                }

                if (!release.IsUpdateAvailable())
                {
                    owner.SetStatus(StringTable.fb(1693660242) + AppInfo.GetVersion().ToString());
                    if (showMessages)
                    {
                        MessageBox.Show(StringTable.fb(1693662136) + AppInfo.GetVersion().ToString() + StringTable.fb(1693662179),
                            Application.ProductName + StringTable.fb(1693662187), MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    return;
                }

                // The value from GetPageUrl is kept as the status tag, and the same value is what
                // the shell opens below.
                owner.SetStatusWithTag(
                    StringTable.fb(1693662158) + AppInfo.GetVersion().ToString() + StringTable.fb(1693662170) +
                    release.GetVersion().ToString() + StringTable.fb(1693661997),
                    release.GetPageUrl()
                    );
                if (MessageBox.Show(StringTable.fb(1693662158) + AppInfo.GetVersion().ToString() + StringTable.fb(1693662170) +
                                    release.GetVersion().ToString() + StringTable.fb(1693662048) + AppInfo.GetTitle() +
                                    StringTable.fb(1693662033),
                                    Application.ProductName + StringTable.fb(1693661831),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    // Only a Yes answer opens the page; No leaves the tagged status line as the
                    // only result.
                    IOUtils.OpenWithShell(release.GetPageUrl());
                }
            }
        }

        /// <summary>
        /// Supplies OK and Cancel click handlers for one dialog; dialog must be set before either
        /// handler fires.
        /// </summary>
        private sealed class DialogButtons
        {
            #pragma warning disable 649
            public Form dialog;
            #pragma warning restore 649

            internal void OkClick(object sender, EventArgs e)
            {
                // Setting DialogResult first lets a ShowDialog caller receive OK, and Close then
                // also ends a form shown without ShowDialog.
                dialog.DialogResult = DialogResult.OK;
                dialog.Close();
            }

            internal void CancelClick(object sender, EventArgs e)
            {
                dialog.DialogResult = DialogResult.Cancel;
                dialog.Close();
            }
        }

        /// <summary>
        /// SortLeft and SortRight build identical keys. The sort item comes from this object's own
        /// field, while the delimiters, the case setting and the form come from context, so context
        /// must be set before either is called.
        /// </summary>
        private sealed class SortHandler
        {
            #pragma warning disable 649
            public SortItem sortItem;
            public SortContext context;
            #pragma warning restore 649

            internal string SortLeft(string value)
            {
                return context.owner.GetSortKey(value, context.columnDelimiters, sortItem, context.sortSettings.SortCaseSensitive);
            }

            internal string SortRight(string value)
            {
                return context.owner.GetSortKey(value, context.columnDelimiters, sortItem, context.sortSettings.SortCaseSensitive);
            }
        }

        /// <summary>
        /// Holds the column delimiters, settings and owner form used to build sort keys. Case
        /// sensitivity comes from SortSettings.
        /// </summary>
        private sealed class SortContext
        {
            #pragma warning disable 649
            public string[] columnDelimiters;
            public SortItem sortItem;
            public SortSettings sortSettings;
            public frmMain owner;
            #pragma warning restore 649

            /// <summary>
            /// Both sides get the same key; unlike SortHandler, this uses the sort item stored in
            /// this object.
            /// </summary>
            internal string FormatLeft(string value)
            {
                return owner.GetSortKey(value, columnDelimiters, sortItem, sortSettings.SortCaseSensitive);
            }

            internal string FormatRight(string value)
            {
                return owner.GetSortKey(value, columnDelimiters, sortItem, sortSettings.SortCaseSensitive);
            }
        }

        /// <summary>
        /// A mutable holder for a text box, an index and two strings, read and written only through
        /// the get and set pairs, with no checks on the values.
        /// </summary>
        private sealed class ControlState
        {
            private TextBox textBox;
            private int index;
            private string firstText;
            private string secondText;

            public TextBox GetTextBox()
            {
                return textBox;
            }

            public void SetTextBox(TextBox value)
            {
                textBox = value;
            }

            public int GetIndex()
            {
                return index;
            }

            public void SetIndex(int value)
            {
                index = value;
            }

            public string GetFirstText()
            {
                return firstText;
            }

            public void SetFirstText(string value)
            {
                firstText = value;
            }

            public string GetSecondText()
            {
                return secondText;
            }

            public void SetSecondText(string value)
            {
                secondText = value;
            }
        }

        private sealed class MenuItemFilter
        {
            #pragma warning disable 649
            public ToolStripMenuItem menuItem;
            public Func<ItemPair<object, ToolStripMenuItem>, bool> predicate;
            #pragma warning restore 649

            /// <summary>
            /// Returns true for each pair whose first element is not equal to menuItem, which suits
            /// filtering that item out; a pair whose first element is null throws
            /// NullReferenceException.
            /// </summary>
            internal bool IsNotMenuItem(ItemPair<object, ToolStripMenuItem> pair)
            {
                // Pairs are compared to the captured item with Equals on GetFirst().
                return !pair.GetFirst().Equals(menuItem);
            }
        }

        /// <summary>
        /// The static delegate slots are shared by all code that uses the type, and Instance
        /// supplies one object whose methods fit the SelectItem and JoinStrings signatures.
        /// </summary>
        [Serializable]
        private sealed class DelegateCache
        {
            public static Func<object, ItemPair<object, ToolStripMenuItem>> WrapItem;
            public static Func<ItemPair<object, ToolStripMenuItem>, bool> IsNotCurrentItem;
            public static Func<ItemPair<object, ToolStripMenuItem>, ToolStripMenuItem> SelectItem;
            public static Func<string, string, string> JoinStrings;
            public static readonly DelegateCache Instance = new DelegateCache();

            internal ToolStripMenuItem SelectMenuItem(ItemPair<object, ToolStripMenuItem> pair)
            {
                return pair.GetSecond();
            }

            internal string Concatenate(string first, string second)
            {
                // Joins the arguments in reverse order, so Concatenate("a", "b") returns "ba".
                return second + first;
            }
        }
    } // end public sealed partial class frmMain
}
