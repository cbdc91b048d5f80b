/*
 * Turns a licence rejection reason, with an optional date and run count, into the texts shown or
 * recorded for it. GetRejectMessage picks localized strings in the current UI culture, while
 * GetRejectMessageInOriginalCulture picks a parallel set in the culture kept in AppData, which
 * BuildRejectNotice wraps into a notice. BuildRejectDetails assembles a culture-independent line
 * from a reason code, the date and the run count, and two predicates sort reasons into expiry
 * cases and retryable failures.
 */
using System;
using System.Globalization;
using System.Threading;

public static class LicenseMessages
{
    /// <summary>
    /// True for Expired and LicenseOutOfDate whatever the run count. Version counts as expiry only
    /// when runCount is 0, so Version with runCount 3 gives false, and every other reason gives
    /// false.
    /// </summary>
    public static bool IsExpirationReason(Decryption.Version4.LicenseRejectReason reason, int runCount)
    {
        if (reason != Decryption.Version4.LicenseRejectReason.Expired
            && reason != Decryption.Version4.LicenseRejectReason.LicenseOutOfDate)
        {
            if (reason == Decryption.Version4.LicenseRejectReason.Version)
            {
                return runCount == 0;
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Activation could not be carried out, as opposed to the key being refused: the key was not
    /// rejected for a reason of its own and the licence server gave no answer (0) or a server error
    /// (5xx). The licence dialog then offers to retry.
    /// </summary>
    public static bool IsUnableToActivateError(Decryption.Version4.LicenseRejectReason reason, int serverStatusCode)
    {
        return reason == Decryption.Version4.LicenseRejectReason.None
            && (serverStatusCode == 0 || serverStatusCode >= 500);
    }

    public static string GetRejectMessage(
        Decryption.Version4.LicenseRejectReason reason,
        DateTime date)
    {
        // FormatDate yields an empty string for DateTime.MinValue, so the Version and Environment
        // messages then fill their placeholder with nothing.
        string text = FormatDate(date, Thread.CurrentThread.CurrentUICulture);
        // None and any reason not listed get the generic ResourceString07 text rather than an
        // empty string, unlike the original-culture variant below.
        return reason switch
        {
            Decryption.Version4.LicenseRejectReason.Compony  => LocalizedStrings.LocalizedText48(),
            Decryption.Version4.LicenseRejectReason.Expired  => LocalizedStrings.LocalizedText492(),
            Decryption.Version4.LicenseRejectReason.Globle   => LocalizedStrings.LocalizedText502(),
            Decryption.Version4.LicenseRejectReason.Message  => LocalizedStrings.LocalizedText51(),
            Decryption.Version4.LicenseRejectReason.Version  => string.Format(LocalizedStrings.LocalizedText522(), text),
            Decryption.Version4.LicenseRejectReason.Environment  => string.Format(LocalizedStrings.LocalizedText532(), text),
            Decryption.Version4.LicenseRejectReason.MachineCode  => LocalizedStrings.LocalizedText542(),
            _  => LocalizedStrings.ResourceString07(),
        };
    }

    public static string GetRejectMessageInOriginalCulture(Decryption.Version4.LicenseRejectReason reason, DateTime date)
    {
        // Falls back to the current culture when AppData holds no original culture.
        string text = FormatDate(date, PDFShared.Classes.AppData.OriginalCulture ?? CultureInfo.CurrentCulture);
        // Unlisted reasons, None included, map to an empty string, which BuildRejectNotice takes
        // as the cue for its fallback text.
        return reason switch
        {
            Decryption.Version4.LicenseRejectReason.Compony  => LocalizedStrings.LocalizedText552(),
            Decryption.Version4.LicenseRejectReason.Expired  => LocalizedStrings.LocalizedText562(),
            Decryption.Version4.LicenseRejectReason.Globle   => LocalizedStrings.LocalizedText572(),
            Decryption.Version4.LicenseRejectReason.Message  => LocalizedStrings.LocalizedText582(),
            Decryption.Version4.LicenseRejectReason.Version  => string.Format(LocalizedStrings.LocalizedText592(), text),
            Decryption.Version4.LicenseRejectReason.Environment  => string.Format(LocalizedStrings.LocalizedText602(), text),
            Decryption.Version4.LicenseRejectReason.MachineCode  => LocalizedStrings.LocalizedText612(),
            _  => string.Empty,
        };
    }

    public static string BuildRejectNotice(Decryption.Version4.LicenseRejectReason reason, DateTime date)
    {
        string text = GetRejectMessageInOriginalCulture(reason, date);
        // An empty message means the reason had no specific text, so a generic one is substituted.
        if (string.IsNullOrEmpty(text))
        {
            text = LocalizedStrings.LocalizedText622();
        }

        // The message sits between the same pair of table strings that bracket the date in
        // BuildRejectDetails.
        return LocalizedStrings.LocalizedText63() + StringTable.Get(25303781) + text + StringTable.Get(25303772);
    }

    public static string BuildRejectDetails(Decryption.Version4.LicenseRejectReason reason, DateTime date, int runCount)
    {
        // The reason code always comes first, and the date and run count follow only when they
        // carry a value.
        string text = StringTable.Get(25301228) + GetReasonCode(reason);
        // MinValue means no date. The invariant culture keeps the details the same under any user
        // locale.
        if (date != DateTime.MinValue)
        {
            text = text + StringTable.Get(25303781) + date.ToString(StringTable.Get(25301190), CultureInfo.InvariantCulture) + StringTable.Get(25303772);
        }

        // A zero run count is left out.
        if (runCount != 0)
        {
            text = text + StringTable.Get(25301045) + runCount.ToString(CultureInfo.InvariantCulture);
        }

        return text;
    }

    /// <summary>
    /// Unlisted reasons share a single fallback code.
    /// </summary>
    private static string GetReasonCode(Decryption.Version4.LicenseRejectReason reason)
    {
        return reason switch
        {
            Decryption.Version4.LicenseRejectReason.Compony  => StringTable.Get(25301031),
            Decryption.Version4.LicenseRejectReason.Expired  => StringTable.Get(25301004),
            Decryption.Version4.LicenseRejectReason.Globle   => StringTable.Get(25301096),
            Decryption.Version4.LicenseRejectReason.Message  => StringTable.Get(25301057),
            Decryption.Version4.LicenseRejectReason.Version  => StringTable.Get(25301413),
            Decryption.Version4.LicenseRejectReason.Environment  => StringTable.Get(25301385),
            Decryption.Version4.LicenseRejectReason.MachineCode  => StringTable.Get(25301496),
            _  => StringTable.Get(25301481),
        };
    }

    private static string FormatDate(DateTime date, CultureInfo culture)
    {
        if (date != DateTime.MinValue)
        {
            return date.ToString(StringTable.Get(25301464), culture);
        }

        return string.Empty;
    }
}
