using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.Utils;
using EPGCleanerPlugin.Properties;
using TvDatabase;

namespace EPGCleanerPlugin.UI
{
  public partial class EPGCleanerSetup : SetupTv.SectionSettings
  {
    #region constants and fields

    // Column indexes of the filter grids, in the designer's column order
    private const int colIdx_bEnabled = 0;
    private const int colIdx_sRegexPttn = 1;
    private const int colIdx_bMoveToDesc = 2;
    private const int colIdx_sReplaceWith = 3;
    private const int colIdx_sChannels = 4;
    private const int colIdx_bttnChSelect = 5;
    private const int colIdx_sRegexError = 7;

    // Shown in the Replace With column of a filter that moves its match to the description (as EPGCleaner logs it)
    private const string LblMoveToDesc = "[move to description]";
    /// <summary>
    /// Header text of both pattern columns while simple filters are off.
    /// </summary>
    private const string LblRegexExpression = "Regex Expression:";
    private const string LblCleanerLogDescOrig = "Original description";
    private const string LblCleanerLogDescNew = "Cleaned description";

    /// <summary>
    /// Which rows GetFilterTestRows takes: every enabled row, the enabled rows with a selection, or
    /// the enabled rows for one channel.
    /// </summary>
    private enum FilterTestOptions
    {
      AllFilters,
      SelectedFilters,
      ChannelFilters
    }

    // Row styles of the filter grids
    private readonly DataGridViewCellStyle dgvCellStyleDisabled = new DataGridViewCellStyle();
    private readonly DataGridViewCellStyle dgvCellStyleInvalidRegex = new DataGridViewCellStyle();
    private readonly DataGridViewCellStyle dgvCellStyleRegex = new DataGridViewCellStyle();
    private readonly DataGridViewCellStyle dgvCellStyleSimple = new DataGridViewCellStyle();

    /// <summary>
    /// One drop-down serves both the grids' Channels cells and the channel text boxes, so it is
    /// hidden before any other channel editor opens.
    /// </summary>
    private ChannelsDropDown channelsDropDown;

    // True while the settings are put into the controls: their change events are not user changes then
    private bool _settingsLoading;

    // Last write time of each log as it is displayed (MinValue: not displayed)
    private DateTime _dtDisplayedCleanerLog = DateTime.MinValue;
    private DateTime _dtDisplayedSchedRepairLog = DateTime.MinValue;
    private DateTime _dtDisplayedDebugLog = DateTime.MinValue;
    private DateTime _dtDisplayedErrorLog = DateTime.MinValue;

    // Filters copied with the Copy menu: enabled, pattern, move to description, replace with, channels
    private readonly List<object[]> _copiedFilters = new List<object[]>();

    /// <summary> The user changed settings since they were loaded or saved </summary>
    private bool SettingsChanged { get; set; }

    #endregion constants and fields

    /// <summary>
    /// Builds the page only. OnSectionActivated puts the settings into the controls.
    /// </summary>
    public EPGCleanerSetup()
    {
      // The row styles and the drop-down are made first: the grids' RowsAdded and Scroll handlers
      // use them while InitializeComponent runs.
      dgvCellStyleDisabled.ForeColor = SystemColors.GrayText;
      dgvCellStyleDisabled.BackColor = SystemColors.Control;
      dgvCellStyleDisabled.SelectionForeColor = SystemColors.GrayText;
      dgvCellStyleDisabled.SelectionBackColor = SystemColors.ControlLight;
      dgvCellStyleInvalidRegex.ForeColor = Color.Firebrick;
      dgvCellStyleInvalidRegex.BackColor = Color.MistyRose;
      dgvCellStyleInvalidRegex.SelectionForeColor = Color.MistyRose;
      dgvCellStyleInvalidRegex.SelectionBackColor = Color.Firebrick;
      dgvCellStyleRegex.ForeColor = SystemColors.WindowText;
      dgvCellStyleRegex.BackColor = SystemColors.Window;
      // Simple-filter rows get blue text, which tells them apart from regex rows.
      dgvCellStyleSimple.ForeColor = Color.FromArgb(0, 70, 213);
      dgvCellStyleSimple.BackColor = SystemColors.Window;

      channelsDropDown = new ChannelsDropDown(this);

      InitializeComponent();

      // Mono sizes the selected page to its TabControl when InitializeComponent adds it, before the TabControl is
      // sized, and the page's anchored controls take their distances from that small page: give the page its size
      // again and let its controls take their distances from it.
      foreach (var tabControl in new[] { tabControlSetup, tabControlFilters, tabControlLogging })
      {
        var page = tabControl.SelectedTab;
        page.SuspendLayout();
        page.Bounds = tabControl.DisplayRectangle;
        foreach (Control control in page.Controls)
        {
          var anchor = control.Anchor;
          control.Anchor = AnchorStyles.None;
          control.Anchor = anchor;
        }
        page.ResumeLayout(false);
      }

      // The designer holds the Logging and Debug Log tabs; they are shown when logging and debug are switched on.
      tabControlSetup.TabPages.Remove(tabPageLogging);
      SetDebugLogVisiblity(false);

      // Deleting and moving filters removes rows without changing any cell value
      dgvTitleFilters.RowsRemoved += (sender, e) => SettingsChanged = true;
      dgvDescFilters.RowsRemoved += (sender, e) => SettingsChanged = true;
    }

    #region section activation

