/*
 * Turns the schedule repair log into grouped, sortable rows for a list view. LoadLog asks
 * ScheduleLog for the log and builds one MyListViewItem per parsed entry, keeping the entry in
 * Tag. It fills each item's cells through the SetListViewItem_ helpers and files it into one of
 * five groups by repair type, reporting progress to the BackgroundWorker. Each group then hides
 * older entries of a schedule id and is sorted by the shared ItemSorter, which OnColumnClick later
 * retargets and reapplies. ItemSorter reads cells by fixed position, so it depends on the order in
 * which the helpers append them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using System.Xml;

using EPGCleanerPlugin.Utils;
using EPGCleanerPlugin.Logging;

namespace EPGCleanerPlugin.UI
{
    /// <summary>
    /// The sort state lives in _itemSorter, which LoadLog and column clicks create lazily and then
    /// share, so a reload keeps the column and direction last chosen.
    /// </summary>
    public class ListViewScheduleLog : MyListView
    {
        /// <summary>
        /// Load the log & build a table.
        /// Also enable sorting on table columns.
        /// </summary>
        public List<MyListViewGroup> LoadLog(BackgroundWorker worker)
        {
            XmlDocument actionLog = null;
            XmlNode schedulesNode = null;
            int schedulesCount = 0;
            DateTime lastUpdate;
            Version contentVersion;
            // A failed load returns null rather than an empty list, as does a log whose schedule
            // count is zero; callers must treat null as nothing to show.
            if (!ScheduleLog.LoadLog(out actionLog, out schedulesNode, out schedulesCount, out lastUpdate, out contentVersion))
            {
                return null;
            }

            // Besides the empty case, this check keeps the progress division below from dividing
            // by zero.
            if (schedulesCount == 0)
            {
                return null;
            }

            // One group per handled repair type; the order they are added is the order returned to
            // the caller and the order in which visibility and sorting are applied.
            var recordingRepairs = new MyListViewGroup("Repaired Active Recordings");
            var scheduleRepairs = new MyListViewGroup("Repaired Schedules");
            var cancelledRepairs = new MyListViewGroup("Repaired Cancelled Schedules");
            var filterRepairs = new MyListViewGroup("Repaired EPGCleaned Schedules");
            var notFound = new MyListViewGroup("Failed Repairs", "No Program Found For These Schedules");

            List<MyListViewGroup> groups = new List<MyListViewGroup>(5);
            groups.Add(recordingRepairs);
            groups.Add(scheduleRepairs);
            groups.Add(cancelledRepairs);
            groups.Add(filterRepairs);
            groups.Add(notFound);

            int cnt = 0;
            // cnt advances only for nodes that produce an entry, since comments and unparsable
            // nodes leave through continue before the increment.
            foreach (XmlNode logEntryNode in schedulesNode.ChildNodes)
            {
                if (logEntryNode.NodeType == XmlNodeType.Comment)
                {
                    continue;
                }
                // Nodes that GetLogEntry cannot turn into an entry come back as null and are
                // skipped.
                ScheduleLog.Entry logEntry = ScheduleLog.GetLogEntry(logEntryNode);
                if (logEntry == null)
                {
                    continue;
                }
                try
                {
                    MyListViewItem item = new MyListViewItem();
                    // Without this, WinForms would draw every cell in the item's own style and
                    // ignore the per-cell ForeColor that the title and time helpers set.
                    item.UseItemStyleForSubItems = false;
                    // Starts visible; SetLatestEntriesVisible may clear it once all items are
                    // grouped.
                    item.Visible = true;
                    // Every cell helper and the sorter cast Tag back to ScheduleLog.Entry, so it
                    // must be set before those calls.
                    item.Tag = logEntry;

                    // Each helper appends exactly one cell, so this call order fixes the column
                    // indexes ItemSorter assumes: Text is column 0, then channel 1, title 2, day
                    // 3, start date 4, start time 5, end time 6, start offset 7, end offset 8 and
                    // previous title 9; icon and tooltip add no cell.
                    SetListViewItem_SchedId(item);
                    SetListViewItem_Channel(item);
                    SetListViewItem_Title(item);
                    SetListViewItem_DayOfWeek(item);
                    SetListViewItem_StartDate(item);
                    SetListViewItem_StartTime(item);
                    SetListViewItem_EndTime(item);
                    SetListViewItem_StartOffset(item);
                    SetListViewItem_EndOffset(item);
                    SetListViewItem_PreviousTitle(item);
                    SetListViewItem_Icon(item);
                    SetListViewItem_ToolTip(item);

                    // Group them
                    switch (logEntry.RepairType)
                    {
                        // A repair type with no case here, FAILED among them, still gets its cells
                        // built but joins no group and so is not returned.
                        case ScheduleLog.RepairType.CANCELLED:
                            cancelledRepairs.Items.Add(item);
                            break;
                        case ScheduleLog.RepairType.FILTERED:
                            filterRepairs.Items.Add(item);
                            break;
                        case ScheduleLog.RepairType.NOT_FOUND:
                            notFound.Items.Add(item);
                            break;
                        case ScheduleLog.RepairType.RECORDING:
                            recordingRepairs.Items.Add(item);
                            break;
                        case ScheduleLog.RepairType.SCHEDULE:
                            scheduleRepairs.Items.Add(item);
                            break;
                    }

                    // Progress uses cnt before its increment: with schedulesCount 4 the reports
                    // are 0, 25, 50 and 75, since integer division rounds down.
                    int percent = (100 * cnt) / schedulesCount;
                    // BackgroundWorker.ReportProgress throws InvalidOperationException unless the
                    // worker has WorkerReportsProgress set to true.
                    worker.ReportProgress(percent);
                }
                catch (Exception ex)
                {
                    // A failure while building one item is logged and that item is dropped; the
                    // loop goes on with the next node.
                    Log.Error.Write(ex);
                }
                cnt++;
            }

            // make sorting function & items visible
            if (_itemSorter == null)
            {
                _itemSorter = new ItemSorter();
            }

            foreach (MyListViewGroup group in groups)
            {
                // Visibility is settled first and compares items only within this group, so the
                // same schedule id in two groups can be visible in both.
                SetLatestEntriesVisible(group);
                group.Items.Sort(_itemSorter);
            }

            return groups;
        }

        #region Columns Header Event functions
        
        /// <summary>
        /// Null until LoadLog or the first column click creates it; holds the column index and
        /// direction that Compare reads.
        /// </summary>
        private ItemSorter _itemSorter;

        //--------------------------------------------------------------------

        /// <summary>
        /// Change sorting order, when clicked on a column.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            if (_itemSorter == null)
            {
                _itemSorter = new ItemSorter();
            }

            // Clicking the column already sorted flips the direction; any other column becomes the
            // sort column and restarts ascending.
            if (e.Column == _itemSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (_itemSorter.SortAscending)
                {
                    _itemSorter.SortAscending = false;
                }
                else
                {
                    _itemSorter.SortAscending = true;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                _itemSorter.SortColumn = e.Column;
                _itemSorter.SortAscending = true;
            }

            // Sort the rows
            foreach (MyListViewGroup group in Groups)
            {
                group.Items.Sort(_itemSorter);
            }

            SortOrder order;
            if (_itemSorter.SortAscending)
            {
                order = SortOrder.Ascending;
            }
            else
            {
                order = SortOrder.Descending;
            }
            // The header arrow is taken from the sorter after the toggle above, so it matches the
            // order just applied.
            this.SetSortIcon(_itemSorter.SortColumn, order);
            RefreshSorting();

            // The base call comes last, so ColumnClick handlers run after the items are already
            // re-sorted.
            base.OnColumnClick(e);
        }

        #endregion

        #region Visibility functions

        /// <summary>
        /// Sets the 'Visible' flag on the latest entry for each schedule.
        /// </summary>
        /// <param name="group">group of items to operate on</param>
        private void SetLatestEntriesVisible(MyListViewGroup group)
        {
            try
            {
                // Pairwise scan over the group: an item is hidden as soon as another item has the
                // same ScheduleId and a strictly later EntryDateTime. Entries for one id logged at
                // 10:00, 11:00 and 12:00 leave just the 12:00 one visible; two with the identical
                // time both stay visible.
                foreach (MyListViewItem item in group.Items)
                {
                    foreach (MyListViewItem listViewItem in group.Items)
                    {
                        // Both casts run for every pair; a Tag that is not an Entry throws and
                        // lands in the catch below.
                        ScheduleLog.Entry item_entry = (ScheduleLog.Entry)item.Tag;
                        ScheduleLog.Entry listViewItem_entry = (ScheduleLog.Entry)listViewItem.Tag;

                        if (listViewItem != item && listViewItem_entry.ScheduleId == item_entry.ScheduleId && listViewItem_entry.EntryDateTime > item_entry.EntryDateTime)
                        {
                            item.Visible = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the scan; items not yet checked keep the Visible value they
                // had.
                Log.Error.Write(ex);
            }
        }

        #endregion

        #region Table-Cell Set functions

        /// <summary>
        /// Set the schedule id for the item.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_SchedId(MyListViewItem item)
        {
            // Column 0 stays blank, yet a click on it still sorts, by ScheduleType read from the
            // Tag.
            item.Text = string.Empty; // schedule id is no longer needed here
        }

        /// <summary>
        /// Set the channel name of the item.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_Channel(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // EveryTimeOnEveryChannel entries show ALL, whatever their ChannelName holds.
            if (entry.ScheduleType == TvDatabase.ScheduleRecordingType.EveryTimeOnEveryChannel)
            {
                item.SubItems.Add("ALL");
            }
            else
            {
                item.SubItems.Add(entry.ChannelName);
            }
        }

        /// <summary>
        /// Set the new title of the item. If changed, the old title is set in column 'orig title'.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_Title(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // A FAILED entry shows its old title in red. Any other entry shows the new title, in
            // blue when it differs from the old one; Equals is case-sensitive and is called on
            // NewTitle, which must therefore be non-null.
            if (entry.RepairType == ScheduleLog.RepairType.FAILED)
            {
                item.SubItems.Add(entry.OldTitle);
                item.SubItems[item.SubItems.Count - 1].ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                item.SubItems.Add(entry.NewTitle);
                if (!(entry.NewTitle.Equals(entry.OldTitle)))
                {
                    item.SubItems[item.SubItems.Count - 1].ForeColor = System.Drawing.Color.Blue;
                }
            }
        }

        /// <summary>
        /// Set the day-of-week for a schedule.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_DayOfWeek(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // set day of week, only if TARGET or for SINGLE-SCHEDULE
            if (entry.RepairType == ScheduleLog.RepairType.FAILED)
            {
                // AbbreviatedDayNames is indexed by DayOfWeek's number, Sunday 0 through Saturday
                // 6; CompareDayOfWeek maps the text back through the same list.
                item.SubItems.Add(EPGCleanerPlugin.Utils.Util.AbbreviatedDayNames[(int)entry.OldStartTime.DayOfWeek]);
            }
            else if (entry.NewStartTime != DateTime.MinValue &&
                     (entry.RepairType == ScheduleLog.RepairType.RECORDING ||
                      entry.RepairType == ScheduleLog.RepairType.CANCELLED ||
                      entry.ScheduleType == TvDatabase.ScheduleRecordingType.Once ||
                      entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekly ||
                      entry.ScheduleType == TvDatabase.ScheduleRecordingType.WeeklyEveryTimeOnThisChannel))
            {
                // Shown for RECORDING and CANCELLED repairs and for Once, Weekly and
                // WeeklyEveryTimeOnThisChannel schedules, provided NewStartTime is not
                // DateTime.MinValue, which marks no new time.
                item.SubItems.Add(EPGCleanerPlugin.Utils.Util.AbbreviatedDayNames[(int)entry.NewStartTime.DayOfWeek]);
            }
            else
            {
                // Every other case, a missing new time included, shows '-'.
                item.SubItems.Add("-");
            }
        }

        /// <summary>
        /// Set the schedule's start-date, only if TARGET or for SINGLE-SCHEDULE.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_StartDate(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // set start date/time for a SINGLE-SCHEDULE
            if (entry.RepairType == ScheduleLog.RepairType.FAILED)
            {
                // FAILED entries show the old start date instead of the new one.
                item.SubItems.Add(entry.OldStartTime.ToString(Util.DateDisplayFrmt));
            }
            else if (entry.RepairType == ScheduleLog.RepairType.CANCELLED ||
                     entry.RepairType == ScheduleLog.RepairType.RECORDING ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Once)
            {
                item.SubItems.Add(
                    entry.NewStartTime != DateTime.MinValue ?
                        entry.NewStartTime.ToString(Util.DateDisplayFrmt) : string.Empty);

                // Red marks a moved date: an old 21:00 on one day and a new 00:10 on the next day
                // is red, while a time change within the same day is not. An empty cell from a
                // missing new time is red too, unless the old time is also MinValue.
                item.SubItems[item.SubItems.Count - 1].ForeColor =
                    entry.NewStartTime.Date == entry.OldStartTime.Date ?
                        System.Drawing.SystemColors.WindowText : System.Drawing.Color.Red;
            }
            else if (entry.ScheduleType == TvDatabase.ScheduleRecordingType.Daily)
            {
                // Repeating schedules get a recurrence label instead of a date; these labels are
                // not date text, so ascending order puts them after real dates and sorts them
                // alphabetically among themselves.
                item.SubItems.Add("Daily");
            }
            else if (entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekly)
            {
                item.SubItems.Add("Weekly");
            }
            else if (entry.ScheduleType == TvDatabase.ScheduleRecordingType.WorkingDays)
            {
                item.SubItems.Add("Working Days");
            }
            else if (entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekends)
            {
                item.SubItems.Add("Weekends");
            }
            else if (entry.ScheduleType == TvDatabase.ScheduleRecordingType.EveryTimeOnThisChannel)
            {
                item.SubItems.Add("Always");
            }
            else if (entry.ScheduleType == TvDatabase.ScheduleRecordingType.EveryTimeOnEveryChannel)
            {
                item.SubItems.Add("Always Any");
            }
            else if (entry.ScheduleType == TvDatabase.ScheduleRecordingType.WeeklyEveryTimeOnThisChannel)
            {
                item.SubItems.Add("Weekly Always");
            }
            else
            {
                // A ScheduleRecordingType with no label here gets an empty cell.
                item.SubItems.Add(string.Empty);
            }
        }

        /// <summary>
        /// Set the schedule's start-time.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_StartTime(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // set start date/time for a SINGLE-SCHEDULE
            if (entry.RepairType == ScheduleLog.RepairType.FAILED)
            {
                item.SubItems.Add(string.Format("{0:HH:mm}", entry.OldStartTime));
            }
            else if (entry.RepairType == ScheduleLog.RepairType.CANCELLED ||
                     entry.RepairType == ScheduleLog.RepairType.RECORDING ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Once ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Daily ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekly ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekends ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.WorkingDays)
            {
                // Time cells cover the single-run repairs and the Once, Daily, Weekly, Weekends
                // and WorkingDays types; '-' stands for a missing new time.
                item.SubItems.Add(
                    entry.NewStartTime != DateTime.MinValue ?
                        string.Format("{0:HH:mm}", entry.NewStartTime) : "-");

                // Full date-times are compared, so a move to another day at the same clock time
                // also turns the cell red.
                item.SubItems[item.SubItems.Count - 1].ForeColor =
                    entry.NewStartTime == entry.OldStartTime ?
                        System.Drawing.SystemColors.WindowText : System.Drawing.Color.Red;
            }
            else
            {
                // The remaining types, such as EveryTimeOnThisChannel, show '-' and sort after
                // every parsed time.
                item.SubItems.Add("-");
            }
        }

        /// <summary>
        /// Set the schedule's end-time.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_EndTime(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // set start date/time for a SINGLE-SCHEDULE
            if (entry.RepairType == ScheduleLog.RepairType.FAILED)
            {
                // FAILED entries show the old end time, with no colouring.
                item.SubItems.Add(string.Format("{0:HH:mm}", entry.OldEndTime));
            }
            else if (entry.RepairType == ScheduleLog.RepairType.CANCELLED ||
                     entry.RepairType == ScheduleLog.RepairType.RECORDING ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Once ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Daily ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekly ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekends ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.WorkingDays)
            {
                item.SubItems.Add(
                    entry.NewEndTime != DateTime.MinValue ?
                        string.Format("{0:HH:mm}", entry.NewEndTime) : "-");

                // Unlike the start time, a CANCELLED entry never turns red here, whether or not
                // its end time changed.
                item.SubItems[item.SubItems.Count - 1].ForeColor =
                    entry.RepairType == ScheduleLog.RepairType.CANCELLED || entry.NewEndTime == entry.OldEndTime ?
                        System.Drawing.SystemColors.WindowText : System.Drawing.Color.Red;
            }
            else
            {
                // Types without an end-time cell, like the repeating 'Always' kinds, show '-'.
                item.SubItems.Add("-");
            }
        }

        /// <summary>
        /// Set the schedule's pre-record offset.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_StartOffset(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // set pre-rec offset for a SINGLE-SCHEDULE
            if (entry.RepairType == ScheduleLog.RepairType.FAILED)
            {
                item.SubItems.Add(string.Empty);
            }
            else if (entry.RepairType == ScheduleLog.RepairType.CANCELLED ||
                     entry.RepairType == ScheduleLog.RepairType.RECORDING ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Once ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Daily ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekly ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekends ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.WorkingDays)
            {
                // Zero leaves the cell empty; positives get an explicit plus and negatives keep
                // their own minus, so 5 shows (+5 mins) and -3 shows (-3 mins).
                item.SubItems.Add(
                    entry.StartOffset != 0 ?
                        string.Format("({0}{1} mins)", entry.StartOffset > 0 ? "+" : "", entry.StartOffset) : string.Empty);
            }
            else
            {
                // Types outside the list, for instance EveryTimeOnThisChannel, show no offset even
                // when one is set; sorting on this column still uses the Tag value.
                item.SubItems.Add(string.Empty);
            }
        }

        /// <summary>
        /// Set the schedule's post-record offset.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_EndOffset(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // set post-rec offset for a SINGLE-SCHEDULE
            if (entry.RepairType == ScheduleLog.RepairType.FAILED)
            {
                item.SubItems.Add(string.Empty);
            }
            else if (entry.RepairType == ScheduleLog.RepairType.CANCELLED ||
                     entry.RepairType == ScheduleLog.RepairType.RECORDING ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Once ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Daily ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekly ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.Weekends ||
                     entry.ScheduleType == TvDatabase.ScheduleRecordingType.WorkingDays)
            {
                // Formatted like the start offset: -10 shows (-10 mins) and zero an empty cell.
                item.SubItems.Add(
                    entry.EndOffset != 0 ?
                        string.Format("({0}{1} mins)", entry.EndOffset > 0 ? "+" : "", entry.EndOffset) : string.Empty);
            }
            else
            {
                item.SubItems.Add(string.Empty);
            }
        }

        /// <summary>
        /// Set the schedule's previous-title, only if changed.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_PreviousTitle(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // add original title only if it has been changed
            if (!(entry.NewTitle.Equals(entry.OldTitle)) && entry.RepairType != ScheduleLog.RepairType.FAILED)
            {
                item.SubItems.Add(entry.OldTitle);
                item.SubItems[item.SubItems.Count - 1].ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                item.SubItems.Add(string.Empty);
            }
        }

        /// <summary>
        /// Set the Item's image.
        /// </summary>
        /// <param name="item"></param>
        private void SetListViewItem_Icon(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // Every type other than Once counts as repeating and picks the repeating image of the
            // FILTERED, RECORDING and SCHEDULE pairs; FAILED has no case and keeps whatever
            // ImageIndex the item had.
            bool repetitive = entry.ScheduleType != TvDatabase.ScheduleRecordingType.Once;
            switch (entry.RepairType)
            {
                case ScheduleLog.RepairType.CANCELLED:
                    item.ImageIndex = 4; // added for a deleted or cancelled program.
                    break;
                case ScheduleLog.RepairType.FILTERED:
                    item.ImageIndex = repetitive ? 2 : 0; 
                    break;
                case ScheduleLog.RepairType.NOT_FOUND:
                    item.ImageIndex = 4; // added for a non-existing program.
                    break;
                case ScheduleLog.RepairType.RECORDING:
                    item.ImageIndex = repetitive ? 3 : 1;
                    break;
                case ScheduleLog.RepairType.SCHEDULE:
                    item.ImageIndex = repetitive ? 2 : 0; 
                    break;
            }
        }

        /// <summary>
        /// Set the Item's tooltip.
        /// </summary>
        /// <param name="item"></param>
        void SetListViewItem_ToolTip(MyListViewItem item)
        {
            var entry = (ScheduleLog.Entry)item.Tag;

            // Both branches list title, schedule type, id and log time on separate lines; a FAILED
            // entry uses its old title and adds two explanation lines, the second quoting
            // Settings.MaxScheduleRepairMins as it stands when the tooltip is built.
            StringBuilder toolTip = new StringBuilder();

            // tooltip
            if (entry.RepairType == ScheduleLog.RepairType.FAILED)  // nothing found
            {
                toolTip.AppendFormat("Title: {0}", entry.OldTitle);
                toolTip.AppendFormat("{0}ScheduleType: {1}", Environment.NewLine, entry.ScheduleType);
                toolTip.AppendFormat("{0}ID: {1}", Environment.NewLine, entry.ScheduleId);
                toolTip.AppendFormat("{0}LogTime: {1:yyyy-MM-dd  HH:mm:ss}", Environment.NewLine, entry.EntryDateTime);
                toolTip.AppendFormat("{0} - No matching program found for this schedule.", Environment.NewLine);
                toolTip.AppendFormat("{0} - Time changed by more than {1} mins or cancelled by broadcaster.", Environment.NewLine, Settings.MaxScheduleRepairMins);
            }
            else    // something found
            {
                toolTip.AppendFormat("Title: {0}", entry.NewTitle);
                toolTip.AppendFormat("{0}ScheduleType: {1}", Environment.NewLine, entry.ScheduleType);
                toolTip.AppendFormat("{0}ID: {1}", Environment.NewLine, entry.ScheduleId);
                toolTip.AppendFormat("{0}LogTime: {1:yyyy-MM-dd  HH:mm:ss}", Environment.NewLine, entry.EntryDateTime);
            }
            // The tooltip replaces any earlier text, so calling this again rebuilds it from the
            // entry.
            item.ToolTipText = toolTip.ToString();
        }

        #endregion

        #region ItemSorter

        /// <summary>
        /// Implements the manual sorting of items by columns.
        /// </summary>
        class ItemSorter : IComparer<MyListViewItem>
        {
            #region Column constants

            /// <summary>
            /// Indexes into SubItems, matching the order in which the SetListViewItem_ helpers
            /// append cells; changing that order means changing these.
            /// </summary>
            private const int col_SchedType = 0; // column order as in displayed table
            private const int col_Channel = 1;
            private const int col_Name = 2;
            private const int col_DayOfWeek = 3;
            private const int col_StartDate = 4;
            private const int col_StartTime = 5;
            private const int col_EndTime = 6;
            private const int col_StartOffset = 7;
            private const int col_EndOffset = 8;
            private const int col_OrigName = 9;

            #endregion

            #region private fields

            /// <summary>
            /// A new sorter orders by start date, ascending, which is what LoadLog applies on first
            /// load.
            /// </summary>
            private const int DefaultSortColumn = col_StartDate;
            private const bool DefaultSortAscending = true;

            private int _columnIndex;
            private bool _sortAscending;

            #endregion

            public ItemSorter()
            {
                _columnIndex = DefaultSortColumn;
                _sortAscending = DefaultSortAscending;
            }

            /// <summary>
            /// Compare two items with each other.
            /// </summary>
            /// <param name="item1"></param>
            /// <param name="item2"></param>
            /// <returns></returns>
            public int Compare(MyListViewItem item1, MyListViewItem item2)
            {
                int compareResult = 0;
                try
                {
                    // Every column has a primary comparison followed by tie-breakers, mostly the
                    // title and then the start date and time; the start-date column breaks ties by
                    // title and then log time. An index with no case leaves every pair equal.
                    switch (_columnIndex)
                    {
                        case col_SchedType:
                            compareResult = CompareSchedType(item1, item2);
                            if (compareResult == 0)
                            {
                                compareResult = CompareScheduleName(item1, item2);
                            }
                            if (compareResult == 0)
                            {
                                compareResult = CompareStartDateTime(item1, item2);
                            }
                            break;

                        case col_Channel:
                            compareResult = CompareChannelName(item1, item2);
                            if (compareResult == 0)
                            {
                                compareResult = CompareScheduleName(item1, item2);
                            }
                            if (compareResult == 0)
                            {
                                compareResult = CompareStartDateTime(item1, item2);
                            }

                            break;
                        case col_Name:
                            compareResult = CompareScheduleName(item1, item2);
                            if (compareResult == 0)
                            {
                                compareResult = CompareStartDateTime(item1, item2);
                            }
                            break;
                            
                        case col_DayOfWeek:
                            compareResult = CompareDayOfWeek(item1, item2);
                            if (compareResult == 0)
                            {
                                compareResult = CompareScheduleName(item1, item2);
                            }
                            if (compareResult == 0)
                            {
                                compareResult = CompareStartDateTime(item1, item2);
                            }
                            break;
                            
                        case col_StartDate:
                            compareResult = CompareStartDateTime(item1, item2);
                            if (compareResult == 0)
                            {
                                compareResult = CompareScheduleName(item1, item2);
                            }
                            if (compareResult == 0)
                            {
                                compareResult = CompareLogTime(item1, item2);
                            }
                           break;

                        case col_StartTime:
                            // Start-time sorting reads only column 5, so the date plays no part,
                            // and ties are broken by title alone.
                            compareResult = CompareStartTime(item1, item2);
                            if (compareResult == 0)
                            {
                                compareResult = CompareScheduleName(item1, item2);
                            }
                            break;

                        case col_EndTime:
                            compareResult = CompareEndTime(item1, item2);
                            if (compareResult == 0)
                            {
                                compareResult = CompareScheduleName(item1, item2);
                            }
                            break;

                        case col_StartOffset:
                            compareResult = CompareStartOffset(item1, item2);
                            if (compareResult == 0)
                            {
                                compareResult = CompareScheduleName(item1, item2);
                            }
                            break;

                        case col_EndOffset:
                            compareResult = CompareEndOffset(item1, item2);
                            if (compareResult == 0)
                            {
                                compareResult = CompareScheduleName(item1, item2);
                            }
                            break;

                        case col_OrigName:
                            // Only changed titles fill column 9, so unchanged entries share an
                            // empty cell and are ordered among themselves by current title.
                            compareResult = CompareOriginalName(item1, item2);
                            if (compareResult == 0)
                            {
                                compareResult = CompareScheduleName(item1, item2);
                            }
                            break;
                       
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and the pair is treated as equal; returning here
                    // skips the direction flip below.
                    Log.Error.Write(ex);
                    return 0;
                }

                // Direction is applied once, after all tie-breakers, so descending reverses the
                // whole chain.
                if (!_sortAscending)
                    return -compareResult;
                return compareResult;
            }

            private int CompareSchedType(MyListViewItem item1, MyListViewItem item2)
            {
                var entry1 = (ScheduleLog.Entry)item1.Tag;
                var entry2 = (ScheduleLog.Entry)item2.Tag;

                // Numeric enum values decide, not the labels shown in the start-date column.
                return ((int)entry1.ScheduleType).CompareTo((int)entry2.ScheduleType);
            }

            private int CompareChannelName(MyListViewItem item1, MyListViewItem item2)
            {
                // A missing cell counts as an empty string, and the text comparison ignores case;
                // the other cell-based comparisons follow the same pattern.
                var text1 = item1.SubItems.Count > col_Channel ? item1.SubItems[col_Channel].Text : "";
                var text2 = item2.SubItems.Count > col_Channel ? item2.SubItems[col_Channel].Text : "";

                return string.Compare(text1, text2, true);
            }

            private int CompareScheduleName(MyListViewItem item1, MyListViewItem item2)
            {
                var text1 = item1.SubItems.Count > col_Name ? item1.SubItems[col_Name].Text : "";
                var text2 = item2.SubItems.Count > col_Name ? item2.SubItems[col_Name].Text : "";

                return string.Compare(text1, text2, true);

            }

            private int CompareDayOfWeek(MyListViewItem item1, MyListViewItem item2)
            {
                var text1 = item1.SubItems.Count > col_DayOfWeek ? item1.SubItems[col_DayOfWeek].Text : "";
                var text2 = item2.SubItems.Count > col_DayOfWeek ? item2.SubItems[col_DayOfWeek].Text : "";
                
                // Each cell maps back to its position in AbbreviatedDayNames, so order follows
                // that list; '-' is not in the list and gets -1, placing it before every day when
                // ascending.
                int index1 = EPGCleanerPlugin.Utils.Util.AbbreviatedDayNames.IndexOf(text1);
                int index2 = EPGCleanerPlugin.Utils.Util.AbbreviatedDayNames.IndexOf(text2);

                return index1.CompareTo(index2);
            }

            private int CompareStartDateTime(MyListViewItem item1, MyListViewItem item2)
            {
                var text1 = item1.SubItems.Count > col_StartDate ? item1.SubItems[col_StartDate].Text : "";
                var text2 = item2.SubItems.Count > col_StartDate ? item2.SubItems[col_StartDate].Text : "";

                int compareResult;
                // Dates decide first, and the start time decides only on a tie. Because
                // MatchingDateTimeParse returns true on a tie, two 'Daily' cells also fall through
                // to the time column.
                if (MatchingDateTimeParse(text1, text2, out compareResult))
                {
                    compareResult = CompareStartTime(item1, item2);
                }
                return compareResult;
            }

            private int CompareStartTime(MyListViewItem item1, MyListViewItem item2)
            {
                var text1 = item1.SubItems.Count > col_StartTime ? item1.SubItems[col_StartTime].Text : "";
                var text2 = item2.SubItems.Count > col_StartTime ? item2.SubItems[col_StartTime].Text : "";

                int compareResult;
                // Only the out value matters here; the returned tie flag is ignored.
                MatchingDateTimeParse(text1, text2, out compareResult);

                return compareResult;
            }

            private int CompareEndTime(MyListViewItem item1, MyListViewItem item2)
            {
                var text1 = item1.SubItems.Count > col_EndTime ? item1.SubItems[col_EndTime].Text : "";
                var text2 = item2.SubItems.Count > col_EndTime ? item2.SubItems[col_EndTime].Text : "";

                int compareResult;
                MatchingDateTimeParse(text1, text2, out compareResult);

                return compareResult;
            }

            private int CompareStartOffset(MyListViewItem item1, MyListViewItem item2)
            {
                var entry1 = (ScheduleLog.Entry)item1.Tag;
                var entry2 = (ScheduleLog.Entry)item2.Tag;

                // Offsets come from the Tag, so empty offset cells still sort by their actual
                // value.
                return entry1.StartOffset.CompareTo(entry2.StartOffset);
            }

            private int CompareEndOffset(MyListViewItem item1, MyListViewItem item2)
            {
                var entry1 = (ScheduleLog.Entry)item1.Tag;
                var entry2 = (ScheduleLog.Entry)item2.Tag;

                return entry1.EndOffset.CompareTo(entry2.EndOffset);
            }

            private int CompareOriginalName(MyListViewItem item1, MyListViewItem item2)
            {
                var text1 = item1.SubItems.Count > col_OrigName ? item1.SubItems[col_OrigName].Text : "";
                var text2 = item2.SubItems.Count > col_OrigName ? item2.SubItems[col_OrigName].Text : "";

                return string.Compare(text1, text2, true);
            }

            private int CompareLogTime(MyListViewItem item1, MyListViewItem item2)
            {
                var entry1 = (ScheduleLog.Entry)item1.Tag;
                var entry2 = (ScheduleLog.Entry)item2.Tag;

                // Last tie-breaker of the start-date column: earlier log times come first when
                // ascending.
                return DateTime.Compare(entry1.EntryDateTime, entry2.EntryDateTime);
            }

            /// <summary>
            /// Compare two texts as date/times, else as strings.
            /// </summary>
            /// <param name="text1"></param>
            /// <param name="text2"></param>
            /// <param name="compareResult">0 = are equal</param>
            /// <returns>true, if both texts are equal</returns>
            private bool MatchingDateTimeParse(string text1, string text2, out int compareResult)
            {
                // Try parsing as ideal match
                compareResult = 0;
                try
                {
                    DateTime dtItem1;
                    // TryParse uses the current culture, so a date cell parses only when that
                    // culture accepts Util.DateDisplayFrmt output; an HH:mm cell parses as that
                    // time today, which makes time-only cells compare by clock time.
                    bool dtItem1Parsed = DateTime.TryParse(text1, out dtItem1);
                    DateTime dtItem2;
                    bool dtItem2Parsed = DateTime.TryParse(text2, out dtItem2);

                    // Parsed values compare as date-times, two unparsed texts compare
                    // case-insensitively, and a parsed text ranks before an unparsed one: 21:00
                    // against '-' gives -1.
                    if (dtItem1Parsed && dtItem2Parsed)
                    {
                        compareResult = DateTime.Compare(dtItem1, dtItem2);
                    }
                    else if (!dtItem1Parsed && !dtItem2Parsed)
                    {
                        // Two labels such as 'Daily' and 'Weekly' compare alphabetically, ignoring
                        // case.
                        compareResult = string.Compare(text1, text2, true);
                    }
                    else if (dtItem1Parsed && !dtItem2Parsed)
                    {
                        compareResult = -1;
                    }
                    else if (dtItem2Parsed && !dtItem1Parsed)
                    {
                        compareResult = 1;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error.Write(ex);
                }
                // we only want '0' compare result to be used as secondary column check
                return compareResult == 0;
            }

            #region Properties

            public int SortColumn
            {
                get { return _columnIndex; }
                // No range check: an index without a case in Compare makes every pair compare
                // equal.
                set { _columnIndex = value; }
            }  

            public bool SortAscending
            {
                get { return _sortAscending; }
                set { _sortAscending = value; }
            }
            #endregion
        }

        #endregion

    }

}
