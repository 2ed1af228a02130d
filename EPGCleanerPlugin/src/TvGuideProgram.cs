using System;

using TvDatabase;

namespace EPGCleanerPlugin
{
  /// <summary>
  /// Wraps a database Program and keeps its title and descriptions as they were at construction, so
  /// later cleaning can be compared against them.
  /// </summary>
  public class TvGuideProgram
  {
    #region Fields
    private Program _program;

    private readonly string _originalTitle;
    private readonly string _originalDescription;
    private readonly string _databaseDescription;

    private bool _titleChanged;
    private bool _descriptionChanged;
    #endregion Fields

    #region Constructors
    public TvGuideProgram(Program dbProgram, string epgDescription)
    {
      _program = dbProgram;
      _originalTitle = dbProgram.Title;
      _originalDescription = epgDescription;
      _databaseDescription = dbProgram.Description;
      // The EPG description replaces the stored one at once. The stored text is kept so
      // PersistRequired can tell whether saving would change it.
      _program.Description = epgDescription;
    }
    #endregion Constructors

    #region Methods
    public void SetCleanedTitle(string cleanedTitle)
    {
      _titleChanged    = (cleanedTitle != _originalTitle);
      if (_titleChanged)
        _program.Title = cleanedTitle;
    }

    /// <summary>
    /// If the actual program description has changed then it's not necessarily the TV Guide Description. We
    /// may have filtered program metadata out of the TV Guide Description for this channel.
    /// </summary>
    /// <param name="cleanedDescription"></param>
    public void SetCleanedDescription(string cleanedDescription)
    {
      // The comparison is with the EPG description, not the database one. So DescriptionChanged
      // can be false while PersistRequired is true.
      _descriptionChanged = (cleanedDescription != _originalDescription);
      if (_descriptionChanged)
        _program.Description = cleanedDescription;
    }

    public void Persist()
    {
      // Saves whatever the Program now holds, including the EPG description set in the constructor
      // even when nothing was cleaned.
      _program.Persist();
    }
    #endregion Methods

    #region Properties
    public string Title
    {
      get { return _program.Title; }
    }
    public string Description
    {
      get { return _program.Description; }
    }
    public string OriginalTitle
    {
      get { return _originalTitle; }
    }
    public string OriginalDescription
    {
      get { return _originalDescription; }
    }
    public string DatabaseDescription
    {
      get { return _databaseDescription; }
    }

    public bool TitleChanged
    {
      get { return _titleChanged; }
    }
    public bool DescriptionChanged
    {
      get { return _descriptionChanged; }
    }
    public bool IsCleaned
    {
      get { return _titleChanged || _descriptionChanged; }
    }
    /// <summary>
    /// Return true is title has changed or the database description differs from the final cleaned description.
    /// </summary>
    public bool PersistRequired
    {
      // Example: database "A", EPG "B", cleaning leaves "B". Nothing is cleaned, but this is true
      // because "B" differs from the stored "A".
      get { return _titleChanged || _program.Description != _databaseDescription; }
    }

    // passthrough members
    public Program DBProgram
    {
      get { return _program; }
    }
    public DateTime StartTime
    {
      get { return _program.StartTime; }
    }
    public DateTime EndTime
    {
      get { return _program.EndTime; }
    }
    public int IdChannel
    {
      get { return _program.IdChannel; }
    }
    #endregion Properties
  }
}
