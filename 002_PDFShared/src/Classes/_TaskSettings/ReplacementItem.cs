/*
 * Describes one text-replacement rule. SourceType selects how the replacement value is produced,
 * and only the properties for that source matter, while the rest keep their field defaults. Each
 * static Create method builds a ready item for one source type through an object initializer. The
 * initializer runs after the parameterless constructor, so every field it does not name keeps its
 * default.
 */
using System;
namespace PDFShared.Classes._TaskSettings
{
  public class ReplacementItem
  {
    int _ruleId;
    /// <summary>
    /// This field is not initialized, so an item built with new gets the enum's default value,
    /// while every Create factory defaults Scope to SingleOccurrence.
    /// </summary>
    ReplacementScope _scope;
    /// <summary>
    /// These nullable values stay null until they are set, and nothing checks that RandomNumberMin
    /// is at or below RandomNumberMax.
    /// </summary>
    int? _deleteAfterDays;
    int? _randomNumberMin;
    int? _randomNumberMax;
    bool _useUtc;
    string _dynamicQueryListName = string.Empty;
    string _randomListPath = string.Empty;
    /// <summary>
    /// FixedText is the default source, so an item made with new and given only FixedText already
    /// has the same SourceType as one built by CreateFixedText.
    /// </summary>
    ReplacementSourceType _sourceType = ReplacementSourceType.FixedText;
    int _sequentialStart = 1;
    int _sequentialIncrement = 1;
    string _sequentialFormat = "";
    /// <summary>
    /// Holds eight digits unless changed, which is the same default that CreateRandomNumber uses.
    /// </summary>
    int _randomNumberDigits = 8;
    /// <summary>
    /// This format applies only when the item is constructed directly. CreateDateTime defaults to
    /// "dd.MM.yyyy" instead, so the two paths give different formats unless a format is passed.
    /// </summary>
    string _dateTimeFormat = "ddMMyyHHmmss";
    string _fixedText = string.Empty;

    public ReplacementItem() { }

    /// <summary>
    /// Sets RuleId and leaves every other field at its declared default, including the FixedText
    /// source type.
    /// </summary>
    public ReplacementItem(int ruleId) { RuleId = ruleId; }

    public int RuleId
    {
      get { return _ruleId; }
      set { _ruleId = value; }
    }

    public ReplacementSourceType SourceType
    {
      get { return _sourceType; }
      set { _sourceType = value; }
    }

    public ReplacementScope Scope
    {
      get { return _scope; }
      set { _scope = value; }
    }

    public string DynamicQueryListName
    {
      get { return _dynamicQueryListName; }
      set { _dynamicQueryListName = value; }
    }

    public string RandomListPath
    {
      get { return _randomListPath; }
      set { _randomListPath = value; }
    }

    public int SequentialStart
    {
      get { return _sequentialStart; }
      set { _sequentialStart = value; }
    }
    public int SequentialIncrement
    {
      get { return _sequentialIncrement; }
      set { _sequentialIncrement = value; }
    }
    public int? DeleteAfterDays
    {
      get { return _deleteAfterDays; }
      set { _deleteAfterDays = value; }
    }
    public string SequentialFormat
    {
      get { return _sequentialFormat; }
      set { _sequentialFormat = value; }
    }

    public int RandomNumberDigits
    {
      get { return _randomNumberDigits; }
      set { _randomNumberDigits = value; }
    }
    public int? RandomNumberMin
    {
      get { return _randomNumberMin; }
      set { _randomNumberMin = value; }
    }
    public int? RandomNumberMax
    {
      get { return _randomNumberMax; }
      set { _randomNumberMax = value; }
    }

    public string DateTimeFormat
    {
      get { return _dateTimeFormat; }
      set { _dateTimeFormat = value; }
    }
    public bool UseUtc
    {
      get { return _useUtc; }
      set { _useUtc = value; }
    }

    public string FixedText
    {
      get { return _fixedText; }
      set { _fixedText = value; }
    }

    public static ReplacementItem CreateFixedText(int ruleId, string text, ReplacementScope scope = ReplacementScope.SingleOccurrence) =>
      new ReplacementItem {RuleId = ruleId, SourceType = ReplacementSourceType.FixedText, FixedText = text, Scope = scope};
    public static ReplacementItem CreateDateTime(int ruleId, string format = "dd.MM.yyyy", bool useUtc = false, ReplacementScope scope = ReplacementScope.SingleOccurrence) =>
      new ReplacementItem {RuleId = ruleId, SourceType = ReplacementSourceType.DateTime, DateTimeFormat = format, UseUtc = useUtc, Scope = scope};
    /// <summary>
    /// The defaults match the field defaults (start 1, increment 1, empty format).
    /// CreateSequential(5) therefore stores the same values as new ReplacementItem(5) except for
    /// SourceType and Scope.
    /// </summary>
    public static ReplacementItem CreateSequential(int ruleId, int start = 1, int increment = 1, string format = "", ReplacementScope scope = ReplacementScope.SingleOccurrence) =>
      new ReplacementItem {RuleId = ruleId, SourceType = ReplacementSourceType.Sequential, SequentialStart = start, SequentialIncrement = increment, SequentialFormat = format, Scope = scope};
    /// <summary>
    /// Min and max are passed through unchanged and may be null, and digits defaults to 8, the same
    /// as the field.
    /// </summary>
    public static ReplacementItem CreateRandomNumber(int ruleId, int digits = 8, int? min = null, int? max = null, ReplacementScope scope = ReplacementScope.SingleOccurrence) =>
      new ReplacementItem {RuleId = ruleId, SourceType = ReplacementSourceType.RandomNumber, RandomNumberDigits = digits, RandomNumberMin = min, RandomNumberMax = max, Scope = scope};
    public static ReplacementItem CreateCsvLookup(int ruleId, string listName, ReplacementScope scope = ReplacementScope.SingleOccurrence) =>
      new ReplacementItem {RuleId = ruleId, SourceType = ReplacementSourceType.CsvLookup, DynamicQueryListName = listName, Scope = scope};
    /// <summary>
    /// Stores only the list path, and nothing here checks that the path exists.
    /// </summary>
    public static ReplacementItem CreateRandomFromList(int ruleId, string listPath, ReplacementScope scope = ReplacementScope.SingleOccurrence) =>
      new ReplacementItem { RuleId = ruleId, SourceType = ReplacementSourceType.RandomFromList, RandomListPath = listPath, Scope = scope };
  }
}
