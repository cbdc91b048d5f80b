/*
 * Previews how a barcode would be stamped onto a chosen PDF without touching that file. Picking a
 * file in the drop-down runs UpdatePreview, which works out the barcode text (filling placeholders
 * from extracted data when extraction rules exist) and generates the image. It then stamps that
 * image on the pages the page selector picks, saves the stamped copy to a temp file and shows it
 * in the viewer. _previewDocument and _previewTempPath hold the current preview, and
 * CleanupPreview releases both before each rebuild and on close. The window size is restored on
 * load and saved on close.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public sealed partial class BarcodePreviewForm : Form
{
    /// <summary>
    /// The constructor turns a null argument into an empty list, so Load can enumerate it without a
    /// null check.
    /// </summary>
    private List<string> _filePaths;
    private BarcodeSettings _barcodeSettings;
    private PageSelectorSettings _pageSelectorSettings;
    private PDFShared.Classes._Data.DataExtractionRules _extractionRules;
    private int _profileId;
    /// <summary>
    /// Loaded from _previewTempPath and shown in the viewer; CleanupPreview resets this field and
    /// that path together.
    /// </summary>
    private Patagames.Pdf.Net.PdfDocument _previewDocument;
    private string _previewTempPath;

    /// <summary>
    /// When extractionRules is null or has no items, no data is extracted and placeholders in the
    /// barcode text stay as written.
    /// </summary>
    public BarcodePreviewForm(List<string> filePaths, BarcodeSettings barcodeSettings, PageSelectorSettings pageSelectorSettings, PDFShared.Classes._Data.DataExtractionRules extractionRules = null, int profileId = 0)
    {
        InitializeComponent();
        _filePaths = filePaths ?? new List<string>();
        _barcodeSettings = barcodeSettings;
        _pageSelectorSettings = pageSelectorSettings;
        _extractionRules = extractionRules;
        _profileId = profileId;
    }

    private void BarcodePreviewForm_Load(object sender, EventArgs e)
    {
        RestoreFormSize();
        cboPreview.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        cboPreview.ValueMember = nameof(IdLabelPair<int, string>.Id);
        // Each item's value is the full path and its label the file name, so SelectedValue in
        // UpdatePreview yields the path.
        cboPreview.DataSource = _filePaths.Select(path => new IdLabelPair<string, string>(path, Path.GetFileName(path))).ToList();
        if (_filePaths.Any())
        {
            cboPreview.SelectedIndex = 0;
            // Every UpdatePreview call begins with CleanupPreview, so if the change handler has
            // already built a preview, this call rebuilds it rather than stacking a second one.
            UpdatePreview();
        }
    }

    private void RestoreFormSize()
    {
        var settings = SettingsManager.Instance.GetSettings();
        // A stored width or height of zero or less means no size was saved yet, so the designer
        // size is kept.
        if (settings.BarcodePreviewFormWidth > 0 && settings.BarcodePreviewFormHeight > 0)
        {
            var (width, height) = ZalvoNix.Classes.Settings.GetFormDimension(settings.BarcodePreviewFormWidth, settings.BarcodePreviewFormHeight, this);
            Width = width;
            Height = height;
        }
    }

    private void SaveFormSize()
    {
        // Only a Normal-state size is stored, so closing while maximized or minimized keeps the
        // last restored size.
        if (WindowState == FormWindowState.Normal)
        {
            var settings = SettingsManager.Instance.GetSettings();
            settings.BarcodePreviewFormWidth = Width;
            settings.BarcodePreviewFormHeight = Height;
            settings.Save();
        }
    }

    private void cboPreview_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdatePreview();
    }

    private void UpdatePreview()
    {
        // The pattern test also fails when nothing is selected, which makes SelectedValue null.
        if (!(cboPreview.SelectedValue is string filePath) || string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
        {
            lblInfo.Text = LocalizedStrings.SelectPdfFile();
            return;
        }

        try
        {
            lblInfo.Text = LocalizedStrings.GeneratingPreview();
            // Lets the status label repaint before the slow work below holds the UI thread.
            Application.DoEvents();
            // Releases the previous document and deletes its temp file before a new temp path
            // replaces the old one.
            CleanupPreview();

            List<PDFShared.Classes._Data.DataExtractionResult> extractedData = null;
            if (_extractionRules?.Items?.Count > 0)
            {
                var readerConfig = new PDFShared.Classes._Data.DataReaderConfig
                {
                    Rules = _extractionRules,
                    Path = filePath,
                    ContentPath = OcrFormLocator.GetOcrHostForm(this)?.GetContentPath(filePath),
                    ProfileId = _profileId,
                    ReadFirstOfGroupOnly = true,
                    AllowFailedExtractions = true,
                    IsPreview = true
                };
                // The return value is ignored; if extraction yields no list, extractedData stays
                // null and placeholders below are left unreplaced.
                PDFShared.Classes._Data.DataReader.TryGetDocumentData(readerConfig, out extractedData, out _);
            }

            var barcodeContent = _barcodeSettings.Content;
            if (extractedData != null && !string.IsNullOrEmpty(barcodeContent))
            {
                barcodeContent = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(barcodeContent, extractedData);
            }

            if (string.IsNullOrWhiteSpace(barcodeContent))
            {
                // Gives the generator fixed resource text when the content is blank after
                // substitution.
                barcodeContent = StringResources.Get(25354454);
            }

            var tempFolder = Path.GetTempPath();
            // A new GUID gives each preview its own temp file name.
            _previewTempPath = Path.Combine(tempFolder, $"{StringResources.Get(25354433)}{Guid.NewGuid()}{StringResources.Get(25353550)}");

            int markedPageCount = 0;

            var barcodeImage = PDFShared.Classes._Service.InsertBarcodeOperator.GenerateBarcodeImage(_barcodeSettings, barcodeContent);
            // A null or empty image ends the preview before the PDF is opened.
            if (barcodeImage == null || barcodeImage.Length == 0)
            {
                lblInfo.Text = LocalizedStrings.GenerateFailed();
                return;
            }

            using (var document = Patagames.Pdf.Net.PdfDocument.Load(filePath))
            {
                List<int> pageIndices = null;
                string pageError = null;
                // On failure the error is shown and nothing is saved, so the viewer stays empty
                // after the earlier cleanup.
                if (!PageSelector.TryGetPageIndices(_pageSelectorSettings, document, out pageIndices, out pageError))
                {
                    lblInfo.Text = $"{LocalizedStrings.PageNumbersError()}{StringResources.Get(25305035)}{pageError}";
                    return;
                }

                markedPageCount = pageIndices.Count;
                string labelText = null;
                if (_barcodeSettings.ShowLabel)
                {
                    // Without custom label text the label falls back to barcodeContent, which
                    // already has its placeholders replaced; custom text gets its own replacement.
                    labelText = string.IsNullOrEmpty(_barcodeSettings.LabelText) ? barcodeContent : _barcodeSettings.LabelText;
                    if (extractedData != null && !string.IsNullOrEmpty(labelText))
                    {
                        labelText = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(labelText, extractedData);
                    }
                }

                foreach (var pageIndex in pageIndices)
                {
                    var page = document.Pages[pageIndex];
                    PDFShared.Classes._Service.InsertBarcodeOperator.AddBarcodeToPageForPreview(document, page, _barcodeSettings, barcodeImage, labelText);
                }

                document.Save(_previewTempPath, Patagames.Pdf.Enums.SaveFlags.NoIncremental);
            }

            // The stamped document was disposed when its using block ended, so the viewer needs a
            // fresh load of the saved copy.
            _previewDocument = Patagames.Pdf.Net.PdfDocument.Load(_previewTempPath);
            pdfPreviewViewer.Document = _previewDocument;
            pdfPreviewViewer.CurrentIndex = 0;
            pdfPreviewViewer.Zoom = 1.0f;

            // For example, 3 stamped pages in a 10-page file fill the format with 3 and 10.
            lblInfo.Text = string.Format(LocalizedStrings.PreviewSuccess(), markedPageCount, _previewDocument.Pages.Count);
        }
        catch (Exception ex)
        {
            lblInfo.Text = $"{LocalizedStrings.PageNumbersError()}{StringResources.Get(25305035)}{ex.Message}";
        }
    }

    private void CleanupPreview()
    {
        // The viewer is detached before the document is disposed, so it does not keep a disposed
        // document.
        if (pdfPreviewViewer.Document != null)
        {
            pdfPreviewViewer.Document = null;
        }

        if (_previewDocument != null)
        {
            _previewDocument.Dispose();
            _previewDocument = null;
        }

        if (!string.IsNullOrEmpty(_previewTempPath) && File.Exists(_previewTempPath))
        {
            try
            {
                // A failed delete is ignored, and the path is still cleared, so the next preview
                // writes a new file.
                File.Delete(_previewTempPath);
            }
            catch { }

            _previewTempPath = null;
        }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void BarcodePreviewForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        SaveFormSize();
        // Closing releases the preview document and removes its temp file.
        CleanupPreview();
    }
}
