/*
 * Holds a postponement setting: an on/off flag plus an amount and unit that default to 5 minutes.
 * It turns the setting into the earliest time processing may start, or into a localized unit name.
 */
using System;

namespace PDFShared.Classes;

public class Postponement
{
    public enum Units
    {
        Second,
        Minute,
        Hour,
        Day,
        Week,
        Month,
        Year
    }

    private bool mPostponeProcessing;
    private Units mUnit = Units.Minute;
    private int mValue = 5;

    public bool PostponeProcessing { get => mPostponeProcessing; set => mPostponeProcessing = value; }
    public Units Unit { get => mUnit; set => mUnit = value; }
    public int Value { get => mValue; set => mValue = value; }

    /// <summary>
    /// Adds Value in Unit to anchor without checking PostponeProcessing. Weeks become Value*7 days,
    /// and AddMonths clamps to the month end, so Jan 31 plus 1 month gives Feb 28 or 29. An
    /// undefined unit returns anchor unchanged.
    /// </summary>
    public DateTime GetEarliestProcessingTime(DateTime anchor)
    {
        return Unit switch
        {
            Units.Second => anchor.AddSeconds(Value),
            Units.Minute => anchor.AddMinutes(Value),
            Units.Hour => anchor.AddHours(Value),
            Units.Day => anchor.AddDays(Value),
            Units.Week => anchor.AddDays(Value * 7),
            Units.Month => anchor.AddMonths(Value),
            Units.Year => anchor.AddYears(Value),
            _ => anchor,
        };
    }

    /// <summary>
    /// Any value outside the seven named units falls back to ToString.
    /// </summary>
    public static string GetUnitName(Units unit)
    {
        return unit switch
        {
            Units.Second => SharedGlobalStrings.Sekunden,
            Units.Minute => SharedGlobalStrings.Minuten,
            Units.Hour => SharedGlobalStrings.Stunden,
            Units.Day => SharedGlobalStrings.Tage,
            Units.Week => SharedGlobalStrings.Wochen,
            Units.Month => SharedGlobalStrings.Monate,
            Units.Year => SharedGlobalStrings.Jahre,
            _ => unit.ToString(),
        };
    }
}
