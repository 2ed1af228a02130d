/*
 * Drives the logging tab of the plugin's setup form. The cleaner and schedule-repair logs are
 * shown as grouped list views, and the debug and error logs as rich text boxes; a few helpers for
 * the filter grid's regex handling sit at the end. Each loader checks that its tab is in front and
 * compares a per-view _dtDisplayed timestamp with the log file's last write time, then starts a
 * BackgroundWorker that reads the log off the UI thread. The shared progress bar is shown when a
 * load starts, fed by ProgressChanged and hidden in RunWorkerCompleted. The debug and error
 * workers run twice: a first pass appends the file text in pieces, and its completion handler
 * restarts the worker with that text to colour the matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

using SetupTv;
using MediaPortal.Configuration;

using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.Utils;

namespace EPGCleanerPlugin.UI
{
    public partial class EPGCleanerSetup : SectionSettings
    {
        #region CleanerLog events

        /// <summary>
        /// Runs on the UI thread when the cleaner-log worker finishes. A list of groups in Result
        /// is shown and stamped with the log's last write time; anything else, null included,
        /// empties the view and shows the no-data label. BackgroundWorker throws when Result is
        /// read after a cancelled or failed run, and that exception lands in the catch below.
        /// </summary>
        private void bgwCleanerLog_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                List<MyListViewGroup> log = e.Result as List<MyListViewGroup>;

                if (log != null)
                {
                    // Groups are added to whatever the view already holds rather than replacing
                    // its contents.
                    foreach (MyListViewGroup group in log) { listViewCleanerLog.Groups.Add(group); }
                    listViewCleanerLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                    // Stores the log's last write time as the timestamp of what is now on screen,
                    // the same role the other _dtDisplayed fields play in the loaders below.
                    _dtDisplayedCleanerLog = CleanerLog.LastWrite;
                }
                else
                {
                    listViewCleanerLog.ClearItems();
                    lblCleanerLogNoData.Visible = true;
                }

                // The progress bar is shared by every log tab, so it is hidden and reset to zero
                // for the next load.
                progressBarLog.Visible = false;
                progressBarLog.Value = 0;
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        #endregion

        //-----------------------------------------------------------------------------

        #region SchedRepairLog events

        private void LoadSchedRepairLog()
        {
            // Starts a background load of the schedule repair log only when logging is enabled,
            // the Logging tab and its repair-log subtab are both in front, and the worker is idle;
            // in any other state the call does nothing.
            try
            {
                if (cbLogging.Checked && tabControlSetup.SelectedTab == tabPageLogging &&
                    tabControlLogging.SelectedTab == tabPageRepairLog && !bgwSchedRepairLog.IsBusy)
                {
                    // MinValue means nothing is displayed or a refresh was forced; otherwise the
                    // view reloads only if the file was written after the displayed copy. For
                    // example, a displayed time of 10:00:00 and a file written at 10:05:00 trigger
                    // a reload, while equal times do not.
                    if (_dtDisplayedSchedRepairLog == DateTime.MinValue || _dtDisplayedSchedRepairLog < ScheduleLog.LastWrite)
                    {
                        // Clearing before the worker starts matters because the completion handler
                        // appends groups to the existing list rather than replacing them.
                        listViewSchedRepairLog.ClearItems();
                        lblSchedLogNoData.Visible = false;
                        progressBarLog.Visible = true;
                        // DoWork fills Result on a worker thread; progress and completion come
                        // back on the UI thread through the worker's events.
                        bgwSchedRepairLog.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        /// <summary>
        /// Empties the view, deletes the log file and resets the displayed timestamp, so the next
        /// load treats the view as empty and picks up anything written later.
        /// </summary>
        private void bttnClearSchedRepairLog_Click(object sender, EventArgs e)
        {
            listViewSchedRepairLog.ClearItems();
            lblSchedLogNoData.Visible = true;
            ScheduleLog.Delete();
            _dtDisplayedSchedRepairLog = DateTime.MinValue;
        }

        private void bttnRefreshSchedRepairLog_Click(object sender, EventArgs e)
        {
            // Resetting to MinValue bypasses the staleness check, so LoadSchedRepairLog reloads
            // even an unchanged file, still subject to its logging, tab and busy conditions.
            _dtDisplayedSchedRepairLog = DateTime.MinValue;
            LoadSchedRepairLog();
        }

        private void bttnCollapseScheduleLog_Click(object sender, EventArgs e)
        {
            listViewSchedRepairLog.CollapseAll();
        }

        private void bttnExpandScheduleLog_Click(object sender, EventArgs e)
        {
            listViewSchedRepairLog.ExpandAll();
        }

        private void cbSchedLogAll_CheckedChanged(object sender, EventArgs e)
        {
            // Flags the settings as changed, persists the show-all choice and toggles hidden items
            // in the list; the context menu's Show All entry reaches this same handler by flipping
            // the checkbox.
            SettingsChanged = true;
            Settings.SchedRepairLogShowAll = cbSchedLogAll.Checked;
            listViewSchedRepairLog.ShowHiddenItems = cbSchedLogAll.Checked;
        }

        private void listViewSchedRepairLog_MouseUp(object sender, MouseEventArgs e)
        {
            // The bitwise test accepts any button value that includes the right-button flag, and
            // the menu opens at the cursor.
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
            {
                cmsScheduleLog.Show(MousePosition);
            }
        }

        private void cmsScheduleLog_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Rebuilt each time the menu opens: the per-group entries appear only when a row or
            // group header was clicked, and the all-groups entries are enabled from the current
            // collapse counts.
            if (listViewSchedRepairLog.ClickedItem == null)
            {
                menuCollapseGroup2.Text = String.Empty;
                menuExpandGroup2.Text = String.Empty;
                menuCollapseGroup2.Visible = false;
                menuExpandGroup2.Visible = false;
            }
            else
            {
                MyListViewItem item = listViewSchedRepairLog.ClickedItem as MyListViewItem;
                // A clicked row resolves to its owning group; otherwise the clicked object is
                // taken to be a group header itself.
                MyListViewGroup group = item != null ? item.Group : listViewSchedRepairLog.ClickedItem as MyListViewGroup;

                menuCollapseGroup2.Text = string.Format("Collapse Group: {0}", group.HeaderLabel);
                menuExpandGroup2.Text = string.Format("Expand Group: {0}", group.HeaderLabel);
                // Exactly one of the two per-group entries is shown, matching the group's state: a
                // collapsed group offers Expand and an open one offers Collapse.
                menuCollapseGroup2.Visible = !group.IsCollapsed;
                menuExpandGroup2.Visible = group.IsCollapsed;
                // The group is kept in each entry's Tag so the ItemClicked handler knows which
                // group to act on after the menu is used.
                menuCollapseGroup2.Tag = group;
                menuExpandGroup2.Tag = group;
            }
            // For example, with 4 groups all collapsed, Collapse All is disabled and Expand All
            // enabled; with none collapsed the reverse holds; with 2 of 4 collapsed both are
            // enabled.
            int collapsed = listViewSchedRepairLog.GetCollapsedGroups().Count;
            menuCollapseAll2.Enabled = collapsed < listViewSchedRepairLog.Groups.Count;
            menuExpandAll2.Enabled = collapsed > 0;

            // Keeps the Show All check mark in step with the checkbox that owns the setting.
            menuShowAll.Checked = cbSchedLogAll.Checked;
        }

        private void cmsScheduleLog_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches on the clicked entry; the per-group entries act on the group stored in
            // their Tag by the Opening handler and do nothing if none is stored.
            if (e.ClickedItem == menuShowAll)
            {
                // Toggling the checkbox rather than the setting routes through
                // cbSchedLogAll_CheckedChanged, so the setting, the changed flag and the list stay
                // consistent.
                cbSchedLogAll.Checked = !cbSchedLogAll.Checked;
            }
            else if (e.ClickedItem == menuCollapseGroup2 && menuCollapseGroup2.Tag != null)
            {
                MyListViewGroup group = menuCollapseGroup2.Tag as MyListViewGroup;
                if (group != null) group.Collapse();
            }
            else if (e.ClickedItem == menuExpandGroup2 && menuExpandGroup2.Tag != null)
            {
                MyListViewGroup group = menuExpandGroup2.Tag as MyListViewGroup;
                if (group != null) group.Expand();
            }
            else if (e.ClickedItem == menuCollapseAll2)
            {
                listViewSchedRepairLog.CollapseAll();
            }
            else if (e.ClickedItem == menuExpandAll2)
            {
                listViewSchedRepairLog.ExpandAll();
            }
        }

        private void bgwSchedRepairLog_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the list view's LoadLog receives this worker, and
            // whatever it returns becomes Result for the completion handler, which treats a list
            // of groups as data and anything else as no data.
            e.Result = listViewSchedRepairLog.LoadLog(bgwSchedRepairLog);
        }

        private void bgwSchedRepairLog_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int completed = e.ProgressPercentage;

            // Percentages are clamped to 0 to 100 before reaching the progress bar; a report of
            // 105 shows as 100 and -3 as 0.
            if (completed < 0) completed = 0;
            if (completed > 100) completed = 100;

            progressBarLog.Value = completed;
        }

        private void bgwSchedRepairLog_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Same shape as the cleaner-log completion: a group list is appended to the
                // already cleared view and stamped with the repair log's last write time, while a
                // null or non-list Result shows the no-data label.
                List<MyListViewGroup> log = e.Result as List<MyListViewGroup>;

                if (log != null)
                {
                    foreach (MyListViewGroup group in log) { listViewSchedRepairLog.Groups.Add(group); }
                    // Columns are sized to their widest content once, after every group has been
                    // added.
                    listViewSchedRepairLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                    _dtDisplayedSchedRepairLog = ScheduleLog.LastWrite;
                }
                else
                {
                    listViewSchedRepairLog.ClearItems();
                    lblSchedLogNoData.Visible = true;
                }

                progressBarLog.Visible = false;
                progressBarLog.Value = 0;
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        #endregion

        //-----------------------------------------------------------------------------

        #region Debug events

        private void LoadDebugLog()
        {
            // Loads the debug log only when logging and debug logging are both enabled and the
            // debug subtab is showing. A missing file clears the box and shows the no-data label;
            // an existing file is reloaded only if the worker is idle and the displayed copy is
            // missing or older than the file.
            try
            {
                if (cbLogging.Checked && cbDebug.Checked && tabControlSetup.SelectedTab == tabPageLogging &&
                    tabControlLogging.SelectedTab == tabPageDebugLog)
                {
                    if (File.Exists(Log.Debug.LogPath))
                    {
                        if (!bgwDebugLog.IsBusy && (_dtDisplayedDebugLog == DateTime.MinValue || _dtDisplayedDebugLog < Log.Debug.LastWrite))
                        {
                            // While loading, Clear is disabled and relabelled and Refresh becomes
                            // Cancel; bttnRefreshDebugLog_Click checks IsBusy to decide between
                            // cancelling and reloading.
                            bttnClearDebugLog.Text = "Loading...";
                            bttnRefreshDebugLog.Text = "Cancel";
                            bttnClearDebugLog.Enabled = false;
                            progressBarLog.Visible = true;
                            lblDebugLogNoData.Visible = false;
                            rtbDebugLog.Clear();
                            // Redirects focus away from the box while it is being filled. The
                            // matching unsubscribe is only in the completion handler's final
                            // branch, so the redirect stays attached through both the loading and
                            // the formatting pass.
                            rtbDebugLog.GotFocus += rtbDebugLog_GotFocus;

                            // No argument selects the first pass of bgwDebugLog_DoWork, which
                            // reads the file and appends it in pieces.
                            bgwDebugLog.RunWorkerAsync();
                        }
                    }
                    else
                    {
                        rtbDebugLog.Clear();
                        lblDebugLogNoData.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        private void SetDebugLogVisiblity(bool visible)
        {
            try
            {
                // The tab is added or removed only when its presence differs from the wanted
                // state, so the progress bar shift below happens once per real change.
                bool hasTab = tabControlLogging.TabPages.Contains(tabPageDebugLog);

                if (hasTab && !visible)
                {
                    tabControlLogging.TabPages.Remove(tabPageDebugLog);
                    // Moving the left edge 50 pixels left while widening by 50 keeps the right
                    // edge fixed: Left 300 and Width 200, ending at 500, become Left 250 and Width
                    // 250, still ending at 500.
                    progressBarLog.Left -= 50;
                    progressBarLog.Width += 50;
                }
                else if (!hasTab && visible)
                {
                    // Index 2 puts the tab back in third place among the logging tabs rather than
                    // at the end.
                    tabControlLogging.TabPages.Insert(2, tabPageDebugLog);
                    progressBarLog.Left += 50;
                    progressBarLog.Width -= 50;
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        private void UpdateDebugLog(string line)
        {
            try
            {
                // Appends one line and highlights only the new text, provided the displayed copy
                // is older than the file; afterwards the displayed timestamp is moved up to the
                // file's last write time.
                if (_dtDisplayedDebugLog < Log.Debug.LastWrite)
                {
                    // The length before appending is where the new line starts; matching begins
                    // there so earlier, already highlighted text is not scanned again.
                    int selPos = rtbDebugLog.TextLength;

                    rtbDebugLog.AppendText(String.Format("{0}{1}", line, Environment.NewLine));

                    MatchCollection mc = null;
                    try
                    {
                        // Matches "Exception" or "Error" followed by " in", skips lazily to the
                        // first dot, then captures up to "():". For "Error in Foo.Bar():" the ex
                        // group is "Error" and val is "Bar():".
                        Regex rgxLine = new Regex(@"(?<ex>Exception|Error) in.*?\.(?<val>.*?\(\):)");
                        mc = rgxLine.Matches(rtbDebugLog.Text, selPos);
                    }
                    catch (Exception ex)
                    {
                        Log.Error.Write(ex);
                        return;
                    }

                    // The keyword becomes bold red and the member text blue; each Select moves the
                    // selection, so the formatting that follows applies to the range just
                    // selected.
                    for (int i = 0; i < mc.Count; i++)
                    {
                        rtbDebugLog.Select(mc[i].Groups["ex"].Index, mc[i].Groups["ex"].Length);
                        rtbDebugLog.SelectionColor = Color.Red;
                        rtbDebugLog.SelectionFont = new Font(rtbDebugLog.Font, FontStyle.Bold);

                        rtbDebugLog.Select(mc[i].Groups["val"].Index, mc[i].Groups["val"].Length);
                        rtbDebugLog.SelectionColor = Color.Blue;
                    }

                    _dtDisplayedDebugLog = Log.Debug.LastWrite;
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        private void bttnClearDebugLog_Click(object sender, EventArgs e)
        {
            // Clears the box, deletes the debug file and resets the timestamp, so the next load or
            // appended line counts as new.
            rtbDebugLog.Clear();
            lblDebugLogNoData.Visible = true;
            Log.Debug.Delete();
            _dtDisplayedDebugLog = DateTime.MinValue;
        }

        private void bttnRefreshDebugLog_Click(object sender, EventArgs e)
        {
            // Acts as Cancel while the worker runs, requesting cancellation and disabling itself
            // until the completion handler re-enables it; when idle it forces a full reload by
            // resetting the timestamp.
            if (bgwDebugLog.IsBusy)
            {
                bgwDebugLog.CancelAsync();
                bttnRefreshDebugLog.Enabled = false;
            }
            else
            {
                _dtDisplayedDebugLog = DateTime.MinValue;
                LoadDebugLog();
            }
        }

        private void bttnDebugLogTop_Click(object sender, EventArgs e)
        {
            // The caret moves to the start and the box scrolls there; setting the length to 0
            // afterwards leaves nothing selected.
            rtbDebugLog.SelectionStart = 0;
            rtbDebugLog.ScrollToCaret();
            rtbDebugLog.SelectionLength = 0;
        }

        private void bttnDebugLogEnd_Click(object sender, EventArgs e)
        {
            rtbDebugLog.SelectionStart = rtbDebugLog.TextLength;
            rtbDebugLog.ScrollToCaret();
            rtbDebugLog.SelectionLength = 0;
        }

        private void rtbDebugLog_GotFocus(object sender, EventArgs e)
        {
            // Attached only while a load is in progress; any focus the box receives is passed to
            // the Refresh/Cancel button.
            bttnRefreshDebugLog.Focus();
        }

        #region Debug background loading worker

        private void bgwDebugLog_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument picks the pass. With none, the whole file is read, appended to the box
            // on the UI thread and false is returned. With the box's text as a string, every match
            // is found and formatted on the UI thread and true is returned. A string Result
            // instead carries an error message, or is empty for an empty file, and the completion
            // handler dispatches on these result types.
            if (e.Argument == null)
            {
                #region Split log into 10 chunks to reduce GUI freezing

                #region Load log file's text into a string var

                string log = null;
                try
                {
                    // The whole file is read at once on the worker thread; a read failure returns
                    // the exception message, which the completion handler shows in bold red in the
                    // box.
                    using (StreamReader sr = new StreamReader(Log.Debug.LogPath))
                    {
                        log = sr.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error.Write(ex);
                    e.Result = ex.Message;
                    return;
                }

                if (log == null)
                {
                    Log.Error.Write("Null reference error loading debug log: {0}", Log.Debug.LogPath);
                    e.Result = string.Format("Error loading log file: {0}", Log.Debug.LogPath);
                    return;
                }

                #endregion

                // An empty file returns an empty string, which the completion handler turns into
                // the no-data label without a second pass.
                if (log.Length == 0)
                {
                    e.Result = string.Empty;
                    return;
                }

                #region Split the log into an List of smaller chunks

                List<string> chunks = new List<string>(10);

                try
                {
                    // Each piece is a tenth of the text, at least 1 character, so the count is
                    // about ten but not fixed: 100 characters give 10 pieces of 10, 105 give 11
                    // with a last piece of 5, 25 give 13 with a last piece of 1, and 5 give 5
                    // pieces of 1.
                    int chunkLength = Math.Max(1, log.Length / 10);

                    for (int i = 0; i < log.Length; i += chunkLength)
                    {
                        // The final piece is cut down to the remaining characters so Substring
                        // never reads past the end.
                        if (i + chunkLength > log.Length) chunkLength = log.Length - i;
                        chunks.Add(log.Substring(i, chunkLength));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error.Write(ex);
                    e.Result = ex.Message;
                    return;
                }

                #endregion

                #region Append chunks to log control, reporting progress each time

                try
                {
                    // The delegate is created once and reused; it reads chunks[i] through the
                    // captured loop variable, and because Invoke waits for the UI thread to run
                    // it, each call appends the piece for the current iteration.
                    MethodInvoker invoker = null;

                    for (int i = 0; i < chunks.Count; i++)
                    {
                        // Checked before each piece; setting e.Cancel makes the completion handler
                        // see Cancelled and skip reading Result.
                        if (((BackgroundWorker)sender).CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        if (rtbDebugLog.InvokeRequired)
                        {
                            rtbDebugLog.Invoke(invoker ?? (invoker = () => { rtbDebugLog.AppendText(chunks[i]); }));
                        }

                        // Progress rises with each piece; with 13 pieces the first report is
                        // 100*1/13 = 7 and the last is 100*13/13 = 100.
                        int progress = 100 * (i + 1) / chunks.Count;
                        ((BackgroundWorker)sender).ReportProgress(progress);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error.Write(ex);
                }

                #endregion

                // An exception in the append loop is logged and still reaches this line, so the
                // formatting pass runs on whatever text was appended.
                e.Result = false; // To mark that original log has been loaded

                #endregion
            }
            else if (e.Argument is string)
            {
                #region Validate log regex matches (this will be slow for larger logs)

                #region Load all regex match groups into collection

                // Matching runs on the worker thread against the text passed in, and the resulting
                // indexes are used to select ranges in the box.
                MatchCollection mc = null;
                try
                {
                    mc = Regex.Matches(((string)e.Argument), @"(?<ex>Exception|Error) in.*?\.(?<val>.*?\(\):)");
                }
                catch (Exception ex)
                {
                    Log.Error.Write(ex);
                    e.Result = ex.Message;
                    return;
                }

                #endregion

                if (mc != null)
                {
                    #region Select each regex match and highlight in red/blue, reporting progress each time

                    try
                    {
                        MethodInvoker invoker = null;

                        for (int i = 0; i < mc.Count; i++)
                        {
                            if (((BackgroundWorker)sender).CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            if (rtbDebugLog.InvokeRequired)
                            {
                                // Same cached-delegate pattern as the first pass: each synchronous
                                // Invoke reads mc[i] for the current loop index.
                                rtbDebugLog.Invoke(invoker ?? (invoker = () =>
                                {
                                    rtbDebugLog.Select(mc[i].Groups["ex"].Index, mc[i].Groups["ex"].Length);
                                    rtbDebugLog.SelectionColor = Color.Red;
                                    rtbDebugLog.SelectionFont = new Font(rtbDebugLog.Font, FontStyle.Bold);

                                    rtbDebugLog.Select(mc[i].Groups["val"].Index, mc[i].Groups["val"].Length);
                                    rtbDebugLog.SelectionColor = Color.Blue;
                                }));
                            }

                            // With 200 matches the first report is 0, since 100*1/200 rounds down,
                            // and the last is 100; with no matches the loop never runs and nothing
                            // is reported.
                            int progress = 100 * (i + 1) / mc.Count;
                            ((BackgroundWorker)sender).ReportProgress(progress);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error.Write(ex);
                    }

                    #endregion
                }

                e.Result = true; // To mark that final formatting has been done

                #endregion
            }
        }

        private void bgwDebugLog_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Same clamp as the repair-log progress handler, feeding the shared progress bar.
            int completed = e.ProgressPercentage;

            if (completed < 0) completed = 0;
            if (completed > 100) completed = 100;

            progressBarLog.Value = completed;
        }

        private void bgwDebugLog_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A false Result from a run that was not cancelled means the text is loaded, so
                // the worker is restarted on that text for the formatting pass; the worker is no
                // longer busy once its completed event is raised. Cancelled is tested first
                // because reading Result on a cancelled run throws, and the bool test keeps error
                // strings and the true from the second pass out of this branch.
                if (!e.Cancelled && e.Result != null && e.Result is bool && !(bool)e.Result)
                {
                    bttnClearDebugLog.Text = "Formatting...";
                    bgwDebugLog.RunWorkerAsync(rtbDebugLog.Text);
                }
                else
                {
                    // Either it was cancelled or it is finished
                    if (!e.Cancelled && e.Result is string)
                    {
                        // A string Result replaces the box contents: empty means the file had no
                        // text and shows the no-data label; otherwise it is an error message shown
                        // whole in bold red.
                        rtbDebugLog.Clear();

                        if (((string)e.Result) == string.Empty)
                        {
                            lblDebugLogNoData.Visible = true;
                        }
                        else
                        {
                            rtbDebugLog.AppendText((string)e.Result);
                            rtbDebugLog.SelectAll();
                            rtbDebugLog.SelectionColor = Color.Red;
                            rtbDebugLog.SelectionFont = new Font(rtbDebugLog.Font, FontStyle.Bold);
                            rtbDebugLog.SelectionLength = 0;
                        }
                    }

                    // Restores the button labels and states changed by LoadDebugLog and the Cancel
                    // click.
                    bttnClearDebugLog.Enabled = true;
                    bttnRefreshDebugLog.Enabled = true;
                    bttnClearDebugLog.Text = "Clear";
                    bttnRefreshDebugLog.Text = "Refresh";
                    progressBarLog.Value = 0;
                    progressBarLog.Visible = false;
                    rtbDebugLog.GotFocus -= rtbDebugLog_GotFocus;

                    rtbDebugLog.SelectionStart = rtbDebugLog.TextLength;
                    rtbDebugLog.ScrollToCaret();
                    rtbDebugLog.SelectionLength = 0;

                    // Set on every final outcome, cancelled runs included, so LoadDebugLog does
                    // not reload until the file is written again or Refresh resets the field.
                    _dtDisplayedDebugLog = Log.Debug.LastWrite;
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        #endregion

        #endregion

        //-----------------------------------------------------------------------------

        #region Error events

        private void LoadErrorLog()
        {
            try
            {
                // Mirrors LoadDebugLog for the error log, gated by logging and the error subtab
                // but not by the debug setting; a missing file shows the no-data label without
                // clearing the box.
                if (cbLogging.Checked && tabControlSetup.SelectedTab == tabPageLogging &&
                    tabControlLogging.SelectedTab == tabPageErrorLog)
                {
                    if (File.Exists(Log.Error.LogPath))
                    {
                        if (!bgwErrorLog.IsBusy && (_dtDisplayedErrorLog == DateTime.MinValue || _dtDisplayedErrorLog < Log.Error.LastWrite))
                        {
                            bttnClearErrorLog.Text = "Loading...";
                            bttnRefreshErrorLog.Text = "Cancel";
                            bttnClearErrorLog.Enabled = false;
                            progressBarLog.Visible = true;
                            rtbErrorLog.Clear();
                            lblErrorLogNoData.Visible = false;
                            rtbErrorLog.GotFocus += rtbErrorLog_GotFocus;

                            bgwErrorLog.RunWorkerAsync();
                        }
                    }
                    else
                    {
                        lblErrorLogNoData.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        private void SetErrorLogVisiblity() // No logging enabled parameter: we want to display the tab even if logging is disabled
        {
            try
            {
                // The tab is present exactly when the error log file exists, and presence is
                // tested through the page's Parent rather than the tab collection.
                bool hasTab = tabPageErrorLog.Parent != null;
                bool fileExists = File.Exists(Log.Error.LogPath);

                if (hasTab && !fileExists)
                {
                    tabPageErrorLog.Parent = null;
                    // Same 50-pixel shift as the debug tab, so with both tabs hidden the bar has
                    // moved 100 pixels left and grown 100 pixels wider.
                    progressBarLog.Left -= 50;
                    progressBarLog.Width += 50;
                }
                else if (!hasTab && fileExists)
                {
                    tabPageErrorLog.Parent = tabControlLogging;
                    progressBarLog.Left += 50;
                    progressBarLog.Width -= 50;
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        private void UpdateErrorLog(string line)
        {
            try
            {
                // Error-log counterpart of UpdateDebugLog: one appended line, highlights limited
                // to text from the old end onward, and the displayed timestamp advanced
                // afterwards.
                if (_dtDisplayedErrorLog < Log.Error.LastWrite)
                {
                    int selPos = rtbErrorLog.TextLength;

                    rtbErrorLog.AppendText(String.Format("{0}{1}", line, Environment.NewLine));

                    MatchCollection mc = null;
                    try
                    {
                        Regex rgxLine = new Regex(@"(?<ex>Exception|Error) in.*?\.(?<val>.*?\(\):)");
                        mc = rgxLine.Matches(rtbErrorLog.Text, selPos);
                    }
                    catch (Exception ex)
                    {
                        Log.Error.Write(ex);
                        return;
                    }

                    for (int i = 0; i < mc.Count; i++)
                    {
                        rtbErrorLog.Select(mc[i].Groups["ex"].Index, mc[i].Groups["ex"].Length);
                        rtbErrorLog.SelectionColor = Color.Red;
                        rtbErrorLog.SelectionFont = new Font(rtbErrorLog.Font, FontStyle.Bold);

                        rtbErrorLog.Select(mc[i].Groups["val"].Index, mc[i].Groups["val"].Length);
                        rtbErrorLog.SelectionColor = Color.Blue;
                    }

                    _dtDisplayedErrorLog = Log.Error.LastWrite;
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        private void bttnClearErrorLog_Click(object sender, EventArgs e)
        {
            rtbErrorLog.Clear();
            lblErrorLogNoData.Visible = true;
            Log.Error.Delete();
            // Deleting the file first makes SetErrorLogVisiblity find no file and hide the error
            // tab.
            SetErrorLogVisiblity();
            _dtDisplayedErrorLog = DateTime.MinValue;
        }

        private void bttnRefreshErrorLog_Click(object sender, EventArgs e)
        {
            // Same Cancel-or-Refresh behaviour as the debug-log button, against bgwErrorLog.
            if (bgwErrorLog.IsBusy)
            {
                bgwErrorLog.CancelAsync();
                bttnRefreshErrorLog.Enabled = false;
            }
            else
            {
                _dtDisplayedErrorLog = DateTime.MinValue;
                LoadErrorLog();
            }
        }

        private void bttnErrorLogTop_Click(object sender, EventArgs e)
        {
            rtbErrorLog.SelectionStart = 0;
            rtbErrorLog.ScrollToCaret();
            rtbErrorLog.SelectionLength = 0;
        }

        private void bttnErrorLogEnd_Click(object sender, EventArgs e)
        {
            rtbErrorLog.SelectionStart = rtbErrorLog.TextLength;
            rtbErrorLog.ScrollToCaret();
            rtbErrorLog.SelectionLength = 0;
        }

        private void rtbErrorLog_GotFocus(object sender, EventArgs e)
        {
            bttnRefreshErrorLog.Focus();
        }

        #region Error background loading worker

        private void bgwErrorLog_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same two-pass protocol as bgwDebugLog_DoWork, reading Log.Error.LogPath and writing
            // into rtbErrorLog; failures in either pass are written to the error log too.
            if (e.Argument == null)
            {
                #region Split log into 10 chunks to reduce GUI freezing

                #region Load log file's text into a string var

                string log = null;
                try
                {
                    using (StreamReader sr = new StreamReader(Log.Error.LogPath))
                    {
                        log = sr.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error.Write(ex);
                    e.Result = ex.Message;
                    return;
                }

                if (log == null)
                {
                    Log.Error.Write("Null reference error loading error log: {0}", Log.Error.LogPath);
                    e.Result = string.Format("Error loading log file: {0}", Log.Error.LogPath);
                    return;
                }

                #endregion

                if (log.Length == 0)
                {
                    e.Result = string.Empty;
                    return;
                }

                #region Split the log into an List of smaller chunks

                List<string> chunks = new List<string>(10);

                try
                {
                    // Same sizing rule: a 42-character log gives pieces of 4, 11 in all, with a
                    // last piece of 2.
                    int chunkLength = Math.Max(1, log.Length / 10);

                    for (int i = 0; i < log.Length; i += chunkLength)
                    {
                        if (i + chunkLength > log.Length) chunkLength = log.Length - i;
                        chunks.Add(log.Substring(i, chunkLength));
                    }
                }
                catch (Exception ex)
                {
                    Log.Error.Write(ex);
                    e.Result = ex.Message;
                    return;
                }

                #endregion

                #region Append chunks to log control, reporting progress each time

                try
                {
                    MethodInvoker invoker = null;

                    for (int i = 0; i < chunks.Count; i++)
                    {
                        if (((BackgroundWorker)sender).CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        if (rtbErrorLog.InvokeRequired)
                        {
                            rtbErrorLog.Invoke(invoker ?? (invoker = () => { rtbErrorLog.AppendText(chunks[i]); }));
                        }

                        int progress = 100 * (i + 1) / chunks.Count;
                        ((BackgroundWorker)sender).ReportProgress(progress);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error.Write(ex);
                }

                #endregion

                e.Result = false; // To mark that original log has been loaded

                #endregion
            }
            else if (e.Argument is string)
            {
                #region Validate log regex matches (this will be slow for larger logs)

                #region Load all regex match groups into collection

                MatchCollection mc = null;
                try
                {
                    mc = Regex.Matches(((string)e.Argument), @"(?<ex>Exception|Error) in.*?\.(?<val>.*?\(\):)");
                }
                catch (Exception ex)
                {
                    Log.Error.Write(ex);
                    e.Result = ex.Message;
                    return;
                }

                #endregion

                if (mc != null)
                {
                    #region Select each regex match and highlight in red/blue, reporting progress each time

                    try
                    {
                        MethodInvoker invoker = null;

                        for (int i = 0; i < mc.Count; i++)
                        {
                            if (((BackgroundWorker)sender).CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            if (rtbErrorLog.InvokeRequired)
                            {
                                rtbErrorLog.Invoke(invoker ?? (invoker = () =>
                                {
                                    rtbErrorLog.Select(mc[i].Groups["ex"].Index, mc[i].Groups["ex"].Length);
                                    rtbErrorLog.SelectionColor = Color.Red;
                                    rtbErrorLog.SelectionFont = new Font(rtbErrorLog.Font, FontStyle.Bold);

                                    rtbErrorLog.Select(mc[i].Groups["val"].Index, mc[i].Groups["val"].Length);
                                    rtbErrorLog.SelectionColor = Color.Blue;
                                }));
                            }

                            int progress = 100 * (i + 1) / mc.Count;
                            ((BackgroundWorker)sender).ReportProgress(progress);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error.Write(ex);
                    }

                    #endregion
                }

                e.Result = true; // To mark that final formatting has been done

                #endregion
            }
        }

        private void bgwErrorLog_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int completed = e.ProgressPercentage;

            if (completed < 0) completed = 0;
            if (completed > 100) completed = 100;

            progressBarLog.Value = completed;
        }

        private void bgwErrorLog_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Dispatches as the debug completion handler does: false restarts the worker on
                // the box text for formatting, a string replaces the box with an error or shows
                // the no-data label, and true or a cancel only restores the controls.
                if (!e.Cancelled && e.Result != null && e.Result is bool && !(bool)e.Result)
                {
                    bttnClearErrorLog.Text = "Formatting...";
                    bgwErrorLog.RunWorkerAsync(rtbErrorLog.Text);
                }
                else
                {
                    // Either it was cancelled or it is finished
                    if (!e.Cancelled && e.Result is string)
                    {
                        rtbErrorLog.Clear();

                        if (((string)e.Result) == string.Empty)
                        {
                            lblErrorLogNoData.Visible = true;
                        }
                        else
                        {
                            rtbErrorLog.AppendText((string)e.Result);
                            rtbErrorLog.SelectAll();
                            rtbErrorLog.SelectionColor = Color.Red;
                            rtbErrorLog.SelectionFont = new Font(rtbErrorLog.Font, FontStyle.Bold);
                            rtbErrorLog.SelectionLength = 0;
                        }
                    }

                    bttnClearErrorLog.Enabled = true;
                    bttnRefreshErrorLog.Enabled = true;
                    bttnClearErrorLog.Text = "Clear";
                    bttnRefreshErrorLog.Text = "Refresh";
                    progressBarLog.Value = 0;
                    progressBarLog.Visible = false;
                    rtbErrorLog.GotFocus -= rtbErrorLog_GotFocus;

                    rtbErrorLog.SelectionStart = rtbErrorLog.TextLength;
                    rtbErrorLog.ScrollToCaret();
                    rtbErrorLog.SelectionLength = 0;

                    // As with the debug view, recorded on every final outcome, so LoadErrorLog
                    // waits for a newer write or a Refresh.
                    _dtDisplayedErrorLog = Log.Error.LastWrite;
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        #endregion

        #endregion

        //-----------------------------------------------------------------------------

        #region Data Grid View
        #region Utils

        private bool HasRegexErrors(DataGridView dgv)
        {
            // Reports whether any enabled filter row carries a non-empty regex error, skipping the
            // grid's placeholder new row; any exception while reading cells is logged and the
            // method returns false.
            try
            {
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (!row.IsNewRow && (bool)row.Cells[colIdx_bEnabled].Value && (string)row.Cells[colIdx_sRegexError].Value != string.Empty)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
            return false;
        }

        private string GetRegexPattern(DataGridViewRow row)
        {
            string pattern = string.Empty;
            try
            {
                // In simple-filter mode the row's pattern goes through Util.SimpleToRegex;
                // otherwise it is returned as entered. On any exception the empty string set above
                // is returned.
                pattern = cbSimpleFilter.Checked
                        ? Util.SimpleToRegex((string)row.Cells[colIdx_sRegexPttn].Value)
                        : (string)row.Cells[colIdx_sRegexPttn].Value;
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
            return pattern;
        }

        private void ShowRegexErrorMessage(string rgxErr, int filterNumber)
        {
            // The filter number appears in parentheses, and the regex error text sits on its own
            // line above the note that the filter will be ignored.
            MessageBox.Show(string.Format("Regex Error in Filter ({0}):{1}{2}{1}{1}This filter will be ignored if not corrected.", filterNumber, Environment.NewLine, rgxErr),
                            "Invalid Regex:", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ShowConvertToMessage()
        {
            // Shown at most once: after the first display SuppressMessages is set, so later calls
            // skip the box while that setting stays set.
            if (!Settings.SuppressMessages)
            {
                MessageBox.Show(String.Format("This option is only intended to work with the simple filter{0}" +
                                              "wildcards and may fail for more complicated regex.{0}{0}" +
                                              @"         <abc*def?ghi>   =   ^abc.*?def.ghi$         ",
                                               Environment.NewLine), "Convert Selected To...");

                Settings.SuppressMessages = true;
            }
        }

        #endregion
        #endregion
    }
}
