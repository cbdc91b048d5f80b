using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;

using PDFShared.Classes;
using PDFShared.Classes._Data;

/// <summary>
/// Custom WinForms Control for showing an PDF document preview with highlighting.
/// </summary>
public sealed partial class PdfPreviewControl : UserControl
{
    #region "Fields"

    // Indicates that the example page has been located
    private bool _isRenderingPossible = false;

    // This event happens when text has been extracted
    private EventHandler<ExtractedTextEventArgs> _foundHandler;

    // Example file to show
    private PdfDocument _exampleFile = null;
    // Corrected rotation document in case of rotated page
    private PdfDocument _correctedRotationDoc = null;
    // Current page to show
    private PdfPage _currentPage = null;
    // Corrected rotation page
    private PdfPage _correctedRotationPage = null;

    // Indicates that the preview image is being replaced
    private bool _isAlreadyRendering = false;

    // Current rectangle to highlight
    private Rectangle _currentRect = new Rectangle();
    // Current FSRectF to highlight
    private FS_RECTF _currentRectF = new FS_RECTF();

    // Current data FSRectF to highlight
    private FS_RECTF _currentDataRectF = new FS_RECTF();

    // DataExtractionRuleDeterminationByKeyword example direct reference
    private DataExtractionRuleDeterminationByKeyword _dataExtractionRuleDeterminationByKeyword = new DataExtractionRuleDeterminationByKeyword();

    /// <summary>
    /// Instance of used file _exampleFile to indentify changes
    /// </summary>
    private string _exampleFileInstance = string.Empty;
    /// <summary>
    /// Instance of used page to identify changes
    /// </summary>
    private int _pageInstance = -1;

    /// <summary>
    /// Reference to data extraction rule
    /// </summary>
    private DataExtractionRule _dataExtractionRule = new DataExtractionRule();

    /// <summary>
    /// Reference to data extraction data determination
    /// </summary>
    private DataDetermination _dataExtractionRuleDataDetermination = new DataDetermination();

    /// <summary>
    /// List of annotations on current page, strongly improves performance
    /// </summary>
    private List<PDFAnnotationInfo> _LinkedPageAnnotations = new List<PDFAnnotationInfo>();

    #endregion "Fields"

    public PdfPreviewControl()
    {
        InitializeComponent();
    }

    #region "Public methods"

    /// <summary>
    /// Return a reference of example data which is bound to the preview
    /// </summary>
    /// <returns></returns>
    public DataExtractionRuleDeterminationByKeyword GetDetermination()
    {
        return _dataExtractionRuleDeterminationByKeyword;
    }

    /// <summary>
    /// Set internal DataExtractionRuleDeterminationByKeyword reference
    /// </summary>
    /// <param name="ddbk">New DataExtractionRuleDeterminationByKeyword object</param>
    public void SetDetermination(DataExtractionRuleDeterminationByKeyword ddbk)
    {
        _dataExtractionRuleDeterminationByKeyword = ddbk;
    }

    /// <summary>
    /// Determines whether the example page has been located
    /// </summary>
    public bool IsPageLocated()
    {
        return _isRenderingPossible;
    }

    /// <summary>
    /// Sets a new value for the page located flag
    /// </summary>
    /// <param name="value">The new value</param>
    private void SetIsPageLocated(bool value)
    {
        _isRenderingPossible = value;
    }

    /// <summary>
    /// Returns the extracted text event handler
    /// </summary>
    public EventHandler<ExtractedTextEventArgs> GetExtractedTextHandler()
    {
        return _foundHandler;
    }

    /// <summary>
    /// Sets the extracted text event handler
    /// </summary>
    public void SetExtractedTextHandler(EventHandler<ExtractedTextEventArgs> value)
    {
        _foundHandler = value;
    }

    /// <summary>
    /// Fix autoscrolling control
    /// </summary>
    protected override Point ScrollToControl(Control activeControl)
    {
        // Returning the location is the default behavior of this method, but by
        // overriding it we prevent .NET from adjusting the AutoScrollPosition in 
        // undesirable ways when PictureBox or any of its ancestors receives focus.
        return this.DisplayRectangle.Location;
    }

