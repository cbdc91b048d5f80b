/*
 * Previews each given PDF with the profile's stamp or watermark applied while leaving the source
 * file untouched. On load the combo box is bound to the paths and the first file is shown, and
 * every later selection change reloads. LoadAndDisplayPDF resolves the target pages, renders
 * annotations with placeholders filled from the file's properties and extracted data, optionally
 * flattens them, saves the result to a temp file and opens that copy in the viewer. The viewed
 * document and temp file are shared state, released by CleanupCurrentDocument before each new load
 * and when the form closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;

/// <summary>
/// Form that previews PDF with all annotations from profiles
/// </summary>
public sealed partial class PDFPreviewForm : Form
{
    private List<string> _pdfPaths;
    private AnnotationSettings _annotationPreset;
    private DataExtractionRules _extractionRules;
    private int _profileId;
    /// <summary>
    /// Document loaded from the temp copy and shown in the viewer; the form owns it and disposes it
    /// in CleanupCurrentDocument.
    /// </summary>
    private PdfDocument _currentDocument;
    private string _tempFilePath;
    /// <summary>
    /// Set on each load and read by GetWithPlaceHoldersReplaced while annotations are rendered, so
    /// they always belong to the file currently being processed.
    /// </summary>
    private PDFInfo _pdfInfo;
    private List<DataExtractionResult> _extractedData;

    /// <summary>
    /// Initializes a new instance of the <see cref="PDFPreviewForm"/> class.
    /// </summary>
    /// <param name="pdfPaths">Paths to PDF files</param>
    /// <param name="annotationPreset">Annotation settings from profile</param>
    /// <param name="extractionRules">Data extraction rules from profile</param>
    /// <param name="profileId">ID of profile being previewed</param>
    public PDFPreviewForm(List<string> pdfPaths, AnnotationSettings annotationPreset, DataExtractionRules extractionRules, int profileId = 0)
    {
        this.InitializeComponent();
        // A null list becomes empty, so Load binds an empty list and loads nothing.
        this._pdfPaths = pdfPaths ?? new List<string>();
        this._annotationPreset = annotationPreset;
        this._extractionRules = extractionRules;
        this._profileId = profileId;
    }

    private void PDFPreviewForm_Load(object sender, EventArgs e)
    {
        // Display and value members are set before the data source so SelectedValue yields the
        // Path string, which LoadAndDisplayPDF reads with an "as string" cast.
        this.cmbFileList.DisplayMember = "Display";
        this.cmbFileList.ValueMember = "Path";
        this.cmbFileList.DataSource = this._pdfPaths.Select(p => new { Path = p, Display = Path.GetFileName(p) }).ToList();

        if (this._pdfPaths.Any())
        {
            this.cmbFileList.SelectedIndex = 0;
            this.LoadAndDisplayPDF();
        }
    }

    private void cmbFileList_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.LoadAndDisplayPDF();
    }

    private void LoadAndDisplayPDF()
    {
        // Null when nothing is selected, which covers an empty list.
        var selectedPath = this.cmbFileList.SelectedValue as string;
        if (string.IsNullOrEmpty(selectedPath) || !File.Exists(selectedPath))
        {
            this.lblPageInfo.Text = LocalizedStrings.NoneSelected();
            return;
        }

        try
        {
            this.lblPageInfo.Text = LocalizedStrings.Loading();
            // Lets the label repaint before the blocking load and render work starts.
            Application.DoEvents();

            // Clean up previous document
            this.CleanupCurrentDocument();

            // Create temporary file for preview
            this._tempFilePath = Path.Combine(Path.GetTempPath(), $"PDFPreview_{Guid.NewGuid()}.pdf");

            var totalPagesAnnotated = 0;

            // Load PDF info
            this._pdfInfo = new PDFInfo(selectedPath, -1, out var objMsg, true);

            // Load document data for placeholders
            this._extractedData = null;
            // Extraction runs only when rules with at least one item exist; otherwise
            // _extractedData stays null and data placeholders are left in the text unchanged.
            if (this._extractionRules?.Items?.Count > 0)
            {
                if (DataReader.TryGetDocumentData(
                    new DataReaderConfig
                    {
                        Rules = this._extractionRules,
                        Path = selectedPath,
                        ContentPath = OcrHostLocator.GetOcrHostForm(this)?.GetPdfContentPath(selectedPath),
                        ProfileId = this._profileId,
                        ReadFirstOfGroupOnly = true,
                        AllowFailedExtractions = true,
                        IsPreview = true,
                    },
                    out List<DataExtractionResult> extractionResults,
                    out _))
                {
                    // On a failed read the field keeps the null set just above, so data from a
                    // previously viewed file is never reused.
                    this._extractedData = extractionResults;
                }
            }

            var annotationSettings = this._annotationPreset;

            // Annotations are applied to this in-memory copy, which is disposed after saving to
            // the temp path; the source file is never written.
            using (var pdfDoc = PdfDocument.Load(selectedPath))
            {
                List<int> pageIndices = null;
                string errorMessage = null;
                // On failure the viewer stays empty, because cleanup has already detached the
                // previous document.
                if (!PageSelector.TryGetPageIndices(annotationSettings.PageSelector, pdfDoc, out pageIndices, out errorMessage))
                {
                    this.lblPageInfo.Text = LocalizedStrings.Error() + ": " + errorMessage;
                    return;
                }

                // Starts at the number of selected pages and drops by one per null page, so five
                // indices with one missing page report 4.
                totalPagesAnnotated = pageIndices.Count;

                // Apply annotations to selected pages only
                foreach (int i in pageIndices)
                {
                    var page = pdfDoc.Pages[i];

                    if (page is null)
                    {
                        totalPagesAnnotated--;
                        continue;
                    }

                    if (annotationSettings.AnnotationType == AnnotationSettings.AnnotationTypes.Stamp)
                    {
                        this.ApplySingleStamp(page, annotationSettings.Stamp, i);
                    }
                    else
                    {
                        this.ApplySingleWatermark(page, annotationSettings.Watermark, i);
                    }
                }

                // Flattening is a second pass that runs only after every selected page has been
                // annotated.
                if (annotationSettings.EmbeddingMode == AnnotationSettings.EmbeddingModes.Flattened)
                {
                    foreach (int i in pageIndices)
                    {
                        pdfDoc.Pages[i]?.FlattenPage(FlattenFlags.NormalDisplay);
                    }
                }

                // A non-incremental save writes a complete standalone file for the viewer to open.
                pdfDoc.Save(this._tempFilePath, SaveFlags.NoIncremental);
            }

            this._currentDocument = PdfDocument.Load(this._tempFilePath);
            this.pdfViewer.Document = this._currentDocument;
            // Shows the first page of the document, not the first annotated page.
            this.pdfViewer.CurrentIndex = 0;

            this.lblPageInfo.Text = string.Format(LocalizedStrings.PreviewPageInfo(), totalPagesAnnotated, this._currentDocument.Pages.Count);
        }
        catch (Exception ex)
        {
            // Any failure in loading, extraction, rendering or saving ends up here and is shown in
            // the label instead of being thrown.
            this.lblPageInfo.Text = LocalizedStrings.Error() + ": " + ex.Message;
        }
    }

    private void ApplySingleStamp(PdfPage page, StampSettings preset, int pageIndex)
    {
        string text;

        if (preset.UseStandardIcon)
        {
            // Standard icons show their upper-cased description and get no placeholder
            // replacement.
            text = StampSettings.GetStandardIconDescription(preset.StandardIcon).ToUpperInvariant();
        }
        else
        {
            text = this.GetWithPlaceHoldersReplaced(preset.Text, pageIndex, page.Document.Pages.Count);
        }

        AnnotationOperator.RenderStamp(page, preset, text);
    }

    private void ApplySingleWatermark(PdfPage page, WatermarkSettings preset, int pageIndex)
    {
        AnnotationOperator.RenderWatermark(page, preset, this.GetWithPlaceHoldersReplaced(preset.Text, pageIndex, page.Document.Pages.Count));
    }

    /// <summary>
    /// Replaces file-property placeholders first, then extracted-data placeholders, then the page
    /// tokens; on index 2 of a 5-page document the current-page token becomes "3" and the
    /// total-pages token "5".
    /// </summary>
    private string GetWithPlaceHoldersReplaced(string text, int pageIndex, int totalPages)
    {
        // Null or empty text is returned as is.
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }

        // Replace document placeholders - file properties and metadata
        if (this._pdfInfo != null)
        {
            // DateTime.Now is read on each call, so time-based values can differ from page to
            // page.
            text = PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(text, this._pdfInfo, DateTime.Now);
        }

        // Replace data placeholders - extracted data
        if (this._extractedData != null)
        {
            text = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(text, this._extractedData);
        }

        // Replace page-specific placeholders
        text = text.Replace(I.CurrentPage, (pageIndex + 1).ToString());
        text = text.Replace(I.TotalPages, totalPages.ToString());

        return text;
    }

    private void CleanupCurrentDocument()
    {
        // The viewer is detached first so it never holds a disposed document.
        if (this.pdfViewer.Document is not null)
        {
            this.pdfViewer.Document = null;
        }

        if (this._currentDocument is not null)
        {
            this._currentDocument.Dispose();
            this._currentDocument = null;
        }

        // Clean up temp file
        if (!string.IsNullOrEmpty(this._tempFilePath) && File.Exists(this._tempFilePath))
        {
            try
            {
                // A failed delete is ignored, and the path is still cleared, so that file stays on
                // disk.
                File.Delete(this._tempFilePath);
            }
            catch
            {
                // Best effort cleanup
            }

            this._tempFilePath = null;
        }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void PDFPreviewForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Runs however the form closes, releasing the viewed document and its temp file.
        this.CleanupCurrentDocument();
    }
}
