using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.Utils;
using EPGCleanerPlugin.Properties;

namespace EPGCleanerPlugin.UI
{
  public partial class EPGCleanerSetup : SetupTv.SectionSettings
  {
    #region admin methods

    private void MoveSelectedFiltersDown(DataGridView dgv)
    {
      try
      {
        var currCell = dgv.CurrentCell;
        var selectedRows = GetSelectedRows(dgv);

        // Loop through the selected rows backwards and move each row down
        for (var i = selectedRows.Count - 1; i >= 0; i--)
        {
          // Ensure the selected filter is still at least 2 rows above the filter template below it.
          if (selectedRows[i].Index + selectedRows.Count - 1 - i < dgv.Rows.Count - 2)
          {
            var curIndex = selectedRows[i].Index;
            dgv.Rows.Remove(selectedRows[i]);

            // Temporarily disable adding tasks while inserting into the list
            dgv.RowsAdded -= dgvFilters_RowsAdded;
            dgv.Rows.Insert(curIndex + 1, selectedRows[i]);
            dgv.RowsAdded += dgvFilters_RowsAdded;
          }
        }

        // Reset the selection and highlight
        dgv.CurrentCell = currCell;
        dgv.ClearSelection();
        foreach (DataGridViewRow row in selectedRows)
        {
          row.Selected = true;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void AddNewFilter(DataGridView dgv)
    {
      try
      {
        if (dgv.CurrentCell == null || dgv.CurrentCell.RowIndex == -1 || dgv.CurrentCell.RowIndex >= dgv.Rows.Count - 1)
        {
          dgv.CurrentCell = dgv[colIdx_sRegexPttn, dgv.Rows.Count - 1];
        }
        else
        {
          dgv.Rows.Insert(dgv.CurrentCell.RowIndex + 1, new DataGridViewRow());
          dgv.CurrentCell = dgv[colIdx_sRegexPttn, dgv.CurrentCell.RowIndex + 1];
        }
        dgv.ClearSelection();
        dgv.Rows[dgv.CurrentCell.RowIndex].Selected = true;
        dgv.BeginEdit(false);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void DeleteSelectedFilters(DataGridView dgv)
    {
      try
      {
        var delete = new List<DataGridViewRow>();

        foreach (DataGridViewRow row in dgv.Rows)
        {
          if (!row.IsNewRow)
          {
            if (row.Cells[colIdx_sRegexPttn].Selected ||
                (row.Cells[colIdx_bEnabled].Selected && ((string) row.Cells[colIdx_sRegexPttn].Value) == string.Empty))
              delete.Add(row);
          }
        }
        if (delete.Count > 0)
        {
          var prevRowIdx = 0;
          for (var i = dgv.Rows.Count - 1; i >= 0; i--)
          {
            if (delete.Contains(dgv.Rows[i]))
            {
              prevRowIdx = (i > 0 ? i - 1 : 0);
              dgv.Rows.Remove(dgv.Rows[i]);
            }
          }
          // If there are no more filters then set Title enabled but with empty
          // regex pattern, so that when "ADD NEW FILTER" is clicked the
          // Regex Pattern is selected for editing instead of the Enabled column.
          if (dgv.Rows.Count == 1)
          {
            dgv[colIdx_bEnabled, 0].Value = true;
          }
          dgv.CurrentCell = dgv[dgv.CurrentCell.ColumnIndex, prevRowIdx];
          dgv.ClearSelection();
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void EnableSelectedFilters(DataGridView dgv)
    {
      try
      {
        // Get the selected rows
        var selectedRows = GetSelectedRows(dgv);

        dgv.CurrentCell = null;

        foreach (DataGridViewRow row in selectedRows)
        {
          row.Cells[colIdx_bEnabled].Value = true;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void DisableSelectedFilters(DataGridView dgv)
    {
      try
      {
        // Get the selected rows
        var selectedRows = GetSelectedRows(dgv);

        dgv.CurrentCell = null;

        foreach (DataGridViewRow row in selectedRows)
        {
          row.Cells[colIdx_bEnabled].Value = false;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void ConvertSelectedFiltersToRegex(DataGridView dgv)
    {
      var selectedRows = GetSelectedRows(dgv);

      foreach (DataGridViewRow row in selectedRows)
      {
        try
        {
          row.Cells[colIdx_sRegexPttn].Value = Util.SimpleToRegex((string) row.Cells[colIdx_sRegexPttn].Value);
        }
        catch (Exception ex)
        {
          Log.Error.Write(ex, "{0} Filter [{1}]", (dgv == dgvTitleFilters ? "Title" : "Description"), row.Index + 1);
        }
      }
    }

    private void ConvertSelectedFiltersToSimple(DataGridView dgv)
    {
      var selectedRows = GetSelectedRows(dgv);
      
      foreach (DataGridViewRow row in selectedRows)
      {
        try
        {
          row.Cells[colIdx_sRegexPttn].Value = Util.RegexToSimple((string) row.Cells[colIdx_sRegexPttn].Value);
        }
        catch (Exception ex)
        {
          Log.Error.Write(ex, "{0} Filter [{1}]", (dgv == dgvTitleFilters ? "Title" : "Description"), row.Index + 1);
        }
      }
    }

    private void SelectAllFilters(DataGridView dgv)
    {
      dgv.SelectAll();
    }

    private void ClearFilterSelections(DataGridView dgv)
    {
      dgv.ClearSelection();
      dgv.CurrentCell = null;
    }

    #endregion admin methods

    #region event handlers

    #region events

    #region tooltip events

    private void toolTip1_Popup(object sender, PopupEventArgs e)
    {
      // Hide the tip if it belongs to a control that is lower in the stack.
      if (channelsDropDown.Visible || (pnlIgnoreList.Visible && e.AssociatedControl != labelIgnoreList))
      {
        e.Cancel = true;
        return;
      }

      try
      {
        if (e.AssociatedControl == cbUpperToTitleCase)
          toolTip1.ToolTipTitle = "Upper To Title Case:";
        else if (e.AssociatedControl == cbFixShortDesc)
          toolTip1.ToolTipTitle = "Fix Short Description Prefix:";
        else if (e.AssociatedControl == cbSimpleFilter)
          toolTip1.ToolTipTitle = "Simple Filter Wildcards:";
        else if (e.AssociatedControl == cbFiltersMatchAll)
          toolTip1.ToolTipTitle = "Process All Matches:";
        else if (e.AssociatedControl == bttnIgnoreListShow)
          toolTip1.ToolTipTitle = "Ignore List:";
        else if (e.AssociatedControl == tbUpperToTitleChannels || e.AssociatedControl == tbFixShortDescChannels)
        {
          e.Cancel = channelsDropDown.Visible;
          toolTip1.ToolTipTitle = "Selected Channels:";
        }
        else if (e.AssociatedControl == tbSeparator)
          toolTip1.ToolTipTitle = "Separator:";
        else if (e.AssociatedControl == bttnRefreshEPG)
          toolTip1.ToolTipTitle = "Refresh EPG:";
        else if (e.AssociatedControl == cbLogging)
          toolTip1.ToolTipTitle = "Logging:";
        else if (e.AssociatedControl == cbRepairSchedules)
          toolTip1.ToolTipTitle = "Schedule Repair:";
        else if (e.AssociatedControl == lblHasInvalidFilters)
          toolTip1.ToolTipTitle = "Filter RegEx Errors:";
        else toolTip1.ToolTipTitle = string.Empty;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion tooltip events

    private void lblHasInvalidFilters_MouseHover(object sender, EventArgs e)
    {
      ShowRegexErrorToolTip();
    }

    private void lblHasInvalidFilters_MouseLeave(object sender, EventArgs e)
    {
      toolTip1.Hide(lblHasInvalidFilters);
    }

    private void ShowRegexErrorToolTip()
    {
      try
      {
        var sb = new System.Text.StringBuilder();

        foreach (DataGridViewRow row in dgvTitleFilters.Rows)
        {
          if (!row.IsNewRow && ((bool)row.Cells[colIdx_bEnabled].Value) && ((string)row.Cells[colIdx_sRegexError].Value) != string.Empty)
          {
            if (sb.Length > 0) sb.AppendLine();
            sb.AppendFormat("Title Filter ({0}): {1}", (row.Index + 1), row.Cells[colIdx_sRegexError].Value);
          }
        }
        foreach (DataGridViewRow row in dgvDescFilters.Rows)
        {
          if (!row.IsNewRow && ((bool)row.Cells[colIdx_bEnabled].Value) && ((string)row.Cells[colIdx_sRegexError].Value) != string.Empty)
          {
            if (sb.Length > 0) sb.AppendLine();
            sb.AppendFormat("Desc Filter ({0}): {1}", (row.Index + 1), row.Cells[colIdx_sRegexError].Value);
          }
        }

        var pos = lblHasInvalidFilters.PointToClient(Cursor.Position);
        // Extra height for amount of scrollbar to steal.
        toolTip1.Show(sb.ToString(), lblHasInvalidFilters, pos.X, pos.Y + 21, 5000);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void tabControlSetup_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (tabControlSetup.SelectedTab == tabPageLogging)
      {
        ReloadActiveLog();
      }
    }

    #endregion events

    #region DataGridView events

    private void SetRowStyle(DataGridViewRow row)
    {
      try
      {
        bool isMoveToDesc = (bool)row.Cells[colIdx_bMoveToDesc].Value;
        
        row.Cells[colIdx_sReplaceWith].Value = (isMoveToDesc ? LblMoveToDesc : (string)row.Cells[colIdx_sReplaceWith].Tag);
        
        // If the row is disabled then set the style appropriately, reset read only
        // and remove tooltips
        if (!(bool) row.Cells[colIdx_bEnabled].Value)
        {
          row.DefaultCellStyle = dgvCellStyleDisabled;
          row.ReadOnly = true;
          row.Cells[colIdx_bEnabled].ReadOnly = false;
          row.Cells[colIdx_sRegexPttn].ToolTipText = "Disabled";
          row.Cells[colIdx_sReplaceWith].ToolTipText = "Disabled";
          row.Cells[colIdx_sChannels].ToolTipText = "Disabled";
          // Remove the Channel selector button tooltip for the row
          row.Cells[colIdx_bttnChSelect].ToolTipText = null;
        }
        // If the row has a regex error then set the style appropriately, 
        // set tooltips and allow changes to the row
        else if ((string) row.Cells[colIdx_sRegexError].Value != string.Empty)
        {
          row.Cells[colIdx_sReplaceWith].Style = null;
          row.DefaultCellStyle = dgvCellStyleInvalidRegex;
          row.ReadOnly = false;
          row.Cells[colIdx_sRegexPttn].ToolTipText =
            string.Format("Regex Error: {0}", row.Cells[colIdx_sRegexError].Value);
          row.Cells[colIdx_sReplaceWith].ToolTipText = null;
          row.Cells[colIdx_sChannels].ToolTipText = ((string)row.Cells[colIdx_sChannels].Value).Wrap("; ", 55);

          // Enable the Channel selector button for the row
          row.Cells[colIdx_bttnChSelect].ToolTipText = "Open Channel Selector";
        }
        // Otherwise, set the style appropriately, set read only and tooltips appropriately
        else
        {
          // Set the row style
          row.DefaultCellStyle = cbSimpleFilter.Checked ? dgvCellStyleSimple : dgvCellStyleRegex;

          row.ReadOnly = false;
          row.Cells[colIdx_sReplaceWith].Style = (isMoveToDesc ? dgvCellStyleDisabled : null);
          row.Cells[colIdx_sReplaceWith].ReadOnly = isMoveToDesc;
          row.Cells[colIdx_sRegexPttn].ToolTipText = null;
          row.Cells[colIdx_sReplaceWith].ToolTipText = null;
          row.Cells[colIdx_sChannels].ToolTipText = ((string)row.Cells[colIdx_sChannels].Value).Wrap("; ", 55);

          // Enable the Channel selector button for the row
          row.Cells[colIdx_bttnChSelect].ToolTipText = "Open Channel Selector";
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Guard against updating while loading settings
      if (_settingsLoading) return;

      try
      {
        // Guard against event triggered from column or row selector
        if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

        var dgv = (DataGridView)sender;

        if (e.ColumnIndex == colIdx_bEnabled)
        {
          lblHasInvalidFilters.Visible = HasRegexErrors(dgvTitleFilters) || HasRegexErrors(dgvDescFilters);

          // Update the row style based on the Enabled state.
          SetRowStyle(dgv.Rows[e.RowIndex]);
        }
        else if (e.ColumnIndex == colIdx_sRegexPttn)
        {
          // Clear the error and disable the filter if the pattern was cleared.
          if (((string)dgv[colIdx_sRegexPttn, e.RowIndex].Value) == string.Empty)
          {
            dgv[colIdx_sRegexError, e.RowIndex].Value = string.Empty;
            dgv[colIdx_bEnabled, e.RowIndex].Value = false;
          }
          else
          {
            // Set the error column value with the regex error message, if present
            var error = Util.GetRegexError(GetRegexPattern(dgv.Rows[e.RowIndex]));
            dgv[colIdx_sRegexError, e.RowIndex].Value = error;

            // Set the style based on the regex error result
            SetRowStyle(dgv.Rows[e.RowIndex]);

            // If there is a regex error, warn about it.
            if (error != string.Empty)
            {
              lblHasInvalidFilters.Visible = true;
              // Display the error
              ShowRegexErrorMessage(error, e.RowIndex + 1);
            }
            else
            {
              lblHasInvalidFilters.Visible = HasRegexErrors(dgvTitleFilters) || HasRegexErrors(dgvDescFilters);
            }
          }
        }
        else if (e.ColumnIndex == colIdx_bMoveToDesc)
        {
          // If the pattern is cleared and the move-to string is cleared, then disable the filter
          if (((string) dgv[colIdx_sRegexPttn, e.RowIndex].Value) == string.Empty &&
              string.IsNullOrEmpty((string) dgv[colIdx_sReplaceWith, e.RowIndex].Tag))
          {
            dgv[colIdx_bEnabled, e.RowIndex].Value = false;
          }
          else
          {
            // This is safe to do BEFORE the SetRowStyle 
            // because Move to Desc sets the Replace With value.
            dgv[colIdx_bEnabled, e.RowIndex].Value = true;
          }

          SetRowStyle(dgv.Rows[e.RowIndex]);
        }
        else if (e.ColumnIndex == colIdx_sReplaceWith)
        {
          // Only backup the replace with value when it's not the move to desc value
          if ((string) dgv[colIdx_sReplaceWith, e.RowIndex].Value != LblMoveToDesc)
          {
            dgv[colIdx_sReplaceWith, e.RowIndex].Tag = dgv[colIdx_sReplaceWith, e.RowIndex].Value;
          }
        }
        else if (e.ColumnIndex == colIdx_sChannels)
        {
          // Enable the filter if it's edited to something other than "NONE"
          if ((string) dgv[colIdx_sChannels, e.RowIndex].Value != "NONE" && !dgv.Rows[e.RowIndex].IsNewRow)
          {
            dgv[colIdx_bEnabled, e.RowIndex].Value = true;
          }

          SetRowStyle(dgv.Rows[e.RowIndex]);
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }

      SettingsChanged = true;
    }

    private void dgvFilters_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        var dgv = (DataGridView)sender;

        // Enable the enabled check box when filter details are entered to the new row
        if (dgv.Rows[e.RowIndex].IsNewRow)
        {
          if (e.ColumnIndex == colIdx_sRegexPttn || e.ColumnIndex == colIdx_sReplaceWith)
          {
            dgv[colIdx_bEnabled, e.RowIndex].Value = true;
            dgv.BeginEdit(false);
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_CellLeave(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        // Guard against event triggered from column or row selector
        if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

        var dgv = (DataGridView)sender;
      
        // Guard against dropdown still open
        if (!channelsDropDown.Visible)
        {
          if ((bool)dgv[colIdx_bEnabled, e.RowIndex].Value)
          {
            if (e.ColumnIndex == colIdx_sRegexPttn || e.ColumnIndex == colIdx_sReplaceWith)
            {
              // Make sure to save an uncommitted text change when selecting a different row
              dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        // Guard against event triggered from column or row selector
        if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

        var dgv = (DataGridView)sender;

        // Guard against enabled checkbox in focus, allow events from that control to be the
        // sole decider of the Enabled property value.
        foreach (DataGridViewCell selectedCell in dgv.SelectedCells)
        {
          if (selectedCell.ColumnIndex == colIdx_bEnabled && selectedCell.RowIndex == e.RowIndex)
          {
            return;
          }
        }

        if (dgv.CurrentCellAddress.X != colIdx_bEnabled && !channelsDropDown.Visible &&
            ((bool)dgv[colIdx_bEnabled, e.RowIndex].Value) && ((string) dgv[colIdx_sRegexPttn, e.RowIndex].Value) == string.Empty)
        {
          // Disable the filter if the regex was not entered after the "Enabled" column was enabled
          dgv[colIdx_bEnabled, e.RowIndex].Value = false;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
    {
      try
      {
        // Guard against event triggered from column or row selector
        if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

        var dgv = (DataGridView)sender;

        // Handle only the Enabled checkbox left click for focus and text regex editing purposes
        if (e.Button == MouseButtons.Left && ((DataGridViewCell)dgv[e.ColumnIndex, e.RowIndex]) is DGVNoNullsCheckBoxCell)
        {
          // Save changes to enabled checkbox value if clicked
          if (e.ColumnIndex == colIdx_bEnabled || ((bool)dgv[colIdx_bEnabled, e.RowIndex].Value))
          {
            dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
          }

          // If Enabled was clicked, and the enabled value was set, and there
          // is no regex value, then go ahead and select the regex edit area
          // for immediate filter definition
          if (e.ColumnIndex == colIdx_bEnabled && ((bool) dgv[colIdx_bEnabled, e.RowIndex].Value) &&
              ((string) dgv[colIdx_sRegexPttn, e.RowIndex].Value) == string.Empty)
          {
            dgv.CurrentCell = dgv[colIdx_sRegexPttn, e.RowIndex];
            dgv.BeginEdit(false);
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
      try
      {
        // Guard against event triggered from column or row selector
        if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

        var dgv = (DataGridView)sender;

        if (e.Button == MouseButtons.Left)
        {
          // This will close the dropdown if it's open
          if (channelsDropDown.Visible)
          {
            channelsDropDown.HideDropDown();
          }            
          // Otherwise, open the dropdown if the Channel column was clicked
          else if (e.ColumnIndex == colIdx_sChannels && ((bool) dgv[colIdx_bEnabled, e.RowIndex].Value))
          {
            channelsDropDown.ShowDropDown(dgv[e.ColumnIndex, e.RowIndex]);
          }
        }
        else if (e.Button == MouseButtons.Right)
        {
          dgv.ClearSelection();
          dgv[e.ColumnIndex, e.RowIndex].Selected = true;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        var dgv = (DataGridView)sender;

        // Handle only if its a button column
        if ((dgv.Columns[e.ColumnIndex] is DataGridViewButtonColumn) && e.RowIndex >= 0 &&
            // and if it's our Channel Selector button column
            e.ColumnIndex == colIdx_bttnChSelect &&
            // and not the new row template
            e.RowIndex < dgv.Rows.Count - 1)
        {
          var row = dgv.Rows[e.RowIndex];

          if ((bool) row.Cells[colIdx_bEnabled].Value)
          {
            ChannelSelector.FilterItem filterItem = null;
            if (dgv == dgvTitleFilters)
            {
              filterItem = new ChannelSelector.FilterItem(row.Index, EPGFilter.Type.Title);
            }
            else if (dgv == dgvDescFilters)
            {
              filterItem = new ChannelSelector.FilterItem(row.Index, EPGFilter.Type.Description);
            }
            OpenChannelSelector(filterItem);
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      if (_settingsLoading) return;

      try
      {
        var dgv = (DataGridView)sender;

        // Enable all new filters except for the RowsAddTemplate
        dgv[colIdx_bEnabled, e.RowIndex].Value = !(e.RowIndex == dgv.Rows.Count - 1);
        // Show Channels as ALL for the new row.
        dgv[colIdx_sChannels, e.RowIndex].Value = "ALL";

        SetRowStyle(dgv.Rows[e.RowIndex]);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
    {
      try
      {
        // Set the Channels to ALL for the Rows Add Template which typically is viewable
        // and will steal clicks from the new row if it's clicked by the user.
        e.Row.Cells[colIdx_sChannels].Value = "ALL";
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_EditingControlShowing(object sender,
    DataGridViewEditingControlShowingEventArgs e)
    {
      if (e.Control is DataGridViewTextBoxEditingControl tb)
      {
        tb.PreviewKeyDown -= dgvEditingCtrl_PreviewKeyDown;
        tb.PreviewKeyDown += dgvEditingCtrl_PreviewKeyDown;
      }
    }

    private void dgvEditingCtrl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (!e.Alt && !e.Control && e.KeyCode == Keys.Return)
      {
        var tb = (DataGridViewTextBoxEditingControl) sender;
        var dgv = tb.EditingControlDataGridView;
        
        var curCell = dgv.CurrentCellAddress;
        // Prevent moving to the next column if the regex pattern is still blank.
        if (curCell.X == colIdx_sRegexPttn && tb.Text == string.Empty)
        {
          dgv.CurrentCell = dgv[colIdx_bEnabled, dgv.CurrentCellAddress.Y];
        }    
      }
    }

    private void dgvFilters_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        var dgv = (DataGridView)sender;
        var cell = dgv.CurrentCell;
        if (cell == null) return;
        
        // Guard against input to column and row selectors
        if (cell.RowIndex < 0) return;

        e.Handled = true;
        var cellRowEnabled = (bool)dgv[colIdx_bEnabled, cell.RowIndex].Value;

        // NOTE: Can't handle this with event, CurrentCellAddress not accurate at that timing
        var finalKeyPress = !e.Alt && !e.Control && e.KeyCode == Keys.Return;

        // Enabled column
        if (colIdx_bEnabled == cell.ColumnIndex && finalKeyPress)
        {
          cell.Value = !(bool)cell.Value;
          // Help the user enter a regex pattern by focusing on the
          // regex pattern column for them when enabling a filter with
          // that field blank.
          if ((bool)cell.Value && ((string)dgv[colIdx_sRegexPttn, cell.RowIndex].Value) == string.Empty)
          {
            dgv.CurrentCell = dgv[colIdx_sRegexPttn, cell.RowIndex];
            dgv.BeginEdit(false);
          }
        }
        // Regex column and content
        else if (colIdx_sRegexPttn == cell.ColumnIndex && cellRowEnabled && finalKeyPress)
        {
          dgv.BeginEdit(false);
        }
        // Move to description column
        else if (colIdx_bMoveToDesc == cell.ColumnIndex && cellRowEnabled && finalKeyPress)
        {
          cell.Value = !(bool)cell.Value;
        }
        // Replace With column
        else if (colIdx_sReplaceWith == cell.ColumnIndex && cellRowEnabled && finalKeyPress)
        {
          dgv.BeginEdit(false);
        }
        // Channels column
        else if (colIdx_sChannels == cell.ColumnIndex && cellRowEnabled)
        {
          // Hide channels dropdown when enter is pressed
          if (channelsDropDown.Visible && finalKeyPress)
          {
            channelsDropDown.HideDropDown();
          }
          // Show channels dropdown when listbox isn't currently focused and:
          //   enter pressed, or a-z keys pressed, or 0-9 keys pressed
          else if (!channelsDropDown.Visible && !e.Alt && !e.Control && 
                  ((e.KeyCode == Keys.Return) ||
                  ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
                  ))
          {
            channelsDropDown.ShowDropDown(cell);
          }
          else
          {
            e.Handled = false;
          }
        }
        // Channel Selector button column and button itself
        else if (colIdx_bttnChSelect == cell.ColumnIndex && cellRowEnabled && finalKeyPress)
        {
          ChannelSelector.FilterItem filterItem = null;
          if (dgv == dgvTitleFilters)
          {
            filterItem = new ChannelSelector.FilterItem(cell.RowIndex, EPGFilter.Type.Title);
          }
          else if (dgv == dgvDescFilters)
          {
            filterItem = new ChannelSelector.FilterItem(cell.RowIndex, EPGFilter.Type.Description);
          }
          OpenChannelSelector(filterItem);
        }
        // DataGridView didn't find appropriate key input, leave it as unhandled.
        else
        {
          e.Handled = false;
        }
      }
      catch (Exception ex)
      {
        // On exceptions turn off handling
        e.Handled = false;
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_Scroll(object sender, ScrollEventArgs e)
    {
      if (channelsDropDown.Visible)
      {
        channelsDropDown.HideDropDown();
      }

      // Hide the Ignore List panel when the DataGridViews are scrolled.
      if (pnlIgnoreList.Visible)
      {
        pnlIgnoreList.Visible = false;
      }
    }

    [System.Diagnostics.DebuggerStepThrough]
    private void dgvFilters_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      try
      {
        //Paint default cell
        e.Paint(e.CellBounds, DataGridViewPaintParts.All);
        e.Handled = true;

        var dgv = (DataGridView)sender;

        // Paint the DataGridViewButtonCell with an image in it
        if (e.ColumnIndex == colIdx_bttnChSelect && e.RowIndex > -1)
        {
          // then check if the cell currently has focus
          if ((bool)dgv[colIdx_bEnabled, e.RowIndex].Value && dgv.CurrentCell != null && e.ColumnIndex == dgv.CurrentCell.ColumnIndex && e.RowIndex == dgv.CurrentCell.RowIndex)
          {
            using (System.Drawing.Image img = Resources.img_ellipsisFocus)
              e.Graphics.DrawImage(img, e.CellBounds.Left + 4, e.CellBounds.Top + 5, img.Width, img.Height);
          }
          else
          {
            using (var img = Resources.img_ellipsis)
              e.Graphics.DrawImage(img, e.CellBounds.Left + 4, e.CellBounds.Top + 5, img.Width, img.Height);
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    [System.Diagnostics.DebuggerStepThrough]
    private void dgvFilters_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
      try
      {
        var dgv = (DataGridView)sender;

        // Get the row number
        string rowNum = (e.RowIndex + 1).ToString();

        // Determine if this is the "current" cell row
        bool selected = dgv.CurrentRow != null && e.RowIndex == dgv.CurrentRow.Index;

        // Calculate the amount of left padding required based on resulting width
        int padding = (selected ? 7 : 5);

        // Set the font style based on selection state
        var fontFam = new System.Drawing.FontFamily(GenericFontFamilies.SansSerif);
        var fontStyle = selected ? FontStyle.Bold : FontStyle.Regular;
        var font = new Font(fontFam, 8.25f, fontStyle);

        // Set the text alignment formatting
        var format = new StringFormat();
        format.Alignment = StringAlignment.Far;
        format.LineAlignment = StringAlignment.Center;

        // Draw the new row count using DrawString passing its font and formatting settings
        var rect = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, dgv.RowHeadersWidth - padding, e.RowBounds.Height);
        e.Graphics.DrawString(rowNum, font, SystemBrushes.ControlText, rect, format);

        // Explicitly dispose objects from the peanut gallery
        font.Dispose();
        fontFam.Dispose();
        format.Dispose();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion DataGridView events

    #endregion event handlers
  }
}
