/*
 * Builds the list of selectable entries, each pairing a ProcessedLogCache.ItemScope value with its
 * localized display text. BuildChoices walks every enum value and keeps only those for which
 * DescribeKind returns non-blank text, so any value without a case in the switch is left out of
 * the list.
 */
using System;
using System.Collections.Generic;

public sealed class ActivationChoice
{
    /// <summary>
    /// Backing field for GetKind and SetKind; holds the enum value this entry stands for.
    /// </summary>
    ProcessedLogCache.ItemScope m_TrialReminderStatus;
    string m_DisplayName;

    public ProcessedLogCache.ItemScope GetKind()
    {
        return m_TrialReminderStatus;
    }

    public void SetKind(ProcessedLogCache.ItemScope value)
    {
        m_TrialReminderStatus = value;
    }

    public string GetDescription()
    {
        return m_DisplayName;
    }

    public void SetDescription(string value)
    {
        m_DisplayName = value;
    }

    public static List<ActivationChoice> BuildChoices()
    {
        List<ActivationChoice> result = new List<ActivationChoice>();
        foreach (ProcessedLogCache.ItemScope mode in System.Enum.GetValues(typeof(ProcessedLogCache.ItemScope)))
        {
            // DescribeKind is called twice per kept value, once for this filter and once for the
            // stored text.
            if (!string.IsNullOrWhiteSpace(DescribeKind(mode)))
                result.Add(new ActivationChoice()
                {
                    m_TrialReminderStatus = mode,
                    m_DisplayName = DescribeKind(mode)
                });
        }
        return result;
    }

    public static string DescribeKind(ProcessedLogCache.ItemScope trialReminderStatus)
    {
        // Starts empty, so a value not matched below yields an empty string, which BuildChoices
        // treats as not selectable.
        string trialReminderText = string.Empty;

        switch (trialReminderStatus)
        {
            case ProcessedLogCache.ItemScope.Both:
                trialReminderText = LocalizedStrings.KindBothText();
                break;

            case ProcessedLogCache.ItemScope.Regular:
                trialReminderText = LocalizedStrings.KindRegularText();
                break;

            case ProcessedLogCache.ItemScope.Retry:
                trialReminderText = LocalizedStrings.KindRetryText();
                break;

            case ProcessedLogCache.ItemScope.Subsequent:
                trialReminderText = LocalizedStrings.KindSubsequentText();
                break;
        }

        return trialReminderText;
    }
}