    /// <summary>
    /// Activate preview mode to show example file
    /// </summary>
    public void LoadRule(DataExtractionRule dataExtractionRule)
    {
        _dataExtractionRule = dataExtractionRule;
        _dataExtractionRuleDataDetermination = dataExtractionRule.General.DataDetermination;

        DataType.Types dataExtractionRuleType = dataExtractionRule.General.DataType.Type;

        // When no page determination is configured, one is derived from the area determination.
        // PrepareExamplePageRendering repeats this derivation, so both must agree.
        DataPageDetermination pageDetermination = this.GetDetermination().PageDetermination.Type == DataPageDetermination.Types.UseDataAreaKeyword ?
            DataPageLocator.GetPageDeterminationFromAreaDetermination(this.GetDetermination().AreaDetermination, _dataExtractionRuleDataDetermination) :
            this.GetDetermination().PageDetermination;

        bool exampleDocLoaded = PrepareExampleDoc();

        // Language and document type rules work on the whole document text. No page is rendered or
        // highlighted for them. Listeners always get one event, with empty text if the document or
        // its text could not be read.
        if (dataExtractionRuleType == DataType.Types.Language || dataExtractionRuleType == DataType.Types.DocumentType)
        {
            if (exampleDocLoaded && PDFDataProvider.Instance.TryGetDocumentText(
                this.GetDetermination().ExampleFilePath, out string text, out string error))
            {
                EventHandler<ExtractedTextEventArgs> foundHandler = this.GetExtractedTextHandler();
                if (foundHandler != null)
                {
                    ExtractedTextEventArgs args = new ExtractedTextEventArgs();
                    args.SetText(text);

                    foundHandler(this, args); // Raise the event
                }
            }
            else
            {
                EventHandler<ExtractedTextEventArgs> foundHandler = this.GetExtractedTextHandler();
                if (foundHandler != null)
                {
                    ExtractedTextEventArgs args = new ExtractedTextEventArgs();
                    args.SetText(string.Empty);

                    foundHandler(this, args); // Raise the event
                }
            }

            return;
        }

        // The order matters here. Page 0 is rendered before the page is searched for, so a preview
        // is shown even if locating fails. Later steps are skipped when an earlier one fails.
        SetIsPageLocated(exampleDocLoaded && PrepareExampleDocPage(-1) &&
                        new DataPageLocator().TryGetPageNumber(this.GetDetermination().ExampleFilePath,
                        _dataExtractionRule, pageDetermination, _exampleFile, out DataPageAreaLocation exampleFilePage));

        if (!IsPageLocated())
        {
            EventHandler<ExtractedTextEventArgs> foundHandler = this.GetExtractedTextHandler();
            if (foundHandler != null)
            {
                ExtractedTextEventArgs args = new ExtractedTextEventArgs();
                args.SetText(string.Empty);

                foundHandler(this, args); // Raise the event
            }
        }
        else
        {
            PrepareExamplePageRendering();
        }
    }

    #endregion "Public methods"

    #region "Internal methods"

    /// <summary>
    /// Prepare example rendering
    /// </summary>
    private void PrepareExamplePageRendering()
    {
        if (_exampleFile == null)
        {
            return;
        }

        // This method also runs from SizeChanged while the image is replaced, so it locates the
        // page again on its own.
        DataPageDetermination pageDetermination = this.GetDetermination().PageDetermination.Type == DataPageDetermination.Types.UseDataAreaKeyword ?
            DataPageLocator.GetPageDeterminationFromAreaDetermination(this.GetDetermination().AreaDetermination, _dataExtractionRuleDataDetermination) :
            this.GetDetermination().PageDetermination;

        if (!new DataPageLocator().TryGetPageNumber(this.GetDetermination().ExampleFilePath,
                                                    _dataExtractionRule, pageDetermination, _exampleFile, out DataPageAreaLocation page))
        {
            // If the page is not found, the first page is shown and no text event is raised.
            PrepareExampleDocPage(-1);
            return;
        }

        // A located index beyond the page count also falls back to the first page.
        if (!PrepareExampleDocPage(page.PageIndex))
        {
            PrepareExampleDocPage(-1);
            return;
        }

        // Investigate if we need corrected rotation to work on pages or not
        PdfPage prepPage = !PDFPageRotator.GetHasCorrectedRotation(_currentPage, out _correctedRotationDoc, out _correctedRotationPage) ? _currentPage : (_correctedRotationPage ?? _currentPage);

        PrepareExamplePage(page, prepPage); // Continue with area extraction

        // Listeners get empty text when the phrase is not in use or no area is found on the page.
        if (!IsPhraseOK(this.GetDetermination().AreaDetermination.Search.Phrase) ||
            !new DataAreaLocator().TryGetAreaLocation(this.GetDetermination().ExampleFilePath, _dataExtractionRule,
                this.GetDetermination(), _exampleFile, page.PageIndex, out DataPageAreaLocation areaPage))
        {
            EventHandler<ExtractedTextEventArgs> foundHandler = this.GetExtractedTextHandler();
            if (foundHandler != null)
            {
                ExtractedTextEventArgs args = new ExtractedTextEventArgs();
                args.SetText(string.Empty);

                foundHandler(this, args); // Raise the event
            }

            return; // Did not find any matching text
        }
        else
        {
            // Found example data location, continue with data extraction
            PrepareExampleAreaExtraction(areaPage, prepPage);
        }
    }

