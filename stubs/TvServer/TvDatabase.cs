// Stand-in for the MediaPortal TV Server's TvDatabase assembly, written from the calls EPG Cleaner makes; not a copy of
// the real product. The rows live in the in-memory XmlDatabase.
using System;
using System.Collections.Generic;
using System.Linq;
using Gentle.Framework;
using TvLibrary.Channels;

namespace TvDatabase
{
    public enum ScheduleRecordingType
    {
        Once = 0,
        Daily = 1,
        Weekly = 2,
        EveryTimeOnThisChannel = 3,
        EveryTimeOnEveryChannel = 4,
        Weekends = 5,
        WorkingDays = 6,
        WeeklyEveryTimeOnThisChannel = 7
    }

    public static class WeekEndTool
    {
        public static bool IsWeekend(DayOfWeek dayOfWeek)
        {
            return dayOfWeek == DayOfWeek.Saturday || dayOfWeek == DayOfWeek.Sunday;
        }

        public static bool IsWorkingDay(DayOfWeek dayOfWeek)
        {
            return !IsWeekend(dayOfWeek);
        }
    }

    internal static class Column
    {
        internal static KeyValuePair<string, object> Is(string column, object value)
        {
            return new KeyValuePair<string, object>(column, value);
        }
    }

    public class Channel : Persistent
    {
        internal override int Id { get { return IdChannel; } set { IdChannel = value; } }

        public int IdChannel { get; set; }
        public string DisplayName { get; set; }
        public bool IsTv { get; set; }
        public bool VisibleInGuide { get; set; }
        public int SortOrder { get; set; }
        public DateTime LastGrabTime { get; set; }

        public static IList<Channel> ListAll()
        {
            return XmlDatabase.Select<Channel>();
        }

        public IList<Schedule> ReferringSchedule()
        {
            return XmlDatabase.Select<Schedule>(Column.Is("idChannel", IdChannel));
        }

        public IList<Program> ReferringProgram()
        {
            return XmlDatabase.Select<Program>(Column.Is("idChannel", IdChannel)).OrderBy(p => p.StartTime).ToList();
        }

        /// <summary>
        /// Internal in this stub, while the TV Server's Channel.Retrieve is public. Here an unknown
        /// id gives null through FirstOrDefault.
        /// </summary>
        internal static Channel Retrieve(int idChannel)
        {
            return XmlDatabase.Select<Channel>(Column.Is("idChannel", idChannel)).FirstOrDefault();
        }
    }

    /// <summary>How a channel is tuned: its DVB network, transport stream and service ids.</summary>
    public class TuningDetail : Persistent
    {
        internal override int Id { get { return IdTuning; } set { IdTuning = value; } }

        public int IdTuning { get; set; }
        public int IdChannel { get; set; }
        public int NetworkId { get; set; }
        public int TransportId { get; set; }
        public int ServiceId { get; set; }

        public Channel ReferencedChannel()
        {
            return Channel.Retrieve(IdChannel);
        }
    }

    public class Program : Persistent
    {
        [Flags]
        public enum ProgramState
        {
            None = 0
        }

        internal override int Id { get { return IdProgram; } set { IdProgram = value; } }

        public Program(int idChannel, DateTime startTime, DateTime endTime, string title, string description, string genre,
                       ProgramState state, DateTime originalAirDate, string seriesNum, string episodeNum, string episodeName,
                       string episodePart, int starRating, string classification, int parentalRating)
        {
            IdChannel = idChannel;
            StartTime = startTime;
            EndTime = endTime;
            Title = title;
            Description = description;
            Genre = genre;
            State = (int)state;
            OriginalAirDate = originalAirDate;
            SeriesNum = seriesNum;
            EpisodeNum = episodeNum;
            EpisodeName = episodeName;
            EpisodePart = episodePart;
            StarRating = starRating;
            Classification = classification;
            ParentalRating = parentalRating;
        }

