/*
 * Holds every plugin option in static fields that start at compile-time defaults, and moves them
 * to and from the TV server database through TvBusinessLayer settings whose tags all carry the
 * "EPGCleaner_" prefix. Load reads each value with typed readers that fall back to the default on
 * unparsable text. It also expands "all channels" flags into the current channel id list and then
 * rebuilds the title and description filter lists from indexed keys. Public property setters
 * record whether a value differs, so callers can check IsChanged. Save writes everything back,
 * deletes keys of filters that no longer exist, sets a "ReloadSettings" flag and clears IsChanged,
 * using the filter counts recorded by the last Load or Save to find stale keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

using TvDatabase;

namespace EPGCleanerPlugin
{
  public static class Settings
  {
    /// <summary>
    /// Not persisted and not tracked by IsChanged; it lasts only for the running process.
    /// </summary>
    private static bool _suppressMessages = false;
    /// <summary>
    /// Single business-layer instance shared by every reader and writer below.
    /// </summary>
    private static TvBusinessLayer layer = new TvBusinessLayer();
    /// <summary>
    /// Set by any property setter that receives a differing value, and cleared only when Save
    /// finishes without an exception escaping.
    /// </summary>
    private static bool _isChanged = false;

    #region Constants
    /// <summary>
    /// Public and fixed at compile time; Load and Save neither read nor write it.
    /// </summary>
    public const int UpperToTitleCaseMinLength = 5;

    private const bool DefaultUpperToTitleCase = true;
    private const bool DefaultUpperToTitleCaseAllChannels = true;
    private const bool DefaultFixShortDesc = true;
    private const string DefaultFixShortDescSeparator = " - ";
    private const bool DefaultFixShortDescAllChannels = true;
    private const bool DefaultSimpleFilter = false;
    private const bool DefaultFiltersMatchAll = false;
    private const bool DefaultRepairSchedules = true;
    private const int DefaultMaxScheduleRepairMins = 20;
    private const string DefaultTestTitleText = "Enter program title to test";
    private const string DefaultTestDescText = "Enter description text to test";
    private const bool DefaultChannelSelectorStorePosition = false;
    private const UI.ChannelSelector.SortBy DefaultChannelSelectorSortBy = UI.ChannelSelector.SortBy.Display;
    private const bool DefaultDebugMode = false;
    private const bool DefaultLogEnabled = true;
    private const int DefaultDebugLogKeepDays = 5;
    private const int DefaultErrorLogKeepDays = 5;
    private const int DefaultSchedLogKeepDays = 30;
    private const bool DefaultSchedLogShowAll = true;
    private const bool DefaultCleanerLogShowDesc = true;
    private const bool DefaultCleanerLogGroupSortAscending = true;
    private const UI.ListViewCleanerLog.GroupSortBy DefaultCleanerLogGroupSortBy = UI.ListViewCleanerLog.GroupSortBy.DisplayOrder;
    #endregion      
    #region Private variables
    /// <summary>
    /// Lists are replaced wholesale by LoadFilters. The count fields below keep how many filters
    /// were last loaded or saved, which SaveFilters compares against to find orphaned database
    /// keys.
    /// </summary>
    private static List<EPGFilter> _titleFilters = new List<EPGFilter>();
    private static List<EPGFilter> _descFilters = new List<EPGFilter>();
    private static int _titleFilterCount = 0;
    private static int _descFilterCount = 0;

    private static bool _upperToTitleCase = DefaultUpperToTitleCase;
    private static List<string> _upperToTitleCaseIgnore = new List<string>();
    /// <summary>
    /// When the all-channels flag is on, Load and Save replace this with the full id list from
    /// ChannelManager, overwriting any individual selection held here.
    /// </summary>
    private static List<int> _upperToTitleCaseChannelIds = new List<int>();
    private static bool _upperToTitleCaseAllChannels = DefaultUpperToTitleCaseAllChannels;
   
    private static bool _fixShortDesc = DefaultFixShortDesc;
    private static string _fixShortDescSeparator = DefaultFixShortDescSeparator;
    private static List<int> _fixShortDescChannelIds = new List<int>();
    private static bool _fixShortDescAllChannels = DefaultFixShortDescAllChannels;

    private static bool _simpleFilter = DefaultSimpleFilter;
    private static bool _filtersMatchAll = DefaultFiltersMatchAll;

    private static bool _repairSchedules = DefaultRepairSchedules;
    private static int _maxScheduleRepairMins = DefaultMaxScheduleRepairMins;

    private static string _testTitleText = DefaultTestTitleText;
    private static string _testDescText = DefaultTestDescText;

    /// <summary>
    /// Not read by Load or written by Save, so changes made through TrimChars last only until the
    /// process ends.
    /// </summary>
    private static char[] _trimChars = new char [] {' ', '-', ':'};

    private static bool _channelSelectorStorePosition = DefaultChannelSelectorStorePosition;
    /// <summary>
    /// Replaced in Load by the stored rectangle or by a 100,100,100,100 fallback.
    /// </summary>
    private static Rectangle _channelSelectorPosition = new Rectangle();
    private static UI.ChannelSelector.SortBy _channelSelectorSortBy = DefaultChannelSelectorSortBy;

    private static bool _debug = DefaultDebugMode;
    /// <summary>
    /// Also gates the Debug property getter.
    /// </summary>
    private static bool _logEnabled = DefaultLogEnabled; // global switch
    private static int _debugLogKeepDays = DefaultDebugLogKeepDays;
    private static int _errorLogKeepDays = DefaultErrorLogKeepDays;
    private static int _schedLogKeepDays = DefaultSchedLogKeepDays;
    private static bool _schedLogShowAll = DefaultSchedLogShowAll;

    private static bool _cleanerLogShowDesc = DefaultCleanerLogShowDesc;
    private static bool _cleanerLogGroupSortAscending = DefaultCleanerLogGroupSortAscending;
    private static UI.ListViewCleanerLog.GroupSortBy _cleanerLogGroupSortBy = DefaultCleanerLogGroupSortBy;
    #endregion      
    #region Public Functions
    /// <summary>
    /// Reads all settings in a fixed order inside one try block. If any read throws, the exception
    /// is logged and every field after that point keeps its previous value, including the filter
    /// lists loaded at the end.
    /// </summary>
    public static void Load()
    {
      try
      {
        _debug = GetBool("Debug", DefaultDebugMode);
        _logEnabled = GetBool("LogEnabled", DefaultLogEnabled);
        _debugLogKeepDays = GetInt("DebugLogKeepDays", DefaultDebugLogKeepDays);
        _errorLogKeepDays = GetInt("ErrorLogKeepDays", DefaultErrorLogKeepDays);
        _schedLogKeepDays = GetInt("SchedLogKeepDays", DefaultSchedLogKeepDays);
        _schedLogShowAll = GetBool("SchedLogShowAll", DefaultSchedLogShowAll);

        _cleanerLogShowDesc = GetBool("CleanerLogShowDesc", DefaultCleanerLogShowDesc);
        _cleanerLogGroupSortAscending = GetBool("CleanerLogSortAsc", DefaultCleanerLogGroupSortAscending);
        // Stored as the enum's integer. Enum.IsDefined rejects numbers outside the enum, so a
        // stored value such as 99 falls back to the default instead of becoming an undefined enum
        // value.
        int cleanerLogSortBy = GetInt("CleanerLogSortBy", (int)DefaultCleanerLogGroupSortBy); 
        _cleanerLogGroupSortBy = Enum.IsDefined(typeof(UI.ListViewCleanerLog.GroupSortBy), cleanerLogSortBy) ? 
          (UI.ListViewCleanerLog.GroupSortBy)cleanerLogSortBy : DefaultCleanerLogGroupSortBy;

        _upperToTitleCase = GetBool("UpperToTitleCase", DefaultUpperToTitleCase);
        _upperToTitleCaseAllChannels = GetBool("UpperToTitleCaseAllChannels", DefaultUpperToTitleCaseAllChannels);
        // With all channels selected, the stored id list is ignored and replaced by every current
        // channel id, so channels added later are included automatically.
        if (_upperToTitleCaseAllChannels)
        {
          _upperToTitleCaseChannelIds = ChannelManager.GetAllChannelIds();
        }
        else
        {
          _upperToTitleCaseChannelIds = new List<int>();
          char[] delimit = new char[1] { ',' };
          string channelIdStr = GetString("UpperToTitleCaseChannelIds", string.Empty);
          int cid;

          // Parses a comma list such as "3,7,x,3" into [3, 7]. Empty entries are dropped by the
          // split, "x" fails TryParse, and the repeated 3 is skipped by the Contains check, which
          // reads the same list just created through its property.
          foreach (string singleValue in channelIdStr.Split(delimit, StringSplitOptions.RemoveEmptyEntries))
          {
            if (Int32.TryParse(singleValue, out cid))
            {
              if (!UpperToTitleCaseChannelIds.Contains(cid))
                _upperToTitleCaseChannelIds.Add(cid);
            }
          }
        }
        // Ignore words are stored comma-joined; empty pieces from doubled or trailing commas are
        // dropped.
        _upperToTitleCaseIgnore = new List<string>(GetString("UpperToTitleCaseIgnore", 
          string.Empty).Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries));

        _fixShortDesc = GetBool("FixShortDesc", DefaultFixShortDesc);
        _fixShortDescAllChannels = GetBool("FixShortDescAllChannels", DefaultFixShortDescAllChannels);
        if (_fixShortDescAllChannels)
        {
          _fixShortDescChannelIds = ChannelManager.GetAllChannelIds();
        }
        else
        {
          _fixShortDescChannelIds = new List<int>();
          char[] delimit = new char[1] { ',' };
          string channelIdStr = GetString("FixShortDescChannelIds", string.Empty);
          int cid;

          foreach (string singleValue in channelIdStr.Split(delimit, StringSplitOptions.RemoveEmptyEntries))
          {
            if (Int32.TryParse(singleValue, out cid))
            {
              if (!FixShortDescChannelIds.Contains(cid))
                _fixShortDescChannelIds.Add(cid);
            }
          }
        }
        _fixShortDescSeparator = GetString("FixShortDescSeparator", DefaultFixShortDescSeparator);

        _simpleFilter = GetBool("SimpleFilter", DefaultSimpleFilter);
        _filtersMatchAll = GetBool("FiltersMatchAll", DefaultFiltersMatchAll);

        _repairSchedules = GetBool("RepairSchedules", DefaultRepairSchedules);
        _maxScheduleRepairMins = GetInt("MaxScheduleRepairMins", DefaultMaxScheduleRepairMins);

        _testTitleText = GetString("TestTitle", DefaultTestTitleText);
        _testDescText = GetString("TestDescription", DefaultTestDescText);

        _channelSelectorStorePosition = GetBool("ChSelectStorePos", DefaultChannelSelectorStorePosition);

        // Expects "left,top,width,height"; for example "10,20,300,400" yields
        // Rectangle(10,20,300,400). Anything other than exactly four integers, including the empty
        // default, yields 100,100,100,100.
        string[] chPos = GetString("ChSelectPosition", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        int r = 0, c = 0, w = 0, h = 0;

        if (chPos.Length == 4 && Int32.TryParse(chPos[0], out r) && Int32.TryParse(chPos[1], out c) && 
          Int32.TryParse(chPos[2], out w) && Int32.TryParse(chPos[3], out h))
          _channelSelectorPosition = new Rectangle(r, c, w, h);
        else
          _channelSelectorPosition = new Rectangle(100, 100, 100, 100);

        int channelSelectorSortBy = GetInt("ChSelectSortBy", (int)DefaultChannelSelectorSortBy); 
        _channelSelectorSortBy = Enum.IsDefined(typeof(UI.ChannelSelector.SortBy), channelSelectorSortBy) ? 
          (UI.ChannelSelector.SortBy)channelSelectorSortBy : DefaultChannelSelectorSortBy;

        // Filters are loaded last; each call also resets the recorded count that SaveFilters later
        // compares against.
        LoadFilters(EPGFilter.Type.Title);
        LoadFilters(EPGFilter.Type.Description);
      }
      catch (Exception ex)
      {
        Logging.Log.Error.Write(ex);
      }
    }
    /// <summary>
    /// Writes every field back under its prefixed tag. PersistSetting rethrows after logging, so a
    /// failure on any top-level value stops Save at that point, leaves later values unwritten and
    /// leaves IsChanged set.
    /// </summary>
    public static void Save()
    {
      try
      {
        // Reused for the three comma-joined lists below; setting Length to 0 empties it between
        // uses.
        StringBuilder sb = new StringBuilder();

        PersistSetting("Debug", _debug);
        PersistSetting("LogEnabled", _logEnabled);
        PersistSetting("DebugLogKeepDays", _debugLogKeepDays);
        PersistSetting("ErrorLogKeepDays", _errorLogKeepDays);
        PersistSetting("SchedLogKeepDays", _schedLogKeepDays);
        PersistSetting("SchedLogShowAll", _schedLogShowAll);

        PersistSetting("CleanerLogShowDesc", _cleanerLogShowDesc);
        PersistSetting("CleanerLogSortAsc", _cleanerLogGroupSortAscending);
        PersistSetting("CleanerLogSortBy", (int)_cleanerLogGroupSortBy);

        PersistSetting("UpperToTitleCase", _upperToTitleCase);
        // Commas inside a word are removed before joining, so the text splits back into the same
        // number of entries on Load; for example ["NEWS","A,B"] is saved as "NEWS,AB".
        for (int i = 0; i < _upperToTitleCaseIgnore.Count; i++)
        {
          sb.Append(_upperToTitleCaseIgnore[i].Replace(",", string.Empty));
          if (i < _upperToTitleCaseIgnore.Count - 1)
            sb.Append(',');
        }
        // Passed as an object, so the builder's ToString text is what gets stored.
        PersistSetting("UpperToTitleCaseIgnore", sb);
        PersistSetting("UpperToTitleCaseAllChannels", _upperToTitleCaseAllChannels);

        // Refreshes the in-memory list from ChannelManager before writing, so the saved ids match
        // the channels present at save time.
        if (_upperToTitleCaseAllChannels)
        {
          _upperToTitleCaseChannelIds = ChannelManager.GetAllChannelIds();
        }
        sb.Length = 0;
        for (int i = 0; i < _upperToTitleCaseChannelIds.Count; i++)
        {
          sb.Append(_upperToTitleCaseChannelIds[i]);
          if (i < _upperToTitleCaseChannelIds.Count - 1)
            sb.Append(',');
        }
        PersistSetting("UpperToTitleCaseChannelIds", sb);

        PersistSetting("FixShortDesc", _fixShortDesc);
        PersistSetting("FixShortDescSeparator", _fixShortDescSeparator);
        PersistSetting("FixShortDescAllChannels", _fixShortDescAllChannels);

        if (_fixShortDescAllChannels)
        {
          _fixShortDescChannelIds = ChannelManager.GetAllChannelIds();
        }
        sb.Length = 0;
        for (int i = 0; i < _fixShortDescChannelIds.Count; i++)
        {
          sb.Append(_fixShortDescChannelIds[i]);
          if (i < _fixShortDescChannelIds.Count - 1)
            sb.Append(',');
        }
        PersistSetting("FixShortDescChannelIds", sb);

        PersistSetting("SimpleFilter", _simpleFilter);
        PersistSetting("FiltersMatchAll", _filtersMatchAll);

        PersistSetting("RepairSchedules", _repairSchedules);
        PersistSetting("MaxScheduleRepairMins", _maxScheduleRepairMins);

        // An emptied test title or description is stored as the default prompt text rather than as
        // an empty value.
        PersistSetting("TestTitle", string.IsNullOrEmpty(_testTitleText) ? DefaultTestTitleText : _testTitleText);
        PersistSetting("TestDescription", string.IsNullOrEmpty(_testDescText) ? DefaultTestDescText : _testDescText);

        PersistSetting("ChSelectStorePos", _channelSelectorStorePosition);
        // Written in the same left,top,width,height order that Load parses.
        PersistSetting("ChSelectPosition", string.Format("{0},{1},{2},{3}", 
          _channelSelectorPosition.Left, _channelSelectorPosition.Top, _channelSelectorPosition.Width, _channelSelectorPosition.Height));
        PersistSetting("ChSelectSortBy", (int)_channelSelectorSortBy);

        SaveFilters(EPGFilter.Type.Title);
        SaveFilters(EPGFilter.Type.Description);

        // Written as "True" after all other values, so it is only reached when none of the
        // top-level writes threw.
        PersistSetting("ReloadSettings", true);

        // Failures of single filters inside SaveFilters are logged there and do not prevent
        // reaching this line.
        _isChanged = false;
      }
      catch (Exception ex)
      {
        Logging.Log.Error.Write(ex);
      }
    }
    #endregion
    #region Private Methods
    /// <summary>
    /// Rebuilds one filter list from keys shaped like "Filter_Title_03_Pattern": the enum name, a
    /// two-digit index and a field name. A filter whose keys fail to load is logged and left out,
    /// so the resulting list and the recorded count can be shorter than the stored count.
    /// </summary>
    private static void LoadFilters(EPGFilter.Type type)
    {
      // load filter count
      int filterCount = 0;

      try
      {
        // A missing or non-numeric count gives 0, which produces an empty list.
        filterCount = GetInt(string.Format("Filter_{0}_Count", type), 0); // load the number of filters
      }
      catch (Exception ex)
      {
        Logging.Log.Error.Write(ex, "Error loading {0} filter count", type);
      }

      // {1:00} pads the index to at least two digits, so index 3 becomes "03" and index 100 stays
      // "100".
      string fs = "Filter_{0}_{1:00}_{2}";
      List<EPGFilter> filters = new List<EPGFilter>(filterCount);

      // load filters
      for (int i = 0; i < filterCount; i++)
      {
        try
        {
          EPGFilter filter = new EPGFilter();

          filter.Enabled = GetBool(string.Format(fs, type, i, "Enabled"), true);
          filter.RegexPattern = GetString(string.Format(fs, type, i, "Pattern"), string.Empty);
          filter.ReplaceWith = GetString(string.Format(fs, type, i, "ReplaceWith"), string.Empty);
          filter.MoveToDescription = GetBool(string.Format(fs, type, i, "MoveToDesc"), false);
          filter.ApplyToAllChannels = GetBool(string.Format(fs, type, i, "ApplyToAll"), true);
          filter.RegexError = GetBool(string.Format(fs, type, i, "RegexError"), false);

          // As with the global options, an all-channels filter gets the full current id list
          // instead of its stored ids.
          if (filter.ApplyToAllChannels)
          {
            filter.ChannelIds = ChannelManager.GetAllChannelIds();
          }
          else
          {
            char[] delimit = new char[1] { ',' };
            string channelIdStr = GetString(string.Format(fs, type, i, "ChannelIds"), string.Empty);
            int cid;

            foreach (string singleValue in channelIdStr.Split(delimit, StringSplitOptions.RemoveEmptyEntries))
            {
              if (Int32.TryParse(singleValue, out cid))
              {
                if (!filter.ChannelIds.Contains(cid))
                  filter.ChannelIds.Add(cid);
              }
            }
          }

          filters.Add(filter);
        }
        catch (Exception ex)
        {
          Logging.Log.Error.Write(ex, "Error loading {0} filter[{1}]", type, i);
        }
      }

      // Replaces the list rather than merging, so any filters held in memory before the call are
      // discarded.
      if (type == EPGFilter.Type.Title)
      {
        _titleFilters = filters;
        _titleFilterCount = filters.Count; // used to clear orphaned filter settings
      }
      else if (type == EPGFilter.Type.Description)
      {
        _descFilters = filters;
        _descFilterCount = filters.Count;
      }
    }
    /// <summary>
    /// Writes the count, then each filter's seven keys by index, then deletes keys for the indexes
    /// between the new count and the count recorded at the last Load or Save. For example, if five
    /// title filters were loaded and three remain, the keys for 03 and 04 are removed. Errors on
    /// the count, a single filter or an orphan are logged and the method moves on.
    /// </summary>
    private static void SaveFilters(EPGFilter.Type type)
    {
      List<EPGFilter> filters = type == EPGFilter.Type.Title ? _titleFilters : _descFilters;
      int filterCount = type == EPGFilter.Type.Title ? _titleFilterCount : _descFilterCount;

      try
      {
        PersistSetting(string.Format("Filter_{0}_Count", type), filters.Count); // save the number of filters
      }
      catch (Exception ex)
      {
        Logging.Log.Error.Write(ex, "Error saving {0} filter count", type);
      }

      string fs = "Filter_{0}_{1:00}_{2}";
      StringBuilder channelIdStr = new StringBuilder();

      // save filters
      for (int i = 0; i < filters.Count; i++)
      {
        try
        {
          EPGFilter filter = filters[i];

          PersistSetting(string.Format(fs, type, i, "Enabled"), filter.Enabled);
          PersistSetting(string.Format(fs, type, i, "Pattern"), filter.RegexPattern);
          PersistSetting(string.Format(fs, type, i, "ReplaceWith"), filter.ReplaceWith);
          PersistSetting(string.Format(fs, type, i, "MoveToDesc"), filter.MoveToDescription);
          PersistSetting(string.Format(fs, type, i, "ApplyToAll"), filter.ApplyToAllChannels);
          PersistSetting(string.Format(fs, type, i, "RegexError"), filter.RegexError);

          // For all-channels filters the saved ids are the full current list, not the filter's own
          // ChannelIds.
          List<int> tmp = filter.ApplyToAllChannels ? ChannelManager.GetAllChannelIds() : filter.ChannelIds;
          channelIdStr.Length = 0;
          for (int j = 0; j < tmp.Count; j++)
          {
            channelIdStr.Append(tmp[j]);
            if (j < tmp.Count - 1)
              channelIdStr.Append(',');
          }
          PersistSetting(string.Format(fs, type, i, "ChannelIds"), channelIdStr); 
        }
        catch (Exception ex)
        {
          Logging.Log.Error.Write(ex, "Error saving {0} filter[{1}]", type, i);
        }
      }

      // remove remaining filter settings from database
      if (filterCount > filters.Count)
      {
        // Must name every field written in the loop above, or keys of removed filters stay in the
        // database.
        string[] filterKeys = new string[] {"Enabled", "Pattern", "ReplaceWith", "MoveToDesc", "ApplyToAll", "ChannelIds", "RegexError"};
        for (int i = filters.Count; i < filterCount; i++)
        {
          try
          {
            foreach (string filterKey in filterKeys)
            {
              Setting s = GetSetting(string.Format(fs, type, i, filterKey), string.Empty);
              s.Remove();
            }
          }
          catch (Exception ex)
          {
            Logging.Log.Error.Write(ex, "Error removing orphaned {0} filter[{1}]", type, i);
          }
        }
      }

      // the stored count is now the saved one
      if (type == EPGFilter.Type.Title)
        _titleFilterCount = filters.Count;
      else
        _descFilterCount = filters.Count;
    }

    /// <summary>
    /// Reads the prefixed setting, passing the default as its text, and returns the default again
    /// when the stored text is not a valid integer; for example "abc" gives defaultValue.
    /// </summary>
    private static int GetInt(string subTag, int defaultValue)
    {
      int intVal;

      if (Int32.TryParse(layer.GetSetting(string.Format("EPGCleaner_{0}", subTag), 
        defaultValue.ToString()).Value, out intVal))
      {
        return intVal;
      }

      return defaultValue;
    }
    /// <summary>
    /// Boolean.TryParse accepts "True" or "False" in any letter case, which matches the ToString
    /// text PersistSetting writes; any other text returns the default.
    /// </summary>
    private static bool GetBool(string subTag, bool defaultValue)
    {
      bool boolVal;
      if (Boolean.TryParse(layer.GetSetting(string.Format("EPGCleaner_{0}", subTag), 
        defaultValue.ToString()).Value, out boolVal))
      {
        return boolVal;
      }

      return defaultValue;
    }
    /// <summary>
    /// Returns the stored text unchanged, with no validation.
    /// </summary>
    private static string GetString(string subTag, string defaultValue)
    {
      return layer.GetSetting(string.Format("EPGCleaner_{0}", subTag), defaultValue).Value; 
    }
    private static Setting GetSetting(string subTag, string defaultValue)
    {
      return layer.GetSetting(string.Format("EPGCleaner_{0}", subTag), defaultValue);
    }

    /// <summary>
    /// Stores value.ToString() under the prefixed tag: ints as digits and bools as "True"/"False".
    /// Callers cast enums to int so they are stored as numbers that Load can check with
    /// Enum.IsDefined. Value is assigned again after the lookup so an existing entry is
    /// overwritten, and the exception is rethrown after logging so the caller's try decides whether
    /// to stop.
    /// </summary>
    private static void PersistSetting(string subTag, object value)
    {
      try
      {
        string tmp = value.ToString();
        Setting s = layer.GetSetting(string.Format("EPGCleaner_{0}", subTag), tmp);
        s.Value = tmp;
        s.Persist();
      }
      catch (Exception ex)
      {
        Logging.Log.Error.Write(ex, "Params - Setting: 'EPGCleaner_{0}' Value: {1}", subTag, value);
        throw;
      }
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// True after any setter received a differing value since the last successful Save. Load does
    /// not reset it, and setting a value back to its original does not clear it.
    /// </summary>
    public static bool IsChanged
    {
      get { return _isChanged; }
    }
    public static bool SuppressMessages
    {
      get { return _suppressMessages; }
      set { _suppressMessages = value; }
    }

    // general
    public static List<EPGFilter> TitleFilters
    {
      get { return _titleFilters; }
      // Lists are compared by reference, so adding to or removing from the returned list does not
      // set IsChanged; only assigning a different list object does.
      set { _isChanged |= (_titleFilters != value); _titleFilters = value; }
    }
    public static List<EPGFilter> DescriptionFilters
    {
      get { return _descFilters; }
      set { _isChanged |= (_descFilters != value); _descFilters = value; }
    }
    // upper to title case
    public static bool UpperToTitleCase
    {
      get { return _upperToTitleCase; }
      set { _isChanged |= (_upperToTitleCase != value); _upperToTitleCase = value; }
    }
    public static bool UpperToTitleCaseAllChannels
    {
      get { return _upperToTitleCaseAllChannels; }
      set { _isChanged |= (_upperToTitleCaseAllChannels != value); _upperToTitleCaseAllChannels = value; }
    }
    public static List<string> UpperToTitleCaseIgnoreList
    {
      get { return _upperToTitleCaseIgnore; }
      set { _isChanged |= (_upperToTitleCaseIgnore != value); _upperToTitleCaseIgnore = value; }
    }
    public static List<int> UpperToTitleCaseChannelIds
    {
      get { return _upperToTitleCaseChannelIds; }
      set { _isChanged |= (_upperToTitleCaseChannelIds != value); _upperToTitleCaseChannelIds = value; }
    }
    // corrects descriptions starting with the title on certain channels
    public static bool FixShortDesc
    {
      get { return _fixShortDesc; }
      set { _isChanged |= (_fixShortDesc != value); _fixShortDesc = value; }
    }
    public static bool FixShortDescAllChannels
    {
      get { return _fixShortDescAllChannels; }
      set { _isChanged |= (_fixShortDescAllChannels != value); _fixShortDescAllChannels = value; }
    }
    public static string FixShortDescSeparator
    {
      get { return _fixShortDescSeparator; }
      set { _isChanged |= (_fixShortDescSeparator != value); _fixShortDescSeparator = value; }
    }
    public static List<int> FixShortDescChannelIds
    {
      get { return _fixShortDescChannelIds; }
      set { _isChanged |= (_fixShortDescChannelIds != value); _fixShortDescChannelIds = value; }
    }

    public static bool SimpleFilter
    {
      get { return _simpleFilter; }
      set { _isChanged |= (_simpleFilter != value); _simpleFilter = value; }
    }
    public static bool FiltersMatchAll
    {
      get { return _filtersMatchAll; }
      set { _isChanged |= (_filtersMatchAll != value); _filtersMatchAll = value; }
    }

    public static bool RepairSchedules
    {
      get { return _repairSchedules; }
      set { _isChanged |= (_repairSchedules != value); _repairSchedules = value; }
    }
    public static int MaxScheduleRepairMins
    {
      get { return _maxScheduleRepairMins; }
      set { _isChanged |= (_maxScheduleRepairMins != value); _maxScheduleRepairMins = value; }
    }

    public static string TestTitle
    {
      get { return _testTitleText; }
      set { _isChanged |= (_testTitleText != value); _testTitleText = value; }
    }
    public static string TestDescription
    {
      get { return _testDescText; }
      set { _isChanged |= (_testDescText != value); _testDescText = value; }
    }

    public static char[] TrimChars
    {
      get { return _trimChars; }
      set { _isChanged |= (_trimChars != value); _trimChars = value; }
    }

    // channel selector
    public static bool ChannelSelectorStorePosition
    {
      get { return _channelSelectorStorePosition; }
      set { _isChanged |= (_channelSelectorStorePosition != value); _channelSelectorStorePosition = value; }
    }
    public static Rectangle ChannelSelectorPosition
    {
      get { return _channelSelectorPosition; }
      // Rectangle comparison is by value, so assigning an equal rectangle does not mark a change.
      set { _isChanged |= (_channelSelectorPosition != value); _channelSelectorPosition = value; }
    }
    public static UI.ChannelSelector.SortBy ChannelSelectorSortBy
    {
      get { return _channelSelectorSortBy; }
      set { _isChanged |= (_channelSelectorSortBy != value); _channelSelectorSortBy = value; }
    }

    // logging controls
    public static bool Debug
    {
      // True only when both the debug flag and the global log switch are on. Save persists the raw
      // debug flag, so switching logging off and on again keeps the debug choice.
      get { return _logEnabled && _debug; }
      set { _isChanged |= (_debug != value); _debug = value; }
    }
    public static bool LogEnabled
    {
      get { return _logEnabled; }
      set { _isChanged |= (_logEnabled != value); _logEnabled = value; }
    }
    public static int DebugLogKeepDays
    {
      get { return _debugLogKeepDays; }
      set { _isChanged |= (_debugLogKeepDays != value); _debugLogKeepDays = value; }
    }
    public static int ErrorLogKeepDays
    {
      get { return _errorLogKeepDays; }
      set { _isChanged |= (_errorLogKeepDays != value); _errorLogKeepDays = value; }
    }
    public static int SchedRepairLogKeepDays
    {
      get { return _schedLogKeepDays; }
      set { _isChanged |= (_schedLogKeepDays != value); _schedLogKeepDays = value; }
    }
    public static bool SchedRepairLogShowAll
    {
      get { return _schedLogShowAll; }
      set { _isChanged |= (_schedLogShowAll != value); _schedLogShowAll = value; }
    }

    // cleaner log GUI
    public static bool CleanerLogShowDescriptions
    {
      get { return _cleanerLogShowDesc; }
      set { _isChanged |= (_cleanerLogShowDesc != value); _cleanerLogShowDesc = value; }
    }
    public static bool CleanerLogGroupSortAscending
    {
      get { return _cleanerLogGroupSortAscending; }
      set { _isChanged |= (_cleanerLogGroupSortAscending != value); _cleanerLogGroupSortAscending = value; }
    }
    public static UI.ListViewCleanerLog.GroupSortBy CleanerLogGroupSortBy
    {
      get { return _cleanerLogGroupSortBy; }
      set { _isChanged |= (_cleanerLogGroupSortBy != value); _cleanerLogGroupSortBy = value; }
    }
    #endregion
  }
}
