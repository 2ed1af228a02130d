/*
 * Runs the title and description filter rows from the grids against sample text typed into the
 * test boxes, and shows the result. GetFilterTestRows picks which enabled rows take part: all of
 * them, the selected ones, or those assigned to a channel. The test buttons and the cmsTestFilters
 * menu pass that list to RunTitleFilterTest or RunDescFilterTest, and the menu learns which grid
 * it serves from the Tag set by the context button. Filters run in row order, each acting on the
 * previous filter's output, and the test counts as failed when the final text equals the input.
 * The text box handlers clear stale results, and a resize handler grows or shrinks the description
 * test area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.Properties;
using EPGCleanerPlugin.Utils;
using TvDatabase;
using TvEngine;

namespace EPGCleanerPlugin.UI
{
  #region Partial class for methods related to Test Filters

  public partial class EPGCleanerSetup : SetupTv.SectionSettings
  {

    #region Run Title Filters Test ------------------------------------------

    /// <summary>
    /// Applies the given title filter rows in order to the unescaped test title. It shows a match
    /// or fail indicator, the optional title-case conversion, the escaped result, and a tooltip
    /// preview of any text moved to the description.
    /// </summary>
    private void RunTitleFilterTest(List<DataGridViewRow> selectedRows)
    {
      try
      {
        // Deselect all and then select only those included in '*Test' run.
        dgvTitleFilters.ClearSelection();
        // Reselecting only the rows under test shows the user exactly which filters ran.
        foreach (DataGridViewRow selectedRow in selectedRows)
          selectedRow.Selected = true;

        // Nothing to do if no filters to test
        if (selectedRows.Count <= 0)
        {
          MessageBox.Show(
            String.Format(
              "Select enabled filter(s) by clicking the numbered{0}" +
              "row header or filter expression field(s).",
              Environment.NewLine),
            "No Filters Selected");

          return;
        }

        // Indicators are cleared first, so an aborted run leaves neither match nor failed shown.
        lblTestTitleMatch.Visible = false;
        lblTestTitleFailed.Visible = false;
        tbTestTitleResult.Text = String.Empty;
        tbTestTitleResult.ForeColor = SystemColors.WindowText;

        // Process selected filters in current UI
        String origText = tbTestTitle.Text.UnEscape();
        // evalText is carried from filter to filter, so later rows see the output of earlier rows.
        String evalText = origText;
        String moveToDescText = String.Empty;

        // Regex.Replace takes a maximum count: Int32.MaxValue replaces every occurrence, while 1
        // replaces only the first.
        int numMatches = cbFiltersMatchAll.Checked ? Int32.MaxValue : 1;
        // A blank separator becomes a single space; a separator of "|" becomes " | " between moved
        // fragments.
        string sep = tbSeparator.Text.Trim() == String.Empty ?
          " " : String.Format(" {0} ", tbSeparator.Text);

        foreach (DataGridViewRow selectedRow in selectedRows)
        {

          #region Regex Is Invalid

          // A non-empty error cell marks a pattern that failed to compile. Answering Yes disables
          // and deselects that row and goes on with the rest; No ends the test with the indicators
          // still hidden.
          string sRegexError = (string)selectedRow.Cells[colIdx_sRegexError].Value;
          if (sRegexError != String.Empty)
          {
            DialogResult alert = MessageBox.Show(
              String.Format(
                "Regex Error in Filter ({0}):{1}{2}{1}{1}" +
                "Disable this filter and continue test?",
                selectedRow.Index + 1, Environment.NewLine, sRegexError),
              "Invalid Regex:",
              MessageBoxButtons.YesNo,
              MessageBoxIcon.Warning);

            if (alert == DialogResult.Yes)
            {
              // disable, deselect and continue
              selectedRow.Cells[colIdx_bEnabled].Value = false;
              selectedRow.Selected = false;
              continue;
            }

            // abort test
            return;
          }

          #endregion //--------------------------------------------------------


          #region Regex Evaluates Normally

          // Rows whose pattern comes back null or empty are skipped without changing the text.
          String sRegex = GetRegexPattern(selectedRow);
          if (!String.IsNullOrEmpty(sRegex))
          {
            // Move-to-description rows always replace with an empty string, so the Replace With
            // column is ignored for them.
            bool bMoveToDesc = (bool)selectedRow.Cells[colIdx_bMoveToDesc].Value;
            string sReplaceWith = bMoveToDesc ? String.Empty :
              ((string)selectedRow.Cells[colIdx_sReplaceWith].Value).UnEscape();

            Regex regex = new Regex(sRegex);
            // The match is taken before replacing, so m.Value holds only the first match, even
            // when more occurrences are removed.
            Match m = regex.Match(evalText);
            if (m.Success)
            {
              #region Match Success

              // Remove matched text and trim leading/trailing spaces.
              evalText = regex.Replace(evalText, sReplaceWith, numMatches).Trim();

              // If batching by moving matches to description, add any matches to the string.
              if (bMoveToDesc)
                moveToDescText = moveToDescText + m.Value.Trim(Settings.TrimChars) + sep;

              #endregion // ==============================================
            }
          } // if (!String.Empty(sRegex))

          #endregion //--------------------------------------------------------

        }
        // Finished selected filters, Evaluate Results for success or failure
        // Set result indicators
        bool failed = evalText.Equals(origText);
        // Title and case conversion are judged apart: the match flag depends only on the regex
        // filters changing the text.
        lblTestTitleFailed.Visible = failed;
        lblTestTitleMatch.Visible = !failed;

        // Evalutate "Convert CAPS Title to Title Case" and run if true (per UI)
        if (cbUpperToTitleCase.Checked &&
          evalText.Length >= Settings.UpperToTitleCaseMinLength &&
          RowsContainAnyOfChannelNames(selectedRows, tbUpperToTitleChannels.Text))
        {
          // Title-case conversion runs after the match decision, so it never turns a failed test
          // into a match; the ignore list is taken line by line from tbIgnoreList.
          evalText = EPGCleaner.UpperToTitleCase(evalText, new List<string>(tbIgnoreList.Lines));
        }

        // Escape the text before sending it to the UI
        evalText = evalText.Escape();

        // Inform user of the mistake of filtering the title down to an empty string
        if (evalText.Length == 0)
        {
          // The empty check runs on the escaped text, and the explanatory message replaces the
          // result in red.
          tbTestTitleResult.ForeColor = Color.Red;
          evalText = "Filter(s) resulted in empty string (This case won't be processed)";
        }

        // show results
        tbTestTitleResult.Text = evalText;

        // if batching by moving matched text to description,
        // show hint in ToolTip that this is happening.
        if (moveToDescText != String.Empty) {
          // The preview appears 5 px below the result box for 7000 ms, with moved fragments joined
          // by the separator.
          toolTipMsg.ToolTipTitle = "Pre-pended to program description:";
          toolTipMsg.Show(
            // The "[existing description text]" is not actually added.  It represents the description
            // prior to any changes in this test form.  If the actual description text was added, then
            // you may mistake it as text added by the plugin in an actual conversion rather than just
            // "text that already exists" in the description and just being echoed here for illustration.
            String.Format("{0}[existing description text]", moveToDescText),
            tbTestTitleResult,
            0, tbTestTitleResult.Height + 5, 7000);
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion

    #region Run Description Filters Test ------------------------------------

    /// <summary>
    /// Like the title test, except there is no move-to-description or title-case step. Replace runs
    /// for every valid row whether or not it matches, so the text is trimmed even when nothing
    /// matched.
    /// </summary>
    private void RunDescFilterTest(List<DataGridViewRow> selectedRows)
    {
      try
      {
        // Deselect all and then select only those included in '*Test' run.
        dgvDescFilters.ClearSelection();
        foreach (DataGridViewRow selectedRow in selectedRows)
          selectedRow.Selected = true;

        // Nothing to do if no filters to test
        if (selectedRows.Count <= 0)
        {
          MessageBox.Show(
            String.Format(
              "Select enabled filter(s) by clicking the numbered{0}" +
              "row header or filter expression field(s).",
              Environment.NewLine),
            "No Filters Selected");

          return;
        }

        lblTestDescMatch.Visible = false;
        lblTestDescFailed.Visible = false;
        // The icon panel is reset to the empty image, then set to match or failed once the filters
        // have run.
        pnlTestDescIcon.BackgroundImage = Properties.Resources.img_testEmpty;
        syncTbTestDescResult.Text = String.Empty;
        syncTbTestDescResult.ForeColor = SystemColors.WindowText;
        
        // Process selected filters in current UI
        String origText = syncTbTestDesc.Text.UnEscape();
        String evalText = origText;
        int numMatches = cbFiltersMatchAll.Checked ? Int32.MaxValue : 1;

        foreach (DataGridViewRow selectedRow in selectedRows)
        {

          #region Regex Is Invalid
          
          string sRegexError = (string)selectedRow.Cells[colIdx_sRegexError].Value;
          if (sRegexError != String.Empty)
          {
            DialogResult alert = MessageBox.Show(
              String.Format(
                "Regex Error in Filter ({0}):{1}{2}{1}{1}" +
                "Disable this filter and continue test?",
                selectedRow.Index + 1, Environment.NewLine, sRegexError),
              "Invalid Regex:",
              MessageBoxButtons.YesNo,
              MessageBoxIcon.Warning);

            if (alert == DialogResult.Yes)
            {
              // disable, deselect and continue
              selectedRow.Cells[colIdx_bEnabled].Value = false;
              selectedRow.Selected = false;
              continue;
            }

            // abort test
            return;
          }

          #endregion //--------------------------------------------------------


          #region Regex Evaluates Normally

          String sRegex = GetRegexPattern(selectedRow);
          if (!String.IsNullOrEmpty(sRegex))
          {
            // Replace With is always unescaped here, since description rows have no
            // move-to-description option.
            string sReplaceWith = ((string)selectedRow.Cells[colIdx_sReplaceWith].Value).UnEscape();
            Regex regex = new Regex(sRegex);

            // Remove matched text and trim leading/trailing spaces.
            evalText = regex.Replace(evalText, sReplaceWith, numMatches).Trim();
          } // if (!String.Empty(sRegex))

          #endregion //--------------------------------------------------------

        }
        // Finished selected filters, Evaluate Results for success or failure
        // Set result indicators
        bool failed = evalText.Trim().Equals(origText.Trim());
        // Both sides are trimmed, because the unconditional trim after each Replace would
        // otherwise make pure whitespace changes look like a match.
        lblTestDescFailed.Visible = failed;
        lblTestDescMatch.Visible = !failed;
        pnlTestDescIcon.BackgroundImage = failed ?
          Properties.Resources.img_testFailed : Properties.Resources.img_testMatch;
        
        // Inform user of the mistake of filtering the description down to an empty string
        if (evalText.Length == 0)
        {
          syncTbTestDescResult.ForeColor = Color.Red;
          evalText = "Filter(s) resulted in empty string (This case won't be processed)";
        }

        // show results
        syncTbTestDescResult.Text = evalText;
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// With no channel name, ChannelFilters finds no rows, so this overload suits AllFilters and
    /// SelectedFilters.
    /// </summary>
    private List<DataGridViewRow> GetFilterTestRows(DataGridView dgv, FilterTestOptions options)
    {
      return GetFilterTestRows(dgv, options, null);
    }
    
    /// <summary>
    /// Gathers the enabled, non-placeholder rows of dgv that an option selects. If an error occurs,
    /// the rows gathered so far are still returned.
    /// </summary>
    private List<DataGridViewRow> GetFilterTestRows(DataGridView dgv, FilterTestOptions options, string channelName)
    {
      // Get list of rows/filters to test
      List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
      try
      {
        // A channel named ALL (in any case) is treated like AllFilters, so every enabled row is
        // tested whatever its channel list holds.
        if (options == FilterTestOptions.AllFilters || (options == FilterTestOptions.ChannelFilters && channelName != null && channelName.Equals(ChannelManager.ALL, StringComparison.OrdinalIgnoreCase)))
        {
          // When All is selected, include all enabled rows regardless of Cell selection.  This way,
          // if any hidden cells are selected due to selecting another tab, all filters are still
          // tested.  The same holds true for channels marked "ALL."
          foreach (DataGridViewRow row in dgv.Rows)
            if (!row.IsNewRow && (bool)row.Cells[colIdx_bEnabled].Value)
              selectedRows.Add(row);
        }
        else if (options == FilterTestOptions.SelectedFilters)
        {
          // includes any row/cell that is selected
          foreach (DataGridViewRow row in dgv.Rows)
          {
            // IsNewRow excludes the grid's blank entry row, which has no real filter.
            if (!row.IsNewRow && (bool)row.Cells[colIdx_bEnabled].Value)
            {
              // A row counts as selected when the whole row is selected or any one of its cells
              // is.
              if (row.Selected || RowHasAnySelectedCells(row))
                selectedRows.Add(row);
            }
          }
        }
        else if (options == FilterTestOptions.ChannelFilters)
        {
          if (channelName != null)
          {
            foreach (DataGridViewRow row in dgv.Rows)
            {
              if (!row.IsNewRow && (bool)row.Cells[colIdx_bEnabled].Value)
              {
                // A channels cell of ALL matches any channel and NONE matches none. Anything else
                // is split on ChannelManager.Separator and matched exactly, case-sensitively,
                // against the menu item's channel name.
                string channels = (string)row.Cells[colIdx_sChannels].Value;
                if (channels.Equals(ChannelManager.ALL))
                {
                  selectedRows.Add(row);
                }
                else if (!channels.Equals(ChannelManager.NONE))
                {
                  List<string> channelList = new List<string>(
                    channels.Split(new string[] { ChannelManager.Separator }, StringSplitOptions.RemoveEmptyEntries));
                  if (channelList.Contains(channelName))
                  {
                    selectedRows.Add(row);
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
      return selectedRows;
    }

    #endregion

    #region Test Filter Button events ---------------------------------------

    /// <summary>
    /// The main button tests only the enabled filters the user has selected in the title grid.
    /// </summary>
    private void bttnTestTitle_Click(object sender, EventArgs e)
    {
      try
      {
        RunTitleFilterTest(
          this.GetFilterTestRows(dgvTitleFilters, FilterTestOptions.SelectedFilters));
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void bttnTestTitleContext_Click(object sender, EventArgs e)
    {
      try
      {
        // The menu is shared by both grids, so the grid it should act on is stored in its Tag
        // before it opens to the right of the button.
        cmsTestFilters.Tag = dgvTitleFilters;
        cmsTestFilters.Show(bttnTestTitleContext, bttnTestTitleContext.Width, 0);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void bttnTestDesc_Click(object sender, EventArgs e)
    {
      try
      {
        RunDescFilterTest(
          this.GetFilterTestRows(dgvDescFilters, FilterTestOptions.SelectedFilters));
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void bttnTestDescContext_Click(object sender, EventArgs e)
    {
      try
      {
        cmsTestFilters.Tag = dgvDescFilters;
        cmsTestFilters.Show(bttnTestDescContext, bttnTestDescContext.Width, 0);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    private void cmsTestFilters_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      try
      {
        // The menu is hidden first so it is not left open while a modal message box from the test
        // is shown.
        cmsTestFilters.Hide();
        DataGridView dgv = (DataGridView)cmsTestFilters.Tag;
        if ( e.ClickedItem == menuAllFilters )
        { 
          if (dgv == this.dgvTitleFilters)
            RunTitleFilterTest(
              this.GetFilterTestRows(dgv, FilterTestOptions.AllFilters));
          else if (dgv == this.dgvDescFilters)
            RunDescFilterTest(
              this.GetFilterTestRows(dgv, FilterTestOptions.AllFilters));
        }
        else if (e.ClickedItem == menuSelectedFilters)
        {
          if (dgv == this.dgvTitleFilters)
            RunTitleFilterTest(
              this.GetFilterTestRows(dgv, FilterTestOptions.SelectedFilters));
          else if (dgv == this.dgvDescFilters)
            RunDescFilterTest(
              this.GetFilterTestRows(dgv, FilterTestOptions.SelectedFilters));
        }
        else if (menuFiltersForChannel.DropDownItems.Contains(e.ClickedItem))
        {
          // Items under the channel submenu carry the channel name as their text, which becomes
          // the channel filter key.
          if (dgv == this.dgvTitleFilters)
            RunTitleFilterTest(
              this.GetFilterTestRows(dgv, FilterTestOptions.ChannelFilters, e.ClickedItem.Text));
          else if (dgv == this.dgvDescFilters)
            RunDescFilterTest(
              this.GetFilterTestRows(dgv, FilterTestOptions.ChannelFilters, e.ClickedItem.Text));
        }

      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }
    #endregion

    #region Test Filter Text Box events --------------------------------------
    private void tbTestTitle_TextChanged(object sender, EventArgs e)
    {
      // The box always holds escaped text, which RunTitleFilterTest unescapes before filtering;
      // the old result is cleared because it no longer fits the input.
      tbTestTitle.Text = tbTestTitle.Text.Escape();
      tbTestTitleResult.Text = String.Empty;
      lblTestTitleMatch.Visible = false;
      lblTestTitleFailed.Visible = false;
    }

    private void syncTbTestDesc_TextChanged(object sender, EventArgs e)
    {
      // Only the old result and indicators are reset here; the description text itself is not
      // escaped, though RunDescFilterTest still unescapes it.
      syncTbTestDescResult.Text = String.Empty;
      lblTestDescMatch.Visible = false;
      lblTestDescFailed.Visible = false;
      pnlTestDescIcon.BackgroundImage = Properties.Resources.img_testEmpty;
    }

    private void bttnTestDescResize_Click(object sender, EventArgs e)
    {
      try
      {
        // The up button grows the test area by one font height and the down button shrinks it by
        // the same amount.
        int adjustment = sender == bttnTestDescUp ? syncTbTestDesc.Font.Height : -syncTbTestDesc.Font.Height;
        // With a font height of 13, pressing up moves the test box up 26 and makes it 13 taller;
        // the result box moves up 13 and grows 13, so its bottom stays put and the two boxes stay
        // stacked.
        bttnTestDesc.Location = new Point(bttnTestDesc.Left, bttnTestDesc.Top - (adjustment * 2));
        bttnTestDesc.Height += adjustment;

        bttnTestDescContext.Location = new Point(bttnTestDescContext.Left, bttnTestDescContext.Top - (adjustment * 2));
        bttnTestDescContext.Height += adjustment;

        syncTbTestDesc.Location = new Point(syncTbTestDesc.Left, syncTbTestDesc.Top - (adjustment * 2));
        syncTbTestDesc.Height += adjustment;

        syncTbTestDescResult.Location = new Point(syncTbTestDescResult.Left, syncTbTestDescResult.Top - adjustment);
        syncTbTestDescResult.Height += adjustment;

        gbTestDesc.Location = new Point(gbTestDesc.Left, gbTestDesc.Top - adjustment);
        gbTestDesc.Height += adjustment;

        // With a font height of 13, up stays enabled below 58 px (4 lines plus 6) and down above
        // 19 px (1 line plus 6).
        bttnTestDescUp.Enabled = syncTbTestDesc.Height < syncTbTestDesc.Font.Height * 4 + 6;
        bttnTestDescDn.Enabled = syncTbTestDesc.Height > syncTbTestDesc.Font.Height + 6;
        // The group box is shown only while the box can still shrink; at its smallest size the
        // compact icon panel takes its place.
        gbTestDesc.Visible = bttnTestDescDn.Enabled;
        pnlTestDescIcon.Visible = !gbTestDesc.Visible;

        // adjust filter listview grid to align on next full visible row
        while (this.dgvDescFilters.Bottom > syncTbTestDesc.Top)
          this.dgvDescFilters.Height -= this.dgvDescFilters.RowTemplate.Height;
        // The grid is trimmed or grown in whole row heights, so its bottom sits just above the
        // test box with the last row fully visible.
        while (this.dgvDescFilters.Bottom + this.dgvDescFilters.RowTemplate.Height < syncTbTestDesc.Top)
          this.dgvDescFilters.Height += this.dgvDescFilters.RowTemplate.Height;

      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion
  }
  #endregion
}
