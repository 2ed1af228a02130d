/*
 * Records how schedules were repaired. The Queue methods turn a schedule and its matching program
 * into Entry objects and add them to a static list. WriteQueueToFile later merges that list into
 * ScheduleRepairLog.xml: it loads the existing file through LoadLog or starts a new document,
 * drops entries older than the keep period, appends the queued entries and saves. The list also
 * serves as the lock for queueing, writing and Delete, and it is emptied after every write
 * attempt. GetLogEntry reads back the Entry elements the writer produces, so attribute names and
 * formats must stay the same on both sides.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using TvDatabase;

namespace EPGCleanerPlugin.Logging
{
    /// <summary>
    /// The schedule repair log: the repairs are queued while they are made and added to one XML file
    /// in the plugin's log folder, which keeps the entries of the last SchedRepairLogKeepDays days.
    /// </summary>
    public static class ScheduleLog
    {
        private const string LogFileName = "ScheduleRepairLog.xml";
        /// <summary>
        /// The sortable "s" format keeps whole seconds with no time zone; the same format is used
        /// for writing and for ParseExact.
        /// </summary>
        private const string TimeFormat = "s";
        /// <summary>
        /// Stamped into new files. LoadLog compares only the major part, so 1.x files are kept and
        /// a file of any other major version is replaced.
        /// </summary>
        private static readonly Version LogContentVersion = new Version(1, 0);
        /// <summary>
        /// Filled by the Queue methods and emptied by WriteQueueToFile; it is also the lock object
        /// for queueing, writing and deleting.
        /// </summary>
        private static readonly List<Entry> _queue = new List<Entry>();

        #region Log entries

        /// <summary>
        /// Stored by member name and read back with Enum.Parse, so renaming a member makes older
        /// entries unreadable.
        /// </summary>
        public enum RepairType
        {
            RECORDING,
            SCHEDULE,
            CANCELLED,
            FILTERED,
            NOT_FOUND,
            FAILED
        }

        /// <summary> One repaired schedule: the values before the repair (old) and the program's (new) </summary>
        public class Entry
        {
            public RepairType RepairType { get; set; }
            public int ScheduleId { get; set; }
            public ScheduleRecordingType ScheduleType { get; set; }
            public string ChannelName { get; set; }
            public string OldTitle { get; set; }
            public string NewTitle { get; set; }
            public DateTime OldStartTime { get; set; }
            public DateTime NewStartTime { get; set; }
            public DateTime OldEndTime { get; set; }
            public DateTime NewEndTime { get; set; }
            /// <summary>
            /// Minutes from the old time to the program's time; left at 0 for FILTERED entries.
            /// </summary>
            public int StartOffset { get; set; }
            public int EndOffset { get; set; }
            /// <summary>
            /// Local time at which the entry was queued; WriteQueueToFile prunes old entries by
            /// this time.
            /// </summary>
            public DateTime EntryDateTime { get; set; }
        }

        #endregion
        #region Queue

        /// <summary> Queues the renaming of a schedule for a filtered program (its times are not changed) </summary>
        public static void QueueFilteredRepairEntry(Schedule schedule, Program program)
        {
            QueueEntry(RepairType.FILTERED, schedule, program, schedule.StartTime, schedule.EndTime);
        }

        /// <summary>
        /// The old times are the schedule's own, and QueueEntry compares them with the program's
        /// times to get the offsets.
        /// </summary>
        public static void QueueScheduleRepairEntry(Schedule schedule, Program program)
        {
            QueueEntry(RepairType.SCHEDULE, schedule, program, schedule.StartTime, schedule.EndTime);
        }

        public static void QueueRecordingRepairEntry(Schedule schedule, Program program)
        {
            QueueEntry(RepairType.RECORDING, schedule, program, schedule.StartTime, schedule.EndTime);
        }

        /// <summary> Queues the move of a cancelled episode; the cancelled schedule holds its start time only </summary>
        public static void QueueCancelledRepairEntry(Schedule schedule, Program program, CanceledSchedule canceledSchedule)
        {
            // The old end is rebuilt from the program's length. Example: a cancel time of 20:00
            // with a program running from 20:15 to 21:15 gives an old end of 21:00, a start offset
            // of 15 and an end offset of 15.
            QueueEntry(RepairType.CANCELLED, schedule, program, canceledSchedule.CancelDateTime,
                       canceledSchedule.CancelDateTime + (program.EndTime - program.StartTime));
        }

        private static void QueueEntry(RepairType repairType, Schedule schedule, Program program, DateTime oldStartTime, DateTime oldEndTime)
        {
            try
            {
                // A program without a channel gets an empty channel name instead of causing an
                // error.
                Channel channel = program.ReferencedChannel();
                Entry entry = new Entry();
                entry.RepairType = repairType;
                entry.ScheduleId = schedule.IdSchedule;
                // The stored number is cast to the enum, and the file keeps the enum's ToString
                // form.
                entry.ScheduleType = (ScheduleRecordingType)schedule.ScheduleType;
                entry.ChannelName = channel != null ? channel.DisplayName : string.Empty;
                entry.OldTitle = schedule.ProgramName;
                entry.NewTitle = program.Title;
                entry.OldStartTime = oldStartTime;
                entry.OldEndTime = oldEndTime;
                entry.NewStartTime = program.StartTime;
                entry.NewEndTime = program.EndTime;
                // FILTERED repairs do not move times, so their offsets stay at the default of 0.
                if (repairType != RepairType.FILTERED)
                {
                    // The cast truncates toward zero: a move of 90 seconds gives 1, and a move of
                    // minus 30 seconds gives 0.
                    entry.StartOffset = (int)(program.StartTime - oldStartTime).TotalMinutes;
                    entry.EndOffset = (int)(program.EndTime - oldEndTime).TotalMinutes;
                }
                entry.EntryDateTime = DateTime.Now;

                // The same lock that WriteQueueToFile holds, so an entry is never added while the
                // queue is being written or cleared.
                lock (_queue)
                {
                    _queue.Add(entry);
                }
            }
            catch (Exception ex)
            {
                // A failed entry is logged and dropped, and the caller is not interrupted.
                Log.Error.Write(ex);
            }
        }

        /// <summary>
        /// Adds the queued entries to the log file (while logging is enabled), drops the entries older
        /// than SchedRepairLogKeepDays and empties the queue.
        /// </summary>
        public static void WriteQueueToFile()
        {
            // The whole write runs under the queue lock, so new entries wait and Delete cannot
            // remove the file halfway through.
            lock (_queue)
            {
                try
                {
                    // Returning here still runs the finally block, so with logging disabled the
                    // queued entries are discarded rather than kept for a later write.
                    if (_queue.Count == 0 || !Settings.LogEnabled) { return; }

                    XmlDocument doc;
                    XmlNode schedulesNode;
                    int count;
                    DateTime lastUpdate;
                    Version contentVersion;
                    // A missing or unreadable file, or one of another major version, starts a
                    // fresh document, and the save below writes it over the old file.
                    if (!LoadLog(out doc, out schedulesNode, out count, out lastUpdate, out contentVersion))
                    {
                        doc = new XmlDocument();
                        XmlElement root = doc.CreateElement("ScheduleRepairLog");
                        root.SetAttribute("ContentVersion", LogContentVersion.ToString());
                        doc.AppendChild(root);
                        schedulesNode = root.AppendChild(doc.CreateElement("Schedules"));
                    }

                    // The cutoff is relative to this write: with 30 keep days, entries queued more
                    // than 30 days ago are removed.
                    DateTime keepFrom = DateTime.Now.AddDays(-Settings.SchedRepairLogKeepDays);
                    // Walks backwards so that removing a child does not shift the indexes still to
                    // be visited. Nodes GetLogEntry cannot read come back null and are kept.
                    for (int i = schedulesNode.ChildNodes.Count - 1; i >= 0; i--)
                    {
                        Entry logEntry = GetLogEntry(schedulesNode.ChildNodes[i]);
                        if (logEntry != null && logEntry.EntryDateTime < keepFrom)
                        {
                            schedulesNode.RemoveChild(schedulesNode.ChildNodes[i]);
                        }
                    }

                    // Queued entries are appended after the old ones in queue order, and none of
                    // them is pruned, whatever its time.
                    foreach (Entry entry in _queue)
                    {
                        XmlElement node = doc.CreateElement("Entry");
                        node.SetAttribute("RepairType", entry.RepairType.ToString());
                        node.SetAttribute("ScheduleId", XmlConvert.ToString(entry.ScheduleId));
                        node.SetAttribute("ScheduleType", entry.ScheduleType.ToString());
                        node.SetAttribute("ChannelName", entry.ChannelName);
                        node.SetAttribute("OldTitle", entry.OldTitle);
                        node.SetAttribute("NewTitle", entry.NewTitle);
                        node.SetAttribute("OldStartTime", entry.OldStartTime.ToString(TimeFormat, CultureInfo.InvariantCulture));
                        node.SetAttribute("NewStartTime", entry.NewStartTime.ToString(TimeFormat, CultureInfo.InvariantCulture));
                        node.SetAttribute("OldEndTime", entry.OldEndTime.ToString(TimeFormat, CultureInfo.InvariantCulture));
                        node.SetAttribute("NewEndTime", entry.NewEndTime.ToString(TimeFormat, CultureInfo.InvariantCulture));
                        node.SetAttribute("StartOffset", XmlConvert.ToString(entry.StartOffset));
                        node.SetAttribute("EndOffset", XmlConvert.ToString(entry.EndOffset));
                        node.SetAttribute("EntryDateTime", entry.EntryDateTime.ToString(TimeFormat, CultureInfo.InvariantCulture));
                        schedulesNode.AppendChild(node);
                    }
                    // LoadLog needs this attribute; without it the next load fails and a new log
                    // is started.
                    doc.DocumentElement.SetAttribute("LastUpdate", DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture));

                    Directory.CreateDirectory(Log.LogDirectory);
                    // Save writes the whole merged document over the file.
                    doc.Save(LogPath);
                }
                catch (Exception ex)
                {
                    Log.Error.Write(ex);
                }
                finally
                {
                    // Runs on success, on failure and on the early return, so an entry is never
                    // written twice but is lost if the write failed.
                    _queue.Clear();
                }
            }
        }

        #endregion
        #region Read, Delete

        /// <summary>
        /// Loads the log file. False when there is no log, it can't be read or its content version is not this one's.
        /// </summary>
        public static bool LoadLog(out XmlDocument doc, out XmlNode schedulesNode, out int count, out DateTime lastUpdate, out Version contentVersion)
        {
            // The out values get defaults before any return. A false return after a successful
            // load can still leave doc and contentVersion filled.
            doc = null;
            schedulesNode = null;
            count = 0;
            lastUpdate = DateTime.MinValue;
            contentVersion = null;

            try
            {
                if (!File.Exists(LogPath)) { return false; }

                doc = new XmlDocument();
                doc.Load(LogPath);

                // A missing ContentVersion yields an empty string, which the Version constructor
                // rejects; the catch then makes the result false.
                contentVersion = new Version(doc.DocumentElement.GetAttribute("ContentVersion"));
                // Only Major is compared: version 1.3 loads, while 2.0 starts a new log.
                if (contentVersion.Major != LogContentVersion.Major)
                {
                    Log.Debug.Write("Schedule repair log content version {0} is not supported: a new log will be started", contentVersion);
                    return false;
                }

                // A missing or malformed LastUpdate throws and also makes the result false.
                lastUpdate = DateTime.ParseExact(doc.DocumentElement.GetAttribute("LastUpdate"), TimeFormat, CultureInfo.InvariantCulture);
                schedulesNode = doc.DocumentElement.SelectSingleNode("Schedules");
                // Counts every Entry child, including entries GetLogEntry cannot parse.
                count = schedulesNode.SelectNodes("Entry").Count;
                return true;
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
            return false;
        }

        /// <summary> Reads an entry node of the log; null for other nodes </summary>
        public static Entry GetLogEntry(XmlNode node)
        {
            XmlElement element = node as XmlElement;
            // Whitespace, comments and elements other than Entry return null without logging.
            if (element == null || element.Name != "Entry") { return null; }

            try
            {
                Entry entry = new Entry();
                // Names must match the enum members exactly, since this Enum.Parse call is
                // case-sensitive. Any attribute that fails to parse makes the whole entry null
                // after the error is logged.
                entry.RepairType = (RepairType)Enum.Parse(typeof(RepairType), element.GetAttribute("RepairType"));
                entry.ScheduleId = XmlConvert.ToInt32(element.GetAttribute("ScheduleId"));
                entry.ScheduleType = (ScheduleRecordingType)Enum.Parse(typeof(ScheduleRecordingType), element.GetAttribute("ScheduleType"));
                entry.ChannelName = element.GetAttribute("ChannelName");
                entry.OldTitle = element.GetAttribute("OldTitle");
                entry.NewTitle = element.GetAttribute("NewTitle");
                entry.OldStartTime = DateTime.ParseExact(element.GetAttribute("OldStartTime"), TimeFormat, CultureInfo.InvariantCulture);
                entry.NewStartTime = DateTime.ParseExact(element.GetAttribute("NewStartTime"), TimeFormat, CultureInfo.InvariantCulture);
                entry.OldEndTime = DateTime.ParseExact(element.GetAttribute("OldEndTime"), TimeFormat, CultureInfo.InvariantCulture);
                entry.NewEndTime = DateTime.ParseExact(element.GetAttribute("NewEndTime"), TimeFormat, CultureInfo.InvariantCulture);
                entry.StartOffset = XmlConvert.ToInt32(element.GetAttribute("StartOffset"));
                entry.EndOffset = XmlConvert.ToInt32(element.GetAttribute("EndOffset"));
                entry.EntryDateTime = DateTime.ParseExact(element.GetAttribute("EntryDateTime"), TimeFormat, CultureInfo.InvariantCulture);
                return entry;
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
            return null;
        }

        public static void Delete()
        {
            try
            {
                // Locked on the queue so the file cannot be deleted while WriteQueueToFile is
                // saving. Queued entries stay and start a new file on the next write.
                lock (_queue)
                {
                    if (File.Exists(LogPath))
                    {
                        File.Delete(LogPath);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        public static DateTime LastWrite
        {
            // MinValue when no file exists, which is older than any real write time.
            get { return File.Exists(LogPath) ? File.GetLastWriteTime(LogPath) : DateTime.MinValue; }
        }

        private static string LogPath
        {
            get { return Path.Combine(Log.LogDirectory, LogFileName); }
        }

        #endregion
    }
}
