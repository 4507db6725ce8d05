/*
 * A dialog for editing a list of Tool objects. On load, the Tools list fills a list box, and
 * selecting an entry copies its fields into the edit controls. Each field change event writes the
 * controls back into the selected Tool through UpdateToolDetails and raises the toolSetChanged
 * flag. The selectedToolChanging flag stops that write-back while fields are being loaded. OK
 * rebuilds Tools from the list box order. Any other user close with pending changes asks before
 * discarding. A context menu built from Snippets inserts snippet text into whichever text box its
 * opening button points to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nimble.Utils;
using Nimble.Model;

public sealed class ToolsForm : Form
{
    /// <summary>
    /// Supplied by the caller. Load replaces null with an empty list, and OK replaces it with a new
    /// list in list box order.
    /// </summary>
    public List<Tool> Tools;

    /// <summary>
    /// Each entry becomes one context menu item. It must be non-null by the time the form loads,
    /// because the menu is built by iterating it.
    /// </summary>
    public List<MessageBuilder> Snippets;

    private Settings _Settings;

	/// <summary>
	/// True only while LoadToolDetails fills the controls, so the change events raised by those
	/// assignments do not write back into the tool.
	/// </summary>
	private bool selectedToolChanging;

	/// <summary>
	/// Raised by edits, add, remove and move. Read by HasChanges for the discard prompt, and
	/// cleared by OK before closing.
	/// </summary>
	private bool toolSetChanged;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel toolTabPage;
    private System.Windows.Forms.CheckBox showInToolbarCheckBox;
    private System.Windows.Forms.CheckBox enableToolCheckBox;
    private System.Windows.Forms.Button toolInitialDirectoryMenuButton;
    private System.Windows.Forms.Button toolArgumentsMenuButton;
    private System.Windows.Forms.ContextMenuStrip toolsContextMenu;
    private System.Windows.Forms.Button browseToolButton;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Button toolCancelButton;
    private System.Windows.Forms.Button toolOkButton;
    private System.Windows.Forms.TextBox toolInitialDirectoryTextBox;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.TextBox toolArgumentsTextBox;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.TextBox toolExecutableTextBox;
    private System.Windows.Forms.Label label30;
    private System.Windows.Forms.TextBox toolTitleTextBox;
    private System.Windows.Forms.Label label31;
    private System.Windows.Forms.Button toolDownButton;
    private System.Windows.Forms.Button toolUpButton;
    private System.Windows.Forms.Button toolRemoveButton;
    private System.Windows.Forms.Button toolAddButton;
    private System.Windows.Forms.ListBox toolsListBox;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button topBrowseToolButton;
    private System.Windows.Forms.Label label3;

	/// <summary>
	/// The tool settings form constructor.
	/// </summary>
    /// <param name="settings"></param>
    /// <param name="tools"></param>
    /// <param name="snippets"></param>
    public ToolsForm(Settings settings, List<Tool> tools, List<MessageBuilder> snippets)
    {
        InitializeComponent();

        SetSettings(settings);
        this.Tools = tools;
        this.Snippets = snippets;
    }

    /// <summary>
    /// Gets the <see cref="Settings"/>.
    /// </summary>
    public Settings GetSettings()
    {
        return _Settings;
    }

    private void SetSettings(Settings settings)
    {
        _Settings = settings;
    }

    /// <summary>
    /// Create the tools context menu to use the tool variables.
    /// </summary>
    private void LoadToolFieldsContextMenu()
	{
		foreach (var variable in Snippets)
		{
            // The item shows BuildMessage. On click, the handler follows the menu's Tag to the
            // button that opened it, then that button's Tag to its TextBox. It replaces the text
            // box selection, or inserts at the caret when nothing is selected, with FormatName.
            var item = new ToolStripMenuItem(variable.BuildMessage(),
				null,
				new EventHandler((object sender, EventArgs e) =>
				{
					var tb = ((toolsContextMenu.Tag as Control).Tag as TextBox);
					tb.SelectedText = ((sender as ToolStripMenuItem).Tag as MessageBuilder).FormatName();
				})
			);
			// The shared handler reads the snippet back from the clicked item's Tag.
			item.Tag = variable;

			toolsContextMenu.Items.Add(item);
		}
	}

	/// <summary>
	/// Load up the tool details into to the form controls.
	/// </summary>
	/// <param name="tool"></param>
    private void LoadToolDetails(Tool tool)
    {
        if (tool == null)
        {
            return;
        }

        // Set before any assignment, since each one raises TextChanged or CheckedChanged, which
        // would call UpdateToolDetails mid-load.
        selectedToolChanging = true;

        // Fill tool details
        if (toolTitleTextBox.Text != tool.Title)
        {
            // Assigning only when the value differs avoids raising change events for fields that
            // already match.
            toolTitleTextBox.Text = tool.Title;
        }

        if (toolExecutableTextBox.Text != tool.Executable)
        {
            toolExecutableTextBox.Text = tool.Executable;
        }

        if (toolArgumentsTextBox.Text != tool.Arguments)
        {
            toolArgumentsTextBox.Text = tool.Arguments;
        }

        if (toolInitialDirectoryTextBox.Text != tool.InitialDirectory)
        {
            toolInitialDirectoryTextBox.Text = tool.InitialDirectory;
        }

        if (enableToolCheckBox.Checked != tool.Enabled)
        {
            enableToolCheckBox.Checked = tool.Enabled;
        }

        if (showInToolbarCheckBox.Checked != tool.ShowInToolbar)
        {
            showInToolbarCheckBox.Checked = tool.ShowInToolbar;
        }

        selectedToolChanging = false;
    }

	/// <summary>
	/// Update the tool details from the controls depending on the details of what is currently selected.
	/// </summary>
	/// <param name="selectedTool"></param>
    private void UpdateToolDetails(Tool selectedTool)
    {
        // Covers the case of no selection, such as an empty list.
        if (selectedTool == null)
        {
            return;
        }

        // Change events caused by LoadToolDetails stop here.
        if (selectedToolChanging)
        {
            return;
        }

        // All six fields are compared on every call, so one changed control syncs the whole
        // selected tool from the form.
        if (selectedTool.Title != toolTitleTextBox.Text)
        {
            selectedTool.Title = toolTitleTextBox.Text;
        }
        if (selectedTool.Executable != toolExecutableTextBox.Text)
        {
            selectedTool.Executable = toolExecutableTextBox.Text;
        }
        if (selectedTool.Arguments != toolArgumentsTextBox.Text)
        {
            selectedTool.Arguments = toolArgumentsTextBox.Text;
        }
        if (selectedTool.InitialDirectory != toolInitialDirectoryTextBox.Text)
        {
            selectedTool.InitialDirectory = toolInitialDirectoryTextBox.Text;
        }
        if (selectedTool.Enabled != enableToolCheckBox.Checked)
        {
            selectedTool.Enabled = enableToolCheckBox.Checked;
        }
		if (selectedTool.ShowInToolbar != showInToolbarCheckBox.Checked)
		{
			selectedTool.ShowInToolbar = showInToolbarCheckBox.Checked;
		}

		// Set whenever the guards are passed, whether or not any field actually differed.
		toolSetChanged = true;

        // Re-inserting the item makes the list box redraw its Title, because it does not watch
        // property changes.
        RefreshItem(toolsListBox, selectedTool);
    }

    private void toolTitleTextBox_TextChanged(object sender, EventArgs e)
    {
        // Every field handler reads the current selection; with none, UpdateToolDetails returns at
        // once.
        var selectedTool = toolsListBox.SelectedItem as Tool;
        UpdateToolDetails(selectedTool);
    }

    private void toolExecutableTextBox_TextChanged(object sender, EventArgs e)
    {
        var selectedTool = toolsListBox.SelectedItem as Tool;

        UpdateToolDetails(selectedTool);
    }

    private void toolArgumentsTextBox_TextChanged(object sender, EventArgs e)
    {
        var selectedTool = toolsListBox.SelectedItem as Tool;

        UpdateToolDetails(selectedTool);
    }

    private void toolInitialDirectoryTextBox_TextChanged(object sender, EventArgs e)
    {
        var selectedTool = toolsListBox.SelectedItem as Tool;

        UpdateToolDetails(selectedTool);
    }

    private void enableToolCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        var selectedTool = toolsListBox.SelectedItem as Tool;

        UpdateToolDetails(selectedTool);
    }

    private void showInToolbarCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        var selectedTool = toolsListBox.SelectedItem as Tool;

        UpdateToolDetails(selectedTool);
    }

    private void toolMoveUpButton_Click(object sender, EventArgs e)
    {
        MoveSelected(-1);
    }

    private void toolMoveDownButton_Click(object sender, EventArgs e)
    {
        MoveSelected(1);
    }

    /// <summary>
    /// Refresh the display of an item in the list box, keeping the selection.
    /// </summary>
    /// <param name="listBox"></param>
    /// <param name="item"></param>
    private void RefreshItem(ListBox listBox, object item)
    {
        int index = listBox.Items.IndexOf(item);
        // Saved before ClearSelected so the same row can be reselected afterwards.
        int selectedIndex = listBox.SelectedIndex;
        listBox.BeginUpdate();
        try
        {
            listBox.ClearSelected();
            listBox.Items[index] = item;
            // Reselecting raises SelectedIndexChanged and reloads the fields, but they already
            // match the tool, so no values are reassigned.
            listBox.SelectedIndex = selectedIndex;
        }
        finally
        {
            // In finally so drawing resumes even if the replacement throws.
            listBox.EndUpdate();
        }
    }

    /// <summary>
    /// Move the selected tool by the given number of positions.
    /// </summary>
    /// <param name="offset"></param>
    public void MoveSelected(int offset)
    {
        // offset is signed, -1 for up and 1 for down. A move that would go past either end
        // is ignored, for example index 0 with -1.
        if (toolsListBox.SelectedItem == null || toolsListBox.SelectedIndex < 0)
        {
            return;
        }

        // With three tools and index 1 selected, offset 1 gives 2, which is valid. From index 2,
        // offset 1 gives 3, which equals Count, so the move is ignored.
        int i = toolsListBox.SelectedIndex + offset;
        if (i < 0 || i >= toolsListBox.Items.Count)
        {
            return;
        }

        toolsListBox.BeginUpdate();
        toolSetChanged = true;
        var tool = toolsListBox.SelectedItem;
        // For A,B,C with B at 1 moving down: removing B leaves A,C, and inserting at 2 gives
        // A,C,B.
        toolsListBox.Items.Remove(tool);
        toolsListBox.Items.Insert(i, tool);

        // Selection raises SelectedIndexChanged, which reloads the moved tool's fields.
        toolsListBox.SetSelected(i, true);
        toolsListBox.EndUpdate();
    }

    private void toolAddButton_Click(object sender, EventArgs e)
    {
        // The new tool is appended and selected, so its fields load into the controls ready for
        // editing.
        var tool = DefaultSettingsFactory.CreateDefaultTool();

        toolsListBox.BeginUpdate();
        toolsListBox.Items.Add(tool);
        toolsListBox.SetSelected(toolsListBox.Items.Count - 1, true);
        toolsListBox.EndUpdate();
        toolSetChanged = true;
    }

    private void ToolsForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Only user or unspecified close reasons are checked; closes from shutdown, owner or
        // application exit proceed without a prompt.
        if (e.CloseReason != CloseReason.UserClosing && e.CloseReason != CloseReason.None)
        {
            return;
        }
        // A Retry result keeps the form open.
        if (DialogResult == DialogResult.Retry)
        {
            e.Cancel = true;
        }
        else
        {
            if (!HasChanges())
            {
                return;
            }

            var result = MessageBox.Show("Close the dialog and discard changes?",
                Text + " ",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Asterisk
            );
            // Only Yes lets the close go ahead; No cancels it and keeps the edits.
            e.Cancel = (result != DialogResult.Yes);
        }
    }

    /// <summary>
    /// Gets whether the tool set has changed.
    /// </summary>
    public bool HasChanges()
    {
        return toolSetChanged;
    }

    /// <summary>
    /// Sets whether the tool set has changed.
    /// </summary>
    /// <param name="value"></param>
    public void SetModified(bool value)
    {
        toolSetChanged = value;
    }

    private void toolListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Null when nothing is selected, in which case the fields keep their current values.
        LoadToolDetails(toolsListBox.SelectedItem as Tool);
    }

    private void toolRemoveButton_Click(object sender, EventArgs e)
    {
        if (toolsListBox.SelectedItem == null || toolsListBox.SelectedIndex < 0)
        {
            return;
        }

        var tool = toolsListBox.SelectedItem;
        var idx = toolsListBox.SelectedIndex;

        SetModified(true);

        // After removal, idx points at the following item. For three items with index 2 removed,
        // Count is 2, so idx steps back to 1.
        toolsListBox.Items.Remove(tool);
        if (idx >= toolsListBox.Items.Count)
        {
            idx = toolsListBox.Items.Count - 1;
        }
        // Removing the only item leaves idx at -1, so a fresh Tool's values are loaded into the
        // fields instead of a selection.
        if (idx >= 0)
        {
            toolsListBox.SetSelected(idx, true);
        }
        else
        {
            LoadToolDetails(new Tool());
        }
        toolsListBox.Update();
    }

    private void toolMacrosButton_Click(object sender, EventArgs e)
    {
        var control = sender as Control;

        // The menu's Tag records which button opened it; each button's Tag holds its target
        // TextBox, which the menu items read to insert the token. Tag is set after Show, since
        // opening the menu sets Tag to its SourceControl, which Mono sets only for a right click.
        toolsContextMenu.Show(control, new System.Drawing.Point(control.Width, 0));
        toolsContextMenu.Tag = control;
    }

    private void browseToolButton_Click(object sender, EventArgs e)
    {
        var fileName = toolExecutableTextBox.Text;
        var mruHistory = new MRUHistory();
        // The current executable text is passed in as the history's last file name.
        mruHistory.LastFileName = fileName;

        var result = IOUtils.ShowOpenDialog(
            "Executable:",
            mruHistory,
            Text,
            out fileName,
			new[] { "Tools|*.exe;*.bat;*.cmd", "Applications|*.exe", "Batch files|*.bat;*.cmd", "All files|*.*" }
        );

        // A cancelled dialog leaves the text box unchanged.
        if (!result)
        {
            return;
        }

        // Setting Text raises TextChanged, which stores the path into the selected tool.
        toolExecutableTextBox.Text = fileName;
    }

    private void topBrowseToolButton_Click(object sender, EventArgs e)
    {
        IOUtils.OpenWithShell(AppInfo.GetSupportUrl());
    }

    private void toolOkButton_Click(object sender, EventArgs e)
    {
        // Built from the list box, so adds, removals and moves all appear in the result.
        Tools = new List<Tool>();
        foreach (var item in toolsListBox.Items)
        {
            Tools.Add(item as Tool);
        }
        // Clearing the flag before DialogResult is set lets FormClosing pass without the discard prompt.
        SetModified(false);
        DialogResult = DialogResult.OK;
        Close();
    }

    private void toolCancelButton_Click(object sender, EventArgs e)
    {
        // Goes through FormClosing, which asks before discarding when there are changes.
        Close();
    }

    private void ToolsForm_Load(object sender, EventArgs e)
    {
        // The header panel and its button stay visible only when the settings are locked.
        if (!GetSettings().IsLocked)
        {
            topBrowseToolButton.Visible = false;
            panel1.Visible = false;
        }

		// Links each menu button to the text box its snippets insert into, as the menu item
		// handler expects.
		toolArgumentsMenuButton.Tag = toolArgumentsTextBox;
		toolInitialDirectoryMenuButton.Tag = toolInitialDirectoryTextBox;
		// A right click opens the menu through the arguments button's ContextMenuStrip, which
		// records that button as the menu's SourceControl.
		toolsContextMenu.Opening += (s, ev) => toolsContextMenu.Tag = toolsContextMenu.SourceControl;

		if (Tools == null)
		{
			 Tools = new List<Tool>();
		}
		toolsListBox.Items.AddRange(Tools.ToArray());
        toolsListBox.DisplayMember = "Title";

        // Selecting the first entry raises SelectedIndexChanged, which fills the fields with that
        // tool.
        if (toolsListBox.Items.Count > 0)
        {
            toolsListBox.SetSelected(0, true);
        }

		// Built last; it needs Snippets to be set.
		this.LoadToolFieldsContextMenu();

	}

    /// <summary>
    /// components owns the context menu and tooltip, so they are disposed with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the layout and wires every handler. Both menu buttons share toolMacrosButton_Click,
    /// but only the arguments button carries toolsContextMenu as its ContextMenuStrip for right
    /// clicks.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolsForm));
        this.toolTabPage = new System.Windows.Forms.Panel();
        this.showInToolbarCheckBox = new System.Windows.Forms.CheckBox();
        this.enableToolCheckBox = new System.Windows.Forms.CheckBox();
        this.toolInitialDirectoryMenuButton = new System.Windows.Forms.Button();
        this.toolArgumentsMenuButton = new System.Windows.Forms.Button();
        this.toolsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.browseToolButton = new System.Windows.Forms.Button();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.toolCancelButton = new System.Windows.Forms.Button();
        this.toolOkButton = new System.Windows.Forms.Button();
        this.toolInitialDirectoryTextBox = new System.Windows.Forms.TextBox();
        this.label28 = new System.Windows.Forms.Label();
        this.toolArgumentsTextBox = new System.Windows.Forms.TextBox();
        this.label29 = new System.Windows.Forms.Label();
        this.toolExecutableTextBox = new System.Windows.Forms.TextBox();
        this.label30 = new System.Windows.Forms.Label();
        this.toolTitleTextBox = new System.Windows.Forms.TextBox();
        this.label31 = new System.Windows.Forms.Label();
        this.toolDownButton = new System.Windows.Forms.Button();
        this.toolUpButton = new System.Windows.Forms.Button();
        this.toolRemoveButton = new System.Windows.Forms.Button();
        this.toolAddButton = new System.Windows.Forms.Button();
        this.toolsListBox = new System.Windows.Forms.ListBox();
        this.label32 = new System.Windows.Forms.Label();
        this.panel1 = new System.Windows.Forms.Panel();
        this.topBrowseToolButton = new System.Windows.Forms.Button();
        this.label3 = new System.Windows.Forms.Label();
        this.toolTabPage.SuspendLayout();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // toolTabPage
        // 
        this.toolTabPage.Controls.Add(this.toolOkButton);
        this.toolTabPage.Controls.Add(this.label32);
        this.toolTabPage.Controls.Add(this.toolRemoveButton);
        this.toolTabPage.Controls.Add(this.toolDownButton);
        this.toolTabPage.Controls.Add(this.toolAddButton);
        this.toolTabPage.Controls.Add(this.label28);
        this.toolTabPage.Controls.Add(this.toolsListBox);
        this.toolTabPage.Controls.Add(this.toolUpButton);
        this.toolTabPage.Controls.Add(this.toolInitialDirectoryMenuButton);
        this.toolTabPage.Controls.Add(this.label29);
        this.toolTabPage.Controls.Add(this.enableToolCheckBox);
        this.toolTabPage.Controls.Add(this.label30);
        this.toolTabPage.Controls.Add(this.toolArgumentsMenuButton);
        this.toolTabPage.Controls.Add(this.label31);
        this.toolTabPage.Controls.Add(this.showInToolbarCheckBox);
        this.toolTabPage.Controls.Add(this.browseToolButton);
        this.toolTabPage.Controls.Add(this.toolCancelButton);
        this.toolTabPage.Controls.Add(this.toolInitialDirectoryTextBox);
        this.toolTabPage.Controls.Add(this.toolArgumentsTextBox);
        this.toolTabPage.Controls.Add(this.toolExecutableTextBox);
        this.toolTabPage.Controls.Add(this.toolTitleTextBox);
        this.toolTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
        this.toolTabPage.Location = new System.Drawing.Point(0, 54);
        this.toolTabPage.Name = "toolTabPage";
        this.toolTabPage.Size = new System.Drawing.Size(472, 360);
        this.toolTabPage.TabIndex = 21;
        // 
        // showInToolbarCheckBox
        // 
        this.showInToolbarCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.showInToolbarCheckBox.AutoSize = true;
        this.showInToolbarCheckBox.Location = new System.Drawing.Point(102, 331);
        this.showInToolbarCheckBox.Name = "showInToolbarCheckBox";
        this.showInToolbarCheckBox.Size = new System.Drawing.Size(103, 17);
        this.showInToolbarCheckBox.TabIndex = 41;
        this.showInToolbarCheckBox.Text = "Show in toolbar";
        this.showInToolbarCheckBox.UseVisualStyleBackColor = true;
        this.showInToolbarCheckBox.CheckedChanged += new System.EventHandler(this.showInToolbarCheckBox_CheckedChanged);
        // 
        // enableToolCheckBox
        // 
        this.enableToolCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.enableToolCheckBox.AutoSize = true;
        this.enableToolCheckBox.Location = new System.Drawing.Point(102, 308);
        this.enableToolCheckBox.Name = "enableToolCheckBox";
        this.enableToolCheckBox.Size = new System.Drawing.Size(65, 17);
        this.enableToolCheckBox.TabIndex = 40;
        this.enableToolCheckBox.Text = "Enabled";
        this.enableToolCheckBox.UseVisualStyleBackColor = true;
        this.enableToolCheckBox.CheckedChanged += new System.EventHandler(this.enableToolCheckBox_CheckedChanged);
        // 
        // toolInitialDirectoryMenuButton
        // 
        this.toolInitialDirectoryMenuButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.toolInitialDirectoryMenuButton.Font = new System.Drawing.Font("Wingdings 3", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.toolInitialDirectoryMenuButton.Location = new System.Drawing.Point(431, 282);
        this.toolInitialDirectoryMenuButton.Name = "toolInitialDirectoryMenuButton";
        this.toolInitialDirectoryMenuButton.Size = new System.Drawing.Size(25, 23);
        this.toolInitialDirectoryMenuButton.TabIndex = 39;
        this.toolInitialDirectoryMenuButton.Text = "u";
        this.toolInitialDirectoryMenuButton.UseVisualStyleBackColor = true;
        this.toolInitialDirectoryMenuButton.Click += new System.EventHandler(this.toolMacrosButton_Click);
        // 
        // toolArgumentsMenuButton
        // 
        this.toolArgumentsMenuButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.toolArgumentsMenuButton.ContextMenuStrip = this.toolsContextMenu;
        this.toolArgumentsMenuButton.Font = new System.Drawing.Font("Wingdings 3", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.toolArgumentsMenuButton.Location = new System.Drawing.Point(431, 255);
        this.toolArgumentsMenuButton.Name = "toolArgumentsMenuButton";
        this.toolArgumentsMenuButton.Size = new System.Drawing.Size(25, 23);
        this.toolArgumentsMenuButton.TabIndex = 36;
        this.toolArgumentsMenuButton.Text = "u";
        this.toolArgumentsMenuButton.UseVisualStyleBackColor = true;
        this.toolArgumentsMenuButton.Click += new System.EventHandler(this.toolMacrosButton_Click);
        // 
        // toolsContextMenu
        // 
        this.toolsContextMenu.Name = "toolsContextMenu";
        this.toolsContextMenu.Size = new System.Drawing.Size(61, 4);
        // 
        // browseToolButton
        // 
        this.browseToolButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.browseToolButton.Location = new System.Drawing.Point(431, 230);
        this.browseToolButton.Name = "browseToolButton";
        this.browseToolButton.Size = new System.Drawing.Size(25, 23);
        this.browseToolButton.TabIndex = 33;
        this.browseToolButton.Text = "...";
        this.browseToolButton.UseVisualStyleBackColor = true;
        this.browseToolButton.Click += new System.EventHandler(this.browseToolButton_Click);
        // 
        // toolCancelButton
        // 
        this.toolCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.toolCancelButton.Location = new System.Drawing.Point(381, 327);
        this.toolCancelButton.Name = "toolCancelButton";
        this.toolCancelButton.Size = new System.Drawing.Size(75, 23);
        this.toolCancelButton.TabIndex = 43;
        this.toolCancelButton.Text = "Cancel";
        this.toolCancelButton.UseVisualStyleBackColor = true;
        this.toolCancelButton.Click += new System.EventHandler(this.toolCancelButton_Click);
        // 
        // toolOkButton
        // 
        this.toolOkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.toolOkButton.Location = new System.Drawing.Point(300, 327);
        this.toolOkButton.Name = "toolOkButton";
        this.toolOkButton.Size = new System.Drawing.Size(75, 23);
        this.toolOkButton.TabIndex = 42;
        this.toolOkButton.Text = "OK";
        this.toolOkButton.UseVisualStyleBackColor = true;
        this.toolOkButton.Click += new System.EventHandler(this.toolOkButton_Click);
        // 
        // toolInitialDirectoryTextBox
        // 
        this.toolInitialDirectoryTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.toolInitialDirectoryTextBox.Location = new System.Drawing.Point(102, 282);
        this.toolInitialDirectoryTextBox.Name = "toolInitialDirectoryTextBox";
        this.toolInitialDirectoryTextBox.Size = new System.Drawing.Size(323, 20);
        this.toolInitialDirectoryTextBox.TabIndex = 38;
        this.toolInitialDirectoryTextBox.TextChanged += new System.EventHandler(this.toolInitialDirectoryTextBox_TextChanged);
        // 
        // label28
        // 
        this.label28.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label28.AutoSize = true;
        this.label28.Location = new System.Drawing.Point(15, 285);
        this.label28.Name = "label28";
        this.label28.Size = new System.Drawing.Size(76, 13);
        this.label28.TabIndex = 37;
        this.label28.Text = "Initial directory:";
        // 
        // toolArgumentsTextBox
        // 
        this.toolArgumentsTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.toolArgumentsTextBox.Location = new System.Drawing.Point(102, 256);
        this.toolArgumentsTextBox.Name = "toolArgumentsTextBox";
        this.toolArgumentsTextBox.Size = new System.Drawing.Size(323, 20);
        this.toolArgumentsTextBox.TabIndex = 35;
        this.toolArgumentsTextBox.TextChanged += new System.EventHandler(this.toolArgumentsTextBox_TextChanged);
        // 
        // label29
        // 
        this.label29.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label29.AutoSize = true;
        this.label29.Location = new System.Drawing.Point(15, 259);
        this.label29.Name = "label29";
        this.label29.Size = new System.Drawing.Size(57, 13);
        this.label29.TabIndex = 34;
        this.label29.Text = "Arguments:";
        // 
        // toolExecutableTextBox
        // 
        this.toolExecutableTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.toolExecutableTextBox.Location = new System.Drawing.Point(102, 230);
        this.toolExecutableTextBox.Name = "toolExecutableTextBox";
        this.toolExecutableTextBox.Size = new System.Drawing.Size(323, 20);
        this.toolExecutableTextBox.TabIndex = 32;
        this.toolExecutableTextBox.TextChanged += new System.EventHandler(this.toolExecutableTextBox_TextChanged);
        // 
        // label30
        // 
        this.label30.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label30.AutoSize = true;
        this.label30.Location = new System.Drawing.Point(15, 233);
        this.label30.Name = "label30";
        this.label30.Size = new System.Drawing.Size(60, 13);
        this.label30.TabIndex = 31;
        this.label30.Text = "Executable:";
        // 
        // toolTitleTextBox
        // 
        this.toolTitleTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.toolTitleTextBox.Location = new System.Drawing.Point(102, 204);
        this.toolTitleTextBox.Name = "toolTitleTextBox";
        this.toolTitleTextBox.Size = new System.Drawing.Size(354, 20);
        this.toolTitleTextBox.TabIndex = 30;
        this.toolTitleTextBox.TextChanged += new System.EventHandler(this.toolTitleTextBox_TextChanged);
        // 
        // label31
        // 
        this.label31.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label31.AutoSize = true;
        this.label31.Location = new System.Drawing.Point(15, 204);
        this.label31.Name = "label31";
        this.label31.Size = new System.Drawing.Size(27, 13);
        this.label31.TabIndex = 29;
        this.label31.Text = "Title";
        // 
        // toolDownButton
        // 
        this.toolDownButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.toolDownButton.Location = new System.Drawing.Point(387, 168);
        this.toolDownButton.Name = "toolDownButton";
        this.toolDownButton.Size = new System.Drawing.Size(75, 23);
        this.toolDownButton.TabIndex = 28;
        this.toolDownButton.Text = "Down";
        this.toolDownButton.UseVisualStyleBackColor = true;
        this.toolDownButton.Click += new System.EventHandler(this.toolMoveDownButton_Click);
        // 
        // toolUpButton
        // 
        this.toolUpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.toolUpButton.Location = new System.Drawing.Point(387, 139);
        this.toolUpButton.Name = "toolUpButton";
        this.toolUpButton.Size = new System.Drawing.Size(75, 23);
        this.toolUpButton.TabIndex = 27;
        this.toolUpButton.Text = "Up";
        this.toolUpButton.UseVisualStyleBackColor = true;
        this.toolUpButton.Click += new System.EventHandler(this.toolMoveUpButton_Click);
        // 
        // toolRemoveButton
        // 
        this.toolRemoveButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.toolRemoveButton.Location = new System.Drawing.Point(387, 56);
        this.toolRemoveButton.Name = "toolRemoveButton";
        this.toolRemoveButton.Size = new System.Drawing.Size(75, 23);
        this.toolRemoveButton.TabIndex = 26;
        this.toolRemoveButton.Text = "Remove";
        this.toolRemoveButton.UseVisualStyleBackColor = true;
        this.toolRemoveButton.Click += new System.EventHandler(this.toolRemoveButton_Click);
        // 
        // toolAddButton
        // 
        this.toolAddButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.toolAddButton.Location = new System.Drawing.Point(387, 27);
        this.toolAddButton.Name = "toolAddButton";
        this.toolAddButton.Size = new System.Drawing.Size(75, 23);
        this.toolAddButton.TabIndex = 25;
        this.toolAddButton.Text = "Add...";
        this.toolAddButton.UseVisualStyleBackColor = true;
        this.toolAddButton.Click += new System.EventHandler(this.toolAddButton_Click);
        // 
        // toolsListBox
        // 
        this.toolsListBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.toolsListBox.FormattingEnabled = true;
        this.toolsListBox.Location = new System.Drawing.Point(14, 27);
        this.toolsListBox.Name = "toolsListBox";
        this.toolsListBox.Size = new System.Drawing.Size(367, 160);
        this.toolsListBox.TabIndex = 24;
        this.toolsListBox.SelectedIndexChanged += new System.EventHandler(this.toolListBox_SelectedIndexChanged);
        // 
        // label32
        // 
        this.label32.AutoSize = true;
        this.label32.Location = new System.Drawing.Point(15, 11);
        this.label32.Name = "label32";
        this.label32.Size = new System.Drawing.Size(81, 13);
        this.label32.TabIndex = 23;
        this.label32.Text = "&Tool Configuration List";
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.topBrowseToolButton);
        this.panel1.Controls.Add(this.label3);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(472, 54);
        this.panel1.TabIndex = 23;
        // 
        // topBrowseToolButton
        // 
        this.topBrowseToolButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.topBrowseToolButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("topBrowseToolButton.BackgroundImage")));
        this.topBrowseToolButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.topBrowseToolButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        this.topBrowseToolButton.ForeColor = System.Drawing.Color.GhostWhite;
        this.topBrowseToolButton.Image = ImageResources.GetBitmap16();
        this.topBrowseToolButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.topBrowseToolButton.Location = new System.Drawing.Point(376, 12);
        this.topBrowseToolButton.Name = "topBrowseToolButton";
        this.topBrowseToolButton.Size = new System.Drawing.Size(86, 26);
        this.topBrowseToolButton.TabIndex = 8;
        this.topBrowseToolButton.Text = "Settings dir";
        this.topBrowseToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.topBrowseToolButton.UseVisualStyleBackColor = true;
        this.topBrowseToolButton.Click += new System.EventHandler(this.topBrowseToolButton_Click);
        // 
        // label3
        // 
        this.label3.BackColor = System.Drawing.Color.LightGoldenrodYellow;
        this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.label3.Location = new System.Drawing.Point(0, 0);
        this.label3.Name = "label3";
        this.label3.Padding = new System.Windows.Forms.Padding(6, 4, 95, 3);
        this.label3.Size = new System.Drawing.Size(472, 54);
        this.label3.TabIndex = 9;
        this.label3.Text = "Edit the properties of the tools that you can add to the user interface.";
        // 
        // AdministratorForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(472, 414);
        this.Controls.Add(this.toolTabPage);
        this.Controls.Add(this.panel1);
        this.Name = "AdministratorForm";
        this.Text = "Tool Settings";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ToolsForm_FormClosing);
        this.Load += new System.EventHandler(this.ToolsForm_Load);
        this.toolTabPage.ResumeLayout(false);
        this.toolTabPage.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
