/*
 * A WinForms user control that renders one page of a PDF into a picture box and marks where a
 * named form field lies. ShowFieldPreview loads the document, which is reused while the path is
 * unchanged. It then looks up the form field whose full name equals the rule's NameInclIndex and
 * reports through the valueChanged handler either the field's value, after highlighting it, or a
 * message string, after showing the first page. HighlightField, ShowPage and RenderPage share the
 * current page, page index and highlight rectangle, and CenterOnField scrolls using that
 * rectangle. A size change recenters the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFForms = PDFShared.Classes.PDFFormsProvider;
using Patagames.Pdf.Net;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using System.Drawing.Imaging;
using System.IO;

public sealed class DataPreviewChild : UserControl
{
    /// <summary>
    /// True only when the document loaded and a matching field was found whose PageIndex does not
    /// exceed its PageCount.
    /// </summary>
    private bool isFieldMatched;
    /// <summary>
    /// A single handler rather than a multicast event, so SetValueChanged replaces whatever handler
    /// was there before.
    /// </summary>
    private EventHandler<DataPreviewChild.FieldValueEventArgs> valueChanged;
    private PdfDocument document;
    /// <summary>
    /// Filled by PDFPageRotator for the current page, then disposed and cleared whenever the file
    /// or the shown page changes.
    /// </summary>
    private PdfDocument rotatedDocument;
    private PdfPage currentPage;
    private PdfPage rotatedPage;
    /// <summary>
    /// True only while RenderPage assigns a new image, which can resize the auto-sized picture and
    /// raise SizeChanged.
    /// </summary>
    private bool isLoadingImage;
    /// <summary>
    /// Position of the highlight in picture pixels; it stays empty until DrawFieldRectangle runs,
    /// so CenterOnField then aims at the top-left corner.
    /// </summary>
    private Rectangle highlightRectangle;
    private FS_RECTF fieldRect;
    private string filePath;
    private IContainer components;
    private PictureBox picture;
    /// <summary>
    /// Compared with filePath in LoadDocument so the open document is reused for repeated previews
    /// of the same file.
    /// </summary>
    private string loadedFilePath = string.Empty;
    /// <summary>
    /// -1 means no page is selected; resetting it on reload makes the next ShowPage pick its page
    /// from the new document.
    /// </summary>
    private int currentPageIndex = -1;
    private DataExtractionRule rule = new DataExtractionRule();

    public DataPreviewChild()
    {
        InitializeComponent();
    }

    public bool IsFieldMatched()
    {
        return isFieldMatched;
    }

    private void SetFieldMatched(bool value)
    {
        isFieldMatched = value;
    }

    public EventHandler<DataPreviewChild.FieldValueEventArgs> GetValueChanged()
    {
        return this.valueChanged;
    }
    public void SetValueChanged(EventHandler<DataPreviewChild.FieldValueEventArgs> value)
    {
        this.valueChanged = value;
    }


    private void DataPreviewChild_Load(object sender, EventArgs e)
    {
    }

   
    /// <summary>
    /// Overrides the scroll behavior, which normally scrolls the top left corner of the 
    /// control into view whenever the scroll position reaches the top (and hence causing
    /// unexpected scrolling with respect to the ZonesData).
    /// </summary>
    /// <param name="activeControl">Not used</param>
    /// <returns>The DisplayRectangle location</returns>
    protected override System.Drawing.Point ScrollToControl(Control activeControl)
    {
        return DisplayRectangle.Location;
    }

    #region Methods

    public void ShowFieldPreview(DataExtractionRule rule, string filePath)
    {
        DataPreviewChild.PrimaryFieldFilter fieldDataHolder = new DataPreviewChild.PrimaryFieldFilter();
        
        this.rule = rule;
        fieldDataHolder.Determination = this.rule.General.DataDetermination;
        this.filePath = filePath;
        // Must run first, since every later step reads this.document.
        bool flag1 = this.LoadDocument();
        bool flag2 = false;
        string message = string.Empty;
        // Passed as an out argument, so it carries the provider's message; it is overwritten with
        // a formatted text when no field name matches.
        string empty = string.Empty;
        if (flag1)
        {
            PDFFormsProvider formsProvider = PDFDataProvider.Instance.GetFormsProvider(filePath, out empty);
            if (formsProvider != null)
            {
                PDFFormsProvider.FieldData fieldData = ((IEnumerable<PDFFormsProvider.FieldData>) formsProvider.Fields).FirstOrDefault<PDFShared.Classes.PDFFormsProvider.FieldData>(new Func<PDFShared.Classes.PDFFormsProvider.FieldData, bool>(fieldDataHolder.MatchesFieldName));
                if (fieldData != null)
                {
                    // HighlightField treats PageIndex as one-based and subtracts 1 from it.
                    flag2 = fieldData.PageIndex <= fieldData.PageCount;
                    message = fieldData.Value;
                }
                else
                    empty = string.Format(ResourceStrings.dje_zE9RJY4CXU8BWLEWRXUD34F6NA2LEYJVVEZCDBKDXRV7S3W2_ejd(), (object) fieldDataHolder.Determination.FormsSettings.NameInclIndex);
            }
        }
        this.SetFieldMatched(flag1 && flag2);
        if (!this.IsFieldMatched())
        {
            EventHandler<DataPreviewChild.FieldValueEventArgs> handler = this.GetValueChanged();
            if (handler != null)
            {
                DataPreviewChild.FieldValueEventArgs args = new DataPreviewChild.FieldValueEventArgs();
                args.SetValue(empty);
                handler((object) this, args);
            }
            // -1 makes ShowPage show the first page, so the stale highlight from an earlier field
            // is replaced.
            if (this.document != null)
                this.ShowPage(-1);
            this.picture.Invalidate();
        }
        else
        {
            // Repeats the field lookup with its own filter, then draws and scrolls before the
            // value is reported.
            this.HighlightField();
            EventHandler<DataPreviewChild.FieldValueEventArgs> handler = this.GetValueChanged();
            if (handler == null)
                return;
            DataPreviewChild.FieldValueEventArgs args = new DataPreviewChild.FieldValueEventArgs();
            args.SetValue(message);
            handler((object) this, args);
        }
    }

    private void HighlightField()
    {
        DataPreviewChild.FallbackFieldFilter fieldFilter = new DataPreviewChild.FallbackFieldFilter();
        if (this.document == null)
            return;
        fieldFilter.Determination = this.rule.General.DataDetermination;
        // Stays -1 when there is no provider or no match, and ShowPage then falls back to the
        // first page.
        int pageIndex = -1;
        PDFForms.FieldData matchedField = null;
        string empty;
        PDFForms formsProvider = PDFDataProvider.Instance.GetFormsProvider(this.filePath, out empty);
        if (formsProvider != null)
        {
            PDFShared.Classes.PDFFormsProvider.FieldData fieldData = ((IEnumerable<PDFShared.Classes.PDFFormsProvider.FieldData>)formsProvider.Fields).FirstOrDefault<PDFShared.Classes.PDFFormsProvider.FieldData>(new Func<PDFShared.Classes.PDFFormsProvider.FieldData, bool>(fieldFilter.MatchesFieldName));
            if (fieldData != null)
            {
                pageIndex = fieldData.PageIndex - 1;
                matchedField = fieldData;
            }
        }
        // If the wanted page cannot be shown, the first page is tried instead, without a
        // highlight.
        if (!this.ShowPage(pageIndex))
        {
            this.ShowPage(-1);
        }
        else
        {
            // The results overwrite rotatedDocument and rotatedPage for the page just selected.
            PDFPageRotator.GetHasCorrectedRotation(this.currentPage, out this.rotatedDocument, out this.rotatedPage);
            if (pageIndex == -1)
            {
                this.AutoScrollPosition = new Point(0, 0);
                this.picture.Invalidate();
            }
            else
            {
                // matchedField is set whenever pageIndex differs from -1, because both are
                // assigned together above.
                this.DrawFieldRectangle(matchedField.Rect, Color.Green);
                this.picture.Invalidate();
                this.CenterOnField();
            }
        }
    }

    /// <summary>
    /// Draws directly onto the picture's bitmap, so the mark lasts until RenderPage installs a new
    /// image.
    /// </summary>
    private void DrawFieldRectangle(FS_RECTF rect, Color color)
    {
        this.fieldRect = rect;
        // The picture's client height is passed so the PDF rectangle can be mapped into the
        // rendered image.
        this.highlightRectangle = DataPreview.GetRectangleFromFSRectF(this.fieldRect, this.picture.ClientSize.Height);
        using (Graphics graphics = Graphics.FromImage(this.picture.Image))
            graphics.DrawRectangle(new Pen(color, 3f), this.highlightRectangle);
    }

    /// <summary>
    /// Reloads only when no document is open or the path changed, and ignores errors while
    /// disposing old documents. If GetDocument throws, the error is logged and loadedFilePath keeps
    /// its old value, so the method returns false.
    /// </summary>
    private bool LoadDocument()
    {
        try
        {
            if (this.document == null || this.filePath != this.loadedFilePath)
            {
                try
                {
                    if (this.document != null)
                        this.document.Dispose();
                }
                catch
                {
                }
                string empty;
                // A null result also makes the method return false.
                this.document = PDFDataProvider.Instance.GetDocument(this.filePath, out empty);
                this.rotatedPage = null;
                try
                {
                    if (this.rotatedDocument != null)
                        this.rotatedDocument.Dispose();
                }
                catch
                {
                }
                this.rotatedDocument = null;
                this.loadedFilePath = this.filePath;
                this.currentPageIndex = -1;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        if (this.document != null)
            return this.loadedFilePath == this.filePath;
        else
            return false;
    }

    private bool ShowPage(int pageIndex)
    {
        bool flag;
        try
        {
            if (pageIndex == -1)
                pageIndex = 0;
            if (pageIndex > this.document.Pages.Count)
                return false;
            // The same page keeps its rotation data and is only re-rendered, which also removes
            // any earlier highlight.
            if (pageIndex != this.currentPageIndex)
            {
                this.rotatedPage = null;
                try
                {
                    if (this.rotatedDocument != null)
                        this.rotatedDocument.Dispose();
                }
                catch
                {
                }
                this.rotatedDocument = null;
                this.currentPage = this.document.Pages[pageIndex];
                this.currentPageIndex = pageIndex;
            }
            flag = this.RenderPage();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            flag = false;
        }
        return flag;
    }

    private bool RenderPage()
    {
        bool flag;
        try
        {
            // Scales page units by 1/0.6, so a 612 x 792 page gives a 1020 x 1320 pixel bitmap.
            int num1 = (int)(this.currentPage.Width / 0.6f);
            int num2 = (int)(this.currentPage.Height / 0.6f);
            using (PdfBitmap pdfBitmap = new PdfBitmap(num1, num2, false, false))
            {
                // Filled white first so areas the page does not paint show as white.
                pdfBitmap.FillRect(0, 0, num1, num2, Patagames.Pdf.FS_COLOR.White);
                this.currentPage.Render(pdfBitmap, 0, 0, num1, num2, PageRotate.Normal, RenderFlags.FPDF_ANNOT | RenderFlags.FPDF_LCD_TEXT);
                ((Bitmap)pdfBitmap.Image).SetResolution(120f, 120f);
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Round-trips through a PNG stream into a new Bitmap, so the picture keeps an
                    // image that does not depend on pdfBitmap, which is disposed when the using
                    // block ends.
                    pdfBitmap.Image.Save((Stream)memoryStream, ImageFormat.Png);
                    this.isLoadingImage = true;
                    using (Image image = Image.FromStream((Stream)memoryStream))
                        this.picture.Image = new Bitmap(image);
                    this.isLoadingImage = false;
                }
            }
            // Caps the control at the image size plus scrollbars, so it never grows beyond the
            // page.
            this.MaximumSize = new Size(this.picture.Image.Width + SystemInformation.VerticalScrollBarWidth, this.picture.Image.Height + SystemInformation.HorizontalScrollBarHeight);
            flag = true;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            flag = false;
        }
        return flag;
    }

    private void DataPreviewChild_SizeChanged(object sender, EventArgs e)
    {
        // Outside image loading only the scroll position needs updating.
        if (!this.isLoadingImage)
        {
            this.CenterOnField();
        }
        else
        {
            // During loading the page is highlighted again before centering.
            this.HighlightField();
            this.CenterOnField();
        }
    }

    private void CenterOnField()
    {
        // Resetting first makes the following assignment count from the top-left corner. Example:
        // a client 400 high and a rectangle 40 high at Top 1000 give a margin of 180 and y = 820,
        // so the field appears between 180 and 220.
        this.AutoScrollPosition = new Point(0, 0);
        int num1 = (this.ClientSize.Height - this.highlightRectangle.Height) / 2;
        int num2 = (this.ClientSize.Width - this.highlightRectangle.Width) / 2;
        int y = this.highlightRectangle.Top - num1;
        int x = this.highlightRectangle.Left - num2;
        this.AutoScrollPosition = new Point(x, y);
    }

    #endregion

    #region Helper classes

    /// <summary>
    /// Custom event argument that passes the field value or the error message to the owner.
    /// </summary>
    [Browsable(false)]
    public sealed class FieldValueEventArgs : EventArgs
    {
        /// <summary>
        /// Holds either the matched field's value or the message that explains why nothing matched.
        /// </summary>
        private string value;

        public FieldValueEventArgs()
        {
        }

        public string GetValue()
        {
            return this.value;
        }

        public void SetValue(string value)
        {
            this.value = value;
        }
    }

    #endregion

    #region Designer

    /// <summary>
    /// Dispose of any open stuff
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The picture auto-sizes to each rendered page while the control scrolls with AutoScroll; the
    /// SizeChanged handler is wired here.
    /// </summary>
    private void InitializeComponent()
    {
        this.picture = new PictureBox();
        ((ISupportInitialize)this.picture).BeginInit();
        this.SuspendLayout();
        this.picture.Location = new Point(0, 0);
        this.picture.Name = "picture";
        this.picture.Size = new Size(563, 50);
        this.picture.SizeMode = PictureBoxSizeMode.AutoSize;
        this.picture.TabIndex = 1;
        this.picture.TabStop = false;
        this.AutoScaleDimensions = new SizeF(7f, 15f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoScroll = true;
        this.AutoSize = true;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.picture);
        this.DoubleBuffered = true;
        this.Font = new Font("Calibri", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.Name = "DataPreviewChild";
        this.Size = new Size(566, 53);
        this.Load += new EventHandler(this.DataPreviewChild_Load);
        this.SizeChanged += new EventHandler(this.DataPreviewChild_SizeChanged);
        ((ISupportInitialize)this.picture).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    /// <summary>
    /// Holds data to find PDF field
    /// </summary>
    private sealed class PrimaryFieldFilter
    {
        /// <summary>
        /// Must be set before MatchesFieldName runs, because it supplies the name to compare
        /// against.
        /// </summary>
        public DataDetermination Determination;

        public PrimaryFieldFilter()
       {
       }

        /// <summary>
        /// Exact, case-sensitive string equality on the field's full name, so the first field with
        /// that name wins.
        /// </summary>
        internal bool MatchesFieldName(PDFShared.Classes.PDFFormsProvider.FieldData field)
        {
            return field.GetFullName() == this.Determination.FormsSettings.NameInclIndex;
        }
    }

    /// <summary>
    /// Holds data to find PDF field
    /// </summary>
    private sealed class FallbackFieldFilter
    {
        public DataDetermination Determination;

        public FallbackFieldFilter()
        {
        }

        /// <summary>
        /// Same comparison as PrimaryFieldFilter, used by HighlightField.
        /// </summary>
        internal bool MatchesFieldName(PDFShared.Classes.PDFFormsProvider.FieldData field)
        {
            return field.GetFullName() == this.Determination.FormsSettings.NameInclIndex;
        }
    }
}
