// Stand-in for the MediaPortal TV Server's EPG import (TvService), written from what EPG Cleaner reads of it; not a copy
// of the real product.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using TvDatabase;
using TvLibrary.Channels;
using TvLibrary.Epg;
using DbProgram = TvDatabase.Program;

namespace TvServerHost
{
    /// <summary>
    /// Reads the EPG file and stores its programs as the server does. The file's root element holds a Channel element
    /// (networkId, transportId, serviceId) a channel, with a Program element (start, end) a program, in start order,
    /// with a Text element (language, title, description, genre, starRating, classification, parentalRating) a language.
    /// </summary>
    internal static class EpgImport
    {
        /// <summary>The channels of the EPG file.</summary>
        internal static List<EpgChannel> Read(string epgPath)
        {
            List<EpgChannel> channels = new List<EpgChannel>();
            foreach (XElement channelElement in XDocument.Load(epgPath).Root.Elements("Channel"))
            {
                DVBBaseChannel tuning = new DVBBaseChannel();
                tuning.NetworkId = (int)channelElement.Attribute("networkId");
                tuning.TransportId = (int)channelElement.Attribute("transportId");
                tuning.ServiceId = (int)channelElement.Attribute("serviceId");
                EpgChannel epgChannel = new EpgChannel(tuning);
                foreach (XElement programElement in channelElement.Elements("Program"))
                {
                    EpgProgram program = new EpgProgram(XmlDatabase.ParseTime((string)programElement.Attribute("start")),
                                                        XmlDatabase.ParseTime((string)programElement.Attribute("end")));
                    foreach (XElement text in programElement.Elements("Text"))
                    {
                        program.Text.Add(new EpgLanguageText((string)text.Attribute("language") ?? "", (string)text.Attribute("title"),
                                                             (string)text.Attribute("description"), (string)text.Attribute("genre"),
                                                             (int?)text.Attribute("starRating") ?? 0, (string)text.Attribute("classification"),
                                                             (int?)text.Attribute("parentalRating") ?? -1));
                    }
                    epgChannel.Programs.Add(program);
                }
                channels.Add(epgChannel);
            }
            return channels;
        }

        /// <summary>
        /// Replaces the programs of the channel (found through its tuning detail) in the EPG's time span by the EPG's
        /// programs, titles and descriptions made with the epgTitleTemplate, epgDescriptionTemplate and epgLanguages settings;
        /// the channel's LastGrabTime becomes now.
        /// </summary>
        internal static void ImportPrograms(EpgChannel epgChannel)
        {
            TvBusinessLayer layer = new TvBusinessLayer();
            DVBBaseChannel tuning = (DVBBaseChannel)epgChannel.Channel;
            TuningDetail detail = layer.GetTuningDetail(tuning);
            if (detail == null || epgChannel.Programs.Count == 0)
            {
                Console.WriteLine("EPG import: no channel for networkid:0x{0:X} transportid:0x{1:X} serviceid:0x{2:X}, or no programs",
                                  tuning.NetworkId, tuning.TransportId, tuning.ServiceId);
                return;
            }
            Channel channel = detail.ReferencedChannel();
            string titleTemplate = layer.GetSetting("epgTitleTemplate", "%TITLE%").Value;
            string descriptionTemplate = layer.GetSetting("epgDescriptionTemplate", "%DESCRIPTION%").Value;
            string epgLanguages = layer.GetSetting("epgLanguages").Value;

            DateTime spanStart = epgChannel.Programs.Min(p => p.StartTime);
            DateTime spanEnd = epgChannel.Programs.Max(p => p.EndTime);
            foreach (DbProgram old in layer.GetPrograms(channel, spanStart))
            {
                if (old.StartTime < spanEnd)
                {
                    old.Remove();
                }
            }

            foreach (EpgProgram epgProgram in epgChannel.Programs)
            {
                EpgLanguageText text = GetLanguageText(epgProgram.Text, epgLanguages);
                string title = text == null ? "" : text.Title ?? "";
                string description = text == null ? "" : text.Description ?? "";
                string genre = text == null ? "" : text.Genre ?? "";
                int starRating = text == null ? 0 : text.StarRating;
                string classification = text == null ? "" : text.Classification ?? "";
                int parentalRating = text == null ? -1 : text.ParentalRating;

                NameValueCollection values = new NameValueCollection();
                values.Add("%TITLE%", title);
                values.Add("%DESCRIPTION%", description);
                values.Add("%GENRE%", genre);
                values.Add("%STARRATING%", starRating.ToString());
                values.Add("%STARRATING_STR%", GetStarRatingStr(starRating));
                values.Add("%CLASSIFICATION%", classification);
                values.Add("%PARENTALRATING%", parentalRating.ToString());
                values.Add("%NEWLINE%", Environment.NewLine);

                new DbProgram(channel.IdChannel, epgProgram.StartTime, epgProgram.EndTime, EvalTemplate(titleTemplate, values),
                              EvalTemplate(descriptionTemplate, values), genre, DbProgram.ProgramState.None, DateTime.MinValue,
                              "", "", "", "", starRating, classification, parentalRating).Persist();
            }
            channel.LastGrabTime = DateTime.Now;
            channel.Persist();
            Console.WriteLine("EPG import: {0} programs for channel {1}", epgChannel.Programs.Count, channel.DisplayName);
        }

        /// <summary>The text in the language "all" or the first one in epgLanguages (any, if that is empty); else the first.</summary>
        private static EpgLanguageText GetLanguageText(List<EpgLanguageText> texts, string epgLanguages)
        {
            foreach (EpgLanguageText text in texts)
            {
                if (text.Language.ToLowerInvariant() == "all" ||
                    epgLanguages.Length == 0 || epgLanguages.ToLowerInvariant().IndexOf(text.Language.ToLowerInvariant()) >= 0)
                {
                    return text;
                }
            }
            return texts.FirstOrDefault();
        }

        private static string GetStarRatingStr(int starRating)
        {
            string[] stars = { "", "*", "*+", "**", "**+", "***", "***+", "****" };
            return starRating >= 1 && starRating <= 7 ? stars[starRating] : "";
        }

        private static string EvalTemplate(string template, NameValueCollection values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                template = template.Replace(values.Keys[i], values[i]);
            }
            return template;
        }
    }
}
