using System;
using Nimble.Model;
using System.Windows.Forms;
using System.Drawing;
using Nimble.Utils;

namespace Nimble.Snippets
{
    /// <summary>
    /// Represents a single control within the Sort Order tool control. This
    /// control can be used to edit a single SortItem object, which represents 
    /// an individual sorting term within a group of terms.
    /// </summary>
    public partial class SortOrderItem : UserControl
    {
        #region Private fields
        SortSettings sortSettings;
        string[] columnHeadings;
        bool reorderMode;
        bool sorting;
        Style style;
        Icon closeIcon;
        SortItem sortItem;
        bool smartSetSortItem; // used for initialization
        #endregion

        #region Constructors
        public SortOrderItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This constructor takes the supporting SortItem object, the close icon,
        /// the SortSettings and the column headings offered for sorting.
        /// </summary>
        public SortOrderItem(SortItem sortItem, Icon icon, SortSettings sortSettings, string[] columnHeadings)
            : this() // chain to default constructor
        {
            // The item and the headings are only stored here. The editors are filled when Load
            // runs.
            setSortItem(sortItem);
            this.closeIcon = icon;
            this.sortSettings = sortSettings;
            setColumnHeadings(columnHeadings);
        }
        #endregion

        #region private Properties
        
        string[] _ColumnHeadings
        {
            get { return columnHeadings; }
        }

        void setColumnHeadings(string[] value)
        {
            columnHeadings = value;
        }

        void setSortItem(SortItem value)
        {
            sortItem = value;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Turning reorder mode on shows the close button and the drag cursor, and disables the
        /// three editors so a drag cannot change a value. Setting the current value again does
        /// nothing.
        /// </summary>
        public bool ReorderMode
        {
            get { return reorderMode; }
            set
            {
                if(reorderMode == value) return;

                reorderMode = value;
                tool_tip.SetToolTip(panel, value ? Resources.DragToReorder : null);
                closePicture.Visible = value;
                panel.Cursor = value ? Cursors.SizeNS : Cursors.Default;
                closePicture.Cursor = Cursors.Default;
                sortAsDropDownList.Enabled = !value;
                columnDropDownList.Enabled = !value;
                descendingCheckBox.Enabled = !value;
            }
        }

        /// <summary>
        /// Called by the parent form to signal if this row should be highlighted as the 
        /// group's first sort. This is mainly to visually differentiate between that the
        /// user can see where their significant terms begin and end.
        /// </summary>
        public bool IsFirstSortTerm
        {
            set
            {
                significantLabel.Text = value ?
                      Resources.FirstAndUsedBySorter
                    : Resources.IgnoredBySorter;
            }
            get { return false;  }
        }

        /// <summary>
        /// Gets or sets whether the user is currently sorting.
        /// </summary>
        public bool Sorting
        {
            get { return sorting; }
            set { sorting = value; }
        }

        /// <summary>
        /// Gets or sets the style, normal, or dropping
        /// </summary>
        public Style Style
        {
            get { return style; }
            set
            {
                if(style == value) return;

                style = value;
                // Dragged and DragOver need different borders so the moving row and the drop
                // target can be told apart.
                switch(value)
                {
                    case Style.Dragged:
                        BorderStyle = BorderStyle.FixedSingle;
                        break;
                    case Style.Normal:
                        // normal
                        BorderStyle = BorderStyle.None;
                        break;
                    case Style.DragOver:
                        BorderStyle = BorderStyle.Fixed3D;
                        // Forces a repaint so OnPaint draws the red drop-target border right away.
                        Invalidate();
                        break;
                }
            }
        }

        /// <summary>
        /// Called when the control is modified, this is mostly used by the parent to
        /// update the sort preview after the user makes changes.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Called when the close button is clicked.
        /// </summary>
        public event EventHandler Deleted;

        /// <summary>
        /// Gets the supporting SortItem object.
        /// </summary>
        public SortItem SortItem
        {
            get { return sortItem; }
        }
        #endregion

        #region Methods        
        /// <summary>
        /// Handles painting our highlight if we're the drag target
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The red border is drawn after the base paint so the panel background does not cover
            // it.
            if(Style == Style.DragOver)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Red, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Changed is not raised in reorder mode, so the parent does not rebuild its preview while
        /// rows are being dragged.
        /// </summary>
        void onChanged()
        {
            if (reorderMode)
                return;

            if (Changed != null)
                Changed(this, new EventArgs());
        }

        void onDeleted()
        {
            if (Deleted != null)
                Deleted(this, new EventArgs());
        }

        /// <summary>
        /// Copies the SortItem into the editors. It runs from Load, after the column headings have
        /// filled the column list, so ColIndex can be used as an index into that list. With no
        /// SortItem it leaves the editors as they are.
        /// </summary>
        void updateUIFromSortItem()
        {
            if (sortItem == null) return;
            // Every assignment below raises SelectedIndexChanged or CheckedChanged, which calls
            // updateDataModel. The flag makes that method return, so the half-set editors are not
            // written back over the item, and Changed is not raised during setup. The flag must be
            // set before the first assignment and cleared only after the last one.
            smartSetSortItem = true;
            columnDropDownList.SelectedIndex = sortItem.ColIndex;
            sortAsDropDownList.SelectedIndex = (int)sortItem.SortAs;
            descendingCheckBox.Checked = sortItem.Descending;
            smartSetSortItem = false;
        }

        /// <summary>
        /// Child controls cover the row, so their mouse-down is passed on as the row's own. This
        /// lets the parent start a drag from anywhere on the row.
        /// </summary>
        void onOptionsRowMouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }
        #endregion
    }    
}
