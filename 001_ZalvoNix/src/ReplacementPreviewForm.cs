/*
 * Previews a content-replacement task on one PDF at a time. The chosen source is shown in the top
 * viewer and a replaced copy in the bottom viewer. For each file, the profile's extraction rules
 * run first. Each replacement item then takes the extraction result of its rule, resolves its
 * replacement text and locates its areas according to its scope. Each successful area write
 * produces a new work file that the next write reads from, and the last one is copied to a temp
 * result file. The form owns both loaded documents and that temp file, and ClearTopPreview
 * releases them before every reload and on closing.
 */
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;
using PDFShared;
using PDFShared.Classes;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _Data = PDFShared.Classes._Data;
using _TaskSettings = PDFShared.Classes._TaskSettings;

/// <summary>
/// Preview form for "Replace Content on PDFs" tasks.
/// Shows the original document (top PDF viewer) and the result of the configured
/// replacements (bottom viewer) for the selected file.
///
/// Extraction results are bound to the replacement items by their rule, then each item's
/// replacement value is resolved and its areas are located. The result is written to a temp copy.
/// </summary>
public sealed class ReplacementPreviewForm : Form
{
    /// <summary>
    /// Holds the paths shown in the combo box. The constructor puts an empty list in place of null,
    /// so neither this list nor _replacementItems is ever null.
    /// </summary>
    private readonly System.Collections.Generic.List<string> _pdfFilePaths;
    /// <summary>
    /// Items are applied in list order, and each later item works on the output of the earlier
    /// ones.
    /// </summary>
    private readonly System.Collections.Generic.List<_TaskSettings.ReplacementItem> _replacementItems;
    private readonly PDFShared.Classes.Profile _profile;
    /// <summary>
    /// These are the documents currently shown in the viewers. ClearTopPreview disposes them before
    /// each reload and when the form closes.
    /// </summary>
    private PdfDocument topPdfDocument;
    private PdfDocument bottomPdfDocument;
    /// <summary>
    /// Temp path of the replaced copy shown in the bottom viewer. ClearTopPreview deletes the file
    /// and resets the field.
    /// </summary>
    private string bottomPhysicalFile;

    /// <summary>
    /// Only stores the inputs; no file is read until the Load event.
    /// </summary>
    public ReplacementPreviewForm(
        System.Collections.Generic.List<string> pdfFilePaths,
        System.Collections.Generic.List<_TaskSettings.ReplacementItem> replacementItems,
        PDFShared.Classes.Profile profile)
    {
        InitializeComponent();
        _pdfFilePaths = pdfFilePaths ?? new System.Collections.Generic.List<string>();
        _replacementItems = replacementItems ?? new System.Collections.Generic.List<_TaskSettings.ReplacementItem>();
        _profile = profile;
    }

    /// <summary>
    /// One instance is shared by the random-number and random-list previews.
    /// </summary>
    private static readonly Random _random = new Random();

    #region Form Events

    /// <summary>
    /// Fills the file list, applies the stored window size and previews the first file.
    /// </summary>
    private void ReplaceContentPreviewForm_Load(object sender, EventArgs e)
    {
        ApplySavedFormDimensions();

        // Display File Name and keep the full path as the value
        cmbPdfFiles.DisplayMember = nameof(IdLabelPair<string, string>.Label);
        cmbPdfFiles.ValueMember = nameof(IdLabelPair<string, string>.Id);

        // Each entry keeps the full path as Id and the file name as Label, so SelectedValue later
        // yields the full path, e.g. "C:\in\a.pdf" is shown as "a.pdf".
        cmbPdfFiles.DataSource = _pdfFilePaths.Select(f => new IdLabelPair<string, string>(
            f,
            Path.GetFileName(f))).ToList();

        // Sync the PDF viewers
        pdfViewerTop.CurrentPageChanged += PdfViewerTop_CurrentPageChanged;
        pdfViewerBottom.CurrentPageChanged += PdfViewerBottom_CurrentPageChanged;

        // Auto-preview the first file when one exists
        if (_pdfFilePaths.Any())
        {
            cmbPdfFiles.SelectedIndex = 0;
            // Called directly, so the first file is previewed without relying on the combo box
            // raising SelectedIndexChanged for this assignment.
            LoadAndDisplaySelectedFileAsync();
        }
    }

    private void ApplySavedFormDimensions()
    {
        var settings = ProfileStore.Instance.GetSettings();
        // A stored size is used only when both width and height are positive; otherwise the
        // designer size stays.
        if (settings.ReplaceContentPreviewFormWidth > 0 && settings.ReplaceContentPreviewFormHeight > 0)
        {
            var (width, height) = ZalvoNix.Classes.Settings.GetFormDimension(
                settings.ReplaceContentPreviewFormWidth,
                settings.ReplaceContentPreviewFormHeight);

            Width = width;
            Height = height;
        }
    }

