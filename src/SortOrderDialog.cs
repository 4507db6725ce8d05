/*
 * Provides a Windows Forms dialog for editing the sort terms of a sheet, plus a small holder for
 * command-line state. The dialog is handed a SortSettings object and the column names. On Load it
 * fills in defaults, then ConfigureSortForm builds one SortOrderItem row per SortItem in
 * sortsTable, keyed 0..n-1. Rows can be added, deleted through their Deleted event, or dragged
 * while reorder mode is on, and each path renumbers the keys and row Tags to match the order on
 * screen. OK writes the rows' items and the two checkbox flags back into that same SortSettings
 * object, which the caller reads through GetSettings. CommandContext stores an option set, a value
 * list built around itself, and a command target, name and exit code behind get/set pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nimble.Utils;
using Nimble.Snippets;
using Nimble.Model;

/// <summary>Dialog that lets the user define the sort terms of a sheet.</summary>
public sealed class SortOrderDialog : Form
{
    private SortItem sort;
    /// <summary>
    /// The settings object passed to the constructor, edited in place rather than copied. Load
    /// replaces it with a new SortSettings only when it is null.
    /// </summary>
    private SortSettings sortsSettings;
    /// <summary>
    /// Rows keyed by their position from the top. Every row's Tag equals its key, and the keys run
    /// 0..n-1 with no gaps after each add, delete or drop. ConfigureSortForm replaces the whole
    /// dictionary.
    /// </summary>
    private Dictionary<int, SortOrderItem> sortsTable;
    /// <summary>
    /// Reorder flag set through SetReorderMode. While it is false, MouseDown starts no drag and the
    /// DragDrop, DragOver and DragLeave handlers return at once.
    /// </summary>
    private bool canReorderSorts;
    /// <summary>
    /// Passed to every row, and used on Load as the upper bound for each item's ColIndex.
    /// </summary>
    private string[] columnNames;
    /// <summary>
    /// The row whose MouseDown started the current drag. QueryContinueDrag reads it to reset that
    /// row's style when the drag ends outside the list.
    /// </summary>
    private SortOrderItem currentlyDragged;
    private IContainer components;
    private GradientPanel panelEditControls;
    private Button btAddSort;
    private Label labelInfoSorts;
    private GradientPanel panelMain;
    private Button buttonCancel;
    private Button buttonOK;
    private Panel panelApplySettings;
    private Button btClearReorderMode;
    private Panel panelSortedColumns;
    private CheckBox cbReorderSorts;
    private Label labelReorderMode;
    private Label lbApplySettings;
    private CheckBox cbCaseSensitive;
    private CheckBox cbOmitHeaderRow;
    private ToolTip toolTip;
    /// <summary>
    /// Stays true for the parameterless constructor. When false, the Add sort button is hidden, the
    /// label padding shrinks, and Load hides the whole edit panel.
    /// </summary>
    private bool sortsExist = true;
    /// <summary>
    /// Fixed row height. AddSort multiplies it by the row count to place a new row, while the drop
    /// and layout code use each row's own Height instead.
    /// </summary>
    private int sortControlHeight = 41;

    #region Constructors
    /// <summary>
    ///     <para>Prepares a new instance of a <see cref="SortOrderDialog" />.</para>
    /// </summary>
    public SortOrderDialog()
        : base ()
    {
        // Must run first, because it creates every control the following lines restyle.
        InitializeComponent();

        // The add button takes the header font and color, and every other themed control takes the
        // body font. These override the fonts set in InitializeComponent.
        this.btAddSort.Font = ThemeHelper.GetFont(ColorRole.Header);
        this.btAddSort.ForeColor = ThemeHelper.GetForeColor(ColorRole.Header);

        this.labelInfoSorts.Font = ThemeHelper.GetFont(ColorRole.Body);
        this.panelEditControls.Font = ThemeHelper.GetFont(ColorRole.Body);
        this.buttonCancel.Font = ThemeHelper.GetFont(ColorRole.Body);
        this.buttonOK.Font = ThemeHelper.GetFont(ColorRole.Body);
        this.panelApplySettings.Font = ThemeHelper.GetFont(ColorRole.Body);
        this.labelReorderMode.Font = ThemeHelper.GetFont(ColorRole.Body);
        this.cbReorderSorts.Font = ThemeHelper.GetFont(ColorRole.Body);
        this.btClearReorderMode.Font = ThemeHelper.GetFont(ColorRole.Body);
        this.panelMain.Font = ThemeHelper.GetFont(ColorRole.Body);
        this.panelSortedColumns.Font = ThemeHelper.GetFont(ColorRole.Body);
        this.panelSortedColumns.AllowDrop = true;
    }

    /// <summary>
    ///     <para>
    ///         Prepares a new instance of a <see cref="SortOrderDialog" />, using the given <see cref="SortSettings" />.
    ///     </para>
    /// </summary>
    /// <param name="settings">The <see cref="SortSettings" />, containing the user manipulated settings for the sorts.</param>
    /// <param name="columnNames">The columns names to be displayed in the dialog.</param>
    /// <param name="sortsExist">
    ///     Whether the information header and its button are shown.
    /// </param>
    /// <param name="sheetName">The name of the sheet</param>
    public SortOrderDialog(SortSettings settings, string[] columnNames, bool sortsExist, string sheetName)
        : this ()
    {
        // Stores a reference to the caller's object. After OK, the caller can read the edited
        // terms from the same instance it passed in.
        SetSortSettings(settings);
        this.columnNames = columnNames;
        this.sortsExist = sortsExist;
        // Replaces the designer title "Text Sort" with a table string followed by the sheet name.
        this.Text = StringTable.fb(1693664694) + sheetName;
    }
    #endregion

    /// <summary>Gets the selected sort item.</summary>
    public SortItem GetSelectedItem ()
    {
        return this.sort;
    }

    /// <summary>Sets the sort.</summary>
    /// <param name="value">The sort.</param>
    private void SetSort (SortItem value)
    {
        this.sort = value;
    }

    /// <summary>Gets the sort settings.</summary>
    public SortSettings GetSettings ()
    {
        // Returns the constructor's object, or the one Load created when none was given. Once OK
        // has run, it holds the rebuilt SortItems list and both flags.
        return this.sortsSettings;
    }

    /// <summary>Sets the sort settings.</summary>
    /// <param name="value">The sort settings.</param>
    private void SetSortSettings (SortSettings value)
    {
        this.sortsSettings = value;
    }

    #region Callbacks
    /// <summary>Handles the Click event of the buttonOK control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void buttonOK_Click (object sender, EventArgs e)
    {
        // Writes the items back in the table's order. Adding, deleting and dragging keep its keys
        // 0..n-1 in the on-screen order.
        this.GetSettings().SortItems.Clear();
        foreach (int key in this.sortsTable.Keys) this.GetSettings().SortItems.Add(
            this.sortsTable[key].SortItem);
        // Checked means rows should be sorted case-sensitively.
        this.GetSettings().SortCaseSensitive = cbCaseSensitive.Checked;
        // The flag is stored as the inverse of the checkbox. Load applies the same inversion, so
        // reopening the dialog shows the box in the state it was left in.
        this.GetSettings().DontSortHeaderRow = !cbOmitHeaderRow.Checked;
        // The button's DialogResult is OK, so a modal caller sees OK after this Close.
        Close();
    }

    /// <summary>Determines whether this instance can reorder sorts.</summary>
    /// <returns>
    ///     <c>true</c> if this instance can reorder sorts; otherwise, <c>false</c>.
    /// </returns>
    public bool GetReorderMode ()
    {
        return this.canReorderSorts;
    }

    /// <summary>Reorder mode that will be applied to all sorts.</summary>
    /// <param name="value">If set to <c>true</c> [value].</param>
    public void SetReorderMode (bool value)
    {
        // Returning early when the value is unchanged skips the row loop and the repeated label
        // and tooltip updates.
        if (this.canReorderSorts == value) return;

        this.canReorderSorts = value;
        // Every current row gets the mode. Rows added later by AddSortControl do not receive it in
        // the code shown.
        foreach (SortOrderItem control in this.sortsTable.Values) control.ReorderMode = value;

        // The button-style checkbox shows a table string while reordering and the literal "Enable
        // reorder" otherwise. Its tooltip switches between two other table strings.
        cbReorderSorts.Text = value ? StringTable.fb(1693664667) : "Enable reorder";
        toolTip.SetToolTip(cbReorderSorts, value
                                               ? StringTable.fb(1693664716)
                                               : StringTable.fb(1693664750));
        // The Default sort button, which appends a row, is disabled while reordering. Adding a row
        // is then impossible until reorder mode is turned off.
        btClearReorderMode.Enabled = !value;
        // The "Reorder mode" label is visible only while rows can be dragged.
        labelReorderMode.Visible = value;
    }

    /// <summary>Handles the Click event of the buttonCancel control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void buttonCancel_Click (object sender, EventArgs e)
    {
        // The button's DialogResult is Cancel, and this path does not rebuild SortItems or write
        // either checkbox flag.
        Close();
    }
    #endregion

    #region Other methods
    /// <summary>Configures the sort form state and bounds.</summary>
    private void ConfigureSortForm ()
    {
        // A right padding of 95 keeps the label text clear of the Add sort button, which is 86
        // wide at x 402 and anchored top-right. Without the button, the padding drops to 6.
        if (sortsExist)
        {
            this.btAddSort.Visible = true;
            this.labelInfoSorts.Padding = new Padding(6, 4, 95, 3);
        }
        else
        {
            this.btAddSort.Visible = false;
            this.labelInfoSorts.Padding = new Padding(6, 4, 6, 3);
        }

        // Removes the previous rows from the panel before the table is recreated, so a rebuild
        // does not stack new rows over old ones.
        if (this.sortsTable != null && this.sortsTable.Count > 0) this.panelSortedColumns.Controls.Clear();
        this.sortsTable = new Dictionary<int, SortOrderItem>();

        int y = 0;
        int i = 0;
        // Checkbox states are loaded from settings here, and buttonOK_Click reads them back.
        this.cbCaseSensitive.Checked = this.GetSettings().SortCaseSensitive;
        this.cbOmitHeaderRow.Checked = !this.GetSettings().DontSortHeaderRow;
        // Rows are stacked in list order, with y growing by each row's height and i becoming the
        // key and Tag. For three items at height 41, the rows sit at y 0, 41 and 82 with keys 0, 1
        // and 2.
        foreach (SortItem s in this.GetSettings().SortItems)
        {
            y = AddSortControl(y, i, s);
            ++i;
        }
    }

    /// <summary>Adds the sort control.</summary>
    /// <param name="y">The y.</param>
    /// <param name="i">The i.</param>
    /// <param name="newSortItem">The new sort item.</param>
    /// <returns>The y coordinate below the added control.</returns>
    private int AddSortControl (int y, int i, SortItem newSortItem)
    {
        // Each row is given its item, the form's icon, the shared settings and the column names.
        SortOrderItem sortControl = new SortOrderItem(newSortItem, this.Icon, this.GetSettings(), this.columnNames);
        // The row takes the panel's width and the fixed height. The left and right anchors set
        // below then stretch it when the panel is resized.
        sortControl.Size = new Size(this.panelSortedColumns.Width, this.sortControlHeight);
        this.panelSortedColumns.Controls.Add(sortControl);
        sortControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        sortControl.Location = new Point(0, y);
        sortControl.AllowDrop = true;
        // The control name is a table string followed by the row index, and it is not updated when
        // rows are renumbered.
        sortControl.Name = StringTable.fb(1693664565) + i;
        sortControl.Style = Style.Normal;
        sortControl.TabIndex = i;
        sortControl.Changed += delegate { };
        // Deletion goes through ReorderSortControls, which removes the row and closes the gap in
        // both the keys and the positions.
        sortControl.Deleted += ReorderSortControls;
        // A drag starts only in reorder mode. The row passes itself as the drag data with Link as
        // the only allowed effect, and DoDragDrop blocks until the drop or cancel finishes.
        sortControl.MouseDown += delegate(object sender, MouseEventArgs e)
                                 {
                                     if (!GetReorderMode ()) return;

                                     SortOrderItem s = sender as SortOrderItem;
                                     // Marks the row as dragged. This also keeps the DragOver
                                     // handler from highlighting it, since that handler only
                                     // changes rows in the Normal style.
                                     s.Style = Style.Dragged;
                                     this.currentlyDragged = s;
                                     s.DoDragDrop(s, DragDropEffects.Link);
                                 };
        sortControl.DragDrop += sortControl_DragDrop;
        sortControl.DragOver += sortControl_DragOver;
        sortControl.DragLeave += sortControl_DragLeave;
        // Runs repeatedly during the drag. Once the left button is up and the cursor is outside
        // the list panel, the dragged row's style is reset, so a drop outside the list leaves no
        // highlight behind.
        sortControl.QueryContinueDrag += delegate (object sender, QueryContinueDragEventArgs args)
                                         {
                                            // The rectangle is the panel's bounds in form client
                                            // coordinates. It is matched by converting the screen
                                            // mouse position with this.PointToClient.
                                            Rectangle scrollPanel = new Rectangle(this.panelSortedColumns.Location, new Size(this.panelSortedColumns.Width, this.panelSortedColumns.Height));

                                            if (MouseButtons != MouseButtons.Left &&
                                                !scrollPanel.Contains(this.PointToClient(MousePosition)))
                                            {
                                                if (this.currentlyDragged != null)
                                                {
                                                    this.currentlyDragged.Style = Style.Normal;
                                                }
                                            }
                                         };
        // The Tag mirrors the dictionary key. The drop code casts it to int and uses it as a sort
        // key, and ReorderSortControls removes by it.
        sortControl.Tag = i;
        // Only the row at index 0 is marked as the first term. Delete and drop re-mark the new top
        // row.
        sortControl.IsFirstSortTerm = i == 0;
        // Dictionary.Add throws on an existing key. Callers pass a fresh index: either the loop
        // counter, or Count when the keys are contiguous.
        this.sortsTable.Add(i, sortControl);
        y += sortControl.Height;
        return y;
    }

    /// <summary>Reorders the sort controls.</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void ReorderSortControls (object sender, EventArgs e)
    {
        // Only a SortOrderItem sender is handled; any other sender is ignored.
        if (!(sender is SortOrderItem)) return;

        SortOrderItem s = sender as SortOrderItem;
        // Removes the entry by the control's tag, then renumbers the rows left in their order, so
        // the keys and tags stay 0..n-1 with no gap for AddSort and the drag lookups.
        this.sortsTable.Remove((int)s.Tag);
        this.panelSortedColumns.Controls.Remove(s);
        // Child Location in an auto-scrolling panel is relative to the visible area. Starting at
        // minus the scroll offset puts the first row at the panel's content top.
        int yCoord = -this.panelSortedColumns.VerticalScroll.Value;
        bool first = true;
        // Copies the remaining rows in ascending key order before the dictionary is cleared and
        // refilled. For keys 0 to 3 with row 1 deleted, the old rows 0, 2 and 3 become keys 0, 1
        // and 2, at y values of minus scroll, plus 41 and plus 82.
        SortedList<int, SortOrderItem> rows = new SortedList<int, SortOrderItem>(this.sortsTable);
        this.sortsTable.Clear();
        // The first row left becomes the first sort term, and rows are stacked with no gaps
        // from the top of the scrolled view.
        foreach (SortOrderItem c in rows.Values)
        {
            c.IsFirstSortTerm = first;
            first = false;
            c.Location = new Point(0, yCoord);
            yCoord += c.Height;
            // The Tag is set from Count before Add, so each row's Tag equals its new key.
            c.Tag = this.sortsTable.Count;
            this.sortsTable.Add(this.sortsTable.Count, c);
        }

        // Forces a repaint of the panel after rows move and one is removed.
        this.panelSortedColumns.Invalidate();
    }

    /// <summary>Called when [add sort].</summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnAddSort (object sender, EventArgs e)
    {
        // Wired to the Default sort button's Click in InitializeComponent.
        AddSort();
    }

    /// <summary>Adds the sort.</summary>
    private void AddSort ()
    {
        // Places the new row below the existing ones, assuming every row has the fixed
        // sortControlHeight; Location is relative to the scrolled view.
        int y = this.sortControlHeight * this.sortsTable.Count - this.panelSortedColumns.VerticalScroll.Value;
        // Count is an unused key because the keys are contiguous from 0. The new item lives only
        // in the table until OK copies all rows into SortItems. With two rows and no scroll, the
        // new row goes to y 82 as index 2.
        int index = this.sortsTable.Count;
        this.AddSortControl(y, index, new SortItem(index));
    }

    /// <summary>Handles the DragDrop event of the Control control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
    private void sortControl_DragDrop (object sender, DragEventArgs e)
    {
        // Drops do nothing while reorder mode is off, even though DragEnter on the panel can still
        // accept the data.
        if (!GetReorderMode ()) return;

        try
        {
            // The drop point arrives in screen coordinates and is converted to panel coordinates,
            // so the row slot can be computed from Y.
            Point p = this.panelSortedColumns.PointToClient(new Point(e.X, e.Y));
            SortOrderItem s = e.Data.GetData(typeof (SortOrderItem)) as SortOrderItem;
            s.Style = Style.Normal;
            s.Left = 0;
            int verticalOffset = this.panelSortedColumns.VerticalScroll.Value;
            // The target slot comes from the scrolled Y divided by row height. At Y 90, scroll 0
            // and height 41, the slot is 2. Any slot past the last row is clamped to the last
            // index.
            int newIndex = (p.Y + verticalOffset)/s.Height;
            if (newIndex >= this.sortsTable.Count - 1)
                newIndex = this.sortsTable.Count - 1;
            // Clears the hover highlight on the target row before the rows are rebuilt.
            if (this.sortsTable[newIndex] != null &&
                this.sortsTable[newIndex].Style == Style.DragOver)
            {
                this.sortsTable[newIndex].Style = Style.Normal;
            }

            int oldIndex = (int) s.Tag;
            // A half-step Tag ranks the dragged row between two integer keys. With rows 0 to 3,
            // dragging row 3 to slot 1 gives 0.5 and the order 0, 3, 1, 2. Dragging row 0 to slot
            // 2 gives 2.5 and the order 1, 2, 0, 3.
            if (newIndex < oldIndex) s.Tag = newIndex - 0.5;
            else s.Tag = newIndex + 0.5;

            // Decimal keys hold the half-steps exactly and sort them among the integers. A
            // half-step cannot collide with an integer key, so the SortedList Add does not throw
            // on duplicates.
            SortedList<decimal, SortOrderItem> sortedList = new SortedList<decimal, SortOrderItem>();
            foreach (KeyValuePair<int, SortOrderItem> pair in this.sortsTable)
            {
                SortOrderItem currControl = this.sortsTable[pair.Key];
                decimal tag = Convert.ToDecimal(currControl.Tag);
                sortedList.Add(tag, currControl);
            }
            // The table is refilled from the sorted order, so keys and Tags return to 0..n-1 and
            // the top row becomes the first term.
            this.sortsTable.Clear();

            int orderedIndex = 0;
            bool first = true;
            foreach (decimal key in sortedList.Keys)
            {
                SortOrderItem control = sortedList[key];
                control.Tag = orderedIndex;
                control.IsFirstSortTerm = first;
                first = false;
                this.sortsTable.Add(orderedIndex, control);
                ++orderedIndex;
            }

            // Positions follow only after the keys are final, because UpdateOrdering derives each
            // Top from the Tag.
            this.UpdateOrdering(this.sortsTable);
        }
        catch (Exception) { }
    }

    /// <summary>Updates the ordering.</summary>
    /// <param name="sortsTable">The sorts [int, SortOrderItem].</param>
    private void UpdateOrdering (Dictionary<int, SortOrderItem> sortsTable)
    {
        // The scroll offset is subtracted because Top is relative to the visible part of the
        // auto-scrolling panel.
        int verticalOffset = this.panelSortedColumns.VerticalScroll.Value;
        foreach (SortOrderItem control in sortsTable.Values)
        {
            // Requires an int Tag, which the drop's renumbering restores before this call. For Tag
            // 2, height 41 and scroll 20, Top is 62.
            control.Top = ((int)control.Tag*control.Height) - verticalOffset;
        }
    }

    /// <summary>Handles the DragOver event of the panel control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
    private void sortControl_DragOver (object sender, DragEventArgs e)
    {
        if (!GetReorderMode ()) return;

        // Setting Link matches the only effect the drag allows, so the cursor shows a drop is
        // possible.
        e.Effect = DragDropEffects.Link;
        if ((sender is SortOrderItem))
        {
            SortOrderItem s = sender as SortOrderItem;
            // Only Normal rows turn to DragOver, so the dragged row keeps its Dragged style. The
            // panel itself, also wired here, gets the effect but no highlight.
            if (s.Style == Style.Normal) s.Style = Style.DragOver;
        }
    }

    /// <summary>Handles the DragLeave event of the panelSortedColumns control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void sortControl_DragLeave (object sender, EventArgs e)
    {
        if (!GetReorderMode ()) return;

        if (sender is SortOrderItem)
        {
            SortOrderItem s = sender as SortOrderItem;
            // Undoes only the hover highlight and leaves a Dragged row as it is.
            if (s.Style == Style.DragOver) s.Style = Style.Normal;
        }
    }
    #endregion

    #region Disposing
    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose (bool disposing)
    {
        // The components container holds the tooltip, so it is disposed here along with the form.
        if (disposing && (this.components != null)) this.components.Dispose();
        base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent ()
    {
        this.components = new System.ComponentModel.Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SortOrderDialog));
        this.panelApplySettings = new System.Windows.Forms.Panel();
        this.labelReorderMode = new System.Windows.Forms.Label();
        this.cbReorderSorts = new System.Windows.Forms.CheckBox();
        this.btClearReorderMode = new System.Windows.Forms.Button();
        this.panelSortedColumns = new System.Windows.Forms.Panel();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.buttonCancel = new System.Windows.Forms.Button();
        this.buttonOK = new System.Windows.Forms.Button();
        this.panelMain = new GradientPanel();
        this.cbCaseSensitive = new System.Windows.Forms.CheckBox();
        this.cbOmitHeaderRow = new System.Windows.Forms.CheckBox();
        this.lbApplySettings = new System.Windows.Forms.Label();
        this.panelEditControls = new GradientPanel();
        this.btAddSort = new System.Windows.Forms.Button();
        this.labelInfoSorts = new System.Windows.Forms.Label();
        this.panelApplySettings.SuspendLayout();
        this.panelMain.SuspendLayout();
        this.panelEditControls.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelApplySettings
        // 
        this.panelApplySettings.BackColor = System.Drawing.Color.WhiteSmoke;
        this.panelApplySettings.Controls.Add(this.labelReorderMode);
        this.panelApplySettings.Controls.Add(this.cbReorderSorts);
        this.panelApplySettings.Controls.Add(this.btClearReorderMode);
        this.panelApplySettings.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelApplySettings.Location = new System.Drawing.Point(0, 54);
        this.panelApplySettings.Name = "panelApplySettings";
        this.panelApplySettings.Size = new System.Drawing.Size(500, 41);
        this.panelApplySettings.TabIndex = 18;
        // 
        // labelReorderMode
        // 
        this.labelReorderMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.labelReorderMode.AutoSize = true;
        this.labelReorderMode.BackColor = System.Drawing.Color.Transparent;
        this.labelReorderMode.Location = new System.Drawing.Point(297, 12);
        this.labelReorderMode.Name = "labelReorderMode";
        this.labelReorderMode.Size = new System.Drawing.Size(78, 13);
        this.labelReorderMode.TabIndex = 3;
        this.labelReorderMode.Text = "Reorder mode";
        this.labelReorderMode.Visible = false;
        // 
        // cbReorderSorts
        // 
        this.cbReorderSorts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cbReorderSorts.Appearance = System.Windows.Forms.Appearance.Button;
        this.cbReorderSorts.Location = new System.Drawing.Point(397, 6);
        this.cbReorderSorts.Name = "cbReorderSorts";
        this.cbReorderSorts.Size = new System.Drawing.Size(91, 24);
        this.cbReorderSorts.TabIndex = 2;
        this.cbReorderSorts.Text = "Enable reorder";
        this.cbReorderSorts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.cbReorderSorts.UseVisualStyleBackColor = true;
        // The button-style checkbox drives reorder mode, and SetReorderMode's early return makes
        // repeated values harmless.
        this.cbReorderSorts.CheckedChanged += delegate {
        this.SetReorderMode(this.cbReorderSorts.Checked);
        };
        // 
        // btClearReorderMode
        // 
        this.btClearReorderMode.Location = new System.Drawing.Point(12, 6);
        this.btClearReorderMode.Name = "btClearReorderMode";
        this.btClearReorderMode.Size = new System.Drawing.Size(75, 23);
        this.btClearReorderMode.TabIndex = 0;
        this.btClearReorderMode.Text = "Default sort";
        this.btClearReorderMode.UseVisualStyleBackColor = true;
        // Clicking Default sort appends a new row through OnAddSort and AddSort.
        this.btClearReorderMode.Click += new System.EventHandler(this.OnAddSort);
        // 
        // panelSortedColumns
        // 
        this.panelSortedColumns.AllowDrop = true;
        this.panelSortedColumns.AutoScroll = true;
        this.panelSortedColumns.BackColor = System.Drawing.Color.Silver;
        this.panelSortedColumns.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelSortedColumns.Location = new System.Drawing.Point(0, 95);
        this.panelSortedColumns.Name = "panelSortedColumns";
        this.panelSortedColumns.Size = new System.Drawing.Size(500, 219);
        this.panelSortedColumns.TabIndex = 20;
        // Drops on empty panel space below the rows reach the same handler. The slot clamp then
        // moves the row to the end.
        this.panelSortedColumns.DragDrop += new System.Windows.Forms.DragEventHandler(this.sortControl_DragDrop);
        // The panel accepts a drag only when Link is allowed and the data holds a SortOrderItem.
        // Any other drag keeps the default effect of None.
        this.panelSortedColumns.DragEnter += delegate(object sender, System.Windows.Forms.DragEventArgs e) {
        if ((e.AllowedEffect & System.Windows.Forms.DragDropEffects.Link) != 0) if (e.Data.GetDataPresent(typeof (SortOrderItem))) e.Effect = System.Windows.Forms.DragDropEffects.Link;
        };
        this.panelSortedColumns.DragOver += new System.Windows.Forms.DragEventHandler(this.sortControl_DragOver);
        this.panelSortedColumns.DragLeave += new System.EventHandler(this.sortControl_DragLeave);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(413, 12);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new System.Drawing.Size(75, 23);
        this.buttonCancel.TabIndex = 3;
        this.buttonCancel.Text = "Cancel";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
        // 
        // buttonOK
        // 
        this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        // Together with AcceptButton, pressing Enter runs buttonOK_Click and closes with OK.
        this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonOK.Location = new System.Drawing.Point(332, 12);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new System.Drawing.Size(75, 23);
        this.buttonOK.TabIndex = 2;
        this.buttonOK.Text = "OK";
        this.buttonOK.UseVisualStyleBackColor = true;
        this.buttonOK.Click += new System.EventHandler(buttonOK_Click);
        // 
        // panelMain
        // 
        this.panelMain.BackColor = System.Drawing.Color.WhiteSmoke;
        this.panelMain.SetBorderStyle(System.Windows.Forms.ButtonBorderStyle.None);
        this.panelMain.Controls.Add(this.cbCaseSensitive);
        this.panelMain.Controls.Add(this.cbOmitHeaderRow);
        this.panelMain.Controls.Add(this.lbApplySettings);
        this.panelMain.Controls.Add(this.buttonCancel);
        this.panelMain.Controls.Add(this.buttonOK);
        this.panelMain.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelMain.Location = new System.Drawing.Point(0, 314);
        this.panelMain.Name = "panelMain";
        this.panelMain.SetGradientEnd(System.Drawing.Color.Gainsboro);
        this.panelMain.Size = new System.Drawing.Size(500, 47);
        this.panelMain.TabIndex = 19;
        // 
        // cbCaseSensitive
        // 
        this.cbCaseSensitive.AutoSize = true;
        this.cbCaseSensitive.BackColor = System.Drawing.Color.Transparent;
        this.cbCaseSensitive.Location = new System.Drawing.Point(153, 16);
        this.cbCaseSensitive.Name = "cbCaseSensitive";
        this.cbCaseSensitive.Size = new System.Drawing.Size(94, 17);
        this.cbCaseSensitive.TabIndex = 1;
        this.cbCaseSensitive.Text = "Case Sensitive";
        this.cbCaseSensitive.UseVisualStyleBackColor = false;
        // 
        // cbOmitHeaderRow
        // 
        this.cbOmitHeaderRow.AutoSize = true;
        this.cbOmitHeaderRow.BackColor = System.Drawing.Color.Transparent;
        this.cbOmitHeaderRow.Location = new System.Drawing.Point(12, 16);
        this.cbOmitHeaderRow.Name = "cbOmitHeaderRow";
        this.cbOmitHeaderRow.Size = new System.Drawing.Size(123, 17);
        this.cbOmitHeaderRow.TabIndex = 0;
        this.cbOmitHeaderRow.Text = "Omit the header row ";
        this.cbOmitHeaderRow.UseVisualStyleBackColor = false;
        // 
        // lbApplySettings
        // 
        this.lbApplySettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lbApplySettings.AutoSize = true;
        this.lbApplySettings.BackColor = System.Drawing.Color.LightGoldenrodYellow;
        this.lbApplySettings.Location = new System.Drawing.Point(4, 31);
        this.lbApplySettings.Name = "lbApplySettings";
        this.lbApplySettings.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.lbApplySettings.Size = new System.Drawing.Size(0, 13);
        this.lbApplySettings.TabIndex = 4;
        this.lbApplySettings.Visible = false;
        // The label shows itself whenever its text becomes non-empty and hides when the text is
        // cleared. A click hides it until the text changes again.
        this.lbApplySettings.TextChanged += delegate {
        this.lbApplySettings.Visible = !string.IsNullOrEmpty(this.lbApplySettings.Text);
        };
        this.lbApplySettings.Click += delegate(object sender, EventArgs e) {
        lbApplySettings.Visible = false;
        };
        // 
        // panelEditControls
        // 
        this.panelEditControls.SetBorderStyle(System.Windows.Forms.ButtonBorderStyle.None);
        this.panelEditControls.Controls.Add(this.btAddSort);
        this.panelEditControls.Controls.Add(this.labelInfoSorts);
        this.panelEditControls.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelEditControls.Location = new System.Drawing.Point(0, 0);
        this.panelEditControls.Name = "panelEditControls";
        this.panelEditControls.SetGradientEnd(System.Drawing.SystemColors.Control);
        this.panelEditControls.Size = new System.Drawing.Size(500, 54);
        this.panelEditControls.TabIndex = 17;
        // 
        // btAddSort
        // 
        this.btAddSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btAddSort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imagePanelSorts.BackgroundImage")));
        this.btAddSort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btAddSort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
        this.btAddSort.ForeColor = System.Drawing.Color.GhostWhite;
        this.btAddSort.Image = ImageResources.GetBitmap16();
        this.btAddSort.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.btAddSort.Location = new System.Drawing.Point(402, 12);
        this.btAddSort.Name = "btAddSort";
        this.btAddSort.Size = new System.Drawing.Size(86, 26);
        this.btAddSort.TabIndex = 0;
        this.btAddSort.Text = "Add sort";
        this.btAddSort.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btAddSort.UseVisualStyleBackColor = true;
        // Builds a path from the site URL and a table string and opens it through
        // IOUtils.OpenWithShell. It then puts another composed string into lbApplySettings, which
        // the TextChanged handler makes visible.
        this.btAddSort.Click += delegate(object sender, EventArgs e) {
            string path = AppInfo.GetSiteUrl() + StringTable.fb(1693664513);
            IOUtils.OpenWithShell(path);
            path = StringTable.fb(1693657431) + AppInfo.GetSiteUrl() + StringTable.fb(1693664543);
            this.lbApplySettings.Text = path;
        };
        // 
        // labelInfoSorts
        // 
        this.labelInfoSorts.BackColor = System.Drawing.Color.LightGoldenrodYellow;
        this.labelInfoSorts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.labelInfoSorts.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelInfoSorts.Location = new System.Drawing.Point(0, 0);
        this.labelInfoSorts.Name = "labelInfoSorts";
        this.labelInfoSorts.Padding = new System.Windows.Forms.Padding(6, 4, 95, 3);
        this.labelInfoSorts.Size = new System.Drawing.Size(500, 54);
        this.labelInfoSorts.TabIndex = 1;
        this.labelInfoSorts.Text = "When sorting list by multiple terms (i.e. columns), all the terms will apply to th" +
            "e sorting. To remove a sort, don\'t drag it out of the list, simply click the x."
            ;
        // 
        // SortOrderDialog
        // 
        this.AcceptButton = this.buttonOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoScroll = true;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(500, 361);
        // Docked controls are laid out in reverse order of adding. The Fill panel, added first,
        // therefore takes the space left after the bottom and two top panels.
        this.Controls.Add(this.panelSortedColumns);
        this.Controls.Add(this.panelApplySettings);
        this.Controls.Add(this.panelMain);
        this.Controls.Add(this.panelEditControls);
        this.Name = "NimbleSortForm";
        this.Text = "Text Sort";
        this.Load += delegate {

            // Without existing sorts, the whole top panel is hidden, not just the add button that
            // ConfigureSortForm hides.
            if (!this.sortsExist) panelEditControls.Visible = false;
            // Ensures ConfigureSortForm and buttonOK_Click have a settings object even when the
            // parameterless constructor was used.
            if (this.GetSettings() == null) SetSortSettings(new SortSettings());
            // A null or empty list is replaced by one ascending text sort on column 0, so the
            // dialog opens with at least one row.
            if (this.GetSettings().SortItems == null || this.GetSettings().SortItems.Count == 0)
            {
                this.GetSettings().SortItems = new List<SortItem>();
                this.GetSettings().SortItems.Add(new SortItem()
                                                {index = 0,
                                                    ColIndex = 0, Descending = false, SortAs = SortAs.Text
                                                });
            }
            else
            {
                foreach (SortItem s in this.GetSettings().SortItems)
                {
                    // Column indexes past the end are clamped to the last column. With three
                    // names, a ColIndex of 5 becomes 2. With no names, the bound is -1.
                    if (s.ColIndex > this.columnNames.Length - 1)
                        s.ColIndex = this.columnNames.Length - 1;
                }
            }
            // Runs only after settings and items are guaranteed to be present, because it reads
            // both.
            this.ConfigureSortForm();
            // Puts initial focus on OK instead of the first row.
            this.ActiveControl = this.buttonOK;
        };
        this.panelApplySettings.ResumeLayout(false);
        this.panelApplySettings.PerformLayout();
        this.panelMain.ResumeLayout(false);
        this.panelMain.PerformLayout();
        this.panelEditControls.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion
}

/// <summary>Holds the parsed command-line options and the state of the current command.</summary>
public sealed class CommandContext
{
    /// <summary>
    /// Set and read only through the get/set pair below. Nothing in this class interprets it.
    /// </summary>
    private OptionSpec commandTarget;
    private string commandName;
    /// <summary>
    /// Holds 0 until SetExitCode is called.
    /// </summary>
    private int exitCode;
    private Mono.Options.OptionSet optionSet;
    /// <summary>
    /// Created once in the constructor. No member of this class reassigns it, so GetValues returns
    /// the same instance for the context's lifetime.
    /// </summary>
    private SchemaList values;

    /// <summary>Prepares a new instance of the <see cref="CommandContext"/> class.</summary>
    /// <param name="optionSet">The option set.</param>
    public CommandContext(Mono.Options.OptionSet optionSet)
    {
        // Stored as given without a null check. GetOptionSet returns this same reference.
        this.optionSet = optionSet;
        // The value list is given this context while the constructor is still running, so
        // commandTarget, commandName and exitCode still hold their defaults at that point.
        this.values = new SchemaList(this);
    }

    /// <summary>Gets the command target.</summary>
    public OptionSpec GetCommandTarget()
    {
        return this.commandTarget;
    }

    /// <summary>Sets the command target.</summary>
    /// <param name="value">The command target.</param>
    public void SetCommandTarget(OptionSpec value)
    {
        this.commandTarget = value;
    }

    /// <summary>Gets the command name.</summary>
    public string GetCommandName()
    {
        return this.commandName;
    }

    /// <summary>Sets the command name.</summary>
    /// <param name="value">The command name.</param>
    public void SetCommandName(string value)
    {
        this.commandName = value;
    }

    /// <summary>Gets the exit code.</summary>
    public int GetExitCode()
    {
        return this.exitCode;
    }

    /// <summary>Sets the exit code.</summary>
    /// <param name="value">The exit code.</param>
    public void SetExitCode(int value)
    {
        this.exitCode = value;
    }

    /// <summary>Gets the option set.</summary>
    public Mono.Options.OptionSet GetOptionSet()
    {
        return this.optionSet;
    }

    /// <summary>Gets the values gathered for the current option.</summary>
    public SchemaList GetValues()
    {
        return this.values;
    }
}
