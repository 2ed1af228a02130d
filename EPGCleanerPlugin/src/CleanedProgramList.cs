using System.Collections.Generic;
using TvDatabase;

namespace EPGCleanerPlugin
{
    /// <summary> Contains a list of cleaned Programs for export to a log file </summary>
    public class CleanedProgramList : List<TvGuideProgram>
    {
        private Channel _channel;

        /// <summary>
        /// Creates a List of Cleaned TvGuide Programs for the specified channel.
        /// </summary>
        public CleanedProgramList(Channel channel)
        {
            // Stored as given; null is not rejected.
            _channel = channel;
        }

        /// <summary>
        /// Read-only; fixed at construction, so each list belongs to exactly one channel.
        /// </summary>
        public Channel Channel
        {
            get { return _channel; }
        }
    }
}