    /// <summary>
    /// Highlight the page location of the search phrase
    /// </summary>
    /// <param name="areaPage">DataPageAreaLocation of found search phrase</param>
    /// <param name="page">Prepared PdfPage to work with</param>
    private void PrepareExamplePage(DataPageAreaLocation areaPage, PdfPage page)
    {
        // Context for rendering
        PhraseSearchContext context;
        context.Owner = this;
        context.AreaLocation = areaPage;
        context.Page = page;

        if (!IsPhraseOK(context.AreaLocation.SearchPhrase))
        {
            return;
        }

        switch (context.AreaLocation.SearchLocation)
        {
            case DataPageAreaLocation.SearchLocations.PageAnnotations:
                {
                    HighlightSearchAnnotation(ref context);
                    break;
                }
            case DataPageAreaLocation.SearchLocations.PageText:
                {
                    HighlightSearchText(ref context);
                    break;
                }
        }
    }

    /// <summary>
    /// Prepare data extraction
    /// </summary>
    /// <param name="areaPage">DataPageAreaLocation of found search phrase</param>
    /// <param name="page">Prepared PdfPage to work with</param>
    private void PrepareExampleAreaExtraction(DataPageAreaLocation areaPage, PdfPage page)
    {
        // Context for rendering
        AreaExtractionContext context;
        context.Owner = this;
        context.AreaLocation = areaPage;
        context.Page = page;

        switch (context.AreaLocation.SearchLocation)
        {
            case DataPageAreaLocation.SearchLocations.PageAnnotations:
                {
                    ExtractAnnotationArea(ref context);
                    break;
                }
            case DataPageAreaLocation.SearchLocations.PageText:
                {
                    ExtractTextArea(ref context);
                    break;
                }
            case DataPageAreaLocation.SearchLocations.PageBarcodes:
                {
                    ExtractBarcodeArea(ref context);
                    break;
                }
        }
    }

    /// <summary>
    /// Reads the text inside a PDF rectangle, using the corrected rotation page if needed
    /// </summary>
    /// <param name="rect">Area to read</param>
    private string GetTextFromRect(FS_RECTF rect)
    {
        string text;

        // A cached rotated page is reused. Otherwise GetHasCorrectedRotation may create one and
        // store it through the ref parameters.
        if (_correctedRotationPage != null ||
            PDFPageRotator.GetHasCorrectedRotation(_currentPage, out _correctedRotationDoc, out _correctedRotationPage))
        {
            text = PDFPageRotator.GetTextFromRect(_currentPage, _correctedRotationPage, rect);
        }
        else
        {
            text = _currentPage.Text.GetBoundedText(rect) ?? string.Empty;
        }

        return text ?? string.Empty;
    }

    /// <summary>
    /// Highlight found text in the given color
    /// </summary>
    /// <param name="textInfo">Found text</param>
    /// <param name="color">Highlight color</param>
    private void HighlightRect(PdfTextInfo textInfo, Color color)
    {
        this._currentRectF = DataExtraction.GetKeywordAreaFromPdfTextInfo(textInfo);
        // Converts the PDF rectangle using the client height, because PDF Y runs upward and image
        // Y runs downward. _currentRect is what ScrollNecessaryIntoView centres on.
        this._currentRect = DataPreview.GetRectangleFromFSRectF(this._currentRectF, this.ImageBox.ClientSize.Height);

        // Highlight current found position
        using (Graphics gp = Graphics.FromImage(this.ImageBox.Image))
        {
            Pen pen = new Pen(color, 3);

            gp.DrawRectangle(pen, this._currentRect);
        }
    }