    // Persists the user's chosen size for the next open.
    private void PersistFormDimensions()
    {
        // Skipped while maximized or minimized, so only a normal window size is stored.
        if (WindowState != FormWindowState.Normal)
        {
            return;
        }

        var settings = ProfileStore.Instance.GetSettings();
        settings.ReplaceContentPreviewFormWidth = Width;
        settings.ReplaceContentPreviewFormHeight = Height;
        settings.Save();
    }

    private void CmbPdfFiles_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Every change of selection rebuilds both previews from scratch.
        LoadAndDisplaySelectedFileAsync();
    }

    /// <summary>
    /// Runs on the UI thread in a fixed order. It clears the old preview, extracts data and builds
    /// the replaced temp copy. It then loads the source and the copy into the viewers and reports
    /// the outcome in the status label.
    /// </summary>
    private void LoadAndDisplaySelectedFileAsync()
    {
        // Get the selected file path directly from the ComboBox SelectedValue
        var comboSelectedValue = cmbPdfFiles.SelectedValue as string;
        // An empty selection or a file that no longer exists leaves the current viewers untouched
        // and only shows the prompt.
        if (string.IsNullOrEmpty(comboSelectedValue) || !System.IO.File.Exists(comboSelectedValue))
        {
            lblSelectedFileInfo.Text = LocalizedStrings.SelectAFile();
            return;
        }

        try
        {
            lblSelectedFileInfo.Text = LocalizedStrings.LoadingPleaseWait();
            // Lets the status label repaint before the blocking work below.
            Application.DoEvents();
            // Must run before bottomPhysicalFile is reassigned, because it finds the previous temp
            // copy through that field in order to delete it.
            ClearTopPreview();

            // With no items configured, both viewers stay empty and only the message is shown.
            if (_replacementItems == null || _replacementItems.Count == 0)
            {
                lblSelectedFileInfo.Text = LocalizedStrings.GetResourceString25373100();
                return;
            }

            // Extract the rule results once; each replacement picks the result of its own rule.
            var extractionResults = GetDocumentExtractionResults(comboSelectedValue);

            // Write the result to a temp file; never write a new file into the
            // user's source folder.
            bottomPhysicalFile = Path.Combine(Path.GetTempPath(), $"ReplaceContentPreview_{Guid.NewGuid()}.pdf");

            (int ReplacementsMade, System.Collections.Generic.List<string> FailedItemNames) replacementResult =
                ApplyReplacementsForPreview(comboSelectedValue, bottomPhysicalFile, extractionResults);

            // --- Top viewer: the user's source PDF before any replacement ---
            topPdfDocument = PdfDocument.Load(comboSelectedValue);
            // The source is loaded only after the replacement step has returned. If that step
            // throws, both viewers stay empty and the catch below reports the error.
            pdfViewerTop.Document = topPdfDocument;
            pdfViewerTop.CurrentIndex = 0;
            pdfViewerTop.Zoom = 1f;

            // --- Bottom viewer: the result of the replacement ---
            if (File.Exists(bottomPhysicalFile))
            {
                // The bottom viewer reads the temp copy, not the work files, which the replacement
                // step has already deleted.
                bottomPdfDocument = PdfDocument.Load(bottomPhysicalFile);
                pdfViewerBottom.Document = bottomPdfDocument;
                pdfViewerBottom.CurrentIndex = 0;
                pdfViewerBottom.Zoom = 1f;
            }

            // Each failed item is listed once, even if it was reported more than once, on its own
            // line prefixed with "- ". For example, failures A, B, A give "- A" and "- B".
            if (replacementResult.FailedItemNames.Count > 0)
            {
                var warning = 
                    string.Format(LocalizedStrings.GetResourceString25373162(),
                    string.Join(Environment.NewLine, replacementResult.FailedItemNames.Distinct().Select(name => "- " + name)));

                MessageBox.Show(warning,
                    LocalizedStrings.GetResourceString25373418(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            // The count is of written areas, not of items, so one item that hits three pages
            // counts three.
            if (replacementResult.ReplacementsMade > 0)
            {
                lblSelectedFileInfo.Text = string.Format(
                    LocalizedStrings.AppliedXPdfReplacementsPreview(),
                    replacementResult.ReplacementsMade);
            }
            else
            {
                lblSelectedFileInfo.Text = LocalizedStrings.NoReplacementsWereApplied();
            }
        }
        catch (Exception ex)
        {
            // Any exception from extraction, replacement or loading ends here. Documents loaded
            // before the failure remain in the viewers.
            lblSelectedFileInfo.Text = LocalizedStrings.ErrorPrefix() + ": " + ex.Message;
        }
    }

    // Runs each replacement configured on the task (keyword, location, or page scope)
    // against the selected file and writes the result to a temp copy.
    private (int ReplacementsMade, System.Collections.Generic.List<string> FailedItemNames) ApplyReplacementsForPreview(
        string sourceFilePath,
        string modifiedPdfPath,
        System.Collections.Generic.List<_Data.DataExtractionResult> extractionResults)
    {
        // Returns the number of successful area writes and the names of items whose rule had no
        // usable extraction result.
        int replacementsMade = 0;
        var failedItemNames = new System.Collections.Generic.List<string>();
        var replacer = new PdfTextReplacer();

        // After each successful write this moves to the new work file, so later areas and items
        // read content that has already been replaced.
        string currentSourcePath = sourceFilePath;

        // Work files go into a folder with a unique name, so the finally block can remove the
        // whole set at once.
        string workTempDirectory = Path.Combine(Path.GetTempPath(), $"ReplaceContentPreview_{Guid.NewGuid()}");
        Directory.CreateDirectory(workTempDirectory);

        try
        {
            int tempFileCounter = 0;

            // Bind extraction results onto each replacement by RuleId, then resolve the
            // replacement value and its areas.
            foreach (var replacementItem in _replacementItems)
            {
                // Items whose RuleId matches no profile rule are skipped without being reported as
                // failed.
                var matchingQuery = _profile.ExtractionRules.Items
                    .FirstOrDefault(query => query.General.Id == replacementItem.RuleId);

                if (matchingQuery == null)
                {
                    continue;
                }

                // Results are matched to the rule by name, ignoring case. A result counts only
                // when it has no error message and its verification is None. Results with empty
                // values were already dropped by GetDocumentExtractionResults.
                var extractionResult = extractionResults?.FirstOrDefault(x =>
                    string.Equals(x.Rule?.General?.Name, matchingQuery?.General?.Name, StringComparison.OrdinalIgnoreCase)
                    && string.IsNullOrEmpty(x.ErrorMessage)
                    && x.Verification == _Data.Verifier.Verifications.None);

                string extractedValueForQuery = extractionResult?.Value ?? string.Empty;

                // The rule carried by the result is used for the area search. Without a usable
                // result, the item is reported as failed and nothing is replaced for it.
                if (extractionResult?.Rule != null)
                {
                    matchingQuery = extractionResult.Rule;
                }
                else
                {
                    failedItemNames.Add(matchingQuery.General.Name);
                    continue;
                }

                // The extracted value is used only by the CSV lookup source type.
                string replacementValue = ResolveReplacementValue(replacementItem, extractedValueForQuery);

                // Areas are searched in the current (already modified) copy.
                foreach (var areaResult in FindReplacementAreasForPreview(currentSourcePath, matchingQuery, replacementItem.Scope).Where(a => a.Success))
                {
                    // The counter rises on every attempt, so each write goes to a new file
                    // (preview_changes_0, preview_changes_1, …) and never overwrites the file it
                    // reads from.
                    string targetFilePath = Path.Combine(workTempDirectory, $"preview_changes_{tempFileCounter++}.pdf");

                    var replacementWriteResult = replacer.ReplaceText(
                        currentSourcePath,
                        targetFilePath,
                        areaResult.PageNumber,
                        areaResult.ToRectangleF(),
                        areaResult.FoundText,
                        replacementValue,
                        areaResult.ToRedactRectangleF());

                    // A failed write leaves currentSourcePath unchanged, so the next area still
                    // reads the last good file.
                    if (replacementWriteResult.Success)
                    {
                        // Chain further replacements off this result.
                        currentSourcePath = targetFilePath;
                        replacementsMade++;
                    }
                }
            }

            // When nothing was replaced, the source is copied unchanged, so the bottom viewer
            // still has a document to show.
            if (replacementsMade > 0 && currentSourcePath != sourceFilePath)
            {
                File.Copy(currentSourcePath, modifiedPdfPath, true);
            }
            else
            {
                File.Copy(sourceFilePath, modifiedPdfPath, true);
            }
        }
        finally
        {
            // Runs even when a replacement throws. A failed delete is swallowed, so any exception
            // from the replacements still reaches the caller.
            try
            {
                if (Directory.Exists(workTempDirectory))
                {
                    Directory.Delete(workTempDirectory, true);
                }
            }
            catch
            {
                // Preview work-files are temporary and non-critical.
            }
        }

        return (replacementsMade, failedItemNames);
    }

    private void PdfViewerTop_CurrentPageChanged(object sender, EventArgs e)
    {
        // The inequality check stops the two handlers from triggering each other without end. For
        // example, top moves to index 4, bottom is set to 4, and the bottom handler then sees 4 ==
        // 4 and does nothing.
        if (pdfViewerBottom.Document != null && pdfViewerBottom.CurrentIndex != pdfViewerTop.CurrentIndex)
        {
            pdfViewerBottom.CurrentIndex = pdfViewerTop.CurrentIndex;
        }
    }

    private void PdfViewerBottom_CurrentPageChanged(object sender, EventArgs e)
    {
        // Mirrors the handler above. While the top viewer has no document, page changes in the
        // bottom viewer are not forwarded.
        if (pdfViewerTop.Document != null && pdfViewerTop.CurrentIndex != pdfViewerBottom.CurrentIndex)
        {
            pdfViewerTop.CurrentIndex = pdfViewerBottom.CurrentIndex;
        }
    }

    #endregion
    #region Helpers

    // Reads the profile's extraction rules from the document and keeps the results that have a value.
    private System.Collections.Generic.List<_Data.DataExtractionResult> GetDocumentExtractionResults(string documentPath)
    {
        // The returned list is never null. With no rules, or on any exception, it is empty, and
        // then every item with a matching rule is reported as failed.
        var results = new System.Collections.Generic.List<_Data.DataExtractionResult>();

        if (_profile?.ExtractionRules?.Items == null)
        {
            return results;
        }

        try
        {
            // ContentPath comes from the OCR host form when one is found, otherwise it is null.
            var config = new _Data.DataReaderConfig
            {
                Path = documentPath,
                ContentPath = FormHelper.GetOcrHostForm(this)?.GetContentPath(documentPath),
                Rules = _profile.ExtractionRules,
                ReadFirstOfGroupOnly = true,
                AllowFailedExtractions = true
            };

            if (_Data.DataReader.TryGetDocumentData(config, out var documentResults, out _))
            {
                // Only results with a non-empty value are kept for binding.
                results.AddRange(documentResults.Where(result => !string.IsNullOrEmpty(result.Value)));
            }
        }
        catch
        {
            // Without extraction results the preview simply applies no replacements.
        }

        return results;
    }

    // Locates the replacement areas for the configured scope.
    private System.Collections.Generic.List<TextReplacementAreaResult> FindReplacementAreasForPreview(
        string documentPath,
        _Data.DataExtractionRule dataExtractionRule,
        _TaskSettings.ReplacementScope scope)
    {
        // Scopes other than the three handled here yield an empty list, so such an item replaces
        // nothing.
        switch (scope)
        {
            case _TaskSettings.ReplacementScope.AllPagesAtSamePosition:
                // This is a single entry and may be unsuccessful; the caller drops unsuccessful
                // entries with its Success filter.
                var pageArea = TextReplacementAreaLocator.TryGetReplacementArea(documentPath, dataExtractionRule);
                return new System.Collections.Generic.List<TextReplacementAreaResult> { pageArea };

            case _TaskSettings.ReplacementScope.SingleOccurrence:
                return FindReplacementAreasOnFirstPage(documentPath, dataExtractionRule);

            case _TaskSettings.ReplacementScope.AllOccurrencesInDocument:
                return TextReplacementAreaLocator.GetAllReplacementAreas(documentPath, dataExtractionRule);

            default:
                return new System.Collections.Generic.List<TextReplacementAreaResult>();
        }
    }

    // First-occurrence scope: uses the first area that is found, then
    // reports its rect on every page of the document.
    private System.Collections.Generic.List<TextReplacementAreaResult> FindReplacementAreasOnFirstPage(
        string documentPath,
        _Data.DataExtractionRule dataExtractionRule)
    {
        // Page numbers here are 1-based and cover every page. For example, a successful area in a
        // 3-page document yields results for pages 1, 2 and 3, each with the same Area and with
        // the text read from that page.
        var results = new System.Collections.Generic.List<TextReplacementAreaResult>();

        var firstPageArea = TextReplacementAreaLocator.TryGetReplacementArea(documentPath, dataExtractionRule);

        // A failed lookup is returned as a one-element list, so the caller's Success filter ends
        // processing for that item.
        if (!firstPageArea.Success)
        {
            results.Add(firstPageArea);
            return results;
        }

        int pageCount;
        // The document is opened here only to count its pages and is disposed at once;
        // GetTextForPage opens it again for each page.
        using (var document = PDFDataProvider.Instance.GetDocument(documentPath, out _))
        {
            pageCount = document.Pages.Count;
        }

        for (int pageNumber = 1; pageNumber <= pageCount; pageNumber++)
        {
            // Each page gets a success entry even when its text is empty or its bounds are zero.
            string text = GetTextForPage(documentPath, pageNumber, firstPageArea.Area, out Patagames.Pdf.FS_RECTF textBounds);

            var areaResult = TextReplacementAreaResult.CreateSuccess(
                pageNumber,
                firstPageArea.Area,
                text,
                firstPageArea.DeterminationType,
                firstPageArea.KeywordText,
                firstPageArea.ExactArea,
                textBounds);

            results.Add(areaResult);
        }

        return results;
    }

    private string GetTextForPage(
        string documentPath,
        int pageNumber,
        Patagames.Pdf.FS_RECTF searchArea,
        out Patagames.Pdf.FS_RECTF textBounds)
    {
        // The out rectangle is set first, so callers get all zeros when the page is out of range
        // or reading fails.
        textBounds = new Patagames.Pdf.FS_RECTF(0f, 0f, 0f, 0f);

        try
        {
            using var document = PDFDataProvider.Instance.GetDocument(documentPath, out _);
            if (pageNumber < 1 || pageNumber > document.Pages.Count)
            {
                return string.Empty;
            }

            // Converts the 1-based page number to the 0-based collection index.
            var page = document.Pages[pageNumber - 1];
            textBounds = TextReplacementAreaLocator.GetTextBoundsInRect(page, searchArea);
            // Reads the text inside the search rectangle, passed as left, top, right and bottom.
            return page.Text.GetBoundedText(
                searchArea.left,
                searchArea.top,
                searchArea.right,
                searchArea.bottom);
        }
        catch
        {
            // Any failure yields empty text and zero bounds instead of an exception.
            return string.Empty;
        }
    }

    // Resolves the replacement content for the configured replacement type.
    private string ResolveReplacementValue(_TaskSettings.ReplacementItem replacementItem, string currentExtractedValue)
    {
        // Unknown source types yield an empty string, which is still passed to the replacer as the
        // new text.
        switch (replacementItem.SourceType)
        {
            case _TaskSettings.ReplacementSourceType.FixedText:
                return replacementItem.FixedText ?? string.Empty;

            case _TaskSettings.ReplacementSourceType.DateTime:
                // UseUtc selects UTC, otherwise local time is used; a null format falls back to
                // year-month-day.
                var now = replacementItem.UseUtc ? DateTime.UtcNow : DateTime.Now;
                return now.ToString(replacementItem.DateTimeFormat ?? "yyyy-MM-dd");

            case _TaskSettings.ReplacementSourceType.Sequential:
                // Shows the next number: the stored current value for this profile and rule plus
                // the increment, or the start plus the increment when nothing is stored. For
                // example, start 100 with increment 5 and nothing stored gives "105"; stored 42
                // gives "47". Profile Id 0 is used when the profile or its General part is null.
                return ((SequentialNumberManager.Instance.GetCurrentValue(
                    _profile?.General?.Id ?? 0,
                    replacementItem.RuleId) ?? replacementItem.SequentialStart) + replacementItem.SequentialIncrement).ToString();

            case _TaskSettings.ReplacementSourceType.RandomNumber:
                return GetRandomNumberPreview(replacementItem);

            case _TaskSettings.ReplacementSourceType.RandomFromList:
                return GetRandomListPreview(replacementItem);

            case _TaskSettings.ReplacementSourceType.CsvLookup:
                return ResolveDynamicQueryListReplacement(replacementItem, currentExtractedValue);

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// The bounds are inclusive, because Next's upper bound is exclusive and 1 is added. Without a
    /// maximum, the upper bound is the largest number with RandomNumberDigits digits: with 4 digits
    /// and no minimum, 10^4 − 1 = 9999, and 42 is padded to "0042".
    /// </summary>
    private string GetRandomNumberPreview(_TaskSettings.ReplacementItem replacementItem)
    {
        int lowestValue = replacementItem.RandomNumberMin ?? 0;
        int highestValue = replacementItem.RandomNumberMax ?? (int)Math.Pow(10, replacementItem.RandomNumberDigits) - 1;

        int randomResult = _random.Next(lowestValue, highestValue + 1);
        return randomResult.ToString().PadLeft(replacementItem.RandomNumberDigits, '0');
    }

    private string GetRandomListPreview(_TaskSettings.ReplacementItem replacementItem)
    {
        // A missing path, an empty list or a read error each return a resource message instead of
        // a value. That message is then passed to the replacer as the replacement text.
        if (string.IsNullOrEmpty(replacementItem.RandomListPath) || !System.IO.File.Exists(replacementItem.RandomListPath))
        {
            return GlobalResources.ArrangeResources.ListFileNotFoundYetUsedAtRuntime;
        }

        try
        {
            // Blank and whitespace-only lines are ignored, and each remaining line is equally
            // likely.
            var values = System.IO.File.ReadAllLines(replacementItem.RandomListPath)
                .Where(l => !string.IsNullOrWhiteSpace(l))
                .ToList();

            if (values.Count == 0)
            {
                return GlobalResources.ArrangeResources.ListFileIsEmptyUsedAtRuntime;
            }

            return values[_random.Next(values.Count)];
        }
        catch
        {
            return GlobalResources.ArrangeResources.ListCouldNotBeReadUsedAtRuntime;
        }
    }

    // Returns the entry whose comparison value matches the current extracted value
    // (case-insensitive).
    private string ResolveDynamicQueryListReplacement(_TaskSettings.ReplacementItem replacementItem, string currentExtractedValue)
    {
        // When no list name is configured, the replacement is empty.
        if (string.IsNullOrEmpty(replacementItem.DynamicQueryListName))
        {
            return string.Empty;
        }

        // Lists are found by exact, case-sensitive name, and the first match wins.
        var dynamicQueryList = PDFShared.Classes._Options.Options.Instance.DynamicQueryLists?.Items?
            .FirstOrDefault(list => list.Name == replacementItem.DynamicQueryListName);

        if (dynamicQueryList == null)
        {
            return GlobalResources.ErrorMessageResources.ErrorPrefix + LocalizedStrings.GetResourceString25373756()
                + GlobalResources.ArrangeResources.CheckTheConfiguration;
        }

        System.Collections.Generic.List<(string Comparison, string Replacement)> entries;
        try
        {
            // A read error becomes an error text that uses the inner exception's message when
            // there is one.
            entries = _Data.ListReader.GetListEntriesForQuery(dynamicQueryList);
        }
        catch (Exception ex)
        {
            return GlobalResources.ErrorMessageResources.ErrorPrefix
                + (ex.InnerException ?? ex).Message + GlobalResources.ArrangeResources.CanTBeRead;
        }

        // Entries are value tuples, so with no match FirstOrDefault returns a default tuple whose
        // Replacement is null. When comparison values repeat, the first entry wins. For example,
        // an extracted "abc" matches the comparison "ABC".
        string replacement = entries.FirstOrDefault(entry => string.Equals(entry.Comparison, currentExtractedValue, StringComparison.OrdinalIgnoreCase)).Replacement;

        if (replacement == null)
        {
            // The unmatched extracted value is quoted in the error text, so it shows in the
            // preview.
            replacement = $"{GlobalResources.ErrorMessageResources.ErrorPrefix}{LocalizedStrings.GetResourceString25373855()}: '{currentExtractedValue}'";
        }

        return replacement;
    }

    /// <summary>
    /// Each step checks for null or existence first, so calling this before any preview or twice in
    /// a row does nothing extra.
    /// </summary>
    private void ClearTopPreview()
    {
        // Detach documents from the viewers before releasing them so the controls never
        // render a disposed document.
        if (pdfViewerTop.Document != null)
        {
            pdfViewerTop.Document = null;
        }

        if (pdfViewerBottom.Document != null)
        {
            pdfViewerBottom.Document = null;
        }

        if (topPdfDocument != null)
        {
            topPdfDocument.Dispose();
            topPdfDocument = null;
        }

        if (bottomPdfDocument != null)
        {
            bottomPdfDocument.Dispose();
            bottomPdfDocument = null;
        }

        // The path is reset only when the file was found; the next preview assigns a new path
        // anyway.
        if (!string.IsNullOrEmpty(bottomPhysicalFile) && System.IO.File.Exists(bottomPhysicalFile))
        {
            try
            {
                System.IO.File.Delete(bottomPhysicalFile);
            }
            catch
            {
                // Temp preview files are non-critical.
            }

            bottomPhysicalFile = null;
        }
    }

    #endregion
    #region Control Handlers

    /// <summary>
    /// The same button is the form's AcceptButton and CancelButton, so Enter and Esc also lead
    /// here.
    /// </summary>
    private void BtnClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// The size is saved before cleanup, and every way of closing releases the documents and
    /// deletes the temp copy.
    /// </summary>
    private void ReplaceContentPreviewForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        PersistFormDimensions();
        ClearTopPreview();
    }

    #endregion

    #region Clean Up
    /// <summary>
    /// Only the designer container is disposed here; the PDF documents are released in the
    /// FormClosing handler.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private Panel pnlFileSelection;
    private Label lblSelectFile;
    private ComboBox cmbPdfFiles;
    private Panel pnlBottom;
    private Label lblSelectedFileInfo;
    private Button btnClose;
    private SplitContainer splitContainerPreview;
    private Panel pnlOriginalHeader;
    private Label lblOriginalHeader;
    /// <summary>
    /// Shows the unmodified source file.
    /// </summary>
    private PdfViewer pdfViewerTop;
    private Panel pnlResultHeader;
    private Label lblResultHeader;
    /// <summary>
    /// Shows the replaced temp copy.
    /// </summary>
    private PdfViewer pdfViewerBottom;

    /// <summary>
    /// Builds the layout from resources: a splitter with the source above and the result below,
    /// file selection at the top, and the status label and close button at the bottom. Both viewers
    /// have identical settings, so synced pages line up. The viewers' page-change handlers are
    /// wired in Load, not here.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplacementPreviewForm));
        splitContainerPreview = new SplitContainer();
        pdfViewerTop = new PdfViewer();
        pnlOriginalHeader = new Panel();
        lblOriginalHeader = new Label();
        pdfViewerBottom = new PdfViewer();
        pnlResultHeader = new Panel();
        lblResultHeader = new Label();
        pnlFileSelection = new Panel();
        lblSelectFile = new Label();
        cmbPdfFiles = new ComboBox();
        pnlBottom = new Panel();
        lblSelectedFileInfo = new Label();
        btnClose = new Button();
        ((System.ComponentModel.ISupportInitialize)splitContainerPreview).BeginInit();
        splitContainerPreview.Panel1.SuspendLayout();
        splitContainerPreview.Panel2.SuspendLayout();
        splitContainerPreview.SuspendLayout();
        pnlOriginalHeader.SuspendLayout();
        pnlResultHeader.SuspendLayout();
        pnlFileSelection.SuspendLayout();
        pnlBottom.SuspendLayout();
        SuspendLayout();
        // 
        // splitContainerPreview
        // 
        resources.ApplyResources(splitContainerPreview, "splitContainerPreview");
        splitContainerPreview.Name = "splitContainerPreview";
        // 
        // splitContainerPreview.Panel1
        // 
        resources.ApplyResources(splitContainerPreview.Panel1, "splitContainerPreview.Panel1");
        splitContainerPreview.Panel1.BackColor = SystemColors.ControlDark;
        splitContainerPreview.Panel1.Controls.Add(pdfViewerTop);
        splitContainerPreview.Panel1.Controls.Add(pnlOriginalHeader);
        // 
        // splitContainerPreview.Panel2
        // 
        resources.ApplyResources(splitContainerPreview.Panel2, "splitContainerPreview.Panel2");
        splitContainerPreview.Panel2.BackColor = SystemColors.ControlDark;
        splitContainerPreview.Panel2.Controls.Add(pdfViewerBottom);
        splitContainerPreview.Panel2.Controls.Add(pnlResultHeader);
        // 
        // pdfViewerTop
        // 
        resources.ApplyResources(pdfViewerTop, "pdfViewerTop");
        pdfViewerTop.BackColor = Color.DimGray;
        pdfViewerTop.CurrentIndex = -1;
        pdfViewerTop.CurrentPageHighlightColor = Color.FromArgb(170, 70, 130, 180);
        pdfViewerTop.Document = null;
        pdfViewerTop.FormHighlightColor = Color.Transparent;
        pdfViewerTop.FormsBlendMode = Patagames.Pdf.Enums.BlendTypes.FXDIB_BLEND_MULTIPLY;
        pdfViewerTop.LoadingIconText = "Loading...";
        pdfViewerTop.MouseMode = MouseModes.Default;
        pdfViewerTop.Name = "pdfViewerTop";
        pdfViewerTop.OptimizedLoadThreshold = 1000;
        pdfViewerTop.PageAlign = ContentAlignment.MiddleCenter;
        pdfViewerTop.PageAutoDispose = true;
        pdfViewerTop.PageBackColor = Color.White;
        pdfViewerTop.PageBorderColor = Color.Black;
        pdfViewerTop.PageMargin = new Padding(10);
        pdfViewerTop.PageSeparatorColor = Color.Gray;
        pdfViewerTop.RenderFlags = Patagames.Pdf.Enums.RenderFlags.FPDF_LCD_TEXT | Patagames.Pdf.Enums.RenderFlags.FPDF_NO_CATCH;
        pdfViewerTop.ShowCurrentPageHighlight = true;
        pdfViewerTop.ShowLoadingIcon = true;
        pdfViewerTop.ShowPageSeparator = true;
        pdfViewerTop.SizeMode = SizeModes.FitToWidth;
        pdfViewerTop.TextSelectColor = Color.FromArgb(70, 70, 130, 180);
        pdfViewerTop.TilesCount = 2;
        pdfViewerTop.UseProgressiveRender = true;
        pdfViewerTop.ViewMode = ViewModes.Vertical;
        pdfViewerTop.Zoom = 1f;
        // 
        // pnlOriginalHeader
        // 
        resources.ApplyResources(pnlOriginalHeader, "pnlOriginalHeader");
        pnlOriginalHeader.BackColor = Color.FromArgb(52, 73, 94);
        pnlOriginalHeader.Controls.Add(lblOriginalHeader);
        pnlOriginalHeader.Name = "pnlOriginalHeader";
        // 
        // lblOriginalHeader
        // 
        resources.ApplyResources(lblOriginalHeader, "lblOriginalHeader");
        lblOriginalHeader.ForeColor = Color.White;
        lblOriginalHeader.Name = "lblOriginalHeader";
        // 
        // pdfViewerBottom
        // 
        resources.ApplyResources(pdfViewerBottom, "pdfViewerBottom");
        pdfViewerBottom.BackColor = Color.DimGray;
        pdfViewerBottom.CurrentIndex = -1;
        pdfViewerBottom.CurrentPageHighlightColor = Color.FromArgb(170, 70, 130, 180);
        pdfViewerBottom.Document = null;
        pdfViewerBottom.FormHighlightColor = Color.Transparent;
        pdfViewerBottom.FormsBlendMode = Patagames.Pdf.Enums.BlendTypes.FXDIB_BLEND_MULTIPLY;
        pdfViewerBottom.LoadingIconText = "Loading...";
        pdfViewerBottom.MouseMode = MouseModes.Default;
        pdfViewerBottom.Name = "pdfViewerBottom";
        pdfViewerBottom.OptimizedLoadThreshold = 1000;
        pdfViewerBottom.PageAlign = ContentAlignment.MiddleCenter;
        pdfViewerBottom.PageAutoDispose = true;
        pdfViewerBottom.PageBackColor = Color.White;
        pdfViewerBottom.PageBorderColor = Color.Black;
        pdfViewerBottom.PageMargin = new Padding(10);
        pdfViewerBottom.PageSeparatorColor = Color.Gray;
        pdfViewerBottom.RenderFlags = Patagames.Pdf.Enums.RenderFlags.FPDF_LCD_TEXT | Patagames.Pdf.Enums.RenderFlags.FPDF_NO_CATCH;
        pdfViewerBottom.ShowCurrentPageHighlight = true;
        pdfViewerBottom.ShowLoadingIcon = true;
        pdfViewerBottom.ShowPageSeparator = true;
        pdfViewerBottom.SizeMode = SizeModes.FitToWidth;
        pdfViewerBottom.TextSelectColor = Color.FromArgb(70, 70, 130, 180);
        pdfViewerBottom.TilesCount = 2;
        pdfViewerBottom.UseProgressiveRender = true;
        pdfViewerBottom.ViewMode = ViewModes.Vertical;
        pdfViewerBottom.Zoom = 1f;
        // 
        // pnlResultHeader
        // 
        resources.ApplyResources(pnlResultHeader, "pnlResultHeader");
        pnlResultHeader.BackColor = Color.FromArgb(39, 174, 96);
        pnlResultHeader.Controls.Add(lblResultHeader);
        pnlResultHeader.Name = "pnlResultHeader";
        // 
        // lblResultHeader
        // 
        resources.ApplyResources(lblResultHeader, "lblResultHeader");
        lblResultHeader.ForeColor = Color.White;
        lblResultHeader.Name = "lblResultHeader";
        // 
        // pnlFileSelection
        // 
        resources.ApplyResources(pnlFileSelection, "pnlFileSelection");
        pnlFileSelection.Controls.Add(lblSelectFile);
        pnlFileSelection.Controls.Add(cmbPdfFiles);
        pnlFileSelection.Name = "pnlFileSelection";
        // 
        // lblSelectFile
        // 
        resources.ApplyResources(lblSelectFile, "lblSelectFile");
        lblSelectFile.Name = "lblSelectFile";
        // 
        // cmbPdfFiles
        // 
        resources.ApplyResources(cmbPdfFiles, "cmbPdfFiles");
        cmbPdfFiles.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbPdfFiles.FormattingEnabled = true;
        cmbPdfFiles.Name = "cmbPdfFiles";
        cmbPdfFiles.SelectedIndexChanged += CmbPdfFiles_SelectedIndexChanged;
        // 
        // pnlBottom
        // 
        resources.ApplyResources(pnlBottom, "pnlBottom");
        pnlBottom.Controls.Add(lblSelectedFileInfo);
        pnlBottom.Controls.Add(btnClose);
        pnlBottom.Name = "pnlBottom";
        // 
        // lblSelectedFileInfo
        // 
        resources.ApplyResources(lblSelectedFileInfo, "lblSelectedFileInfo");
        lblSelectedFileInfo.ForeColor = SystemColors.GrayText;
        lblSelectedFileInfo.Name = "lblSelectedFileInfo";
        // 
        // btnClose
        // 
        resources.ApplyResources(btnClose, "btnClose");
        btnClose.DialogResult = DialogResult.Cancel;
        btnClose.Name = "btnClose";
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += BtnClose_Click;
        // 
        // ReplacementPreviewForm
        // 
        AcceptButton = btnClose;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnClose;
        Controls.Add(splitContainerPreview);
        Controls.Add(pnlBottom);
        Controls.Add(pnlFileSelection);
        MinimizeBox = false;
        Name = "ReplacementPreviewForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        FormClosing += ReplaceContentPreviewForm_FormClosing;
        Load += ReplaceContentPreviewForm_Load;
        splitContainerPreview.Panel1.ResumeLayout(false);
        splitContainerPreview.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)splitContainerPreview).EndInit();
        splitContainerPreview.ResumeLayout(false);
        pnlOriginalHeader.ResumeLayout(false);
        pnlResultHeader.ResumeLayout(false);
        pnlFileSelection.ResumeLayout(false);
        pnlFileSelection.PerformLayout();
        pnlBottom.ResumeLayout(false);
        pnlBottom.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
