/*
 * Describes one scheduling rule for when processing may run. Which days it covers comes from the
 * repeat type, nth value, weekday selection, day of month and period. Which times it covers comes
 * from a single time or a from–to range. An optional catch-up span is kept with a value and unit.
 * GetAtWindowLength combines the options' check interval with that catch-up span into one window
 * length. GetEffectiveWeekdays turns the weekday presets into a concrete set of days. The static
 * helpers map each enum value to its display text in SharedGlobalStrings, falling back to the enum
 * name.
 */
using System;
using System.Collections.Generic;

namespace PDFShared.Classes._Profile;

public class ProcessingTimeSlot
{
    /// <summary>
    /// The default TimeFrom and TimeTo below sit on this same date, 1 January 2000.
    /// </summary>
    public static readonly DateTime TimeBaseDate = new DateTime(2000, 1, 1, 0, 0, 0);

    public enum RepeatTypes
    {
        Every,
        EveryFirst,
        EveryNth,
        EveryNthLast,
        EveryLast
    }

    public enum WeekdayTypes
    {
        SpecificDays,
        WorkdaysExcludingSaturday,
        WorkdaysIncludingSaturday,
        Day
    }

    public enum PeriodTypes
    {
        None,
        OfWeek,
        OfMonth,
        OfYear
    }

    public enum TimeTypes
    {
        At,
        FromTo,

        // The main program's screenshot captures name these.
        Period
    }

    public enum CatchUpUnits
    {
        Minutes,
        Hours,
        Days,

        // The main program's editors and menus list these names.
        Weeks
    }

    private RepeatTypes _repeatType = RepeatTypes.Every;
    private int _repeatNth = 1;
    private WeekdayTypes _weekdayType = WeekdayTypes.SpecificDays;
    /// <summary>
    /// The default selection is Monday to Friday.
    /// </summary>
    private HashSet<DayOfWeek> _weekdays = new()
    {
        DayOfWeek.Monday,
        DayOfWeek.Tuesday,
        DayOfWeek.Wednesday,
        DayOfWeek.Thursday,
        DayOfWeek.Friday
    };
    private int _dayOfMonth = 1;
    private PeriodTypes _periodType = PeriodTypes.None;
    private TimeTypes _timeType = TimeTypes.FromTo;
    private DateTime _timeFrom = new DateTime(2000, 1, 1, 9, 0, 0);
    private DateTime _timeTo = new DateTime(2000, 1, 1, 17, 0, 0);
    private bool _enableCatchUp = false;
    private int _catchUpValue = 30;
    private CatchUpUnits _catchUpUnit = CatchUpUnits.Minutes;

    public ProcessingTimeSlot() { }

    public RepeatTypes RepeatType
    {
        get => _repeatType;
        set => _repeatType = value;
    }

    public int RepeatNth
    {
        get => _repeatNth;
        set => _repeatNth = value;
    }

    public WeekdayTypes WeekdayType
    {
        get => _weekdayType;
        set => _weekdayType = value;
    }

    /// <summary>
    /// Replace makes Newtonsoft.Json assign a new set from the JSON instead of adding the stored
    /// days into the default Monday–Friday set. Without it, a stored {Saturday} would load as
    /// Monday to Saturday.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
    public HashSet<DayOfWeek> Weekdays
    {
        get => _weekdays;
        set => _weekdays = value;
    }

    public int DayOfMonth
    {
        get => _dayOfMonth;
        set => _dayOfMonth = value;
    }

    public PeriodTypes PeriodType
    {
        get => _periodType;
        set => _periodType = value;
    }

    public TimeTypes TimeType
    {
        get => _timeType;
        set => _timeType = value;
    }

    public DateTime TimeFrom
    {
        get => _timeFrom;
        set => _timeFrom = value;
    }

    public DateTime TimeTo
    {
        get => _timeTo;
        set => _timeTo = value;
    }

    public bool EnableCatchUp
    {
        get => _enableCatchUp;
        set => _enableCatchUp = value;
    }

