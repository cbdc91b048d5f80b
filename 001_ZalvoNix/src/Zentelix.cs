// Readable string names that the replace-content editor reads through `using static ZalvoNix.Helpers.Zentelix`
// and no file declares. Each value is the member's own name (HiddenStrings.ReadableNames.cs does the same).

namespace ZalvoNix.Helpers
{
    internal static class Zentelix
    {
        internal static class strings
        {
            internal const string General_DynamicQueryList = "General_DynamicQueryList";
            internal const string General_ExtractionRules = "General_ExtractionRules";
            internal const string TaskTypes_ReplaceContent_DateTime = "TaskTypes_ReplaceContent_DateTime";
            internal const string TaskTypes_ReplaceContent_Digits = "TaskTypes_ReplaceContent_Digits";
            internal const string TaskTypes_ReplaceContent_DocLevelOnce = "TaskTypes_ReplaceContent_DocLevelOnce";
            internal const string TaskTypes_ReplaceContent_DocLevelRep = "TaskTypes_ReplaceContent_DocLevelRep";
            internal const string TaskTypes_ReplaceContent_ExampleFileMissing = "TaskTypes_ReplaceContent_ExampleFileMissing";
            internal const string TaskTypes_ReplaceContent_FixedText = "TaskTypes_ReplaceContent_FixedText";
            internal const string TaskTypes_ReplaceContent_NoReplacementItems = "TaskTypes_ReplaceContent_NoReplacementItems";
            internal const string TaskTypes_ReplaceContent_PageLevel = "TaskTypes_ReplaceContent_PageLevel";
            internal const string TaskTypes_ReplaceContent_RandomList = "TaskTypes_ReplaceContent_RandomList";
            internal const string TaskTypes_ReplaceContent_RandomNumber = "TaskTypes_ReplaceContent_RandomNumber";
            internal const string TaskTypes_ReplaceContent_Sequential = "TaskTypes_ReplaceContent_Sequential";
            internal const string msgBox_Information_Title = "msgBox_Information_Title";
        }
    }
}
