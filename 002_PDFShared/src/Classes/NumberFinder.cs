/*
 * Pulls one number out of free text according to a field's NumberData settings and turns it into a
 * normalized string. TryApplySearch is the entry point: it calls TryFindNumber, which uses
 * TryFindNumberLocation to build a regex for the search mode, collect every match and pick one by
 * occurrence. Integer hits are returned as found. Other hits are separator-normalized and parsed
 * as a decimal, then formatted back with AppData.OriginalCulture. The same culture is passed in
 * for the search, so in locale mode one culture governs both reading and writing.
 */
using PDFShared.Classes._Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    public static class NumberFinder
    {

        public static bool TryApplySearch(DataType dataType, ref string value, out string notFoundErrorMessage)
        {
            notFoundErrorMessage = string.Empty;

            // With no data type or no active number search, the value is left exactly as it came
            // in.
            if (dataType == null || !dataType.GetHasActiveSearchForNumbers())
            {
                return true;	//	Nothing to do
            }

            if (TryFindNumber(value, dataType.NumberData, AppData.OriginalCulture, out string normalizedNumber))
            {
                value = normalizedNumber;
                return true;
            }

            // A blank input is not an error: the value is cleared and the method succeeds.
            // Non-blank text without a number sets the message and returns false.
            if (!string.IsNullOrWhiteSpace(value))
            {
                notFoundErrorMessage = SharedGlobalStrings.KeineZahlImTextGefunden;
            }

            value = string.Empty;
            return string.IsNullOrEmpty(notFoundErrorMessage);
        }

        public static bool TryFindNumber(string text, NumberData settings, CultureInfo culture, out string value)
        {
            value = string.Empty;

            if (!TryFindNumberLocation(text, settings, culture, out string foundText, out int _))
            {
                return false;
            }

            // Integer hits hold only ASCII digits, so they need no parsing and keep any leading
            // zeros.
            if (settings.SearchMode == NumberData.SearchModes.Integer)
            {
                value = foundText;
                return true;
            }

            if (!TryNormalizeDecimal(foundText, settings.SearchMode, culture ?? CultureInfo.CurrentCulture, out decimal decimalValue))
            {
                return false;
            }

            // The decimal keeps the scale it was parsed with, so "1234.50" is written with two
            // fractional digits in this culture's decimal separator.
            value = decimalValue.ToString(AppData.OriginalCulture);
            return true;
        }

        public static bool TryFindNumberLocation(string text, NumberData settings, CultureInfo culture, out string foundText, out int charIndex)
        {
            foundText = string.Empty;
            charIndex = -1;

            if (string.IsNullOrWhiteSpace(text) || settings == null)
            {
                return false;
            }

            var matches = FindNumberMatches(text, settings, culture ?? CultureInfo.CurrentCulture);
            if (matches.Count == 0)
            {
                return false;
            }

            if (!TrySelectMatch(matches, settings.Occurrence, out var selectedMatch))
            {
                return false;
            }

            foundText = selectedMatch.Text;
            charIndex = selectedMatch.Index;
            return true;
        }

        private static bool TrySelectMatch(System.Collections.Generic.List<(string Text, int Index)> matches, DataIndex occurrence, out (string Text, int Index) selectedMatch)
        {
            selectedMatch = (string.Empty, -1);
            // Occurrence numbers below 1 count as 1. Begin counts from the first match, any other
            // relation from the last. With 5 matches and Number 2 counted from the end, index is 5
            // - 2 = 3, the second-to-last match. With Number 6 the index is -1 and selection
            // fails.
            int wantedOccurrence = System.Math.Max(1, occurrence?.Number ?? 1);
            int index = occurrence == null || occurrence.Relation == DataIndex.Relations.Begin
                ? wantedOccurrence - 1
                : matches.Count - wantedOccurrence;

            if (index < 0 || index >= matches.Count)
            {
                return false;
            }

            selectedMatch = matches[index];
            return true;
        }

        private static System.Collections.Generic.List<(string Text, int Index)> FindNumberMatches(string text, NumberData settings, CultureInfo culture)
        {
            var matches = new System.Collections.Generic.List<(string Text, int Index)>();
            Regex regex = BuildRegex(settings, culture);

            try
            {
                foreach (Match match in regex.Matches(text))
                {
                    matches.Add((match.Value, match.Index));
                    // The list is capped at 10000 matches, which bounds work on very long text.
                    if (matches.Count >= 10000)
                    {
                        break;
                    }
                }
            }
            catch (RegexMatchTimeoutException)
            {
                //	Keep the matches found before the timeout.
            }

            return matches;
        }

        private static Regex BuildRegex(NumberData settings, CultureInfo culture)
        {
            string pattern;

            switch (settings.SearchMode)
            {
                case NumberData.SearchModes.AnyFormat:
                    // Loose mode takes an optional sign, then a digit, optionally followed by up
                    // to 30 digits, apostrophes, dots, commas or spaces and a final digit. In
                    // "Total 1'234.50 CHF" it matches "1'234.50". The lookarounds reject digits
                    // that touch letters, as in "A123".
                    pattern = @"(?<![0-9A-Za-z])[+-]?(?:[0-9](?:[0-9' ’., ]{0,30}[0-9])?)(?![0-9A-Za-z])";
                    break;

                case NumberData.SearchModes.Integer:
                    // Integer mode allows no sign. With IntegerDigits 4, "2024" matches but
                    // "12345" does not, because the lookarounds forbid a longer digit run.
                    pattern = settings.IntegerDigits > 0
                        ? @"(?<![0-9A-Za-z])(?:[0-9]{" + settings.IntegerDigits + @"})(?![0-9A-Za-z])"
                        : @"(?<![0-9A-Za-z])[0-9]+(?![0-9A-Za-z])";
                    break;

                default:
                    string group = EscapeSeparator(culture.NumberFormat.NumberGroupSeparator);
                    string decimalSeparator = EscapeSeparator(culture.NumberFormat.NumberDecimalSeparator);
                    // Locale mode accepts either 1-3 digits followed by groups of exactly three
                    // digits, or an ungrouped digit run, each with an optional decimal part.
                    // Unlike [0-9] in the other modes, \d here also matches non-ASCII Unicode
                    // digits.
                    pattern = @"(?<![0-9A-Za-z])[+-]?(?:\d{1,3}(?:" + group + @"\d{3})*(?:" + decimalSeparator + @"\d+)?|\d+(?:" + decimalSeparator + @"\d+)?)(?![0-9A-Za-z])";
                    break;
            }

            // The two-second timeout makes a slow scan stop with RegexMatchTimeoutException, which
            // FindNumberMatches absorbs while keeping the partial results.
            return new Regex(pattern, RegexOptions.None, System.TimeSpan.FromSeconds(2));
        }

        private static string EscapeSeparator(string separator)
        {
            separator = separator ?? string.Empty;
            // An invariant comma or dot as separator becomes a class holding only that character,
            // so a culture whose separator is "." matches "." in the text.
            if (separator == NumberFormatInfo.InvariantInfo.NumberGroupSeparator || separator == NumberFormatInfo.InvariantInfo.NumberDecimalSeparator)
            {
                return @"[" + Regex.Escape(separator) + @"]";
            }
            // A separator starting with whitespace is accepted only as a plain space in the text.
            if (separator.Length > 0 && char.IsWhiteSpace(separator[0]))
            {
                return @"[ ]";
            }
            // Any other separator is matched literally as a whole string. A null separator becomes
            // an empty group.
            return @"(?:" + Regex.Escape(separator) + @")";
        }

        private static bool TryNormalizeDecimal(string value, NumberData.SearchModes mode, CultureInfo culture, out decimal result)
        {
            result = 0;
            string groupSeparator;
            string decimalSeparator;
            if (mode == NumberData.SearchModes.LocaleFormat)
            {
                groupSeparator = culture.NumberFormat.NumberGroupSeparator;
                decimalSeparator = culture.NumberFormat.NumberDecimalSeparator;
            }
            else if (!TryDetectLooseSeparators(value, out groupSeparator, out decimalSeparator))
            {
                return false;
            }

            string normalized = value;
            string groupParts = SeparatorPattern(groupSeparator);
            // Each character of the group string is removed separately, so the loose group "'’"
            // strips both apostrophe forms.
            for (int i = 0; i < groupParts.Length; i++)
            {
                normalized = normalized.Replace(groupParts[i].ToString(), string.Empty);
            }
            if (!string.IsNullOrEmpty(decimalSeparator))
            {
                // Replacing the decimal separator with "." lets the invariant-culture parse below
                // succeed. For example, "1'234,5" becomes "1234,5", then "1234.5", and parses to
                // 1234.5.
                normalized = normalized.Replace(decimalSeparator, ".");
            }

            // Only a decimal point and a leading sign are allowed, so any leftover separator
            // character makes the parse fail.
            return decimal.TryParse(normalized, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result);
        }

        private static string SeparatorPattern(string separator)
        {
            // This mirrors EscapeSeparator so that the characters removed match the class the
            // regex accepted; an invariant "," or "." maps to itself.
            if (separator == NumberFormatInfo.InvariantInfo.NumberGroupSeparator || separator == NumberFormatInfo.InvariantInfo.NumberDecimalSeparator)
            {
                return separator;
            }
            if (!string.IsNullOrEmpty(separator) && char.IsWhiteSpace(separator[0]))
            {
                return " ";
            }
            return separator ?? string.Empty;
        }

        private static bool TryDetectLooseSeparators(string text, out string groupSeparator, out string decimalSeparator)
        {
            groupSeparator = string.Empty;
            decimalSeparator = string.Empty;

            bool hasApostropheSeparator = text.IndexOfAny(new char[] { '\'', '’' }) >= 0;
            // The space check covers plain, no-break and narrow no-break spaces.
            bool hasSpaceSeparator = text.IndexOfAny(new char[] { ' ', (char)0x00A0, (char)0x202F }) >= 0;
            int lastDot = text.LastIndexOf('.');
            int lastComma = text.LastIndexOf(',');

            if (hasApostropheSeparator || hasSpaceSeparator)
            {
                //	In de-CH and similar loose search, apostrophe and spaces are thousand separators.
                //	The remaining . or , is decimal or continental decimal separator.
                groupSeparator = hasApostropheSeparator ? "'’" : " ";
                // Once apostrophes or spaces mark the groups, a dot is the decimal separator if
                // present, otherwise a comma, otherwise there is none.
                if (lastDot >= 0)
                {
                    decimalSeparator = ".";
                }
                else if (lastComma >= 0)
                {
                    decimalSeparator = ",";
                }
                return true;
            }

            if (lastDot >= 0 && lastComma >= 0)
            {
                // When both a dot and a comma occur, whichever comes last is the decimal
                // separator. "1.234,56" gives comma decimal and dot group, while "1,234.56" gives
                // the reverse.
                decimalSeparator = lastDot > lastComma ? "." : ",";
                groupSeparator = lastDot > lastComma ? "," : ".";
                return true;
            }

            char activeSeparator = lastDot >= 0 ? '.' : lastComma >= 0 ? ',' : '\0';
            if (activeSeparator == '\0')
            {
                // With no dot or comma, both separators stay empty and the text parses as a whole
                // number.
                return true;	// Integer
            }

            int separatorCount = text.Count(x => x == activeSeparator);
            // This counts every character after the last separator, not only digits.
            int digitsAfterLastSeparator = text.Length - 1 - System.Math.Max(lastDot, lastComma);
            // A single separator kind is read as grouping when it repeats or is followed by
            // exactly three characters. "1.234.567" and "1,234" become 1234567 and 1234, while
            // "1,23" becomes 1.23.
            if (separatorCount > 1 || digitsAfterLastSeparator == 3)
            {
                groupSeparator = activeSeparator.ToString();
            }
            else
            {
                decimalSeparator = activeSeparator.ToString();
            }
            return true;
        }
    }
}
