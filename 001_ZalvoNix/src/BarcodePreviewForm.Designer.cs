using System.Resources;
using System.Windows.Forms;

public sealed partial class BarcodePreviewForm
{
    private System.ComponentModel.IContainer components = null;
    private Panel pnlBarcodeConfig;
    private Label lblValue;
    private ComboBox cboPreview;
    private Panel pnlInfo;
    private Label lblInfo;
    private Button btnClose;
    private Panel pnlPreview;
    private Patagames.Pdf.Net.Controls.WinForms.PdfViewer pdfPreviewViewer;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarcodePreviewForm));
        this.pnlBarcodeConfig = new System.Windows.Forms.Panel();
        this.lblValue = new System.Windows.Forms.Label();
        this.cboPreview = new System.Windows.Forms.ComboBox();
        this.pnlInfo = new System.Windows.Forms.Panel();
        this.lblInfo = new System.Windows.Forms.Label();
        this.btnClose = new System.Windows.Forms.Button();
        this.pnlPreview = new System.Windows.Forms.Panel();
        this.pdfPreviewViewer = new Patagames.Pdf.Net.Controls.WinForms.PdfViewer();
        this.pnlBarcodeConfig.SuspendLayout();
        this.pnlInfo.SuspendLayout();
        this.pnlPreview.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.pnlBarcodeConfig, "pnlBarcodeConfig");
        this.pnlBarcodeConfig.Controls.Add(this.lblValue);
        this.pnlBarcodeConfig.Controls.Add(this.cboPreview);
        this.pnlBarcodeConfig.Name = "pnlBarcodeConfig";
        resources.ApplyResources(this.lblValue, "lblValue");
        this.lblValue.Name = "lblValue";
        resources.ApplyResources(this.cboPreview, "cboPreview");
        this.cboPreview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboPreview.FormattingEnabled = true;
        this.cboPreview.Name = "cboPreview";
        this.cboPreview.SelectedIndexChanged += new System.EventHandler(this.cboPreview_SelectedIndexChanged);
        resources.ApplyResources(this.pnlInfo, "pnlInfo");
        this.pnlInfo.Controls.Add(this.lblInfo);
        this.pnlInfo.Controls.Add(this.btnClose);
        this.pnlInfo.Name = "pnlInfo";
        resources.ApplyResources(this.lblInfo, "lblInfo");
        this.lblInfo.ForeColor = System.Drawing.SystemColors.GrayText;
        this.lblInfo.Name = "lblInfo";
        resources.ApplyResources(this.btnClose, "btnClose");
        this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnClose.Name = "btnClose";
        this.btnClose.UseVisualStyleBackColor = true;
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        resources.ApplyResources(this.pnlPreview, "pnlPreview");
        this.pnlPreview.BackColor = System.Drawing.SystemColors.ControlDark;
        this.pnlPreview.Controls.Add(this.pdfPreviewViewer);
        this.pnlPreview.Name = "pnlPreview";
        resources.ApplyResources(this.pdfPreviewViewer, "pdfPreviewViewer");
        this.pdfPreviewViewer.BackColor = System.Drawing.Color.DimGray;
        this.pdfPreviewViewer.CurrentIndex = -1;
        this.pdfPreviewViewer.CurrentPageHighlightColor = System.Drawing.Color.FromArgb(170, 70, 130, 180);
        this.pdfPreviewViewer.Document = null;
        this.pdfPreviewViewer.FormHighlightColor = System.Drawing.Color.Transparent;
        this.pdfPreviewViewer.FormsBlendMode = Patagames.Pdf.Enums.BlendTypes.FXDIB_BLEND_MULTIPLY;
        this.pdfPreviewViewer.LoadingIconText = StringResources.Get(25354382);
        this.pdfPreviewViewer.MouseMode = Patagames.Pdf.Net.Controls.WinForms.MouseModes.Default;
        this.pdfPreviewViewer.Name = "pdfPreviewViewer";
        this.pdfPreviewViewer.OptimizedLoadThreshold = 1000;
        this.pdfPreviewViewer.PageAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.pdfPreviewViewer.PageAutoDispose = true;
        this.pdfPreviewViewer.PageBackColor = System.Drawing.Color.White;
        this.pdfPreviewViewer.PageBorderColor = System.Drawing.Color.Black;
        this.pdfPreviewViewer.PageMargin = new System.Windows.Forms.Padding(10);
        this.pdfPreviewViewer.PageSeparatorColor = System.Drawing.Color.Gray;
        this.pdfPreviewViewer.RenderFlags = Patagames.Pdf.Enums.RenderFlags.FPDF_LCD_TEXT | Patagames.Pdf.Enums.RenderFlags.FPDF_NO_CATCH;
        this.pdfPreviewViewer.ShowCurrentPageHighlight = true;
        this.pdfPreviewViewer.ShowLoadingIcon = true;
        this.pdfPreviewViewer.ShowPageSeparator = true;
        this.pdfPreviewViewer.SizeMode = Patagames.Pdf.Net.Controls.WinForms.SizeModes.FitToSize;
        this.pdfPreviewViewer.TextSelectColor = System.Drawing.Color.FromArgb(70, 70, 130, 180);
        this.pdfPreviewViewer.TilesCount = 2;
        this.pdfPreviewViewer.UseProgressiveRender = true;
        this.pdfPreviewViewer.ViewMode = Patagames.Pdf.Net.Controls.WinForms.ViewModes.Vertical;
        this.pdfPreviewViewer.Zoom = 1F;
        this.AcceptButton = this.btnClose;
        resources.ApplyResources(this, StringResources.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnClose;
        this.Controls.Add(this.pnlPreview);
        this.Controls.Add(this.pnlInfo);
        this.Controls.Add(this.pnlBarcodeConfig);
        this.MinimizeBox = false;
        this.Name = "BarcodePDFPreviewForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BarcodePreviewForm_FormClosing);
        this.Load += new System.EventHandler(this.BarcodePreviewForm_Load);
        this.pnlBarcodeConfig.ResumeLayout(false);
        this.pnlBarcodeConfig.PerformLayout();
        this.pnlInfo.ResumeLayout(false);
        this.pnlInfo.PerformLayout();
        this.pnlPreview.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