    /// <summary>
    /// Highlight a PDF rectangle in the given color
    /// </summary>
    /// <param name="rect">Found Rectangle</param>
    /// <param name="color">Highlight color</param>
    private void HighlightRect(Patagames.Pdf.FS_RECTF rect, Color color)
    {
        // Stores the rectangle so that GetDataArea measures the data area from this match.
        this._currentRectF = rect;
        this._currentRect = DataPreview.GetRectangleFromFSRectF(this._currentRectF, this.ImageBox.ClientSize.Height);

        // Highlight current found position
        using (Graphics gp = Graphics.FromImage(this.ImageBox.Image))
        {
            Pen pen = new Pen(color, 3);

            gp.DrawRectangle(pen, this._currentRect);
        }
    }

    /// <summary>
    /// Determines the data area with the help as PDF rectangles
    /// </summary>
    private void GetDataArea()
    {
        bool areaIsDates = false;

        // Determine area from available data
        if (String.IsNullOrEmpty(this.GetDetermination().AreaDetermination.Search.Phrase) &&
            this._dataExtractionRule.General.DataType.GetHasActiveSearchForDates())
        {
            this._currentDataRectF = this._currentRectF;
            areaIsDates = true;
        }
        else
        {
            this._currentDataRectF =
                DataExtraction.GetDataArea(this.GetDetermination().AreaDetermination.DataPosition, this._currentPage, this._currentRectF);
        }

        // A data area whose four coordinates add up to zero is treated as "nothing found". This
        // includes the default FS_RECTF. No extension, blue box or further drawing happens.
        if ((this._currentDataRectF.left + this._currentDataRectF.right + this._currentDataRectF.top + this._currentDataRectF.bottom) == 0.0f)
        {
            return; // In case no data area was found -> abort
        }

        FS_RECTF extendedArea = new FS_RECTF();

        // The extended area is used only when both extensions succeed. The second extension starts
        // from the result of the first, and if either fails the unextended area stays.
        if (!areaIsDates &&
            this.GetDetermination().AreaExtensions1.TryGetExtendedArea(this._currentPage, this._correctedRotationPage, this._currentDataRectF, out extendedArea) &&
            this.GetDetermination().AreaExtensions2.TryGetExtendedArea(this._currentPage, this._correctedRotationPage, extendedArea, out extendedArea))
        {
            this._currentDataRectF = extendedArea;
        }

        if (!areaIsDates)
        {
            // Highlight data area
            using (Graphics gp = Graphics.FromImage(this.ImageBox.Image))
            {
                Rectangle dataRect = DataPreview.GetRectangleFromFSRectF(this._currentDataRectF, this.ImageBox.ClientSize.Height);
                Pen pen = new Pen(Color.Blue, 3);

                gp.DrawRectangle(pen, dataRect);
            }
        }
    }

    /// <summary>
    /// Determines whether the search phrase is used or not
    /// </summary>
    /// <param name="phrase">Search phrase</param>
    private bool IsPhraseOK(string phrase)
    {
        // A phrase is only required when the source is not the whole document and no date search
        // is active.
        return this._dataExtractionRuleDataDetermination.Source == DataDetermination.Sources.DocumentText ||
                !string.IsNullOrEmpty(phrase) ||
                this._dataExtractionRule.General.DataType.GetHasActiveSearchForDates();
    }

