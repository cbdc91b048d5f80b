/*
 * Shows one PDF page in a scrollable picture box, marks where an extraction rule's keywords and
 * data area fall on it, and reports the value read there through ValueExtracted. QueueApplyRule
 * passes the rule to a preloader whose callback runs ApplyRule. ApplyRule loads the document,
 * checks for a matching page and calls UpdatePreview, which renders the page and draws the page
 * keyword in dark red, the area keyword in green and the data area in blue before reading text
 * from that area. Highlights are painted into the bitmap itself, so each re-render wipes them and
 * UpdatePreview must run again. A ZoomBar supplies the zoom factor, which sets both the bitmap
 * size and the pixel position of every rectangle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;

/// <summary>
/// The Highlight and Draw methods read page, rotatedPage, originX, originY and zoomFactor, so they
/// only work after LoadPage has set these for the current page.
/// </summary>
public sealed class KeywordDataPreview : UserControl
{
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DataExtractionRuleDeterminationByKeyword KeywordDetermination
    {
        get
        {
            return this.keywordDetermination;
        }
        set
        {
            this.keywordDetermination = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string PdfPath
    {
        get
        {
            return this.pdfPath;
        }
        set
        {
            this.pdfPath = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool HasPageMatch
    {
        get
        {
            return this.hasPageMatch;
        }
        private set
        {
            this.hasPageMatch = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler<KeywordDataPreview.TextEventArgs> ValueExtracted
    {
        get
        {
            return this.valueExtracted;
        }
        set
        {
            this.valueExtracted = value;
        }
    }

    /// <summary>
    /// Both the control and the picture box subscribe, because the picture box covers the page and
    /// gets the wheel messages itself.
    /// </summary>
    public KeywordDataPreview()
    {
        this.InitializeComponent();
        base.MouseWheel += this.OnMouseWheelZoom;
        this.pictureBox.MouseWheel += this.OnMouseWheelZoom;
    }

    /// <summary>
    /// When the new bar's zoom differs from the current factor, it is applied at once so the
    /// preview matches the bar.
    /// </summary>
    public void SetZoomProvider(ZoomBar zoomBar)
    {
        if (this.zoomBar != null)
        {
            this.zoomBar.RemoveZoomChangedHandler(new EventHandler(this.OnZoomChanged));
        }
        this.zoomBar = zoomBar;
        if (this.zoomBar != null)
        {
            this.zoomBar.AddZoomChangedHandler(new EventHandler(this.OnZoomChanged));
            if (this.zoomBar.GetZoom() != this.zoomFactor)
            {
                this.OnZoomChanged(this, EventArgs.Empty);
            }
        }
    }

    public void ClearZoomProvider()
    {
        if (this.zoomBar != null)
        {
            this.zoomBar.RemoveZoomChangedHandler(new EventHandler(this.OnZoomChanged));
            this.zoomBar = null;
        }
    }

    /// <summary>
    /// The zoom bar gets the wheel first; when it consumes it, Handled keeps the panel from also
    /// scrolling.
    /// </summary>
    private void OnMouseWheelZoom(object sender, MouseEventArgs e)
    {
        if (this.zoomBar != null && this.zoomBar.HandleWheel(e))
        {
            HandledMouseEventArgs handledArgs = e as HandledMouseEventArgs;
            if (handledArgs != null)
            {
                handledArgs.Handled = true;
            }
        }
    }

    private void OnZoomChanged(object sender, EventArgs e)
    {
        // Nothing is rendered yet, so the zoom is only taken here and the first render uses it.
        if (this.page == null || this.pictureBox.Image == null)
        {
            this.zoomFactor = this.zoomBar.GetZoom();
            return;
        }
        // The center must be read before zoomFactor changes, since GetViewCenter converts pixels
        // with the old factor.
        PointF center = this.GetViewCenter();
        this.zoomFactor = this.zoomBar.GetZoom();
        this.RenderPage();
        this.UpdatePreview();
        this.ScrollToViewCenter(center);
    }

    private PointF GetViewCenter()
    {
        // The preview bitmap holds 1 / (0.6 / zoomFactor) pixels per page unit. At zoom 1 each
        // pixel covers 0.6 units; at zoom 2 it covers 0.3. This method must read at the zoom the
        // shown bitmap was drawn at, and ScrollToViewCenter at the new one, or a zoom change drifts
        // the view.
        float num = 0.6f / this.zoomFactor;
        // AutoScrollPosition is negative when scrolled, hence the negation; at zoom 1, a 200 px
        // scroll and a 500 px wide client give (200 + 250) × 0.6 = 270 page units.
        float num2 = (-base.AutoScrollPosition.X + base.ClientSize.Width / 2f) * num;
        float num3 = (-base.AutoScrollPosition.Y + base.ClientSize.Height / 2f) * num;
        return new PointF(num2, num3);
    }

    private void ScrollToViewCenter(PointF center)
    {
        float num = 0.6f / this.zoomFactor;
        // At zoom 2 the scale is 0.3, so a center of 300 units with a 500 px client maps to 1000 −
        // 250 = 750 px.
        int num2 = (int)(center.X / num) - base.ClientSize.Width / 2;
        int num3 = (int)(center.Y / num) - base.ClientSize.Height / 2;
        // Offsets that come out negative near the top-left edge are raised to 0.
        base.AutoScrollPosition = new Point(Math.Max(0, num2), Math.Max(0, num3));
    }

    /// <summary>
    /// Returning the current display location keeps the view still when a child such as the picture
    /// box gets focus, instead of scrolling it into view.
    /// </summary>
    protected override Point ScrollToControl(Control activeControl)
    {
        return base.DisplayRectangle.Location;
    }

    /// <summary>
    /// ApplyRule does not run here; it runs when the preloader invokes RunApply, which carries this
    /// control and the rule in a RuleApplyContext.
    /// </summary>
    public void QueueApplyRule(DataExtractionRule rule)
    {
        KeywordDataPreview.RuleApplyContext context = new KeywordDataPreview.RuleApplyContext();
        context.Owner = this;
        context.Rule = rule;
        this.preloader.Preload(this, this.PdfPath, new Action(context.RunApply), null);
    }

    private void ApplyRule(DataExtractionRule rule)
    {
        this.rule = rule;
        this.dataDetermination = rule.General.DataDetermination;
        DataType.Types type = rule.General.DataType.Type;
        // With UseDataAreaKeyword the page is found through the area keyword settings rather than
        // a separate page search.
        DataPageDetermination dataPageDetermination = ((this.KeywordDetermination.PageDetermination.Type == DataPageDetermination.Types.UseDataAreaKeyword) ? DataPageLocator.GetPageDeterminationFromAreaDetermination(this.KeywordDetermination.AreaDetermination, this.dataDetermination) : this.KeywordDetermination.PageDetermination);
        bool flag = this.EnsureDocumentLoaded();
        // Image and barcode rules draw nothing and report the document text, or empty text if
        // loading or text retrieval fails.
        if (type == DataType.Types.Image || type == DataType.Types.Barcode)
        {
            string text;
            string text2;
            if (flag && PDFDataProvider.Instance.TryGetDocumentText(this.PdfPath, out text, out text2))
            {
                EventHandler<KeywordDataPreview.TextEventArgs> handler = this.ValueExtracted;
                if (handler == null)
                {
                    return;
                }
                KeywordDataPreview.TextEventArgs args = new KeywordDataPreview.TextEventArgs();
                args.SetText(text);
                handler(this, args);
                return;
            }
            else
            {
                EventHandler<KeywordDataPreview.TextEventArgs> handler2 = this.ValueExtracted;
                if (handler2 == null)
                {
                    return;
                }
                KeywordDataPreview.TextEventArgs args2 = new KeywordDataPreview.TextEventArgs();
                args2.SetText(string.Empty);
                handler2(this, args2);
                return;
            }
        }
        else
        {
            // Short-circuit order matters: the document must be loaded before LoadPage(-1) renders
            // the first page, so a page is visible even when the search then fails; the location
            // found here is discarded and UpdatePreview searches again.
            this.HasPageMatch = (flag && this.LoadPage(-1) && new DataPageLocator().TryGetPageNumber(this.PdfPath, this.rule, dataPageDetermination, this.document, out DataPageAreaLocation dataPageAreaLocation));
            if (!this.HasPageMatch)
            {
                EventHandler<KeywordDataPreview.TextEventArgs> handler3 = this.ValueExtracted;
                if (handler3 == null)
                {
                    return;
                }
                KeywordDataPreview.TextEventArgs args3 = new KeywordDataPreview.TextEventArgs();
                args3.SetText(string.Empty);
                handler3(this, args3);
                return;
            }
            else
            {
                this.UpdatePreview();
                return;
            }
        }
    }

    /// <summary>
    /// Runs after ApplyRule and again from OnZoomChanged and HandleSizeChanged; each call repeats
    /// the page and area searches and re-renders, because highlights do not survive a render.
    /// </summary>
    private void UpdatePreview()
    {
        if (this.document == null)
        {
            return;
        }
        DataPageDetermination dataPageDetermination = ((this.KeywordDetermination.PageDetermination.Type == DataPageDetermination.Types.UseDataAreaKeyword) ? DataPageLocator.GetPageDeterminationFromAreaDetermination(this.KeywordDetermination.AreaDetermination, this.dataDetermination) : this.KeywordDetermination.PageDetermination);
        DataPageAreaLocation dataPageAreaLocation;
        if (!new DataPageLocator().TryGetPageNumber(this.PdfPath, this.rule, dataPageDetermination, this.document, out dataPageAreaLocation))
        {
            // On any failure the first page is shown without highlights.
            this.LoadPage(-1);
            return;
        }
        if (!this.LoadPage(dataPageAreaLocation.PageIndex))
        {
            this.LoadPage(-1);
            return;
        }
        PdfPage targetPage;
        // The rotation helper writes into the rotatedDocument and rotatedPage fields; the
        // corrected page, when one is produced, is searched and read instead of the original.
        if (PDFPageRotator.GetHasCorrectedRotation(this.page, out this.rotatedDocument, out this.rotatedPage))
        {
            targetPage = this.rotatedPage ?? this.page;
        }
        else
        {
            targetPage = this.page;
        }
        this.HighlightPageKeyword(dataPageAreaLocation, targetPage);
        DataAreaLocator dataAreaLocator = new DataAreaLocator();
        DataPageAreaLocation dataPageAreaLocation2;
        // Without a phrase, barcode source or active date search there is no area to find, and
        // empty text is reported.
        if (!this.HasSearchCriteria(this.KeywordDetermination.AreaDetermination.Search.Phrase) || !dataAreaLocator.TryGetAreaLocation(this.PdfPath, this.rule, this.KeywordDetermination, this.document, dataPageAreaLocation.PageIndex, out dataPageAreaLocation2))
        {
            EventHandler<KeywordDataPreview.TextEventArgs> handler = this.ValueExtracted;
            if (handler == null)
            {
                return;
            }
            KeywordDataPreview.TextEventArgs args = new KeywordDataPreview.TextEventArgs();
            args.SetText(string.Empty);
            handler(this, args);
            return;
        }
        this.HighlightAreaKeyword(dataPageAreaLocation2, targetPage);
    }

    /// <summary>
    /// Draws only when the page search has criteria; a barcode location draws nothing at page
    /// level.
    /// </summary>
    private void HighlightPageKeyword(DataPageAreaLocation areaLocation, PdfPage page)
    {
        KeywordDataPreview.AreaSearchContext context;
        context.Owner = this;
        context.AreaLocation = areaLocation;
        context.Page = page;
        if (this.HasSearchCriteria(context.AreaLocation.SearchPhrase))
        {
            switch (context.AreaLocation.SearchLocation)
            {
                case DataPageAreaLocation.SearchLocations.PageAnnotations:
                    this.HighlightPageAnnotation(ref context);
                    break;
                case DataPageAreaLocation.SearchLocations.PageText:
                    this.HighlightPageText(ref context);
                    break;
                case DataPageAreaLocation.SearchLocations.PageBarcodes:
                    KeywordDataPreview.DoNothing();
                    break;
            }
        }
    }

    /// <summary>
    /// No criteria check here, because UpdatePreview calls this only after its own check has
    /// passed.
    /// </summary>
    private void HighlightAreaKeyword(DataPageAreaLocation areaLocation, PdfPage page)
    {
        KeywordDataPreview.KeywordSearchContext context;
        context.Owner = this;
        context.AreaLocation = areaLocation;
        context.Page = page;
        switch (context.AreaLocation.SearchLocation)
        {
            case DataPageAreaLocation.SearchLocations.PageAnnotations:
                this.HighlightAreaAnnotation(ref context);
                break;
            case DataPageAreaLocation.SearchLocations.PageText:
                this.HighlightAreaText(ref context);
                break;
            case DataPageAreaLocation.SearchLocations.PageBarcodes:
                this.HighlightAreaBarcode(ref context);
                break;
        }
    }

    /// <summary>
    /// Null becomes empty; NumberFinder may rewrite the text through ref, and its success flag and
    /// message are ignored, so unmatched text comes back as given.
    /// </summary>
    private string ApplyNumberSearch(string value)
    {
        string text = value ?? string.Empty;
        string message = null;
        NumberFinder.TryApplySearch(this.rule.General.DataType, ref text, out message);
        return text;
    }

    /// <summary>
    /// Once a corrected page exists it is reused through rotatedPage; text is then read from both
    /// pages by the rotator, otherwise from the original page's bounded text, and is trimmed with
    /// null turned into empty.
    /// </summary>
    private string GetTextFromArea(FS_RECTF area)
    {
        string text = ((this.rotatedPage != null || PDFPageRotator.GetHasCorrectedRotation(this.page, out this.rotatedDocument, out this.rotatedPage)) ? PDFPageRotator.GetTextFromRect(this.page, this.rotatedPage, area) : (this.page.Text.GetBoundedText(area) ?? string.Empty));
        return (text ?? string.Empty).Trim();
    }

    /// <summary>
    /// Stores the keyword in page units and in pixels; DrawDataArea and CenterOnKeyword read these
    /// later, so this must run first.
    /// </summary>
    private void DrawKeywordArea(PdfTextInfo textInfo, Color color)
    {
        this.keywordArea = DataExtraction.GetKeywordAreaFromPdfTextInfo(textInfo);
        this.keywordRectangle = DataPreview.GetRectangleFromFSRectF(this.keywordArea, this.pictureBox.ClientSize.Height, this.zoomFactor, this.originY, this.originX);
        using (Graphics graphics = Graphics.FromImage(this.pictureBox.Image))
        {
            Pen pen = new Pen(color, 3f);
            graphics.DrawRectangle(pen, this.keywordRectangle);
        }
    }

    /// <summary>
    /// Same as the other overload, for an area already given in page coordinates.
    /// </summary>
    private void DrawKeywordArea(FS_RECTF area, Color color)
    {
        this.keywordArea = area;
        this.keywordRectangle = DataPreview.GetRectangleFromFSRectF(this.keywordArea, this.pictureBox.ClientSize.Height, this.zoomFactor, this.originY, this.originX);
        using (Graphics graphics = Graphics.FromImage(this.pictureBox.Image))
        {
            Pen pen = new Pen(color, 3f);
            graphics.DrawRectangle(pen, this.keywordRectangle);
        }
    }

    private void DrawDataArea()
    {
        try
        {
            bool flag = false;
            // With no area phrase but an active date search, the keyword area itself is the data
            // area, taking no extensions and drawing no blue box.
            if (string.IsNullOrEmpty(this.KeywordDetermination.AreaDetermination.Search.Phrase) && this.rule.General.DataType.GetHasActiveSearchForDates())
            {
                this.dataArea = this.keywordArea;
                flag = true;
            }
            else
            {
                this.dataArea = DataExtraction.GetDataArea(this.KeywordDetermination.AreaDetermination.DataPosition, this.rotatedPage ?? this.page, this.keywordArea);
            }
            // An area whose four coordinates sum to zero is treated as empty and left undrawn.
            if (this.dataArea.left + this.dataArea.right + this.dataArea.top + this.dataArea.bottom == 0f)
            {
                return;
            }
            if (!flag)
            {
                FS_RECTF fs_RECTF = default(FS_RECTF);
                // Both extensions apply in sequence, the second to the first's result; only when
                // both succeed is the extended area kept, otherwise dataArea stays as located.
                if (this.KeywordDetermination.AreaExtensions1.TryGetExtendedArea(this.page, this.rotatedPage, this.dataArea, out fs_RECTF) && this.KeywordDetermination.AreaExtensions2.TryGetExtendedArea(this.page, this.rotatedPage, fs_RECTF, out fs_RECTF))
                {
                    this.dataArea = fs_RECTF;
                }
            }
            // PDF y grows upward, so a valid area has top ≥ bottom; an inverted area is reset to
            // zero and so reads no text.
            if (this.dataArea.right < this.dataArea.left || this.dataArea.top < this.dataArea.bottom)
            {
                this.dataArea = new FS_RECTF(0f, 0f, 0f, 0f);
            }
            else if (!flag)
            {
                using (Graphics graphics = Graphics.FromImage(this.pictureBox.Image))
                {
                    Rectangle rectangleFromFSRectF = DataPreview.GetRectangleFromFSRectF(this.dataArea, this.pictureBox.ClientSize.Height, this.zoomFactor, this.originY, this.originX);
                    Pen pen = new Pen(Color.Blue, 3f);
                    graphics.DrawRectangle(pen, rectangleFromFSRectF);
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// True for a barcode data source, a non-empty phrase or an active date search.
    /// </summary>
    private bool HasSearchCriteria(string searchPhrase)
    {
        return this.dataDetermination.Source == DataDetermination.Sources.Barcode || !string.IsNullOrEmpty(searchPhrase) || this.rule.General.DataType.GetHasActiveSearchForDates();
    }

    private bool EnsureDocumentLoaded()
    {
        try
        {
            // The document is reopened only when none is held or PdfPath has changed since the
            // last load.
            if (this.document == null || this.PdfPath != this.loadedPdfPath)
            {
                try
                {
                    PdfDocument pdfDocument = this.document;
                    if (pdfDocument != null)
                    {
                        pdfDocument.Dispose();
                    }
                }
                catch
                {
                }
                string text;
                this.document = PDFDataProvider.Instance.GetDocument(this.PdfPath, out text);
                this.rotatedPage = null;
                try
                {
                    PdfDocument pdfDocument2 = this.rotatedDocument;
                    if (pdfDocument2 != null)
                    {
                        pdfDocument2.Dispose();
                    }
                }
                catch
                {
                }
                this.rotatedDocument = null;
                this.loadedPdfPath = this.PdfPath;
                // Resetting the index makes LoadPage fetch and measure the page again for the new
                // document.
                this.loadedPageIndex = -1;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        // The path check makes the result false when loading threw before loadedPdfPath was
        // updated.
        return this.document != null && this.loadedPdfPath == this.PdfPath;
    }

    /// <summary>
    /// Returns whether the page was rendered; errors are logged and give false.
    /// </summary>
    private bool LoadPage(int pageIndex)
    {
        bool flag = false;
        try
        {
            // -1 means the first page.
            if (pageIndex == -1)
            {
                pageIndex = 0;
            }
            if (pageIndex > this.document.Pages.Count)
            {
                return false;
            }
            // The rotated copy belongs to the previous page, so it is dropped and disposed before
            // switching.
            if (pageIndex != this.loadedPageIndex)
            {
                this.rotatedPage = null;
                try
                {
                    PdfDocument pdfDocument = this.rotatedDocument;
                    if (pdfDocument != null)
                    {
                        pdfDocument.Dispose();
                    }
                }
                catch
                {
                }
                this.rotatedDocument = null;
                this.page = this.document.Pages[pageIndex];
                // The visible origin is cached because every page-to-pixel conversion needs it.
                this.originY = PdfPageGeometry.GetVisibleOrigin(this.page).Y;
                this.originX = PdfPageGeometry.GetVisibleOrigin(this.page).X;
                this.loadedPageIndex = pageIndex;
            }
            List<PDFAnnotationInfo> list;
            string text;
            // The annotation list is replaced only on success; a failed read keeps the previous
            // list.
            if (PDFAnnotationProvider.TryGetPageAnnotations(this.page, out list, out text))
            {
                this.annotations.Clear();
                this.annotations.AddRange(list);
            }
            // The page is rendered even when it did not change, which clears earlier highlights.
            flag = this.RenderPage();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        return flag;
    }

    private bool RenderPage()
    {
        bool flag = false;
        try
        {
            // A 612 × 792 page at zoom 1 gives 1020 × 1320 pixels; at zoom 2, 2040 × 2640.
            float num = 0.6f / this.zoomFactor;
            int num2 = (int)(this.page.Width / num);
            int num3 = (int)(this.page.Height / num);
            using (PdfBitmap pdfBitmap = new PdfBitmap(num2, num3, false, false))
            {
                pdfBitmap.FillRect(0, 0, num2, num3, FS_COLOR.White);
                this.page.Render(pdfBitmap, 0, 0, num2, num3, PageRotate.Normal, RenderFlags.FPDF_ANNOT | RenderFlags.FPDF_LCD_TEXT);
                // The resolution follows the zoom: 120 dpi at zoom 1, 240 dpi at zoom 2.
                int num4 = (int)(120f * this.zoomFactor);
                using (Bitmap bitmap = pdfBitmap.GetImage() as Bitmap)
                {
                    bitmap.SetResolution((float)num4, (float)num4);
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        // The render is passed through a PNG stream into a new Bitmap before the
                        // PdfBitmap and its image are disposed.
                        bitmap.Save(memoryStream, ImageFormat.Png);
                        memoryStream.Position = 0L;
                        Image image = this.pictureBox.Image;
                        // While this flag is set, a SizeChanged raised by the new image makes
                        // HandleSizeChanged redraw the highlights too; the old image is disposed
                        // only after it has been replaced.
                        this.isReplacingImage = true;
                        this.pictureBox.Image = new Bitmap(memoryStream);
                        this.isReplacingImage = false;
                        if (image != null)
                        {
                            image.Dispose();
                        }
                    }
                }
            }
            // Caps the auto-sizing control at the image plus scrollbar space, e.g. 1020 px plus
            // the scrollbar width at zoom 1.
            base.MaximumSize = new Size(this.pictureBox.Image.Width + SystemInformation.VerticalScrollBarWidth, this.pictureBox.Image.Height + SystemInformation.HorizontalScrollBarHeight);
            flag = true;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        return flag;
    }

    /// <summary>
    /// A plain resize only recenters; a resize caused by a new image also redraws the highlights,
    /// which the render erased.
    /// </summary>
    private void HandleSizeChanged(object sender, EventArgs e)
    {
        if (!this.isReplacingImage)
        {
            this.CenterOnKeyword();
            return;
        }
        this.UpdatePreview();
        this.CenterOnKeyword();
    }

    private void CenterOnKeyword()
    {
        base.AutoScrollPosition = new Point(0, 0);
        int num = 0;
        int num2 = 0;
        // With a 400 px client and a 20 px keyword at top 900, the margin is 190 and the scroll
        // becomes 710, placing the keyword mid-view.
        int num3 = (base.ClientSize.Height - this.keywordRectangle.Height) / 2;
        int num4 = (base.ClientSize.Width - this.keywordRectangle.Width) / 2;
        num = this.keywordRectangle.Top - num3;
        num2 = this.keywordRectangle.Left - num4;
        base.AutoScrollPosition = new Point(num2, num);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The picture box auto-sizes to the image and the control auto-scrolls around it; SizeChanged
    /// is wired here to HandleSizeChanged.
    /// </summary>
    private void InitializeComponent()
    {
        this.pictureBox = new PictureBox();
        ((ISupportInitialize)this.pictureBox).BeginInit();
        base.SuspendLayout();
        this.pictureBox.Location = new Point(0, 0);
        this.pictureBox.Name = "pictureBox";
        this.pictureBox.Size = new Size(563, 50);
        this.pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
        this.pictureBox.TabIndex = 1;
        this.pictureBox.TabStop = false;
        base.AutoScaleDimensions = new SizeF(7f, 15f);
        base.AutoScaleMode = AutoScaleMode.Font;
        this.AutoScroll = true;
        this.AutoSize = true;
        base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        base.Controls.Add(this.pictureBox);
        this.DoubleBuffered = true;
        this.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        base.Name = "DataExtractionTabletUpdate";
        base.Size = new Size(566, 53);
        base.SizeChanged += this.HandleSizeChanged;
        ((ISupportInitialize)this.pictureBox).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    /// <summary>
    /// Empty; used so the barcode page case draws nothing.
    /// </summary>
    internal static void DoNothing()
    {
    }

    /// <summary>
    /// An annotation match already has a rectangle, so no text search is needed.
    /// </summary>
    private void HighlightPageAnnotation(ref KeywordDataPreview.AreaSearchContext context)
    {
        this.DrawKeywordArea(context.AreaLocation.AnnotationInfo.Rectangle, Color.DarkRed);
        this.pictureBox.Invalidate();
    }

    private void HighlightPageText(ref KeywordDataPreview.AreaSearchContext context)
    {
        FindFlags findFlags;
        PdfFind pdfFind = null;
        switch (context.AreaLocation.SearchMode)
        {
            case DataPageAreaLocation.SearchModes.Text:
                findFlags = (this.KeywordDetermination.PageDetermination.Search.CaseSensitive ? FindFlags.MatchCase : FindFlags.None);
                // The search starts at the located character index, so the occurrence marked is
                // the one the locator found rather than the first on the page.
                pdfFind = context.Page.Text.Find(context.AreaLocation.SearchPhrase, findFlags, context.AreaLocation.CharIndex);
                break;
            case DataPageAreaLocation.SearchModes.Regex:
                findFlags = FindFlags.MatchCase;
                pdfFind = context.Page.Text.Find(context.AreaLocation.SearchPhrase, findFlags, context.AreaLocation.CharIndex);
                break;
        }
        PdfTextInfo pdfTextInfo;
        // Search modes other than Text and Regex leave pdfFind null, so nothing is drawn.
        if (pdfFind != null && (pdfTextInfo = pdfFind.FoundText) != null)
        {
            this.DrawKeywordArea(pdfTextInfo, Color.DarkRed);
            this.pictureBox.Invalidate();
        }
    }

    private void HighlightAreaBarcode(ref KeywordDataPreview.KeywordSearchContext context)
    {
        float num = 0.6f / this.zoomFactor;
        // Pixel height times the scale gives the page height in units, e.g. 1320 px × 0.6 = 792 at
        // zoom 1.
        int num2 = (int)((float)this.pictureBox.Image.Height * num);
        Rectangle rectangle = context.AreaLocation.BarcodeRect;
        // Flips the barcode rectangle's top-down y into PDF y-up using that height, with the fixed
        // offsets shown: a top of 100 on a 792-unit page gives 792 − 100 − 10 = 682.
        FS_RECTF fs_RECTF = new FS_RECTF((float)(rectangle.Left + 10), (float)(num2 - rectangle.Top - 10), (float)(rectangle.Right + 20), (float)(num2 - rectangle.Bottom - 20));
        this.DrawKeywordArea(fs_RECTF, Color.Green);
        this.pictureBox.Invalidate();
        this.CenterOnKeyword();
        string barcodeText = context.AreaLocation.BarcodeText;
        EventHandler<KeywordDataPreview.TextEventArgs> handler = this.ValueExtracted;
        if (handler == null)
        {
            return;
        }
        KeywordDataPreview.TextEventArgs args = new KeywordDataPreview.TextEventArgs();
        args.SetText(this.ApplyNumberSearch(barcodeText));
        handler(this, args);
    }

    /// <summary>
    /// DrawDataArea needs the keyword area stored first; the value is then read from whatever
    /// dataArea results.
    /// </summary>
    private void HighlightAreaAnnotation(ref KeywordDataPreview.KeywordSearchContext context)
    {
        this.DrawKeywordArea(context.AreaLocation.AnnotationInfo.Rectangle, Color.Green);
        this.DrawDataArea();
        this.pictureBox.Invalidate();
        this.CenterOnKeyword();
        string text;
        PDFAnnotationInfo pdfannotationInfo;
        // If the data area is the annotation rectangle, as in the date-search case, the
        // annotation's own text is used; else an annotation holding the area, else plain page
        // text.
        if (this.dataArea == context.AreaLocation.AnnotationInfo.Rectangle)
        {
            text = context.AreaLocation.AnnotationInfo.GetAsString(true);
        }
        else if (DataReader.GetRectBelongsToAnnotation(context.Page, this.dataArea, this.annotations, out pdfannotationInfo))
        {
            text = pdfannotationInfo.GetAsString(true);
        }
        else
        {
            text = context.Page.Text.GetBoundedText(this.dataArea);
        }
        EventHandler<KeywordDataPreview.TextEventArgs> handler = this.ValueExtracted;
        if (handler == null)
        {
            return;
        }
        KeywordDataPreview.TextEventArgs args = new KeywordDataPreview.TextEventArgs();
        args.SetText(this.ApplyNumberSearch(text));
        handler(this, args);
    }

    /// <summary>
    /// Raises ValueExtracted only when the keyword is found; otherwise no event is raised and
    /// listeners keep their last value.
    /// </summary>
    private void HighlightAreaText(ref KeywordDataPreview.KeywordSearchContext context)
    {
        FindFlags findFlags;
        PdfFind pdfFind = null;
        switch (context.AreaLocation.SearchMode)
        {
            case DataPageAreaLocation.SearchModes.Text:
                findFlags = (this.KeywordDetermination.AreaDetermination.Search.CaseSensitive ? FindFlags.MatchCase : FindFlags.None);
                pdfFind = context.Page.Text.Find(context.AreaLocation.SearchPhrase, findFlags, context.AreaLocation.CharIndex);
                break;
            case DataPageAreaLocation.SearchModes.Regex:
                findFlags = FindFlags.MatchCase;
                pdfFind = context.Page.Text.Find(context.AreaLocation.SearchPhrase, findFlags, context.AreaLocation.CharIndex);
                break;
        }
        PdfTextInfo pdfTextInfo;
        if (pdfFind != null && (pdfTextInfo = pdfFind.FoundText) != null)
        {
            this.DrawKeywordArea(pdfTextInfo, Color.Green);
            this.DrawDataArea();
            this.pictureBox.Invalidate();
            this.CenterOnKeyword();
            EventHandler<KeywordDataPreview.TextEventArgs> handler = this.ValueExtracted;
            if (handler == null)
            {
                return;
            }
            KeywordDataPreview.TextEventArgs args = new KeywordDataPreview.TextEventArgs();
            args.SetText(this.ApplyNumberSearch(this.GetTextFromArea(this.dataArea)));
            handler(this, args);
        }
    }

    private bool hasPageMatch;

    private EventHandler<KeywordDataPreview.TextEventArgs> valueExtracted;

    private PdfDocument document;

    /// <summary>
    /// Holds the rotation-corrected copy from PDFPageRotator; disposed when the page or document
    /// changes.
    /// </summary>
    private PdfDocument rotatedDocument;

    private PdfPage page;

    private PdfPage rotatedPage;

    /// <summary>
    /// The page's visible origin, passed to every page-to-pixel conversion.
    /// </summary>
    private float originY;

    private float originX;

    private bool isReplacingImage;

    /// <summary>
    /// Keyword position in picture-box pixels, used for centering.
    /// </summary>
    private Rectangle keywordRectangle;

    /// <summary>
    /// Keyword position in page units; DrawDataArea places the data area relative to it.
    /// </summary>
    private FS_RECTF keywordArea;

    /// <summary>
    /// Area the value is read from; zero when none was found or it was inverted.
    /// </summary>
    private FS_RECTF dataArea;

    private ZoomBar zoomBar;

    private IContainer components;

    private PictureBox pictureBox;

    private DataExtractionRuleDeterminationByKeyword keywordDetermination = new DataExtractionRuleDeterminationByKeyword();

    private string pdfPath = string.Empty;

    private string loadedPdfPath = string.Empty;

    /// <summary>
    /// -1 means no page loaded from the current document.
    /// </summary>
    private int loadedPageIndex = -1;

    private DataExtractionRule rule = new DataExtractionRule();

    private DataDetermination dataDetermination = new DataDetermination();

    private List<PDFAnnotationInfo> annotations = new List<PDFAnnotationInfo>();

    /// <summary>
    /// 1 means 0.6 page units per pixel; OnZoomChanged updates it from the zoom bar.
    /// </summary>
    private float zoomFactor = 1f;

    private readonly PdfPreloader preloader = new PdfPreloader();

    /// <summary>
    /// Carries this control and the rule into the parameterless callback that the preloader
    /// invokes.
    /// </summary>
    private sealed class RuleApplyContext
    {
        public RuleApplyContext()
        {
        }

        internal void RunApply()
        {
            Owner.ApplyRule(Rule);
        }

        public KeywordDataPreview Owner;

        public DataExtractionRule Rule;
    }

    /// <summary>
    /// Text is empty when no page, area or keyword was found.
    /// </summary>
    public sealed class TextEventArgs : EventArgs
    {
        public string GetText()
        {
            return this.text;
        }

        public void SetText(string value)
        {
            this.text = value;
        }

        private string text;
    }

    /// <summary>
    /// Passed by ref to the area Highlight methods; the same shape as AreaSearchContext, used for
    /// the area keyword.
    /// </summary>
    private struct KeywordSearchContext
    {
        public KeywordDataPreview Owner;

        public DataPageAreaLocation AreaLocation;

        public PdfPage Page;
    }

    private struct AreaSearchContext
    {
        public KeywordDataPreview Owner;

        public DataPageAreaLocation AreaLocation;

        public PdfPage Page;
    }
}
