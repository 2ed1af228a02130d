/*
 * Saves the programs changed by a channel's EPG cleaning as one XML file per channel, and reads
 * such a file back into an EntryList. Write builds the document from a CleanedProgramList and
 * overwrites the channel's file. Load parses a file back using the same attribute names and the
 * same "s" time format, so the two methods must change together. DeleteLogForChannel, DeleteAll
 * and LastWrite work on the ch_*.log files in Log.LogDirectory, and GetLogPath builds each file's
 * path from the channel's display name. Write and the delete methods log their failures and
 * swallow them, while Load lets its exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using TvDatabase;
using EPGCleanerPlugin.Utils;

namespace EPGCleanerPlugin.Logging
{
    /// <summary>
    /// The cleaner log: one file per channel (ch_*.log in the plugin's log folder) holding the programs
    /// cleaned by the channel's last EPG import.
    /// </summary>
    public static class CleanerLog
    {
        /// <summary>
        /// Matches the names GetLogPath builds, so DeleteAll and LastWrite touch only channel logs
        /// and not error.log, debug.log or ScheduleRepairLog.xml, which live in the same folder.
        /// </summary>
        private const string FilePattern = "ch_*.log";
        /// <summary>
        /// The standard sortable format keeps whole seconds with no fraction and no time zone, so
        /// Load gets back local times with the milliseconds dropped.
        /// </summary>
        private const string TimeFormat = "s";

        #region Log entries

        /// <summary> The cleaned programs of one channel </summary>
        public class EntryList : List<Entry>
        {
            public string ChannelName { get; set; }
            public int SortOrder { get; set; }
            /// <summary>
            /// Local time of the Write that produced the file, at whole seconds.
            /// </summary>
            public DateTime UpdateTime { get; set; }
        }

        /// <summary> One cleaned program </summary>
        public class Entry
        {
            public string OriginalTitle { get; set; }
            public string NewTitle { get; set; }
            public string OriginalDescription { get; set; }
            public string NewDescription { get; set; }
            public DateTime StartTime { get; set; }
            public DateTime EndTime { get; set; }
            /// <summary>
            /// Copied from the program's TitleChanged flag; the original and new values are stored
            /// whether or not the flag is set.
            /// </summary>
            public bool TitleChanged { get; set; }
            public bool DescriptionChanged { get; set; }
        }

        #endregion
        #region Write, Load, Delete

        /// <summary> Writes the channel's cleaned programs, replacing the channel's last log </summary>
        public static void Write(CleanedProgramList cleanedPrograms)
        {
            // With logging off nothing is written, and any earlier log of the channel stays as it
            // was.
            if (!Settings.LogEnabled) { return; }

            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("CleanerLog");
                root.SetAttribute("ChannelName", cleanedPrograms.Channel.DisplayName);
                // Written with the invariant culture so that XmlConvert.ToInt32 in Load can parse
                // it back.
                root.SetAttribute("SortOrder", cleanedPrograms.Channel.SortOrder.ToString(CultureInfo.InvariantCulture));
                root.SetAttribute("UpdateTime", DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture));
                doc.AppendChild(root);

                // Each cleaned program becomes one Program element. An empty list still produces a
                // file holding only the root, and that file replaces the previous log.
                foreach (TvGuideProgram tvgProgram in cleanedPrograms)
                {
                    XmlElement program = doc.CreateElement("Program");
                    program.SetAttribute("StartTime", tvgProgram.StartTime.ToString(TimeFormat, CultureInfo.InvariantCulture));
                    program.SetAttribute("EndTime", tvgProgram.EndTime.ToString(TimeFormat, CultureInfo.InvariantCulture));
                    program.SetAttribute("TitleChanged", XmlConvert.ToString(tvgProgram.TitleChanged));
                    program.SetAttribute("DescriptionChanged", XmlConvert.ToString(tvgProgram.DescriptionChanged));
                    program.SetAttribute("OriginalTitle", tvgProgram.OriginalTitle);
                    program.SetAttribute("NewTitle", tvgProgram.Title);
                    program.SetAttribute("OriginalDescription", tvgProgram.OriginalDescription);
                    program.SetAttribute("NewDescription", tvgProgram.Description);
                    root.AppendChild(program);
                }

                // The plugin folder may not exist yet, and XmlWriter.Create does not create
                // missing folders.
                Directory.CreateDirectory(Log.LogDirectory);
                // Entitize writes line breaks inside attribute values as character references; raw
                // breaks would be turned into spaces by attribute value normalization when Load
                // reads the file.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.NewLineHandling = NewLineHandling.Entitize; // keep line breaks in descriptions
                // Opening the path for writing replaces any earlier file of the channel.
                using (XmlWriter writer = XmlWriter.Create(GetLogPath(cleanedPrograms.Channel), settings))
                {
                    doc.Save(writer);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged here and never reach the caller.
                Log.Error.Write(ex);
            }
        }

        /// <summary> Loads a channel's log file </summary>
        public static EntryList Load(string path)
        {
            // There is no exception handling here: a missing file, malformed XML or an unparsable
            // SortOrder or time throws to the caller.
            XmlDocument doc = new XmlDocument();
            doc.Load(path);

            XmlElement root = doc.DocumentElement;
            EntryList entries = new EntryList();
            entries.ChannelName = root.GetAttribute("ChannelName");
            // A missing SortOrder or UpdateTime throws, while a missing text attribute only comes
            // back as an empty string.
            entries.SortOrder = XmlConvert.ToInt32(root.GetAttribute("SortOrder"));
            entries.UpdateTime = DateTime.ParseExact(root.GetAttribute("UpdateTime"), TimeFormat, CultureInfo.InvariantCulture);

            // Matches Program elements at any depth and in document order, so the entries keep the
            // order Write used.
            foreach (XmlElement program in root.GetElementsByTagName("Program"))
            {
                Entry entry = new Entry();
                entry.StartTime = DateTime.ParseExact(program.GetAttribute("StartTime"), TimeFormat, CultureInfo.InvariantCulture);
                entry.EndTime = DateTime.ParseExact(program.GetAttribute("EndTime"), TimeFormat, CultureInfo.InvariantCulture);
                entry.TitleChanged = XmlConvert.ToBoolean(program.GetAttribute("TitleChanged"));
                entry.DescriptionChanged = XmlConvert.ToBoolean(program.GetAttribute("DescriptionChanged"));
                entry.OriginalTitle = program.GetAttribute("OriginalTitle");
                entry.NewTitle = program.GetAttribute("NewTitle");
                entry.OriginalDescription = program.GetAttribute("OriginalDescription");
                entry.NewDescription = program.GetAttribute("NewDescription");
                entries.Add(entry);
            }

            return entries;
        }

        public static void DeleteLogForChannel(Channel channel)
        {
            try
            {
                string path = GetLogPath(channel);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        /// <summary>
        /// Removes only files matching ch_*.log; the error, debug and schedule repair logs are left
        /// alone.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                if (!Directory.Exists(Log.LogDirectory)) { return; }

                foreach (string path in Directory.GetFiles(Log.LogDirectory, FilePattern))
                {
                    File.Delete(path);
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        /// <summary>
        /// Time of the last change to the channel logs: the latest file write, or the folder's
        /// time when a log was added or deleted later.
        /// </summary>
        public static DateTime LastWrite
        {
            get
            {
                // No folder means nothing was ever written; MinValue compares as older than any
                // real time.
                if (!Directory.Exists(Log.LogDirectory)) { return DateTime.MinValue; }

                // Adding or deleting a file changes the folder's time, which no remaining file's
                // write time would show, so starting here also catches deletions.
                DateTime lastWrite = Directory.GetLastWriteTime(Log.LogDirectory);
                foreach (string path in Directory.GetFiles(Log.LogDirectory, FilePattern))
                {
                    DateTime fileWrite = File.GetLastWriteTime(path);
                    if (fileWrite > lastWrite)
                    {
                        lastWrite = fileWrite;
                    }
                }
                return lastWrite;
            }
        }

        private static string GetLogPath(Channel channel)
        {
            // The name comes from the display name passed through ToSafeFileName, so Write and
            // DeleteLogForChannel reach the same file only while the channel's display name is
            // unchanged.
            return Path.Combine(Log.LogDirectory, string.Format("ch_{0}.log", channel.DisplayName.ToSafeFileName()));
        }

        #endregion
    }
}
