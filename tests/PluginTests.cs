/*
 * Runs the EPG cleaner end to end. Each test writes an XML database and, for full imports, an EPG
 * file, then either lets the host import them or starts the plug-in itself and fires
 * ImportEpgPrograms by hand. Times in both files are written relative to the current hour through
 * H, and T turns the same text into the DateTime the database holds, so expected times match
 * stored ones. Results are read back from the database, the schedule log through ScheduleLog's own
 * reader, and the files in the log folder; tests that start the plug-in call Stop, and Dispose
 * removes the services Start registers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.Utils;
using Gentle.Framework;
using TvDatabase;
using TvEngine.Events;
using TvEngine.PowerScheduler;
using TvEngine.PowerScheduler.Interfaces;
using TvLibrary.Epg;
using TvLibrary.Interfaces;
using TvLibrary.Channels;
using TvService;
using Xunit;
using Host = TvServerHost.Program;

namespace EPGCleaner.Tests
{
  /// <summary>
  /// EPGCleaner on the stand-in TV server: the host imports an EPG file (written here) into a database file and raises
  /// ImportEpgPrograms for each channel, as the server does; the tests read the database and the plug-in's log files.
  /// </summary>
  public class PluginTests : IDisposable
  {
    /// <summary>
    /// Each test instance gets its own folder for the database, the EPG file and the log folder.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "pt_" + Guid.NewGuid().ToString("N"));
    private readonly string _db;
    private readonly string _epg;
    private readonly string _logDir;

    public PluginTests()
    {
      Directory.CreateDirectory(_dir);
      _db = Path.Combine(_dir, "DB.xml");
      _epg = Path.Combine(_dir, "EPG.xml");
      // The plug-in's log files are read from log/EPGCleaner inside this folder.
      _logDir = Path.Combine(_dir, "log", "EPGCleaner");
    }

    public void Dispose()
    {
      // The global service provider outlives the test, so the services are removed before the next
      // test's Start registers its own.
      GlobalServiceProvider.Instance.Remove<ITvServerEvent>();
      GlobalServiceProvider.Instance.Remove<IPowerScheduler>();
      Directory.Delete(_dir, true);
    }

    #region Helpers

    private static XAttribute A(string name, object value)
    {
      return new XAttribute(name, value);
    }

    /// <summary> A time as the database and EPG files write it: minutes from the start of the current hour </summary>
    private static string H(int minutes)
    {
      // Format "+0;-0" always writes a sign: H(0) is "hour+0", H(75) is "hour+75", H(-10) is
      // "hour-10".
      return "hour" + minutes.ToString("+0;-0");
    }

    private static DateTime T(int minutes)
    {
      // Parsing with the database's own ParseTime keeps expected times equal to the times stored
      // from the same text.
      return XmlDatabase.ParseTime(H(minutes));
    }

    /// <summary>
    /// The database: TV channels 1 "One" and 3 "Three" visible in the guide, 2 "Two" not, tuned by service ids 1-3, then
    /// the rows given (the first row of a setting wins); by default debug on, the cleaning rules and schedule repair off.
    /// </summary>
    private void WriteDb(params object[] rows)
    {
      XElement root = new XElement("TvDatabase");
      string[] names = { "", "One", "Two", "Three" };
      for (int i = 1; i <= 3; i++)
      {
        // Each channel's tuning detail uses the channel id as its service id, which is how
        // Ch(serviceId) ties EPG channels to database channels.
        root.Add(new XElement("Channel", A("idChannel", i), A("displayName", names[i]), A("isTv", true), A("visibleInGuide", i != 2), A("sortOrder", i)),
                 new XElement("TuningDetail", A("idTuning", i), A("idChannel", i), A("networkId", 1), A("transportId", 1), A("serviceId", i)));
      }
      // Add flattens the arrays Filter returns; the given rows come before the defaults, so a
      // test's own Set of Debug, UpperToTitleCase, FixShortDesc or RepairSchedules wins.
      root.Add(rows, Set("Debug", true), Set("UpperToTitleCase", false), Set("FixShortDesc", false), Set("RepairSchedules", false));
      // Gives an id to each row that lacks one: the attribute is "id" plus the element name, and
      // new ids follow the largest id already present in that table.
      foreach (var table in root.Elements().GroupBy(e => e.Name.LocalName))
      {
        string id = "id" + table.Key;
        // The int? cast of a missing attribute is null, so a table with no ids starts at 1; for
        // example, a test's Recording rows get idRecording 1, 2 in document order.
        int next = table.Max(e => (int?)e.Attribute(id) ?? 0);
        // TuningDetail rows are skipped because their id attribute is idTuning, not
        // idTuningDetail.
        foreach (XElement row in table.Where(e => e.Attribute(id) == null && table.Key != "TuningDetail"))
        {
          row.Add(A(id, ++next));
        }
      }
      new XDocument(root).Save(_db);
    }

    private static XElement Set(string tag, object value)
    {
      return new XElement("Setting", A("tag", "EPGCleaner_" + tag), A("value", value));
    }

    /// <summary> One title or description filter, as the setup section saves it; channelIds null = all channels </summary>
    private static XElement[] Filter(string type, string pattern, string replaceWith, bool moveToDesc = false, string channelIds = null,
                                     bool enabled = true, bool regexError = false)
    {
      // Only slot 00 is written, with a count of 1, so each filter type carries one filter.
      string f = "Filter_" + type + "_00_";
      return new[] { Set("Filter_" + type + "_Count", 1), Set(f + "Enabled", enabled), Set(f + "Pattern", pattern), Set(f + "ReplaceWith", replaceWith),
                     Set(f + "MoveToDesc", moveToDesc), Set(f + "ApplyToAll", channelIds == null), Set(f + "RegexError", regexError),
                     Set(f + "ChannelIds", channelIds ?? "") };
    }

    private static XElement Sched(int id, string name, int start, int end, ScheduleRecordingType type, int parent = 0)
    {
      // Every schedule is on channel 1; a non-zero parent id marks the row as a series episode.
      return new XElement("Schedule", A("idSchedule", id), A("idChannel", 1), A("programName", name), A("startTime", H(start)), A("endTime", H(end)),
                          A("scheduleType", (int)type), A("series", parent != 0), A("idParentSchedule", parent), A("preRecordInterval", 5));
    }

    private static XElement Rec(int idSchedule, int start, int end)
    {
      // A recording in progress for the schedule, written without a channel attribute.
      return new XElement("Recording", A("idSchedule", idSchedule), A("startTime", H(start)), A("endTime", H(end)), A("isRecording", true));
    }

    private static XElement Cancel(int idSchedule, int at)
    {
      return new XElement("CanceledSchedule", A("idSchedule", idSchedule), A("idChannel", 1), A("cancelDateTime", H(at)));
    }

    private void WriteEpg(params XElement[] channels)
    {
      new XDocument(new XElement("Epg", channels)).Save(_epg);
    }

    private static XElement Ch(int serviceId, params XElement[] programs)
    {
      // Network 1 and transport 1 with the service id match the TuningDetail of the channel with
      // that id; service 9 matches none.
      return new XElement("Channel", A("networkId", 1), A("transportId", 1), A("serviceId", serviceId), programs);
    }

    private static XElement P(int start, int end, string title, string description)
    {
      return new XElement("Program", A("start", H(start)), A("end", H(end)),
                          new XElement("Text", A("language", "eng"), A("title", title), A("description", description)));
    }

    /// <summary> "title|description" of the channel's programs in the database, by start time </summary>
    private static string[] Programs(int idChannel)
    {
      // Single throws if no channel has the id.
      return Channel.ListAll().Single(c => c.IdChannel == idChannel).ReferringProgram().Select(p => p.Title + "|" + p.Description).ToArray();
    }

    /// <summary> Imports one program on channel 1 with the settings given; its "title|description" afterwards </summary>
    private string Clean(string title, string description, params object[] settings)
    {
      WriteDb(settings);
      WriteEpg(Ch(1, P(0, 60, title, description)));
      // A full import on each call: the database is rewritten every time, so settings from an
      // earlier call do not carry over.
      Host.Import(_db, _epg);
      return Programs(1).Single();
    }

    /// <summary> Loads the database, registers the server's services and starts the plug-in as the server does </summary>
    private TvServerEventDispatcher Start(EPGCleanerPlugin.EPGCleaner plugin, PowerScheduler powerScheduler)
    {
      // Order matters here: the database is loaded and the services are registered before Start,
      // so the plug-in starts against them.
      XmlDatabase.Load(_db);
      TvServerEventDispatcher events = new TvServerEventDispatcher();
      GlobalServiceProvider.Instance.Add<ITvServerEvent>(events);
      GlobalServiceProvider.Instance.Add<IPowerScheduler>(powerScheduler);
      plugin.Start(new TVController());
      return events;
    }

    /// <summary>
    /// As the host imports an EPG for channel 1, a 10 minute program a title: the channel's programs are replaced by
    /// the EPG's, then ImportEpgPrograms is raised
    /// </summary>
    private static EpgChannel ImportEpg(TvServerEventDispatcher events, params string[] titles)
    {
      EpgChannel epgChannel = new EpgChannel(new DVBBaseChannel { NetworkId = 1, TransportId = 1, ServiceId = 1 });
      // The channel's programs are removed first, so repeated imports leave only this EPG's
      // programs.
      foreach (TvDatabase.Program old in Channel.ListAll().Single(c => c.IdChannel == 1).ReferringProgram())
      {
        old.Remove();
      }
      for (int i = 0; i < titles.Length; i++)
      {
        // Program i runs from minute i*10 to i*10+10, and the same times go to both the EPG and
        // the database.
        EpgProgram epgProgram = new EpgProgram(T(i * 10), T(i * 10 + 10));
        epgProgram.Text.Add(new EpgLanguageText("eng", titles[i], "d", "", 0, "", -1));
        epgChannel.Programs.Add(epgProgram);
        new TvDatabase.Program(1, T(i * 10), T(i * 10 + 10), titles[i], "d", "", TvDatabase.Program.ProgramState.None, DateTime.MinValue,
                               "", "", "", "", 0, "", -1).Persist();
      }
      // The returned EpgChannel lets a test raise the event again with the same programs.
      events.Fire(new TvServerEventArgs(TvServerEventType.ImportEpgPrograms, epgChannel));
      return epgChannel;
    }

    private static void SetSetting(string tag, string value)
    {
      // Changes an existing setting through the business layer, as the setup section does.
      Setting setting = new TvBusinessLayer().GetSetting(tag);
      setting.Value = value;
      setting.Persist();
    }

    /// <summary> The schedule log's entries, read as the setup section reads them </summary>
    private static string[] ScheduleLogEntries()
    {
      XmlDocument doc;
      XmlNode schedules;
      int count;
      DateTime lastUpdate;
      Version version;
      Assert.True(ScheduleLog.LoadLog(out doc, out schedules, out count, out lastUpdate, out version));
      // Each line reads "type schedule-id old>new offset", where the offset is the number of
      // minutes the program's start moved.
      return schedules.ChildNodes.Cast<XmlNode>().Select(ScheduleLog.GetLogEntry)
                      .Select(e => string.Format("{0} {1} {2}>{3} {4}", e.RepairType, e.ScheduleId, e.OldTitle, e.NewTitle, e.StartOffset)).ToArray();
    }

    #endregion

    [Fact]
    public void StartLoadsSettingsAndSubscribesToTheServerStopUnsubscribes()
    {
      WriteDb(Filter("Title", "^New: ", ""));
      EPGCleanerPlugin.EPGCleaner plugin = new EPGCleanerPlugin.EPGCleaner();
      TvServerEventDispatcher events = Start(plugin, new PowerScheduler());

      ImportEpg(events, "New: Vera");
      Assert.Equal(new[] { "Vera|d" }, Programs(1));

      // After Stop the same import is no longer cleaned, which shows that Stop unsubscribes.
      plugin.Stop();
      ImportEpg(events, "New: Vera");
      Assert.Equal(new[] { "New: Vera|d" }, Programs(1));
    }

    [Fact]
    public void ImportCleansTheProgramsOfTvChannelsVisibleInTheGuide()
    {
      WriteDb(Set("UpperToTitleCase", true), Set("FixShortDesc", true), Filter("Title", "^New: ", ""), Filter("Description", @"\s*\[S\]$", ""));
      // On channel 1, "New: " is filtered from the title and " [S]" from the description, the
      // all-capital title becomes title case, and its copy glued to the front of the description
      // is cut off.
      WriteEpg(Ch(1, P(0, 60, "New: Vera", "A body is found. [S]"), P(60, 180, "THE GREAT ESCAPE", "THE GREAT ESCAPEPrisoners plan a breakout.")),
               Ch(2, P(0, 60, "New: Vera", "A body is found. [S]")), // not visible in the guide
               Ch(3)); // an event without programs

      Host.Import(_db, _epg);

      Assert.Equal(new[] { "Vera|A body is found.", "The Great Escape|Prisoners plan a breakout." }, Programs(1));
      Assert.Equal(new[] { "New: Vera|A body is found. [S]" }, Programs(2));
      // Channel 3's event carries no programs, and the plug-in notes this in the debug log, which
      // is on by default.
      Assert.Contains("EpgChannel.Programs is null or empty", File.ReadAllText(Log.Debug.LogPath));
    }

    [Fact]
    public void ProgramsMatchingTheEpgGetTheirEpgDescriptionBack()
    {
      WriteDb();
      EPGCleanerPlugin.EPGCleaner plugin = new EPGCleanerPlugin.EPGCleaner();
      TvServerEventDispatcher events = Start(plugin, new PowerScheduler());
      EpgChannel epgChannel = ImportEpg(events, "Vera");
      TvDatabase.Program program = Channel.ListAll().Single(c => c.IdChannel == 1).ReferringProgram().Single();
      // The database description is changed behind the plug-in's back; raising the same event
      // again restores the EPG's "d" because title and times still match the EPG program.
      program.Description = "cleaned before";
      program.Persist();

      events.Fire(new TvServerEventArgs(TvServerEventType.ImportEpgPrograms, epgChannel));
      plugin.Stop();

      Assert.Equal(new[] { "Vera|d" }, Programs(1));
    }

    [Fact]
    public void SettingsChangedInTheSetupAreReloadedAtTheNextImport()
    {
      WriteDb(Set("UpperToTitleCase", true));
      EPGCleanerPlugin.EPGCleaner plugin = new EPGCleanerPlugin.EPGCleaner();
      TvServerEventDispatcher events = Start(plugin, new PowerScheduler());
      ImportEpg(events, "THE GREAT ESCAPE");
      Assert.Equal(new[] { "The Great Escape|d" }, Programs(1));

      // the setup section (another program) saves: title case for channel 3 only
      SetSetting("EPGCleaner_UpperToTitleCaseAllChannels", "False");
      SetSetting("EPGCleaner_UpperToTitleCaseChannelIds", "3");
      // The flag tells the running plug-in to reload its settings; once it has reloaded, the flag
      // reads False again.
      SetSetting("EPGCleaner_ReloadSettings", "True");
      ImportEpg(events, "THE GREAT ESCAPE");
      plugin.Stop();

      Assert.Equal(new[] { "THE GREAT ESCAPE|d" }, Programs(1));
      Assert.Equal("False", new TvBusinessLayer().GetSetting("EPGCleaner_ReloadSettings").Value);
    }

    [Fact]
    public void SchedulesOfRenamedProgramsAreRepairedAndLogged()
    {
      // RepairSchedules stays at its default of off, so every change here comes from the title
      // filter; schedule 3 is an episode of series 2 that is being recorded from minute -10.
      WriteDb(Filter("Title", "^New: ", ""),
              Sched(1, "New: Vera", 60, 120, ScheduleRecordingType.Once),
              Sched(2, "New: Doctor Who", 0, 50, ScheduleRecordingType.EveryTimeOnThisChannel),
              Sched(3, "New: Doctor Who", -10, 50, ScheduleRecordingType.Once, 2), Rec(3, -10, 50));
      WriteEpg(Ch(1, P(-10, 50, "New: Doctor Who", "The Doctor."), P(60, 120, "New: Vera", "A body.")));

      Host.Import(_db, _epg);

      // The Once schedule 1 is renamed. The series schedule 2 keeps its name, and a new every-time
      // schedule 4 takes the cleaned name. The episode being recorded, 3, is renamed.
      Assert.Equal(new[] { "1 Vera Once", "2 New: Doctor Who EveryTimeOnThisChannel", "3 Doctor Who Once", "4 Doctor Who EveryTimeOnThisChannel" },
                   Schedule.ListAll().OrderBy(s => s.IdSchedule).Select(s => s.IdSchedule + " " + s.ProgramName + " " + (ScheduleRecordingType)s.ScheduleType));
      // the new every-time schedule does not record again the episode being recorded
      Assert.Contains(CanceledSchedule.ListAll(), c => c.IdSchedule == 4 && c.CancelDateTime == T(-10));
      // Each entry is FILTERED with start offset 0 because only titles changed.
      Assert.Equal(new[] { "FILTERED 1 New: Vera>Vera 0", "FILTERED 2 New: Doctor Who>Doctor Who 0", "FILTERED 3 New: Doctor Who>Doctor Who 0" },
                   ScheduleLogEntries());
    }

    [Fact]
    public void SchedulesOfTheChannelFollowTheirProgramsAfterTheImport()
    {
      // No filters here; RepairSchedules moves the schedules to their programs' new times.
      WriteDb(Set("RepairSchedules", true),
              Sched(1, "News", -30, 60, ScheduleRecordingType.Once), Rec(1, -30, 60),
              Sched(2, "Emmerdale", 60, 90, ScheduleRecordingType.Once),
              Sched(3, "Corrie", 120, 150, ScheduleRecordingType.EveryTimeOnThisChannel), Cancel(3, 120), Cancel(3, -1500),
              Sched(4, "Film", 165, 225, ScheduleRecordingType.Once), Rec(4, 165, 225));
      // Compared with the schedules, News ends at 75 instead of 60, Emmerdale starts at 75 instead
      // of 60, Corrie at 130 instead of 120 and Film at 185 instead of 165.
      WriteEpg(Ch(1, P(-30, 75, "News", "n"), P(75, 105, "Emmerdale", "e"), P(130, 160, "Corrie", "c"), P(185, 245, "Film", "f")));

      Host.Import(_db, _epg);

      // the recording's end follows its program; the moved program's schedule and cancelled episode follow it
      Assert.Equal(T(75), Schedule.Retrieve(1).EndTime);
      // Recordings are read with a Gentle select of every row.
      Assert.Equal(T(75), ObjectFactory.GetCollection<Recording>(new SqlBuilder(StatementType.Select, typeof(Recording)).GetStatement(true).Execute()).Single().EndTime);
      Assert.Equal(T(75), Schedule.Retrieve(2).StartTime);
      // Corrie's cancellation at 120 moves to 130 with its program, and the one at -1500 is gone,
      // which leaves a single row.
      Assert.Equal(new[] { T(130) }, CanceledSchedule.ListAll().Select(c => c.CancelDateTime));
      // the recording of a program that now starts later is stopped and deleted; a new schedule takes the new time
      Assert.Equal(new[] { T(185) + " " + T(245) }, Schedule.ListAll().Where(s => s.ProgramName == "Film").Select(s => s.StartTime + " " + s.EndTime));
      Assert.DoesNotContain(ObjectFactory.GetCollection<Recording>(new SqlBuilder(StatementType.Select, typeof(Recording)).GetStatement(true).Execute()), r => r.IdSchedule == 4);
      // The offsets are the minutes each start moved: News 0 (-30 both times), Emmerdale 75-60=15,
      // Corrie 130-120=10, Film 185-165=20.
      Assert.Equal(new[] { "RECORDING 1 News>News 0", "SCHEDULE 2 Emmerdale>Emmerdale 15", "CANCELLED 3 Corrie>Corrie 10", "RECORDING 4 Film>Film 20" },
                   ScheduleLogEntries());
    }

    [Fact]
    public void CleanerLogKeepsEachChannelsLastCleaningNextToTheDebugAndErrorLogs()
    {
      // "(unclosed" is not a valid pattern yet is not flagged as a regex error, so the description
      // filter throws when applied.
      WriteDb(Filter("Title", "^New: ", ""), Filter("Description", "(unclosed", ""));
      Directory.CreateDirectory(_logDir);
      // A debug entry dated ten days back in the log's own time format; the import removes it.
      File.WriteAllText(Path.Combine(_logDir, "debug.log"), DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd HH:mm:ss.ffffff") + " old entry\n");
      // Service 9 has no channel in the database.
      WriteEpg(Ch(1, P(0, 60, "New: Vera", "A body.")), Ch(9, P(0, 60, "Unknown", "No such channel.")));

      Host.Import(_db, _epg);

      // Only channel 1 had something cleaned, so it is the only channel with a ch_ log.
      CleanerLog.EntryList log = CleanerLog.Load(Directory.GetFiles(_logDir, "ch_*.log").Single());
      Assert.Equal("One 1", log.ChannelName + " " + log.SortOrder);
      // The description filter failed, so only the title changed: TitleChanged True,
      // DescriptionChanged False.
      Assert.Equal(new[] { "New: Vera>Vera A body.>A body. True False" },
                   log.Select(e => string.Format("{0}>{1} {2}>{3} {4} {5}", e.OriginalTitle, e.NewTitle, e.OriginalDescription, e.NewDescription, e.TitleChanged, e.DescriptionChanged)));
      string debugLog = File.ReadAllText(Path.Combine(_logDir, "debug.log"));
      Assert.DoesNotContain("old entry", debugLog);
      Assert.Contains("Received TvServerEvent.ImportEpgPrograms", debugLog);
      // the setup section highlights "(Exception|Error) in Class.Method():"
      string errorLog = File.ReadAllText(Path.Combine(_logDir, "error.log"));
      // The pattern takes Exception or Error and the text from the first dot after "in" up to
      // "():"; for example, "Error in Cls.GetChannel():" yields "Error in GetChannel():".
      Assert.Equal(new[] { "Exception in ProcessFilters():", "Error in GetChannel():" },
                   Regex.Matches(errorLog, @"(?<ex>Exception|Error) in.*?\.(?<val>.*?\(\):)").Cast<Match>().Select(m => m.Groups["ex"] + " in " + m.Groups["val"]));

      // nothing to clean at the next import: the channel's log goes
      WriteEpg(Ch(1, P(0, 60, "Vera", "A body.")));
      Host.Import(_db, _epg);
      Assert.Empty(Directory.GetFiles(_logDir, "ch_*.log"));
    }

    [Fact]
    public void PowerSchedulerMustNotShutDownTheServerWhileEpgIsProcessed()
    {
      WriteDb(Filter("Title", "^New: ", ""));
      EPGCleanerPlugin.EPGCleaner plugin = new EPGCleanerPlugin.EPGCleaner();
      PowerScheduler powerScheduler = new PowerScheduler();
      TvServerEventDispatcher events = Start(plugin, powerScheduler);
      ManualResetEvent done = new ManualResetEvent(false);
      bool disallowed = false;
      // Polls until done is set and ORs in each reading, so even a single moment of disallowed
      // shutdown is kept; disallowed is read only after Join.
      Thread watcher = new Thread(() => { while (!done.WaitOne(0)) { disallowed |= powerScheduler.IsShutdownDisallowed; } });
      watcher.Start();

      // Many programs lengthen the processing that the watcher polls during.
      ImportEpg(events, Enumerable.Range(0, 300).Select(i => "New: Show " + i).ToArray());
      done.Set();
      watcher.Join();
      plugin.Stop();

      Assert.True(disallowed);
      // Once processing is over and the plug-in is stopped, shutdown is allowed again.
      Assert.False(powerScheduler.IsShutdownDisallowed);
    }

    [Fact]
    public void CleaningRulesApplyWhenOnAndToTheirChannels()
    {
      // title filters: replace, move the match to the description; disabled, flagged regex error, other channels
      Assert.Equal("Vera|A body.", Clean("New: Vera", "A body.", Filter("Title", "^New: ", "")));
      // With MoveToDesc the matched "New: " leaves the title without ReplaceWith taking its place,
      // and the description gets "New - " in front.
      Assert.Equal("Vera|New - A body.", Clean("New: Vera", "A body.", Filter("Title", "^New: ", "x", moveToDesc: true)));
      Assert.Equal("New: Vera|A body.", Clean("New: Vera", "A body.", Filter("Title", "^New: ", "", enabled: false)));
      // A filter flagged with a regex error is skipped like a disabled one.
      Assert.Equal("New: Vera|A body.", Clean("New: Vera", "A body.", Filter("Title", "^New: ", "", regexError: true)));
      Assert.Equal("New: Vera|A body.", Clean("New: Vera", "A body.", Filter("Title", "^New: ", "", channelIds: "3")));
      // "3,1" includes channel 1, where Clean imports.
      Assert.Equal("Vera|A body.", Clean("New: Vera", "A body.", Filter("Title", "^New: ", "", channelIds: "3,1")));
      // description filters: first match, or all matches
      Assert.Equal("Vera|f0o boo", Clean("Vera", "foo boo", Filter("Description", "o", "0")));
      Assert.Equal("Vera|f00 b00", Clean("Vera", "foo boo", Set("FiltersMatchAll", true), Filter("Description", "o", "0")));
      // upper case titles to title case, keeping the ignore list
      Assert.Equal("The BBC News|n", Clean("THE BBC NEWS", "n", Set("UpperToTitleCase", true), Set("UpperToTitleCaseIgnore", "BBC")));
      Assert.Equal("THE BBC NEWS|n", Clean("THE BBC NEWS", "n"));
      Assert.Equal("THE BBC NEWS|n", Clean("THE BBC NEWS", "n", Set("UpperToTitleCase", true), Set("UpperToTitleCaseAllChannels", false), Set("UpperToTitleCaseChannelIds", "3")));
      // short description: title prefix removed, another prefix separated
      Assert.Equal("Springwatch|Owls hunt.", Clean("Springwatch", "SpringwatchOwls hunt.", Set("FixShortDesc", true)));
      // A glued prefix that is not the title, "Nature Night", is split off with the separator ":
      // ".
      Assert.Equal("Springwatch|Nature Night: Owls hunt.", Clean("Springwatch", "Nature NightOwls hunt.", Set("FixShortDesc", true), Set("FixShortDescSeparator", ": ")));
      Assert.Equal("Springwatch|SpringwatchOwls hunt.", Clean("Springwatch", "SpringwatchOwls hunt."));
      Assert.Equal("Springwatch|SpringwatchOwls hunt.", Clean("Springwatch", "SpringwatchOwls hunt.", Set("FixShortDesc", true), Set("FixShortDescAllChannels", false), Set("FixShortDescChannelIds", "3")));
    }

    [Fact]
    public void SimpleFiltersConvertToRegexAndBack()
    {
      // Simple syntax: < and > anchor the pattern, * becomes the lazy .*? and ? matches any one
      // character.
      Assert.Equal("^abc.*?def.ghi$", Util.SimpleToRegex("<abc*def?ghi>"));
      // Every other regex metacharacter is escaped, so a simple pattern matches its text
      // literally.
      Assert.Equal(@"1\.5 \(x\+y\) \$\[a\]\|\{b\}\^", Util.SimpleToRegex("1.5 (x+y) $[a]|{b}^"));
      Assert.Matches(Util.SimpleToRegex("<abc*def?ghi>"), "abcXYdefZghi");
      Assert.Equal("<abc*def?ghi>", Util.RegexToSimple("^abc.*?def.ghi$"));
      Assert.Equal("1.5 (x+y) $[a]|{b}^", Util.RegexToSimple(Util.SimpleToRegex("1.5 (x+y) $[a]|{b}^")));
      // The greedy .* also turns back into *.
      Assert.Equal("a*b", Util.RegexToSimple("a.*b"));
      // GetRegexError returns an empty string for a valid pattern and a message otherwise.
      Assert.Equal(string.Empty, Util.GetRegexError("^abc.*?def.ghi$"));
      Assert.NotEqual(string.Empty, Util.GetRegexError("(abc"));
    }
  }
}
