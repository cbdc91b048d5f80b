public sealed partial class RedactTextPreviewForm : System.Windows.Forms.Form
{
    #region Private Fields

    /// <summary>
    /// Original PDF document shown in the left viewer.
    /// </summary>
    private global::Patagames.Pdf.Net.PdfDocument _originalDocument;

    /// <summary>
    /// Redacted PDF document shown in the right viewer.
    /// </summary>
    private global::Patagames.Pdf.Net.PdfDocument _redactedDocument;

    /// <summary>
    /// Temporary file path for redacted document.
    /// </summary>
    private string _tempRedactedPath;

    /// <summary>
    /// List of original PDF file paths.
    /// </summary>
    private System.Collections.Generic.List<string> _pdfPaths;

    /// <summary>
    /// List of redact text items from task settings.
    /// </summary>
    private System.Collections.Generic.List<PDFShared.Classes._TaskSettings.RedactTextItem> _redactTextItems;

    /// <summary>
    /// The profile containing extraction rules and settings.
    /// </summary>
    private PDFShared.Classes.Profile _profile;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panelTop;
    private System.Windows.Forms.Label labelFile;
    private System.Windows.Forms.ComboBox comboBoxFiles;
    private System.Windows.Forms.Panel panelBottom;
    private System.Windows.Forms.Label labelStatus;
    private System.Windows.Forms.Button buttonClose;
    private System.Windows.Forms.SplitContainer splitContainer;
    private System.Windows.Forms.Panel panelOriginalHeader;
    private System.Windows.Forms.Label labelOriginal;
    private global::Patagames.Pdf.Net.Controls.WinForms.PdfViewer pdfViewerOriginal;
    private System.Windows.Forms.Panel panelRedactedHeader;
    private System.Windows.Forms.Label labelRedacted;
    private global::Patagames.Pdf.Net.Controls.WinForms.PdfViewer pdfViewerRedacted;

    #endregion

    #region Designer

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager _resources = new System.ComponentModel.ComponentResourceManager(typeof(RedactTextPreviewForm));
        this.splitContainer = new System.Windows.Forms.SplitContainer();
        this.pdfViewerOriginal = new global::Patagames.Pdf.Net.Controls.WinForms.PdfViewer();
        this.panelOriginalHeader = new System.Windows.Forms.Panel();
        this.labelOriginal = new System.Windows.Forms.Label();
        this.pdfViewerRedacted = new global::Patagames.Pdf.Net.Controls.WinForms.PdfViewer();
        this.panelRedactedHeader = new System.Windows.Forms.Panel();
        this.labelRedacted = new System.Windows.Forms.Label();
        this.panelTop = new System.Windows.Forms.Panel();
        this.labelFile = new System.Windows.Forms.Label();
        this.comboBoxFiles = new System.Windows.Forms.ComboBox();
        this.panelBottom = new System.Windows.Forms.Panel();
        this.labelStatus = new System.Windows.Forms.Label();
        this.buttonClose = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.panelOriginalHeader.SuspendLayout();
        this.panelRedactedHeader.SuspendLayout();
        this.panelTop.SuspendLayout();
        this.panelBottom.SuspendLayout();
        this.SuspendLayout();
        // 
        // splitContainer
        // 
        _resources.ApplyResources(this.splitContainer, EncodedStrings.Get(25370618));
        this.splitContainer.Name = EncodedStrings.Get(25370618);
        // 
        // splitContainer.Panel1
        // 
        _resources.ApplyResources(this.splitContainer.Panel1, EncodedStrings.Get(25370597));
        this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.ControlDark;
        this.splitContainer.Panel1.Controls.Add(this.pdfViewerOriginal);
        this.splitContainer.Panel1.Controls.Add(this.panelOriginalHeader);
        // 
        // splitContainer.Panel2
        // 
        _resources.ApplyResources(this.splitContainer.Panel2, EncodedStrings.Get(25370569));
        this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.ControlDark;
        this.splitContainer.Panel2.Controls.Add(this.pdfViewerRedacted);
        this.splitContainer.Panel2.Controls.Add(this.panelRedactedHeader);
        // 
        // pdfViewerOriginal
        // 
        _resources.ApplyResources(this.pdfViewerOriginal, EncodedStrings.Get(25370413));
        this.pdfViewerOriginal.BackColor = System.Drawing.Color.DimGray;
        this.pdfViewerOriginal.CurrentIndex = -1;
        this.pdfViewerOriginal.CurrentPageHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(70)))), ((int)(((byte)(130)))), ((int)(((byte)(180)))));
        this.pdfViewerOriginal.Document = null;
        this.pdfViewerOriginal.FormHighlightColor = System.Drawing.Color.Transparent;
        this.pdfViewerOriginal.FormsBlendMode = global::Patagames.Pdf.Enums.BlendTypes.FXDIB_BLEND_MULTIPLY;
        this.pdfViewerOriginal.LoadingIconText = EncodedStrings.Get(25354382);
        this.pdfViewerOriginal.MouseMode = global::Patagames.Pdf.Net.Controls.WinForms.MouseModes.Default;
        this.pdfViewerOriginal.Name = EncodedStrings.Get(25370413);
        this.pdfViewerOriginal.OptimizedLoadThreshold = 1000;
        this.pdfViewerOriginal.PageAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.pdfViewerOriginal.PageAutoDispose = true;
        this.pdfViewerOriginal.PageBackColor = System.Drawing.Color.White;
        this.pdfViewerOriginal.PageBorderColor = System.Drawing.Color.Black;
        this.pdfViewerOriginal.PageMargin = new System.Windows.Forms.Padding(10);
        this.pdfViewerOriginal.PageSeparatorColor = System.Drawing.Color.Gray;
        this.pdfViewerOriginal.RenderFlags = global::Patagames.Pdf.Enums.RenderFlags.FPDF_LCD_TEXT | global::Patagames.Pdf.Enums.RenderFlags.FPDF_NO_CATCH;
        this.pdfViewerOriginal.ShowCurrentPageHighlight = true;
        this.pdfViewerOriginal.ShowLoadingIcon = true;
        this.pdfViewerOriginal.ShowPageSeparator = true;
        this.pdfViewerOriginal.SizeMode = global::Patagames.Pdf.Net.Controls.WinForms.SizeModes.FitToWidth;
        this.pdfViewerOriginal.TextSelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(130)))), ((int)(((byte)(180)))));
        this.pdfViewerOriginal.TilesCount = 2;
        this.pdfViewerOriginal.UseProgressiveRender = true;
        this.pdfViewerOriginal.ViewMode = global::Patagames.Pdf.Net.Controls.WinForms.ViewModes.Vertical;
        this.pdfViewerOriginal.Zoom = 1F;
        // 
        // panelOriginalHeader
        // 
        _resources.ApplyResources(this.panelOriginalHeader, EncodedStrings.Get(25370389));
        this.panelOriginalHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(73)))), ((int)(((byte)(94)))));
        this.panelOriginalHeader.Controls.Add(this.labelOriginal);
        this.panelOriginalHeader.Name = EncodedStrings.Get(25370389);
        // 
        // labelOriginal
        // 
        _resources.ApplyResources(this.labelOriginal, EncodedStrings.Get(25370369));
        this.labelOriginal.ForeColor = System.Drawing.Color.White;
        this.labelOriginal.Name = EncodedStrings.Get(25370369);
        // 
        // pdfViewerRedacted
        // 
        _resources.ApplyResources(this.pdfViewerRedacted, EncodedStrings.Get(25370479));
        this.pdfViewerRedacted.BackColor = System.Drawing.Color.DimGray;
        this.pdfViewerRedacted.CurrentIndex = -1;
        this.pdfViewerRedacted.CurrentPageHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(70)))), ((int)(((byte)(130)))), ((int)(((byte)(180)))));
        this.pdfViewerRedacted.Document = null;
        this.pdfViewerRedacted.FormHighlightColor = System.Drawing.Color.Transparent;
        this.pdfViewerRedacted.FormsBlendMode = global::Patagames.Pdf.Enums.BlendTypes.FXDIB_BLEND_MULTIPLY;
        this.pdfViewerRedacted.LoadingIconText = EncodedStrings.Get(25354382);
        this.pdfViewerRedacted.MouseMode = global::Patagames.Pdf.Net.Controls.WinForms.MouseModes.Default;
        this.pdfViewerRedacted.Name = EncodedStrings.Get(25370479);
        this.pdfViewerRedacted.OptimizedLoadThreshold = 1000;
        this.pdfViewerRedacted.PageAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.pdfViewerRedacted.PageAutoDispose = true;
        this.pdfViewerRedacted.PageBackColor = System.Drawing.Color.White;
        this.pdfViewerRedacted.PageBorderColor = System.Drawing.Color.Black;
        this.pdfViewerRedacted.PageMargin = new System.Windows.Forms.Padding(10);
        this.pdfViewerRedacted.PageSeparatorColor = System.Drawing.Color.Gray;
        this.pdfViewerRedacted.RenderFlags = global::Patagames.Pdf.Enums.RenderFlags.FPDF_LCD_TEXT | global::Patagames.Pdf.Enums.RenderFlags.FPDF_NO_CATCH;
        this.pdfViewerRedacted.ShowCurrentPageHighlight = true;
        this.pdfViewerRedacted.ShowLoadingIcon = true;
        this.pdfViewerRedacted.ShowPageSeparator = true;
        this.pdfViewerRedacted.SizeMode = global::Patagames.Pdf.Net.Controls.WinForms.SizeModes.FitToWidth;
        this.pdfViewerRedacted.TextSelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(130)))), ((int)(((byte)(180)))));
        this.pdfViewerRedacted.TilesCount = 2;
        this.pdfViewerRedacted.UseProgressiveRender = true;
        this.pdfViewerRedacted.ViewMode = global::Patagames.Pdf.Net.Controls.WinForms.ViewModes.Vertical;
        this.pdfViewerRedacted.Zoom = 1F;
        // 
        // panelRedactedHeader
        // 
        _resources.ApplyResources(this.panelRedactedHeader, EncodedStrings.Get(25370455));
        this.panelRedactedHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(57)))), ((int)(((byte)(43)))));
        this.panelRedactedHeader.Controls.Add(this.labelRedacted);
        this.panelRedactedHeader.Name = EncodedStrings.Get(25370455);
        // 
        // labelRedacted
        // 
        _resources.ApplyResources(this.labelRedacted, EncodedStrings.Get(25370434));
        this.labelRedacted.ForeColor = System.Drawing.Color.White;
        this.labelRedacted.Name = EncodedStrings.Get(25370434);
        // 
        // panelTop
        // 
        _resources.ApplyResources(this.panelTop, EncodedStrings.Get(25358100));
        this.panelTop.Controls.Add(this.labelFile);
        this.panelTop.Controls.Add(this.comboBoxFiles);
        this.panelTop.Name = EncodedStrings.Get(25358100);
        // 
        // labelFile
        // 
        _resources.ApplyResources(this.labelFile, EncodedStrings.Get(25358087));
        this.labelFile.Name = EncodedStrings.Get(25358087);
        // 
        // comboBoxFiles
        // 
        _resources.ApplyResources(this.comboBoxFiles, EncodedStrings.Get(25358194));
        this.comboBoxFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxFiles.FormattingEnabled = true;
        this.comboBoxFiles.Name = EncodedStrings.Get(25358194);
        this.comboBoxFiles.SelectedIndexChanged += new System.EventHandler(this.comboBoxFiles_SelectedIndexChanged);
        // 
        // panelBottom
        // 
        _resources.ApplyResources(this.panelBottom, EncodedStrings.Get(25358173));
        this.panelBottom.Controls.Add(this.labelStatus);
        this.panelBottom.Controls.Add(this.buttonClose);
        this.panelBottom.Name = EncodedStrings.Get(25358173);
        // 
        // labelStatus
        // 
        _resources.ApplyResources(this.labelStatus, EncodedStrings.Get(25358157));
        this.labelStatus.ForeColor = System.Drawing.SystemColors.GrayText;
        this.labelStatus.Name = EncodedStrings.Get(25358157);
        // 
        // buttonClose
        // 
        _resources.ApplyResources(this.buttonClose, EncodedStrings.Get(25354429));
        this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonClose.Name = EncodedStrings.Get(25354429);
        this.buttonClose.UseVisualStyleBackColor = true;
        this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
        // 
        // RedactTextPreviewForm
        // 
        this.AcceptButton = this.buttonClose;
        _resources.ApplyResources(this, EncodedStrings.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonClose;
        this.Controls.Add(this.splitContainer);
        this.Controls.Add(this.panelBottom);
        this.Controls.Add(this.panelTop);
        this.MinimizeBox = false;
        this.Name = EncodedStrings.Get(25366704);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RedactTextPreviewForm_FormClosing);
        this.Load += new System.EventHandler(this.RedactTextPreviewForm_Load);
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
        this.splitContainer.ResumeLayout(false);
        this.panelOriginalHeader.ResumeLayout(false);
        this.panelRedactedHeader.ResumeLayout(false);
        this.panelTop.ResumeLayout(false);
        this.panelTop.PerformLayout();
        this.panelBottom.ResumeLayout(false);
        this.panelBottom.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}

// 
// RedactTextPreviewForm.Designer.cs
// RedactTextPreview form: split-screen viewer of original PDF and redacted result.
// Left panel = original document, right panel = redacted document.
// 