        public int IdProgram { get; set; }
        public int IdChannel { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Genre { get; set; }
        public int State { get; set; }
        public DateTime OriginalAirDate { get; set; }
        public string SeriesNum { get; set; }
        public string EpisodeNum { get; set; }
        public string EpisodeName { get; set; }
        public string EpisodePart { get; set; }
        public int StarRating { get; set; }
        public string Classification { get; set; }
        public int ParentalRating { get; set; }

        public Channel ReferencedChannel()
        {
            return Channel.Retrieve(IdChannel);
        }
    }

    public class Schedule : Persistent
    {
        /// <summary>The "no time" value of Canceled.</summary>
        public static DateTime MinSchedule = new DateTime(2000, 1, 1);

        internal override int Id { get { return IdSchedule; } set { IdSchedule = value; } }

        public Schedule(int idChannel, string programName, DateTime startTime, DateTime endTime)
        {
            IdChannel = idChannel;
            ProgramName = programName;
            StartTime = startTime;
            EndTime = endTime;
            Canceled = MinSchedule;
        }

        /// <summary>A new, unsaved schedule with the same settings as <paramref name="schedule"/>.</summary>
        public Schedule(Schedule schedule)
        {
            IdChannel = schedule.IdChannel;
            ProgramName = schedule.ProgramName;
            StartTime = schedule.StartTime;
            EndTime = schedule.EndTime;
            ScheduleType = schedule.ScheduleType;
            Series = schedule.Series;
            IdParentSchedule = schedule.IdParentSchedule;
            Canceled = schedule.Canceled;
            PreRecordInterval = schedule.PreRecordInterval;
            IsManual = schedule.IsManual;
        }

        public int IdSchedule { get; set; }
        public int IdChannel { get; set; }
        public string ProgramName { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int ScheduleType { get; set; }
        /// <summary>True for a 'once' schedule spawned by a repeating schedule (IdParentSchedule).</summary>
        public bool Series { get; set; }
        public int IdParentSchedule { get; set; }
        public DateTime Canceled { get; set; }
        public int PreRecordInterval { get; set; }
        public bool IsManual { get; set; }

        public static IList<Schedule> ListAll()
        {
            return XmlDatabase.Select<Schedule>();
        }

        public static Schedule Retrieve(int idSchedule)
        {
            return XmlDatabase.Select<Schedule>(Column.Is("idSchedule", idSchedule)).FirstOrDefault();
        }

        /// <summary>The programs, by start time, that the schedule records according to its type.</summary>
        public static IList<Program> GetProgramsForSchedule(Schedule schedule)
        {
            IEnumerable<Program> programs = XmlDatabase.Select<Program>(Column.Is("title", schedule.ProgramName));
            ScheduleRecordingType type = (ScheduleRecordingType)schedule.ScheduleType;
            if (type != ScheduleRecordingType.EveryTimeOnEveryChannel)
            {
                programs = programs.Where(p => p.IdChannel == schedule.IdChannel);
            }
            switch (type)
            {
                case ScheduleRecordingType.Once:
                    programs = programs.Where(p => p.StartTime == schedule.StartTime);
                    break;
                case ScheduleRecordingType.Daily:
                    programs = programs.Where(p => p.StartTime.TimeOfDay == schedule.StartTime.TimeOfDay);
                    break;
                case ScheduleRecordingType.Weekly:
                    programs = programs.Where(p => p.StartTime.DayOfWeek == schedule.StartTime.DayOfWeek && p.StartTime.TimeOfDay == schedule.StartTime.TimeOfDay);
                    break;
                case ScheduleRecordingType.Weekends:
                    programs = programs.Where(p => WeekEndTool.IsWeekend(p.StartTime.DayOfWeek) && p.StartTime.TimeOfDay == schedule.StartTime.TimeOfDay);
                    break;
                case ScheduleRecordingType.WorkingDays:
                    programs = programs.Where(p => WeekEndTool.IsWorkingDay(p.StartTime.DayOfWeek) && p.StartTime.TimeOfDay == schedule.StartTime.TimeOfDay);
                    break;
                case ScheduleRecordingType.WeeklyEveryTimeOnThisChannel:
                    programs = programs.Where(p => p.StartTime.DayOfWeek == schedule.StartTime.DayOfWeek);
                    break;
            }
            return programs.OrderBy(p => p.StartTime).ToList();
        }

        public Channel ReferencedChannel()
        {
            return Channel.Retrieve(IdChannel);
        }
    }

