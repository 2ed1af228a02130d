/*
 * Builds and sorts the cleaner log view: each channel log file in the log directory becomes a
 * collapsible group, and its rows are the programmes recorded in that file. LoadLog reports
 * progress through the BackgroundWorker it is given and returns the groups sorted by GroupSorter,
 * without adding them to the list view. Group order follows the sort key and direction stored in
 * Settings. A click on the channel column changes that order, while a click on any other column
 * sorts the items inside every group with one shared ItemSorter. After either sort, RefreshSorting
 * rebuilds the displayed rows and the column header shows a sort arrow.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.Utils;

namespace EPGCleanerPlugin.UI
{
  public class ListViewCleanerLog : MyListView
  {
    #region Load Data Methods

    /// <summary>
    /// Returns null when the directory is missing, cannot be listed, or holds no matching files. A
    /// file that fails to load or holds no entries is skipped, so the result can be shorter than
    /// the file count, or empty.
    /// </summary>
    public List<MyListViewGroup> LoadLog(BackgroundWorker worker)
    {
      if (!Directory.Exists(Log.LogDirectory))
        return null;

      // Retrieve the list of channel logs in the cleaner directory
      string[] files = null;

      try
      {
        // Only files matching ch_*.log are read, one per channel.
        files = Directory.GetFiles(Log.LogDirectory, "ch_*.log");
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }

      if (files == null || files.Length == 0)
        return null;

      // Cycle through the files converting the individual file into a group
      List<MyListViewGroup> groups = new List<MyListViewGroup>(files.Length);

      for (int i = 0; i < files.Length; i++)
      {
        try
        {
          // Retrieve the log entry list
          CleanerLog.EntryList logList = CleanerLog.Load(files[i]);

          if (logList == null || logList.Count == 0)
            continue;

          // Each file gets an equal share of 10000, that is 100 percent times 100, so the later
          // division by 100 yields a percentage. With 3 files, load is 3333, and the last entry of
          // the last file reports (3333 + 6666) / 100 = 99.
          int load = (10000 / files.Length);
          int progress = ((load * (i)) / 100);

          string grpHeading1 = string.Format("Channel: {0}", logList.ChannelName);
          string grpHeading2 = string.Format("Updated:  {0}  {1}", logList.UpdateTime.ToLongTimeString(), logList.UpdateTime.ToString(Util.DateDisplayFrmt));

          MyListViewGroup lvGrp = new MyListViewGroup(grpHeading1, grpHeading2);
          // The group keeps its EntryList in Tag, and GroupSorter reads it back from there.
          lvGrp.Tag = logList;
          
          // Loop through the items in the log adding them to the group
          for (int j = 0; j < logList.Count; j++)
          {
            CleanerLog.Entry logEntry = logList[j];
            MyListViewItem lvItem = new MyListViewItem(string.Empty);
            // Programmes whose title did not change are hidden; they appear only while the list
            // view's ShowHiddenItems is set.
            lvItem.Visible = logEntry.TitleChanged;
            {
              // Image 1 marks a changed description and image 0 an unchanged one; the tooltip
              // shows both versions only in the first case.
              lvItem.ImageIndex = logEntry.DescriptionChanged ? 1 : 0;

              lvItem.ToolTipText = logEntry.DescriptionChanged ? 
                string.Format("Original Description:{0}{1}{0}{0}New Description:{0}{2}",
                              Environment.NewLine, logEntry.OriginalDescription, logEntry.NewDescription) :
                string.Format("Description:{0}{1}",
                              Environment.NewLine, logEntry.OriginalDescription);

              // Without this, the per-sub-item fore colours set below would be overridden by the
              // item's own style.
              lvItem.UseItemStyleForSubItems = false;

              lvItem.SubItems.Add(logList.ChannelName);
              {
                // New Title
                lvItem.SubItems.Add(logEntry.NewTitle);
                // A changed title shows the new title in blue and the original in red; an
                // unchanged one shows both in the normal window text colour.
                lvItem.SubItems[lvItem.SubItems.Count - 1].ForeColor = logEntry.TitleChanged ? Color.Blue : SystemColors.WindowText;

                // Original Title
                lvItem.SubItems.Add(logEntry.OriginalTitle);
                lvItem.SubItems[lvItem.SubItems.Count - 1].ForeColor = logEntry.TitleChanged ? Color.Red : SystemColors.WindowText;

                // The last column holds the start date, then the start and end times as HH:mm.
                lvItem.SubItems.Add(string.Format("{0}    {1:HH:mm} - {2:HH:mm}",
                  logEntry.StartTime.ToString(Util.DateDisplayFrmt), logEntry.StartTime, logEntry.EndTime));
              }
              // ItemSorter reads the Entry back from Tag.
              lvItem.Tag = logEntry;
            }

            lvGrp.Items.Add(lvItem);

            // Example with 4 files (load 2500): the first of 10 entries in the second file reports
            // (250 + 2500) / 100 = 27.
            progress = ((load * (j + 1) / logList.Count) + (load * (i))) / 100;
            worker.ReportProgress(progress);
          }

          groups.Add(lvGrp);
        }
        catch (Exception wex)
        {
          Log.Error.Write(wex);
        }
      }

      // Sort the groups and reset the item sort column
      groups.Sort(new GroupSorter());
      // -1 matches no column, so the next column click starts that column ascending; until then,
      // items compare by start time through the default case.
      if (_itemSorter != null) _itemSorter.SortColumn = -1;

      files = null;

      return groups;
    }

    #endregion

    #region Sorting Methods

    /// <summary>
    /// Compares two groups by the channel logs in their Tag, using the sort key and direction held
    /// in Settings. A missing log, or any exception, makes the two groups compare as equal.
    /// </summary>
    private class GroupSorter : IComparer<MyListViewGroup>
    {
      public int Compare(MyListViewGroup lvg1, MyListViewGroup lvg2)
      {
        int c = 0;

        try
        {
          // Retrieve the channel logs associated with each group
          CleanerLog.EntryList ch1Log = (CleanerLog.EntryList)lvg1.Tag;
          CleanerLog.EntryList ch2Log = (CleanerLog.EntryList)lvg2.Tag;

          if (ch1Log == null || ch2Log == null) return 0;

          // Determine how the groups should be sorted
          switch (Settings.CleanerLogGroupSortBy)
          {
            case GroupSortBy.UpdateTime:
              {
                c = ch1Log.UpdateTime.CompareTo(ch2Log.UpdateTime);
                break;
              }
            case GroupSortBy.ChannelName:
              {
                c = ch1Log.ChannelName.CompareTo(ch2Log.ChannelName);
                break;
              }
            case GroupSortBy.DisplayOrder:
            default:
              {
                c = ch1Log.SortOrder.CompareTo(ch2Log.SortOrder);
                break;
              }
          }
        }
        catch (Exception ex)
        {
          Log.Error.Write(ex);
          return 0;
        }

        // Negating the result reverses the order for a descending sort.
        return (Settings.CleanerLogGroupSortAscending) ? c : -c;
      }
    }

    /// <summary>
    /// Compares items by the Entry in their Tag for the column chosen by SortColumn; unknown
    /// columns, including -1, fall back to start time.
    /// </summary>
    private class ItemSorter : IComparer<MyListViewItem>
    {
      /// <summary>
      /// Column 4 holds the start time, so a new sorter orders by start time, and a first click on
      /// column 4 matches this and switches straight to descending.
      /// </summary>
      private const int DefaultSortColumn = 4;
      private const bool DefaultSortAscending = true;

      private int _columnIndex;
      private bool _sortAscending;

      public ItemSorter()
      {
        _columnIndex = DefaultSortColumn;
        _sortAscending = DefaultSortAscending;
      }

      public int Compare(MyListViewItem item1, MyListViewItem item2)
      {
        int c = 0;

        try
        {
          CleanerLog.Entry logItem1 = (CleanerLog.Entry)item1.Tag;
          CleanerLog.Entry logItem2 = (CleanerLog.Entry)item2.Tag;

          switch (_columnIndex)
          {
            case 0:
              // The arguments are swapped so that entries with a changed description come first in
              // an ascending sort; ties are broken by new title, ignoring case.
              c = logItem2.DescriptionChanged.CompareTo(logItem1.DescriptionChanged);
              if (c == 0) c = string.Compare(logItem1.NewTitle, logItem2.NewTitle, true);
              break;

            // A click never sends column 1 to this sorter, and all items in a group share one
            // channel, so this case compares as equal.
            case 1:
              break;

            case 2:
              c = string.Compare(logItem1.NewTitle, logItem2.NewTitle, true);
              break;

            case 3:
              c = string.Compare(logItem1.OriginalTitle, logItem2.OriginalTitle, true);
              break;

            case 4:
            case 5:
            default:
              c = logItem1.StartTime.CompareTo(logItem2.StartTime);
              break;
          }
        }
        catch (Exception ex)
        {
          Log.Error.Write(ex);
          return 0;
        }

        return (_sortAscending) ? c : -c;
      }

      public int SortColumn
      {
        get { return _columnIndex; }
        set { _columnIndex = value; }
      }

      public bool SortAscending
      {
        get { return _sortAscending; }
        set { _sortAscending = value; }
      }
    }
    
    /// <summary>
    /// Keys for ordering groups; the chosen value is stored in Settings.CleanerLogGroupSortBy.
    /// </summary>
    public enum GroupSortBy
    {
      DisplayOrder,
      ChannelName,
      UpdateTime
    }
    
    private ItemSorter _itemSorter;

    /// <summary>
    /// Choosing the current key flips the direction, and a new key starts ascending. The groups are
    /// re-sorted in the collection, then RefreshSorting rebuilds the displayed rows in that order.
    /// </summary>
    public void SortGroups(GroupSortBy sortBy)
    {
      try
      {
        // check if user requested same sort - if so then reverse it (but stay in this group)
        if (sortBy == Settings.CleanerLogGroupSortBy)
        {
          Settings.CleanerLogGroupSortAscending = !Settings.CleanerLogGroupSortAscending;
        }
        else
        {
          Settings.CleanerLogGroupSortBy = sortBy;
          Settings.CleanerLogGroupSortAscending = true;
        }

        Groups.Sort(new GroupSorter());
        RefreshSorting();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    #endregion

    #region Event Handling Methods

    /// <summary>
    /// Both branches end in base.OnColumnClick, so ColumnClick subscribers run after the sort, even
    /// when the sort threw and was logged.
    /// </summary>
    protected override void OnColumnClick(ColumnClickEventArgs e)
    {
      try
      {
        ///
        /// Groups are sorted on the channel name when clicking on the channel name column
        /// 
        if (e.Column == 1)
        {
          ///
          /// Resort the groups
          ///
          SortGroups(GroupSortBy.ChannelName);

          ///
          /// Set the items sort icon
          /// 
          SortOrder order = (Settings.CleanerLogGroupSortAscending) ? SortOrder.Ascending : SortOrder.Descending;
          // SetSortIcon also clears the arrows on every other column.
          this.SetSortIcon(e.Column, order);

          base.OnColumnClick(e);
          return;
        }
        
        ///
        /// Any other column sorts the items within each group
        ///
        if (_itemSorter == null) _itemSorter = new ItemSorter();
        // Clicking the current sort column reverses the direction; any other column starts
        // ascending.
        if (e.Column == _itemSorter.SortColumn)
          _itemSorter.SortAscending = !_itemSorter.SortAscending;
        else
        {
          ///
          /// Get the new sort column and order
          /// 
          _itemSorter.SortAscending = true;
          _itemSorter.SortColumn = e.Column;
        }
        
        // Each group's items are reordered in place, and RefreshSorting then rebuilds the
        // displayed rows from that order.
        foreach (MyListViewGroup group in this.Groups)
          group.Items.Sort(_itemSorter);

        // set the items sort icon
        SortOrder o = (_itemSorter.SortAscending) ?
          SortOrder.Ascending :
          SortOrder.Descending;

        this.SetSortIcon(_itemSorter.SortColumn, o);
                
        RefreshSorting();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
      
      base.OnColumnClick(e);
    }

    #endregion
  }
}