    public int CatchUpValue
    {
        get => _catchUpValue;
        set => _catchUpValue = value;
    }

    public CatchUpUnits CatchUpUnit
    {
        get => _catchUpUnit;
        set => _catchUpUnit = value;
    }

    /// <summary>
    /// Weekdays is copied into a new HashSet so that editing the clone's days leaves this instance
    /// unchanged. The remaining members are enums, ints, bools and DateTimes, which are copied by
    /// value. HashSet's copy constructor throws on null, so Weekdays must be set here.
    /// </summary>
    public ProcessingTimeSlot Clone()
    {
        return new ProcessingTimeSlot
        {
            RepeatType = RepeatType,
            RepeatNth = RepeatNth,
            WeekdayType = WeekdayType,
            Weekdays = new HashSet<DayOfWeek>(Weekdays),
            DayOfMonth = DayOfMonth,
            PeriodType = PeriodType,
            TimeType = TimeType,
            TimeFrom = TimeFrom,
            TimeTo = TimeTo,
            EnableCatchUp = EnableCatchUp,
            CatchUpValue = CatchUpValue,
            CatchUpUnit = CatchUpUnit
        };
    }

    /// <summary>
    /// With catch-up off, this returns the timer window alone. Otherwise it returns whichever of
    /// the two spans is longer. For example, a check interval of 120 s gives a 5-minute window, and
    /// an enabled 30-minute catch-up raises the result to 30 minutes.
    /// </summary>
    public TimeSpan GetAtWindowLength()
    {
        var windowLength = GetScheduleTimerIntervalTimeSpan();
        if (!EnableCatchUp) return windowLength;

        var catchUpTimeSpan = GetCatchUpTimeSpan();
        return catchUpTimeSpan > windowLength ? catchUpTimeSpan : windowLength;
    }

    /// <summary>
    /// The interval falls back to 120 s when Options, Processing or CheckInterval is unavailable or
    /// reading them throws. Math.Max turns zero or negative values into 1 s. Doubling 120 gives 240
    /// s, which is below the floor, so the result is 5 minutes. An interval of 600 gives 1200 s, or
    /// 20 minutes.
    /// </summary>
    internal static TimeSpan GetScheduleTimerIntervalTimeSpan()
    {
        int interval;
        try { interval = _Options.Options.Instance?.Processing?.CheckInterval ?? 120; }
        catch { interval = 120; }

        var calculatedInterval = TimeSpan.FromSeconds(2 * Math.Max(1, interval));
        var minimumSafeInterval = TimeSpan.FromMinutes(5);

        return calculatedInterval > minimumSafeInterval ? calculatedInterval : minimumSafeInterval;
    }

    /// <summary>
    /// Any unit without its own branch is read as minutes. CatchUpValue is used as given, with no
    /// range check.
    /// </summary>
    public TimeSpan GetCatchUpTimeSpan()
    {
        return CatchUpUnit switch
        {
            CatchUpUnits.Minutes => TimeSpan.FromMinutes(CatchUpValue),
            CatchUpUnits.Hours => TimeSpan.FromHours(CatchUpValue),
            CatchUpUnits.Days => TimeSpan.FromDays(CatchUpValue),
            _ => TimeSpan.FromMinutes(CatchUpValue)
        };
    }

    /// <summary>
    /// A fresh set is returned each time, so callers may change it without touching Weekdays.
    /// SpecificDays copies Weekdays, or returns an empty set when it is null. Day always yields an
    /// empty set. The two workday presets ignore Weekdays entirely.
    /// </summary>
    public HashSet<DayOfWeek> GetEffectiveWeekdays()
    {
        return WeekdayType switch
        {
            WeekdayTypes.SpecificDays => Weekdays != null ? new HashSet<DayOfWeek>(Weekdays) : new HashSet<DayOfWeek>(),
            WeekdayTypes.WorkdaysExcludingSaturday => new HashSet<DayOfWeek>
            {
                DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday,
                DayOfWeek.Thursday, DayOfWeek.Friday
            },
            WeekdayTypes.WorkdaysIncludingSaturday => new HashSet<DayOfWeek>
            {
                DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday,
                DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday
            },
            WeekdayTypes.Day => new HashSet<DayOfWeek>(),
            _ => Weekdays != null ? new HashSet<DayOfWeek>(Weekdays) : new HashSet<DayOfWeek>()
        };
    }

