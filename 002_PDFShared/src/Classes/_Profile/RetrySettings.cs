/*
 * Holds a profile's retry policy: whether retrying is on, how many tries are allowed, and a time
 * window given as a number and a unit. The window is split evenly over the allowed tries, and the
 * wait is counted from a RetryInfo's last recorded error (its last retry error, or else its
 * initial one). Remaining tries are MaxRetries minus the retry errors already recorded, and once
 * that reaches zero, or retrying is off, no further try is due.
 */
using PDFShared.Classes._Retry;

namespace PDFShared.Classes._Profile;

public class RetrySettings
{
    public enum DateUnits
    {
        Second,

        Minute,

        Hour,

        Day,
    }

    private bool active;

    private int maxRetries = 3;

    private int timeSpanValue = 1;

    private DateUnits dateUnit = DateUnits.Hour;

    public bool Active
    {
        get
        {
            return active;
        }
        set
        {
            active = value;
        }
    }

    public int MaxRetries
    {
        get
        {
            return maxRetries;
        }
        set
        {
            maxRetries = value;
        }
    }

    public int TimeSpanValue
    {
        get
        {
            return timeSpanValue;
        }
        set
        {
            timeSpanValue = value;
        }
    }

    public DateUnits DateUnit
    {
        get
        {
            return dateUnit;
        }
        set
        {
            dateUnit = value;
        }
    }

    /// <summary>
    /// Compares UTC times: with the default 1 hour and 3 tries the interval is 1200 s, so a retry
    /// whose last error was stamped 20 minutes ago is due.
    /// </summary>
    public bool GetIsTimeForNextTry(RetryInfo retryInfo)
    {
        if (!Active || GetRemainingTries(retryInfo) == 0)
        {
            return false;
        }

        TimeSpan timeSpan = GetRetryInterval();
        return DateTime.UtcNow - retryInfo.GetLastErrorInfo().TimeStamp >= timeSpan;
    }

    /// <summary>
    /// Uses the local timestamp and DateTime.Now because the result is display text; a due time
    /// that has already passed is shown as InKürze, not as a past date.
    /// </summary>
    public string GetTimeForNextTry(RetryInfo retryInfo)
    {
        if (!Active || GetRemainingTries(retryInfo) == 0)
        {
            return StringTable.Get(-839588747);
        }

        TimeSpan timeSpan = GetRetryInterval();
        DateTime dateTime = retryInfo.GetLastErrorInfo().LocalDateTime.Add(timeSpan);
        if (dateTime <= DateTime.Now)
        {
            return SharedGlobalStrings.InKürze;
        }

        return dateTime.ToString(AppData.OriginalCulture);
    }

    public string GetRemainingTriesAsString(RetryInfo retryInfo)
    {
        return $"{GetRemainingTries(retryInfo)}{StringTable.Get(-839589042)}{SharedGlobalStrings.Versuche}";
    }

    /// <summary>
    /// Ignores Active and MaxRetries, so any retry whose last error is seven or more days old
    /// qualifies.
    /// </summary>
    public bool GetShouldBeRemoved(RetryInfo retryInfo)
    {
        DateTime timeStamp = retryInfo.GetLastErrorInfo().TimeStamp;
        DateTime utcNow = DateTime.UtcNow;
        return (utcNow - timeStamp).TotalDays >= 7.0;
    }

    public bool GetShouldBeExcluded(RetryInfo retryInfo)
    {
        return !Active || GetRemainingTries(retryInfo) == 0;
    }

    /// <summary>
    /// Example: MaxRetries 3 with one retry error gives 2, and three or more errors give 0, never a
    /// negative count.
    /// </summary>
    public int GetRemainingTries(RetryInfo retryInfo)
    {
        if (!Active || retryInfo.RetryErrors.Count >= MaxRetries)
        {
            return 0;
        }

        return MaxRetries - retryInfo.RetryErrors.Count;
    }

    public static string GetDescription(DateUnits dateUnit)
    {
        switch (dateUnit)
        {
            case DateUnits.Second:
                return SharedGlobalStrings.Sekunden;
            case DateUnits.Minute:
                return SharedGlobalStrings.Minuten;
            case DateUnits.Hour:
                return SharedGlobalStrings.Stunden;
            case DateUnits.Day:
                return SharedGlobalStrings.Tage;
            default:
                return string.Empty;
        }
    }

    private TimeSpan GetRetryInterval()
    {
        // Writes the clamp back into MaxRetries, so a setting of 0 or less becomes 1 and the
        // division cannot be by zero. Integer division drops the remainder: 10 seconds over 3
        // tries gives 3 s.
        MaxRetries = Math.Max(MaxRetries, 1);
        return TimeSpan.FromSeconds((double)(GetTotalSeconds() / MaxRetries));
    }

    private int GetTotalSeconds()
    {
        TimeSpan timeSpan;
        switch (DateUnit)
        {
            case DateUnits.Second:
                timeSpan = TimeSpan.FromSeconds((double)TimeSpanValue);
                break;
            case DateUnits.Minute:
                timeSpan = TimeSpan.FromMinutes((double)TimeSpanValue);
                break;
            case DateUnits.Hour:
                timeSpan = TimeSpan.FromHours((double)TimeSpanValue);
                break;
            case DateUnits.Day:
                timeSpan = TimeSpan.FromDays((double)TimeSpanValue);
                break;
            default:
                // A DateUnit value outside the enum throws here, while GetDescription returns an
                // empty string for it.
                throw new ArgumentOutOfRangeException();
        }

        return (int)timeSpan.TotalSeconds;
    }
}
