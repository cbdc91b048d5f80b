using Newtonsoft.Json;
using System;
using System.Globalization;
using static PDFShared.Classes.DateFilter;

namespace PDFShared.Classes
{
    /// <summary>
    /// Entscheidet, ob ein Datum gesucht werden soll und nach welchem Format
    /// </summary>
    /// 
    public class DateData
    {
        #region Fields
        bool _SearchForAnyDateFormat = false;
        bool _SearchForLocaleDateFormat = true;
        bool _SearchForCustomDateFormat = false;
        bool _SearchForMonthYearFormat = false;
        Guid _FormatListId = Guid.Empty;
        string _OutputFormat = string.Empty;
        /// <summary>
        /// This single-entry cache holds one source culture and its clone. It is replaced as a
        /// whole object, so a reader never sees a Source from one pair and a Formatting from
        /// another.
        /// </summary>
        static volatile FormattingCultureCache _FormattingCultureCache;
        #endregion //Fields

        #region Properties
        /// <summary>
        /// Schaltet die Datumssuche mit allen zur Verfügung stehenden Datums-Formaten ein
        /// </summary>
        public bool SearchForAnyDateFormat { get => _SearchForAnyDateFormat; set => _SearchForAnyDateFormat = value; }
        /// <summary>
        /// Schaltet die Datumssuche mit dem Systemformat ein
        /// </summary>
        public bool SearchForLocaleDateFormat { get => _SearchForLocaleDateFormat; set => _SearchForLocaleDateFormat = value; }
        /// <summary>
        /// Schaltet die Datumssuche einer Custom Formatliste ein
        /// </summary>
        public bool SearchForCustomDateFormat { get => _SearchForCustomDateFormat; set => _SearchForCustomDateFormat = value; }
        /// <summary>
        /// Schaltet die Datumssuche im Format Monat/Jahr ein
        /// </summary>
        public bool SearchForMonthYearFormat { get => _SearchForMonthYearFormat; set => _SearchForMonthYearFormat = value; }        
        /// <summary>
        /// ID of the DateFormatList
        /// </summary>
        public Guid FormatListId { get => _FormatListId; set => _FormatListId = value; }
        /// <summary>
        /// .NET-Datums-Formatierungsstring für die Datenbankausgabe (z.B. yyyy-MM-dd);
        /// leer bedeutet kulturspezifische Kurzform (Datum ohne Uhrzeit: yyyy-MM-dd, sonst G)
        /// </summary>
        public string OutputFormat { get => _OutputFormat; set => _OutputFormat = value; }
        #endregion //Properties

        #region Methods
        public DateData()
        {

        }

        public bool GetHasActiveSearch()
        {
            return SearchForAnyDateFormat || SearchForCustomDateFormat || SearchForLocaleDateFormat || SearchForMonthYearFormat;
        }

        /// <summary>
        /// Prüft ein .NET-Datums-Formatierungsstring; leer ist gültig (kulturspezifische Kurzform)
        /// </summary>
        public static bool IsValidOutputFormat(string format)
        {
            // Null or whitespace counts as valid, because GetFormattedValue then uses its default
            // output.
            if (string.IsNullOrWhiteSpace(format))
                return true;
            try
            {
                // A trial format of a fixed date throws FormatException for a format string that
                // cannot be used.
                new DateTime(2000, 1, 1).ToString(format, CultureInfo.CurrentCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Formatiert einen Datums-Wert für die Datenbankausgabe.
        /// Ohne output-Format wird ein Datum ohne Uhrzeit als yyyy-MM-dd ausgegeben, mit Uhrzeit als kulturspezifische Kurzform.
        /// Ungültige Format-Strings führen nicht zum Abbruch der Extraktion, sondern zur Standardausgabe.
        /// </summary>
        public static string GetFormattedValue(DateTime date, string outputFormat, CultureInfo culture)
        {
            // A value whose time is exactly midnight counts as date-only. For example, 2024-03-05
            // 00:00 gives "2024-03-05", while 2024-03-05 00:01 gives the culture's general form.
            string defaultValue = date == date.Date ? date.ToString("yyyy-MM-dd", culture) : date.ToString(culture);
            if (string.IsNullOrWhiteSpace(outputFormat))
                return defaultValue;
            try
            {
                // Only custom formats get the AM/PM-adjusted culture. The default output keeps the
                // given culture.
                return date.ToString(outputFormat, GetFormattingCulture(culture));
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Liefert eine Culture, deren AM/PM-Bezeichner AM/PM sind
        /// (Custom-Formate "tt"/"t" würden sonst für Formate wie "hh:mm tt" unter deutschen
        /// Systemeinstellungen andere Bezeichner liefern). Culture-Instanzen sollen nicht
        /// geändert werden und werden daher geklont.
        /// Cultures, welche bereits AM/PM als Bezeichner verwenden (z.B. Invariant
        /// oder en-US), werden unverändert zurückgegeben.
        /// </summary>
        public static CultureInfo GetFormattingCulture(CultureInfo culture)
        {
            // Null means the current culture, so the result is never null.
            if (culture == null)
                culture = CultureInfo.CurrentCulture;
            // Exact, case-sensitive designator match. A culture using "am"/"pm" is still cloned.
            if (culture.DateTimeFormat.AMDesignator == "AM" && culture.DateTimeFormat.PMDesignator == "PM")
                return culture;
            FormattingCultureCache cache = _FormattingCultureCache;
            // The cache is matched by reference, not by culture name. Each new CultureInfo
            // instance therefore evicts the single entry and gets a new clone.
            if (cache != null && ReferenceEquals(cache.Source, culture))
                return cache.Formatting;
            // The clone is writable even when the source is read-only, so the designators can be
            // set without touching the caller's culture.
            CultureInfo clone = (CultureInfo)culture.Clone();
            clone.DateTimeFormat.AMDesignator = "AM";
            clone.DateTimeFormat.PMDesignator = "PM";
            FormattingCultureCache newCache = new FormattingCultureCache();
            newCache.Source = culture;
            newCache.Formatting = clone;
            _FormattingCultureCache = newCache;
            return clone;
        }
        #endregion //Methods

        private sealed class FormattingCultureCache
        {
            public CultureInfo Source;
            public CultureInfo Formatting;
        }
    }
}
