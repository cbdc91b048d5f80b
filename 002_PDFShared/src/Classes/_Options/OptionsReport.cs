/*
 * Holds the report settings: whether to send or store a report, where, on what schedule, and which
 * period it covers. GetStartDate and GetEndDate read Period, plus PeriodDays for LastXDays, and
 * turn a caller-supplied current date into an inclusive date range. The static GetDescription
 * overloads map the enums and weekdays to SharedGlobalStrings texts. GetDayOfMonthAsString picks a
 * day suffix from the global Options.Instance.General.Language, so its output changes when that
 * setting changes.
 */
using System;

namespace PDFShared.Classes._Options
{
    public class OptionsReport
    {
        /// <summary>
        /// Schedule unit; it decides whether IntervalDayOfWeek or IntervalDayOfMonth applies.
        /// </summary>
        public enum Intervals
        {
            Day,
            Week,
            Month
        }

        /// <summary>
        /// Selects the branch taken in GetStartDate, GetEndDate and GetDescription(Periods).
        /// </summary>
        public enum Periods
        {
            Today,
            PreviousDay,
            PreviousWeek,
            PreviousMonth,
            LastXDays,
            FirstOfMonthUntilNow,

            // The main program's editors and menus list these names.
            Year,
            FromBeginningOfTime
        }

        private bool mSendReport;
        private string mRecipients = string.Empty;
        private bool mStoreReport;
        private string mStorageDirectory = string.Empty;
        /// <summary>
        /// Defaults give a weekly report on Monday at 08:00 that covers the last seven days.
        /// </summary>
        private Intervals mInterval = Intervals.Week;
        private DayOfWeek mIntervalDayOfWeek = DayOfWeek.Monday;
        private int mIntervalDayOfMonth = 1;
        private DateTime mIntervalTime = new DateTime(2000, 1, 1, 8, 0, 0);
        private Periods mPeriod = Periods.LastXDays;
        /// <summary>
        /// Read only by the LastXDays branch of GetStartDate.
        /// </summary>
        private int mPeriodDays = 7;

        public bool SendReport
        {
            get
            {
                return mSendReport;
            }
            set
            {
                mSendReport = value;
            }
        }

        public string Recipients
        {
            get
            {
                return mRecipients;
            }
            set
            {
                mRecipients = value;
            }
        }

        public bool StoreReport
        {
            get
            {
                return mStoreReport;
            }
            set
            {
                mStoreReport = value;
            }
        }

        public string StorageDirectory
        {
            get
            {
                return mStorageDirectory;
            }
            set
            {
                mStorageDirectory = value;
            }
        }

        public Intervals Interval
        {
            get
            {
                return mInterval;
            }
            set
            {
                mInterval = value;
            }
        }

        public DayOfWeek IntervalDayOfWeek
        {
            get
            {
                return mIntervalDayOfWeek;
            }
            set
            {
                mIntervalDayOfWeek = value;
            }
        }

        public int IntervalDayOfMonth
        {
            get
            {
                return mIntervalDayOfMonth;
            }
            set
            {
                mIntervalDayOfMonth = value;
            }
        }

        public DateTime IntervalTime
        {
            get
            {
                return mIntervalTime;
            }
            set
            {
                mIntervalTime = value;
            }
        }

        public Periods Period
        {
            get
            {
                return mPeriod;
            }
            set
            {
                mPeriod = value;
            }
        }

        public int PeriodDays
        {
            get
            {
                return mPeriodDays;
            }
            set
            {
                mPeriodDays = value;
            }
        }

        /// <summary>
        /// Start of the report range. For Today, PreviousDay, LastXDays and PreviousWeek, the
        /// caller's time of day is kept; PreviousMonth and FirstOfMonthUntilNow start at midnight.
        /// </summary>
        public DateTime GetStartDate(DateTime currentDate)
        {
            // Year and FromBeginningOfTime match no case, so they return this minimum date.
            DateTime resultDate = DateTime.MinValue;

            switch (Period)
            {
                case Periods.Today:
                    resultDate = currentDate;
                    break;
                case Periods.PreviousDay:
                    resultDate = currentDate.AddDays(-1);
                    break;
                case Periods.PreviousWeek:
                    resultDate = currentDate;
                    // Walks back to the Monday of the current week; when currentDate is already a
                    // Monday, the loop does not run.
                    while (resultDate.DayOfWeek != DayOfWeek.Monday)
                    {
                        resultDate = resultDate.AddDays(-1);
                    }
                    // One more week back gives the previous week's Monday, e.g. from a Wednesday:
                    // back two days to Monday, then seven more.
                    resultDate = resultDate.AddDays(-7);
                    break;
                case Periods.PreviousMonth:
                    var previousMonth = currentDate.AddMonths(-1);
                    // AddMonths handles the year change, so a January current date yields December
                    // 1 of the previous year.
                    resultDate = new DateTime(previousMonth.Year, previousMonth.Month, 1);
                    break;
                case Periods.LastXDays:
                    // With PeriodDays 7 and the end at the close of currentDate, the range spans
                    // the current day plus the seven before; 0 gives only the current day.
                    resultDate = currentDate.AddDays(-PeriodDays);
                    break;
                case Periods.FirstOfMonthUntilNow:
                    resultDate = new DateTime(currentDate.Year, currentDate.Month, 1);
                    break;
            }

            return resultDate;
        }

