// The search texts of the processing log (ProcessedItemSearchRecord: LogSearchText) and of the
// locked files (LockedFileInfo: EventLogUtil) are built with ExcelStrax's text helpers.
global using LogSearchText = PDFShared.ExcelStrax;
global using EventLogUtil = PDFShared.ExcelStrax;

using System;
using System.Globalization;
using System.Text;
using static PDFShared.Classes.ProcessedItem;

namespace PDFShared
{
    internal static partial class ExcelStrax
    {
        public static string CombineValues(string first, string second) => AddStrings(first, second);

        public static void AppendPart(StringBuilder builder, Func<string> valueGetter) => AppendIfPresent(builder, valueGetter);

        public static void AppendDate(StringBuilder builder, DateTime dateTime, CultureInfo culture, string format) => AppendDateTime(builder, dateTime, culture, format);

        /// <summary>
        /// The mode names how the date is shown, not a format; the culture's own format is used.
        /// </summary>
        public static void AppendLocalizedDateTime(StringBuilder builder, DateTime dateTime, CultureInfo culture, string mode) => AppendDateTime(builder, dateTime, culture, null);

        public static string GetProcessTypeText(ItemProcessType processType) => ProcessTypeText(processType);

        public static string NormalizeInternalWhitespace(string value) => CleanText(value);

        public static string NormalizeSearchText(string value) => CleanText(value);
    }
}
