// Stand-in for the MediaPortal TV Server's TvControl and TvService assemblies, written from the calls EPG Cleaner makes;
// not a copy of the real product. The controller acts on the recordings of the in-memory XmlDatabase.
using System;
using System.Collections.Generic;
using TvDatabase;
using TvService;

namespace TvControl
{
    /// <summary>The TV server's controller, as the plug-in uses it.</summary>
    public interface IController
    {
        /// <summary>Stops the recording in progress for the schedule.</summary>
        bool StopRecordingSchedule(int idSchedule);

        /// <summary>Deletes a recording.</summary>
        bool DeleteRecording(int idRecording);
    }

    /// <summary>Gives the server's controller (the latest TVController created).</summary>
    public static class RemoteControl
    {
        public static IController Instance { get; internal set; }
    }
}

namespace TvService
{
    /// <summary>The server's controller; it becomes RemoteControl.Instance.</summary>
    public class TVController : TvControl.IController
    {
        private Scheduler _scheduler;

        /// <summary>Starts the scheduler on the recordings in progress of the loaded database.</summary>
        public TVController()
        {
            _scheduler = new Scheduler();
            TvControl.RemoteControl.Instance = this;
        }

        public bool StopRecordingSchedule(int idSchedule)
        {
            return _scheduler.StopRecordingSchedule(idSchedule);
        }

        public bool DeleteRecording(int idRecording)
        {
            Recording recording = Recording.Retrieve(idRecording);
            if (recording == null)
            {
                return false;
            }
            _scheduler.Forget(idRecording);
            recording.Remove();
            return true;
        }

        /// <summary>Stops the server: the recordings still in progress are written to the database with their end times.</summary>
        public void DeInit()
        {
            _scheduler.Stop();
        }
    }

    /// <summary>Keeps the recordings in progress.</summary>
    public class Scheduler
    {
        private List<RecordingDetail> _recordingsInProgressList = new List<RecordingDetail>();

        internal Scheduler()
        {
            foreach (Recording recording in XmlDatabase.Select<Recording>(Column.Is("isRecording", true)))
            {
                _recordingsInProgressList.Add(new RecordingDetail(recording, Schedule.Retrieve(recording.IdSchedule)));
            }
        }

        internal bool StopRecordingSchedule(int idSchedule)
        {
            RecordingDetail detail = _recordingsInProgressList.Find(d => d.Schedule.IdSchedule == idSchedule);
            if (detail == null)
            {
                return false;
            }
            _recordingsInProgressList.Remove(detail);
            Recording recording = Recording.Retrieve(detail.IdRecording);
            if (recording != null)
            {
                recording.IsRecording = false;
                recording.EndTime = DateTime.Now;
                recording.Persist();
            }
            // a once schedule is done with when its recording stops
            Schedule schedule = Schedule.Retrieve(idSchedule);
            if (schedule != null && schedule.ScheduleType == (int)ScheduleRecordingType.Once)
            {
                schedule.Remove();
            }
            return true;
        }

        internal void Forget(int idRecording)
        {
            _recordingsInProgressList.RemoveAll(d => d.IdRecording == idRecording);
        }

        internal void Stop()
        {
            foreach (RecordingDetail detail in _recordingsInProgressList)
            {
                Recording recording = Recording.Retrieve(detail.IdRecording);
                if (recording != null)
                {
                    recording.EndTime = detail.EndTime;
                    recording.Persist();
                }
            }
        }
    }

    /// <summary>A recording in progress: its schedule and the time it ends at.</summary>
    public class RecordingDetail
    {
        private DateTime _endTime;

        internal RecordingDetail(Recording recording, Schedule schedule)
        {
            IdRecording = recording.IdRecording;
            Schedule = schedule;
            _endTime = recording.EndTime;
        }

        internal int IdRecording { get; private set; }

        public Schedule Schedule { get; private set; }

        internal DateTime EndTime
        {
            get { return _endTime; }
        }
    }
}
