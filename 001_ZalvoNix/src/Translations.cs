// Holder of the readable date-part names DateFormatEditor reads and no file declares. Each value is the
// member's own name (as in PDFShared's holders of readable names).
public static class Translations
{
    public const string Date = "Date";
    public const string NotFound = "NotFound";
    public const string Year = "Year";
    public const string Month = "Month";
    public const string Day = "Day";
    public const string Hour = "Hour";
    public const string Minute = "Minute";
    public const string Second = "Second";
    public const string Millisecond = "Millisecond";
    public const string WeekOfYear = "WeekOfYear";
    public const string DayOfWeek = "DayOfWeek";
    public const string DayOfYear = "DayOfYear";
    public const string DayOfMonth = "DayOfMonth";
}
