using Patagames.Pdf.Net.Controls.WinForms;

partial class PDFPreviewForm
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel topPanel;
    private System.Windows.Forms.Label lblSelectFile;
    private System.Windows.Forms.ComboBox cmbFileList;
    private System.Windows.Forms.Panel bottomPanel;
    private System.Windows.Forms.Label lblPageInfo;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Panel viewerPanel;
    private PdfViewer pdfViewer;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(PDFPreviewForm));
        this.topPanel = new System.Windows.Forms.Panel();
        this.lblSelectFile = new System.Windows.Forms.Label();
        this.cmbFileList = new System.Windows.Forms.ComboBox();
        this.bottomPanel = new System.Windows.Forms.Panel();
        this.lblPageInfo = new System.Windows.Forms.Label();
        this.btnClose = new System.Windows.Forms.Button();
        this.viewerPanel = new System.Windows.Forms.Panel();
        this.pdfViewer = new Patagames.Pdf.Net.Controls.WinForms.PdfViewer();
        this.topPanel.SuspendLayout();
        this.bottomPanel.SuspendLayout();
        this.viewerPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // topPanel
        // 
        resources.ApplyResources(this.topPanel, "topPanel");
        this.topPanel.Controls.Add(this.lblSelectFile);
        this.topPanel.Controls.Add(this.cmbFileList);
        this.topPanel.Name = "topPanel";
        // 
        // lblSelectFile
        // 
        resources.ApplyResources(this.lblSelectFile, "lblSelectFile");
        this.lblSelectFile.Name = "lblSelectFile";
        // 
        // cmbFileList
        // 
        resources.ApplyResources(this.cmbFileList, "cmbFileList");
        this.cmbFileList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbFileList.FormattingEnabled = true;
        this.cmbFileList.Name = "cmbFileList";
        this.cmbFileList.SelectedIndexChanged += new System.EventHandler(this.cmbFileList_SelectedIndexChanged);
        // 
        // bottomPanel
        // 
        resources.ApplyResources(this.bottomPanel, "bottomPanel");
        this.bottomPanel.Controls.Add(this.lblPageInfo);
        this.bottomPanel.Controls.Add(this.btnClose);
        this.bottomPanel.Name = "bottomPanel";
        // 
        // lblPageInfo
        // 
        resources.ApplyResources(this.lblPageInfo, "lblPageInfo");
        this.lblPageInfo.ForeColor = System.Drawing.SystemColors.GrayText;
        this.lblPageInfo.Name = "lblPageInfo";
        // 
        // btnClose
        // 
        resources.ApplyResources(this.btnClose, "btnClose");
        this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnClose.Name = "btnClose";
        this.btnClose.UseVisualStyleBackColor = true;
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        // 
        // viewerPanel
        // 
        resources.ApplyResources(this.viewerPanel, "viewerPanel");
        this.viewerPanel.BackColor = System.Drawing.SystemColors.ControlDark;
        this.viewerPanel.Controls.Add(this.pdfViewer);
        this.viewerPanel.Name = "viewerPanel";
        // 
        // pdfViewer
        // 
        resources.ApplyResources(this.pdfViewer, "pdfViewer");
        this.pdfViewer.BackColor = System.Drawing.Color.DimGray;
        this.pdfViewer.CurrentIndex = -1;
        this.pdfViewer.CurrentPageHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(70)))), ((int)(((byte)(130)))), ((int)(((byte)(180)))));
        this.pdfViewer.Document = null;
        this.pdfViewer.FormHighlightColor = System.Drawing.Color.Transparent;
        this.pdfViewer.FormsBlendMode = Patagames.Pdf.Enums.BlendTypes.FXDIB_BLEND_MULTIPLY;
        this.pdfViewer.LoadingIconText = "Loading...";
        this.pdfViewer.MouseMode = Patagames.Pdf.Net.Controls.WinForms.MouseModes.Default;
        this.pdfViewer.Name = "pdfViewer";
        this.pdfViewer.OptimizedLoadThreshold = 1000;
        this.pdfViewer.PageAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.pdfViewer.PageAutoDispose = true;
        this.pdfViewer.PageBackColor = System.Drawing.Color.White;
        this.pdfViewer.PageBorderColor = System.Drawing.Color.Black;
        this.pdfViewer.PageMargin = new System.Windows.Forms.Padding(10);
        this.pdfViewer.PageSeparatorColor = System.Drawing.Color.Gray;
        this.pdfViewer.RenderFlags = Patagames.Pdf.Enums.RenderFlags.FPDF_LCD_TEXT | Patagames.Pdf.Enums.RenderFlags.FPDF_NO_CATCH;
        this.pdfViewer.ShowCurrentPageHighlight = true;
        this.pdfViewer.ShowLoadingIcon = true;
        this.pdfViewer.ShowPageSeparator = true;
        this.pdfViewer.SizeMode = Patagames.Pdf.Net.Controls.WinForms.SizeModes.FitToWidth;
        this.pdfViewer.TextSelectColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(130)))), ((int)(((byte)(180)))));
        this.pdfViewer.TilesCount = 2;
        this.pdfViewer.UseProgressiveRender = true;
        this.pdfViewer.ViewMode = Patagames.Pdf.Net.Controls.WinForms.ViewModes.Vertical;
        this.pdfViewer.Zoom = 1F;
        // 
        // PDFPreviewForm
        // 
        this.AcceptButton = this.btnClose;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnClose;
        this.Controls.Add(this.viewerPanel);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.topPanel);
        this.MinimizeBox = false;
        this.Name = "PDFPreviewForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PDFPreviewForm_FormClosing);
        this.Load += new System.EventHandler(this.PDFPreviewForm_Load);
        this.topPanel.ResumeLayout(false);
        this.topPanel.PerformLayout();
        this.bottomPanel.ResumeLayout(false);
        this.bottomPanel.PerformLayout();
        this.viewerPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
