/*
 * Interfaces that let forms and editors exchange state, task settings, options and extraction
 * rules, plus the codes for profile warnings.
 */
using System;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

public interface IItemProcessor
{
    void Process();
    void Process(LogFilterItemEditor editor);
    void Apply(LogFilterItemEditor editor);
    void Reset(LogFilterItemEditor editor);
}

/// <summary>
/// GetState hides the member of the same name that IStateSource declares, giving callers the typed
/// TState.
/// </summary>
internal interface IStateProvider<TState> : IStateSource, IRefreshable
{
    new TState GetState();
}

internal interface ISequenceSource
{
    IStateSource GetNext();
}

public interface ITaskSettingsProvider
{
    void SetTaskSettings(Profile profile, TaskSettings.Types taskType, TaskSettings taskSettings);
    TaskSettings GetTaskSettings();
    bool IsEnabled(Profile profile);
    string Translate(string text);
}

public interface ICustomOptionsEditForm
{
    void Load(Options options);
    void Save(Options options);
    bool IsValid();
}

public interface IExtractionRuleStore
{
    void Add(DataExtractionRule dataExtractionRule);
    void Update(DataExtractionRule dataExtractionRule);
    bool Contains(DataExtractionRule dataExtractionRule);
    string Translate(string text);
    /// <summary>
    /// The change handler is read and replaced through a method pair rather than an event.
    /// </summary>
    EventHandler GetChanged();
    void SetChanged(EventHandler value);
}

/// <summary>
/// Each code has an explicit number, so the values stay the same even if members are reordered.
/// </summary>
public enum ProfileWarningCode
{
    FilterReferencesDeletedRule = 0,
    FilterReferencesSequentialNumber = 1,
    NoMonitoredFolder = 2,
    RulesWithoutExampleFiles = 3,
    DeleteBeforeTasks = 4,
    RecurringFilesAndOverwrite = 5,
    ReprocessAndOverwrite = 6,
    FileGroupOrphanedPlaceholders = 7,
    FolderMonitoredBySeveralProfiles = 8,
    NoActiveTask = 9,
    StopSuppressesProfiles = 10,
    EarlierStopProfiles = 11,
    FileGroupChain = 12,
    OcrTaskWithTextFilter = 13,
    OcrTaskWithExtractionFilter = 14,
    NetworkDriveNotVisibleToService = 15,
}
