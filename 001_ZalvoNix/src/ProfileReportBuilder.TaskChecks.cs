/*
 * Builds log lines describing what each task of a processing profile would do, using the current
 * AutomaticProcessingStore state and the task's settings. Each method appends detail, warning or
 * error entries to the shared logEntries list. The profileIndex value sets the level, and nested
 * per-part lines use profileIndex + 1. ProcessSplit returns the first resolved output path, or
 * null; the other task methods only log. GetFileNames shortens the file lists used by the e-mail
 * and merge checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;
using static PDFShared.Classes.ExtractManager;
using Patagames.Pdf.Net;

// ReSharper disable InconsistentNaming
// ReSharper disable InvertIf
// ReSharper disable EmptyNamespace
#nullable enable

public static partial class ProfileReportBuilder
{
    /// <summary>
    /// Protokolliert die Teildokumente der Trennen-Einstellungen mit dem aktuellen Store-Zustand.
    /// Gibt den Pfad der ersten Ausgabedatei zurück.
    /// </summary>
    private static string? ProcessSplit(List<ItemTag> logEntries,
        TaskSettingsSplit splitSettings,
        Profile profile,
        AutomaticProcessingStore store,
        List<Profile> allProfiles,
        int profileIndex)
    {
        // A null outcome means the store has no split result for these settings, so nothing is
        // logged and no path is returned.
        var splitStore = store.GetSplitOutcome(splitSettings, profile);
        if (splitStore is null)
        {
            return null;
        }

        // An oversized result is reported with the store's maximum split-file count and stops
        // before any part is listed.
        if (splitStore.GetIsOversized())
        {
            AddErrorLine(logEntries, profileIndex, string.Format(global::LocalizedStrings.LocalizedString37(), AutomaticProcessingStore.GetMaxSplitFiles()));
            return null;
        }

        // A stored split error is logged as a single-line warning, and no parts are listed.
        var splitError = splitStore.GetError();
        if (splitError != null)
        {
            AddWarningLine(logEntries, profileIndex, FlattenToSingleLine(splitError));
            return null;
        }

        // Only parts not discarded entirely count. If every part was discarded, the split yields
        // no document and an error is logged.
        var partsToPrint = splitStore.GetSplitParts().Where(o => !o.DiscardedEntirely).ToList();
        if (partsToPrint.Count == 0)
        {
            AddErrorLine(logEntries, profileIndex, SharedGlobalStrings.AlleSeitenVerworfenKeinTeildokument);
            return null;
        }
        // Exactly one part selects the singular text; any other count fills the plural format,
        // e.g. 3 parts gives the format with 3.
        AddDetailLine(logEntries, profileIndex, partsToPrint.Count == 1 ? global::LocalizedStrings.LocalizedString33() : string.Format(global::LocalizedStrings.LocalizedString32(), partsToPrint.Count));

        // sm may be null. Then every resolved name is an empty string, and the cross-profile
        // report below is skipped.
        var sm = splitSettings.StorageManager;
        string? lastOutputPath = null;
        int loggedPartCount = 0;
        // At most 20 kept parts are written to the log. Discarded parts are always logged and do
        // not count toward this limit.
        const int maxLoggedSplitParts = 20;
        // Walks the full part list rather than partsToPrint, so discarded parts appear in order
        // among the written ones.
        foreach (var part in splitStore.GetSplitParts())
        {
            if (part.DiscardedEntirely)
            {
                AddErrorLine(logEntries, profileIndex + 1, part.GetDiscardedPartText());
                continue;
            }

            // The counter keeps rising past the limit so the number of suppressed parts can be
            // reported after the loop. For example, 25 kept parts log 20 lines and report 5 more.
            loggedPartCount++;
            if (loggedPartCount > maxLoggedSplitParts)
            {
                continue;
            }

            // Each part gets a fresh storage config, filled with its batch index, bookmark title
            // and split value, so the storage manager resolves that part's own file name.
            var smc = store.CreateStorageConfig(null, default(FileFormats));
            smc.SplitBatchIndex = part.BatchIndex;
            smc.SplitBookmarkTitle = part.BookmarkName;
            smc.SplitValue = part.SplittingValue;

            string newFilename = sm?.GetStoragePathCombined(smc) ?? string.Empty;
            // Only the first resolved name is kept. An empty name also counts as set, because ??=
            // only checks for null, so it blocks later names.
            lastOutputPath ??= newFilename;
            // An empty page list is replaced by an encoded default text.
            string sourcePages = string.IsNullOrEmpty(part.SourcePages) ? EncodedStrings.Get(25302848) : part.SourcePages;

            // The format is chosen by whether the page text contains either of two encoded
            // strings. The batch index is shown 1-based, so BatchIndex 0 appears as part 1.
            var msg = string.Format(sourcePages.Contains(EncodedStrings.Get(25302144)) || sourcePages.Contains(EncodedStrings.Get(25299462)) ? global::LocalizedStrings.LocalizedString34() : global::LocalizedStrings.TeildokumentXMitDieSeiteXWurdeNachYGeschrieben(), part.BatchIndex + 1, sourcePages, newFilename);
            // When pages were dropped, a suffix states how many of the part's pages before
            // exclusion were discarded. A different text is used when the discarding happened
            // before splitting.
            if (part.DiscardedPageCount > 0)
            {
                msg += EncodedStrings.Get(25303781) + string.Format(part.DiscardedBeforeSplitting ? SharedGlobalStrings.SeitenVerworfenVorDemTrennenXvonY : SharedGlobalStrings.SeitenVerworfenXvonY, part.DiscardedPageCount, part.PageCountBeforeExclusion) + EncodedStrings.Get(25303772);
            }

            AddDetailLine(logEntries, profileIndex + 1, msg);
        }
        // Reports how many kept parts were left out of the log beyond the limit.
        if (loggedPartCount > maxLoggedSplitParts)
        {
            AddErrorLine(logEntries, profileIndex + 1, string.Format(global::LocalizedStrings.LocalizedString36(), loggedPartCount - maxLoggedSplitParts));
        }

        // The cross-profile check uses the folder of the first output file. It runs only when a
        // storage manager exists and does not overwrite the original.
        if (!string.IsNullOrEmpty(lastOutputPath) && sm is { OverwriteOriginal: false })
        {
            ReportFileAcrossProfiles(logEntries, profile, allProfiles, GetDirectoryNameSafe(lastOutputPath), profileIndex, true);
        }

        // An empty path is returned as null.
        return string.IsNullOrEmpty(lastOutputPath) ? null : lastOutputPath;
    }

    /// <summary>
    /// Logs the resolved command line of an external program for the given file.
    /// </summary>
    private static void RunExternalProgram(List<ItemTag> logEntries,
        TaskSettings taskSettings,
        AutomaticProcessingStore store,
        string fullPathFileName,
        int profileIndex)
    {
        // The task must expose an execution manager with RunProgram set. A blank program path, or
        // parameters lacking the encoded text, end the check without a log line.
        if (taskSettings is not IExecutionManager { ExecutionManager: { RunProgram: true } exec } ||
            string.IsNullOrWhiteSpace(exec.ProgramFullPath) ||
            !(exec.ProgramParameter ?? string.Empty).Contains(EncodedStrings.Get(25299446)))
        {
            return;
        }

        // Arguments are resolved against the file path together with the store's extraction
        // results, PDF info and process date.
        var args = exec.GetResolvedArguments(
            fullPathFileName,
            true,
            store.GetExtractionResults(),
            store.GetPdfInfo(),
            store.GetProcessDate());

        // Only the program's file name is shown, followed by the arguments flattened onto one
        // line. TrimEnd removes trailing whitespace from the formatted text.
        AddDetailLine(
            logEntries,
            profileIndex,
            string.Format(global::LocalizedStrings.LocalizedString20(), System.IO.Path.GetFileName(exec.ProgramFullPath.Trim()), FlattenToSingleLine(args)).TrimEnd());
    }

    /// <summary>
    /// Warns when dynamic-password encryption depends on an extraction rule that produced no result
    /// for the current document.
    /// </summary>
    private static void ValidateEncryptionRule(List<ItemTag> logEntries,
        string sourcePath,
        FileEncryptionSettings? settings,
        AutomaticProcessingStore store,
        int profileIndex)
    {
        // Only enabled encryption with the dynamic password type is checked.
        if (settings is not { Encrypt: true, PasswordType: FileEncryptionSettings.PasswordTypes.Dynamic })
        {
            return;
        }

        // Without rule info, the ID falls back to -1 and the name to empty. The warning then fires
        // unless some result's rule ID equals -1.
        int extractionRuleId = settings.RuleInfo?.ID ?? -1;
        string extractionRuleName = settings.RuleInfo?.Name ?? string.Empty;
        bool extractionRuleFieldPresent = store.GetExtractionResults().Any(result =>
            result.Rule?.General?.Id == extractionRuleId);
        if (!extractionRuleFieldPresent)
        {
            AddWarningLine(logEntries, profileIndex, string.Format(global::LocalizedStrings.VerschluesselungsregelOhneErgebnisXY(), sourcePath, extractionRuleName));
        }
    }

    /// <summary>
    /// True only when the profile has an extraction rule list containing at least one non-null
    /// rule; null collections give false.
    /// </summary>
    private static bool HasExtractionRules(Profile profile)
    {
        return profile.ExtractionRules?.Items?.Any(rule => rule is not null) == true;
    }
    /// <summary>
    /// Logs the printer name and the pages to print, derived from the page range settings and the
    /// source page count.
    /// </summary>
    private static void ProcessPrint(List<ItemTag> logEntries,
        TaskSettingsPrint taskSettingsPrint, AutomaticProcessingStore store, int profileIndex)
    {
        // Missing print settings or page range fall back to newly created default objects.
        var pps = taskSettingsPrint.PrintSettings ?? new PagePrintSettings();
        string printerName = pps.UseDefaultPrinter ? SharedGlobalStrings.Standarddrucker : pps.PrinterName;
        var pageRange = pps.PageRange ?? new PageRange();
        int srcPages = store.GetPageCount();
        string rangeText;
        switch (pageRange.Range)
        {
            case PageRange.Ranges.SomePages:
                // If the range cannot be applied to srcPages, a warning ends the check. Otherwise
                // a single page (p1 equal to p2) is shown as one number, e.g. 3, while 2 and 5 are
                // joined with an encoded text.
                if (!pageRange.GetPageRange(srcPages, out int p1, out int p2))
                {
                    AddWarningLine(logEntries, profileIndex, string.Format(SharedGlobalStrings.SeitenbereichNichtAnwendbarX, srcPages));
                    return;
                }

                rangeText = string.Format(global::LocalizedStrings.LocalizedString65(), p1 != p2 ? $"{p1}{EncodedStrings.Get(25302144)}{p2}" : p1.ToString(), srcPages);
                break;

            case PageRange.Ranges.PagesOfFormats:
            {
                // Selecting pages by format needs the opened source document. The finally block
                // disposes it on every path, including the early returns.
                var docFmt = PDFDataProvider.Instance.GetDocument(store.GetSourcePath(), out var errorMessage);
                try
                {
                    if (docFmt is null)
                    {
                        AddWarningLine(logEntries, profileIndex, SharedGlobalStrings.VorschauNichtMöglich + EncodedStrings.Get(25305035) + FlattenToSingleLine(errorMessage));
                        return;
                    }

                    // When no page matches, the warning lists the requested formats in compact
                    // form.
                    var pages = PageFormats.SelectPages(docFmt, pageRange.Formats);
                    if (pages.Count == 0)
                    {
                        AddWarningLine(logEntries, profileIndex, string.Format(SharedGlobalStrings.KeineSeiteImFormatX, PageFormats.GetCompactText(pageRange.Formats)));
                        return;
                    }

                    rangeText = string.Format(global::LocalizedStrings.LocalizedString65(), string.Join(EncodedStrings.Get(25305044), pages), srcPages);
                }
                finally
                {
                    docFmt?.Dispose();
                }

                break;
            }

            // Any other range mode is logged with the page count of the whole source.
            default:
                rangeText = string.Format(global::LocalizedStrings.LocalizedString66(), srcPages);
                break;
        }

        AddDetailLine(logEntries, profileIndex, printerName + EncodedStrings.Get(25305035) + rangeText);

        // For printing to a file, the target path is resolved from a fresh storage config.
        if (pps is { PrintToFile: true, PrintToFileStorage: not null })
        {
            AddDetailLine(logEntries, profileIndex, string.Format(global::LocalizedStrings.LocalizedString62(), pps.PrintToFileStorage.GetStoragePathCombined(store.CreateStorageConfig(null, default(FileFormats)))));
        }
    }

    /// <summary>
    /// Logs the recipient, subject and attachments of an e-mail task.
    /// </summary>
    private static void ProcessSendEmail(List<ItemTag> logEntries, TaskSettingsSendEmail mailSettings,
        Profile profile, AutomaticProcessingStore store, int profileIndex)
    {
        string emailAddress;
        // A failure while finding the recipient is logged as a warning, using the inner
        // exception's message when present, and ends the check.
        try
        {
            emailAddress = EmailHelper.GetRecipientEmailAddress(mailSettings, store.GetExtractionResults()) ?? string.Empty;
        }
        catch (Exception ex)
        {
            AddWarningLine(logEntries, profileIndex, string.Format(global::LocalizedStrings.XFehlerBeimErmittelnderMailadresse1(), FlattenToSingleLine((ex.InnerException ?? ex).Message)));
            return;
        }

        if (string.IsNullOrWhiteSpace(emailAddress))
        {
            AddWarningLine(logEntries, profileIndex, global::LocalizedStrings.EsWurdeKeinEmailEmpfaengerGefunden());
            return;
        }

        // Placeholders in the subject are resolved from the store. A blank result selects the
        // message without a subject.
        var subject = EmailHelper.GetTextWithPlaceholdersReplaced(
            mailSettings.Subject ?? string.Empty,
            store.GetExtractionResults(),
            store.GetPdfInfo(),
            store.GetProcessDate());
        AddDetailLine(logEntries, profileIndex, string.IsNullOrWhiteSpace(subject) ? string.Format(global::LocalizedStrings.EMailWirdAnFerstelltXohneBetreff(), emailAddress.Trim()) : string.Format(global::LocalizedStrings.LocalizedString67(), emailAddress.Trim(), FlattenToSingleLine(subject)));

        // Vorlauf für den Anhang-Hinweis: primäre Datei + Dateigruppen-Anhänge ermitteln
        var currentInput = store.GetPdfInfo().CurrentPath.GetFullPath();
        var sentAttachments = new List<string>();
        // Primary files are added unless the mail is set to go without them. File-group
        // attachments follow, skipping any file that EmailHelper.ContainsFile finds already
        // listed.
        if (!mailSettings.SendWithoutPrimaryAttachment)
        {
            sentAttachments.AddRange(EmailHelper.GetRawPrimaryFiles(profile, store.GetSubgroupInfos(), currentInput));
        }

        foreach (var file in EmailHelper.GetFileGroupAttachmentFiles(mailSettings, store.GetSubgroupInfos()))
        {
            if (!EmailHelper.ContainsFile(sentAttachments, file))
            {
                sentAttachments.Add(file);
            }
        }

        if (sentAttachments.Any())
        {
            AddDetailLine(logEntries, profileIndex, string.Format(global::LocalizedStrings.X1Anhaenge(), GetFileNames(sentAttachments)));
        }
        // Dynamische / zusätzliche Anhänge werden in dieser Betriebsart nicht geladen.
        if (mailSettings.DynamicAttachments.Any()
            || mailSettings.OtherFilesFromSourceFolder.Count > 1
            || mailSettings.AdditionalAttachmentFilePaths.Any())
        {
            // The OtherFilesFromSourceFolder check uses Count > 1, so a single entry alone does
            // not trigger this error.
            AddErrorLine(logEntries, profileIndex, global::LocalizedStrings.QWeitereAnhangquellenWerdenInDieserBetriebsartNichtGeladen());
        }
    }

    /// <summary>
    /// Protokolliert die Quelldateien der Zusammenfügung sowie die Hinweise auf
    /// zusätzliche PDFs und Bilder aus dem Quelldateiordner.
    /// </summary>
    private static void ProcessMerge(List<ItemTag> logEntries,
        TaskSettingsMerge mergeSettings, Profile profile, AutomaticProcessingStore store, int profileIndex)
    {
        // When the store previews a group, the method continues only if the group can be previewed
        // and is complete. Otherwise it returns before logging any line, including the folder
        // hints.
        if (store.GetIsGroupPreviewed())
        {
            if (!store.CanPreviewGroup() || !store.GetIsGroupComplete())
            {
                return;
            }
        }

        // An exception while collecting merge sources becomes a warning, and the folder hints
        // below are still logged.
        try
        {
            var mergeSourceFiles = MergeSourceHelper.GetMergeSourceFiles(mergeSettings, profile, store.GetSubgroupInfos(), store.GetPdfInfo().CurrentPath.GetFullPath(), true);
            if (mergeSourceFiles.Any())
            {
                AddDetailLine(logEntries, profileIndex, string.Format(global::LocalizedStrings.X1Zusammenfuegung(), GetFileNames(mergeSourceFiles)));
            }
        }
        catch (Exception ex)
        {
            AddWarningLine(logEntries, profileIndex, FlattenToSingleLine((ex.InnerException ?? ex).Message));
        }

        // These hints are logged as errors whether or not any merge sources were found.
        if (mergeSettings.MergeSettings.AddAllPDFsFromParentFolder)
        {
            AddErrorLine(logEntries, profileIndex, global::LocalizedStrings.QundDieErstenUndLetztenSeitenAllerPDFsImQuelldateiordnerWerdenAlsZusaetzlicheSeitenHinzugefuegt());
        }
        if (mergeSettings.MergeSettings.AddAllImagesFromParentFolder)
        {
            AddErrorLine(logEntries, profileIndex, global::LocalizedStrings.WBilderImQuelldateiordnerWerdenAlsZusaetzlicheSeitenHinzugefuegt());
        }
    }

    /// <summary>
    /// Trims each path and keeps only its file name. Lists of more than seven show the first six
    /// names and a count of the rest, e.g. 10 files show six names and 4 more, while exactly seven
    /// are all listed.
    /// </summary>
    private static string GetFileNames(List<string> files)
    {
        var fileNames = files.Select(x => Path.GetFileName(x.Trim())).ToList();
        if (fileNames.Count > 7)
        {
            return
                string.Join(EncodedStrings.Get(25305044), fileNames.Take(6))
                + EncodedStrings.Get(25303789)
                + string.Format(global::LocalizedStrings.LocalizedString02(), fileNames.Count - 6);
        }
        return string.Join(EncodedStrings.Get(25305044), fileNames);
    }
}