    /// <summary>
    /// Preparing example file object
    /// </summary>
    private bool PrepareExampleDoc()
    {
        try
        {
            // The document is reloaded only when the example path changes. The old document and
            // its rotated copy are released with it. Resetting _pageInstance to -1 forces the next
            // page request to fetch the page from the new document.
            if (_exampleFile == null || this.GetDetermination().ExampleFilePath != _exampleFileInstance)
            {
                try
                {
                    _exampleFile?.Dispose();
                }
                catch
                {
                }

                _exampleFile = PDFDataProvider.Instance.GetDocument(this.GetDetermination().ExampleFilePath, out string _);

                _correctedRotationPage = null;

                try
                {
                    _correctedRotationDoc?.Dispose();
                }
                catch
                {
                }

                _correctedRotationDoc = null;
                _exampleFileInstance = this.GetDetermination().ExampleFilePath;
                _pageInstance = -1; // Prepare re-reference mechanism
            }
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        // Returns false if loading failed or threw, or if the loaded document belongs to another
        // path.
        return _exampleFile != null && _exampleFileInstance == this.GetDetermination().ExampleFilePath;
    }

    /// <summary>
    /// Preparing example file page 
    /// </summary>
    /// <param name="pageIndex">PageIndex</param>
    private bool PrepareExampleDocPage(int pageIndex)
    {
        bool result = false;

        try
        {
            // -1 means the first page.
            if (pageIndex == -1)
            {
                pageIndex = 0;
            }

            // An index beyond the page count returns false without changing the current page.
            // Other exceptions are logged and also give false.
            if (pageIndex >= _exampleFile.Pages.Count)
            {
                return false;
            }

            // The rotated copy belongs to the previous page, so it is dropped whenever the page
            // changes.
            if (pageIndex != _pageInstance)
            {
                _correctedRotationPage = null;

                try
                {
                    _correctedRotationDoc?.Dispose();
                }
                catch
                {
                }

                _correctedRotationDoc = null;

                _currentPage = _exampleFile.Pages[pageIndex];
                _pageInstance = pageIndex;
            }

            // look for whether annotations in this page exist
            if (PDFAnnotationProvider.TryGetPageAnnotations(_currentPage, out List<PDFAnnotationInfo> pageAnnotations, out string _))
            {
                _LinkedPageAnnotations.Clear();
                _LinkedPageAnnotations.AddRange(pageAnnotations);
            }

            // The page is rendered again on every call, even for the same page, so earlier
            // highlights are wiped.
            result = DisplayPageOnImageBox();
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return result;
    }

    /// <summary>
    /// Updating panel with current page
    /// </summary>
    private bool DisplayPageOnImageBox()
    {
        bool result = false;

        try
        {
            // Renders at the page size divided by 0.6, so a 612 x 792 point page becomes a 1020 x
            // 1320 pixel bitmap. ExtractBarcodeArea multiplies by 0.6 to get back to page units,
            // so the two factors must be changed together.
            int drawWidth = (int)(_currentPage.Width / 0.6f), drawHeight = (int)(_currentPage.Height / 0.6f);

            using (PdfBitmap pdfBitmap = new PdfBitmap(drawWidth, drawHeight, false, false))
            {
                pdfBitmap.FillRect(0, 0, drawWidth, drawHeight, FS_COLOR.White);
                _currentPage.Render(pdfBitmap, 0, 0, drawWidth, drawHeight, PageRotate.Normal, RenderFlags.FPDF_ANNOT | RenderFlags.FPDF_LCD_TEXT);

                (pdfBitmap.Image as Bitmap).SetResolution(120f, 120f);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    pdfBitmap.Image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                    // The flag is true only while the new image is assigned. The AutoSize
                    // PictureBox resizes itself and this GrowAndShrink control follows, which
                    // raises SizeChanged. The handler then sees the flag and draws the highlights
                    // again on the fresh image.
                    _isAlreadyRendering = true;

                    using (Image image = Image.FromStream(memoryStream))
                        this.ImageBox.Image = new Bitmap(image);

                    _isAlreadyRendering = false;
                }
            }

            // Caps the control at the image size plus room for both scroll bars, so it does not
            // grow past the rendered page.
            this.MaximumSize = new Size(this.ImageBox.Image.Width + SystemInformation.VerticalScrollBarWidth,
                this.ImageBox.Image.Height + SystemInformation.HorizontalScrollBarHeight);

            result = true;
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return result;
    }

    //
    // When the size changes while the preview image is being replaced, the highlighting is prepared again
    // before scrolling, otherwise only scrolling occurs.
    //
    private void ImageBox_SizeChanged(object sender, EventArgs e)
    {
        if (!_isAlreadyRendering)
        {
            // Outside of image replacement, a resize only scrolls the current match back into
            // view.
            ScrollNecessaryIntoView();
            return;
        }

        PrepareExamplePageRendering();
        ScrollNecessaryIntoView();
    }

    //
    // Scroll so that the found data is visible in the centre of the preview pane.
    //
    private void ScrollNecessaryIntoView()
    {
        // Resetting to the origin first makes the next assignment an absolute position.
        // AutoScrollPosition reads back as negative values but is set with positive ones.
        this.AutoScrollPosition = new Point(0, 0);
        int X = 0, Y = 0;
        // Centres the match in the visible area. For example, with a client height of 400, a
        // rectangle height of 20 and a top of 600, offsetY is 190 and Y is 410. Negative results
        // scroll to the start.
        int offsetY = (this.ClientSize.Height - _currentRect.Height) / 2;
        int offsetX = (this.ClientSize.Width - _currentRect.Width) / 2;
        Y = _currentRect.Top - offsetY;
        X = _currentRect.Left - offsetX;
        this.AutoScrollPosition = new Point(X, Y);
    }

    #endregion "Internal methods"

    #region "Event arguments"

    [System.ComponentModel.Browsable(false)]
    public sealed partial class ExtractedTextEventArgs : EventArgs
    {
        private string foundString;

        public ExtractedTextEventArgs()
        {

        }

        public string GetText()
        {
            return foundString;
        }

        public void SetText(string value)
        {
            foundString = value;
        }
    }

    #endregion "Event arguments"

    #region "Controls code"

    private System.ComponentModel.IContainer components;
    private PictureBox ImageBox;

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
        ImageBox = new PictureBox();
        ((System.ComponentModel.ISupportInitialize)ImageBox).BeginInit();
        SuspendLayout();
        // 
        // ImageBox
        // 
        ImageBox.Location = new Point(0, 0);
        ImageBox.Name = "ImageBox";
        ImageBox.Size = new Size(563, 50);
        ImageBox.SizeMode = PictureBoxSizeMode.AutoSize;
        ImageBox.TabIndex = 1;
        ImageBox.TabStop = false;
        // 
        // PreviewControl
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoScroll = true;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Controls.Add(ImageBox);
        DoubleBuffered = true;
        Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Name = "PreviewControl";
        Size = new Size(566, 53);
        SizeChanged += ImageBox_SizeChanged;
        ((System.ComponentModel.ISupportInitialize)ImageBox).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #region "Rendering things"

    private void HighlightSearchAnnotation(ref PhraseSearchContext context)
    {
        // Highlight annotation rect 
        this.HighlightRect(context.AreaLocation.AnnotationInfo.Rectangle, Color.DarkRed);
        this.ImageBox.Invalidate();
    }

    private void HighlightSearchText(ref PhraseSearchContext context)
    {
        FindFlags flags;
        PdfFind find = null;

        switch (context.AreaLocation.SearchMode)
        {
            case DataPageAreaLocation.SearchModes.Text:
                {
                    // Case sensitivity here follows the page determination setting.
                    // ExtractTextArea uses the area determination setting instead.
                    flags = this.GetDetermination().PageDetermination.Search.CaseSensitive ? FindFlags.MatchCase : FindFlags.None;
                    // The search starts at the character index recorded when the page was located,
                    // so the same occurrence is found again.
                    find = context.Page.Text.Find(context.AreaLocation.SearchPhrase, flags, context.AreaLocation.CharIndex);

                    break;
                }
            case DataPageAreaLocation.SearchModes.Regex:
                {
                    // Wildcard mode always matches case.
                    flags = FindFlags.MatchCase;
                    find = context.Page.Text.Find(context.AreaLocation.SearchPhrase, flags, context.AreaLocation.CharIndex);

                    break;
                }
        }

        // If the phrase is not found again, nothing is highlighted.
        PdfTextInfo t2 = find?.FoundText;
        if (t2 != null)
        {
            // Highlight current found position
            this.HighlightRect(t2, Color.DarkRed);

            this.ImageBox.Invalidate();
        }
    }

    private void ExtractBarcodeArea(ref AreaExtractionContext context)
    {
        // Calculate rectangle offset movement
        int height = (int)(ImageBox.Image.Height * 0.6);

        // Highlight found barcode area as green
        Rectangle rect = context.AreaLocation.BarcodeRect;

        // The barcode rectangle has its origin at the top, while FS_RECTF counts upward from the
        // bottom of the page. Each Y is therefore taken from the height, and the fixed offsets
        // move the box edges outward from the barcode.
        FS_RECTF rectF = new FS_RECTF(rect.Left + 10, height - rect.Top - 10, rect.Right + 20, height - rect.Bottom - 20);
        this.HighlightRect(rectF, Color.Green);

        this.ImageBox.Invalidate();

        // Refresh screen
        this.ScrollNecessaryIntoView();

        string barcodeFound = context.AreaLocation.BarcodeText;

        // Execute event
        EventHandler<ExtractedTextEventArgs> foundHandler = this.GetExtractedTextHandler();
        if (foundHandler != null)
        {
            ExtractedTextEventArgs args = new ExtractedTextEventArgs();
            args.SetText(barcodeFound);

            foundHandler(this, args); // Raise the event
        }
    }

    private void ExtractAnnotationArea(ref AreaExtractionContext context)
    {
        // Highlight annotation rect
        this.HighlightRect(context.AreaLocation.AnnotationInfo.Rectangle, Color.Green);

        // Highlight data area
        this.GetDataArea();

        this.ImageBox.Invalidate();
        this.ScrollNecessaryIntoView();

        string foundText;

        // The data area is unchanged from the annotation itself, so that annotation's text is used
        // directly.
        if (this._currentDataRectF == context.AreaLocation.AnnotationInfo.Rectangle)
        {
            foundText = context.AreaLocation.AnnotationInfo.GetAsString(true);
        }
        else if (DataReader.GetRectBelongsToAnnotation(context.Page, this._currentDataRectF, _LinkedPageAnnotations, out PDFAnnotationInfo annotation))
        {
            foundText = annotation.GetAsString(true);
        }
        else
        {
            // The bounded text is read from the page passed in the context, which may be the
            // rotated copy.
            foundText = context.Page.Text.GetBoundedText(this._currentDataRectF);
        }

        // Execute event
        EventHandler<ExtractedTextEventArgs> foundHandler = this.GetExtractedTextHandler();
        if (foundHandler != null)
        {
            ExtractedTextEventArgs args = new ExtractedTextEventArgs();
            args.SetText(foundText);

            foundHandler(this, args); // Raise the event
        }
    }

    private void ExtractTextArea(ref AreaExtractionContext context)
    {
        FindFlags flags;
        PdfFind find = null;

        switch (context.AreaLocation.SearchMode)
        {
            case DataPageAreaLocation.SearchModes.Text:
                {
                    flags = this.GetDetermination().AreaDetermination.Search.CaseSensitive ? FindFlags.MatchCase : FindFlags.None;
                    find = context.Page.Text.Find(context.AreaLocation.SearchPhrase, flags, context.AreaLocation.CharIndex);

                    break;
                }
            case DataPageAreaLocation.SearchModes.Regex:
                {
                    flags = FindFlags.MatchCase;
                    find = context.Page.Text.Find(context.AreaLocation.SearchPhrase, flags, context.AreaLocation.CharIndex);

                    break;
                }
        }

        // If the text is not found again, no event is raised and the old highlight state is kept.
        PdfTextInfo t2 = find?.FoundText;
        if (t2 != null)
        {
            // Highlight current found position
            this.HighlightRect(t2, Color.Green);

            // Highlight data area
            this.GetDataArea();

            this.ImageBox.Invalidate();
            this.ScrollNecessaryIntoView();

            // Execute event
            EventHandler<ExtractedTextEventArgs> foundHandler = this.GetExtractedTextHandler();
            if (foundHandler != null)
            {
                ExtractedTextEventArgs args = new ExtractedTextEventArgs();
                // The text is read through GetTextFromRect so that rotated pages are read from
                // their corrected copy.
                args.SetText(GetTextFromRect(this._currentDataRectF));

                foundHandler(this, args); // Raise the event
            }
        }
    }

    /// <summary>
    /// Search phrase highlighting context
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    private struct PhraseSearchContext
    {
        // Reference to control
        public PdfPreviewControl Owner;

        // Pages location done in DataPageLocator, including found DataAreaLocation (found by search phrase)
        public DataPageAreaLocation AreaLocation;

        // Used page
        public PdfPage Page;
    }

    /// <summary>
    /// Area extraction context
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    private struct AreaExtractionContext
    {
        // Reference to control
        public PdfPreviewControl Owner;

        // Area location found by DataAreaLocator
        public DataPageAreaLocation AreaLocation;

        // Used page
        public PdfPage Page;
    }

    #endregion "Rendering things"
    #endregion "Controls code"
}
