/// <summary>
/// The log monitor's name for the string table: the text is looked up by its key.
/// </summary>
internal static class DecryptableStringLiterals
{
    public static string GetStringAsBytes(string key, string text)
    {
        return PDFShared.HiddenStrings.GetValue(key);
    }
}
