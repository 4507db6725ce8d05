using System;
using System.Collections.Generic;
using Nimble.Model;
using System.Windows.Forms;
using System.Drawing;
using Nimble.Utils;

namespace Nimble.Snippets
{
    public partial class SortOrderItem : UserControl
    {     

        void onOptionsRowDragDrop(object sender, DragEventArgs e)
        {
            OnDragDrop(e);
        }

        void onOptionsRowDragEnter(object sender, DragEventArgs e)
        {
            OnDragEnter(e);
        }

        void onOptionsRowDragLeave(object sender, EventArgs e)
        {
            OnDragLeave(e);
        }

        void onOptionsRowDragOver(object sender, DragEventArgs e)
        {
            OnDragOver(e);
        }

        void onCloseClicked(object sender, EventArgs e)
        {
            onDeleted();
        }

        void updateDataModel()
        {
            if(smartSetSortItem)
                return;

            SortItem.ColIndex = columnDropDownList.SelectedIndex;
            SortItem.SortAs = (SortAs)Enum.Parse(typeof(SortAs), sortAsDropDownList.Text ?? "1");
            SortItem.Descending = descendingCheckBox.Checked;
            onChanged();
        }

        void onValueChanged(object sender, EventArgs e)
        {
            updateDataModel();
        }

