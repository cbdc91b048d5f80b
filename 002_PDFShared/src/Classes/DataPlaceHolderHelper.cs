/*
 * Fills, renames and audits placeholders in text that point at data extraction rules, and formats
 * date values for them. A shared pattern splits each placeholder into an id (group 1), a rule name
 * (group 2) and an optional date part (group 3). Filling a placeholder makes two passes. The first
 * pass records which names carry a prior-month or prior-day part. The second looks up the
 * extraction result by name, formats dates through TryParseDatePart and GetFormattedDatePart, and
 * cleans the value with GetValueWithInvalidPathCharsReplaced. The update and orphan methods match
 * placeholders to rules by id, falling back to name. Each public method logs any exception to
 * ErrorLog and returns what it had built so far.
 */
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    /// <summary>
    /// Stateless helper; all members are static and share only the two compiled patterns.
    /// </summary>
    public class DataPlaceHolderHelper
    {
        /// <summary>
        /// Enum.TryParse in TryParseDatePart also accepts numeric text, so these explicit numbers
        /// can be written in a placeholder instead of the names. For example, a date part of "3"
        /// parses to MonthName.
        /// </summary>
        public enum DateParts
        {
            Year4 = 0,
            Year2 = 1,
            Month = 2,
            MonthName = 3,
            MonthNameAbbreviated = 4,
            Day = 5,
            PriorYear4 = 6,
            PriorYear2 = 7,
            PriorMonth = 8,
            PriorMonthName = 9,
            PriorMonthNameAbbreviated = 10,
            PriorDay = 11,
            CustomFormat = 12,
            Hour24 = 13,
            Hour12 = 14,
            Minute = 15,
            Second = 16,
            AmPm = 17,
            // The main program's editors and menus list these names.
            Millisecond = 18, WeekOfYear_OneBased = 19, DayOfWeek_OneBased = 20, DayOfYear_OneBased = 21,
            /// <summary>
            /// These get the implicit values 22 through 31. TryParseDatePart accepts them, as it
            /// does 18 to 21. GetDatePartDescription and GetFormattedDatePart have no case for
            /// them, so both return an empty string.
            /// </summary>
            Quarter, YearMonth, WeekDay, WeekOfYear, WeekDayNum, WeekStartDate, WeekEndDate, Time24h, Time12h, TimeOfDay
        }
  
        /// <summary>
        /// Group 1 is read as the rule id, group 2 as the rule name and group 3 as the date part,
        /// so all methods here depend on that group order.
        /// </summary>
        private static readonly Regex PlaceHolderRegex = new Regex(StringTable.Get(-839586959), RegexOptions.Compiled);

        /// <summary>
        /// Used only to rewrite the name inside one placeholder. Its group 1 is kept in front of
        /// the new name.
        /// </summary>
        private static readonly Regex PlaceHolderNameRegex = new Regex(StringTable.Get(-839587011), RegexOptions.Compiled);

        public static bool GetContainsPlaceholderSyntax(string text)
        {
            // A null argument is treated as empty text.
            text = text ?? string.Empty;
            var iStart = text.IndexOf('<');
            // True when a '<' is followed later by a '>', or when the extra pattern matches. For
            // example, "a<b>" is true by the first test alone, while "a>b<" needs the pattern.
            return (iStart < 0 ? false : text.IndexOf('>', iStart + 1) > iStart) || Regex.IsMatch(text, StringTable.Get(-839586853));
        }

        public static string GetWithPlaceHoldersReplaced(string text, List<DataExtractionResult> dataExtractionResults)
        {
            var result = text;

            try
            {
                // The first pass fills these name sets across the whole text. A year or month
                // placeholder anywhere in the text can then shift back in step with a prior-month
                // or prior-day placeholder that uses the same name.
                HashSet<string> usePriorMonthPlaceholderNames = new HashSet<string>(StringComparer.Ordinal);
                HashSet<string> usePriorDayPlaceholderNames = new HashSet<string>(StringComparer.Ordinal);
                foreach (Match match in PlaceHolderRegex.Matches(result))
                {
                    if (match.Groups[3].Success && TryParseDatePart(match.Groups[3].Value, out DateParts datePart, out var _))
                    {
                        if (datePart == DateParts.PriorMonth || datePart == DateParts.PriorMonthName || datePart == DateParts.PriorMonthNameAbbreviated)
                        {
                            usePriorMonthPlaceholderNames.Add(match.Groups[2].Value);
                        }
                        else if (datePart == DateParts.PriorDay)
                        {
                            usePriorDayPlaceholderNames.Add(match.Groups[2].Value);
                        }
                    }
                }

                // string.Replace swaps every copy of a placeholder at once, so each distinct
                // placeholder text is handled once. The matches come from the text as it was
                // before the loop, so reassigning result does not change what the loop visits.
                HashSet<string> replacedFullStringMatches = new HashSet<string>();
                foreach (Match match in PlaceHolderRegex.Matches(result))
                {
                    var name = match.Groups[2].Value;
                    var fullStringToReplace = match.Value;

                    // Don't replace the same place holder more than once
                    if (replacedFullStringMatches.Contains(fullStringToReplace))
                        continue;
                    replacedFullStringMatches.Add(fullStringToReplace);

                    // Among results with this name (ordinal, case-sensitive), one that has a
                    // non-empty value is preferred. If none has a value, the first result with the
                    // name is used, and its empty or null value still replaces the placeholder.
                    var dataExtractionResultWithNameAndValue = dataExtractionResults.FirstOrDefault(_ => _.Rule.General.Name.Equals(name) && !string.IsNullOrEmpty(_.Value));
                    var dataExtractionResultWithNameOnly = dataExtractionResults.FirstOrDefault(_ => _.Rule.General.Name.Equals(name));
                    var dataExtractionResult = dataExtractionResultWithNameAndValue ?? dataExtractionResultWithNameOnly;

                    if (dataExtractionResult != null)
                    {
                        var value = dataExtractionResult.Value;

                        // Change format of date if needed
                        if (match.Groups[3].Success
                            && dataExtractionResult.Rule.General.DataType.Type == DataType.Types.Date
                            && TryParseDatePart(match.Groups[3].Value, out var datePart, out var customFormat)
                            && dataExtractionResult.TryGetDate(out var dateTime))
                        {
                            // The date part is formatted only when the rule's type is Date and the
                            // value parses as a date. Otherwise the raw value is inserted
                            // unchanged.
                            value = GetFormattedDatePart(dateTime, datePart, customFormat, usePriorMonthPlaceholderNames.Contains(name), usePriorDayPlaceholderNames.Contains(name));
                        }

                        // A null value becomes an empty string, so the placeholder is removed
                        // rather than left in the text.
                        result = result.Replace(fullStringToReplace, GetValueWithInvalidPathCharsReplaced(value ?? string.Empty, dataExtractionResult.KeepOuterWhitespace));
                    }
                }
            }
            catch (Exception er)
            {
                // A null text makes Matches throw; that lands here, and the method then returns
                // null. After a failure partway through, the placeholders already replaced stay in
                // the returned text.
                ErrorLog.Instance.Add(new ErrorLogItem(er));
            }

            return result;
        }

        public static string GetWithPlaceHoldersUpdated(string text, List<DataExtractionRule> dataExtractionRules)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                // Null, empty or whitespace text is returned unchanged, without logging.
                return text;
            }

            var result = text;

            try
            {
                HashSet<string> replacedFullStringMatches = new HashSet<string>();
                foreach (Match match in PlaceHolderRegex.Matches(result))
                {
                    var idStr = match.Groups[1].Value;
                    var name = match.Groups[2].Value;
                    var fullStringToReplace = match.Value;

                    // Don't process the same match more than once
                    if (replacedFullStringMatches.Contains(fullStringToReplace))
                        continue;
                    replacedFullStringMatches.Add(fullStringToReplace);

                    // A placeholder whose id is not an integer is left as it is.
                    if (int.TryParse(idStr, out var id))
                    {
                        var dataExtractionRuleWithSameId = dataExtractionRules.FirstOrDefault(_ => _.General.Id == id);
                        if (dataExtractionRuleWithSameId != null)
                        {
                            // If reference to an existing rule with name that does not match, replace the name in the place holder
                            if (name != dataExtractionRuleWithSameId.General.Name)
                            {
                                var newName = dataExtractionRuleWithSameId.General.Name;
                                // The count of 1 limits the rewrite to the first name match inside
                                // this placeholder. Its group 1 is kept, and the new name is
                                // wrapped in the two table strings.
                                var updatedFullMatch = PlaceHolderNameRegex.Replace(fullStringToReplace, m => m.Groups[1].Value + StringTable.Get(-839586951) + newName + StringTable.Get(-839588054), 1);

                                if (fullStringToReplace != updatedFullMatch)
                                {
                                    // Every copy of the old placeholder text in the document gets
                                    // the renamed form.
                                    result = result.Replace(fullStringToReplace, updatedFullMatch);
                                }
                            }
                        }
                        // If reference to non-existing rule, replace the ID with the one of the rule with the same name
                        else
                        {
                            // The id points at no rule, so the rule is found by name instead
                            // (ordinal, case-sensitive). If no rule has that name either, the
                            // placeholder stays as it is.
                            var dataExtractionRuleWithSameName = dataExtractionRules.FirstOrDefault(_ => _.General.Name.Equals(name));
                            if (dataExtractionRuleWithSameName != null)
                            {
                                // Only the id portion is rewritten, to the found rule's id.
                                var updatedFullMatch = Regex.Replace(fullStringToReplace, StringTable.Get(-839586835), $"{StringTable.Get(-839586827)}{dataExtractionRuleWithSameName.General.Id}");

                                if (fullStringToReplace != updatedFullMatch)
                                {
                                    result = result.Replace(fullStringToReplace, updatedFullMatch);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(er));
            }

            return result;
        }

        /// <summary>
        /// Returns a list of all place holders in the given document text that don't match any existing rule
        /// </summary>
        public static List<string> GetOrphanedPlaceHolders(string text, List<DataExtractionRule> dataExtractionRules)
        {
            // Returned as is (possibly partly filled) if matching throws, for example on null
            // text.
            var result = new List<string>();
            try
            {
                // Every occurrence is checked, so the same orphan text can appear in the list more
                // than once.
                foreach (Match match in PlaceHolderRegex.Matches(text))
                {
                    // A placeholder whose id is not numeric is never reported as orphaned.
                    if (int.TryParse(match.Groups[1].Value, out var id)
                        && !dataExtractionRules.Any(_ => _.General.Id == id))
                    {
                        result.Add(match.Value);
                    }
                }
            }
            catch (Exception er)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(er));
            }

            return result;
        }

        public static string GetDatePartDescription(DateParts datePart)
        {
            // Maps each value up to AmPm to its display string.
            switch (datePart)
            {
                case DateParts.Year4: return SharedGlobalStrings.Jahr4stellig;
                case DateParts.Year2: return SharedGlobalStrings.Jahr2stellig;
                case DateParts.Month: return SharedGlobalStrings.Monat;
                case DateParts.MonthName: return SharedGlobalStrings.Monatsname;
                case DateParts.MonthNameAbbreviated: return SharedGlobalStrings.MonatsnameAbgekürzt;
                case DateParts.Day: return SharedGlobalStrings.Tag;
                case DateParts.PriorYear4: return SharedGlobalStrings.Vorjahr4stellig;
                case DateParts.PriorYear2: return SharedGlobalStrings.Vorjahr2stellig;
                case DateParts.PriorMonth: return SharedGlobalStrings.Vormonat;
                case DateParts.PriorMonthName: return SharedGlobalStrings.Vormonatsname;
                case DateParts.PriorMonthNameAbbreviated: return SharedGlobalStrings.VormonatsnameAbgekürzt;
                case DateParts.PriorDay: return SharedGlobalStrings.Vortag;
                case DateParts.CustomFormat: return SharedGlobalStrings.Benutzerdefiniert;
                case DateParts.Hour24: return SharedGlobalStrings.DatumsteilStunde24;
                case DateParts.Hour12: return SharedGlobalStrings.DatumsteilStunde12;
                case DateParts.Minute: return SharedGlobalStrings.DatumsteilMinute;
                case DateParts.Second: return SharedGlobalStrings.DatumsteilSekunde;
                case DateParts.AmPm: return SharedGlobalStrings.DatumsteilAmPm;
            }
            // Values from Millisecond onward, and undefined numbers, get an empty description.
            return string.Empty;
        }

        // https://docs.microsoft.com/en-us/dotnet/standard/base-types/standard-date-and-time-format-strings
        // https://docs.microsoft.com/en-us/dotnet/standard/base-types/custom-date-and-time-format-strings
        private static bool TryParseDatePart(string datePartText, out DateParts datePart, out string customFormat)
        {
            // customFormat stays null unless the custom-format prefix matches, case-insensitively.
            customFormat = null;
            if (datePartText.StartsWith(StringTable.Get(-839586938), StringComparison.OrdinalIgnoreCase))
            {
                datePart = DateParts.CustomFormat;
                // Everything after the first 13 characters is the format. The part is accepted
                // only if that format can actually produce a date string.
                customFormat = datePartText.Substring(13);
                return GetIsValidDateFormat(customFormat);
            }
            // IsDefined rejects numeric text that Enum.TryParse accepts but that has no member.
            // For example, "99" parses but fails this check.
            return Enum.TryParse(datePartText, true, out datePart) && Enum.IsDefined(typeof(DateParts), datePart);
        }

        private static bool GetIsValidDateFormat(string format)
        {
            try
            {
                // The current time is formatted with the candidate format under the original
                // culture. Any exception, such as FormatException for a bad pattern, makes the
                // format invalid.
                DateTime.Now.ToString(format, AppData.OriginalCulture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// usePriorMonth and usePriorDay come from the name sets built in
        /// GetWithPlaceHoldersReplaced. They move the year and month parts back so they agree with
        /// prior-month or prior-day placeholders that share the same name.
        /// </summary>
        private static string GetFormattedDatePart(DateTime date, DateParts datePart, string customFormat, bool usePriorMonth, bool usePriorDay)
        {
            switch (datePart)
            {
                case DateParts.Year4:
                    var adjustedDate = date;
                    // A prior-month placeholder with the same name makes the year follow it back.
                    // For a January date the result is the previous year, matching the December
                    // that PriorMonthName shows.
                    if (usePriorMonth)
                    {
                        adjustedDate = adjustedDate.AddMonths(-1);
                    }
                    if (usePriorDay)
                    {
                        adjustedDate = adjustedDate.AddDays(-1);
                    }
                    return adjustedDate.Year.ToString();
                case DateParts.Year2:
                    adjustedDate = date;
                    if (usePriorMonth)
                    {
                        adjustedDate = adjustedDate.AddMonths(-1);
                    }
                    if (usePriorDay)
                    {
                        adjustedDate = adjustedDate.AddDays(-1);
                    }
                    var year = adjustedDate.Year.ToString();
                    // The year string has at least four digits for any DateTime year from 1000 up.
                    // Substring(2) then keeps the last two, so a year ending in 05 gives "05".
                    if (year == null || string.IsNullOrEmpty(year) || year.Length < 2)
                    {
                        return string.Empty;
                    }
                    return year.Substring(2);
                case DateParts.Month:
                    adjustedDate = date;
                    // Only the prior-day flag applies here. On the first of a month this gives the
                    // previous month's number, matching a PriorDay placeholder for the same name.
                    if (usePriorDay)
                    {
                        adjustedDate = adjustedDate.AddDays(-1);
                    }
                    return adjustedDate.Month.ToString(StringTable.Get(-839586926));
                case DateParts.MonthName:
                    adjustedDate = date;
                    if (usePriorDay)
                    {
                        adjustedDate = adjustedDate.AddDays(-1);
                    }
                    return adjustedDate.ToString(StringTable.Get(-839586903), AppData.OriginalCulture);
                case DateParts.MonthNameAbbreviated:
                    adjustedDate = date;
                    if (usePriorDay)
                    {
                        adjustedDate = adjustedDate.AddDays(-1);
                    }
                    return adjustedDate.ToString(StringTable.Get(-839586882), AppData.OriginalCulture);
                case DateParts.Day:
                    return date.Day.ToString(StringTable.Get(-839586926));
                case DateParts.PriorYear4:
                    // The year goes back one, then the same month and day flags apply. So in
                    // January with the prior-month flag set, the result is two years before the
                    // date.
                    adjustedDate = date.AddYears(-1);
                    if (usePriorMonth)
                    {
                        adjustedDate = adjustedDate.AddMonths(-1);
                    }
                    if (usePriorDay)
                    {
                        adjustedDate = adjustedDate.AddDays(-1);
                    }
                    return adjustedDate.Year.ToString();
                case DateParts.PriorYear2:
                    adjustedDate = date.AddYears(-1);
                    if (usePriorMonth)
                    {
                        adjustedDate = adjustedDate.AddMonths(-1);
                    }
                    if (usePriorDay)
                    {
                        adjustedDate = adjustedDate.AddDays(-1);
                    }
                    var priorYear = adjustedDate.Year.ToString();
                    if (priorYear == null || string.IsNullOrEmpty(priorYear) || priorYear.Length < 2)
                    {
                        return string.Empty;
                    }
                    return priorYear.Substring(2);
                case DateParts.PriorMonth:
                    // AddMonths clamps the day to the shorter month, but only the month number is
                    // used here.
                    return date.AddMonths(-1).Month.ToString(StringTable.Get(-839586926));
                case DateParts.PriorMonthName:
                    return date.AddMonths(-1).ToString(StringTable.Get(-839586903), AppData.OriginalCulture);
                case DateParts.PriorMonthNameAbbreviated:
                    return date.AddMonths(-1).ToString(StringTable.Get(-839586882), AppData.OriginalCulture);
                case DateParts.PriorDay:
                    return date.AddDays(-1).Day.ToString(StringTable.Get(-839586926));
                case DateParts.CustomFormat:
                    // A null custom format falls back to the table format. The culture comes from
                    // DateData rather than directly from AppData.OriginalCulture.
                    return date.ToString(customFormat ?? StringTable.Get(-839586892), DateData.GetFormattingCulture(AppData.OriginalCulture));
                case DateParts.Hour24:
                    // The time parts use the invariant culture, unlike the month names, which
                    // follow the original culture.
                    return date.ToString(StringTable.Get(-839587773), CultureInfo.InvariantCulture);
                case DateParts.Hour12:
                    return date.ToString(StringTable.Get(-839587750), CultureInfo.InvariantCulture);
                case DateParts.Minute:
                    return date.ToString(StringTable.Get(-839587759), CultureInfo.InvariantCulture);
                case DateParts.Second:
                    return date.ToString(StringTable.Get(-839587736), CultureInfo.InvariantCulture);
                case DateParts.AmPm:
                    return date.ToString(StringTable.Get(-839587713), CultureInfo.InvariantCulture);
            }
            // Parts without a case here produce an empty string, which GetWithPlaceHoldersReplaced
            // then inserts.
            return string.Empty;
        }

        internal static string GetValueWithInvalidPathCharsReplaced(string value, bool keepOuterWhitespace)
        {
            // Each character invalid in a path becomes '-', so the result can be placed into file
            // or folder paths.
            foreach (var invalidChar in Path.GetInvalidPathChars())
            {
                value = value.Replace(invalidChar, '-');
            }
            if (!keepOuterWhitespace)
            {
                // Leading and trailing whitespace is trimmed unless the extraction result asks to
                // keep it.
                return value.Trim();
            }
            return value;
        }
    }
}
