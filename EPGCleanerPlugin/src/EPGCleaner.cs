/*
 * Hooks the TV server's EPG import event and cleans the guide data for each imported channel that
 * is a TV channel visible in the guide. Each incoming EPG program is matched to a stored database
 * program by identical start and end time and a templated title, and each match becomes a
 * TvGuideProgram. Every match then passes through short-description fixing, regex title and
 * description filters and upper-case-to-title-case conversion, and changed programs are persisted.
 * Changed programs go on to schedule repair and the cleaner log. Start must run before events
 * arrive because it creates _layer and _schedRepair, and _isRunning tells the power scheduler not
 * to shut down mid-import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using TvDatabase;
using TvControl;
using TvEngine.Events;
using TvLibrary.Interfaces;
using TvLibrary.Epg;
using TvLibrary.Channels;
using TvEngine.PowerScheduler.Interfaces;
using EPGCleanerPlugin.Logging;
using EPGCleanerPlugin.Utils;

namespace EPGCleanerPlugin
{
    /// <summary> EPG Cleaner: A MediaPortal TvServer Plugin </summary>
    public class EPGCleaner : TvEngine.ITvServerPlugin, IStandbyHandler
    {
        #region Locals

        /// <summary>
        /// Reported through the Version property and written to the debug log at the start of every
        /// import.
        /// </summary>
        public static readonly Version  PluginVersion = Util.GetAssemblyVersion();
        private const string            PluginName = "EPG Cleaner";
        private const string            PluginAuthor = "exampleuser";
        private const bool              PluginMasterOnly = true;
        /// <summary>
        /// Titles shorter than this are left alone by both UpperToTitleCase overloads, so a
        /// 4-character upper case title such as "NEWS" is never converted.
        /// </summary>
        private const int               MinLength = 5;
        private IController             _controller;
        private TvBusinessLayer         _layer;
        private ScheduleRepair          _schedRepair;
        /// <summary>
        /// Refreshed from the database at the start of each PreProcessEpgData call and then read by
        /// GetMatchingEpgProgram for every candidate program of that import.
        /// </summary>
        private string                  _titleTemplate;
        private string                  _descriptionTemplate;
        /// <summary>
        /// Read by GetEPGLanguage as a case-insensitive substring list of preferred languages; when
        /// it is empty, the first language text of each program is accepted.
        /// </summary>
        private string                  _epgLanguages;
        /// <summary>
        /// Set only around the processing in EPGDataReceived and returned by DisAllowShutdown, so
        /// the power scheduler sees true only while a channel is being cleaned.
        /// </summary>
        private bool                    _isRunning;

        #endregion
        #region Plugin Start, Stop

        /// <summary>
        /// The business layer and ScheduleRepair are created before the event subscription, so the
        /// handler never runs without them. The display channel cache and the settings are loaded
        /// up front.
        /// </summary>
        public void Start(IController controller)
        { 
            _layer = new TvBusinessLayer();
            _controller = controller;
            _schedRepair = new ScheduleRepair(_controller);
            ChannelManager.LoadDisplayChannels();
            Settings.Load();

            Log.Debug.Write("Plugin: EPGCleaner Start");

            // subscribe to OnTvServerEvent so we can receive messages from TvService
            TvEngine.Events.ITvServerEvent events = GlobalServiceProvider.Instance.Get<TvEngine.Events.ITvServerEvent>();
            // Each ImportEpgPrograms event raised by the server for one channel now reaches
            // events_OnTvServerEvent.
            events.OnTvServerEvent += new TvServerEventHandler(events_OnTvServerEvent);

            // register with the power scheduler, which asks DisAllowShutdown before it shuts the server down
            if (GlobalServiceProvider.Instance.IsRegistered<IPowerScheduler>())
            {
                // Registering as an IStandbyHandler makes the power scheduler poll
                // DisAllowShutdown. When no power scheduler is registered, this step is skipped.
                GlobalServiceProvider.Instance.Get<IPowerScheduler>().Register(this);
            }
        }

        public void Stop()
        {
            Log.Debug.Write("Plugin: EPGCleaner Stop");

            // A new delegate built from the same instance and method compares equal to the one
            // added in Start, so the -= removes that earlier subscription.
            if(GlobalServiceProvider.Instance.IsRegistered<TvEngine.Events.ITvServerEvent>())
            {
                // OnTvServerEvent has been registered for this plugin instance so remove the handler
                GlobalServiceProvider.Instance.Get<TvEngine.Events.ITvServerEvent>().OnTvServerEvent -= new TvServerEventHandler(events_OnTvServerEvent);
            }

            if (GlobalServiceProvider.Instance.IsRegistered<IPowerScheduler>())
            {
                GlobalServiceProvider.Instance.Get<IPowerScheduler>().Unregister(this);
            }
        }

        #endregion
        #region Event Handler

        private void events_OnTvServerEvent(object sender, EventArgs eventArgs)
        {
            // The cast assumes the server always sends TvServerEventArgs. All event types other
            // than ImportEpgPrograms are ignored.
            TvServerEventArgs args = (TvServerEventArgs)eventArgs;
            if (args.EventType == TvServerEventType.ImportEpgPrograms)
            {
                EPGDataReceived(args.EpgChannel);
            }
        }

        #endregion
        #region Plugin Event Processing

        /// <summary> Retrieve and process Electronic Program Guide Data </summary>
        private void EPGDataReceived(EpgChannel epgChannel)
        {
            // Runs before the validity checks, so even an event that is rejected below still picks
            // up a pending settings reload.
            ReloadSettingsIfRequired();
            Log.Debug.Write("##################################################################");
            Log.Debug.Write("Received TvServerEvent.ImportEpgPrograms [Plugin version {0}]", PluginVersion);

            // check epg is valid
            if (epgChannel == null)
            {
                Log.Error.Write("TvServerEventArgs EpgChannel is null");
                return;
            }
            else if (epgChannel.Programs == null || epgChannel.Programs.Count == 0)
            {
                Log.Debug.Write("TvServerEventArgs EpgChannel.Programs is null or empty");
                return;
            }

            // GetChannel returns null when no channel is found or an error occurs. In that case
            // the event is dropped and the reason was already logged there.
            TvDatabase.Channel channel = GetChannel(epgChannel);

            if (channel != null)
            {
                // Uses the same criteria as ChannelManager's display channels. Radio channels and
                // channels hidden in the guide are never cleaned.
                if (channel.IsTv && channel.VisibleInGuide)
                {
                    // The finally block clears _isRunning even when preprocessing, filtering or
                    // repair throws, so shutdown is never blocked for good.
                    try
                    {
                        //Mark the plugin as being inside the EPGDataReceived function
                        //  This will prevent the server from shutting down while the EPG is still being processed.
                        _isRunning = true;
                        
                        List<TvGuideProgram> epgUpdatePrograms;
                        // Produces one TvGuideProgram for each stored program that has a matching
                        // EPG entry. Stored programs without a match are not touched by FilterEPG.
                        PreProcessEpgData(epgChannel.Programs, channel, out epgUpdatePrograms);
                        FilterEPG(epgUpdatePrograms, channel);

                        // If enabled, repair orphaned schedules and conflicts created by Split/Merge programs
                        if (Settings.RepairSchedules)
                        {
                            // Runs after FilterEPG has persisted the cleaned titles, so the repair
                            // works on the final program data.
                            _schedRepair.RepairSchedulesForChannel(channel);
                        }
                    }
                    finally
                    {
                        _isRunning = false;
                    }
                }
                else
                {
                    Log.Debug.Write("Retrieved channel: {0} (Not visible in TvGuide)", channel.DisplayName);
                }
            }
        }

        /// <summary>
        /// Maps the tuning data of the EPG channel to a database channel through its tuning detail.
        /// A channel that is not a DVBBaseChannel makes the cast throw, and the exception is caught
        /// and logged, so null comes back.
        /// </summary>
        private TvDatabase.Channel GetChannel(EpgChannel epgChannel)
        {
            TvDatabase.Channel channel = null;
            try
            {
                DVBBaseChannel tvChannel = ((DVBBaseChannel)epgChannel.Channel);
            
                TuningDetail tuningDetailSearch = _layer.GetTuningDetail(tvChannel);
                if (tuningDetailSearch != null)
                {
                    channel = tuningDetailSearch.ReferencedChannel();
                }

                if (channel == null)
                {
                    // The network, transport and service ids are logged in hex to help identify
                    // the channel that has no database entry.
                    Log.Error.Write("No channel found for networkid:0x{0:X} transportid:0x{1:X} serviceid:0x{2:X}", tvChannel.NetworkId, tvChannel.TransportId, tvChannel.ServiceId);
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
            return channel;
        }

        /// <summary>
        /// Reload settings from the database if the EPGCleaner_ReloadSettings setting is 'true'
        /// </summary>
        private void ReloadSettingsIfRequired()
        {
            // The flag is read up to 3 times with a 50 ms pause between tries. The loop stops
            // after the first read that does not throw, whatever the value was. For example,
            // failures on tries 1 and 2 are logged as debug messages, and a third failure is
            // logged as an error and then swallowed.
            int attempts = 3;
            for (int i = 0; i < attempts; i++)
            {
                try
                {
                    Setting reloadSettingSetting = _layer.GetSetting("EPGCleaner_ReloadSettings", false.ToString());
                    bool reloadSetting = false;
                    // A value that does not parse as a boolean is treated the same as false, and
                    // no reload happens.
                    if (bool.TryParse(reloadSettingSetting.Value, out reloadSetting))
                    {
                        if (reloadSetting)
                        {
                            Log.Debug.Write("Settings changed: Reloading settings from database.");
                            Settings.Load();
                            // The flag is reset and persisted right after loading, so later
                            // imports do not reload again until the flag is set to true once more.
                            reloadSettingSetting.Value = false.ToString();
                            reloadSettingSetting.Persist();
                        }
                    }
                    break;
                }
                catch (Exception ex)
                {
                    if (i < attempts - 1)
                    {
                        Log.Debug.Write("Error retrieving EPGCleaner_ReloadSettings value from database. Attempt {0} of {1}", i + 1, attempts);
                        Thread.Sleep(50);
                    }
                    else
                    {
                        Log.Error.Write(ex, "Error retrieving EPGCleaner_ReloadSettings value from database.");
                    }
                }
            }
        }

        private void PreProcessEpgData(List<EpgProgram> epgPrograms, TvDatabase.Channel channel, out List<TvGuideProgram> epgUpdatePrograms)
        {
            Log.Debug.Write("Processing EPG for channel: {0} ({1} Programs)", channel.DisplayName, epgPrograms.Count);
            // Stored programs are fetched using the start time of the first EPG program. The
            // caller has already made sure the list is not empty, so epgPrograms[0] exists.
            IList<Program> programsDB = _layer.GetPrograms(channel, epgPrograms[0].StartTime);
            // The capacity is the number of stored programs because at most one TvGuideProgram is
            // created for each of them.
            epgUpdatePrograms = new List<TvGuideProgram>(programsDB.Count);
            
            // read epg templates from database...
            try
            {
                // The defaults "%TITLE%" and "%DESCRIPTION%" make EvalTemplate return the raw EPG
                // title and description when no custom template is stored.
                _titleTemplate = _layer.GetSetting("epgTitleTemplate", "%TITLE%").Value;
                _descriptionTemplate = _layer.GetSetting("epgDescriptionTemplate", "%DESCRIPTION%").Value;
                _epgLanguages = _layer.GetSetting("epgLanguages").Value;
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex, "Error retrieving epg templates from database.");
            }


            try
            {
                string description;
                EpgProgram epgProgram;
                int resetDescriptionCount = 0;

                foreach (Program programDB in programsDB)
                {
                    // description comes back already passed through the description template, so
                    // it is the text a fresh import would store.
                    epgProgram = GetMatchingEpgProgram(programDB, epgPrograms, out description);

                    if (epgProgram != null)
                    {
                        // Counts the programs whose stored description differs from the templated
                        // EPG description. That templated text is what TvGuideProgram receives in
                        // place of the stored one.
                        if (description != programDB.Description)
                        { 
                            resetDescriptionCount++;
                        }
                        epgUpdatePrograms.Add(new TvGuideProgram(programDB, description));
                    }
                }

                if (resetDescriptionCount > 0)
                {
                    Log.Debug.Write("Reset description field for {0} programs", resetDescriptionCount);
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        /// <summary>
        /// The scan stops at the first EPG program that starts after the stored program, so it
        /// depends on epgPrograms being in ascending start order. A match needs equal start and end
        /// times plus a templated title equal to the stored title, ignoring case. For example, a
        /// stored "News" from 20:00 to 21:00 matches an EPG entry "NEWS" from 20:00 to 21:00. An
        /// entry with the right times but a different title is skipped and the scan continues.
        /// </summary>
        private EpgProgram GetMatchingEpgProgram(Program program, List<EpgProgram> epgPrograms, out string description)
        {
            description = null;

            try
            {
                foreach (EpgProgram epgProg in epgPrograms)
                {
                    if (epgProg.StartTime > program.StartTime)
                    {
                        break;
                    }

                    if (epgProg.StartTime == program.StartTime && epgProg.EndTime == program.EndTime)
                    {
                        // program match...
                        string title;
                        string genre;
                        string classification;
                        int starRating;
                        int parentalRating;

                        GetEPGLanguage(epgProg.Text, out title, out description,
                            out genre, out starRating, out classification, out parentalRating);

                        // use same method as MP to resolve custom title and description
                        NameValueCollection replacementValues = new NameValueCollection();
                        // EvalTemplate applies these keys one after another in the order they are
                        // added. If a value contains the text of a key added later, that text is
                        // also replaced.
                        replacementValues.Add("%TITLE%", title);
                        replacementValues.Add("%DESCRIPTION%", description);
                        replacementValues.Add("%GENRE%", genre);
                        replacementValues.Add("%STARRATING%", starRating.ToString());
                        replacementValues.Add("%STARRATING_STR%", GetStarRatingStr(starRating));
                        replacementValues.Add("%CLASSIFICATION%", classification);
                        replacementValues.Add("%PARENTALRATING%", parentalRating.ToString());
                        replacementValues.Add("%NEWLINE%", Environment.NewLine);

                        // The title is rebuilt with the same template the server uses, so the
                        // comparison with the stored title below works on like values.
                        title = EvalTemplate(_titleTemplate, replacementValues);
                        description = EvalTemplate(_descriptionTemplate, replacementValues);

                        // done
                        if (title.Equals(program.Title, StringComparison.OrdinalIgnoreCase))
                        {
                            return epgProg;
                        }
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
        /// Chooses the first language text whose language is "all" or is found, ignoring case, as a
        /// substring of _epgLanguages. Because the loop stops at the first hit, an "all" entry has
        /// no priority over an earlier matching language. When nothing qualifies, texts[0] is used.
        /// An empty list leaves the defaults in place: empty strings, star rating 0 and parental
        /// rating -1.
        /// </summary>
        private void GetEPGLanguage(IList<EpgLanguageText> texts, out string title, out string description, 
            out string genre, out int starRating, out string classification, out int parentalRating)
        {
            title = "";
            description = "";
            genre = "";
            starRating = 0;
            classification = "";
            parentalRating = -1;

            if (texts.Count > 0)
            {
                int index = -1;
                for (int i = 0; i < texts.Count; i++)
                {
                    if (texts[i].Language.ToLowerInvariant()== "all")
                    {
                        index = i;
                        break;
                    }

                    if (_epgLanguages.Length == 0 || _epgLanguages.ToLowerInvariant().IndexOf(texts[i].Language.ToLowerInvariant()) >= 0)
                    {
                        index = i;
                        break;
                    }
                }

                if (index != -1)
                {
                    title = texts[index].Title;
                    description = texts[index].Description;
                    genre = texts[index].Genre;
                    starRating = texts[index].StarRating;
                    classification = texts[index].Classification;
                    parentalRating = texts[index].ParentalRating;
                }
                else
                {
                    // use first language as default...
                    title = texts[0].Title;
                    description = texts[0].Description;
                    genre = texts[0].Genre;
                    starRating = texts[0].StarRating;
                    classification = texts[0].Classification;
                    parentalRating = texts[0].ParentalRating;
                }
            }

            // protect agains empty strings...
            if (title == null) title = "";
            // Null fields coming from the EPG source become empty strings, so the template
            // replacement and the title comparison never receive null.
            if (description == null) description = "";
            if (genre == null) genre = "";
            if (classification == null) classification = "";
        }

        /// <summary>
        /// Ratings 1 to 7 map to whole stars, with "+" for a half star: 3 gives "**" and 4 gives
        /// "**+". Any other value, including 0, gives an empty string.
        /// </summary>
        private string GetStarRatingStr(int starRating)
        {
            // parse starrating into readable format
            string starRatingStr = "";
            switch (starRating)
            {
                case 1:
                    starRatingStr = "*";
                    break;
                case 2:
                    starRatingStr = "*+";
                    break;
                case 3:
                    starRatingStr = "**";
                    break;
                case 4:
                    starRatingStr = "**+";
                    break;
                case 5:
                    starRatingStr = "***";
                    break;
                case 6:
                    starRatingStr = "***+";
                    break;
                case 7:
                    starRatingStr = "****";
                    break;
            }
            return starRatingStr;
        }

        /// <summary> Handles titleTemplate, descriptionTemplate and other defined variables. </summary>
        /// <param name="template"> The text with unprocessed variables </param>
        /// <param name="values"> Name value pair contains the variable key and the value to substitue it with </param>
        private string EvalTemplate(string template, NameValueCollection values)
        {
            // Each key is replaced with string.Replace, which is ordinal and case-sensitive. A
            // template that contains none of the keys comes back unchanged.
            for (int i = 0; i < values.Count; i++)
            {
               template = template.Replace(values.Keys[i],values[i]);
            }

            return template;
        }

        /// <summary>
        /// Each program goes through three steps in a fixed order: short-description fixing, then
        /// regex filters, then title case. Each step reads the Title and Description left by the
        /// step before it. A program is persisted only when it reports PersistRequired, and
        /// collected only when IsCleaned is set.
        /// </summary>
        private void FilterEPG(List<TvGuideProgram> tvgPrograms, TvDatabase.Channel channel)
        {
            try
            {
                Log.Epg.Write("Starting clean for channel: [{0}]", channel.DisplayName);
                Log.Info.Write("Starting clean for channel: [{0}]", channel.DisplayName);
                Log.Debug.Write("##################################################################");
                WriteFilterSettingsToDebugLog(channel);

                CleanedProgramList cleanedPrograms = new CleanedProgramList(channel);
                Stopwatch sw = Stopwatch.StartNew();
                
                foreach (TvGuideProgram tvgProgram in tvgPrograms)
                {
                    FixShortDescription(tvgProgram);
                    ProcessFilters(tvgProgram);
                    UpperToTitleCase(tvgProgram);
                    
                    if (tvgProgram.PersistRequired) { tvgProgram.Persist(); }
                    if (tvgProgram.IsCleaned) { cleanedPrograms.Add(tvgProgram); }
                }

                sw.Stop();
                
                Log.Epg.Write("-> {0} programs modified in {1} ms", cleanedPrograms.Count, sw.ElapsedMilliseconds);
                Log.Info.Write("-> {0} programs modified in {1} ms", cleanedPrograms.Count, sw.ElapsedMilliseconds);
                Log.Debug.Write(" --> {0} Programs modified for channel {1} [duration: {2}ms]", cleanedPrograms.Count, channel.DisplayName, sw.ElapsedMilliseconds);

                // When something changed, schedules for the changed programs are repaired and the
                // cleaner log is written. When nothing changed, the channel's old cleaner log is
                // deleted so it does not describe an earlier import.
                if (cleanedPrograms.Count > 0)
                {
                    Log.Debug.Write("--------------------------------------------------------------------------------------");
                    _schedRepair.RepairFilteredProgramSchedules(cleanedPrograms);
                    CleanerLog.Write(cleanedPrograms);
                }
                else
                {
                    CleanerLog.DeleteLogForChannel(channel);
                    Log.Debug.Write("--------------------------------------------------------------------------------------");
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        /// <summary>
        /// Works in two stages and changes only the description. Stage one strips the full title
        /// from the front of the description when the next character is not a space, an apostrophe
        /// or a lower case letter. Stage two looks for the first point where an upper case letter
        /// or digit runs straight into the text. It either removes that prefix, when the title
        /// starts with it, or inserts FixShortDescSeparator after it.
        /// </summary>
        private void FixShortDescription(TvGuideProgram tvgProgram)
        {
            try
            {
                if (!Settings.FixShortDesc) { return; }

                // Besides the global switch, the program's channel must be in
                // FixShortDescChannelIds unless the setting applies to all channels.
                if (!Settings.FixShortDescAllChannels && !Settings.FixShortDescChannelIds.Contains(tvgProgram.IdChannel))
                {
                    return;
                }

                //Remove title from description text if found at the beginning of description text
                string title = tvgProgram.Title;
                string desc = tvgProgram.Description;

                // Example: title "Doctor Who" and description "Doctor WhoThe Doctor lands". The
                // character after the title is 'T', which is not a space, apostrophe or lower case
                // letter, so the description becomes "The Doctor lands". At least two characters
                // must follow the title.
                if (desc.StartsWith(title, StringComparison.OrdinalIgnoreCase)  //Starts with title
                    && desc.Length > title.Length+1                             //Has content after title
                    && desc[title.Length] != ' '                                //Title followed by space
                    && desc[title.Length] != '\''                               //  or apostrophe
                    && !char.IsLower(desc[title.Length]))                       //    or lower case
                {
                    Log.Debug.Write("Removing title prefix from description text: [{0}]", title);
                    tvgProgram.SetCleanedDescription(desc.Substring(title.Length));
                    return;
                }

                //Check for partial title at the beginning of description text and remove if found
                //  first find the end of uppercase or alphanumeric string and all punctuaction: '!', '?', ':' and ')'
                //  "112th Edition" will be "112t"
                //  "BAFTA 2010: The British..." will be "BAFTA 2010:"
                //  "CITV!" will be "CITV!"

                bool inPunctuation = false;
                // Stopping at Length-3 keeps every lookahead up to desc[i+3] in range. A
                // description shorter than 4 characters is never scanned.
                for (int i = 0; i < desc.Length-3; i++)
                {
                    //Update inPunctuation flag
                    if (desc[i] == ' ' && desc[i + 1] == '#' && desc[i + 2] != ' ') { inPunctuation = true; }
                    // A " #" followed by a non-space character starts a tag. Characters are
                    // skipped until the next space, so no split point is ever found inside such a
                    // tag.
                    if (inPunctuation) 
                    {
                        if (desc[i + 1] == ' ') { inPunctuation = false; }
                        continue;
                    }

                    // An upper case letter two places ahead after "Mc" or "De" is treated as part
                    // of one name. i is moved forward so the 'c' or 'e' never counts as a word
                    // boundary.
                    if (   char.IsUpper(desc[i]) && char.IsUpper(desc[i+2])  //Two proper nouns with initial caps      - M and Cy,  D and E,  M and 'a', etc
                        && (desc[i] == 'M' && desc[i+1] == 'c'               //  Irish names: "McCullum"
                         || desc[i] == 'D' && desc[i+1] == 'e'))             //  French names: "D'Arcy"
                    {
                        i += 1;
                        continue;
                    }

                    // Same idea for "Mac" followed by an upper case letter: i skips to the 'c', so
                    // "MacD" is not split.
                    if (   char.IsUpper(desc[i]) && char.IsUpper(desc[i+3])  //Two proper nouns with initial caps      - "Mac", "MacC", etc. unusual, but possible
                        && (desc[i] == 'M' && desc[i+1] == 'a' &&  desc[i+2] == 'c'))
                    {
                        i += 2;
                        continue;
                    }

                    // Skips past the "3D" and "4WD" tokens so their digit-to-capital step is not
                    // taken as a title boundary.
                    if (desc[i] == '3' && desc[i+1] == 'D')                    //  3D (prevent partial split of "3D")
                    {
                        i += 1;
                        continue;
                    }

                    if (desc[i] == '4' && desc[i+1] == 'W' && desc[i+2] == 'D')//  4WD (prevent partial split of "4WD")
                    {
                        i += 2;
                        continue;

                    }

                    //A regular title starts with at least: uppercase / uppercase
                    //  But we need to consider what could proceed upper character
                    // any lowercase || any digit || '?' || ')' followed by upper case
                    // any lowercase || ')' followed by any digit or uppercase
                    if (((    char.IsLower(desc[i])             || char.IsDigit(desc[i]) || desc[i] == '?' || desc[i] == ')') 
                                                               && char.IsUpper(desc[i+1]))
                        || ((char.IsLower(desc[i])             || desc[i] == ')')
                                                &&  (char.IsDigit(desc[i+1]) || char.IsUpper(desc[i+1]))))
                    {
                        // Example: title "Top Gear Special" and description "Top GearJeremy tests
                        // a car". At i = 7, the lower case 'r' is followed by 'J', so
                        // possibleTitle is "Top Gear". Because the title starts with that text,
                        // the description becomes "Jeremy tests a car". With the title "Motoring",
                        // the separator would be inserted after "Top Gear" instead.
                        string possibleTitle = desc.Substring(0, i + 1);

                        // If at most one character would follow the prefix, the description is
                        // left unchanged. The scan ends at the first boundary either way.
                        if (desc.Length - possibleTitle.Length <= 1)
                        {
                            break;  // we don't want to write an empty string as the description.
                        }
                        else if (title.StartsWith(possibleTitle, StringComparison.OrdinalIgnoreCase))
                        {
                            Log.Debug.Write("Removing part title prefix from description text: [{0}]", desc.Substring(0, possibleTitle.Length));
                            tvgProgram.SetCleanedDescription(desc.Substring(possibleTitle.Length));
                        }
                        else
                        {
                            Log.Debug.Write("Prefix doesn't match title. Inserting defined separator: [{0}]", string.Format("{0}{1}", possibleTitle, Settings.FixShortDescSeparator));
                            tvgProgram.SetCleanedDescription(string.Format("{0}{1}{2}", possibleTitle, Settings.FixShortDescSeparator, desc.Substring(possibleTitle.Length)));
                        }
                        break;

                    }
                    //Else, probably not a title prefix, go to the next character
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }


        /// <summary>
        /// matchFilter is the most replacements each regex may make: int.MaxValue replaces every
        /// match, 1 only the first. Each filter runs on the output of the one before it and the
        /// result is trimmed. A filter whose pattern throws is logged and skipped without stopping
        /// the rest. Results are compared with the original texts, and an empty result is never
        /// applied.
        /// </summary>
        private void ProcessFilters(TvGuideProgram tvgProgram)
        {
            try
            {
                int matchFilter = Settings.FiltersMatchAll ? int.MaxValue : 1;
                string title = tvgProgram.Title;
                string description = tvgProgram.Description;
                string moveToDescriptionPrefix = string.Empty;

                //Desc before Title, because moving to Description could bring # characters that we will need to process
                foreach (EPGFilter epgf in Settings.DescriptionFilters)
                {
                    if (epgf.Enabled && !epgf.RegexError && !string.IsNullOrEmpty(epgf.RegexPattern))
                    {
                        if (epgf.ApplyToAllChannels || epgf.ChannelIds.Contains(tvgProgram.IdChannel))
                        {
                            try
                            {
                                // The Regex is built anew for each program and filter, so a
                                // pattern edited through a settings reload takes effect at the
                                // next import.
                                Regex rgx = new Regex(epgf.RegexPattern);
                                description = rgx.Replace(description, epgf.ReplaceWith, matchFilter).Trim();
                            }
                            catch (Exception ex)
                            {
                                Log.Error.Write(ex);
                            }
                        }
                    }
                }

                foreach (EPGFilter epgf in Settings.TitleFilters)
                {
                    if (epgf.Enabled && !epgf.RegexError && !string.IsNullOrEmpty(epgf.RegexPattern))
                    {
                        if (epgf.ApplyToAllChannels || epgf.ChannelIds.Contains(tvgProgram.IdChannel))
                        {
                            try
                            {
                                Regex rgx = new Regex(epgf.RegexPattern);
                                Match m = rgx.Match(title);
                                if (m.Success)
                                {
                                    string replaceWith = epgf.MoveToDescription ? string.Empty : epgf.ReplaceWith;
                                    
                                    if (epgf.MoveToDescription)
                                    {
                                        // Only the text of the first match is moved, trimmed of
                                        // TrimChars and followed by the separator. When matches
                                        // are removed from the title, all up to matchFilter go,
                                        // not just the first. Prefixes from several filters pile
                                        // up in filter order.
                                        moveToDescriptionPrefix = moveToDescriptionPrefix + m.Value.Trim(Settings.TrimChars) + Settings.FixShortDescSeparator;
                                    }

                                    title = rgx.Replace(title, replaceWith, matchFilter).Trim();
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Error.Write(ex);
                            }
                        }
                    }
                }


                if (title != tvgProgram.OriginalTitle && title.Length > 0)
                {
                    Log.Debug.Write("Program title changed from [{0}] to [{1}]", tvgProgram.OriginalTitle.Escape(), title.Escape());
                    tvgProgram.SetCleanedTitle(title);
                }

                // The moved title text is added after the description filters have run, so those
                // filters do not apply to it.
                description = moveToDescriptionPrefix + description;

                if (description != tvgProgram.OriginalDescription && description.Length > 0)
                {
                    Log.Debug.Write("Description changed from [{0}] to [{1}]", tvgProgram.OriginalDescription.Escape().Truncate(60), description.Escape().Truncate(60));
                    tvgProgram.SetCleanedDescription(description);
                }

            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        /// <summary>
        /// Wraps the static overload, adding the length check, the global switch and the
        /// per-channel check. A change is applied only when the converted title differs.
        /// </summary>
        private void UpperToTitleCase(TvGuideProgram tvgProgram)
        {
            try
            {
                if (tvgProgram.Title.Length < MinLength) { return; }
                if (!Settings.UpperToTitleCase) { return; }

                if (!Settings.UpperToTitleCaseAllChannels && !Settings.UpperToTitleCaseChannelIds.Contains(tvgProgram.IdChannel)) { return; }

                string title = UpperToTitleCase(tvgProgram.Title, Settings.UpperToTitleCaseIgnoreList);
                if (title != tvgProgram.Title)
                {
                    Log.Debug.Write("Upper case title changed from [{0}] to [{1}]", tvgProgram.Title, title);
                    tvgProgram.SetCleanedTitle(title);
                }
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        /// <summary>   Converts an upper case string to title case </summary>
        /// <param name="title">        String to convert </param>
        /// <param name="ignoreList">   Words that will not be changed, such as "BBC" or "US"; case insensitive </param>
        public static string UpperToTitleCase(string title, List<string> ignoreList)
        {
            // A title that is null, empty, shorter than MinLength, or has a null ignore list is
            // returned unchanged.
            if (string.IsNullOrEmpty(title) || ignoreList == null || title.Length < MinLength) { return title; }
            
            //Check first that there is no lower case character, nothing else to do if the title is already mixed case
            foreach (char c in title)
            {
                // A title with any lower case letter counts as mixed case and is returned as it
                // stands, so only fully upper case titles are converted.
                if (char.IsLetter(c) && char.IsLower(c)) { return title; }
            }

            try
            {
                StringBuilder sb = new StringBuilder(title.Length + 1); //Adding 1 since we append a space after every word to normalize the string
                // Splitting on spaces with empty entries removed squeezes runs of spaces into
                // single spaces in the result.
                string[] words = title.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string word in words)
                {
                    // Checks for initials:
                    // | L |. | B |. ...
                    bool block = true;
                    // A word counts as initials when every even position is a letter followed by
                    // punctuation, such as "L.A." or "L.B". A one-character word never enters the
                    // loop, so it is kept as it is.
                    for (int i = 0; i < word.Length - 1; i += 2)
                    {
                        if (!char.IsLetter(word[i]) || !char.IsPunctuation(word[i + 1]))
                        {
                            block = false;
                            break;
                        }
                    }

                    if (block)
                    {
                        sb.AppendFormat("{0} ", word);
                        continue; //nothing else to do...
                    }
                    else if (ignoreList.Contains(word.Trim(new char[] { '(', ')', '!', ':', ';', '.', ',', '-', '_', '#' })))
                    {
                        sb.AppendFormat("{0} ", word);
                        continue; //Keep original specialized word
                    }

                    // Position 0 is kept whatever it is, so "(THE" becomes "(the". Example:
                    // "DOCTOR WHO: L.A. STORY" becomes "Doctor Who: L.A. Story".
                    for (int i = 0; i < word.Length; i++)
                    {
                        if (i == 0 || !char.IsLetter(word[i]))
                        {
                            sb.Append(word[i]);     // Keep first letter or non-alphabetic character capitalized
                        }
                        else
                        {
                            sb.Append(char.ToLower(word[i]));   // Convert other characters to lower case
                        }
                    }
                    sb.Append(' '); // Normalize string by adding space after each word...
                }

                // ...and removing the final added space (otherwise "Hello World" becomes "Hello World ")
                title = sb.ToString(0, sb.Length - 1);
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }

            return title;
        }


        /// <summary>
        /// Lists the filters and options that apply to this channel, using the same checks as
        /// ProcessFilters, FixShortDescription and UpperToTitleCase. When debug logging is off, it
        /// returns at once.
        /// </summary>
        private void WriteFilterSettingsToDebugLog(TvDatabase.Channel channel)
        {
            try
            {
                if (!Log.Debug.Enabled) { return; }

                List<string> settingDescriptions = new List<string>();

                foreach (EPGFilter epgf in Settings.TitleFilters)
                {
                    if (epgf.Enabled && !epgf.RegexError && !string.IsNullOrEmpty(epgf.RegexPattern))
                    {
                        if (epgf.ApplyToAllChannels || epgf.ChannelIds.Contains(channel.IdChannel))
                        {
                            // Title filters that move text show "[move to description]" in place
                            // of their replacement text, since their ReplaceWith is not used.
                            settingDescriptions.Add(string.Format(" -> Regex = \"{0}\" Replace with = \"{1}\"", epgf.RegexPattern.Escape(), epgf.MoveToDescription ? "[move to description]" : epgf.ReplaceWith.Escape()));
                        }
                    }
                }
                Log.Debug.Write("Active Title Filters: ({0})", settingDescriptions.Count);
                foreach (string sd in settingDescriptions)
                {
                    Log.Debug.Write(sd);
                }
                settingDescriptions.Clear();

                foreach (EPGFilter epgf in Settings.DescriptionFilters)
                {
                    if (epgf.Enabled && !epgf.RegexError && !string.IsNullOrEmpty(epgf.RegexPattern))
                    {
                        if (epgf.ApplyToAllChannels || epgf.ChannelIds.Contains(channel.IdChannel))
                        {
                            settingDescriptions.Add(string.Format(" -> Regex = \"{0}\" Replace with = \"{1}\"", epgf.RegexPattern.Escape(), epgf.ReplaceWith.Escape()));
                        }
                    }
                }
                Log.Debug.Write("Active Description Filters: ({0})", settingDescriptions.Count);
                foreach (string sd in settingDescriptions)
                {
                    Log.Debug.Write(sd);
                }
                settingDescriptions.Clear();

                if (Settings.UpperToTitleCase)
                {
                    if (Settings.UpperToTitleCaseAllChannels || Settings.UpperToTitleCaseChannelIds.Contains(channel.IdChannel))
                    {
                        settingDescriptions.Add(" -> Change upper case titles to title case");
                    }
                }
                if (Settings.FixShortDesc)
                {
                    if (Settings.FixShortDescAllChannels || Settings.FixShortDescChannelIds.Contains(channel.IdChannel))
                    {
                        settingDescriptions.Add(" -> Remove or separate description prefix");
                    }
                }
                if (Settings.SimpleFilter)
                {
                    settingDescriptions.Add(" -> Use simple filters instead of regex");
                }
                if (Settings.FiltersMatchAll)
                {
                    settingDescriptions.Add(" -> Process all matches per filter");
                }
                if (Settings.RepairSchedules)
                {
                    settingDescriptions.Add(" -> Repair schedules");
                }
                Log.Debug.Write("Active Settings: ({0})", settingDescriptions.Count);
                foreach (string sd in settingDescriptions)
                {
                    Log.Debug.Write(sd);
                }
                settingDescriptions.Clear();
                Log.Debug.Write("--------------------------------------------------------------------------------------");
            }
            catch (Exception ex)
            {
                Log.Error.Write(ex);
            }
        }

        #endregion
       

        #region Properties - ITvServerPlugin Members

        public string Name
        {
            get { return PluginName; }
        }

        public string Version
        {
            get { return PluginVersion.ToString(); }
        }

        public string Author
        {
            get { return PluginAuthor; }
        }

        public bool MasterOnly
        {
            get { return PluginMasterOnly; }
        }

        public SetupTv.SectionSettings Setup
        {
            // A new setup section object is created each time the property is read.
            get { return new UI.EPGCleanerSetup(); }
        }

        public void UserShutdownNow()
        {
        }

        /// <summary>
        /// True only while EPGDataReceived is processing a channel, which keeps the power scheduler
        /// from putting the server in standby mid-import.
        /// </summary>
        public bool DisAllowShutdown
        {
            get { return _isRunning; }
        }

        public string HandlerName
        {
            // The standby handler registered with the power scheduler is identified by the plugin
            // name.
            get { return this.Name; }
        }

        #endregion
       
    }
}
