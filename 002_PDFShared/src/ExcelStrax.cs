using FlexCel.Render;
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using static PDFShared.Classes.ProcessedItem;
namespace PDFShared
{
    internal static partial class ExcelStrax
    {

        /// <summary>
        /// Returns an empty string for null or empty input, never null. The non-breaking space
        /// becomes a normal space before the second replacement.
        /// </summary>
        public static string CleanText(string value)
        {    //  Reinigt das string um nervige Steuerzeichen.
            if (!string.IsNullOrEmpty(value)) 
                return value.Replace('\x00A0', ' ').Replace(StringTable.Get(-839583162), StringTable.Get(-839583147));
            else
                return string.Empty;
         } // CleanText


        /// <summary>
        /// Null is treated as empty. If the two strings are equal ignoring case, the first is
        /// returned as is. Otherwise the non-empty strings are joined with a separator.
        /// </summary>
        public static string AddStrings(string first, string? second)    //  Verbinden Sie die 2 Strings   Addiert 2 strings unter Berücksichtigung von leeren Strings
        {
            if (first == null) first = String.Empty;
            if (second == null) second = String.Empty;
            if ((second!.Length == 0) || (String.Equals(first, second, StringComparison.OrdinalIgnoreCase)))
                return first;
            else if (first.Length == 0)
                return second;
            else
                return first + StringTable.Get(-839583147) + second;
        }   // AddStrings

        public static string CombinePath(string basePath, string relativePath)    //  Path.Combine mit Fehlerbehandlung
        {
            // If one side is missing, the other is returned unchanged, and null is never returned.
            // A rooted relativePath makes Path.Combine return relativePath alone.
            if (String.IsNullOrEmpty(basePath))
                return relativePath ?? string.Empty;
            if (String.IsNullOrEmpty(relativePath))
                return basePath;
            try
            {
                return System.IO.Path.Combine(basePath, relativePath);
            }
            catch
            {
                // Fallback when Path.Combine throws: trailing slashes are cut so that the joined
                // path has only one separator.
                return basePath.TrimEnd('\\', '/') + StringTable.Get(-839588739) + relativePath;
            }   // try-catch
        }   // CombinePath
        /// <summary>
        /// Any exception thrown by the getter is swallowed and leaves the builder unchanged. A
        /// newline is added only between entries, never at the start.
        /// </summary>
        public static void AppendIfPresent(StringBuilder builder, Func<string?> valueGetter)    //  Wert (falls vorhanden) an Sb anfügen
        {
            try
            {
                string? value = valueGetter();
                if (!string.IsNullOrEmpty(value))
                {
                    if (builder.Length > 0)
                        builder.Append('\n');
                    builder.Append(value);
                }
            }
            catch { }
        } // AppendIfPresent



        public static void AppendDateTime(StringBuilder builder, DateTime dateTime, CultureInfo? culture, string? format)    //  Wert (falls belegt) in den StringBuilder schreiben.    DateTime
        {
            // MinValue counts as "not set", so nothing is written, not even a newline.
            if (dateTime == DateTime.MinValue)
                return;
            if (builder.Length > 0)
                builder.Append('\n');
            try
            {
                // A null culture formats with the current culture. If formatting fails, the
                // culture part is skipped, but the invariant-culture part below is still written.
                builder.Append(format == null ? dateTime.ToString(culture!) : dateTime.ToString(format, culture!));
                builder.Append(' ');
            }
            catch { } //  Um sicherzustellen dass falsches Culture, etc. nicht in eine Exception ausartet.
            builder.Append(dateTime.ToString(StringTable.Get(-839586261), CultureInfo.InvariantCulture));
        }   // AppendDateTime

        public static string ProcessTypeText(ItemProcessType processType)    // ItemProcessType
        {
            switch (processType)  //  Hier behalten wir die Reihenfolge der Enum-Werte bei, damit wir selbst sehen dass wir die Werte ergänzen müssen wenn die ItemProcessType-Enum um Werte ergänzt wird
            {
                case ItemProcessType.Regular:
                    return PDFShared.SharedGlobalStrings.Regulär + StringTable.Get(-839596713);
                case ItemProcessType.Retry:
                    return PDFShared.SharedGlobalStrings.Wiederholt + StringTable.Get(-839596704);
                case ItemProcessType.Subsequent:
                    return PDFShared.SharedGlobalStrings.Nachgeholt + StringTable.Get(-839596781);
                case ItemProcessType.Postponed:
                    return PDFShared.SharedGlobalStrings.VerzoegerteVerarbeitung + StringTable.Get(-839596581);
                // Unknown enum values give an empty label instead of throwing.
                default: return string.Empty;
            }   //  switch
        }    // ProcessTypeText


    }   // class ExcelStrax

}   // ns
