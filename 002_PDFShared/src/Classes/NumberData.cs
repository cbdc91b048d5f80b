/*
 * Holds per-item number settings for output formatting and number search, plus one static helper
 * that turns a decimal into text. GetFormattedValue builds a custom format pattern from
 * DecimalSeparator, MinIntegerDigits, UseThousandsSeparator and DecimalPlaces and applies it with
 * a copy of the culture's number format; GetHasActiveSearch reports only the SearchNumber flag.
 */
using PDFShared.Classes._Data;
using System.Globalization;
using _Text = PDFShared;

namespace PDFShared.Classes
{
    public class NumberData
    {
        #region Einstellungen Formatierung

        private bool formatOutput;
        public bool FormatOutput
        {
            get { return formatOutput; }
            set { formatOutput = value; }
        }

        /// <summary>
        /// Defaults to two digits after the separator; GetFormattedValue treats zero or any
        /// negative value as no decimal part.
        /// </summary>
        private int decimalPlaces = 2;
        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        /// <summary>
        /// Zero by default; GetFormattedValue pads the integer part with zeros only when this is
        /// above one, so 0 and 1 behave the same.
        /// </summary>
        private int minIntegerDigits;
        public int MinIntegerDigits
        {
            get { return minIntegerDigits; }
            set { minIntegerDigits = value; }
        }

        private bool useThousandsSeparator;
        public bool UseThousandsSeparator
        {
            get { return useThousandsSeparator; }
            set { useThousandsSeparator = value; }
        }

        public enum DecimalSeparatorOptions
        {
            System,
            Comma,
            Dot
        }

        /// <summary>
        /// System keeps the culture's own separators, while Comma and Dot overwrite both separators
        /// with the same two shared strings in swapped roles.
        /// </summary>
        private DecimalSeparatorOptions decimalSeparator;
        public DecimalSeparatorOptions DecimalSeparator
        {
            get { return decimalSeparator; }
            set { decimalSeparator = value; }
        }

        #endregion


        #region Einstellungen Suche

        private bool searchNumber;
        public bool SearchNumber
        {
            get { return searchNumber; }
            set { searchNumber = value; }
        }

        public enum SearchModes
        {
            LocaleFormat,
            AnyFormat,
            Integer,
            // The main program's editors and menus list these names.
            Money, Individual, All
        }

        private SearchModes searchMode;
        public SearchModes SearchMode
        {
            get { return searchMode; }
            set { searchMode = value; }
        }


        private int integerDigits;
        public int IntegerDigits
        {
            get { return integerDigits; }
            set { integerDigits = value; }
        }

        private DataIndex occurrence = new DataIndex();
        public DataIndex Occurrence
        {
            get { return occurrence; }
            set { occurrence = value; }
        }

        public bool GetHasActiveSearch()
        {
            return SearchNumber;
        }

        #endregion


        #region statische Funktionen

        public static string GetFormattedValue(decimal value, NumberData settings, CultureInfo culture)
        {
            if (settings == null)
                return value.ToString(culture);

            // Cloning gives a writable copy, so the separator changes below never alter the
            // culture passed in.
            var numberFormatInfo = (NumberFormatInfo)culture.NumberFormat.Clone();
            switch (settings.DecimalSeparator)
            {
                case DecimalSeparatorOptions.Comma:
                    numberFormatInfo.NumberDecimalSeparator = _Text.SharedGlobalStrings.KommaLang;
                    numberFormatInfo.NumberGroupSeparator = _Text.SharedGlobalStrings.KommaKurz;
                    break;
                case DecimalSeparatorOptions.Dot:
                    numberFormatInfo.NumberDecimalSeparator = _Text.SharedGlobalStrings.KommaKurz;
                    numberFormatInfo.NumberGroupSeparator = _Text.SharedGlobalStrings.KommaLang;
                    break;
            }

            string integerPart;
            if (settings.MinIntegerDigits > 1)
            {
                // With MinIntegerDigits 4 and no thousands separator the pattern starts with four
                // zero placeholders, so 7 is printed as 0007 before any decimal part.
                integerPart = new string('0', settings.MinIntegerDigits);
                if (settings.UseThousandsSeparator)
                {
                    // The shared string goes in after the first zero only, so the pattern keeps
                    // all MinIntegerDigits placeholders.
                    integerPart = integerPart.Insert(1, _Text.SharedGlobalStrings.KommaLang);
                }
            }
            else
            {
                integerPart = settings.UseThousandsSeparator ? _Text.SharedGlobalStrings.NullKommaLang : _Text.SharedGlobalStrings.Nu0Nu0II;
            }

            // Example: three zeros and DecimalPlaces 2 give three zeros, the shared KommaKurz
            // string, then two zeros; with DecimalPlaces 0 nothing is appended.
            var formattedText = settings.DecimalPlaces > 0
                ? integerPart + _Text.SharedGlobalStrings.KommaKurz + new string('0', settings.DecimalPlaces)
                : integerPart;

            string text;
            try
            {
                text = value.ToString(formattedText, numberFormatInfo);
            }
            catch
            {
                // Any exception from applying the built pattern falls back to the culture's
                // default text instead of reaching the caller.
                text = value.ToString(culture);
            }

            return text;
        }

        #endregion
    }
}