    /// <summary>
    /// This and the following name helpers map each listed value to a SharedGlobalStrings entry.
    /// Any value without a branch comes back as its enum name.
    /// </summary>
    public static string GetRepeatTypeName(RepeatTypes type)
    {
        return type switch
        {
            RepeatTypes.Every => SharedGlobalStrings.Jeden,
            RepeatTypes.EveryFirst => SharedGlobalStrings.JedenErsten,
            RepeatTypes.EveryNth => SharedGlobalStrings.JedenXten,
            RepeatTypes.EveryNthLast => SharedGlobalStrings.JedenXLetzten,
            RepeatTypes.EveryLast => SharedGlobalStrings.JedenLetzten,
            _ => type.ToString()
        };
    }

    public static string GetWeekdayTypeName(WeekdayTypes type)
    {
        return type switch
        {
            WeekdayTypes.SpecificDays => SharedGlobalStrings.WochentageProcessingSchedule,
            WeekdayTypes.WorkdaysExcludingSaturday => SharedGlobalStrings.WerktagExklSa,
            WeekdayTypes.WorkdaysIncludingSaturday => SharedGlobalStrings.WerktagInklSa,
            WeekdayTypes.Day => SharedGlobalStrings.TagProcessingSchedule,
            _ => type.ToString()
        };
    }

    /// <summary>
    /// None returns a literal text rather than an entry from SharedGlobalStrings.
    /// </summary>
    public static string GetPeriodTypeName(PeriodTypes type)
    {
        return type switch
        {
            PeriodTypes.None => "Keiner",
            PeriodTypes.OfWeek => SharedGlobalStrings.DerWoche,
            PeriodTypes.OfMonth => SharedGlobalStrings.DesMonats,
            PeriodTypes.OfYear => SharedGlobalStrings.DesJahres,
            _ => type.ToString()
        };
    }

    /// <summary>
    /// Only At and FromTo have their own texts; every other TimeTypes value is shown by its enum
    /// name.
    /// </summary>
    public static string GetTimeTypeName(TimeTypes type)
    {
        return type switch
        {
            TimeTypes.At => SharedGlobalStrings.UmProcessingSchedule,
            TimeTypes.FromTo => SharedGlobalStrings.VonBisProcessingSchedule,
            _ => type.ToString()
        };
    }

    public static string GetCatchUpUnitName(CatchUpUnits unit)
    {
        return unit switch
        {
            CatchUpUnits.Minutes => SharedGlobalStrings.MinutenProcessingSchedule,
            CatchUpUnits.Hours => SharedGlobalStrings.StundenProcessingSchedule,
            CatchUpUnits.Days => SharedGlobalStrings.TageProcessingSchedule,
            _ => unit.ToString()
        };
    }

    /// <summary>
    /// The fallback takes the first two characters of the enum name.
    /// </summary>
    public static string GetWeekdayAbbreviation(DayOfWeek day)
    {
        return day switch
        {
            DayOfWeek.Monday => SharedGlobalStrings.Mo,
            DayOfWeek.Tuesday => SharedGlobalStrings.Di,
            DayOfWeek.Wednesday => SharedGlobalStrings.Mi,
            DayOfWeek.Thursday => SharedGlobalStrings.Do,
            DayOfWeek.Friday => SharedGlobalStrings.Fr,
            DayOfWeek.Saturday => SharedGlobalStrings.Sa,
            DayOfWeek.Sunday => SharedGlobalStrings.So,
            _ => day.ToString().Substring(0, 2)
        };
    }
}
