/*
 * Provides four static writers that share one lock. Error and Debug write their own files in the
 * plugin folder, while Info and Epg add prefixed lines to the server's tv.log and epg.log. Every
 * Write overload goes through WriteEntry. WriteEntry checks Enabled, builds the entry text, and
 * then, under _fileLock, creates the folder, purges old lines from the error or debug file at most
 * once a day per writer, and appends one time-stamped line. Purge relies on entries starting with
 * the TimeFormat stamp that WriteEntry writes, so the two must agree.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using MediaPortal.Configuration;

namespace EPGCleanerPlugin.Logging
{
    /// <summary>
    /// The plugin's logs: the debug and error logs in the plugin's folder under the server's log folder,
    /// and the info and epg lines added to the server's own logs.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// The subfolder is reached through LogDirectory, which CleanerLog and ScheduleLog use as
        /// well.
        /// </summary>
        private const string PluginLogFolder = "EPGCleaner";
        /// <summary>
        /// This stamp is 26 characters long, and Purge reads exactly that many leading characters
        /// of a line to find its time.
        /// </summary>
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss.ffffff";
        /// <summary>
        /// Shared by all writers and by Delete, so within this process a purge that rewrites a file
        /// never overlaps an append or a delete.
        /// </summary>
        private static readonly object _fileLock = new object();

        public static readonly LogWriter Error = new LogWriter(LogType.Error);
        public static readonly LogWriter Debug = new LogWriter(LogType.Debug);
        public static readonly LogWriter Info = new LogWriter(LogType.Info);
        public static readonly LogWriter Epg = new LogWriter(LogType.Epg);

        internal enum LogType
        {
            Error,
            Debug,
            Info,
            Epg
        }

        /// <summary> The plugin's folder under the server's log folder </summary>
        public static string LogDirectory
        {
            get { return Path.Combine(Config.GetFolder(Config.Dir.Log), PluginLogFolder); }
        }

        /// <summary> Writes the lines of one log file </summary>
        public class LogWriter
        {
            private readonly LogType _type;
            private string _purgedPath;
            private DateTime _purgedDate;

            internal LogWriter(LogType type)
            {
                _type = type;
            }

            #region Properties

            /// <summary> The debug log writes only in debug mode, the others always </summary>
            public bool Enabled
            {
                // Read on every write, so a change to Settings.Debug takes effect with the next
                // entry.
                get { return _type != LogType.Debug || Settings.Debug; }
            }

            public string LogPath
            {
                get
                {
                    switch (_type)
                    {
                        case LogType.Error:
                            return Path.Combine(LogDirectory, "error.log");
                        case LogType.Debug:
                            return Path.Combine(LogDirectory, "debug.log");
                        case LogType.Info:
                            return Path.Combine(Config.GetFolder(Config.Dir.Log), "tv.log");
                        // Covers Epg, the only type not listed above.
                        default:
                            return Path.Combine(Config.GetFolder(Config.Dir.Log), "epg.log");
                    }
                }
            }

            public DateTime LastWrite
            {
                get
                {
                    string path = LogPath;
                    // MinValue when the file is absent, which is older than any real write time.
                    return File.Exists(path) ? File.GetLastWriteTime(path) : DateTime.MinValue;
                }
            }

            #endregion
            #region Write, Delete

            public void Write(string text)
            {
                WriteEntry(null, text);
            }

            public void Write(string format, params object[] args)
            {
                WriteEntry(null, string.Format(format, args));
            }

            public void Write(Exception ex)
            {
                WriteEntry(ex, null);
            }

            public void Write(Exception ex, string format, params object[] args)
            {
                WriteEntry(ex, string.Format(format, args));
            }

            /// <summary>
            /// Holds the shared lock so that deletion cannot interleave with an append or a purge;
            /// a failure is reported through Error after the lock has been released.
            /// </summary>
            public void Delete()
            {
                try
                {
                    lock (_fileLock)
                    {
                        string path = LogPath;
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Error.Write(ex);
                }
            }

            /// <summary>
            /// Appends a time stamped entry. Exceptions and errors name the calling method, as
            /// "Exception in Class.Method():" followed by the text, the exception's message and stack.
            /// </summary>
            private void WriteEntry(Exception ex, string text)
            {
                // A disabled debug writer returns before any formatting, so CallingMethod's stack
                // walk is skipped as well.
                if (!Enabled) { return; }

                string entry = text;
                if (ex != null)
                {
                    // Example: Error.Write(ex, "id {0}", 5) called from CleanerLog.Load gives
                    // "Exception in CleanerLog.Load(): id 5", then a newline and ex.ToString(), so
                    // the entry spans several lines.
                    entry = string.Format("Exception in {0}(): {1}{2}", CallingMethod(), text == null ? string.Empty : text + Environment.NewLine, ex);
                }
                else if (_type == LogType.Error)
                {
                    // Error text without an exception still names its caller; Debug text is
                    // written unchanged.
                    entry = string.Format("Error in {0}(): {1}", CallingMethod(), text);
                }
                else if (_type == LogType.Info || _type == LogType.Epg)
                {
                    // Info and Epg go into the server's shared logs, so the prefix marks which
                    // lines come from the plugin.
                    entry = string.Format("EPG Cleaner: {0}", text);
                }

                lock (_fileLock)
                {
                    try
                    {
                        string path = LogPath;
                        // For Error and Debug this is the plugin folder; for Info and Epg it is
                        // the server's log folder.
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        // Only the plugin's own files are purged, once per writer per day, or
                        // again whenever LogPath changes. For example, the first error of a day
                        // purges error.log and then appends to it.
                        if ((_type == LogType.Error || _type == LogType.Debug) && (path != _purgedPath || _purgedDate != DateTime.Today))
                        {
                            Purge(path, _type == LogType.Error ? Settings.ErrorLogKeepDays : Settings.DebugLogKeepDays);
                            _purgedPath = path;
                            _purgedDate = DateTime.Today;
                        }
                        // Each entry starts with the stamp Purge looks for; the continuation lines
                        // of a multi-line exception entry carry no stamp.
                        File.AppendAllText(path, string.Format("{0} {1}{2}", DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture), entry, Environment.NewLine));
                    }
                    catch (Exception wex)
                    {
                        // Goes to Trace rather than to a LogWriter, so a failing log file cannot
                        // lead back into WriteEntry.
                        Trace.WriteLine(string.Format("EPG Cleaner: unable to write log {0}: {1}", _type, wex.Message));
                    }
                }
            }

            /// <summary> Removes the entries older than keepDays from the start of the log file </summary>
            private static void Purge(string path, int keepDays)
            {
                if (!File.Exists(path)) { return; }

                string[] lines = File.ReadAllLines(path);
                // With keepDays 7 and the time now 12:00, any line stamped before 12:00 seven days
                // earlier counts as old.
                DateTime cutoff = DateTime.Now.AddDays(-keepDays);
                DateTime stamp;
                // Starts past the end: if no line has a stamp at or after the cutoff, every line
                // is removed and an empty file is written.
                int keepFrom = lines.Length;
                for (int i = 0; i < lines.Length; i++)
                {
                    // The search stops at the first line with a stamp that is not older than the
                    // cutoff, and everything from there on is kept. Unstamped lines before that
                    // point, such as the stack of an older exception, are removed together with
                    // the old entries.
                    if (lines[i].Length >= TimeFormat.Length &&
                        DateTime.TryParseExact(lines[i].Substring(0, TimeFormat.Length), TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out stamp) &&
                        stamp >= cutoff)
                    {
                        keepFrom = i;
                        break;
                    }
                }

                // keepFrom 0 means the first line is already recent, so the file is not rewritten.
                if (keepFrom > 0)
                {
                    string[] kept = new string[lines.Length - keepFrom];
                    Array.Copy(lines, keepFrom, kept, 0, kept.Length);
                    File.WriteAllLines(path, kept);
                }
            }

            /// <summary> Returns "Class.Method" of the first caller outside the log writer </summary>
            private static string CallingMethod()
            {
                // Skipping one frame leaves out CallingMethod itself. The frames of WriteEntry and
                // the Write overloads belong to LogWriter and are passed over, so the first other
                // frame is the code that called the writer.
                foreach (StackFrame frame in new StackTrace(1, false).GetFrames())
                {
                    MethodBase method = frame.GetMethod();
                    if (method != null && method.DeclaringType != typeof(LogWriter))
                    {
                        return string.Format("{0}.{1}", method.DeclaringType.Name, method.Name);
                    }
                }
                // Reached when every frame belongs to LogWriter or has no method; the entry then
                // reads "in ()".
                return string.Empty;
            }

            #endregion
        }
    }
}
