/*
 * Runs the logging tab of the setup form: it picks which log to show, adds or removes the logging
 * tab, drives the context menus over the text logs, and manages the grouped cleaner log list. The
 * cleaner log is loaded on bgwCleanerLog. Its DoWork hands the worker to
 * listViewCleanerLog.LoadLog, and the progress that LoadLog reports is clamped into
 * progressBarLog. _dtDisplayedCleanerLog records when the cleaner log was last shown.
 * LoadCleanerLog reloads only when that value is MinValue or older than CleanerLog.LastWrite, so
 * clear and refresh reset it to MinValue to force the next load. Selecting a cleaner log entry
 * fills the original and new description boxes, and its context menu can send the entry's original
 * title or description to the filter testers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.Utils;
using TvDatabase;
using TvEngine;

namespace EPGCleanerPlugin.UI
{
  #region Partial class for methods related to Logging

  public partial class EPGCleanerSetup : SetupTv.SectionSettings
  {

    #region Log Viewer Methods ----------------------------------------------

    /// <summary>
    /// Acts only while the logging tab itself is selected, then loads whichever inner log tab is
    /// current; any other inner tab loads nothing.
    /// </summary>
    private void ReloadActiveLog()
    {
      try
      {
        if (tabControlSetup.SelectedTab == tabPageLogging)
        {
          SetErrorLogVisiblity();

          // Reload the log shown in the selected logging tab
          if (tabControlLogging.SelectedTab == tabPageCleanerLog)
            LoadCleanerLog();
          else if (tabControlLogging.SelectedTab == tabPageRepairLog)
            LoadSchedRepairLog();
          else if (tabControlLogging.SelectedTab == tabPageDebugLog)
            LoadDebugLog();
          else if (tabControlLogging.SelectedTab == tabPageErrorLog)
            LoadErrorLog();
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Switching inner log tabs loads the newly shown log; for the cleaner log, LoadCleanerLog
    /// skips the reload when nothing was written since it was last displayed.
    /// </summary>
    private void tabControlLogging_SelectedIndexChanged(object sender, EventArgs e)
    {
      ReloadActiveLog();
    }

    private void cbLogging_CheckedChanged(object sender, EventArgs e)
    {
      this.SettingsChanged = true;
      try
      {
        // show or remove logging tab page
        if (cbLogging.Checked)
        {
          // Index 1 places the logging page right after the first page of tabControlSetup.
          int insertAt = 1; // Setup
          tabControlSetup.TabPages.Insert(insertAt, tabPageLogging);
        }
        else
        {
          tabControlSetup.TabPages.Remove(tabPageLogging);
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Marks the settings dirty and passes the new checked state straight to SetDebugLogVisiblity.
    /// </summary>
    private void cbDebug_CheckedChanged(object sender, EventArgs e)
    {
      this.SettingsChanged = true;
      SetDebugLogVisiblity(cbDebug.Checked);
    }

    /// <summary>
    /// One menu serves both the debug and error log boxes, so the target RichTextBox is chosen from
    /// the selected inner tab.
    /// </summary>
    private void cmsTextLog_Opening(object sender, CancelEventArgs e)
    {
      try
      {
        RichTextBox rtbLog = null;
        if (tabControlLogging.SelectedTab == tabPageDebugLog)
          rtbLog = this.rtbDebugLog;
        else if (tabControlLogging.SelectedTab == tabPageErrorLog)
          rtbLog = this.rtbErrorLog;

        // do not show menu if unknown originating text log
        if (rtbLog == null)
        {
          // Cancelling here keeps the menu from opening over the cleaner or repair log tabs, which
          // have their own handling.
          e.Cancel = true;
          return;
        }

        // Copy is enabled only when there is a selection, and the wrap item mirrors the box's
        // current WordWrap so clicking it can invert that state.
        this.menuCopyText.Enabled = rtbLog.SelectedText.Length > 0;
        this.menuWrapLines.Checked = rtbLog.WordWrap;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Uses the same tab lookup as the Opening handler. Wrap is toggled by inverting the item's
    /// Checked value, which Opening synced to WordWrap just before.
    /// </summary>
    private void cmsTextLog_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      try
      {
        RichTextBox rtbLog = null;
        if (tabControlLogging.SelectedTab == tabPageDebugLog)
          rtbLog = this.rtbDebugLog;
        else if (tabControlLogging.SelectedTab == tabPageErrorLog)
          rtbLog = this.rtbErrorLog;

        if (rtbLog == null)
          return;

        // Copy is only enabled with a non-empty selection, so SetText never gets an empty string
        // from here; "\n" breaks are widened to Environment.NewLine so pasted text keeps its
        // lines.
        if (e.ClickedItem == this.menuCopyText)
          Clipboard.SetText(rtbLog.SelectedText.Replace("\n", Environment.NewLine));
        else if (e.ClickedItem == this.menuGoToTop)
        {
          // The caret is moved and scrolled into view, then the selection length is zeroed so
          // nothing stays highlighted.
          rtbLog.SelectionStart = 0;
          rtbLog.ScrollToCaret();
          rtbLog.SelectionLength = 0;
        }
        else if (e.ClickedItem == this.menuGoToEnd)
        {
          rtbLog.SelectionStart = rtbLog.TextLength;
          rtbLog.ScrollToCaret();
          rtbLog.SelectionLength = 0;
        }
        else if (e.ClickedItem == this.menuWrapLines)
          rtbLog.WordWrap = !this.menuWrapLines.Checked;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }
    #endregion ---------------------------------------

    #region Cleaner Log -----------------------------------------------------

    /// <summary>
    /// Starts an asynchronous reload of the cleaner log only when the log can actually be seen and
    /// no load is already running.
    /// </summary>
    private void LoadCleanerLog()
    {
      try
      {
        // Checking IsBusy matters because RunWorkerAsync throws InvalidOperationException if the
        // worker is still running.
        if (cbLogging.Checked &&
          tabControlSetup.SelectedTab == tabPageLogging &&
          tabControlLogging.SelectedTab == tabPageCleanerLog &&
          bgwCleanerLog.IsBusy == false)
        {
          // Reload if nothing has been displayed yet or there has been writes to the
          // log since it was displayed.  This allows for switching to other tabs and
          // back without ListView being reloaded and scrolled to bottom. However,
          // if writes happen to the log while another tab is actively selected, it
          // will be updated when the tab is re-selected.
          if (_dtDisplayedCleanerLog == DateTime.MinValue ||
            _dtDisplayedCleanerLog < CleanerLog.LastWrite)
          {
            // The list is cleared and the progress bar shown before the worker starts, so the
            // worker fills an empty list while progress is visible.
            this.listViewCleanerLog.ClearItems();
            this.lblCleanerLogNoData.Visible = false;
            this.progressBarLog.Visible = true;
            bgwCleanerLog.RunWorkerAsync();
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Clears the list and description boxes back to their grey placeholder labels, deletes every
    /// stored entry, and resets the display time so a later load starts fresh.
    /// </summary>
    private void bttnClearCleanerLog_Click(object sender, EventArgs e)
    {
      this.listViewCleanerLog.ClearItems();
      this.syncTbCleanerLogDescOrig.Text = LblCleanerLogDescOrig;
      this.syncTbCleanerLogDescNew.Text = LblCleanerLogDescNew;
      this.syncTbCleanerLogDescOrig.ForeColor = Color.DarkGray;
      this.syncTbCleanerLogDescNew.ForeColor = Color.DarkGray;
      this.lblCleanerLogNoData.Visible = true;

      CleanerLog.DeleteAll();
      _dtDisplayedCleanerLog = DateTime.MinValue;
    }

    /// <summary>
    /// Forces a reload even when nothing new was written, unless the logging tab is hidden or a
    /// load is still running.
    /// </summary>
    private void bttnRefreshCleanerLog_Click(object sender, EventArgs e)
    {
      // clear the description texts also so the refresh indicator is clear
      this.syncTbCleanerLogDescOrig.Text = LblCleanerLogDescOrig;
      this.syncTbCleanerLogDescNew.Text = LblCleanerLogDescNew;
      this.syncTbCleanerLogDescOrig.ForeColor = Color.DarkGray;
      this.syncTbCleanerLogDescNew.ForeColor = Color.DarkGray;

      // load will only run if needed including the scroll-to-bottom
      _dtDisplayedCleanerLog = DateTime.MinValue;
      LoadCleanerLog();
    }

    private void bttnCollapseCleanerLog_Click(object sender, EventArgs e)
    {
      this.listViewCleanerLog.CollapseAll();
    }

    private void bttnExpandCleanerLog_Click(object sender, EventArgs e)
    {
      this.listViewCleanerLog.ExpandAll();
    }

    /// <summary>
    /// The checkbox both shows the description pane (Panel2) and tells the list to show its hidden
    /// items, so the two always change together.
    /// </summary>
    private void cbCleanerLogDesc_CheckedChanged(object sender, EventArgs e)
    {
      this.SettingsChanged = true;
      this.scCleanerLog.Panel2Collapsed = !this.cbCleanerLogDesc.Checked;
      this.listViewCleanerLog.ShowHiddenItems = this.cbCleanerLogDesc.Checked;
    }

    /// <summary>
    /// A changed entry shows its original text in red and its new text in blue, and an unchanged
    /// one shows both in the window text colour. With no selection the grey placeholders return; an
    /// item whose Tag is not an Entry leaves the boxes as they were.
    /// </summary>
    private void listViewCleanerLog_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        MyListViewItem item = this.listViewCleanerLog.SelectedItem;
        if (item != null)
        {
          CleanerLog.Entry entry = item.Tag as CleanerLog.Entry;
          if (entry != null)
          {
            this.syncTbCleanerLogDescOrig.Text = entry.OriginalDescription;
            this.syncTbCleanerLogDescNew.Text = entry.NewDescription;
            this.syncTbCleanerLogDescOrig.ForeColor = entry.DescriptionChanged ? Color.Red : SystemColors.WindowText;
            this.syncTbCleanerLogDescNew.ForeColor = entry.DescriptionChanged ? Color.Blue : SystemColors.WindowText;
          }
        }
        else
        {
          this.syncTbCleanerLogDescOrig.Text = LblCleanerLogDescOrig;
          this.syncTbCleanerLogDescNew.Text = LblCleanerLogDescNew;
          this.syncTbCleanerLogDescOrig.ForeColor = Color.DarkGray;
          this.syncTbCleanerLogDescNew.ForeColor = Color.DarkGray;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void listViewCleanerLog_MouseUp(object sender, MouseEventArgs e)
    {
      // Only a right-button release opens the menu, at the cursor's screen position.
      if ((e.Button & MouseButtons.Right) != MouseButtons.Right)
        return;

      // ContextMenuStrip is used to dynamically allow access to the ListView's
      // exposed collapse and expand methods for the group where right-clicked
      this.cmsCleanerLog.Show(Control.MousePosition);
    }

    /// <summary>
    /// Builds the menu for the group or item under the cursor, and syncs the collapse, expand, sort
    /// and description items with the current list and settings.
    /// </summary>
    private void cmsCleanerLog_Opening(object sender, CancelEventArgs e)
    {
      try
      {
        // control display of collapse and expand group menu items
        if (this.listViewCleanerLog.ClickedItem == null)
        {
          // mouse was not released over a group; 'handled' so they don't show in menu
          this.menuCollapseGroup.Text = string.Empty;
          this.menuExpandGroup.Text = string.Empty;
          this.menuCollapseGroup.Visible = false;
          this.menuExpandGroup.Visible = false;
          this.menuSendDescToTester.Visible = false;
          this.menuSendTitleToTester.Visible = false;
        }
        else
        {
          // mouse was released over the group or its items
          MyListViewItem item = this.listViewCleanerLog.ClickedItem as MyListViewItem;
          // ClickedItem can be an item or a group header; for an item, the item's own group is
          // used.
          MyListViewGroup group = item != null ? item.Group : this.listViewCleanerLog.ClickedItem as MyListViewGroup;
          CleanerLog.EntryList entryList = group.Tag as CleanerLog.EntryList;
          // When the group's Tag is not an EntryList, the menu text ends with an empty channel
          // name.
          string channelName = entryList != null ? entryList.ChannelName : "";

          // reset the text for the Collapse and Expand group menu items with the channel name
          this.menuCollapseGroup.Text = string.Format("Collapse Group: {0}", channelName);
          this.menuExpandGroup.Text = string.Format("Expand Group: {0}", channelName);
          // Exactly one of Collapse or Expand Group is shown, chosen by the group's current state.
          this.menuCollapseGroup.Visible = !group.IsCollapsed;
          this.menuExpandGroup.Visible = group.IsCollapsed;

          // test item boxes for cleaner log
          this.menuSendDescToTester.Visible = (item !=null) && this.cbCleanerLogDesc.Checked;
          // Sending the description needs the description pane to be shown, while the title can be
          // sent for any clicked item.
          this.menuSendTitleToTester.Visible = item != null;
        }

        // set the collapse and expand all and sort menus
        int groupsCollapsed = this.listViewCleanerLog.GetCollapsedGroups().Count;
        // Collapse All stays enabled while at least one group is expanded, and Expand All while at
        // least one is collapsed.
        this.menuCollapseAll.Enabled = groupsCollapsed < this.listViewCleanerLog.Groups.Count;
        this.menuExpandAll.Enabled = groupsCollapsed > 0;
        // The three sort items mirror Settings.CleanerLogGroupSortBy, so only the active order
        // shows a check.
        this.menuSortByDisplayName.Checked = Settings.CleanerLogGroupSortBy == ListViewCleanerLog.GroupSortBy.ChannelName;
        this.menuSortByDisplayOrder.Checked = Settings.CleanerLogGroupSortBy == ListViewCleanerLog.GroupSortBy.DisplayOrder;
        this.menuSortByUpdateTime.Checked = Settings.CleanerLogGroupSortBy == ListViewCleanerLog.GroupSortBy.UpdateTime;
        this.menuShowDescChanges.Checked = this.cbCleanerLogDesc.Checked;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Handles both item-level actions (sending text to a tester) and group- or list-level actions;
    /// the group is resolved the same way as in Opening.
    /// </summary>
    private void cmsCleanerLog_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      try
      {
        MyListViewItem item = this.listViewCleanerLog.ClickedItem as MyListViewItem;
        MyListViewGroup group = item != null ? item.Group : this.listViewCleanerLog.ClickedItem as MyListViewGroup;

        // Was an item clicked and its description check to filter tester?
        if (item != null)
        {
          // CleanerLog entry includes original title and description
          CleanerLog.Entry entry = item.Tag as CleanerLog.Entry;
          if (entry != null)
          {
            // Text box item check - send item text to the filter tester
            if (e.ClickedItem == this.menuSendTitleToTester)
            {
              // Setting tbTestTitle.Text raises tbTestTitle_TextChanged, which escapes the text
              // and clears any old result before the tab switch focuses the test button.
              this.tbTestTitle.Text = entry.OriginalTitle;
              tabControlSetup.SelectedTab = tabPageSettings;
              tabControlFilters.SelectedTab = tabPageTitleFilters;
              this.bttnTestTitle.Focus();
            }
            else if (e.ClickedItem == this.menuSendDescToTester)
            {
              // Setting the text raises syncTbTestDesc_TextChanged, which clears the previous
              // description result and icon.
              this.syncTbTestDesc.Text = entry.OriginalDescription;
              tabControlSetup.SelectedTab = tabPageSettings;
              tabControlFilters.SelectedTab = tabPageDescFilters;
              this.bttnTestDesc.Focus();
            }
          }
        }

        // Was a group clicked and a collapse or expand requested
        if (group != null)
        {
          if (e.ClickedItem == this.menuCollapseGroup)
            group.Collapse();
          else if (e.ClickedItem == this.menuExpandGroup)
            group.Expand();
        }

        // Some clicked items are handled here
        if (e.ClickedItem == this.menuShowDescChanges)
        {
          // Flipping the checkbox raises cbCleanerLogDesc_CheckedChanged, which marks the settings
          // changed and shows or hides the description pane.
          this.cbCleanerLogDesc.Checked = !this.cbCleanerLogDesc.Checked;
        }
        else if (e.ClickedItem == this.menuCollapseAll)
        {
          this.listViewCleanerLog.CollapseAll();
        }
        else if (e.ClickedItem == this.menuExpandAll)
        {
          this.listViewCleanerLog.ExpandAll();
        }
        else if (e.ClickedItem == this.menuSortByDisplayName)
        {
          // The menu checks are set directly so only the chosen order is marked, then the groups
          // are re-sorted by that key.
          this.menuSortByDisplayName.Checked = true;
          this.menuSortByDisplayOrder.Checked = false;
          this.menuSortByUpdateTime.Checked = false;
          this.listViewCleanerLog.SortGroups(ListViewCleanerLog.GroupSortBy.ChannelName);
        }
        else if (e.ClickedItem == this.menuSortByDisplayOrder)
        {
          this.menuSortByDisplayName.Checked = false;
          this.menuSortByDisplayOrder.Checked = true;
          this.menuSortByUpdateTime.Checked = false;
          this.listViewCleanerLog.SortGroups(ListViewCleanerLog.GroupSortBy.DisplayOrder);
        }
        else if (e.ClickedItem == this.menuSortByUpdateTime)
        {
          this.menuSortByDisplayName.Checked = false;
          this.menuSortByDisplayOrder.Checked = false;
          this.menuSortByUpdateTime.Checked = true;
          this.listViewCleanerLog.SortGroups(ListViewCleanerLog.GroupSortBy.UpdateTime);
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Draws a grip of three 2x2 outlined dots centred on the splitter, spread 8 px apart along the
    /// splitter's length.
    /// </summary>
    private void scCleanerLog_Paint(object sender, PaintEventArgs e)
    {
      try
      {
        // draw the 3-dots
        base.OnPaint(e);
        SplitContainer sc = sender as SplitContainer;
        // For example, a splitter rectangle with Left 100 and Width 4 gives X = 100 - 1 + 2 = 101.
        Point pt = new Point(
          sc.SplitterRectangle.Left - 1 + sc.SplitterRectangle.Width / 2,
          sc.SplitterRectangle.Top - 1 + sc.SplitterRectangle.Height / 2);

        using (Pen drawPen = new Pen(Color.DarkGray, 1))
        {
          e.Graphics.DrawRectangle(drawPen, new Rectangle(pt.X, pt.Y, 2, 2));
          // In a Horizontal SplitContainer the bar runs left to right, so the extra dots are
          // offset along X; otherwise they are offset along Y.
          if (sc.Orientation == Orientation.Horizontal)
          {
            e.Graphics.DrawRectangle(drawPen, new Rectangle(pt.X - 8, pt.Y, 2, 2));
            e.Graphics.DrawRectangle(drawPen, new Rectangle(pt.X + 8, pt.Y, 2, 2));
          }
          else
          {
            e.Graphics.DrawRectangle(drawPen, new Rectangle(pt.X, pt.Y - 8, 2, 2));
            e.Graphics.DrawRectangle(drawPen, new Rectangle(pt.X, pt.Y + 8, 2, 2));
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #region BackgroundWorker for processing the Log file ----------------------

    /// <summary>
    /// The worker is passed to LoadLog so it can report progress, and its return value goes through
    /// e.Result to the worker's completion event.
    /// </summary>
    private void bgwCleanerLog_DoWork(object sender, DoWorkEventArgs e)
    {
      e.Result = this.listViewCleanerLog.LoadLog(this.bgwCleanerLog);
    }

    private void bgwCleanerLog_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      int progress = e.ProgressPercentage;
      // ProgressBar.Value throws outside its range, so reports are clamped to 0..100; for example,
      // 105 becomes 100 and -3 becomes 0.
      if (progress < 0) progress = 0;
      if (progress > 100) progress = 100;
      this.progressBarLog.Value = progress;
    }

    #endregion
    #endregion
  }

  #endregion

}
