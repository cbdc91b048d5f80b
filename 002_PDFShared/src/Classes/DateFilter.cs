/*
 * Describes a date filter and tests dates against it. Operator selects the test: None accepts
 * every date, and Between checks the fixed range from DateFrom to DateTo. OlderThan and NewerThan
 * compare against a point that GetStartDate computes as Value periods before the current time.
 * GetOperatorName and GetPeriodName supply the localized labels.
 */
using System;

namespace PDFShared.Classes
{
    public class DateFilter
    {
        #region Enums
        public enum ComparisonOperators
        {
            None,
            Between,
            OlderThan,
            NewerThan
        }

        public enum Periods
        {
            Days,
            Weeks,
            Months,
            Years,

            // The main program's editors and menus list these names.
            Unbegrenzt
        }
        #endregion //Enums

        #region Fields
        private ComparisonOperators _Operator = ComparisonOperators.None;
        /// <summary>
        /// The default range is the whole calendar year in which the instance is created, from its
        /// first day to its last.
        /// </summary>
        private DateTime _DateFrom = new DateTime(DateTime.Today.Year, 1, 1);
        private DateTime _DateTo = new DateTime(DateTime.Today.Year, 12, 31);
        private Periods _Period = Periods.Weeks;
        private int _Value = 1;
        #endregion //Fields

        #region Properties
        public ComparisonOperators Operator { get => _Operator; set => _Operator = value; }
        public DateTime DateFrom { get => _DateFrom; set => _DateFrom = value; }
        public DateTime DateTo { get => _DateTo; set => _DateTo = value; }
        public Periods Period { get => _Period; set => _Period = value; }
        public int Value { get => _Value; set => _Value = value; }
        #endregion //Properties

        #region Methods
        public static string GetOperatorName(ComparisonOperators compOperator)
        {
            switch (compOperator)
            {
                case ComparisonOperators.None: return SharedGlobalStrings.NichtAusgewertet;
                case ComparisonOperators.Between: return SharedGlobalStrings.LiegtZwischen;
                case ComparisonOperators.OlderThan: return SharedGlobalStrings.istÄlterAls;
                case ComparisonOperators.NewerThan: return SharedGlobalStrings.istNeuerAls;
            }
            return string.Empty;
        }

        public static string GetPeriodName(Periods period)
        {
            switch (period)
            {
                case Periods.Days: return SharedGlobalStrings.Tage;
                case Periods.Weeks: return SharedGlobalStrings.Wochen;
                case Periods.Months: return SharedGlobalStrings.Monate;
                case Periods.Years: return SharedGlobalStrings.Jahre;
            }
            return string.Empty;
        }

        public bool GetIsValidDate(DateTime date)
        {
            switch (Operator)
            {
                case ComparisonOperators.None:
                    return true;
                case ComparisonOperators.Between:
                    // Both ends are included. DateTo is a day (the pickers give its midnight), so
                    // any time on that day is still inside.
                    return date >= DateFrom && date < DateTo.Date.AddDays(1);
                case ComparisonOperators.OlderThan:
                    // Both comparisons are strict, so a date exactly at the start point passes
                    // neither OlderThan nor NewerThan.
                    return date < GetStartDate();
                case ComparisonOperators.NewerThan:
                    return date > GetStartDate();
            }
            // Reached only for an Operator outside the four named values.
            throw new Exception("Datum ist in der Filteringabe ungültig");
        }

        private DateTime GetStartDate()
        {
            // The point is taken from DateTime.Now, not from today's midnight, so it moves through
            // the day: Value 2 with Weeks goes back 14 days to the current time of day. A Value of
            // zero gives now, and a negative Value gives a point in the future.
            switch (Period) 
            {
                case Periods.Days:
                    return DateTime.Now.AddDays(-Value);
                case Periods.Weeks:
                    return DateTime.Now.AddDays(-Value * 7);
                case Periods.Months:
                    return DateTime.Now.AddMonths(-Value);
                case Periods.Years:
                    return DateTime.Now.AddYears(-Value);
            }
            // Reached for Unbegrenzt or for any value outside the enum, which makes OlderThan and
            // NewerThan throw from GetIsValidDate.
            throw new Exception("Datum ist in der Filteringabe ungültig");
        }
        #endregion //Methods
    }
}
