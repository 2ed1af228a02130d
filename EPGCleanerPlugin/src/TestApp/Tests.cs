/*
 * Static helpers for manual testing against the TV server database. Some rewrite stored records
 * directly and persist each change at once: they append text to program titles, move cancellation
 * times and shift program times. Others run a full schedule repair, write sample entries to each
 * log, or delete all plugin settings.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using TvDatabase;
using TvControl;
using EPGCleanerPlugin.Logging;

namespace EPGCleanerPlugin.TestApp
{
  public class Tests
  {
    #region Database Tests
    public static void ModifyScheduleProgramTitles()
    {
      IList<Schedule> scheduleList = Schedule.ListAll();
      IList<Program> prog;

      foreach (Schedule schedule in scheduleList)
      {
        prog = Schedule.GetProgramsForSchedule(schedule);
        foreach (Program p in prog)
        {
          p.Title += " - appended spam to title";
          p.Persist();
        }
      }
    }
    public static void ModifyCancelledSchedules()
    {
      IList<CanceledSchedule> cschedList = CanceledSchedule.ListAll();
      foreach (CanceledSchedule sched in cschedList)
      {
        sched.CancelDateTime = sched.CancelDateTime.AddMinutes(-5);
        sched.Persist();
      }
    }
    /// <summary>
    /// An empty prefix selects every channel. The offset is in minutes and may be negative, and
    /// start and end move together so each program keeps its length; for example, -30 moves
    /// 20:00–21:00 to 19:30–20:30.
    /// </summary>
    public static void ModifyAllProgramTimes(string chNameStartsWith, int offset)
    {
      IList<Channel> chanList = Channel.ListAll();
      IList<Program> prog;

      foreach (Channel chan in chanList)
      {
        if (chNameStartsWith.Length <= 0 || chan.DisplayName.StartsWith(chNameStartsWith))
        {
          prog = chan.ReferringProgram();
          foreach (Program p in prog)
          {
            p.StartTime = p.StartTime.AddMinutes(offset);
            p.EndTime = p.EndTime.AddMinutes(offset);
            p.Persist();
          }
        }
      }
    }
    #endregion
    #region Misc Tests
    public static void TestScheduleRepair()
    {
      ScheduleRepair repair = new ScheduleRepair(RemoteControl.Instance);
      repair.RepairAllSchedules();
    }
    public static void WhatAreMySchedules()
    {
      IList<Schedule> scheduleList = Schedule.ListAll();
      IList<CanceledSchedule> cschedList = CanceledSchedule.ListAll();
    }
    #endregion
    #region Logging Tests
    public static void TestLogWrite()
    {
      Schedule sch = new Schedule(50, "test program", DateTime.Now, DateTime.Now);
      sch.Canceled = DateTime.Now;
      sch.ScheduleType = (int)ScheduleRecordingType.Once;

      Program prg = new Program(1, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1),
        "test title", "test desc", "", Program.ProgramState.None, DateTime.MinValue, "", "", "", "", 0, "", 0);

      CanceledSchedule csch = new CanceledSchedule(0, 0, DateTime.MinValue);

      // Changes the in-memory setting through its property, which also marks Settings as changed.
      Settings.LogEnabled = true;
      ScheduleLog.QueueFilteredRepairEntry(sch, prg);
      ScheduleLog.QueueScheduleRepairEntry(sch, prg);
      ScheduleLog.QueueRecordingRepairEntry(sch, prg);
      ScheduleLog.QueueCancelledRepairEntry(sch, prg, csch);

      ScheduleLog.WriteQueueToFile();
    }

    public static void TestExceptionLogging()
    {
      try
      {
        int num = 10, den = 0, ans;
        // Integer division by zero throws DivideByZeroException, giving a real exception for the
        // logging overloads below.
        ans = num / den;
      }
      catch (Exception ex)
      {
        Log.Error.Write("error log test");
        Log.Error.Write(ex);
        Log.Error.Write(ex, "error log test with params: 1={0} 2={1} 3={2}", 1, 2, 3);
        Log.Debug.Write("debug log test");
        Log.Info.Write("info log test");
      }
    }
    #endregion
    #region Plugin Cleanup Tests
    /// <summary>
    /// Removes every setting whose tag starts with the prefix Settings uses, including the filter
    /// keys and the reload flag, so later reads fall back to the defaults passed in Settings.
    /// </summary>
    public static void ClearPluginDatabaseSettings()
    {
      IList<Setting> setList = Setting.ListAll();
      foreach (Setting s in setList)
      {
        if (s.Tag.StartsWith("EPGCleaner_"))
        {
          s.Remove();
        }
      }
    }
    #endregion
  }
}
