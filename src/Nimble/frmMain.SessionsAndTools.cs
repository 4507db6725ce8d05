/*
 * Handles the main form's session and file commands, launches external tools, and builds the
 * comparison drop-down. A session is read from XML into the two editors, their titles and the
 * per-side delimiters, and saved through SaveNoun or PromptNounName with either the session or the
 * file history. Enabled tools from the settings become items in the Tools menu and the secondary
 * toolbar. Each item is tagged with its Tool so that the next rebuild can find and remove it.
 * RebuildComparisonMenu regenerates the comparison choices from the current column headers only
 * while comparisonMenuOutdated is set, and clears that flag when it finishes.
 */
using Nimble.Model;
using Nimble.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Nimble {
 public sealed partial class frmMain : Form {
  private void SaveSessionAs() {
   PromptNounName(Noun.Session, GetSettings().SessionHistory, GetSession().SessionName, new string[] { StringTable.fb(1693661244) });
  }

  /// <summary>
  /// A locked settings state stops the launch before anything runs and opens the activation dialog
  /// instead. Otherwise, toolVariables are substituted into the tool's arguments and initial
  /// directory before the process starts.
  /// </summary>
  private void LaunchTool(Nimble.Model.Tool tool) {
   if(GetSettings().IsLocked) {
    ShowActivationDialog(StringTable.fb(1693662496));
    return;
   }
   var arguments = TransformExtensions.ApplyAll(toolVariables, tool.Arguments);
   var workingDirectory = TransformExtensions.ApplyAll(toolVariables, tool.InitialDirectory);
   Logger.LogFormat(StringTable.fb(1693662469), new object[] { tool.Executable, arguments, workingDirectory });
   try {
    // Disposing the Process object only releases its handle, so the started tool keeps running
    // after the using block.
    using(System.Diagnostics.Process p = new System.Diagnostics.Process()) {
     p.StartInfo.FileName = tool.Executable;
     p.StartInfo.Arguments = arguments;
     p.StartInfo.WorkingDirectory = workingDirectory;
     p.Start();
    }
   } catch(Win32Exception ex) {
    Logger.LogErrorWithContext(ex, string.Format(StringTable.fb(1693662533), tool.Title));
    if(!Directory.Exists(Path.GetDirectoryName(tool.Executable))) {
     MessageBox.Show(string.Format(StringTable.fb(1693662387), Path.GetDirectoryName(tool.Executable)), StringTable.fb(1693662365), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    } else if(!File.Exists(tool.Executable)) {
     // When the executable is missing and the user agrees, an open dialog starts at the old path.
     // The chosen file replaces tool.Executable and the settings are saved at once. Cancelling
     // leaves the tool unchanged.
     if(MessageBox.Show(string.Format(StringTable.fb(1693662408), tool.Executable), StringTable.fb(1693662208), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
      MRUHistory history = new MRUHistory() {
       LastFileName = tool.Executable
      };
      string fileName;
      if(IOUtils.ShowOpenDialog(StringTable.fb(1693662313), history, Text, out fileName, new string[] { StringTable.fb(1693662330), StringTable.fb(1693647779), StringTable.fb(1693647805), StringTable.fb(1693647755) })) {
       tool.Executable = fileName;
       IOUtils.SaveSettings(GetSettings());
      }
     }
    } else if(!Directory.Exists(workingDirectory)) {
     MessageBox.Show(string.Format(StringTable.fb(1693647847), workingDirectory), StringTable.fb(1693647817), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    } else {
     MessageBox.Show(string.Format(StringTable.fb(1693647628), tool.Title, ex.Message), StringTable.fb(1693647737), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }
   }
  }

  private void OnLeftEditorKeyDown(object sender, KeyEventArgs e) {
   HandleSelectAllKey(leftTextBox, e);
  }

  private void OnRightEditorKeyDown(object sender, KeyEventArgs e) {
   HandleSelectAllKey(rightTextBox, e);
  }

  private void OnResultsKeyDown(object sender, KeyEventArgs e) {
   HandleSelectAllKey(resultTextBox, e);
  }

  /// <summary>
  /// Ctrl+A selects the whole box and marks the key handled, so the control's own handling does not
  /// run. Combinations that include Alt are ignored.
  /// </summary>
  private void HandleSelectAllKey(TextBoxBase textBox, KeyEventArgs e) {
   if(e.Control && !e.Alt && e.Modifiers != Keys.RMenu) {
    if(e.KeyCode == Keys.A) {
     textBox.SelectAll();
     e.Handled = true;
    }
   }
  }

  /// <summary>
  /// The two editor texts are always exchanged. The titles are exchanged only when at least one
  /// differs from the default header that RebuildComparisonMenu falls back to, so two untouched
  /// default titles stay on their own sides.
  /// </summary>
  private void SwapEditors() {
   var leftText = leftTextBox.Text;
   leftTextBox.Text = rightTextBox.Text;
   rightTextBox.Text = leftText;
   if(leftTitleBox.Text != StringTable.fb(1693656212) || rightTitleBox.Text != StringTable.fb(1693656256)) {
    var leftTitle = leftTitleBox.Text;
    leftTitleBox.Text = rightTitleBox.Text;
    rightTitleBox.Text = leftTitle;
   }
   // Both badges are hidden because they describe the content that was just moved.
   leftBadge.Visible = false;
   rightBadge.Visible = false;
  }

  private void PositionResultsLabel(object sender, EventArgs e) {
   AlignLabelToBox(resultCountLabel, resultTextBox);
  }

  /// <summary>
  /// Places the label inside the text box's bottom-right corner with a 1-pixel inset. Dock is
  /// cleared first because a docked control ignores Top and Left. Example: a box at Top 10 with
  /// Height 100 and a label of Height 15 gives label.Top = 10 + 100 - 15 - 1 = 94.
  /// </summary>
  private void AlignLabelToBox(Label label, TextBox textBox) {
   label.Dock = DockStyle.None;
   label.Top = textBox.Top + textBox.Height - label.Height - 1;
   label.Left = textBox.Left + textBox.Width - label.Width - 1;
  }

  private void ShowToolbarTooltip(object sender, EventArgs e) {
   ToolStripItem ts = (ToolStripItem)sender;
   // The tooltip text comes from the item's Tag. It is drawn relative to the owning strip, at the
   // item's X position and 20 pixels above the strip.
   helpToolTip.Show(ts.Tag as string, ts.Owner, ts.Bounds.X, -20);
  }

  private void HideToolbarTooltip(object sender, EventArgs e) {
   ToolStripItem ts = (ToolStripItem)sender;
   helpToolTip.Hide(ts.Owner);
  }

  /// <summary>
  /// Empty names and names longer than 20 characters are replaced by a fixed prefix followed by the
  /// 1-based column position. Example: an empty header at index 0 is labelled with the prefix plus
  /// 1.
  /// </summary>
  private string FormatColumnLabel(string name, int index) {
   return string.IsNullOrEmpty(name) || name.Length > 20 ? string.Concat(StringTable.fb(1693647080), index + 1) : name;
  }

  /// <summary>
  /// Uses the same empty-or-longer-than-20 rule as FormatColumnLabel, but returns the caller's
  /// fallback instead of a numbered label.
  /// </summary>
  private string FormatHeaderLabel(string name, string fallback) {
   return string.IsNullOrEmpty(name) || name.Length > 20 ? fallback : name;
  }

  private string SanitizeText(string text) {
   // The three replacements run left to right, each on the output of the previous one, and
   // SwapSeparators is applied last to the result.
   return Extensions.SwapSeparators(text.Replace(StringTable.fb(1693662702), StringTable.fb(1693662694)).Replace(StringTable.fb(1693662711), StringTable.fb(1693659241)).Replace(StringTable.fb(1693662656), StringTable.fb(1693662712)));
  }

  /// <summary>
  /// Old tool items are collected first and removed afterwards, because removing from DropDownItems
  /// while enumerating it would throw. New items are read from GetSettings().Tools, not from the
  /// argument.
  /// </summary>
  private void RebuildToolsMenu(List<Nimble.Model.Tool> tools) {
   List<ToolStripMenuItem> dels = new List<ToolStripMenuItem>();
   // Tool items go in from position 2, in settings order, after the fixed entries. The menu must
   // already hold at least two items or Insert throws.
   int insertPos = 2;
   foreach(var tsi in toolsMenu.DropDownItems) {
    if(tsi is ToolStripItem && ((ToolStripItem)tsi).Tag is Nimble.Model.Tool) {
     dels.Add(tsi as ToolStripMenuItem);
    }
   }
   foreach(var tsi in dels) {
    toolsMenu.DropDownItems.Remove(tsi);
   }
   foreach(var tool in GetSettings().Tools) {
    if(tool.Enabled) {
     // The Tag holds the Tool itself, which is how the removal loop above recognises generated
     // items on the next rebuild.
     ToolStripMenuItem item = new ToolStripMenuItem(tool.Title.Replace(StringTable.fb(1693661570), StringTable.fb(1693661578)), null, new EventHandler(OnToolItemClick));
     item.Tag = tool;
     toolsMenu.DropDownItems.Insert(insertPos, item);
     insertPos++;
    }
   }
  }

  /// <summary>
  /// Mirrors RebuildToolsMenu for the secondary toolbar. The selection flag here is ShowInToolbar
  /// rather than Enabled, and the strip needs at least 10 items before the insert point.
  /// </summary>
  private void RebuildToolbar(List<Nimble.Model.Tool> tools) {
   List<ToolStripItem> dels = new List<ToolStripItem>();
   int insertPos = 10;
   ToolStripItemCollection tis = secondaryToolStrip.Items;
   foreach(var tsi in tis) {
    if(tsi is ToolStripItem && ((ToolStripItem)tsi).Tag is Nimble.Model.Tool) {
     dels.Add(tsi as ToolStripItem);
    }
   }
   foreach(var ts in dels) {
    tis.Remove(ts);
   }
   foreach(var tool in GetSettings().Tools) {
    if(tool.ShowInToolbar) {
     ToolStripButton tb = new ToolStripButton(tool.Title, null, new EventHandler(OnToolItemClick));
     tb.Tag = tool;
     tis.Insert(insertPos, tb);
     insertPos++;
    }
   }
  }

  /// <summary>
  /// The hint is shown only when it has text. A non-null Tag is styled as clickable, with the light
  /// colour and a hand cursor. A null Tag gets the dark colour and the default cursor.
  /// </summary>
  private void UpdateHintLabel(object sender, EventArgs e) {
   hintLabel.Visible = !string.IsNullOrEmpty(hintLabel.Text);
   if(hintLabel.Tag != null) {
    hintLabel.ForeColor = ThemeHelper.GetForeColor(ColorRole.LightBlue);
    hintLabel.Cursor = Cursors.Hand;
   } else {
    hintLabel.ForeColor = ThemeHelper.GetForeColor(ColorRole.DarkBlue);
    hintLabel.Cursor = Cursors.Default;
   }
  }

  private void OpenLeftFile() {
   OpenFromHistory(Noun.Left, new string[] { StringTable.fb(1693656223), StringTable.fb(1693656302) }, GetSettings().SessionHistory);
  }

  private void OpenRightFile() {
   OpenFromHistory(Noun.Right, new string[] { StringTable.fb(1693656223), StringTable.fb(1693656302) }, GetSettings().SessionHistory);
  }

  /// <summary>
  /// Any noun other than Left or Right, including Session, writes to the result box.
  /// </summary>
  private void SetEditorText(Noun noun, string text) {
   (noun == Noun.Left ? leftTextBox : noun == Noun.Right ? rightTextBox : resultTextBox).Text = text;
  }

  /// <summary>
  /// Deserializes the session XML and copies its texts through SwapSeparators. Titles are copied as
  /// stored.
  /// </summary>
  private void LoadSession(string fileName) {
   Nimble.Model.Session s = (Nimble.Model.Session)XmlFileHelper.LoadXml(fileName, typeof(Nimble.Model.Session));
   leftTextBox.Text = Extensions.SwapSeparators(s.Left);
   rightTextBox.Text = Extensions.SwapSeparators(s.Right);
   this.leftTitleBox.Text = s.LeftTitle;
   this.rightTitleBox.Text = s.RightTitle;
   // A delimiter missing from the session file (null) keeps the value already in the settings
   // rather than clearing it.
   GetSettings().LeftColumnDelimiter = s.LeftColumnDelimiter ?? GetSettings().LeftColumnDelimiter;
   GetSettings().LeftRowDelimiter = s.LeftRowDelimiter ?? GetSettings().LeftRowDelimiter;
   GetSettings().RightColumnDelimiter = s.RightColumnDelimiter ?? GetSettings().RightColumnDelimiter;
   GetSettings().RightRowDelimiter = s.RightRowDelimiter ?? GetSettings().RightRowDelimiter;
   // Storing the file name as SessionName makes a later SaveCurrentSession write back to this same
   // file.
   GetSession().SessionName = fileName;
   SetStatus(StringTable.fb(1693662665) + fileName);
  }

  /// <summary>
  /// Returns SaveNoun's result to the caller. RememberSession makes the identical call but drops
  /// the result.
  /// </summary>
  private bool SaveCurrentSession() {
   return SaveNoun(Noun.Session, GetSettings().SessionHistory, GetSession().SessionName, new string[] { StringTable.fb(1693661244) });
  }

  private void RememberSession() {
   SaveNoun(Noun.Session, GetSettings().SessionHistory, GetSession().SessionName, new string[] { StringTable.fb(1693661244) });
  }

  private void SaveLeftFile() {
   SaveNoun(Noun.Left, GetSettings().FileHistory, GetSession().LeftName, new string[] { StringTable.fb(1693656223), StringTable.fb(1693656302) });
  }

  private void SaveRightFile() {
   SaveNoun(Noun.Right, GetSettings().FileHistory, GetSession().RightName, new string[] { StringTable.fb(1693656223), StringTable.fb(1693656302) });
  }
  private void SaveResultFile() {
   SaveNoun(Noun.Result, GetSettings().FileHistory, GetSession().ResultsName, new string[] { StringTable.fb(1693656223), StringTable.fb(1693656302) });
  }

  private void SaveLeftFileAs() {
   PromptNounName(Noun.Left, GetSettings().FileHistory, GetSession().LeftName, new string[] { StringTable.fb(1693656223), StringTable.fb(1693656302) });
  }

  private void SaveRightFileAs() {
   PromptNounName(Noun.Right, GetSettings().FileHistory, GetSession().RightName, new string[] { StringTable.fb(1693656223), StringTable.fb(1693656302) });
  }

  private void SaveResultFileAs() {
   PromptNounName(Noun.Result, GetSettings().FileHistory, GetSession().ResultsName, new string[] { StringTable.fb(1693656223), StringTable.fb(1693656302) });
  }

  private void RebuildComparisonMenu() {
   // Double-checked flag. The cheap unlocked test skips the rebuild in the common case, and the
   // second test inside the lock stops a waiting caller from rebuilding again after another thread
   // has already cleared the flag.
   if(!comparisonMenuOutdated) {
    return;
   }
   lock(syncLock) {
    string status = string.Empty;
    string toolTip = string.Empty;
    if(!comparisonMenuOutdated) {
     return;
    }
    comparisonButton.DropDownItems.Clear();
    // The three fixed items come first. Whichever one matches the current ComparisonType sets
    // status and toolTip, and a matched specific pair below can overwrite them.
    ToolStripMenuItem absoluteItem = AddAbsoluteComparisonItem(ref status, ref toolTip);
    AddNaturalComparisonItem(ref status, ref toolTip);
    AddLikeComparisonItem(ref status, ref toolTip);
    string leftTitle = leftTitleBox.Text;
    string rightTitle = rightTitleBox.Text;
    // Each side's first row is split into column headers using that side's own row and column
    // delimiters.
    string[] leftColumns = SplitRowsToColumns(leftTextBox, GetSettings().LeftRowDelimiter, GetSettings().LeftColumnDelimiter);
    string[] rightColumns = SplitRowsToColumns(rightTextBox, GetSettings().RightRowDelimiter, GetSettings().RightColumnDelimiter);
    bool found = false;
    int leftIndex = 0;
    // Builds one submenu per left column and inside it one item per right column, giving
    // left-count × right-count pair items. Example: left headers Id,Name and right headers
    // ID,Title give two submenus of two items each.
    foreach(string leftColumn in leftColumns) {
     ToolStripMenuItem leftItem = new ToolStripMenuItem(FormatHeaderLabel(leftTitle, StringTable.fb(1693656212)) + StringTable.fb(1693647522) + FormatColumnLabel(leftColumn, leftIndex) + StringTable.fb(1693647530));
     leftItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
     comparisonButton.DropDownItems.Add(leftItem);
     int rightIndex = 0;
     foreach(string rightColumn in rightColumns) {
      ToolStripMenuItem pairItem = new ToolStripMenuItem(FormatHeaderLabel(rightTitle, StringTable.fb(1693656256)) + StringTable.fb(1693647522) + FormatColumnLabel(rightColumn, rightIndex), null, new EventHandler(OnSpecificPairClick));
      if(GetSettings().IsLocked) {
       pairItem.ImageScaling = ToolStripItemImageScaling.None;
       pairItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
       pairItem.Image = ImageResources.GetBitmap17();
      } else {
       pairItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
      }
      // The Tag records both column positions and names so the pair can be restored or applied
      // later.
      pairItem.Tag = new LeftRight() {
       LeftIndex = leftIndex,
       RightIndex = rightIndex,
       LeftColumnName = leftColumn,
       RightColumnName = rightColumn
      };
      pairItem.ToolTipText = StringTable.fb(1693647493) + leftColumn.Trim() + StringTable.fb(1693647497) + rightColumn.Trim();
      leftItem.DropDownItems.Add(pairItem);
      // Headers that match after trimming and lower-casing are shown in bold, for example Id with
      // ID, and the left submenu is bolded too.
      if(leftColumn.Trim().ToLowerInvariant() == rightColumn.Trim().ToLowerInvariant()) {
       pairItem.Font = new Font(pairItem.Font, FontStyle.Bold);
       leftItem.Font = new Font(leftItem.Font, FontStyle.Bold);
      } else {
       pairItem.Font = new Font(pairItem.Font, FontStyle.Regular);
      }
      // Restores the saved specific pair by position, using only the first ComparisonLeftRight
      // entry. While the type is Specific, the list must therefore hold at least one entry. Only
      // the first match is checked.
      if(!found && GetSettings().ComparisonType == ComparisonType.Specific && GetSettings().ComparisonLeftRight[0].LeftIndex == leftIndex && GetSettings().ComparisonLeftRight[0].RightIndex == rightIndex) {
       found = true;
       pairItem.CheckState = CheckState.Checked;
       leftItem.CheckState = CheckState.Checked;
       // When the saved positions still match but the header text has changed, the stored names
       // are updated to the current headers.
       if(GetSettings().ComparisonLeftRight[0].LeftColumnName != leftColumn) {
        GetSettings().ComparisonLeftRight[0].LeftColumnName = leftColumn;
       }
       if(GetSettings().ComparisonLeftRight[0].RightColumnName != rightColumn) {
        GetSettings().ComparisonLeftRight[0].RightColumnName = rightColumn;
       }
       status = StringTable.fb(1693647592) + leftColumn.Trim() + StringTable.fb(1693647552) + rightColumn.Trim();
       toolTip = StringTable.fb(1693647493) + leftColumn.Trim() + StringTable.fb(1693647497) + rightColumn.Trim();
      }
      rightIndex++;
     }
     leftIndex++;
    }
    // When the saved pair no longer exists, for example because columns were removed, the type
    // falls back to Absolute and the Absolute item is checked.
    if(GetSettings().ComparisonType == ComparisonType.Specific && !found) {
     GetSettings().ComparisonType = ComparisonType.Absolute;
     absoluteItem.CheckState = CheckState.Checked;
     status = StringTable.fb(1693647571);
     toolTip = StringTable.fb(1693647414);
    }
    // An empty status means no item matched the current type, so the button shows a default text
    // and tooltip.
    if(status != string.Empty) {
     comparisonButton.ToolTipText = toolTip;
     comparisonButton.Text = status;
    } else {
     comparisonButton.Text = StringTable.fb(1693647466);
     comparisonButton.ToolTipText = StringTable.fb(1693647424);
    }
    // The flag is cleared only after a full rebuild, still inside the lock.
    comparisonMenuOutdated = false;
   }
  }

  private ToolStripMenuItem AddAbsoluteComparisonItem(ref string status, ref string toolTip) {
   ToolStripMenuItem absoluteItem = new ToolStripMenuItem(StringTable.fb(1693647001), null, new EventHandler(OnAbsoluteComparisonClick));
   comparisonButton.DropDownItems.Add(absoluteItem);
   absoluteItem.ToolTipText = StringTable.fb(1693647414);
   absoluteItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
   // Absolute is the only fixed choice that is never marked with the lock image.
   if(GetSettings().ComparisonType == ComparisonType.Absolute) {
    absoluteItem.CheckState = CheckState.Checked;
    status = StringTable.fb(1693647571);
    toolTip = StringTable.fb(1693647414);
   }
   return absoluteItem;
  }

  private void AddNaturalComparisonItem(ref string status, ref string toolTip) {
   ToolStripMenuItem naturalItem = new ToolStripMenuItem(StringTable.fb(1693647235), null, new EventHandler((sender, args) => {
    // When locked, the type is forced back to Absolute and the activation dialog opens. The
    // Natural item is not checked in that case.
    if(GetSettings().IsLocked) {
     GetSettings().ComparisonType = ComparisonType.Absolute;
     ShowActivationDialog(StringTable.fb(1693647102));
    } else {
     CheckOnlyMenuItem(sender as ToolStripMenuItem);
     MatchColumnsByName();
    }
   }));
   comparisonButton.DropDownItems.Add(naturalItem);
   naturalItem.ToolTipText = StringTable.fb(1693647249);
   if(GetSettings().ComparisonType == ComparisonType.Natural) {
    naturalItem.CheckState = CheckState.Checked;
    status = StringTable.fb(1693647162);
    toolTip = StringTable.fb(1693647249);
   }
   // When locked, the Natural item shows the same lock image as the pair items.
   if(GetSettings().IsLocked) {
    naturalItem.ImageScaling = ToolStripItemImageScaling.None;
    naturalItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
    naturalItem.Image = ImageResources.GetBitmap17();
   } else {
    naturalItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
   }
  }

  private void AddLikeComparisonItem(ref string status, ref string toolTip) {
   ToolStripMenuItem likeItem = new ToolStripMenuItem(StringTable.fb(1693647132), null, new EventHandler(OnLikeComparisonClick));
   comparisonButton.DropDownItems.Add(likeItem);
   likeItem.ToolTipText = StringTable.fb(1693647222);
   if(GetSettings().ComparisonType == ComparisonType.Like) {
    likeItem.CheckState = CheckState.Checked;
    // The Like status is built from a prefix plus the item's own caption, and its tooltip is the
    // item's tooltip.
    status = StringTable.fb(1693646990) + likeItem.Text;
    toolTip = likeItem.ToolTipText;
   }
   // When locked, the Like item shows the same lock image as Natural and the pair items. Clicks
   // are left to OnLikeComparisonClick.
   if(GetSettings().IsLocked) {
    likeItem.ImageScaling = ToolStripItemImageScaling.None;
    likeItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
    likeItem.Image = ImageResources.GetBitmap17();
   } else {
    likeItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
   }
  }
 }
}
