/*
 * Finds dates in free text by turning date format patterns into regular expressions, running them
 * over the text and converting the captured groups into DateTime values. The patterns come from a
 * custom format list, from the original culture's patterns, or from the patterns of every
 * installed culture. The single shared Instance builds its month-name lookups and its set of
 * culture format strings once, in the constructor. The day and month name alternations and the
 * any-culture regex list are built on first use and then reused. TryGetDateTimeForRule and
 * TryGetFirstDateTimeFromText both lead into TryGetDateTimeFromText, which caches DoDateParsing
 * results and then filters them by the rule's date range.
 */
using Newtonsoft.Json;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    public class DateRegexBuilder
    {
        /// <summary>
        /// Alternations of full and abbreviated month names from all cultures, built on the first
        /// GetMonthRegex call; an empty value means not built yet.
        /// </summary>
        private string _cachedMonthRegexLong;
        private string _cachedMonthRegexShort;
        /// <summary>
        /// Same for day names; built on the first GetDayRegex call for "dddd" or "EEE".
        /// </summary>
        private string _cachedDayRegexLong;
        private string _cachedDayRegexShort;
        /// <summary>
        /// All cultures except the invariant one, whose Name is empty; this feeds the month lookups
        /// and the name alternations.
        /// </summary>
        private readonly CultureInfo[] _cultures = CultureInfo.GetCultures(CultureTypes.AllCultures).Where(c => !String.IsNullOrEmpty(c.Name)).ToArray();
        /// <summary>
        /// Long and short date patterns of every culture with "dddd" removed, so the weekday name
        /// is not part of them; the constructor replaces the initial empty set.
        /// </summary>
        private readonly HashSet<string> _formatStrings = new HashSet<string>();
        /// <summary>
        /// Maps full and genitive month names, as written and lowercased, to a 1-based month
        /// number; a name that is already present keeps its first number.
        /// </summary>
        private readonly Dictionary<string, int> _monthLookup = new Dictionary<string, int>();
        /// <summary>
        /// Same mapping for abbreviated month names, used by GetAbbreviatedMonthNumberByName.
        /// </summary>
        private readonly Dictionary<string, int> _abbreviatedMonthLookup = new Dictionary<string, int>();
        /// <summary>
        /// Key is the text plus the JSON of its DateData; the value holds every date found, before
        /// the rule's date-range filter. The whole cache is dropped once it exceeds 1000 entries.
        /// </summary>
        private Dictionary<(string, string), List<(DateTime, string, int)>> _dateRegexResultCache = new Dictionary<(string, string), List<(DateTime, string, int)>>();
        /// <summary>
        /// Regexes for every pattern in _formatStrings, built once on the first request with
        /// SearchForAnyDateFormat and shared by all later calls.
        /// </summary>
        private List<Regex> _anyDateFormatRegexp = new List<Regex>();

        /// <summary>
        /// The constructor is private, so this is the only instance and all caches are shared
        /// through it.
        /// </summary>
        public static readonly DateRegexBuilder Instance = new DateRegexBuilder();

        /// <summary>
        /// Keys for the lists returned by GetFormatStringLists; the AnyDate list stays empty
        /// because those regexes are kept in _anyDateFormatRegexp.
        /// </summary>
        private enum DateFormatListType
        {
            CustomFormatList,
            LocaleFormatList,
            AnyDate,
            MonthYearFormatOnly
        }

        private DateRegexBuilder()
        {
            // Month arrays in DateTimeFormatInfo have 13 entries; the loop covers all of them and
            // stores i + 1 as the month number.
            for (int i = 0; i < 13; i++)
            {
                // ToHashSet removes duplicates within one pass, and the ContainsKey filter skips
                // names added by an earlier pass or an earlier month, so Add never meets an
                // existing key.
                _cultures.Select(c => c.DateTimeFormat.MonthNames[i]).ToHashSet().Where(x => !_monthLookup.ContainsKey(x)).ToList().ForEach(x => _monthLookup.Add(x, i + 1));
                _cultures.Select(c => c.DateTimeFormat.MonthNames[i].ToLower(CultureInfo.InvariantCulture)).ToHashSet().Where(x => !_monthLookup.ContainsKey(x)).ToList().ForEach(x => _monthLookup.Add(x, i + 1));
                _cultures.Select(c => c.DateTimeFormat.MonthGenitiveNames[i]).ToHashSet().Where(x => !_monthLookup.ContainsKey(x)).ToList().ForEach(x => _monthLookup.Add(x, i + 1));
                _cultures.Select(c => c.DateTimeFormat.MonthGenitiveNames[i].ToLower(CultureInfo.InvariantCulture)).ToHashSet().Where(x => !_monthLookup.ContainsKey(x)).ToList().ForEach(x => _monthLookup.Add(x, i + 1));
                _cultures.Select(c => c.DateTimeFormat.AbbreviatedMonthNames[i]).ToHashSet().Where(x => !_abbreviatedMonthLookup.ContainsKey(x)).ToList().ForEach(x => _abbreviatedMonthLookup.Add(x, i + 1));
                _cultures.Select(c => c.DateTimeFormat.AbbreviatedMonthNames[i].ToLower(CultureInfo.InvariantCulture)).ToHashSet().Where(x => !_abbreviatedMonthLookup.ContainsKey(x)).ToList().ForEach(x => _abbreviatedMonthLookup.Add(x, i + 1));
            }

            // Short date patterns of all cultures, used only for counting how common each pattern
            // is.
            var shortDatePatterns = _cultures.Select(c => c.DateTimeFormat.ShortDatePattern).ToList();
            // Patterns are added in descending order of how many cultures use them as their short
            // date pattern.
            _formatStrings = new HashSet<string>(_cultures.SelectMany(c => new[] { c.DateTimeFormat.LongDatePattern.Replace("dddd", string.Empty), c.DateTimeFormat.ShortDatePattern.Replace("dddd", string.Empty) }).OrderByDescending(f => shortDatePatterns.Count(s => s == f)));
        }

        /// <summary>
        /// Only the result cache is cleared; the lookups, name alternations and any-date regexes
        /// stay. Cached results are keyed by the DateData JSON, which holds the format list id
        /// rather than the list contents.
        /// </summary>
        public void ResetCache()
        {
            _dateRegexResultCache.Clear();
        }

        /// <summary>
        /// Builds a preview string for a format. The day, month and year tokens are filled from
        /// today's date in the current culture.
        /// </summary>
        public string GetDateRegexForPreview(string format)
        {
            // Lowercase tokens are turned into uppercase placeholders here and below, and the
            // placeholders are filled from today's date at the end.
            format = format.Replace("yyyy.", "YYYY").Replace("yy.", "YYYY").Replace("d.", "DD.");
            // A dot that directly follows a d, m or y letter becomes a slash; slashes are turned
            // back into dots before the placeholders are filled.
            format = Regex.Replace(format, @"(?<=[d|m|y]{1,4})\.", "/");

            format = Regex.Replace(format, @"(?<![d|m|y])d{3}", "EEE");
            format = Regex.Replace(format, @"(?<![d|m|y])d{4}", "dddd");
            format = Regex.Replace(format, @"(?<![d|m|y])d{4}v", "dddd 'de'");
            format = Regex.Replace(format, @"(?<![d|m|y])d{2}\.", "dd.");
            format = Regex.Replace(format, @"(?<![d|m|y])mmm", "MM.");
            format = Regex.Replace(format, @"(?<![d|m|y])mmmm", "MM.");
            format = Regex.Replace(format, @"(?<![d|m|y])mmmmm", "MM");
            format = Regex.Replace(format, @"(?<![d|m|y])d{1,2}", "DD");
            format = Regex.Replace(format, @"(?<![d|m|y])dddd", "dddd");
            format = Regex.Replace(format, @"(?<![d|m|y])ddd", "EEE");
            format = Regex.Replace(format, @"(?<![d|m|y])dd\.", "DD.");
            format = Regex.Replace(format, @"(?<![d|m|y])d{1,2}", "DD");
            format = Regex.Replace(format, @"(?<![d|m|y])MMMM", "MMMMM");
            format = Regex.Replace(format, @"(?<![d|m|y])MMM", "MMM");
            format = Regex.Replace(format, @"(?<![d|m|y])MM\.", "MM.");
            format = Regex.Replace(format, @"(?<![d|m|y])m{1,2}(?!(\w|.)[e])", "MM");
            format = Regex.Replace(format, @"(?<![d|m|y])y{4}", "YYYY");
            format = Regex.Replace(format, @"(?<![d|m|y])y{3}", "YYE");
            format = Regex.Replace(format, @"(?<![d|m|y])y{1,2}", "YY");
            format = Regex.Replace(format, @"(?<![d|m|y])y", "YE");

            // Only the date part of now is used; the time of day never appears in the preview.
            var d = DateTime.Now.Date;
            format = format.Replace("/", ".");

            // Weekday names are filled first, in the current culture rather than the original
            // culture used for parsing.
            format = format.Replace("dddd", DateTimeFormatInfo.CurrentInfo.GetDayName(d.DayOfWeek)).Replace("EEE", DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(d.DayOfWeek));

            // "DD." is replaced before "DD" so that a token followed by a dot gets the two-digit
            // day, while a bare "DD" gets the day without a leading zero.
            format = format.Replace("DD.", d.Day.ToString("00")).Replace("DD", d.Day.ToString());
            // Longer month tokens are replaced before shorter ones; otherwise "MM" would consume
            // part of "MMMMM" or "MMM".
            format = format.Replace("MMMMM", DateTimeFormatInfo.CurrentInfo.GetMonthName(d.Month));
            format = format.Replace("MMM", DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(d.Month));
            format = format.Replace("MM.", d.Month.ToString("00")).Replace("MM", d.Month.ToString());
            // For a four-digit year, "YY" takes its last two digits and "YE" its last digit;
            // "YYYY" and "YYE" both give the full year.
            format = format.Replace("YYYY", d.Year.ToString());
            format = format.Replace("YYE", d.Year.ToString());
            format = format.Replace("YY", d.Year.ToString().Substring(2, 2));
            format = format.Replace("YE", d.Year.ToString().Substring(3, 1));

            return format;
        }

        /// <summary>
        /// For rules that read by keyword from document text, the whole text is first tried as one
        /// date in the original culture. Otherwise, or if that fails, the text is searched with
        /// regexes. A date parsed directly is returned without the rule's date-range check.
        /// </summary>
        public bool TryGetDateTimeForRule(string text, DataExtractionRule rule, out DateTime dt)
        {
            dt = DateTime.MinValue;
            if (String.IsNullOrWhiteSpace(text))
                return false;

            if (rule?.General?.DataDetermination?.Source == DataDetermination.Sources.DocumentText && rule.General.DataDetermination.TextDetermination == DataDetermination.TextDeterminations.Keyword && DateTime.TryParse(text, AppData.OriginalCulture, DateTimeStyles.None, out dt))
                return true;

            return TryGetFirstDateTimeFromText(text, rule, out dt, out _);
        }

        /// <summary>
        /// Returns the first surviving match, which is the one with the lowest start index because
        /// DoDateParsing sorts by index and the range filter keeps that order.
        /// </summary>
        public bool TryGetFirstDateTimeFromText(string text, DataExtractionRule rule, out DateTime dt, out string foundText)
        {
            dt = DateTime.MinValue;
            foundText = String.Empty;

            if (TryGetDateTimeFromText(text, rule, out var dates))
            {
                dt = dates.First().Item1;
                foundText = dates.First().Item2;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each tuple holds the date, the matched text and the match's start index in the text.
        /// Returns false for blank text, when no date lies in the rule's range, or when parsing
        /// throws.
        /// </summary>
        public bool TryGetDateTimeFromText(string text, DataExtractionRule rule, out List<(DateTime, string, int)> dates)
        {
            dates = new List<(DateTime, string, int)>();

            if (String.IsNullOrWhiteSpace(text))
                return false;

            try
            {
                // Bounds memory by dropping every entry once more than 1000 are stored, rather
                // than evicting single entries.
                if (_dateRegexResultCache.Count > 1000)
                    _dateRegexResultCache.Clear();

                // A null rule or missing date settings throw here and end in the catch block,
                // which returns false.
                var key = (text, JsonConvert.SerializeObject(rule.General.DataType.DateData));
                if (!_dateRegexResultCache.TryGetValue(key, out List<(DateTime, string, int)> results))
                {
                    results = DoDateParsing(text, rule.General.DataType.DateData);
                    _dateRegexResultCache.Add(key, results);
                }

                // Filtering builds a new list, so callers never receive the cached list itself.
                dates = results.Where(x => IsInVerificationDates(x.Item1)).ToList();
                return dates.Any();
            }
            catch (Exception e)
            {
                // Any failure is logged and reported as no date found.
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                return false;
            }

            // When the check is on, both bounds are inclusive and are compared with the time of
            // day included.
            bool IsInVerificationDates(DateTime date)
            {
                if (!rule.Verifications.DateVerification.CheckDateIsBetween)
                    return true;

                return date >= rule.Verifications.DateVerification.DateFrom && date <= rule.Verifications.DateVerification.DateTo;
            }
        }

        /// <summary>
        /// Collects matches of all active regexes in a fixed priority order: custom formats, the
        /// original culture's patterns, the any-culture patterns, then month-year. When two regexes
        /// match at the same start index, only the earlier one's date is kept.
        /// </summary>
        private List<(DateTime, string, int)> DoDateParsing(string text, DateData dateData)
        {
            var result = new List<(DateTime, string, int)>();
            // Start indices that have already produced a date.
            var dateItemsAlreadyAdded = new HashSet<int>();
            var foundDateLists = GetFormatStringLists(dateData);
            var match = new Dictionary<string, string>();
            var regExpressions = new List<Regex>();

            foreach (var foundDateList in new[] { DateFormatListType.CustomFormatList, DateFormatListType.LocaleFormatList })
            {
                var dateListStringList = foundDateLists[foundDateList];
                if (dateListStringList != null && dateListStringList.Any())
                    foreach (var datePattern in dateListStringList)
                        regExpressions.Add(new Regex(@"\b" + datePattern + @"\b", RegexOptions.IgnoreCase));
            }

            if (dateData.SearchForAnyDateFormat)
                regExpressions.AddRange(_anyDateFormatRegexp);

            var monthYearList = foundDateLists[DateFormatListType.MonthYearFormatOnly];
            foreach (var datePattern in monthYearList)
            {
                regExpressions.Add(new Regex(@"\b" + datePattern + @"\b", RegexOptions.IgnoreCase));
            }

            // AsOrdered keeps the match collections in regex order, so the priority above still
            // holds while matching runs in parallel.
            var allRegexResult = regExpressions.AsParallel().AsOrdered().WithExecutionMode(ParallelExecutionMode.ForceParallelism).Select(r => r.Matches(text)).ToList();

            var dayHasZero = new Dictionary<int, bool>();
            foreach (var regResult in allRegexResult)
            {
                foreach (var rowResultMatch in regResult)
                {
                    var regexMatch = (Match)rowResultMatch;
                    match.Clear();

                    // Only groups whose name starts with one of the listed tags and ends in a
                    // digit are passed on, keyed by their full name.
                    for (var i = 0; i < regexMatch.Groups.Count; i++)
                    {
                        var groupname = regexMatch.Groups[i].Name;
                        if (groupname != null)
                            foreach (var tag in new string[] { Tags.Day, Tags.DayEnd, Tags.Month, Tags.MonthEnd, Tags.Year, Tags.YearEnd, Tags.Time })
                            {
                                if (groupname.StartsWith(tag))
                                {
                                    var test = groupname[groupname.Length - 1];
                                    if (int.TryParse(test.ToString(), out _))
                                        match.Add(groupname, regexMatch.Groups[i].Value.ToString());
                                }
                            }
                    }

                    // A match is skipped when a higher-priority regex already produced a date at
                    // the same start index, or when it captured no usable group.
                    if (!dateItemsAlreadyAdded.Contains(regexMatch.Groups[0].Index) && match.Any())
                    {
                        // GetDateTime returns DateTime.MinValue when the captured parts do not
                        // form a date; such a match is dropped and its index stays free for a
                        // later regex.
                        var newFoundDate = GetDateTime(match);

                        if (newFoundDate != DateTime.MinValue)
                        {
                            result.Add(new(newFoundDate, regexMatch.Groups[0].Value, regexMatch.Groups[0].Index));
                            dateItemsAlreadyAdded.Add(regexMatch.Groups[0].Index);
                            // dayHasZero records whether the match captured a day under Tags.Day
                            // or Tags.DayEnd.
                            dayHasZero.Add(regexMatch.Groups[0].Index, (match.ContainsKey(Tags.Day) || match.ContainsKey(Tags.DayEnd)));
                        }
                    }
                }
            }

            // A match with a day is always kept. A match without a day is dropped when a match
            // with a day spans it. Example: a day match at index 10 with length 12 covers 10 to
            // 22, so a dayless match at 13 with length 8, ending at 21, is removed. The result is
            // sorted by start index.
            return result.Where(x => dayHasZero[x.Item3] || !result.Any(y => dayHasZero[y.Item3] && y.Item3 <= x.Item3 && y.Item3 + y.Item2.Length >= x.Item3 + x.Item2.Length)).OrderBy(c => c.Item3).ToList();
        }

        /// <summary>
        /// All four keys are always present, possibly with empty lists, so indexing the result
        /// never fails. Custom formats get multi-format rewriting and locale patterns get boundary
        /// trimming.
        /// </summary>
        private Dictionary<DateFormatListType, List<string>> GetFormatStringLists(DateData dateData)
        {
            var result = new Dictionary<DateFormatListType, List<string>>() { { DateFormatListType.CustomFormatList, new List<string>() }, { DateFormatListType.LocaleFormatList, new List<string>() }, { DateFormatListType.AnyDate, new List<string>() }, { DateFormatListType.MonthYearFormatOnly, new List<string>() } };

            // If no loaded list has FormatListId, the custom list stays empty and no custom
            // regexes are used.
            if (dateData.SearchForCustomDateFormat && DateFormatLists.Load().Items.FirstOrDefault(list => list.Id == dateData.FormatListId) is DateFormatList formatList)
                result[DateFormatListType.CustomFormatList].AddRange(formatList.Items.Select(format => GetDateRegexForFormat(format, false, true)));

            if (dateData.SearchForLocaleDateFormat)
            {
                result[DateFormatListType.LocaleFormatList].AddRange(new[] { AppData.OriginalCulture.DateTimeFormat.LongDatePattern, AppData.OriginalCulture.DateTimeFormat.ShortDatePattern }.Select(format => GetDateRegexForFormat(format, true, false)));
            }

            // Built only on the first request; later calls reuse the field, and DoDateParsing adds
            // it directly.
            if (dateData.SearchForAnyDateFormat && !_anyDateFormatRegexp.Any())
            {
                foreach (var item in _formatStrings.Select(format => GetDateRegexForFormat(format, true, false)))
                    _anyDateFormatRegexp.Add(new Regex(@"\b" + item + @"\b", RegexOptions.IgnoreCase));
            }

            // The month-year list holds a single regex, built by passing Tags.Month itself as the
            // format.
            if (dateData.SearchForMonthYearFormat)
                result[DateFormatListType.MonthYearFormatOnly].Add(GetDateRegexForFormat(Tags.Month, false, false));

            return result;
        }

        /// <summary>
        /// Builds a date from the captured strings. A non-numeric value makes int.Parse throw, and
        /// a bad time makes the DateTime constructor throw; either exception ends up in the catch
        /// block of TryGetDateTimeFromText, so the whole text yields no date.
        /// </summary>
        private DateTime GetDateTime(Dictionary<string, string> values)
        {
            int day = 0, month = 0, year = 0;
            var culture = AppData.OriginalCulture;

            // The year tags are tried in order and the first one present wins; each is parsed with
            // its own pattern in the original culture.
            if (values.ContainsKey(Tags.Year)) { year = DateTime.ParseExact(values[Tags.Year], Patterns.DateFormat, culture).Year; }
            else if (values.ContainsKey(Tags.YearEnd)) { year = DateTime.ParseExact(values[Tags.YearEnd], Patterns.DatePattern, culture).Year; }
            else if (values.ContainsKey(Tags.BackSlashedYear)) { year = DateTime.ParseExact(values[Tags.BackSlashedYear], Patterns.BackSlashedDatePattern, culture).Year; }
            else if (values.ContainsKey(Tags.BackSlashedYearEnd)) { year = DateTime.ParseExact(values[Tags.BackSlashedYearEnd], Patterns.BackSlashedDateEndPattern, culture).Year; }

            // A numeric month wins over a month name; an unknown name leaves month at 0, which
            // makes the result DateTime.MinValue.
            if (values.ContainsKey(Tags.Month)) { month = int.Parse(values[Tags.Month]); }
            else if (values.ContainsKey(Tags.MonthEnd)) { month = int.Parse(values[Tags.MonthEnd]); }
            else if (values.ContainsKey(Tags.MonthAlsoDay)) { GetAbbreviatedMonthNumberByName(values[Tags.MonthAlsoDay], out month); }
            else if (values.ContainsKey(Tags.MonthEndAlsoDay)) { GetMonthNumberByName(values[Tags.MonthEndAlsoDay], out month); }

            if (values.ContainsKey(Tags.Day)) { day = int.Parse(values[Tags.Day]); }
            else if (values.ContainsKey(Tags.DayEnd)) { day = int.Parse(values[Tags.DayEnd]); }

            int hh = 0, mm = 0, ss = 0;
            var hasTime = false;
            var isAmPm = false;
            foreach (var key in new string[] { Tags.Time, Tags.TimeEnd })
            {
                if (values.ContainsKey(key))
                {
                    hh = int.Parse(values[key]);
                    hasTime = true;
                }
            }

            // This loop runs after the plain hour loop, so an AM/PM hour overrides a plain one and
            // marks the value as 12-hour.
            foreach (var key in new string[] { Tags.TimeAmPm, Tags.TimeEndAmPm })
            {
                if (values.ContainsKey(key))
                {
                    hh = int.Parse(values[key]);
                    hasTime = true;
                    isAmPm = true;
                }
            }

            foreach (var key in new string[] { Tags.Minute, Tags.MinuteEnd })
            {
                if (values.ContainsKey(key))
                {
                    mm = int.Parse(values[key]);
                }
            }

            foreach (var key in new string[] { Tags.Second, Tags.SecondEnd })
            {
                if (values.ContainsKey(key))
                {
                    ss = int.Parse(values[key]);
                }
            }

            // hh %= 12 maps a captured 12 to 0; then 12 is added when the Tags.TimeAmPm value
            // starts with Patterns.HourIndicatorAm.
            if (isAmPm)
            {
                hh %= 12;
                if (values.TryGetValue(Tags.TimeAmPm, out var am) && am.TrimStart().StartsWith(Patterns.HourIndicatorAm, StringComparison.OrdinalIgnoreCase))
                    hh += 12;
            }

            // Both month and year are required. A time-only match returns a fixed placeholder date
            // that carries just the time.
            if (month == 0 || year == 0)
            {
                if (hasTime && month == 0 && year == 0 && day == 0)
                    return new DateTime(2000, 1, 1, hh, mm, ss);
                return DateTime.MinValue;
            }

            // Month-year matches have no day and get the first of the month.
            if (day == 0)
                day = 1;
            // A day the month does not have, such as 31.02., is no date: the match is skipped and
            // the other dates in the text are still read.
            if (day > DateTime.DaysInMonth(year, month))
                return DateTime.MinValue;
            // An hour, minute or second out of range makes this constructor throw.
            return new DateTime(year, month, day, hh, mm, ss);
        }

        /// <summary>
        /// Tries the name as written and then lowercased; month stays 0 and false is returned when
        /// neither is known. Callers ignore the bool and rely on month staying 0.
        /// </summary>
        private bool GetMonthNumberByName(string name, out int month)
        {
            month = 0;
            foreach (var candidate in new string[] { name, name.ToLower(CultureInfo.InvariantCulture) })
            {
                if (_monthLookup.ContainsKey(candidate))
                {
                    month = _monthLookup[candidate];
                    break;
                }
            }

            return month != 0;
        }

        /// <summary>
        /// Tries the name with and without a trailing dot, as written and lowercased, because
        /// abbreviations in the lookup may or may not end with a dot.
        /// </summary>
        private bool GetAbbreviatedMonthNumberByName(string name, out int month)
        {
            month = 0;
            foreach (var candidate in new string[] { name, name + ".", name.ToLower(CultureInfo.InvariantCulture), name.ToLower(CultureInfo.InvariantCulture) + ".", name.Trim('.'), name.ToLower(CultureInfo.InvariantCulture).Trim('.') })
            {
                if (_abbreviatedMonthLookup.ContainsKey(candidate))
                {
                    month = _abbreviatedMonthLookup[candidate];
                    break;
                }
            }

            return month != 0;
        }

        /// <summary>
        /// Turns a date format into a regex string in four steps: year and day tokens become
        /// placeholders, boundary anchors are stripped on request, the custom-list rewrites run on
        /// request, and the placeholders are finally replaced by alternations. The result is
        /// wrapped in Tags.Search on both sides.
        /// </summary>
        private string GetDateRegexForFormat(string format, bool trimBoundaries, bool multiFormatSupport)
        {
            // "yyyy" is replaced before "yy", so both become the placeholder "YYYY", which later
            // matches four or two digits.
            format = format.Replace("yyyy", "YYYY").Replace("yy", "YYYY").Replace("dd", "DD");

            // Only formats with a lowercase m are trimmed, and only the first matching branch
            // below runs.
            if (trimBoundaries && format.Contains("m"))
            {
                if (format.StartsWith(@"^"))
                    format = format.Replace(@"^", string.Empty);
                else if (format.StartsWith(@"^\b"))
                    format = format.Replace(@"^\b", string.Empty);
                else if (format.StartsWith(@"^\b)"))
                    format = format.Replace(@"^\b)", string.Empty);
                else if (format.StartsWith(@"^\.\b"))
                    format = format.Replace(@"^\.\b", string.Empty);
                else if (format.StartsWith(@"\."))
                    format = format.Replace(@"\.", string.Empty);
                else if (format.Contains(@"\."))
                    format = format.Replace(@"\.", string.Empty);
                else if (format.EndsWith(@"$"))
                    format = format.Replace(@"$", string.Empty);
                else if (format.EndsWith(@"\b"))
                    format = format.Replace(@"\b", string.Empty);

                format = format.Trim();
            }

            if (multiFormatSupport)
            {
                format = Regex.Replace(format, @"(?<=[d|m|y]{1,4})\.", "/");
                format = Regex.Replace(format, @"(?<![d|m|y])d{3}", "EEE");
                format = Regex.Replace(format, @"(?<![d|m|y])d{4}", "dddd");
                format = Regex.Replace(format, @"(?<![d|m|y])d{4} v", "dddd 'de'");
                format = Regex.Replace(format, @"(?<![d|m|y])d{2}\.", "dd.");
                format = Regex.Replace(format, @"(?<![d|m|y])mmm", "MM.");
                format = Regex.Replace(format, @"(?<![d|m|y])mmmm", "MM");
                format = Regex.Replace(format, @"(?<![d|m|y])mmmmm", "MM");
                format = Regex.Replace(format, @"(?<![d|m|y])d{1,2}", "DD");
            }

            format = format.Replace(@"ddd?\.?", @"D{1,2}[a-z\.]{0,2}\.?").Replace(@"(\.1)|1)", @"D{1,2}[a-z\.]{0,2}\.?");
            // Spaces are parked as underscores so the token rewrites leave them alone; the last
            // step turns them into \s*, which matches any amount of whitespace, including none.
            format = format.Replace(" ", "_");
            format = Regex.Replace(format, @"(?<![d|m|y])dddd", "dddd");
            format = Regex.Replace(format, @"(?<![d|m|y])ddd", "EEE");
            format = Regex.Replace(format, @"(?<![d|m|y])dd\.", "DD.");
            format = Regex.Replace(format, @"(?<![d|m|y])d{1,2}", "DD");
            format = Regex.Replace(format, @"(?<![d|m|y])MMMM", "MMMMM");
            format = Regex.Replace(format, @"(?<![d|m|y])MMM", "MMM");
            format = Regex.Replace(format, @"(?<![d|m|y])MM\.", "MM.");
            format = Regex.Replace(format, @"(?<![d|m|y])m{1,2}(?!(\w|.)[e])", "MM");
            format = Regex.Replace(format, @"(?<![d|m|y])y{4}", "YYYY");
            format = Regex.Replace(format, @"(?<![d|m|y])y{3}", "YYE");
            format = Regex.Replace(format, @"(?<![d|m|y])y{1,2}", "YY");
            format = Regex.Replace(format, @"(?<![d|m|y])y", "YE");

            // For custom formats, placeholders are replaced here by looser or optional patterns
            // before the general replacement step.
            if (multiFormatSupport)
            {
                format = format.Replace("$1", "($1)?");
                format = format.Replace("DD.", @"(\.1)?");
                format = format.Replace("DD", @"(\.1)?|D{3}");
                format = format.Replace("MMMM", @"(\b(?!1)[0-9]{1,2}\.\b)?");
                format = format.Replace("MMM", @"(\b\s+(?!1s+)[0-9]{1,2}\.\b)?");
                format = format.Replace("YYY", @"[0-9]{2,4}");
                format = format.Replace("YYYY.", @"[0-9]{3,4}?\");
                format = format.Replace("YYYY", @"[0-9]{2,4}");
                format = format.Replace("YY", @"[0-9]{2,4}");
            }

            // Longer tokens are replaced before shorter ones, for example "MMMMM" before "MMM"
            // before "MM." before "MM", so that a short token never consumes part of a long one.
            format = format.Replace("dddd", GetDayRegex("dddd")).Replace("EEE", GetDayRegex("EEE")).Replace("DD.", GetDayRegex("DD.")).Replace("DD", GetDayRegex("DD")).Replace("MMMMM", GetMonthRegex("MMMMM")).Replace("MMM", GetMonthRegex("MMM")).Replace("MM.", GetMonthRegex("MM.")).Replace("MM", GetMonthRegex("MM")).Replace("YYYY", GetYearRegex("YYYY")).Replace("YYE", GetYearRegex("YYE")).Replace("YY", GetYearRegex("YY")).Replace("YE", GetYearRegex("YE")).Replace(@"D{1,2}[a-z\.]{0,2}\.?", @"[a-z\.]{0,2}").Replace("_", @"\s*");

            // Dots and commas are trimmed from both ends before the wrapping.
            return Tags.Search + format.Trim(new[] { '.', ',' }) + Tags.Search;
        }

        /// <summary>
        /// Name alternations are sorted longest first, because .NET tries alternatives from left to
        /// right and would otherwise stop at a shorter prefix. Each name allows an optional
        /// trailing dot.
        /// </summary>
        private string GetDayRegex(string token)
        {
            if (token == "dddd")
            {
                if (string.IsNullOrEmpty(_cachedDayRegexLong))
                {
                    var days = new HashSet<string>(_cultures.SelectMany(c => c.DateTimeFormat.DayNames.Where(x => !string.IsNullOrEmpty(x))));
                    _cachedDayRegexLong = @"(" + string.Join(@"\.?|", days.OrderByDescending(x => x.Length)) + @"\.?)";
                }
                return @"(" + _cachedDayRegexLong + @")";
            }

            if (token == "EEE")
            {
                if (string.IsNullOrEmpty(_cachedDayRegexShort))
                {
                    var days = new HashSet<string>(_cultures.SelectMany(c => c.DateTimeFormat.AbbreviatedDayNames.Where(x => !string.IsNullOrEmpty(x))));
                    // Trailing dots are trimmed from abbreviations before the optional \.? is
                    // added, so the text matches with or without the dot.
                    _cachedDayRegexShort = @"(" + string.Join(@"\.?|", days.Select(x => x.TrimEnd('.')).OrderByDescending(x => x.Length)) + @"\.?)";
                }
                return @"(" + _cachedDayRegexShort + @")";
            }

            if (token == "DD.")
            {
                // "DD." matches exactly two digits from 01 to 31, while "DD" matches 1 to 31
                // without leading zeros, each with optional dots on both sides.
                return @"(" + string.Join(@"|", Enumerable.Range(1, 31).Select(x => x.ToString("00"))) + @")";
            }

            if (token == "DD")
            {
                return @"(\.?" + string.Join(@"\.?|\.?", Enumerable.Range(1, 31)) + @"\.?)";
            }

            return string.Empty;
        }

        /// <summary>
        /// Works like GetDayRegex, and also includes the genitive month forms that some cultures
        /// use inside full dates.
        /// </summary>
        private string GetMonthRegex(string token)
        {
            if (token == "MMMMM")
            {
                if (string.IsNullOrEmpty(_cachedMonthRegexLong))
                {
                    var months = new HashSet<string>(_cultures.SelectMany(c => c.DateTimeFormat.MonthNames.Where(x => !string.IsNullOrEmpty(x))).Concat(_cultures.SelectMany(c => c.DateTimeFormat.MonthGenitiveNames.Where(x => !string.IsNullOrEmpty(x)))).OrderByDescending(x => x.Length));
                    _cachedMonthRegexLong = @"(" + string.Join(@"\.?|", months) + @"\.?)";
                }
                return @"(" + _cachedMonthRegexLong + @")";
            }

            if (token == "MMM")
            {
                if (string.IsNullOrEmpty(_cachedMonthRegexShort))
                {
                    var months = new HashSet<string>(_cultures.SelectMany(c => c.DateTimeFormat.AbbreviatedMonthNames.Where(x => !string.IsNullOrEmpty(x))).Concat(_cultures.SelectMany(c => c.DateTimeFormat.AbbreviatedMonthGenitiveNames.Where(x => !string.IsNullOrEmpty(x)))).OrderByDescending(x => x.Length));
                    _cachedMonthRegexShort = @"(" + string.Join(@"\.?|", months.Select(x => x.TrimEnd('.'))) + @"\.?)";
                }
                return @"(" + _cachedMonthRegexShort + @")";
            }

            if (token == "MM.")
            {
                // "MM." matches 01 to 12 as two digits; "MM" matches 1 to 12 with optional dots
                // around each number.
                return @"(" + string.Join(@"|", Enumerable.Range(1, 12).Select(x => x.ToString("00"))) + @")";
            }

            if (token == "MM")
            {
                return @"(\.?" + string.Join(@"\.?|\.?", Enumerable.Range(1, 12)) + @"\.?)";
            }

            return string.Empty;
        }

        /// <summary>
        /// "YYYY" accepts four or two digits, "YYE" three, "YY" two, and "YE" two digits with an
        /// optional leading dot; any other token gives an empty string.
        /// </summary>
        private string GetYearRegex(string token)
        {
            if (token == "YYYY")
            {
                return @"(\d{4}|\d{2})";
            }

            if (token == "YYE")
            {
                return @"(\d{3})";
            }

            if (token == "YY")
            {
                return @"(\d{2})";
            }

            if (token == "YE")
            {
                return @"(\.?\d{2})";
            }

            return string.Empty;
        }
    }
}