        void onCheckedChanged(object sender, EventArgs e)
        {
            updateDataModel();
        }

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sortColumnsLabel = new System.Windows.Forms.Label();
            this.panel = new GradientPanel();
            this.closePicture = new System.Windows.Forms.PictureBox();
            this.sortAsDropDownList = new System.Windows.Forms.ComboBox();
            this.inLabel = new System.Windows.Forms.Label();
            this.significantLabel = new System.Windows.Forms.Label();
            this.descendingCheckBox = new System.Windows.Forms.CheckBox();
            this.columnDropDownList = new System.Windows.Forms.ComboBox();
            this.tool_tip = new System.Windows.Forms.ToolTip(this.components);
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.closePicture)).BeginInit();
            this.SuspendLayout();
            //
            // sortColumnsLabel
            //
            this.sortColumnsLabel.AutoSize = true;
            this.sortColumnsLabel.BackColor = System.Drawing.Color.Transparent;
            this.sortColumnsLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sortColumnsLabel.Location = new System.Drawing.Point(3, 4);
            this.sortColumnsLabel.Name = "sortColumnsLabel";
            this.sortColumnsLabel.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.sortColumnsLabel.Size = new System.Drawing.Size(86, 13);
            this.sortColumnsLabel.TabIndex = 0;
            this.sortColumnsLabel.Text = "Sort \"Last Name\"";
            //
            // panel
            //
            this.panel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel.SetBorderStyle(System.Windows.Forms.ButtonBorderStyle.None);
            this.panel.Controls.Add(this.closePicture);
            this.panel.Controls.Add(this.sortAsDropDownList);
            this.panel.Controls.Add(this.inLabel);
            this.panel.Controls.Add(this.significantLabel);
            this.panel.Controls.Add(this.descendingCheckBox);
            this.panel.Controls.Add(this.columnDropDownList);
            this.panel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.SetGradientEnd(System.Drawing.SystemColors.Control);
            this.panel.Size = new System.Drawing.Size(395, 41);
            this.panel.TabIndex = 4;
            this.panel.DragDrop += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragDrop);
            this.panel.DragEnter += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragEnter);
            this.panel.DragOver += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragOver);
            this.panel.DragLeave += new System.EventHandler(this.onOptionsRowDragLeave);
            this.panel.MouseDown += new MouseEventHandler(this.onOptionsRowMouseDown);
            //
            // closePicture
            //
            this.closePicture.BackColor = System.Drawing.Color.Transparent;
            this.closePicture.Dock = System.Windows.Forms.DockStyle.Right;
            this.closePicture.Image = ImageResources.GetBitmap04();
            this.closePicture.Location = new System.Drawing.Point(379, 0);
            this.closePicture.Name = "closePicture";
            this.closePicture.Size = new System.Drawing.Size(16, 41);
            this.closePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.closePicture.TabIndex = 2;
            this.closePicture.TabStop = false;
            this.closePicture.Visible = false;
            this.closePicture.Click += new System.EventHandler(this.onCloseClicked);
            //
            // sortAsDropDownList
            //
            this.sortAsDropDownList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sortAsDropDownList.FormattingEnabled = true;
            this.sortAsDropDownList.Items.AddRange(Enum.GetNames(typeof(SortAs)));
            this.sortAsDropDownList.Location = new System.Drawing.Point(210, 10);
            this.sortAsDropDownList.Name = "sortAsDropDownList";
            this.sortAsDropDownList.Size = new System.Drawing.Size(73, 21);
            this.sortAsDropDownList.TabIndex = 7;
            this.sortAsDropDownList.SelectedIndexChanged += new System.EventHandler(this.onValueChanged);
            this.sortAsDropDownList.DragDrop += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragDrop);
            this.sortAsDropDownList.DragEnter += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragEnter);
            this.sortAsDropDownList.DragOver += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragOver);
            this.sortAsDropDownList.DragLeave += new System.EventHandler(this.onOptionsRowDragLeave);
            this.sortAsDropDownList.MouseDown += new MouseEventHandler(this.onOptionsRowMouseDown);
            //
            // inLabel
            //
            this.inLabel.AutoSize = true;
            this.inLabel.BackColor = System.Drawing.Color.Transparent;
            this.inLabel.Location = new System.Drawing.Point(189, 14);
            this.inLabel.Name = "inLabel";
            this.inLabel.Size = new System.Drawing.Size(18, 13);
            this.inLabel.TabIndex = 6;
            this.inLabel.Text = "in";
            this.inLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragDrop);
            this.inLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragEnter);
            this.inLabel.DragOver += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragOver);
            this.inLabel.DragLeave += new System.EventHandler(this.onOptionsRowDragLeave);
            this.inLabel.MouseDown += new MouseEventHandler(this.onOptionsRowMouseDown);
            //
            // significantLabel
            //
            this.significantLabel.AutoSize = true;
            this.significantLabel.BackColor = System.Drawing.Color.Transparent;
            this.significantLabel.Location = new System.Drawing.Point(13, 14);
            this.significantLabel.Name = "significantLabel";
            this.significantLabel.Size = new System.Drawing.Size(40, 13);
            this.significantLabel.TabIndex = 5;
            this.significantLabel.Text = "Ignored";
            this.significantLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragDrop);
            this.significantLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragEnter);
            this.significantLabel.DragOver += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragOver);
            this.significantLabel.DragLeave += new System.EventHandler(this.onOptionsRowDragLeave);
            this.significantLabel.MouseDown += new MouseEventHandler(this.onOptionsRowMouseDown);
            //
            // descendingCheckBox
            //
            this.descendingCheckBox.AutoSize = true;
            this.descendingCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.descendingCheckBox.Location = new System.Drawing.Point(293, 14);
            this.descendingCheckBox.Name = "descendingCheckBox";
            this.descendingCheckBox.Size = new System.Drawing.Size(83, 17);
            this.descendingCheckBox.TabIndex = 4;
            this.descendingCheckBox.Text = "Descending";
            this.descendingCheckBox.UseVisualStyleBackColor = false;
            this.descendingCheckBox.CheckedChanged += new System.EventHandler(this.onCheckedChanged);
            this.descendingCheckBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragDrop);
            this.descendingCheckBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragEnter);
            this.descendingCheckBox.DragOver += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragOver);
            this.descendingCheckBox.DragLeave += new System.EventHandler(this.onOptionsRowDragLeave);
            this.descendingCheckBox.MouseDown += new MouseEventHandler(this.onOptionsRowMouseDown);
            //
            // columnDropDownList
            //
            this.columnDropDownList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.columnDropDownList.FormattingEnabled = true;
            this.columnDropDownList.Location = new System.Drawing.Point(65, 10);
            this.columnDropDownList.Name = "columnDropDownList";
            this.columnDropDownList.Size = new System.Drawing.Size(121, 21);
            this.columnDropDownList.TabIndex = 3;
            this.columnDropDownList.SelectedIndexChanged += (s,e) => this.updateDataModel();
            this.columnDropDownList.DragDrop += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragDrop);
            this.columnDropDownList.DragEnter += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragEnter);
            this.columnDropDownList.DragOver += new System.Windows.Forms.DragEventHandler(this.onOptionsRowDragOver);
            this.columnDropDownList.DragLeave += new System.EventHandler(this.onOptionsRowDragLeave);
            this.columnDropDownList.MouseDown += new MouseEventHandler(this.onOptionsRowMouseDown);
            //
            // SortOrderItem
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Name = "SortOrderItem";
            this.Size = new System.Drawing.Size(395, 41);
            this.Load += (s, e) => {
                foreach(var label in _ColumnHeadings)
                    columnDropDownList.Items.Add(label);
                updateUIFromSortItem(); };
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.closePicture)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        System.ComponentModel.IContainer components;
        GradientPanel panel;
        Label sortColumnsLabel;
        PictureBox closePicture;
        ComboBox sortAsDropDownList;
        Label inLabel, significantLabel;
        CheckBox descendingCheckBox;
        ComboBox columnDropDownList;
        ToolTip tool_tip;
    }
}
