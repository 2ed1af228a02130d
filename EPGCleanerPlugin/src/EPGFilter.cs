using System.Collections.Generic;

namespace EPGCleanerPlugin
{
    /// <summary> A title or description filter: a regex and its replacement, for all or the selected channels </summary>
    public class EPGFilter
    {
        public enum Type
        {
            Title,
            Description
        }

        /// <summary>
        /// Starts empty. The setter stores the given list itself, so the caller and the filter then
        /// share one list.
        /// </summary>
        private List<int> _channelIds = new List<int>();

        public bool Enabled { get; set; }
        public string RegexPattern { get; set; }
        public string ReplaceWith { get; set; }

        /// <summary> Title filters only: the matched text is moved to the description instead of being replaced </summary>
        public bool MoveToDescription { get; set; }
        /// <summary>
        /// When true, the filter applies to every channel whatever ChannelIds holds.
        /// </summary>
        public bool ApplyToAllChannels { get; set; }

        /// <summary> The pattern is not a valid regex: the filter is skipped </summary>
        public bool RegexError { get; set; }

        /// <summary> Ids of the channels the filter applies to </summary>
        public List<int> ChannelIds
        {
            get { return _channelIds; }
            set { _channelIds = value; }
        }
    }
}