    /// <summary>An exception of a repeating schedule: the airing at CancelDateTime is not recorded.</summary>
    public class CanceledSchedule : Persistent
    {
        internal override int Id { get { return IdCanceledSchedule; } set { IdCanceledSchedule = value; } }

        public CanceledSchedule(int idSchedule, int idChannel, DateTime cancelDateTime)
        {
            IdSchedule = idSchedule;
            IdChannel = idChannel;
            CancelDateTime = cancelDateTime;
        }

        public int IdCanceledSchedule { get; set; }
        public int IdSchedule { get; set; }
        public int IdChannel { get; set; }
        public DateTime CancelDateTime { get; set; }

        public static IList<CanceledSchedule> ListAll()
        {
            return XmlDatabase.Select<CanceledSchedule>();
        }

        public Schedule ReferencedSchedule()
        {
            return Schedule.Retrieve(IdSchedule);
        }

        public Channel ReferencedChannel()
        {
            return Channel.Retrieve(IdChannel);
        }
    }

    /// <summary>A recording made (or, while IsRecording, being made) for a schedule.</summary>
    public class Recording : Persistent
    {
        internal override int Id { get { return IdRecording; } set { IdRecording = value; } }

        public int IdRecording { get; set; }
        public int IdSchedule { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool IsRecording { get; set; }

        internal static Recording Retrieve(int idRecording)
        {
            return XmlDatabase.Select<Recording>(Column.Is("idRecording", idRecording)).FirstOrDefault();
        }
    }

    public class Setting : Persistent
    {
        internal override int Id { get { return IdSetting; } set { IdSetting = value; } }

        internal Setting(string tag, string value)
        {
            Tag = tag;
            Value = value;
        }

        public int IdSetting { get; set; }
        public string Tag { get; set; }
        public string Value { get; set; }

        public static IList<Setting> ListAll()
        {
            return XmlDatabase.Select<Setting>();
        }
    }

    public class TvBusinessLayer
    {
        /// <summary>The setting with the tag; a missing one is created with an empty value.</summary>
        public Setting GetSetting(string tag)
        {
            return GetSetting(tag, "");
        }

        /// <summary>The setting with the tag; a missing one is created with the default value.</summary>
        public Setting GetSetting(string tag, string defaultValue)
        {
            Setting setting = XmlDatabase.Select<Setting>(Column.Is("tag", tag)).FirstOrDefault();
            if (setting == null)
            {
                setting = new Setting(tag, defaultValue);
                setting.Persist();
            }
            return setting;
        }

        /// <summary>The channel's programs that end after <paramref name="from"/>, by start time.</summary>
        public IList<Program> GetPrograms(Channel channel, DateTime from)
        {
            return XmlDatabase.Select<Program>(Column.Is("idChannel", channel.IdChannel)).Where(p => p.EndTime > from).OrderBy(p => p.StartTime).ToList();
        }

        /// <summary>The tuning detail with the DVB channel's network, transport and service ids, or null.</summary>
        public TuningDetail GetTuningDetail(DVBBaseChannel channel)
        {
            return XmlDatabase.Select<TuningDetail>(Column.Is("networkId", channel.NetworkId), Column.Is("transportId", channel.TransportId),
                                                    Column.Is("serviceId", channel.ServiceId)).FirstOrDefault();
        }
    }
}
