using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TvDatabase;
using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.Utils;

namespace EPGCleanerPlugin
{
    /// <summary> Provides channel access for the EPG Cleaner plugin </summary>
    class ChannelManager
    {
        /// <summary>
        /// Stored in filter settings as the value meaning every display channel.
        /// GetCsvDisplayNamesWithAllOrNone returns it only when every display channel is selected.
        /// </summary>
        public const string ALL = "ALL";
        /// <summary>
        /// Stored in filter settings as the value meaning no channel. An empty id list is always
        /// written as this.
        /// </summary>
        public const string NONE = "NONE";
        /// <summary>
        /// The same separator splits names in GetChannelIds and joins them in
        /// GetCsvDisplayNamesWithAllOrNone, so the two must always agree.
        /// </summary>
        public const string Separator = "; "; //NOTE: This is used as a filter separator, so you can't change it from "; " if you don't want to loose your config

        /// <summary>
        /// Cache of display channels. It is null until the first load and again after a failed
        /// load.
        /// </summary>
        private static List<Channel> _displayChannels;
        
        /// <summary>
        /// Returns a list of all channels that are active in tv mode, and visible in the guide.
        /// </summary>
        public static List<Channel> DisplayChannels
        {
            get
            {
                if (_displayChannels == null)
                {
                    LoadDisplayChannels();
                }
                return _displayChannels;
            }
        }

        /// <summary>
        /// Loads all channels that are active in tv mode, and visible in the guide.
        /// </summary>
        public static void LoadDisplayChannels()
        {
            _displayChannels = new List<Channel>();
            try
            {
                foreach (TvDatabase.Channel ch in Channel.ListAll())
                {
                    if (ch.IsTv && ch.VisibleInGuide)
                    {
                        _displayChannels.Add(ch);
                    }
                }
                // Sorted by guide SortOrder, so every id list and name string built from this
                // cache follows guide order.
                _displayChannels.Sort(delegate(TvDatabase.Channel ch1, TvDatabase.Channel ch2)
                {
                    return ch1.SortOrder.CompareTo(ch2.SortOrder);
                });
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
                _displayChannels = null; // loaded again when next asked for
            }
        }

        /// <summary> Returns a list of the ids of all display channels </summary>
        public static List<int> GetAllChannelIds()
        {
            return GetChannelIds(ALL);
        }

        /// <summary> Returns a list of channel ids from the supplied display names separated by ';' </summary>
        public static List<int> GetChannelIds(string displayNamesCsv)
        {
            List<int> channelIds = new List<int>();

            try
            {
                // A blank string and NONE both give an empty list.
                if (displayNamesCsv.IsNullEmptyOrSpace() || displayNamesCsv.Equals(NONE))
                {
                    return channelIds;
                }
                else if (displayNamesCsv.Equals(ALL))
                {
                    foreach (Channel ch in DisplayChannels)
                    {
                        if (!channelIds.Contains(ch.IdChannel))
                        {
                            channelIds.Add(ch.IdChannel);
                        }
                    }
                    return channelIds;
                }

                // Splits on the full "; " and drops empty entries, so "Alpha; ; Beta" gives Alpha
                // and Beta. Names must match exactly and case-sensitively. Names that are not
                // display channels are dropped, and ids come out in guide order rather than input
                // order.
                List<string> dispNames = new List<string>(displayNamesCsv.Split(new string[] { Separator }, StringSplitOptions.RemoveEmptyEntries));

                //DisplayChannels list retrieves only active tv mode channels that are visible in the guide, and is sorted.
                foreach (Channel ch in ChannelManager.DisplayChannels)
                {
                    if (dispNames.Contains(ch.DisplayName) && !channelIds.Contains(ch.IdChannel))
                    {
                        channelIds.Add(ch.IdChannel);
                    }
                }
            }
            catch (Exception ex)
            {
                // On error, the ids collected so far are returned.
                Log.Error.Write(ex);
            }

            return channelIds;
        }

        /// <summary> Returns a Semi Colon Separated string of Tv Channel Display Names for the suppied channel ids </summary>
        public static string GetCsvDisplayNamesWithAllOrNone(List<int> channelIds)
        {
            // An empty list gives NONE without touching the channel cache.
            if (channelIds.Count == 0)
            {
                return NONE;
            }

            try
            {
                int countFound = 0;
                bool isAll = true;
                StringBuilder sb = new StringBuilder();
                foreach (Channel ch in DisplayChannels)
                {
                    if (channelIds.Contains(ch.IdChannel))
                    {
                        sb.AppendFormat("{0}{1}", ch.DisplayName, Separator);
                        countFound++;
                    }
                    else
                    {
                        isAll = false;
                    }
                }

                // isAll holds only when every display channel's id was supplied. Supplied ids that
                // are not display channels are ignored.
                if (isAll)
                {
                    return ALL;
                }
                else if (countFound == 0)
                {
                    return NONE;
                }

                // Strips the trailing separator, so "Alpha; Beta; " becomes "Alpha; Beta".
                if (sb.Length >= Separator.Length)
                {
                    sb.Remove(sb.Length - Separator.Length, Separator.Length);
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
            return NONE;
        }


    }
}