        /// <summary>
        /// End of the report range; every branch picks a last day, and the shared step below
        /// stretches it by one day less one millisecond.
        /// </summary>
        public DateTime GetEndDate(DateTime currentDate)
        {
            DateTime resultDate = DateTime.MaxValue;

            switch (Period)
            {
                case Periods.Today:
                    resultDate = currentDate;
                    break;
                case Periods.PreviousDay:
                    resultDate = currentDate.AddDays(-1);
                    break;
                // Uses the same Monday walk as GetStartDate, so both dates fall in the same
                // previous week.
                case Periods.PreviousWeek:
                    resultDate = currentDate;
                    while (resultDate.DayOfWeek != DayOfWeek.Monday)
                    {
                        resultDate = resultDate.AddDays(-1);
                    }
                    // The Sunday before this week's Monday closes the previous week, so the range
                    // is Monday through Sunday.
                    resultDate = resultDate.AddDays(-1);
                    break;
                case Periods.PreviousMonth:
                    var previousMonth = currentDate.AddMonths(-1);
                    // DaysInMonth gives the true last day, e.g. 29 for February in a leap year or
                    // 30 for April.
                    resultDate = new DateTime(previousMonth.Year, previousMonth.Month, DateTime.DaysInMonth(previousMonth.Year, previousMonth.Month));
                    break;
                case Periods.LastXDays:
                    resultDate = currentDate;
                    break;
                case Periods.FirstOfMonthUntilNow:
                    resultDate = currentDate;
                    break;
            }

            // Tag erhoehen damit Bsp. 01.03.2024 als FromDate auch Dateien des 1.3. beruecksichtigt (ansonsten waere 01.03.2024 00:00:00).
            // Millisekunden reduzieren damit beim ToDate kein Tag zuviel dazukommt.
            resultDate = resultDate.AddDays(1).AddMilliseconds(-1);

            // With a midnight input, Today yields 00:00:00 through 23:59:59.999 of that day; any
            // time of day in the input shifts the end by the same amount.
            return resultDate;
        }

        /// <summary>
        /// Label for a schedule interval, used as display text.
        /// </summary>
        public static string GetDescription(Intervals interval)
        {
            string description = string.Empty;
            switch (interval)
            {
                case Intervals.Day:
                    description = SharedGlobalStrings.Tag;
                    break;
                case Intervals.Week:
                    description = SharedGlobalStrings.Woche;
                    break;
                case Intervals.Month:
                    description = SharedGlobalStrings.Monat;
                    break;
            }
            return description;
        }

        /// <summary>
        /// Maps each weekday to its short name, covering all seven DayOfWeek values.
        /// </summary>
        public static string GetDescription(DayOfWeek dayOfWeek)
        {
            string description = string.Empty;
            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    description = SharedGlobalStrings.So;
                    break;
                case DayOfWeek.Monday:
                    description = SharedGlobalStrings.Mo;
                    break;
                case DayOfWeek.Tuesday:
                    description = SharedGlobalStrings.Di;
                    break;
                case DayOfWeek.Wednesday:
                    description = SharedGlobalStrings.Mi;
                    break;
                case DayOfWeek.Thursday:
                    description = SharedGlobalStrings.Do;
                    break;
                case DayOfWeek.Friday:
                    description = SharedGlobalStrings.Fr;
                    break;
                case DayOfWeek.Saturday:
                    description = SharedGlobalStrings.Sa;
                    break;
            }
            return description;
        }

        /// <summary>
        /// Only the six periods handled in GetStartDate and GetEndDate have a label here; Year and
        /// FromBeginningOfTime get none.
        /// </summary>
        public static string GetDescription(Periods period)
        {
            string description = string.Empty;
            switch (period)
            {
                case Periods.Today:
                    description = SharedGlobalStrings.AktuellerTag;
                    break;
                case Periods.PreviousDay:
                    description = SharedGlobalStrings.Vortag;
                    break;
                case Periods.PreviousWeek:
                    description = SharedGlobalStrings.Vorwoche;
                    break;
                case Periods.PreviousMonth:
                    description = SharedGlobalStrings.Vormonat;
                    break;
                case Periods.LastXDays:
                    description = SharedGlobalStrings.LetzteXTage;
                    break;
                case Periods.FirstOfMonthUntilNow:
                    description = SharedGlobalStrings.VomErstenDesMonatsBisHeute;
                    break;
            }
            return description;
        }

        /// <summary>
        /// Formatiert einen Tag des Monats korrekt je nach Sprache.
        /// Deutsch: "25" → "25." | übrige Sprachen: "25" → "25th"
        /// </summary>
        public static string GetDayOfMonthAsString(int num)
        {
            // Reads the global options singleton, so the result follows the language set at call
            // time.
            var language = Options.Instance.General.Language;
            // German uses the dot suffix for every number, including zero and negatives. As in
            // Options.GetCulture, every language but "English" counts as German.
            if (!language.Equals("English"))
                return num + SharedGlobalStrings.DayOfMonthSuffixDot;

            // English ordinal suffixes apply only to positive numbers, so zero and negatives are
            // returned bare.
            if (num <= 0)
                return num.ToString();

            // Checked before the last digit so 11, 12 and 13, and likewise 111 or 212, take the Th
            // suffix instead of St, Nd or Rd.
            var mod100 = num % 100;
            if (mod100 >= 11 && mod100 <= 13)
                return num + SharedGlobalStrings.DayOfMonthSuffixTh;

            // Last digit picks the suffix: 21 gets St, 22 Nd, 23 Rd, and 24 or 30 Th.
            switch (num % 10)
            {
                case 1: return num + SharedGlobalStrings.DayOfMonthSuffixSt;
                case 2: return num + SharedGlobalStrings.DayOfMonthSuffixNd;
                case 3: return num + SharedGlobalStrings.DayOfMonthSuffixRd;
                default: return num + SharedGlobalStrings.DayOfMonthSuffixTh;
            }
        }
    }
}
