using System;
using ZalvoNix.Classes;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

public interface IToggleable
{
    void Reset();
    void SetEnabled(bool enabled);
}

internal interface IRefreshable
{
    void Refresh();
}

public interface IRuleCollection
{
    void AddRule(DataExtractionRule rule);
    bool ContainsRule(DataExtractionRule rule);
    string Translate(string text);
    /// <summary>
    /// The change handler is exposed as a get/set pair rather than as an event.
    /// </summary>
    EventHandler GetDataChangedHandler();
    void SetDataChangedHandler(EventHandler handler);
}

public interface ITextInput
{
    EventHandler GetChangedHandler();
    void SetChangedHandler(EventHandler handler);
    void SetText(string text);
    void SetEnabled(bool enabled);
}

internal interface IItemEnumerator
{
    bool MoveNext();
    object GetCurrent();
    void Reset();
}

public interface IRuleCommands
{
    void Remove();
    void Remove(FilterItemEditor editor);
    void Add(FilterItemEditor editor);
    void Update(FilterItemEditor editor);
}

public interface IProfileProvider
{
    Profile GetProfile();
}

public interface INamedItem
{
    string GetName();
    void SetEnabled(bool enabled);
}

internal interface IEnumeratorSource
{
    IItemEnumerator CreateEnumerator();
}

internal interface ILogFilter
{
    void AddFilter(LogFilterItem filter);
    void RemoveFilter(LogFilterItem filter);
}

/// <summary>
/// GetEnumerator gives a typed enumerator, while CreateEnumerator stays available for untyped
/// callers.
/// </summary>
internal interface IRuleEnumerable<T> : IEnumeratorSource
{
    IDataEnumerator<T> GetEnumerator();
}

public interface IOptionsCollection
{
    void Add(Options options);
    void Save(Options options);
    bool Validate();
}

internal interface IDataEnumerator<T> : IItemEnumerator, IRefreshable
{
    /// <summary>
    /// This hides the object-returning GetCurrent with a typed one, so implementers provide both.
    /// </summary>
    new T GetCurrent();
}

public interface IProfileCollection
{
    void Add(Profile profile);
    void Save(Profile profile);
    bool Contains(Profile profile);
    string Translate(string text);
}