    /// <summary>
    /// Puts the settings into the controls. _settingsLoading keeps the change handlers from
    /// counting this as a user change. SettingsChanged is reset in finally, so even a failed load
    /// leaves nothing marked as changed.
    /// </summary>
    public override void OnSectionActivated()
    {
      _settingsLoading = true;
      try
      {
        ChannelManager.LoadDisplayChannels();
        Settings.Load();

        // general settings
        cbUpperToTitleCase.Checked = Settings.UpperToTitleCase;
        // ALL stands for every channel; otherwise the saved channel ids are shown by display name.
        tbUpperToTitleChannels.Text = Settings.UpperToTitleCaseAllChannels
          ? ChannelManager.ALL : ChannelManager.GetCsvDisplayNamesWithAllOrNone(Settings.UpperToTitleCaseChannelIds);
        tbIgnoreList.Lines = Settings.UpperToTitleCaseIgnoreList.ToArray();
        cbFixShortDesc.Checked = Settings.FixShortDesc;
        // The separator is saved with spaces around it and shown trimmed here.
        tbSeparator.Text = Settings.FixShortDescSeparator.Trim();
        tbFixShortDescChannels.Text = Settings.FixShortDescAllChannels
          ? ChannelManager.ALL : ChannelManager.GetCsvDisplayNamesWithAllOrNone(Settings.FixShortDescChannelIds);
        cbSimpleFilter.Checked = Settings.SimpleFilter;
        cbFiltersMatchAll.Checked = Settings.FiltersMatchAll;
        cbRepairSchedules.Checked = Settings.RepairSchedules;
        SetNumericValue(nbSchedRepairMins, Settings.MaxScheduleRepairMins);
        tbTestTitle.Text = Settings.TestTitle;
        syncTbTestDesc.Text = Settings.TestDescription;

        // Enable the settings' dependent controls also when a check box kept its value
        cbUpperToTitleCase_CheckedChanged(cbUpperToTitleCase, EventArgs.Empty);
        cbFixShortDesc_CheckedChanged(cbFixShortDesc, EventArgs.Empty);
        cbRepairSchedules_CheckedChanged(cbRepairSchedules, EventArgs.Empty);

        // logging settings
        cbLogging.Checked = Settings.LogEnabled;
        cbDebug.Checked = Settings.Debug;
        SetNumericValue(nbSchedLogKeepDays, Settings.SchedRepairLogKeepDays);
        SetNumericValue(nbDebugLogKeepDays, Settings.DebugLogKeepDays);
        SetNumericValue(nbErrorLogKeepDays, Settings.ErrorLogKeepDays);
        cbSchedLogAll.Checked = Settings.SchedRepairLogShowAll;
        cbCleanerLogDesc.Checked = Settings.CleanerLogShowDescriptions;

        // filters
        LoadFilters(dgvTitleFilters, Settings.TitleFilters);
        LoadFilters(dgvDescFilters, Settings.DescriptionFilters);
        cbSimpleFilter_CheckedChanged(cbSimpleFilter, EventArgs.Empty);

        // "Filters for Channel" test menu: the display channels after its (hidden) ALL item and separator
        while (menuFiltersForChannel.DropDownItems.Count > 2)
        {
          // Items from index 2 on are channels added by an earlier activation. Removing them
          // avoids listing a channel twice.
          menuFiltersForChannel.DropDownItems.RemoveAt(2);
        }
        foreach (var channel in ChannelManager.DisplayChannels)
        {
          menuFiltersForChannel.DropDownItems.Add(channel.DisplayName);
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
      finally
      {
        _settingsLoading = false;
        SettingsChanged = false;
      }
    }

    /// <summary>
    /// Writes the controls back to Settings and saves them. The other settings are taken from the
    /// controls only when SettingsChanged, but the test texts are always taken.
    /// </summary>
    public override void OnSectionDeActivated()
    {
      try
      {
        // Close the channels drop-down (it writes its choice back) and commit a filter being edited
        if (channelsDropDown.Visible)
        {
          channelsDropDown.HideDropDown();
        }
        dgvTitleFilters.EndEdit();
        dgvDescFilters.EndEdit();

        if (SettingsChanged)
        {
          // general settings
          Settings.UpperToTitleCase = cbUpperToTitleCase.Checked;
          // Text equal to ALL sets the all-channels flag; the ids are taken from the same text
          // either way.
          Settings.UpperToTitleCaseAllChannels = tbUpperToTitleChannels.Text == ChannelManager.ALL;
          Settings.UpperToTitleCaseChannelIds = ChannelManager.GetChannelIds(tbUpperToTitleChannels.Text);
          var ignoreList = new List<string>();
          foreach (var line in tbIgnoreList.Lines)
          {
            // Blank lines are dropped and the rest trimmed.
            if (!line.IsNullEmptyOrSpace())
            {
              ignoreList.Add(line.Trim());
            }
          }
          Settings.UpperToTitleCaseIgnoreList = ignoreList;
          Settings.FixShortDesc = cbFixShortDesc.Checked;
          // The separator is put between spaces, as the filter tester shows it
          Settings.FixShortDescSeparator = tbSeparator.Text.Trim() == string.Empty ? " " : string.Format(" {0} ", tbSeparator.Text);
          Settings.FixShortDescAllChannels = tbFixShortDescChannels.Text == ChannelManager.ALL;
          Settings.FixShortDescChannelIds = ChannelManager.GetChannelIds(tbFixShortDescChannels.Text);
          Settings.SimpleFilter = cbSimpleFilter.Checked;
          Settings.FiltersMatchAll = cbFiltersMatchAll.Checked;
          Settings.RepairSchedules = cbRepairSchedules.Checked;
          Settings.MaxScheduleRepairMins = (int)nbSchedRepairMins.Value;

          // logging settings
          Settings.LogEnabled = cbLogging.Checked;
          Settings.Debug = cbDebug.Checked;
          Settings.SchedRepairLogKeepDays = (int)nbSchedLogKeepDays.Value;
          Settings.DebugLogKeepDays = (int)nbDebugLogKeepDays.Value;
          Settings.ErrorLogKeepDays = (int)nbErrorLogKeepDays.Value;
          Settings.SchedRepairLogShowAll = cbSchedLogAll.Checked;
          Settings.CleanerLogShowDescriptions = cbCleanerLogDesc.Checked;

          // filters
          Settings.TitleFilters = GetFilters(dgvTitleFilters);
          Settings.DescriptionFilters = GetFilters(dgvDescFilters);
        }

        // The filter tester's texts change without marking the settings changed
        Settings.TestTitle = tbTestTitle.Text;
        Settings.TestDescription = syncTbTestDesc.Text;

        // Also saves what the log viewers set (e.g. the cleaner log's group sorting)
        if (Settings.IsChanged)
        {
          Settings.Save();
        }
        // Reset even when nothing was saved, so the next activation starts unchanged.
        SettingsChanged = false;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// NumericUpDown.Value throws when set outside Minimum..Maximum, so a stored value is clamped
    /// first. For example, 500 with a Maximum of 120 gives 120.
    /// </summary>
    private static void SetNumericValue(NumericUpDown numericUpDown, int value)
    {
      numericUpDown.Value = Math.Max(numericUpDown.Minimum, Math.Min(numericUpDown.Maximum, value));
    }

    /// <summary>
    /// Replaces the grid's filters with the given list, in stored order. A pattern that fails to
    /// convert to simple form is logged and shown as stored.
    /// </summary>
    private void LoadFilters(DataGridView dgv, List<EPGFilter> filters)
    {
      // Remove the displayed filters, keeping the new row template
      for (var i = dgv.Rows.Count - 1; i >= 0; i--)
      {
        // Removing from the end keeps the indexes of the rows still to check.
        if (!dgv.Rows[i].IsNewRow)
        {
          dgv.Rows.RemoveAt(i);
        }
      }

      foreach (var filter in filters)
      {
        var pattern = filter.RegexPattern;
        if (cbSimpleFilter.Checked)
        {
          try
          {
            pattern = Util.RegexToSimple(pattern);
          }
          catch (Exception ex)
          {
            // NewRowIndex + 1 is the number the row header will show for this filter.
            Log.Error.Write(ex, "{0} Filter [{1}]", (dgv == dgvTitleFilters ? "Title" : "Description"), dgv.NewRowIndex + 1);
          }
        }

        // Inserting at NewRowIndex appends just before the new row template. The ReplaceWith text
        // is shown escaped.
        InsertFilterRow(dgv, dgv.NewRowIndex, filter.Enabled, pattern, filter.MoveToDescription, filter.ReplaceWith.Escape(),
          filter.ApplyToAllChannels ? ChannelManager.ALL : ChannelManager.GetCsvDisplayNamesWithAllOrNone(filter.ChannelIds));
      }
    }

    /// <summary>
    /// Builds the filters from the grid rows, in grid order, which is the order in which they run.
    /// </summary>
    private List<EPGFilter> GetFilters(DataGridView dgv)
    {
      var filters = new List<EPGFilter>();

      foreach (DataGridViewRow row in dgv.Rows)
      {
        // A filter without pattern has nothing to do
        if (row.IsNewRow || (string)row.Cells[colIdx_sRegexPttn].Value == string.Empty) continue;

        var moveToDesc = (bool)row.Cells[colIdx_bMoveToDesc].Value;
        var channels = (string)row.Cells[colIdx_sChannels].Value;
        // A move-to-description row shows LblMoveToDesc in the cell, so its own text is read from
        // the Tag.
        var replaceWith = moveToDesc ? (string)row.Cells[colIdx_sReplaceWith].Tag : (string)row.Cells[colIdx_sReplaceWith].Value;

        var filter = new EPGFilter();
        filter.Enabled = (bool)row.Cells[colIdx_bEnabled].Value;
        // The server applies the pattern as a regex
        filter.RegexPattern = GetRegexPattern(row);
        filter.ReplaceWith = replaceWith.UnEscape();
        filter.MoveToDescription = moveToDesc;
        filter.ApplyToAllChannels = channels == ChannelManager.ALL;
        filter.ChannelIds = ChannelManager.GetChannelIds(channels);
        // Any non-empty error message marks the filter as having a regex error.
        filter.RegexError = (string)row.Cells[colIdx_sRegexError].Value != string.Empty;
        filters.Add(filter);
      }

      return filters;
    }

    #endregion section activation

    #region admin methods

    /// <summary>
    /// Moves each selected row up one place, top row first. A row moves only while its index minus
    /// the selected rows above it is positive, so a block at the top keeps its place and order. For
    /// example, rows 0 and 1 give 0-0=0 and 1-1=0, so neither moves.
    /// </summary>
    private void MoveSelectedFiltersUp(DataGridView dgv)
    {
      try
      {
        var currCell = dgv.CurrentCell;
        var selectedRows = GetSelectedRows(dgv);

        // Loop through the selected rows and move each row up
        for (var i = 0; i < selectedRows.Count; i++)
        {
          // Ensure the selected filter is still below the selected filters above it.
          if (selectedRows[i].Index - i > 0)
          {
            var curIndex = selectedRows[i].Index;
            // Removing raises RowsRemoved, which marks the settings changed.
            dgv.Rows.Remove(selectedRows[i]);

            // Temporarily disable adding tasks while inserting into the list
            dgv.RowsAdded -= dgvFilters_RowsAdded;
            // With RowsAdded off, the re-inserted row keeps its Enabled and Channels values
            // instead of getting the new-filter defaults.
            dgv.Rows.Insert(curIndex - 1, selectedRows[i]);
            dgv.RowsAdded += dgvFilters_RowsAdded;
          }
        }

        // Reset the selection and highlight
        dgv.CurrentCell = currCell;
        // The current cell is put back before this, because setting it changes the selection. The
        // selected rows are restored after.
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

    /// <summary>
    /// Moves selected rows down one place, bottom row first. A row must stay above the new row
    /// template, counting the selected rows below it. With 4 filters plus the template (5 rows),
    /// filter index 3 gives 3+0 &lt; 3, which is false, so it stays.
    /// </summary>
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
            // As when moving up, RowsAdded is off so the row keeps its values.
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

    /// <summary>
    /// Starts editing a new pattern: in the new row template when no filter row is current,
    /// otherwise in a row inserted just below the current one.
    /// </summary>
    private void AddNewFilter(DataGridView dgv)
    {
      try
      {
        // The last row, at Rows.Count - 1, is the new row template.
        if (dgv.CurrentCell == null || dgv.CurrentCell.RowIndex == -1 || dgv.CurrentCell.RowIndex >= dgv.Rows.Count - 1)
        {
          dgv.CurrentCell = dgv[colIdx_sRegexPttn, dgv.Rows.Count - 1];
        }
        else
        {
          // This insert raises RowsAdded, which enables the row and sets its channels to ALL.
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

    /// <summary>
    /// Deletes rows whose pattern cell is selected, and empty-pattern rows whose Enabled cell is
    /// selected. Rows selected only in other columns stay.
    /// </summary>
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
          // Rows are removed from the end so earlier indexes stay valid. prevRowIdx ends as the
          // row above the topmost deleted one, or 0.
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
          // The current column is kept while the current row moves to prevRowIdx.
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

        // Clearing the current cell ends any edit before the values change. Each change raises
        // CellValueChanged, which restyles the row.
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

    /// <summary>
    /// A row that fails to convert is logged and left as it is; the other rows are still converted.
    /// </summary>
    private void ConvertSelectedFiltersToRegex(DataGridView dgv)
    {
      var selectedRows = GetSelectedRows(dgv);

      foreach (DataGridViewRow row in selectedRows)
      {
        try
        {
          // The new value raises CellValueChanged, which checks the pattern again and restyles the
          // row.
          row.Cells[colIdx_sRegexPttn].Value = Util.SimpleToRegex((string) row.Cells[colIdx_sRegexPttn].Value);
        }
        catch (Exception ex)
        {
          Log.Error.Write(ex, "{0} Filter [{1}]", (dgv == dgvTitleFilters ? "Title" : "Description"), row.Index + 1);
        }
      }
    }

    /// <summary>
    /// Same as ConvertSelectedFiltersToRegex, in the other direction.
    /// </summary>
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

    /// <summary>
    /// Stores values in the order PasteFilters reads them. Replace With comes from the Tag, so a
    /// move-to-description row copies its kept text, not the label. A null Tag becomes empty.
    /// </summary>
    private void CopySelectedFilters(DataGridView dgv)
    {
      try
      {
        _copiedFilters.Clear();
        foreach (var row in GetSelectedRows(dgv))
        {
          _copiedFilters.Add(new object[]
          {
            row.Cells[colIdx_bEnabled].Value,
            row.Cells[colIdx_sRegexPttn].Value,
            row.Cells[colIdx_bMoveToDesc].Value,
            row.Cells[colIdx_sReplaceWith].Tag ?? string.Empty,
            row.Cells[colIdx_sChannels].Value
          });
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Inserts the copied filters after the current filter row, or before the new row template, in
    /// copied order, and leaves them selected.
    /// </summary>
    private void PasteFilters(DataGridView dgv)
    {
      try
      {
        // Paste below the current filter, or at the end
        var index = (dgv.CurrentCell == null || dgv.CurrentCell.RowIndex == -1 || dgv.Rows[dgv.CurrentCell.RowIndex].IsNewRow)
          ? dgv.NewRowIndex : dgv.CurrentCell.RowIndex + 1;

        dgv.ClearSelection();
        foreach (var values in _copiedFilters)
        {
          // Only title filters move their match to the description
          var row = InsertFilterRow(dgv, index++, (bool)values[0], (string)values[1],
            dgv == dgvTitleFilters && (bool)values[2], (string)values[3], (string)values[4]);
          row.Selected = true;
        }

        // InsertFilterRow bypasses the cell change handler, so the error label and SettingsChanged
        // are updated here.
        lblHasInvalidFilters.Visible = HasRegexErrors(dgvTitleFilters) || HasRegexErrors(dgvDescFilters);
        SettingsChanged = true;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary> Inserts a filter row with its regex error and style, without the grid's cell change handling </summary>
    private DataGridViewRow InsertFilterRow(DataGridView dgv, int index, bool enabled, string pattern, bool moveToDesc,
      string replaceWith, string channels)
    {
      // The caller's state is restored afterwards, so LoadFilters, which already has it set, keeps
      // it set.
      var settingsLoading = _settingsLoading;
      _settingsLoading = true;
      try
      {
        // Insert raises RowsAdded and cell value events; with _settingsLoading set those handlers
        // return at once, so the values set here stay.
        dgv.Rows.Insert(index, 1);
        var row = dgv.Rows[index];

        row.Cells[colIdx_bEnabled].Value = enabled;
        row.Cells[colIdx_sRegexPttn].Value = pattern;
        row.Cells[colIdx_bMoveToDesc].Value = moveToDesc;
        // SetRowStyle shows the Replace With value kept in the tag, or the move to description label
        row.Cells[colIdx_sReplaceWith].Tag = replaceWith;
        row.Cells[colIdx_sChannels].Value = channels;
        // An empty pattern has no error. The error is set after the pattern cell because
        // GetRegexPattern reads the row.
        row.Cells[colIdx_sRegexError].Value = pattern == string.Empty ? string.Empty : Util.GetRegexError(GetRegexPattern(row));
        // SetRowStyle also fills the Replace With value, from the Tag set above or with the
        // move-to-description label.
        SetRowStyle(row);

        return row;
      }
      finally
      {
        _settingsLoading = settingsLoading;
      }
    }

    /// <summary> The filter rows having any selected cell, in grid order </summary>
    private List<DataGridViewRow> GetSelectedRows(DataGridView dgv)
    {
      var selectedRows = new List<DataGridViewRow>();

      foreach (DataGridViewRow row in dgv.Rows)
      {
        if (!row.IsNewRow && (row.Selected || RowHasAnySelectedCells(row)))
        {
          selectedRows.Add(row);
        }
      }

      return selectedRows;
    }

    private bool RowHasAnySelectedCells(DataGridViewRow row)
    {
      foreach (DataGridViewCell cell in row.Cells)
      {
        if (cell.Selected) return true;
      }
      return false;
    }

    /// <summary>
    /// True if any of the filter rows applies to a channel of channelNames (ALL, NONE or
    /// display names joined by ChannelManager.Separator).
    /// </summary>
    private bool RowsContainAnyOfChannelNames(List<DataGridViewRow> rows, string channelNames)
    {
      // A blank or NONE channel list matches no row.
      if (channelNames.IsNullEmptyOrSpace() || channelNames == ChannelManager.NONE) return false;

      var names = new List<string>(channelNames.Split(new[] { ChannelManager.Separator }, StringSplitOptions.RemoveEmptyEntries));

      foreach (var row in rows)
      {
        var rowChannels = (string)row.Cells[colIdx_sChannels].Value;

        if (rowChannels.IsNullEmptyOrSpace() || rowChannels == ChannelManager.NONE) continue;
        // ALL on either side matches any row that has channels.
        if (rowChannels == ChannelManager.ALL || channelNames == ChannelManager.ALL) return true;

        foreach (var name in rowChannels.Split(new[] { ChannelManager.Separator }, StringSplitOptions.RemoveEmptyEntries))
        {
          // Names match only whole and with the same case.
          if (names.Contains(name)) return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Opens the channel selector for one filter row's Channels cell. A null item does nothing.
    /// </summary>
    private void OpenChannelSelector(ChannelSelector.FilterItem filterItem)
    {
      try
      {
        if (filterItem == null) return;

        var dgv = filterItem.FilterType == EPGFilter.Type.Title ? dgvTitleFilters : dgvDescFilters;
        var cell = dgv[colIdx_sChannels, filterItem.RowIndex];

        // The drop-down is closed first so that its choice is written to the cell before the
        // selector reads it.
        if (channelsDropDown.Visible)
        {
          channelsDropDown.HideDropDown();
        }

        using (var selector = new ChannelSelector((string)cell.Value))
        {
          // The grid's cell value change handler enables and restyles the filter
          if (selector.ShowDialog(this) == DialogResult.OK)
          {
            cell.Value = selector.Channels;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Same as the overload above for a channel text box. tbChannels_TextChanged then marks the
    /// settings changed.
    /// </summary>
    private void OpenChannelSelector(TextBox tbChannels)
    {
      try
      {
        if (channelsDropDown.Visible)
        {
          channelsDropDown.HideDropDown();
        }

        using (var selector = new ChannelSelector(tbChannels.Text))
        {
          if (selector.ShowDialog(this) == DialogResult.OK)
          {
            tbChannels.Text = selector.Channels;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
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
        // The title follows the control the tip belongs to; any other control gets no title.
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

    /// <summary>
    /// Lists the error of every enabled filter with an invalid pattern, title filters first,
    /// numbered as in the row headers. Disabled rows are left out.
    /// </summary>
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

        // The tip opens at the cursor, 21 px lower, for 5 seconds.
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
      // The active log is reloaded each time the Logging tab is shown.
      if (tabControlSetup.SelectedTab == tabPageLogging)
      {
        ReloadActiveLog();
      }
    }

    #endregion events

    #region DataGridView events

    /// <summary>
    /// Sets a row's look from its state, in this priority: disabled, then regex error, then normal
    /// (simple or regex style). Replace With always gets LblMoveToDesc or the Tag text; the Tag
    /// keeps the user's text either way.
    /// </summary>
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
          // A disabled row keeps only its Enabled cell editable, so it can be switched back on.
          foreach (DataGridViewCell cell in row.Cells) { cell.ReadOnly = cell.ColumnIndex != colIdx_bEnabled; }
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
          // The disabled look a move-to-description row gives Replace With is removed, so the
          // error style covers the whole row.
          row.Cells[colIdx_sReplaceWith].Style = null;
          row.DefaultCellStyle = dgvCellStyleInvalidRegex;
          // Read-only goes back to each column's setting. Replace With stays editable here, even
          // for a move-to-description row.
          foreach (DataGridViewCell cell in row.Cells) { cell.ReadOnly = cell.OwningColumn.ReadOnly; }
          row.Cells[colIdx_sRegexPttn].ToolTipText =
            string.Format("Regex Error: {0}", row.Cells[colIdx_sRegexError].Value);
          row.Cells[colIdx_sReplaceWith].ToolTipText = null;
          // The tooltip wraps the channel list on the separator at 55 characters.
          row.Cells[colIdx_sChannels].ToolTipText = ((string)row.Cells[colIdx_sChannels].Value).Wrap(ChannelManager.Separator, 55);

          // Enable the Channel selector button for the row
          row.Cells[colIdx_bttnChSelect].ToolTipText = "Open Channel Selector";
        }
        // Otherwise, set the style appropriately, set read only and tooltips appropriately
        else
        {
          // Set the row style
          row.DefaultCellStyle = cbSimpleFilter.Checked ? dgvCellStyleSimple : dgvCellStyleRegex;

          foreach (DataGridViewCell cell in row.Cells) { cell.ReadOnly = cell.OwningColumn.ReadOnly; }
          row.Cells[colIdx_sReplaceWith].Style = (isMoveToDesc ? dgvCellStyleDisabled : null);
          // Replace With only shows the label on a move-to-description row, so it is locked.
          row.Cells[colIdx_sReplaceWith].ReadOnly = isMoveToDesc;
          row.Cells[colIdx_sRegexPttn].ToolTipText = null;
          row.Cells[colIdx_sReplaceWith].ToolTipText = null;
          row.Cells[colIdx_sChannels].ToolTipText = ((string)row.Cells[colIdx_sChannels].Value).Wrap(ChannelManager.Separator, 55);

          // Enable the Channel selector button for the row
          row.Cells[colIdx_bttnChSelect].ToolTipText = "Open Channel Selector";
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Handles a user edit of one filter cell: keeps Enabled, the regex error, the Replace With tag
    /// and the row style in step. SettingsChanged is set after the try, so a handling error still
    /// marks a change; only the early returns skip it.
    /// </summary>
    private void dgvFilters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Guard against updating while loading settings
      if (_settingsLoading) return;

      try
      {
        // Guard against event triggered from column or row selector
        if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

        var dgv = (DataGridView)sender;

        // Mono reads the new row's values as empty until its edit has ended and it is added: handle the edit then
        if (dgv.Rows[e.RowIndex].IsNewRow && dgv.IsCurrentCellInEditMode)
        {
          // The same event is run again once the current message is handled, and then the end-edit
          // check.
          BeginInvoke(new Action(() => { dgvFilters_CellValueChanged(sender, e); dgvFilters_CellEndEdit(sender, e); }));
          return;
        }

        if (e.ColumnIndex == colIdx_bEnabled)
        {
          // Enabling or disabling a row with a regex error can change whether the error label is
          // needed.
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
            // Setting Enabled raises this handler again for the Enabled column, which updates the
            // label and restyles the row.
            dgv[colIdx_bEnabled, e.RowIndex].Value = false;
          }
          else
          {
            // Set the error column value with the regex error message, if present
            var error = Util.GetRegexError(GetRegexPattern(dgv.Rows[e.RowIndex]));
            // The error must be in place before SetRowStyle, which picks the style from it.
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
            // GetFilters and CopySelectedFilters read the user's text from the Tag, because the
            // cell shows the label on move-to-description rows.
            dgv[colIdx_sReplaceWith, e.RowIndex].Tag = dgv[colIdx_sReplaceWith, e.RowIndex].Value;
          }
        }
        else if (e.ColumnIndex == colIdx_sChannels)
        {
          // Enable the filter if it's edited to something other than "NONE"
          if ((string) dgv[colIdx_sChannels, e.RowIndex].Value != ChannelManager.NONE && !dgv.Rows[e.RowIndex].IsNewRow)
          {
            // The new row template is never enabled here, since it is not yet a filter.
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

    /// <summary>
    /// Entering a cell of the new row template fills its defaults. For the pattern or Replace With
    /// cell, it also enables the row and starts the edit.
    /// </summary>
    private void dgvFilters_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        var dgv = (DataGridView)sender;

        // Enable the enabled check box when filter details are entered to the new row
        if (dgv.Rows[e.RowIndex].IsNewRow)
        {
          // Mono raises no DefaultValuesNeeded
          dgvFilters_DefaultValuesNeeded(sender, new DataGridViewRowEventArgs(dgv.Rows[e.RowIndex]));
          // Only these two text cells enable the new row; other cells leave it disabled.
          if (e.ColumnIndex == colIdx_sRegexPttn || e.ColumnIndex == colIdx_sReplaceWith)
          {
            dgv[colIdx_bEnabled, e.RowIndex].Value = true;
            dgv.BeginEdit(false);
            // Mono reads the new row as disabled until it is added: let typing begin the edit
            dgv.CurrentCell.ReadOnly = false;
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
          // Only enabled rows have editable text cells to commit.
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

    /// <summary>
    /// After an edit ends, a row still enabled with an empty pattern is disabled again. This does
    /// not happen while the user is on its Enabled cell or has the channels drop-down open.
    /// </summary>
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

    /// <summary>
    /// A check box cell keeps its new value uncommitted until the cell is left, so a click is
    /// committed here to raise CellValueChanged at once. Check boxes of disabled rows are read-only
    /// and are not committed.
    /// </summary>
    private void dgvFilters_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
    {
      try
      {
        // Guard against event triggered from column or row selector
        if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

        var dgv = (DataGridView)sender;

        // Handle only the Enabled checkbox left click for focus and text regex editing purposes
        if (e.Button == MouseButtons.Left && dgv[e.ColumnIndex, e.RowIndex] is DGVNoNullsCheckBoxCell)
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
            // Only enabled rows open the drop-down; the Channels cell of a disabled row is
            // read-only.
            channelsDropDown.ShowDropDown(dgv[e.ColumnIndex, e.RowIndex]);
          }
        }
        else if (e.Button == MouseButtons.Right)
        {
          // A right click selects just that cell, so the context menu acts on its row.
          dgv.ClearSelection();
          dgv[e.ColumnIndex, e.RowIndex].Selected = true;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Opens the channel selector from the button column of an enabled filter row. The new row
    /// template, the last row, is left out.
    /// </summary>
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

          // A disabled row does not open the selector.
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

    /// <summary>
    /// New rows get Enabled true and Channels ALL, except the new row template (the last row),
    /// which stays disabled. Skipped while loading and in InsertFilterRow; move operations unhook
    /// it so moved rows keep their values.
    /// </summary>
    private void dgvFilters_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      if (_settingsLoading) return;

      try
      {
        var dgv = (DataGridView)sender;

        // Enable all new filters except for the RowsAddTemplate
        dgv[colIdx_bEnabled, e.RowIndex].Value = !(e.RowIndex == dgv.Rows.Count - 1);
        // Show Channels as ALL for the new row.
        dgv[colIdx_sChannels, e.RowIndex].Value = ChannelManager.ALL;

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
        e.Row.Cells[colIdx_sChannels].Value = ChannelManager.ALL;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void dgvFilters_EditingControlShowing(object sender,
    DataGridViewEditingControlShowingEventArgs e)
    {
      // The grid reuses its editing control between cells, so the handler is removed before it is
      // added, to keep only one.
      if (e.Control is DataGridViewTextBoxEditingControl tb)
      {
        tb.PreviewKeyDown -= dgvEditingCtrl_PreviewKeyDown;
        tb.PreviewKeyDown += dgvEditingCtrl_PreviewKeyDown;
      }
    }

    /// <summary>
    /// Return in an empty pattern cell goes to the row's Enabled cell instead of the next cell.
    /// </summary>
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
          // Moving the current cell ends the edit of the empty pattern.
          dgv.CurrentCell = dgv[colIdx_bEnabled, dgv.CurrentCellAddress.Y];
        }    
      }
    }

    /// <summary>
    /// Handles Return and channel keys on the current filter cell; any other key is left to the
    /// grid.
    /// </summary>
    private void dgvFilters_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        var dgv = (DataGridView)sender;
        var cell = dgv.CurrentCell;
        if (cell == null) return;
        
        // Guard against input to column and row selectors
        if (cell.RowIndex < 0) return;

        // Set true first. Each branch that leaves the key to the grid sets it false again, as does
        // an exception.
        e.Handled = true;
        var cellRowEnabled = (bool)dgv[colIdx_bEnabled, cell.RowIndex].Value;

        // NOTE: Can't handle this with event, CurrentCellAddress not accurate at that timing
        var finalKeyPress = !e.Alt && !e.Control && e.KeyCode == Keys.Return;

        // Enabled column
        if (colIdx_bEnabled == cell.ColumnIndex && finalKeyPress)
        {
          // Toggling outside an edit raises CellValueChanged, which restyles the row.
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

    /// <summary>
    /// The debugger steps over this handler, which runs on every cell repaint.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void dgvFilters_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      try
      {
        //Paint default cell
        e.Paint(e.CellBounds, DataGridViewPaintParts.All);
        // The default paint runs first, so the image below is drawn over the painted button.
        e.Handled = true;

        var dgv = (DataGridView)sender;

        // Paint the DataGridViewButtonCell with an image in it
        if (e.ColumnIndex == colIdx_bttnChSelect && e.RowIndex > -1)
        {
          // then check if the cell currently has focus
          if ((bool)dgv[colIdx_bEnabled, e.RowIndex].Value && dgv.CurrentCell != null && e.ColumnIndex == dgv.CurrentCell.ColumnIndex && e.RowIndex == dgv.CurrentCell.RowIndex)
          {
            // The image is drawn 4 px right of and 5 px below the cell's top-left corner.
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
        // The number is right-aligned in the header, narrowed by padding, so it ends 7 px (current
        // row, bold) or 5 px (others) from the header's right edge.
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

    #region filter buttons and menu events

    /// <summary>
    /// The buttons act on the grid of the filter tab being shown, and focus it first.
    /// </summary>
    private void bttnFilterMenu_Click(object sender, EventArgs e)
    {
      try
      {
        var dgv = tabControlFilters.SelectedTab == tabPageTitleFilters ? dgvTitleFilters : dgvDescFilters;
        dgv.Focus();

        if (sender == bttnFilterAdd)
          AddNewFilter(dgv);
        else if (sender == bttnFilterMoveUp)
          MoveSelectedFiltersUp(dgv);
        else if (sender == bttnFilterMoveDn)
          MoveSelectedFiltersDown(dgv);
        else if (sender == bttnFilterDelete)
          DeleteSelectedFilters(dgv);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void cmsFilters_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        var dgv = tabControlFilters.SelectedTab == tabPageTitleFilters ? dgvTitleFilters : dgvDescFilters;
        // Items that need a selection are disabled without one; Paste needs only copied filters.
        var hasSelection = GetSelectedRows(dgv).Count > 0;

        menuCopyFilter.Enabled = hasSelection;
        menuPasteFilter.Enabled = _copiedFilters.Count > 0;
        menuTestSelectedFilters.Enabled = hasSelection;
        menuEnableSelectedFilters.Enabled = hasSelection;
        menuDisableSelectedFilters.Enabled = hasSelection;
        menuMoveFiltersUp.Enabled = hasSelection;
        menuMoveFiltersDn.Enabled = hasSelection;
        menuDeleteFilters.Enabled = hasSelection;
        menuConvertToRegex.Enabled = hasSelection;
        menuConvertToSimple.Enabled = hasSelection;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void cmsFilters_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      try
      {
        cmsFilters.Hide();
        // The menu acts on the grid of the filter tab being shown.
        var dgv = tabControlFilters.SelectedTab == tabPageTitleFilters ? dgvTitleFilters : dgvDescFilters;

        if (e.ClickedItem == menuCopyFilter)
          CopySelectedFilters(dgv);
        else if (e.ClickedItem == menuPasteFilter)
          PasteFilters(dgv);
        else if (e.ClickedItem == menuSelectAll)
          SelectAllFilters(dgv);
        else if (e.ClickedItem == menuClearSelection)
          ClearFilterSelections(dgv);
        else if (e.ClickedItem == menuTestSelectedFilters)
        {
          // Uses the same selection rule as the test buttons.
          if (dgv == dgvTitleFilters)
            RunTitleFilterTest(GetFilterTestRows(dgv, FilterTestOptions.SelectedFilters));
          else
            RunDescFilterTest(GetFilterTestRows(dgv, FilterTestOptions.SelectedFilters));
        }
        else if (e.ClickedItem == menuEnableSelectedFilters)
          EnableSelectedFilters(dgv);
        else if (e.ClickedItem == menuDisableSelectedFilters)
          DisableSelectedFilters(dgv);
        else if (e.ClickedItem == menuMoveFiltersUp)
          MoveSelectedFiltersUp(dgv);
        else if (e.ClickedItem == menuMoveFiltersDn)
          MoveSelectedFiltersDown(dgv);
        else if (e.ClickedItem == menuAddFilter)
          AddNewFilter(dgv);
        else if (e.ClickedItem == menuDeleteFilters)
          DeleteSelectedFilters(dgv);
        else if (e.ClickedItem == menuConvertToRegex)
        {
          // The message is shown before the selected patterns are rewritten.
          ShowConvertToMessage();
          ConvertSelectedFiltersToRegex(dgv);
        }
        else if (e.ClickedItem == menuConvertToSimple)
        {
          ShowConvertToMessage();
          ConvertSelectedFiltersToSimple(dgv);
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion filter buttons and menu events

    #region general settings events

    private void checkBox_CheckedChanged(object sender, EventArgs e)
    {
      SettingsChanged = true;
    }

    private void numericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SettingsChanged = true;
    }

    private void textBox_TextChanged(object sender, EventArgs e)
    {
      SettingsChanged = true;
    }

    /// <summary>
    /// Also called at load with the box's current value, so the dependent controls match it. The
    /// SettingsChanged set here is reset when loading ends.
    /// </summary>
    private void cbUpperToTitleCase_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        bttnIgnoreListShow.Enabled = cbUpperToTitleCase.Checked;
        tbUpperToTitleChannels.Enabled = cbUpperToTitleCase.Checked;
        bttnUpperToTitleChannels.Enabled = cbUpperToTitleCase.Checked;
        if (!cbUpperToTitleCase.Checked)
        {
          pnlIgnoreList.Visible = false;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }

      SettingsChanged = true;
    }

    private void cbFixShortDesc_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        tbSeparator.Enabled = cbFixShortDesc.Checked;
        tbFixShortDescChannels.Enabled = cbFixShortDesc.Checked;
        bttnFixShortDescChannels.Enabled = cbFixShortDesc.Checked;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }

      SettingsChanged = true;
    }

    private void cbRepairSchedules_CheckedChanged(object sender, EventArgs e)
    {
      nbSchedRepairMins.Enabled = cbRepairSchedules.Checked;
      SettingsChanged = true;
    }

    private void cbSimpleFilter_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        // The header tells which syntax the pattern cells are read in.
        var headerText = cbSimpleFilter.Checked ? "Simple Expression: ( * ? < > )" : LblRegexExpression;
        col_title_regex.HeaderText = headerText;
        col_desc_regex.HeaderText = headerText;

        // The patterns are read as simple filters or as regex now: check them again and restyle the rows
        foreach (var dgv in new[] { dgvTitleFilters, dgvDescFilters })
        {
          foreach (DataGridViewRow row in dgv.Rows)
          {
            if (row.IsNewRow) continue;

            row.Cells[colIdx_sRegexError].Value = (string)row.Cells[colIdx_sRegexPttn].Value == string.Empty
              ? string.Empty : Util.GetRegexError(GetRegexPattern(row));
            SetRowStyle(row);
          }
        }
        lblHasInvalidFilters.Visible = HasRegexErrors(dgvTitleFilters) || HasRegexErrors(dgvDescFilters);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }

      SettingsChanged = true;
    }

    /// <summary>
    /// shift is the room the General box takes below its collapsed label. For example, bottoms at
    /// 200 and 40 give 160. Hiding moves the filter controls up and grows the tab control by that
    /// amount; showing moves them back.
    /// </summary>
    private void cbShowHideGenSettings_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        // Checked hides the General settings: the filters move up into their room
        var hide = cbShowHideGenSettings.Checked;
        var shift = (gbGeneral.Bottom - lblGeneral.Bottom) * (hide ? 1 : -1);

        pnlIgnoreList.Visible = false;
        gbGeneral.Visible = !hide;
        lblGeneral.Visible = hide;
        cbShowHideGenSettings.Top -= shift;
        pnlFilterBttns.Top -= shift;
        lblHasInvalidFilters.Top -= shift;
        tabControlFilters.Top -= shift;
        tabControlFilters.Height += shift;

        // For the hidden state, the up image is flipped vertically in place.
        var image = Resources.img_slide_up;
        if (hide)
        {
          image.RotateFlip(RotateFlipType.RotateNoneFlipY);
        }
        var oldImage = cbShowHideGenSettings.Image;
        cbShowHideGenSettings.Image = image;
        // The replaced image is disposed once the check box holds the new one.
        oldImage.Dispose();
        toolTip1.SetToolTip(cbShowHideGenSettings, hide ? "Show General Settings" : "Hide General Settings");
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void cbShowHideGenSettings_MouseEnter(object sender, EventArgs e)
    {
      cbShowHideGenSettings.FlatAppearance.BorderSize = 1;
    }

    private void cbShowHideGenSettings_MouseLeave(object sender, EventArgs e)
    {
      cbShowHideGenSettings.FlatAppearance.BorderSize = 0;
    }

    private void bttnIgnoreListShow_Click(object sender, EventArgs e)
    {
      try
      {
        // The list opens over its button: the list's hide button takes the show button's place.
        pnlIgnoreList.Location = tabPageSettings.PointToClient(bttnIgnoreListShow.Parent.PointToScreen(bttnIgnoreListShow.Location));
        pnlIgnoreList.Visible = true;
        pnlIgnoreList.BringToFront();
        tbIgnoreList.Focus();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void bttnIgnoreListHide_Click(object sender, EventArgs e)
    {
      pnlIgnoreList.Visible = false;
      bttnIgnoreListShow.Focus();
    }

    private void bttnUpperToTitleChannels_Click(object sender, EventArgs e)
    {
      OpenChannelSelector(tbUpperToTitleChannels);
    }

    private void bttnFixShortDescChannels_Click(object sender, EventArgs e)
    {
      OpenChannelSelector(tbFixShortDescChannels);
    }

    private void tbChannels_EnabledChanged(object sender, EventArgs e)
    {
      // The read-only text box keeps its window colour: grey it when disabled like the other controls
      var tb = (TextBox)sender;
      tb.BackColor = tb.Enabled ? SystemColors.Window : SystemColors.Control;
    }

    private void tbChannels_TextChanged(object sender, EventArgs e)
    {
      var tb = (TextBox)sender;
      // The full channel list goes into the tooltip, wrapped on the separator at 55 characters.
      toolTip1.SetToolTip(tb, tb.Text.Wrap(ChannelManager.Separator, 55));
      SettingsChanged = true;
    }

    private void tbChannels_MouseDown(object sender, MouseEventArgs e)
    {
      try
      {
        if (e.Button != MouseButtons.Left) return;

        // A click closes the open drop-down, otherwise opens it under the text box
        if (channelsDropDown.Visible)
          channelsDropDown.HideDropDown();
        else
          channelsDropDown.ShowDropDown((TextBox)sender);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void tbChannels_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        var finalKeyPress = !e.Alt && !e.Control && e.KeyCode == Keys.Return;

        // Hide the drop-down when enter is pressed; show it for enter, a-z or 0-9
        if (channelsDropDown.Visible && finalKeyPress)
        {
          channelsDropDown.HideDropDown();
          e.Handled = true;
        }
        else if (!channelsDropDown.Visible && !e.Alt && !e.Control &&
                 (e.KeyCode == Keys.Return || (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)))
        {
          channelsDropDown.ShowDropDown((TextBox)sender);
          e.Handled = true;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// The work runs on a background thread. The button stays disabled and the progress bar visible
    /// until the work completes, or until it fails to start.
    /// </summary>
    private void bttnRefreshEPG_Click(object sender, EventArgs e)
    {
      try
      {
        bttnRefreshEPG.Enabled = false;
        pbRefreshingEPG.Visible = true;

        var worker = new BackgroundWorker();
        worker.DoWork += (s, args) =>
        {
          // Clear all programs and mark each channel as never grabbed: the server grabs all EPG again
          foreach (var channel in Channel.ListAll())
          {
            foreach (var program in channel.ReferringProgram())
            {
              program.Remove();
            }
            channel.LastGrabTime = Schedule.MinSchedule;
            // Each channel is saved right after its programs are removed.
            channel.Persist();
          }
        };
        worker.RunWorkerCompleted += (s, args) =>
        {
          if (args.Error != null)
          {
            // Errors thrown in DoWork arrive here in args.Error rather than being thrown.
            Log.Error.Write(args.Error);
          }
          pbRefreshingEPG.Visible = false;
          bttnRefreshEPG.Enabled = true;
        };
        worker.RunWorkerAsync();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
        pbRefreshingEPG.Visible = false;
        bttnRefreshEPG.Enabled = true;
      }
    }

    private void bttnHelp_Click(object sender, EventArgs e)
    {
      try
      {
        Process.Start("http://wiki.team-mediaportal.com/1_MEDIAPORTAL_1/17_Extensions/4_Television/EPG_Cleaner");
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void bttnHelpRegex_Click(object sender, EventArgs e)
    {
      try
      {
        Process.Start("https://learn.microsoft.com/dotnet/standard/base-types/regular-expression-language-quick-reference");
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion general settings events

    #region test app events

    private void testBttnTestLogWrite_Click(object sender, EventArgs e)
    {
      try
      {
        TestApp.Tests.TestLogWrite();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void testBttnClearDatabaseSettings_Click(object sender, EventArgs e)
    {
      try
      {
        TestApp.Tests.ClearPluginDatabaseSettings();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void testBttnExceptionTest_Click(object sender, EventArgs e)
    {
      try
      {
        TestApp.Tests.TestExceptionLogging();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void testBttnModifyAllProgramTimes_Click(object sender, EventArgs e)
    {
      try
      {
        TestApp.Tests.ModifyAllProgramTimes(testTextBoxChannelName.Text, (int)testNumBoxProgOffset.Value);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void testBttnTestScheduleRepair_Click(object sender, EventArgs e)
    {
      try
      {
        TestApp.Tests.TestScheduleRepair();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void testBttnWhatsMyScheds_Click(object sender, EventArgs e)
    {
      try
      {
        TestApp.Tests.WhatAreMySchedules();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void testBttnModifyCancelledSchedules_Click(object sender, EventArgs e)
    {
      try
      {
        TestApp.Tests.ModifyCancelledSchedules();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void testBttnModifyScheduleProgramTitles_Click(object sender, EventArgs e)
    {
      try
      {
        TestApp.Tests.ModifyScheduleProgramTitles();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion test app events

    #endregion event handlers
  }
}
