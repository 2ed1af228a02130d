using System;
using System.Collections.Generic;
using System.Reflection;
using Gentle.Framework;
using TvDatabase;
using TvControl;
using TvService;
using EPGCleanerPlugin.Logging;

namespace EPGCleanerPlugin
{
  /// <summary>
  /// Class which repairs TvDatabase Schedules based on updated program information
  /// </summary>
  class ScheduleRepair
  {
    /// <summary>
    /// Shared by all repair passes and reset at the start of each; it only feeds the log summaries.
    /// </summary>
    int _repairCount = 0;
    IController _controller = null;
    TvBusinessLayer _layer = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="ScheduleRepair"/> class.
    /// </summary>
    /// <param name="controller">TV controller.</param>
    public ScheduleRepair(IController controller)
    {
      _controller = controller;
      _layer = new TvBusinessLayer();
    }

    /// <summary>
    /// Repair the Tv database Schedules to cater for filtered programs with changed titles.
    /// Once, daily, weekly, weekend and working day schedules are renamed,
    /// while 'every time' schedules get a new schedule with the changed title.
    /// </summary>
    /// <param name="cleanedPrograms">The list of cleaned programs.</param>
    public void RepairFilteredProgramSchedules(CleanedProgramList cleanedPrograms)
    {
      try
      {
        _repairCount = 0;
        IList<Schedule> schedules = Schedule.ListAll();
        foreach (Schedule schedule in schedules)
        {
          foreach (TvGuideProgram tvgProgram in cleanedPrograms)
          {
            // The title comparison here is case-sensitive, unlike the finders below. For renamed
            // types, the schedule's own ProgramName changes, so later programs with the same
            // original title no longer match it.
            if (tvgProgram.TitleChanged && schedule.ProgramName.Equals(tvgProgram.OriginalTitle) && !ScheduleExists(schedule, tvgProgram.Title))
            {
              switch ((ScheduleRecordingType)schedule.ScheduleType)
              {
                case ScheduleRecordingType.Once:
                case ScheduleRecordingType.Daily:
                case ScheduleRecordingType.Weekly:
                case ScheduleRecordingType.Weekends:
                case ScheduleRecordingType.WorkingDays:
                  // spawnedOnce only changes what is logged; the rename is the same for spawned
                  // and plain once schedules.
                  bool spawnedOnce = schedule.ScheduleType == (int)ScheduleRecordingType.Once && schedule.Series == true;
                  // Update schedule title
                  ScheduleLog.QueueFilteredRepairEntry(schedule, tvgProgram.DBProgram); //Queue before change
                  Log.Debug.Write("Changed schedule name for filtered program: [{0}] Original title: [{1}] Type: [{2}]{3}",
                                  tvgProgram.Title, tvgProgram.OriginalTitle, (ScheduleRecordingType)(spawnedOnce ? Schedule.Retrieve(schedule.IdParentSchedule).ScheduleType : schedule.ScheduleType), spawnedOnce ? " (spawned once)" : "");
                  schedule.ProgramName = tvgProgram.Title;
                  schedule.Persist();
                  _repairCount++;
                  break;

                case ScheduleRecordingType.EveryTimeOnThisChannel:
                case ScheduleRecordingType.EveryTimeOnEveryChannel:
                case ScheduleRecordingType.WeeklyEveryTimeOnThisChannel:
                  // Add new schedule, without inheriting connected recordings
                  ScheduleLog.QueueFilteredRepairEntry(schedule, tvgProgram.DBProgram); //Queue before change
                  Log.Debug.Write("Created new schedule for filtered program: [{0}] Original title: [{1}] Type: [{2}]",
                                  tvgProgram.Title, tvgProgram.OriginalTitle, (ScheduleRecordingType)schedule.ScheduleType);
                  // The original schedule keeps its old title and its recordings. Because a
                  // schedule with the new title now exists, ScheduleExists stops a second copy for
                  // later programs with the same original title.
                  Schedule newSchedule = new Schedule(schedule);
                  newSchedule.ProgramName = tvgProgram.Title;
                  // Only needed when a spawned child of this schedule is already recording this
                  // showing under the original title. The cancellation stops the new schedule from
                  // starting a second recording of it.
                  if (IsSpawnedRecordingFilteredProgram(schedule, tvgProgram))
                  {
                    // Prevent copies of schedule from being recorded
                    newSchedule.Canceled = tvgProgram.StartTime;
                    // The first Persist gives newSchedule its IdSchedule, which the
                    // CanceledSchedule must reference, so this order cannot be swapped. Canceled
                    // is then reset to MinSchedule and the schedule persisted again at the end.
                    newSchedule.Persist();
                    CanceledSchedule cs = new CanceledSchedule(newSchedule.IdSchedule, tvgProgram.IdChannel, tvgProgram.StartTime);
                    cs.Persist();
                    newSchedule.Canceled = Schedule.MinSchedule;
                  }
                  newSchedule.Persist();
                  _repairCount++;
                  break;

                default:
                  break;
              }
            }
          }
        }
        // In this path the queued log is written to file only when at least one schedule was
        // repaired. The per-channel path always writes it.
        if (_repairCount > 0)
        {
          Log.Debug.Write(" --> {0} Filtered program schedules repaired", _repairCount);
          Log.Debug.Write("--------------------------------------------------------------------------------------");
          ScheduleLog.WriteQueueToFile();
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Repairs all schedules in all TVChannels.
    /// </summary>
    public void RepairAllSchedules()
    {
      try
      {
        Log.Debug.Write("Starting schedule repair for all channels");
        Log.Debug.Write("--------------------------------------------------------------------------------------");
        IList<Channel> channels = Channel.ListAll();
        foreach (Channel channel in channels)
        {
          // Only TV channels shown in the guide are repaired.
          if (channel.IsTv && channel.VisibleInGuide)
          {
            IList<Program> channelPrograms = _layer.GetPrograms(channel, DateTime.MinValue);
            RepairSchedulesForChannel(channel, channelPrograms);
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Repairs all schedules in a TVChannel.
    /// </summary>
    /// <param name="channel">The TVChannel.</param>
    public void RepairSchedulesForChannel(Channel channel)
    {
      try
      {
        IList<Program> channelPrograms = _layer.GetPrograms(channel, DateTime.MinValue);
        RepairSchedulesForChannel(channel, channelPrograms);
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Repairs all schedules in a TVChannel.
    /// </summary>
    /// <param name="channel">The TVChannel.</param>
    /// <param name="channelPrograms">The list of TV Programs, in the TVChannel.</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RepairSchedulesForChannel(Channel channel, IList<Program> channelPrograms)
    {
      // The counter is reset per channel, so each log line reports only this channel's repairs.
      _repairCount = 0;
      try
      {
        Log.Debug.Write("Starting schedule repair for channel: {0}", channel.DisplayName);
        IList<Schedule> channelSchedules = channel.ReferringSchedule();
        IList<CanceledSchedule> channelCancelledSchedules = RetrieveCancelledSchedules(channel);
        Log.Debug.Write("Program count: {0}, Schedule count: {1}, Cancelled schedules: {2}", channelPrograms.Count, channelSchedules.Count, channelCancelledSchedules.Count);
        Log.Debug.Write("--------------------------------------------------------------------------------------");

        // Purge obsolete cancelled schedules
        ClearObsoleteCancelledSchedules(ref channelCancelledSchedules);

        foreach (Schedule schedule in channelSchedules)
        {
          // Manual schedules are never repaired.
          if (!schedule.IsManual)
          {
            if (schedule.ScheduleType == (int)ScheduleRecordingType.Once)
            {
              RepairOnceSchedule(schedule, channelPrograms);
            }
            else
            { // Spawned schedules that cover series/every time
              // Only the three every-time types are acted on there. Daily, weekly, weekends and
              // working-day schedules pass through unchanged.
              RepairCancelledSchedules(schedule, channelPrograms, channelCancelledSchedules);
            }
          }
        }
        Log.Debug.Write(" --> {0} Schedules repaired for channel {1}", _repairCount, channel.DisplayName);
        Log.Debug.Write("--------------------------------------------------------------------------------------");
        ScheduleLog.WriteQueueToFile();
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }

    /// <summary>
    /// Repairs a specified 'once' schedule.
    /// </summary>
    /// <param name="schedule">The schedule.</param>
    /// <param name="foundPrograms">The found programs, on the schedule's channel.</param>
    private void RepairOnceSchedule(Schedule schedule, IList<Program> foundPrograms)
    {
      try
      {
        Program foundProgram = FindByExactMatch(schedule, foundPrograms);
        if (foundProgram != null)
        {
          return; // No repair needed
        }
        foundProgram = FindByTitleNearbyTime(schedule, foundPrograms);

        // A once schedule with Series set was spawned by a parent, so the parent's type is
        // reported instead. This string is used for logging only.
        string scheduleType = schedule.ScheduleType == (int)ScheduleRecordingType.Once && schedule.Series == true ? ((ScheduleRecordingType)Schedule.Retrieve(schedule.IdParentSchedule).ScheduleType).ToString()
                                  : ((ScheduleRecordingType)schedule.ScheduleType).ToString();

        if (foundProgram == null)
        {
          Log.Debug.Write("No matching program found for ({0}) schedule: {1} [{2:yyyy-MM-dd HH:mm} - {3:yyyy-MM-dd HH:mm}] on [{4}]",
                        scheduleType, schedule.ProgramName, schedule.StartTime, schedule.EndTime, schedule.ReferencedChannel().DisplayName);
        }
        else
        {
          Recording repairRecording;
          bool isRecording = IsScheduleRecording(schedule, out repairRecording);
          string chanName = foundProgram.ReferencedChannel().DisplayName;
          // The casts truncate to whole minutes. A schedule at 20:00-21:00 repaired to 20:10-21:15
          // gives startOffset 10 and endOffset 15; a 50 second shift gives 0.
          int startOffset = (int)((foundProgram.StartTime - schedule.StartTime).TotalMinutes);
          int endOffset = (int)((foundProgram.EndTime - schedule.EndTime).TotalMinutes);
          string logMsg = string.Format("Repaired ({0}) {1}: {2} [{3:yyyy-MM-dd HH:mm} - {4:yyyy-MM-dd HH:mm}] on [{5}] StartOffset: [{6} mins] EndOffset: [{7} mins]",
                                       scheduleType, isRecording ? "recording" : "schedule", foundProgram.Title, foundProgram.StartTime, foundProgram.EndTime, chanName, startOffset, endOffset);
          Log.Debug.Write(logMsg);
          Log.Epg.Write("ScheduleRepair: {0}", logMsg);
          Log.Info.Write("ScheduleRepair: {0}", logMsg);

          if (isRecording)
          {
            ScheduleLog.QueueRecordingRepairEntry(schedule, foundProgram);
          }
          else
          {
            ScheduleLog.QueueScheduleRepairEntry(schedule, foundProgram);
          }

          bool persistSchedule = true;
          if (isRecording)
          {
            // A recording whose program, less the pre-record interval, still starts in the future
            // began too early. For example, a program at 21:00 with a 5 minute pre-record interval
            // gives 20:55; at 20:40 that recording is stopped and deleted.
            if (foundProgram.StartTime.AddMinutes(-schedule.PreRecordInterval) > DateTime.Now)
            {
              // Recording was incorrectly modified for an overrunning preceeding programme
              // Stop the recording and delete the header, then continue with next schedule
              int scheduleId = schedule.IdSchedule;
              if (schedule.Series)
              {
                // A series-spawned once schedule is not moved at all here.
                persistSchedule = false; // Don't overwrite the parent series schedule
              }
              else
              {
                // The copy gets the corrected times and is persisted below as a separate schedule,
                // while the original id is stopped.
                schedule = new Schedule(schedule); // create new per-episode schedule
              }

              try
              {
                Log.Debug.Write("Deleting recording for schedule with amended start time > now + pre-rec interval");
                RemoteControl.Instance.StopRecordingSchedule(scheduleId);
                RemoteControl.Instance.DeleteRecording(repairRecording.IdRecording);
              }
              catch (Exception ex)
              {
                Log.Error.Write(ex, "Exception removing invalid recording");
              }
            }
            else
            {
              // Because endOffset is truncated, end time changes under a minute are not pushed to
              // the running recording.
              if (endOffset != 0) // Update recording end time, if changed
              {
                if (!SetActiveRecordingEndTime(schedule, foundProgram))
                {
                  Log.Error.Write("Unable to set active recording end time: {0} [{1:yyyy-MM-dd HH:mm} - {2:yyyy-MM-dd HH:mm}] on [{3}]",
                    foundProgram.Title, foundProgram.StartTime, foundProgram.EndTime, chanName);
                }
              }
            }
          }

          // Runs for recordings too, after the in-memory end time has been updated, so the stored
          // schedule matches the found program.
          if (persistSchedule)
          {
            schedule.StartTime = foundProgram.StartTime;
            schedule.EndTime = foundProgram.EndTime;
            schedule.Persist();
          }

          _repairCount++;
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }
    
    /// <summary>
    /// Repairs the cancelled schedules.
    /// </summary>
    /// <param name="schedule">The schedule.</param>
    /// <param name="foundPrograms">The found programs.</param>
    /// <param name="foundCancelledSchedules">The found cancelled schedules.</param>
    private void RepairCancelledSchedules(Schedule schedule, IList<Program> foundPrograms, IList<CanceledSchedule> foundCancelledSchedules)
    {
      try
      {
        if (schedule.ScheduleType == (int)ScheduleRecordingType.EveryTimeOnEveryChannel || schedule.ScheduleType == (int)ScheduleRecordingType.EveryTimeOnThisChannel
          || schedule.ScheduleType == (int)ScheduleRecordingType.WeeklyEveryTimeOnThisChannel)
        {
          foreach (CanceledSchedule canceledSchedule in foundCancelledSchedules)
          {
            if (canceledSchedule.CancelDateTime < DateTime.Now) continue; // Don't attempt to repair past schedule exceptions

            if (canceledSchedule.IdSchedule == schedule.IdSchedule)
            {
              Program foundProgram = FindByCancelledSchedule(schedule, foundPrograms, canceledSchedule);
              if (foundProgram == null)
              {
                int foundIndex;
                foundProgram = FindByNearCancelledSchedule(schedule, foundPrograms, canceledSchedule, out foundIndex);

                const StringComparison comparisonType = StringComparison.OrdinalIgnoreCase;
                if (foundProgram == null)
                {
                  Log.Debug.Write("No matching program found within MaxScheduleRepairMins [{0}] for Cancelled (Series) schedule: {1} [{2:yyyy-MM-dd HH:mm}] on [{3}]",
                    Settings.MaxScheduleRepairMins, schedule.ProgramName, canceledSchedule.CancelDateTime, schedule.ReferencedChannel().DisplayName);
                }
                else if ((foundIndex > 0 && foundPrograms[foundIndex - 1].Title.Equals(schedule.ProgramName, comparisonType)) ||
                  (foundIndex < foundPrograms.Count - 1 && foundPrograms[foundIndex + 1].Title.Equals(schedule.ProgramName, comparisonType)))
                {
                  Log.Debug.Write("Skipping repair for Cancelled (Series) schedule: {0} [{1:yyyy-MM-dd HH:mm}] on [{2}] because program is preceeded/followed by program with same name",
                    schedule.ProgramName, canceledSchedule.CancelDateTime, schedule.ReferencedChannel().DisplayName);
                  foundProgram = null;
                }

                if (foundProgram != null)
                {
                  string chanName = foundProgram.ReferencedChannel().DisplayName;
                  int startOffset = (int)((foundProgram.StartTime - canceledSchedule.CancelDateTime).TotalMinutes);
                  string logMsg = string.Format("Repaired Cancelled (Series) schedule: {0} [{1:yyyy-MM-dd HH:mm} - {2:yyyy-MM-dd HH:mm}] on [{3}] StartOffset: [{4} mins]",
                                               foundProgram.Title, foundProgram.StartTime, foundProgram.EndTime, chanName, startOffset);
                  Log.Debug.Write(logMsg);
                  Log.Epg.Write("ScheduleRepair: {0}", logMsg);
                  Log.Info.Write("ScheduleRepair: {0}", logMsg);

                  ScheduleLog.QueueCancelledRepairEntry(schedule, foundProgram, canceledSchedule);

                  // The cancellation moves to the found program's start, so that showing stays
                  // excluded from recording.
                  canceledSchedule.CancelDateTime = foundProgram.StartTime;
                  canceledSchedule.Persist();
                  _repairCount++;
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
    }
    
    /// <summary>
    /// Clears the obsolete cancelled schedules.
    /// CancelledSchedules are useful to retain to provide a memory for manually deleted recordings within ScheduleEverytimes series,
    ///  but it should be permitted for them to keep within a 24 hour window. Otherwise they build up to an unmanageable number.
    /// </summary>
    /// <param name="cancelledSchedules">The cancelled schedules.</param>
    private void ClearObsoleteCancelledSchedules(ref IList<CanceledSchedule> cancelledSchedules)
    {
      try
      {
        var purgeCount = 0;
        // Iterating backwards lets RemoveAt drop entries without shifting the ones still to be
        // visited.
        for (int index = cancelledSchedules.Count - 1; index >= 0; index--)
        {
          CanceledSchedule cancelledSchedule = cancelledSchedules[index];
          // Anything more than a day old is purged. A run at 12:00 removes cancellations before
          // 12:00 on the previous day. Those between then and now are kept but, being in the past,
          // are not repaired.
          if (cancelledSchedule.CancelDateTime < DateTime.Now.AddDays(-1))
          {
            // The referenced schedule is read before Remove so the log can still name it. It may
            // be null, hence "unknown".
            Schedule schedule = cancelledSchedule.ReferencedSchedule();
            cancelledSchedule.Remove();
            cancelledSchedules.RemoveAt(index);
            purgeCount++;
            Log.Debug.Write("Removed obsolete cancelled schedule: {0} [{1:yyyy-MM-dd HH:mm}] on [{2}]",
                          schedule != null ? schedule.ProgramName : "unknown", cancelledSchedule.CancelDateTime, cancelledSchedule.ReferencedChannel().DisplayName);
          }
        }

        if (purgeCount > 0)
        {
          Log.Debug.Write(" --> {0} Obsolete cancelled schedules removed", purgeCount);
          Log.Debug.Write("--------------------------------------------------------------------------------------");
          Log.Epg.Write("ScheduleRepair: Removed {0} obsolete cancelled schedules", purgeCount);
          Log.Info.Write("ScheduleRepair: Removed {0} obsolete cancelled schedules", purgeCount);
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
    }
    
    /// <summary>
    /// Finds an exact program title/time match for the specified schedule.
    /// </summary>
    /// <param name="schedule">The schedule.</param>
    /// <param name="foundPrograms">The found programs.</param>
    /// <returns>The matching program, or null.</returns>
    private Program FindByExactMatch(Schedule schedule, IList<Program> foundPrograms)
    {
      StringComparison comparisonType = StringComparison.OrdinalIgnoreCase;
      try
      {
        foreach (Program program in foundPrograms)
        {
          if (program.StartTime == schedule.StartTime && program.EndTime == schedule.EndTime &&
            program.Title.Equals(schedule.ProgramName, comparisonType))
          {
            return program;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
      return null;
    }

    /// <summary>
    /// Finds a program on the TVChannel by title, which is nearest in time to the specified schedule's start time.
    /// </summary>
    /// <param name="schedule">The schedule.</param>
    /// <param name="foundPrograms">The found programs.</param>
    /// <returns>The nearest program, or null.</returns>
    private Program FindByTitleNearbyTime(Schedule schedule, IList<Program> foundPrograms)
    {
      Program nearProgram = null;
      TimeSpan minOffset = TimeSpan.MaxValue;
      StringComparison comparisonType = StringComparison.OrdinalIgnoreCase;
      try
      {
        for (int index = 0; index < foundPrograms.Count; index++)
        {
          Program program = foundPrograms[index];
          if (program.Title.Equals(schedule.ProgramName, comparisonType))
          {
            TimeSpan offset = (schedule.StartTime - program.StartTime).Duration();
            // The strict less-than keeps the earlier of two programs at the same distance.
            if (offset.TotalMinutes <= Settings.MaxScheduleRepairMins && offset < minOffset)
            {
              minOffset = offset;
              nearProgram = program;
            }
            // The early exit assumes foundPrograms is ordered by start time: once a same-title
            // program is further away than the best match, later ones only get further. For
            // example, with a 20:00 schedule, a 30 minute limit and same-title programs at 19:00,
            // 20:10 and 21:30, 19:00 (60 mins) is out of range but cannot break because minOffset
            // is still TimeSpan.MaxValue, 20:10 (10 mins) is taken, and 21:30 (90 mins) stops the
            // loop.
            if (offset > minOffset) break;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
      return nearProgram;
    }
    
    /// <summary>
    /// Finds an exact program title/time match for the specified cancelled schedule.
    /// </summary>
    /// <param name="schedule">The schedule.</param>
    /// <param name="foundPrograms">The found programs.</param>
    /// <param name="cancelledSchedule">The cancelled schedule.</param>
    /// <returns>The matching program or null.</returns>
    private Program FindByCancelledSchedule(Schedule schedule, IList<Program> foundPrograms, CanceledSchedule cancelledSchedule)
    {
      StringComparison comparisonType = StringComparison.OrdinalIgnoreCase;
      try
      {
        foreach (Program program in foundPrograms)
        {
          if (program.StartTime == cancelledSchedule.CancelDateTime && program.Title.Equals(schedule.ProgramName, comparisonType))
          {
            return program;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
      return null;
    }
    
    /// <summary>
    /// Finds a program on the TVChannel by title, which is nearest in time to the specified cancelled schedule's cancel time.
    /// </summary>
    /// <param name="schedule">The schedule.</param>
    /// <param name="foundPrograms">The found programs.</param>
    /// <param name="cancelledSchedule">The cancelled schedule.</param>
    /// <param name="foundIndex">Index of the found program.</param>
    /// <returns>The nearest program, or null.</returns>
    private Program FindByNearCancelledSchedule(Schedule schedule, IList<Program> foundPrograms, CanceledSchedule cancelledSchedule, out int foundIndex)
    {
      // foundIndex stays 0 when nothing matches; callers only use it when a program is returned.
      foundIndex = 0;
      Program nearProgram = null;
      TimeSpan minOffset = TimeSpan.MaxValue;
      StringComparison comparisonType = StringComparison.OrdinalIgnoreCase;
      try
      {
        for (int index = 0; index < foundPrograms.Count; index++)
        {
          Program program = foundPrograms[index];
          if (foundPrograms[index].Title.Equals(schedule.ProgramName, comparisonType))
          {
            TimeSpan offset = (cancelledSchedule.CancelDateTime - program.StartTime).Duration();
            if (offset.TotalMinutes <= Settings.MaxScheduleRepairMins && offset < minOffset)
            {
              minOffset = offset;
              nearProgram = program;
              foundIndex = index;
            }
            // Same early exit as FindByTitleNearbyTime, relying on programs ordered by start time.
            if (offset > minOffset) break;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
      return nearProgram;
    }

    /// <summary>
    /// Determines whether a schedule of the the given ScheduleType, ProgramName (and other applicable schedule properties) already exists.
    /// </summary>
    /// <param name="baseSchedule">A schedule on which to base the search.</param>
    /// <param name="newProgramName">The new program name, used to search for existance.</param>
    /// <returns>
    /// 	<c>true</c> if the a schedule exists based on the specified TVDatabase.Schedule; otherwise, <c>false</c>.
    /// </returns>
    private bool ScheduleExists(Schedule baseSchedule, string newProgramName)
    {
      ScheduleRecordingType scheduleType = (ScheduleRecordingType)baseSchedule.ScheduleType;
      SqlBuilder sb = new SqlBuilder(StatementType.Select, typeof(Schedule));
      sb.AddConstraint(Operator.Equals, "scheduleType", (int)scheduleType);
      sb.AddConstraint(Operator.Equals, "programName", newProgramName); 
      // EveryTimeOnEveryChannel schedules are not tied to one channel, so only they match across
      // channels.
      if(scheduleType != ScheduleRecordingType.EveryTimeOnEveryChannel)
        sb.AddConstraint(Operator.Equals, "idChannel", baseSchedule.IdChannel);
      // A once schedule only counts as existing with the same exact start and end.
      if (scheduleType == ScheduleRecordingType.Once)
      {
        sb.AddConstraint(Operator.Equals, "startTime", baseSchedule.StartTime);
        sb.AddConstraint(Operator.Equals, "endTime", baseSchedule.EndTime);
      }
      SqlStatement stmt = sb.GetStatement(true);
      IList<Schedule> results = ObjectFactory.GetCollection<Schedule>(stmt.Execute());
      foreach (Schedule result in results)
      {
        if (scheduleType == ScheduleRecordingType.Once)
          return true;
        else if (scheduleType == ScheduleRecordingType.Daily)
        {
          if (result.StartTime.TimeOfDay == baseSchedule.StartTime.TimeOfDay && result.EndTime.TimeOfDay == baseSchedule.EndTime.TimeOfDay)
            return true;
        }
        else if (scheduleType == ScheduleRecordingType.Weekly)
        {
          if (result.StartTime.DayOfWeek == baseSchedule.StartTime.DayOfWeek
             && result.StartTime.TimeOfDay == baseSchedule.StartTime.TimeOfDay && result.EndTime.TimeOfDay == baseSchedule.EndTime.TimeOfDay)
            return true;
        }
        else if (scheduleType == ScheduleRecordingType.Weekends)
        {
          // Weekends and WorkingDays test the base schedule's day, not the result's, then require
          // the same times of day.
          if (WeekEndTool.IsWeekend(baseSchedule.StartTime.DayOfWeek)
               && result.StartTime.TimeOfDay == baseSchedule.StartTime.TimeOfDay && result.EndTime.TimeOfDay == baseSchedule.EndTime.TimeOfDay)
            return true;
        }
        else if (scheduleType == ScheduleRecordingType.WorkingDays)
        {
          if (WeekEndTool.IsWorkingDay(baseSchedule.StartTime.DayOfWeek)
             && result.StartTime.TimeOfDay == baseSchedule.StartTime.TimeOfDay && result.EndTime.TimeOfDay == baseSchedule.EndTime.TimeOfDay)
            return true;
        }
        else if (scheduleType == ScheduleRecordingType.WeeklyEveryTimeOnThisChannel)
        {
          // For weekly every-time schedules only the day of the week has to match.
          if (result.StartTime.DayOfWeek == baseSchedule.StartTime.DayOfWeek)
            return true;
        }
        else if (scheduleType == ScheduleRecordingType.EveryTimeOnThisChannel)
          return true;
        else if (scheduleType == ScheduleRecordingType.EveryTimeOnEveryChannel)
          return true;       
      }
      return false;
    }

    /// <summary>
    /// Determines whether the specified schedule and program indensify a filtered program which was spawned by a parent schedule.
    /// </summary>
    /// <param name="parentSchedule">The parent schedule.</param>
    /// <param name="tvgProgram">The filtered TVGuide program.</param>
    /// <returns>
    /// 	<c>true</c> if the specified program is a spawned filtered program; otherwise, <c>false</c>.
    /// </returns>
    private bool IsSpawnedRecordingFilteredProgram(Schedule parentSchedule, TvGuideProgram tvgProgram)
    {
      IList<Schedule> schedules = RetrieveSpawnedSchedules(parentSchedule);
      foreach (Schedule schedule in schedules)
      {
        // The child must match channel, start, end and the original title exactly (case-sensitive)
        // and have a recording in progress.
        if (schedule.IdChannel == tvgProgram.IdChannel && schedule.StartTime == tvgProgram.StartTime && schedule.EndTime == tvgProgram.EndTime && schedule.ProgramName == tvgProgram.OriginalTitle)
        {
          SqlBuilder sb = new SqlBuilder(StatementType.Select, typeof(Recording));
          sb.AddConstraint(Operator.Equals, "isRecording", true);
          sb.AddConstraint(Operator.Equals, "idSchedule", schedule.IdSchedule);
          SqlStatement stmt = sb.GetStatement(true);
          IList<Recording> recordings = ObjectFactory.GetCollection<Recording>(stmt.Execute());
          if (recordings.Count > 0)
          {
            return true;
          }
        }
      }
      return false;
    }
    
    /// <summary>
    /// Determines whether the specified schedule is currently recording.
    /// </summary>
    /// <param name="schedule">The schedule.</param>
    /// <param name="rec">The active recording.</param>
    /// <returns>
    /// 	<c>true</c> if the specified schedule is recording otherwise, <c>false</c>.
    /// </returns>
    private bool IsScheduleRecording(Schedule schedule, out Recording rec)
    {
      rec = ActiveRecording(schedule);
      return (rec != null);
    }

    /// <summary>
    /// Returns the active recording for the specified schedule.
    /// </summary>
    /// <param name="schedule">The schedule.</param>
    /// <returns>The active Recording object, or null.</returns>
    private Recording ActiveRecording(Schedule schedule)
    {
      SqlBuilder sb = new SqlBuilder(StatementType.Select, typeof(Recording));
      sb.AddConstraint(Operator.Equals, "isRecording", true);
      sb.AddConstraint(Operator.Equals, "idSchedule", schedule.IdSchedule);
      SqlStatement stmt = sb.GetStatement(true);
      IList<Recording> recordings = ObjectFactory.GetCollection<Recording>(stmt.Execute());
      // If several recordings are in progress for the schedule, the first returned is used.
      if (recordings.Count > 0) return recordings[0];
      return null;
    }

    /// <summary>
    /// Sets the end time of the active recording for the specified schedule.
    /// </summary>
    /// <param name="schedule">The schedule.</param>
    /// <param name="foundProgram">The found program.</param>
    /// <returns>True if successful.</returns>
    private bool SetActiveRecordingEndTime(Schedule schedule, Program foundProgram)
    {
      TVController tvcontroller = _controller as TVController;
      if (tvcontroller == null) return false;
      try
      {
        // TVController offers no public way to change the end time of a recording in progress, so
        // this reaches its private "_scheduler" field, that scheduler's
        // "_recordingsInProgressList" and each entry's "_endTime" by reflection. If any of these
        // field names is absent, GetField returns null, the following GetValue or SetValue throws,
        // the exception is logged and the method returns false.
        BindingFlags bindingFlags = BindingFlags.NonPublic | BindingFlags.Instance;
        FieldInfo fieldInfo = typeof(TVController).GetField("_scheduler", bindingFlags);
        Scheduler scheduler = fieldInfo.GetValue(tvcontroller) as Scheduler;
        if (scheduler != null)
        {
          FieldInfo fieldInfoRiPL = typeof(Scheduler).GetField("_recordingsInProgressList", bindingFlags);
          List<RecordingDetail> recsInProgressList = fieldInfoRiPL.GetValue(scheduler) as List<RecordingDetail>;
          if (recsInProgressList != null)
          {
            RecordingDetail recinprog = null;
            // Searching from the end means the most recently added in-progress entry for this
            // schedule is the one updated.
            for (int index = recsInProgressList.Count - 1; index >= 0; index--)
            {
              if (recsInProgressList[index].Schedule.IdSchedule == schedule.IdSchedule)
              {
                recinprog = recsInProgressList[index];
                break;
              }
            }
            if (recinprog != null)
            {
              FieldInfo fieldInfoET = typeof(RecordingDetail).GetField("_endTime", bindingFlags);
              fieldInfoET.SetValue(recinprog, foundProgram.EndTime);
              return true;
            }
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error.Write(ex);
      }
      return false;
    }
    
    /// <summary>
    /// Returns the TVDatabase spawned schedules for a specified parent schedule.
    /// </summary>
    /// <param name="parentSchedule">The parent schedule.</param>
    /// <returns>List of spawned schedules.</returns>
    private IList<Schedule> RetrieveSpawnedSchedules(Schedule parentSchedule)
    {
      SqlBuilder sb = new SqlBuilder(StatementType.Select, typeof(Schedule));
      sb.AddConstraint(Operator.Equals, "idParentSchedule", parentSchedule.IdSchedule);
      SqlStatement stmt = sb.GetStatement(true);
      IList<Schedule> schedules = ObjectFactory.GetCollection<Schedule>(stmt.Execute());
      return schedules;
    }

    /// <summary>
    /// Retrieves the TVDatabase cancelled schedules for a specified channel.
    /// </summary>
    /// <param name="channel">The TVChannel.</param>
    /// <returns>List of cancelled schedules.</returns>
    private IList<CanceledSchedule> RetrieveCancelledSchedules(Channel channel)
    {
      SqlBuilder sb = new SqlBuilder(StatementType.Select, typeof(CanceledSchedule));
      sb.AddConstraint(Operator.Equals, "idChannel", channel.IdChannel);
      SqlStatement stmt = sb.GetStatement(true);
      IList<CanceledSchedule> cancelledSchedules = ObjectFactory.GetCollection<CanceledSchedule>(stmt.Execute());
      return cancelledSchedules;
    }
  }
}
