// Holders of readable names that files of this part read and no file declares. Each value is the member's
// own name (as in HiddenStrings.ReadableNames.cs), unless the name is joined to a holder that exists.

internal static class Translation
{
    internal const string AppData = "AppData";
    internal const string Profiles = "Profiles";
    internal const string FailStringSuffix = "FailStringSuffix";
    internal const string MoveFileSettings = "MoveFileSettings";
}

// The page placeholders of an annotation text: the ones the barcode task replaces.
internal static class I
{
    internal const string CurrentPage = PDFShared.Classes.GlobalStrings.PlaceholderPageNumber;
    internal const string TotalPages = PDFShared.Classes.GlobalStrings.PlaceholderPageCount;
}
