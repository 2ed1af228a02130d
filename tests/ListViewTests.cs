/*
 * Checks the two grouped, virtual log list views against log files that the plug-in itself writes
 * into a fresh XML database folder. Helpers persist channels and programs, write cleaner log
 * entries the way cleaning does, dock a list view on a shown form and raise its protected mouse
 * and column handlers through reflection. Rows flattens what the virtual list currently displays,
 * so each assertion compares the visible order of headers, spacers and items after one user
 * action. The constructor resets the Settings statics because column clicks store the group sort
 * order there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EPGCleanerPlugin;
using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.UI;
using TvDatabase;
using Xunit;

namespace EPGCleaner.Tests
{
  /// <summary>
  /// The setup section's log views: the plug-in writes its cleaner / schedule repair logs, the list views load
  /// them as the Logging tab does (LoadLog, then Groups.Add of each group) and are driven as the user drives them.
  /// </summary>
  public class ListViewTests : IDisposable
  {
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "lv_" + Guid.NewGuid().ToString("N"));
    private readonly Form _form = new Form { Size = new Size(900, 600) };
    /// <summary>
    /// Programs are placed at whole-hour offsets from 20:00 today, so their order by start follows
    /// their offsets.
    /// </summary>
    private readonly DateTime _today = DateTime.Today.AddHours(20);

    public ListViewTests()
    {
      Directory.CreateDirectory(_dir);
      XmlDatabase.Load(Path.Combine(_dir, "db.xml"));
      // These settings are statics that earlier tests may have changed; the group sort is reset
      // because a click on the channel column stores ChannelName in it.
      Settings.LogEnabled = true;
      Settings.SchedRepairLogKeepDays = 30;
      Settings.CleanerLogGroupSortBy = ListViewCleanerLog.GroupSortBy.DisplayOrder;
      Settings.CleanerLogGroupSortAscending = true;
    }

    public void Dispose()
    {
      _form.Dispose();
      Directory.Delete(_dir, true);
    }

    #region Helpers

    private Channel AddChannel(string name, int sortOrder)
    {
      Channel channel = new Channel { DisplayName = name, SortOrder = sortOrder, IsTv = true, VisibleInGuide = true };
      channel.Persist();
      return channel;
    }

    private Program NewProgram(Channel channel, string title, int hourOffset)
    {
      // Each program lasts one hour from its offset.
      Program program = new Program(channel.IdChannel, _today.AddHours(hourOffset), _today.AddHours(hourOffset + 1), title, "desc", "",
                                    Program.ProgramState.None, DateTime.MinValue, "", "", "", "", 0, "", 0);
      program.Persist();
      return program;
    }

    /// <summary> EPGCleaner's FilterEPG: the cleaned programs of a channel go to its cleaner log </summary>
    private void WriteCleanerLog(Channel channel, params string[] titlesAndCleanedTitles)
    {
      CleanedProgramList cleaned = new CleanedProgramList(channel);
      // Arguments come in pairs (original title, cleaned title); the pair's first index also sets
      // the start hour (0, 2, 4, ...), so start order equals argument order.
      for (int i = 0; i < titlesAndCleanedTitles.Length; i += 2)
      {
        // Every original description is "desc [repeat]" and every cleaned one "desc", so each
        // entry has a cleaned description; a pair with equal titles is a description-only change.
        TvGuideProgram tvgProgram = new TvGuideProgram(NewProgram(channel, titlesAndCleanedTitles[i], i), "desc [repeat]");
        tvgProgram.SetCleanedTitle(titlesAndCleanedTitles[i + 1]);
        tvgProgram.SetCleanedDescription("desc");
        cleaned.Add(tvgProgram);
      }
      CleanerLog.Write(cleaned);
    }

    private T Show<T>(T listView, int columns) where T : MyListView
    {
      // Column 1 is the channel column and column 2 the title column, as ClickColumn and Rows use
      // them.
      for (int i = 0; i < columns; i++) listView.Columns.Add("col" + i, 80);
      listView.Dock = DockStyle.Fill;
      listView.FullRowSelect = true;
      listView.MultiSelect = false;
      // Hidden items are shown by default; tests switch this off to see the default view.
      listView.ShowHiddenItems = true;
      _form.Controls.Add(listView);
      _form.Show();
      return listView;
    }

    private static BackgroundWorker Worker()
    {
      // BackgroundWorker.ReportProgress throws unless WorkerReportsProgress is set.
      return new BackgroundWorker { WorkerReportsProgress = true };
    }

    /// <summary> The displayed rows: a group's header label, "-" for its spacer, an item's title column </summary>
    private static string[] Rows(MyListView listView)
    {
      // Group rows are MyListViewGroup items in the same virtual list: a spacer gives "-", a
      // header gives its label, and any other row gives its title column.
      return Enumerable.Range(0, listView.VirtualListSize).Select(i => listView.Items[i]).Select(row =>
        row is MyListViewGroup ? (((MyListViewGroup)row).IsSpacer ? "-" : ((MyListViewGroup)row).HeaderLabel) : row.SubItems[2].Text).ToArray();
    }

    private static void ClickHeader(MyListView listView, MyListViewGroup group)
    {
      // DoEvents first lets pending layout settle, so GetItemRect returns the row's current
      // position.
      Application.DoEvents();
      Rectangle row = listView.GetItemRect(listView.VirtualListViewCache.IndexOf(group));
      // OnMouseDown is protected; invoking Control's MethodInfo still runs the list view's
      // override, with the point 30 pixels in and at the row's vertical middle, on the header.
      typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
        .Invoke(listView, new object[] { new MouseEventArgs(MouseButtons.Left, 1, row.X + 30, row.Y + row.Height / 2, 0) });
    }

    private static void ClickColumn(ListView listView, int column)
    {
      // OnColumnClick is protected, so reflection raises the column click handling that a header
      // click would.
      typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
        .Invoke(listView, new object[] { new ColumnClickEventArgs(column) });
    }

    #endregion

    [Fact]
    public void CleanerLogGroupsPerChannelCollapseOnHeaderClickAndHideDescriptionOnlyChanges()
    {
      // Sort orders 1, 2, 3 give the group order BBC One, ZDF, Arte, even though Arte's log is
      // written first.
      Channel bbc = AddChannel("BBC One", 1), zdf = AddChannel("ZDF", 2), arte = AddChannel("Arte", 3);
      WriteCleanerLog(arte, "Tracks*", "Tracks");
      WriteCleanerLog(bbc, "News*", "News", "Film (HD)", "Film", "Doku", "Doku");
      WriteCleanerLog(zdf, "Heute", "Heute");

      ListViewCleanerLog listView = Show(new ListViewCleanerLog(), 5);
      // Groups are added one by one after LoadLog returns them, in the order the Logging tab uses.
      foreach (MyListViewGroup group in listView.LoadLog(Worker())) listView.Groups.Add(group);

      // groups in the channels' display order; "Doku" and "Heute" had their description cleaned only
      string[] all = { "Channel: BBC One", "-", "News", "Film", "Doku", "Channel: ZDF", "-", "Heute", "Channel: Arte", "-", "Tracks" };
      Assert.Equal(all, Rows(listView));
      // With hidden items off, Doku and Heute vanish because only their description was cleaned,
      // and ZDF, left empty, loses its header and spacer as well.
      listView.ShowHiddenItems = false;
      Assert.Equal(new[] { "Channel: BBC One", "-", "News", "Film", "Channel: Arte", "-", "Tracks" }, Rows(listView));
      listView.ShowHiddenItems = true;
      Assert.Equal(all, Rows(listView));

      // a click on a group header collapses the group, the next click expands it and selects the item selected before
      MyListViewGroup bbcGroup = listView.Groups[0];
      MyListViewItem film = bbcGroup.Items[1];
      listView.SelectedItem = film;
      // Film sits in the collapsed group, so it is no longer displayed and SelectedItem reads
      // null.
      ClickHeader(listView, bbcGroup);
      Assert.Same(bbcGroup, listView.ClickedItem);
      Assert.True(bbcGroup.IsCollapsed);
      Assert.Null(listView.SelectedItem);
      Assert.Equal(new[] { "Channel: BBC One", "-", "Channel: ZDF", "-", "Heute", "Channel: Arte", "-", "Tracks" }, Rows(listView));
      ClickHeader(listView, bbcGroup);
      Assert.False(bbcGroup.IsCollapsed);
      Assert.Same(film, listView.SelectedItem);
      Assert.Equal(all, Rows(listView));

      listView.CollapseAll();
      // There are three channel groups, so CollapseAll leaves only headers and spacers.
      Assert.Equal(3, listView.GetCollapsedGroups().Count);
      Assert.Equal(new[] { "Channel: BBC One", "-", "Channel: ZDF", "-", "Channel: Arte", "-" }, Rows(listView));
      listView.ExpandAll();
      Assert.Empty(listView.GetCollapsedGroups());
      Assert.Equal(all, Rows(listView));

      // removing a group's last item hides the group, adding an item to it shows it again
      MyListViewGroup arteGroup = listView.Groups[2];
      MyListViewItem tracks = arteGroup.Items[0];
      arteGroup.Items.Remove(tracks);
      // Take(8) drops Arte's header, spacer and Tracks: a group without items is not displayed.
      Assert.Equal(all.Take(8), Rows(listView));
      arteGroup.Items.Add(tracks);
      Assert.Equal(all, Rows(listView));
    }

    [Fact]
    public void CleanerLogSortsGroupsByChannelColumnAndItemsByTheOtherColumns()
    {
      Channel bbc = AddChannel("BBC One", 1), zdf = AddChannel("ZDF", 2), arte = AddChannel("Arte", 3);
      // Unlike the previous test every title here changes, so no item is hidden whatever
      // ShowHiddenItems is.
      WriteCleanerLog(arte, "Tracks*", "Tracks");
      WriteCleanerLog(bbc, "News*", "News", "Film (HD)", "Film", "Doku*", "Doku");
      WriteCleanerLog(zdf, "Heute*", "Heute");

      ListViewCleanerLog listView = Show(new ListViewCleanerLog(), 5);
      foreach (MyListViewGroup group in listView.LoadLog(Worker())) listView.Groups.Add(group);

      // the channel column sorts the groups by name, a second click reverses them
      ClickColumn(listView, 1);
      Assert.Equal(ListViewCleanerLog.GroupSortBy.ChannelName, Settings.CleanerLogGroupSortBy);
      Assert.Equal(new[] { "Channel: Arte", "-", "Tracks", "Channel: BBC One", "-", "News", "Film", "Doku", "Channel: ZDF", "-", "Heute" },
                   Rows(listView));
      ClickColumn(listView, 1);
      Assert.Equal(new[] { "Channel: ZDF", "-", "Heute", "Channel: BBC One", "-", "News", "Film", "Doku", "Channel: Arte", "-", "Tracks" },
                   Rows(listView));

      // the other columns sort the items within each group, a second click reverses them
      ClickColumn(listView, 2);
      Assert.Equal(new[] { "Channel: ZDF", "-", "Heute", "Channel: BBC One", "-", "Doku", "Film", "News", "Channel: Arte", "-", "Tracks" },
                   Rows(listView));
      ClickColumn(listView, 2);
      // The reversed title order News, Film, Doku is the same as the start order.
      Assert.Equal(new[] { "Channel: ZDF", "-", "Heute", "Channel: BBC One", "-", "News", "Film", "Doku", "Channel: Arte", "-", "Tracks" },
                   Rows(listView));
    }

    [Fact]
    public void ScheduleLogGroupsPerRepairTypeShowsLatestEntryPerScheduleAndSortsByColumn()
    {
      Channel bbc = AddChannel("BBC One", 1);
      // Four Once schedules, all on BBC One at the same time; the repairs below differ only in
      // their program.
      Schedule film = new Schedule(bbc.IdChannel, "Film", _today, _today.AddHours(1)) { ScheduleType = (int)ScheduleRecordingType.Once };
      Schedule news = new Schedule(bbc.IdChannel, "News", _today, _today.AddHours(1)) { ScheduleType = (int)ScheduleRecordingType.Once };
      Schedule arts = new Schedule(bbc.IdChannel, "Arts", _today, _today.AddHours(1)) { ScheduleType = (int)ScheduleRecordingType.Once };
      Schedule zoo = new Schedule(bbc.IdChannel, "Zoo", _today, _today.AddHours(1)) { ScheduleType = (int)ScheduleRecordingType.Once };
      film.Persist(); news.Persist(); arts.Persist(); zoo.Persist();

      // an earlier repair of News, then the repairs of the next import
      ScheduleLog.QueueScheduleRepairEntry(news, NewProgram(bbc, "News", -1));
      ScheduleLog.WriteQueueToFile();
      // Keeps the two writes more than a second apart, so the earlier News entry is older than the
      // later one.
      Thread.Sleep(1100);
      ScheduleLog.QueueRecordingRepairEntry(film, NewProgram(bbc, "Film", 0));
      ScheduleLog.QueueScheduleRepairEntry(news, NewProgram(bbc, "News", 0));
      ScheduleLog.QueueScheduleRepairEntry(arts, NewProgram(bbc, "Arts", 1));
      ScheduleLog.QueueScheduleRepairEntry(zoo, NewProgram(bbc, "Zoo", 2));
      ScheduleLog.WriteQueueToFile();

      ListViewScheduleLog listView = Show(new ListViewScheduleLog(), 10);
      // Switched off before loading, so the first assertion sees the default view.
      listView.ShowHiddenItems = false;
      foreach (MyListViewGroup group in listView.LoadLog(Worker())) listView.Groups.Add(group);

      // groups per repair type (the empty ones not shown), items by start; News' earlier repair only with "show all"
      Assert.Equal(new[] { "Repaired Active Recordings", "-", "Film", "Repaired Schedules", "-", "News", "Arts", "Zoo" }, Rows(listView));
      listView.ShowHiddenItems = true;
      // With hidden entries shown, the older News repair (offset -1 hour) comes first among the
      // schedule items by start.
      Assert.Equal(new[] { "Repaired Active Recordings", "-", "Film", "Repaired Schedules", "-", "News", "News", "Arts", "Zoo" }, Rows(listView));
      listView.ShowHiddenItems = false;

      // a column click sorts the items of each group by that column, a second click reverses them
      ClickColumn(listView, 2);
      Assert.Equal(new[] { "Repaired Active Recordings", "-", "Film", "Repaired Schedules", "-", "Arts", "News", "Zoo" }, Rows(listView));
      ClickColumn(listView, 2);
      Assert.Equal(new[] { "Repaired Active Recordings", "-", "Film", "Repaired Schedules", "-", "Zoo", "News", "Arts" }, Rows(listView));
    }
  }
}
