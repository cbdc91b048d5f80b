using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;

public sealed partial class RedactTextPreviewForm : Form
{
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="RedactTextPreviewForm"/> class.
    /// </summary>
    /// <param name="pdfPaths">List of PDF file paths.</param>
    /// <param name="redactTextItems">List of redact text items from settings.</param>
    /// <param name="profile">The profile containing extraction rules and settings.</param>
    public RedactTextPreviewForm(List<string> pdfPaths, List<PDFShared.Classes._TaskSettings.RedactTextItem> redactTextItems, PDFShared.Classes.Profile profile)
    {
        // Controls must exist before anything else touches them; the Load handler wires viewer
        // events and binds the combo box only after this.
        this.InitializeComponent();

        // Null lists become empty ones so later code can call Any and Count without null checks;
        // the profile may stay null and is checked where used.
        this._pdfPaths = pdfPaths ?? new List<string>();
        this._redactTextItems = redactTextItems ?? new List<PDFShared.Classes._TaskSettings.RedactTextItem>();
        this._profile = profile;
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Handles form loading to initialize UI and load documents.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void RedactTextPreviewForm_Load(object sender, EventArgs e)
    {
        // Apply saved form dimensions
        this.ApplySavedDimensions();

        // Setup combobox display
        this.comboBoxFiles.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        // Binding order matters: DisplayMember and ValueMember are set before DataSource so
        // SelectedValue yields the full path, not the pair object.
        this.comboBoxFiles.ValueMember = nameof(IdLabelPair<int, string>.Id);

        // Populate combobox with file names + full paths
        this.comboBoxFiles.DataSource = this._pdfPaths
            .Select(path => new IdLabelPair<string, string>(path, Path.GetFileName(path)))
            .ToList();

        // Wire up page change handlers for synchronized scrolling
        this.pdfViewerOriginal.CurrentPageChanged += this.pdfViewerOriginal_CurrentPageChanged;
        // Both viewers push their page to the other; the inequality checks in the handlers stop
        // this from looping forever.
        this.pdfViewerRedacted.CurrentPageChanged += this.pdfViewerRedacted_CurrentPageChanged;

        // Load first document
        if (this._pdfPaths.Any())
        {
            // Setting the index may already raise SelectedIndexChanged and load the file, so this
            // explicit load can run the whole load a second time.
            this.comboBoxFiles.SelectedIndex = 0;
            this.LoadSelectedDocument();
        }
    }

    /// <summary>
    /// Called when form is closing to save dimensions and cleanup.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Form closing event arguments.</param>
    private void RedactTextPreviewForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Dimensions are saved before cleanup so the size is kept even if releasing documents
        // fails.
        this.SaveDimensions();
        // Releases both documents and deletes the temporary redacted file, so no temp file
        // outlives the window.
        this.CleanupDocuments();
    }

