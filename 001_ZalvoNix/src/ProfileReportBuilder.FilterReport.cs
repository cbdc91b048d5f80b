/*
 * Builds the filter section of a profile report as lines in a shared ItemTag list. It first
 * gathers one description per configured filter criterion and per active extraction-result filter,
 * then writes them under a header that shows their count. When a preview run is available, it adds
 * the match outcome, per-file results for the example files and the profile detection report.
 * DescribeExtractionFilter turns one extraction filter into multi-line text, and
 * AppendProcessingSchedule lists the profile or global processing windows. Lines appear in the
 * report in the order the Add*Line helpers are called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Dialogs;
using static PDFShared.Classes._Data.Barcode;
using PDFShared.Classes._Data.Apps;
using PDFShared.Classes._Forms;
using PDFShared.Classes._Profile;
using PDFShared.Classes._Helpers;
using PDFShared.Classes._Extensions;
using PDFShared.Classes._Service;
using PDFShared.Classes._Options;
using Crit = PDFShared.Classes.Filter.Criteria;
using ZalvoNix.Settings.Forms.Profiles;

public static partial class ProfileReportBuilder
{
    /// <summary>
    /// Writes the criteria list, then the preview results, then the detection report into
    /// listItems; with no preview it stops after the criteria.
    /// </summary>
    private static void BuildFilterReport(List<ItemTag> listItems, Profile profile, ProfileTestResult runResults)
    {
        // A null profile filter is replaced by a new Filter, so the criteria below are read
        // without a null check on the filter itself.
        var filter = profile.Filter ?? new Filter();
        var names = new List<string>();
        // A text criterion is listed only when its string is non-empty; each "DNC" variant is
        // checked and listed as its own criterion.
        Append(Crit.FilePath, filter.FILE_Path);
        Append(Crit.FilePathDNC, filter.FILE_PathDNC);
        Append(Crit.FileName, filter.FILE_Name);
        Append(Crit.FileNameDNC, filter.FILE_NameDNC);
        Append(Crit.PDFText, filter.PDF_Text);
        Append(Crit.PDFTextDNC, filter.PDF_TextDNC);
        Append(Crit.PDFAuthor, filter.PDF_Author);
        Append(Crit.PDFAuthorDNC, filter.PDF_AuthorDNC);
        Append(Crit.PDFTitle, filter.PDF_Title);
        Append(Crit.PDFTitleDNC, filter.PDF_TitleDNC);
        Append(Crit.PDFSubject, filter.PDF_Subject);
        Append(Crit.PDFSubjectDNC, filter.PDF_SubjectDNC);
        Append(Crit.PDFKeywords, filter.PDF_Keywords);
        Append(Crit.PDFKeywordsDNC, filter.PDF_KeywordsDNC);
        Append(Crit.PDFCreator, filter.PDF_Creator);
        Append(Crit.PDFCreatorDNC, filter.PDF_CreatorDNC);
        Append(Crit.PDFProducer, filter.PDF_Producer);
        Append(Crit.PDFProducerDNC, filter.PDF_ProducerDNC);
        Append(Crit.PDFAttachmentName, filter.PDF_AttachmentName);
        Append(Crit.PDFAttachmentNameDNC, filter.PDF_AttachmentNameDNC);
        // A comparison criterion counts as configured whenever its operator is anything other than
        // None.
        AppendIf(Crit.FileSize, filter.FILE_Size.Operator != FileSizeFilter.ComparisonOperators.None);
        AppendIf(Crit.DateFileCreated, filter.FILE_DateCreated.Operator != DateFilter.ComparisonOperators.None);
        AppendIf(Crit.DateFileModified, filter.FILE_DateModified.Operator != DateFilter.ComparisonOperators.None);
        AppendIf(Crit.DatePDFCreated, filter.PDF_DateCreated.Operator != DateFilter.ComparisonOperators.None);
        AppendIf(Crit.DatePDFModified, filter.PDF_DateModified.Operator != DateFilter.ComparisonOperators.None);
        AppendIf(Crit.PageCount, filter.PDF_PageCount.Operator != NumberFilter.ComparisonOperators.None);
        AppendIf(Crit.CharacterCount, filter.PDF_CharacterCount.Operator != NumberFilter.ComparisonOperators.None);
        AppendIf(Crit.AttachmentCount, filter.PDF_AttachmentCount.Operator != NumberFilter.ComparisonOperators.None);
        AppendIf(Crit.PageNumberOddEven, filter.PDF_PageNumberOddEven.Operator != PDFShared.Classes._Filter.PageNumberOddEvenFilter.ComparisonOperators.None);
        AppendIf(Crit.BarcodeValue, filter.GetUsesBarcodeData());

        // Marks where extraction entries begin. For example, with 3 plain criteria and 2 active
        // extraction rules, indices 3 and 4 later get settings details attached.
        var extractionBaseCount = names.Count;
        #region Datenextraktion
        if (filter.GetUsesExtractionData())
        {
            // Missing extraction rules or a missing filter item list fall back to empty lists, so
            // the loop then adds nothing.
            var rules = profile.ExtractionRules?.Items ?? new List<DataExtractionRule>();
            foreach (var item in (filter.PDF_ExtractionResult?.Items ?? new List<ExtractionResultFilterItem>()).Where(x => x.GetIsActive()))
            {
                // The rule is looked up by Id, and the first match wins if Ids repeat. An unknown
                // Id falls back to a numbered name built from RuleId.
                var r = rules.FirstOrDefault(x => x.General.Id == item.RuleId);
                var ruleName = r?.General?.Name ?? string.Format(global::LocalizedStrings.RuleNumberFormat(), item.RuleId);
                names.Add(string.Format(global::LocalizedStrings.LocalizedString30(), ruleName, DescribeExtractionFilter(item)));
            }
        }
        #endregion

        // The header count includes the extraction entries, because names already holds both
        // kinds.
        AddHeaderLine(listItems, $"{(global::LocalizedStrings.LocalizedText35())} ({names.Count})");
        // An empty list still gets a line, so the section is never just a bare header.
        if (names.Count == 0)
            AddInfoLine(listItems, 1, global::LocalizedStrings.NoFilterCriteria());
        for (var i = 0; i < names.Count; i++)
        {
            AddInfoLine(listItems, 1, names[i]);
            // Extraction lines are tagged with a link to the Filter settings section. The tag goes
            // on the last item in listItems, which is the line AddInfoLine just appended.
            if (i >= extractionBaseCount)
                listItems[listItems.Count - 1].SetDetails(new ItemWithIndex(ProfileSettingsForm.SettingsSection.Filter, -1, true));
        }

        // Without a preview run there is no match or file data, so the section ends after the
        // criteria.
        if (IsPreviewAvailable(runResults) == false)
            return;

        // A match gives a plain detail line. A mismatch gives a warning that includes the
        // unwrapped filter result text.
        if (runResults.GetIsFilterMatch())
            AddDetailLine(listItems, 1, global::LocalizedStrings.LocalizedString60());
        else
            AddWarningLine(listItems, 1, string.Format(global::LocalizedStrings.LocalizedString61(), UnwrapDisplayValue(runResults.GetFilterResultText())));

        AppendMatchedFiles(listItems, runResults);
        WriteProfileDetectionReport(listItems, profile, runResults);

        #region Local Functions

        // Local helpers add to the captured names list, using the shared criterion description
        // instead of the field value.
        void Append(Crit crit, string value)
        {
            if (string.IsNullOrEmpty(value)) return;
            names.Add(Filter.GetCriterionDescription(crit));
        }

        void AppendIf(Crit crit, bool active)
        {
            if (active == false) return;
            names.Add(Filter.GetCriterionDescription(crit));
        }
        #endregion
    }

    #region Private Functions
    /// <summary>
    /// Each configured part becomes one line, joined with newlines. An item with state Any and no
    /// values or operators yields an empty string.
    /// </summary>
    private static string DescribeExtractionFilter(ExtractionResultFilterItem item)
    {
        var lines = new List<string>();
        if (item.RequiredState != ExtractionResultFilterItem.ExtractionStates.Any)
        {
            lines.Add(ExtractionResultFilterItem.GetExtractionStateName(item.RequiredState));
        }
        if (string.IsNullOrEmpty(item.ValueC) == false)
        {
            lines.Add($"{SharedGlobalStrings.Enthält}: {item.ValueC}");
        }
        if (string.IsNullOrEmpty(item.ValueDNC) == false)
        {
            lines.Add($"{SharedGlobalStrings.EnthältNicht}: {item.ValueDNC}");
        }
        if (item.DateFilter is DateFilter df)
        {
            if (df.Operator != DateFilter.ComparisonOperators.None)
            {
                // Between prints both dates as dd.MM.yyyy in AppData.OriginalCulture; every other
                // operator prints a value and a period name.
                lines.Add(df.Operator == DateFilter.ComparisonOperators.Between
                    ? $"{DateFilter.GetOperatorName(df.Operator)}: {df.DateFrom.ToString("dd.MM.yyyy", AppData.OriginalCulture)} {SharedGlobalStrings.und} {df.DateTo.ToString("dd.MM.yyyy", AppData.OriginalCulture)}"
                    : $"{DateFilter.GetOperatorName(df.Operator)}: {df.Value} {DateFilter.GetPeriodName(df.Period)}");
            }
        }
        if (item.NumberFilter is NumberFilter nf)
        {
            if (nf.Operator != NumberFilter.ComparisonOperators.None)
            {
                // Between shows both bounds; every other operator shows only Value1.
                lines.Add(nf.Operator == NumberFilter.ComparisonOperators.Between
                    ? $"{NumberFilter.GetOperatorName(nf.Operator)}: {nf.Value1} {SharedGlobalStrings.und} {nf.Value2}"
                    : $"{NumberFilter.GetOperatorName(nf.Operator)}: {nf.Value1}");
            }
        }
        return string.Join(Environment.NewLine, lines);
    }

    private static void AppendMatchedFiles(List<ItemTag> listItems, ProfileTestResult runResults)
    {
        // Because && binds tighter than ||, this returns when examples were not processed, or when
        // there are neither file checks nor skipped files.
        if (!runResults.GetExamplesProcessed() || runResults.GetFileChecks().Count == 0 && runResults.GetSkippedFileCount() == 0)
            return;

        // The +1 counts the preview file itself alongside the example files. For example, 4 checks
        // with 3 error-free and a filter match give saved 4 and total 5.
        var total = runResults.GetFileChecks().Count + 1;
        var saved = runResults.GetFileChecks().Count(x => string.IsNullOrEmpty(x.GetError())) + (runResults.GetIsFilterMatch() ? 1 : 0);

        AddDetailLine(listItems, 1, string.Format(global::LocalizedStrings.LocalizedString13(), saved, total));

        // Only failed checks are listed, each shown by file name only. An error that unwraps to
        // empty text is replaced by a generic message.
        foreach (var it in runResults.GetFileChecks().Where(x => !string.IsNullOrEmpty(x.GetError())))
        {
            var batList = UnwrapDisplayValue(it.GetError());
            if (batList.Length == 0) batList = global::LocalizedStrings.LocalizedString63();

            AddDetailLine(listItems, 2, $"{Path.GetFileName(it.GetPath())}{SharedGlobalStrings.TrennzeichenKolonLeerzeichen}{string.Format(global::LocalizedStrings.LocalizedString61(), batList)}");
        }

        // Skipped files are reported as a single error line with their count, not one line per
        // file.
        if (runResults.GetSkippedFileCount() > 0)
            AddErrorLine(listItems, 2, string.Format(global::LocalizedStrings.LocalizedString14(), runResults.GetSkippedFileCount()));
    }
    /// <summary>
    /// The profile schedule takes precedence. The global window is used only when the profile
    /// schedule is off, the processing options exist and LimitProcessingWindow is set.
    /// </summary>
    private static void AppendProcessingSchedule(List<ItemTag> items, Profile profile, ProfileTestResult runResults)
    {
        var general = profile.General ?? new General();
        var opts = Options.Instance?.Processing;
        var useProfile = general.UseProfileProcessingSchedule;
        var useGlobal = !useProfile && opts != null && opts.LimitProcessingWindow;
        if (!useProfile && !useGlobal)
            return;

        AddHeaderLine(items, SharedGlobalStrings.Verarbeitungszeiten);
        // The current time is read once, so the schedule check below is made against that single
        // value.
        var now = ProcessingScheduleValidator.GetNow();

        if (useProfile)
        {
            var slots = general.ProcessingSchedule ?? new List<ProcessingTimeSlot>();
            // A profile schedule with no slots means no restriction, and that is stated
            // explicitly.
            if (slots.Count == 0)
                AddInfoLine(items, 1, SharedGlobalStrings.KeineEinschraenkung);
            foreach (var slot in slots)
                AddInfoLine(items, 1, ProcessingScheduleValidator.GetSlotSummary(slot));
            // The out-of-schedule error is shown only for a preview run, when the current time
            // fits none of the slots.
            if (IsPreviewAvailable(runResults) && !ProcessingScheduleValidator.IsTimeValid(slots, now))
                AddErrorLine(items, 1, global::LocalizedStrings.LocalizedString16());
        }

        if (useGlobal)
        {
            // Summarizes the global window as its weekdays plus a from–to range, with both times
            // in the short TimeSpan format.
            AddInfoLine(items, 1, string.Format(global::LocalizedStrings.MessageSummaryGlobalWindow(),
                ProcessingScheduleValidator.GetWeekdaysSummary(opts.ProcessWeekdays),
                string.Format(SharedGlobalStrings.VonXBisY,
                    opts.ProcessFrom.ToString(FormatHelper.TimeSpanShortFormat),
                    opts.ProcessTo.ToString(FormatHelper.TimeSpanShortFormat))));
            if (IsPreviewAvailable(runResults) && !EnvironmentValidator.GetIsValidProcessingWindow(now))
                AddErrorLine(items, 1, global::LocalizedStrings.MessageSummaryOutsideGlobalWindow());
        }
    }
    #endregion Private Functions
}
