global using IOptionsPanel = OptionsControlBase;
global using IOptionsControl = OptionsControlBase;
global using IOptionsPage = OptionsControlBase;
global using ISaveable = OptionsControlBase;
global using IOptionsTabControl = OptionsControlBase;
using PDFShared.Classes._Options;

/// <summary>
/// A page of the options dialog: OptionsForm loads each page from an options object, asks it to
/// validate and lets it write its values back. The pages name this contract under several names.
/// </summary>
public interface OptionsControlBase
{
    void Load(Options options);
    void Save(Options options);
    bool IsValid();
}