    /// <summary>
    /// Handles close button click.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void buttonClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Handles change of selected PDF in combo box.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void comboBoxFiles_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.LoadSelectedDocument();
    }

    /// <summary>
    /// Synchronizes page scroll between left and right viewers.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void pdfViewerOriginal_CurrentPageChanged(object sender, EventArgs e)
    {
        // Only follows when the other viewer has a document; with no redacted copy loaded, the
        // original scrolls alone.
        if (this.pdfViewerRedacted.Document != null &&
            this.pdfViewerRedacted.CurrentIndex != this.pdfViewerOriginal.CurrentIndex)
        {
            this.pdfViewerRedacted.CurrentIndex = this.pdfViewerOriginal.CurrentIndex;
        }
    }

    /// <summary>
    /// Synchronizes page scroll between right and left viewers.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void pdfViewerRedacted_CurrentPageChanged(object sender, EventArgs e)
    {
        if (this.pdfViewerOriginal.Document != null &&
            this.pdfViewerOriginal.CurrentIndex != this.pdfViewerRedacted.CurrentIndex)
        {
            this.pdfViewerOriginal.CurrentIndex = this.pdfViewerRedacted.CurrentIndex;
        }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Applies the saved form size, if any.
    /// </summary>
    private void ApplySavedDimensions()
    {
        ZalvoNix.Classes.Settings settings = ProfileStore.Instance.GetSettings();
        // Zero or negative stored values mean nothing was saved yet, and the designer size stays.
        if (settings.RedactTextPreviewFormWidth > 0 && settings.RedactTextPreviewFormHeight > 0)
        {
            (int width, int height) = ZalvoNix.Classes.Settings.GetFormDimension(settings.RedactTextPreviewFormWidth, settings.RedactTextPreviewFormHeight);
            this.Width = width;
            this.Height = height;
        }
    }

    /// <summary>
    /// Saves the form size when the window is in normal state.
    /// </summary>
    private void SaveDimensions()
    {
        // Maximized or minimized sizes are not stored, so a later open starts from the last normal
        // size.
        if (this.WindowState == FormWindowState.Normal)
        {
            ZalvoNix.Classes.Settings settings = ProfileStore.Instance.GetSettings();
            settings.RedactTextPreviewFormWidth = this.Width;
            settings.RedactTextPreviewFormHeight = this.Height;
            settings.Save();
        }
    }

    /// <summary>
    /// Loads the selected PDF, creates its redacted copy and shows both.
    /// </summary>
    private void LoadSelectedDocument()
    {
        // SelectedValue is the full path because ValueMember was set to the pair's id; a missing
        // or deleted file only sets the status.
        string path = this.comboBoxFiles.SelectedValue as string;
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            this.labelStatus.Text = LocalizedStrings.GetFileNotFoundText();
            return;
        }

        try
        {
            this.labelStatus.Text = LocalizedStrings.GetProcessingText();
            // Pumps messages so the processing text is painted before the blocking extraction and
            // redaction run.
            Application.DoEvents();

            // The previous file's documents and temp copy are released before anything new is
            // created, so switching files leaves no stale view.
            this.CleanupDocuments();

            // With no redaction items both viewers stay empty after cleanup and only the status
            // explains why.
            if (this._redactTextItems == null || this._redactTextItems.Count == 0)
            {
                this.labelStatus.Text = LocalizedStrings.GetResourceString25372985();
                return;
            }

            List<DataExtractionResult> extractedData = this.ExtractData(path);

            // A new GUID per load keeps each redacted copy under a unique name in the temp folder.
            this._tempRedactedPath = Path.Combine(Path.GetTempPath(), $"{EncodedStrings.Get(25370520)}{Guid.NewGuid()}{EncodedStrings.Get(25353550)}");
            (int redactionCount, List<string> warnings) = this.CreateRedactedDocument(path, this._tempRedactedPath, extractedData);

            this._originalDocument = global::Patagames.Pdf.Net.PdfDocument.Load(path, null, null);
            this.pdfViewerOriginal.Document = this._originalDocument;
            this.pdfViewerOriginal.CurrentIndex = 0;
            this.pdfViewerOriginal.Zoom = 1f;

            // The redacted viewer loads only if the copy was written; if not, only the original
            // shows.
            if (File.Exists(this._tempRedactedPath))
            {
                this._redactedDocument = global::Patagames.Pdf.Net.PdfDocument.Load(this._tempRedactedPath, null, null);
                this.pdfViewerRedacted.Document = this._redactedDocument;
                this.pdfViewerRedacted.CurrentIndex = 0;
                this.pdfViewerRedacted.Zoom = 1f;
            }

            // Duplicate warnings are merged so each message appears once in the dialog.
            if (warnings.Count > 0)
            {
                string warningText = string.Join(Environment.NewLine, warnings.Distinct().Select(warning => EncodedStrings.Get(25302859) + warning));
                MessageBox.Show(string.Format(LocalizedStrings.GetResourceString25373013(), warningText), LocalizedStrings.GetResourceString25373418(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (redactionCount > 0)
            {
                this.labelStatus.Text = string.Format(LocalizedStrings.GetRedactionCountFormat(), redactionCount);
            }
            else
            {
                this.labelStatus.Text = LocalizedStrings.GetResourceString25373045();
            }
        }
        catch (Exception ex)
        {
            // Any failure in extraction, redaction or loading ends here and shows only in the
            // status label.
            this.labelStatus.Text = LocalizedStrings.GetPreviewErrorText() + EncodedStrings.Get(25305035) + ex.Message;
        }
    }

    /// <summary>
    /// Extracts data from the document using the profile's extraction rules.
    /// </summary>
    /// <param name="path">PDF file path.</param>
    /// <returns>Extraction results with a value.</returns>
    private List<DataExtractionResult> ExtractData(string path)
    {
        List<DataExtractionResult> results = new List<DataExtractionResult>();
        // No profile or no rules gives an empty list, so redaction works from the configured items
        // alone.
        if (this._profile?.ExtractionRules?.Items == null)
        {
            return results;
        }

        try
        {
            // Allowing failed extractions and reading only the first of each group gives a
            // best-effort value set for the preview.
            DataReaderConfig config = new DataReaderConfig
            {
                Path = path,
                ContentPath = OcrHostResolver.GetOcrHostForm(this)?.GetContentPath(path),
                Rules = this._profile.ExtractionRules,
                ReadFirstOfGroupOnly = true,
                AllowFailedExtractions = true
            };

            if (DataReader.TryGetDocumentData(config, out List<DataExtractionResult> data, out string error))
            {
                // Results with an empty or null value are dropped so they cannot produce empty
                // redaction targets.
                results.AddRange(data.Where(result => !string.IsNullOrEmpty(result.Value)));
            }
        }
        catch
        {
        }

        return results;
    }

    /// <summary>
    /// Applies the redactions to the source document and saves the result.
    /// </summary>
    /// <param name="sourcePath">Original PDF file path.</param>
    /// <param name="targetPath">Path of the redacted copy.</param>
    /// <param name="extractedData">Extracted document data.</param>
    /// <returns>Number of redactions and collected warnings.</returns>
    private (int RedactionCount, List<string> Warnings) CreateRedactedDocument(string sourcePath, string targetPath, List<DataExtractionResult> extractedData)
    {
        // Warnings are gathered before the document opens, so they are returned only on the
        // success path; a failure rethrows.
        List<RedactTextOperator.RedactTextEntry> entries = RedactTextOperator.CollectTextsToRedact(this._redactTextItems, this._profile, extractedData, out List<string> warnings);

        try
        {
            using (Stream stream = PDFShared.Classes.PDFDataProvider.OpenContentStreamMemorySafe(sourcePath, out string error))
            using (DevExpress.Pdf.PdfDocumentProcessor processor = new DevExpress.Pdf.PdfDocumentProcessor())
            {
                // A null stream carries its reason in error, which is rethrown so the status shows
                // it.
                if (stream == null)
                {
                    throw new Exception(error);
                }

                processor.LoadDocument(stream);
                int redactionCount = RedactTextOperator.ApplyRedactions(processor, entries, sourcePath);
                processor.SaveDocument(targetPath);
                return (redactionCount, warnings);
            }
        }
        catch
        {
            try
            {
                // On failure the source is copied to the target as a fallback, overwriting any
                // partial output; errors from the copy are ignored.
                File.Copy(sourcePath, targetPath, true);
            }
            catch
            {
            }
            // Rethrows the first error so the caller reports it even though a fallback copy may
            // exist.
            throw;
        }
    }

    /// <summary>
    /// Releases loaded documents and deletes the temporary redacted file.
    /// </summary>
    private void CleanupDocuments()
    {
        // Viewers are detached before the documents are disposed, so no control is left holding a
        // disposed document.
        if (this.pdfViewerOriginal.Document != null)
        {
            this.pdfViewerOriginal.Document = null;
        }

        if (this.pdfViewerRedacted.Document != null)
        {
            this.pdfViewerRedacted.Document = null;
        }

        if (this._originalDocument != null)
        {
            this._originalDocument.Dispose();
            this._originalDocument = null;
        }

        if (this._redactedDocument != null)
        {
            this._redactedDocument.Dispose();
            this._redactedDocument = null;
        }

        // Deleting can fail while a file is still locked; the error is ignored and the path is
        // cleared anyway, so that file is not tried again.
        if (!string.IsNullOrEmpty(this._tempRedactedPath) && File.Exists(this._tempRedactedPath))
        {
            try
            {
                File.Delete(this._tempRedactedPath);
            }
            catch
            {
            }
            this._tempRedactedPath = null;
        }
    }

    #endregion
}
