// Holders of names that the task editors read and no file declares, in the form of Remaining.ReadableNames.cs:
// a readable name holds itself, a numbered or keyed (hidden) name is its token from PDFShared.HiddenStrings,
// and a role only a fixed form can fill (the member names a combo box binds to) holds that form.

// The remove-pages editor's texts; its combo boxes bind IdLabelPair's Label and Id.
internal static class Localization
{
    internal static class CommonStrings
    {
        internal const string Description = nameof(IdLabelPair<int, string>.Label);
        internal const string Value = nameof(IdLabelPair<int, string>.Id);
    }

    internal static class SharedStrings
    {
        internal const string Error = "Error";
    }

    internal static class VariableManagementStrings
    {
        internal const string AddCurrentPageNumberWithOffset = "AddCurrentPageNumberWithOffset";
    }
}

// The embed-attachments editor's combo box binds IdLabelPair's Label and Id.
internal static class TEXT
{
    internal static class Generic
    {
        internal const string Name = nameof(IdLabelPair<int, string>.Label);
        internal const string Value = nameof(IdLabelPair<int, string>.Id);
    }
}

internal static class TASKS_SETTINGS
{
    internal static class EmbedAttachments
    {
        internal const string NamingAttachment = "NamingAttachment";
    }
}

// The menu entries the dynamic-attachment editor hides from its placeholder menu.
internal sealed class SharedStrings
{
    internal static readonly SharedStrings Instance = new SharedStrings();

    internal string SourceFolder => nameof(SourceFolder);

    internal string Filename => nameof(Filename);
}

// Numbered resource strings of the sequential-counters dialog.
internal sealed class Global
{
    internal static readonly Global Instance = new Global();

    internal string GetResString(int id) => PDFShared.HiddenStrings.Token(id);
}

// Keyed resource strings of the template task editor.
internal static class LocalizationHelper
{
    internal static string GetBaseString(string key) => PDFShared.HiddenStrings.Token(key);
}

// The replacement preview's messages.
internal static class GlobalResources
{
    internal static class ArrangeResources
    {
        internal const string ListFileNotFoundYetUsedAtRuntime = "ListFileNotFoundYetUsedAtRuntime";
        internal const string ListFileIsEmptyUsedAtRuntime = "ListFileIsEmptyUsedAtRuntime";
        internal const string ListCouldNotBeReadUsedAtRuntime = "ListCouldNotBeReadUsedAtRuntime";
        internal const string CheckTheConfiguration = "CheckTheConfiguration";
        internal const string CanTBeRead = "CanTBeRead";
    }

    internal static class ErrorMessageResources
    {
        internal const string ErrorPrefix = "ErrorPrefix";
    }
}
