/*
 * Shows one page of a PDF in a scrollable picture box and marks where an extraction rule finds its
 * value. ApplyRule loads or reuses the document, gathers the whole text either from the PDF or
 * from its barcodes, and reports through two handler delegates. FindMatch then builds per-page
 * texts, stops at the first page whose query result is not empty, renders that page and draws a
 * green box around each located phrase or annotation. The box's pixel rectangle stays in a field
 * so the scroll code can centre it. Cached document, page and page number are shared by the load,
 * render and match steps.
 */
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Interfaces;

public sealed class PdfPreviewPanel : UserControl
{
    /// <summary>
    /// Result of the last ApplyRule: true only when the document loaded and the chosen text source
    /// succeeded.
    /// </summary>
    private bool _DataExtractedFoundSomething = false;

    public bool GetSucceeded()
    {
        return _DataExtractedFoundSomething;
    }

    private void _SetDataExtractedFoundSomething(bool i_Value)
    {
        _DataExtractedFoundSomething = i_Value;
    }

    /// <summary>
    /// Each handler is a single delegate held in a field, so a set call replaces any earlier one
    /// instead of adding to it.
    /// </summary>
    private EventHandler<TextEventArgs> DataExtractedHandler;

    public EventHandler<TextEventArgs> GetTextFoundHandler()
    {
        return DataExtractedHandler;
    }

    public void SetTextFoundHandler(EventHandler<TextEventArgs> value)
    {
        DataExtractedHandler = value;
    }

    private EventHandler<ResultEventArgs> MatchFoundHandler;

    public EventHandler<ResultEventArgs> GetResultFoundHandler()
    {
        return MatchFoundHandler;
    }

    public void SetResultFoundHandler(EventHandler<ResultEventArgs> value)
    {
        MatchFoundHandler = value;
    }

    public PdfPreviewPanel()
    {
        InitializeComponent();
    }

    private void PreviewOfMatchingArea_Load(object i_Sender, EventArgs i_E)
    {
    }

    protected override Point ScrollToControl(Control i_ActiveControl)
    {
        // Returning the current location prevents the panel from
        // scrolling to the active control when the panel loses and regains focus
        return DisplayRectangle.Location;
    }

    /// <summary>
    /// Runs the whole preview for one rule and file. The match handler is first sent empty values
    /// to clear earlier output, and the text handler is called last with the gathered document
    /// text. When loading or text gathering fails, both handlers get empty values and no match
    /// search runs.
    /// </summary>
    public void ApplyRule(DataExtractionRule i_ExtractionRule, string i_FilePath)
    {
        _DataExtractionRule = i_ExtractionRule;
        var determination = _DataExtractionRule.General.DataDetermination;
        _FilePath = i_FilePath;
        _IQueryData = _DataExtractionRule.General.DataType.GetIQueryData();
        var hasPdfDocument = LoadPdfDocument();
        var documentText = string.Empty;

        // Document loading decides the starting result; a source that fails below can still turn
        // it to false.
        _SetDataExtractedFoundSomething(hasPdfDocument);

        // Sources other than the two cases keep the load result and leave the document text empty.
        if (GetSucceeded())
            switch (determination.Source)
            {
                case DataDetermination.Sources.PDFProperty:
                    _SetDataExtractedFoundSomething(PDFDataProvider.Instance.TryGetDocumentText(i_FilePath, out documentText, out _));
                    break;
                case DataDetermination.Sources.Barcode:
                    try
                    {
                        // Barcodes are kept in a field because FindMatch splits them into per-page
                        // texts later.
                        _BarcodeDataInPdf = PDFBarcodeProvider.Instance.GetBarcodesFromPdfDocument(i_FilePath, determination.BarcodeFormat, determination);
                        documentText = string.Join(Environment.NewLine, _BarcodeDataInPdf.Select(b => b.Text));
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                        _SetDataExtractedFoundSomething(false);
                    }

                    break;
            }

        if (!GetSucceeded())
        {
            DataExtractedHandler?.Invoke(this, CreateTextEventArgs(string.Empty));

            MatchFoundHandler?.Invoke(this, CreateResultEventArgs(string.Empty, string.Empty));
            _pictureBox_Preview.Invalidate();

            return;
        }

        // Clears any earlier result before FindMatch sends the match it finds, or the no-match
        // message.
        MatchFoundHandler?.Invoke(this, CreateResultEventArgs(string.Empty, string.Empty));

        FindMatch();

        //Get and handle the result from the extraction
        DataExtractedHandler?.Invoke(this, CreateTextEventArgs(documentText));
    }

    private static TextEventArgs CreateTextEventArgs(string i_Text)
    {
        var args = new TextEventArgs();
        args.SetText(i_Text);
        return args;
    }

    private static ResultEventArgs CreateResultEventArgs(string i_FoundText, string i_Context)
    {
        var args = new ResultEventArgs();
        args.SetFoundText(i_FoundText);
        args.SetContext(i_Context);
        return args;
    }

    /// <summary>
    /// Returns at once with no loaded document. A page whose text cannot be read is left out of the
    /// page map, so it can never be the match. The out query texts come from the page evaluated
    /// last, which is the matching page when a match breaks the loop.
    /// </summary>
    private void FindMatch()
    {
        if (_PdfDocument == null)
            return;

        // -1 means no page matched; it later renders page 0 and reports the no-match message.
        int matchingPageNumber = -1;
        string errorMessage = string.Empty;
        var queryTexts = new List<string>();
        var pageTexts = new Dictionary<int, string>();
        string text = null;
        string error = null;

        for (int i = 0; i < _PdfDocument.Pages.Count; i++)
        {
            var currentPage = _PdfDocument.Pages[i];

            if (_DataExtractionRule.General.DataDetermination.Source == DataDetermination.Sources.Barcode)
            {
                // Dictionary keys are zero-based but barcode page numbers are compared with i + 1,
                // so page index 0 collects barcodes on page number 1.
                var value = string.Join(Environment.NewLine, _BarcodeDataInPdf.Where(a => a.PageNumber == i + 1).Select(a => a.Text));
                pageTexts.Add(i, value);
            }
            else if (PDFDataProvider.TryGetPageText(currentPage, out text, out error))
            {
                pageTexts.Add(i, text);
            }
        }

        if (_IQueryData is QueryListData qlData)
        {
            errorMessage = qlData.ListTextIfNoMatch;
            string queryError = null;

            // Pages are tried in insertion order, which is page order, and the first non-empty
            // result wins.
            foreach (var key in pageTexts.Keys)
            {
                (string result, string text) foundResult = QueryListDataEvaluator.GetQueryResult(_DataExtractionRule, pageTexts[key], out queryTexts, out queryError);

                if (!string.IsNullOrEmpty(foundResult.result))
                {
                    matchingPageNumber = key;

                    MatchFoundHandler?.Invoke(this, CreateResultEventArgs(foundResult.result, foundResult.text));

                    break;
                }
            }
        }
        else if (_IQueryData is QueryData qData)
        {
            errorMessage = qData.ValueDNC;

            foreach (var key in pageTexts.Keys)
            {
                (string result, string text) foundResult = QueryDataEvaluator.GetQueryResult(qData, pageTexts[key], out queryTexts);

                if (!string.IsNullOrEmpty(foundResult.result))
                {
                    matchingPageNumber = key;

                    MatchFoundHandler?.Invoke(this, CreateResultEventArgs(foundResult.result, foundResult.text));

                    break;
                }
            }
        }

        // If the matching page cannot be shown, page 0 is shown instead and no highlight is drawn.
        if (!TryRenderPDFpage(matchingPageNumber))
        {
            TryRenderPDFpage(-1);

            return;
        }

        // Searches the rotation-corrected page when the rotator reports one, and falls back to the
        // loaded page if the cached copy is null.
        var page = PDFPageRotator.GetHasCorrectedRotation(_PdfPage, out _CachedCorrectlyRotatedPageDoc, out _CachedCorrectlyRotatedPage)
            ? _CachedCorrectlyRotatedPage ?? _PdfPage
            : _PdfPage;

        // Shows the page from the top and sends the rule's no-match text as context with an empty
        // found text.
        if (matchingPageNumber == -1)
        {
            AutoScrollPosition = new System.Drawing.Point(0, 0);
            _pictureBox_Preview.Invalidate();

            //Send message
            MatchFoundHandler?.Invoke(this, CreateResultEventArgs(string.Empty, errorMessage));
        }
        else
        {
            // A keyword search over both page text and annotations is built once and reused, with
            // its phrase swapped for each query text.
            var detDetection = new DataExtractionRuleDeterminationByKeyword();
            detDetection.AreaDetermination.Search.SearchInPageText = true;
            detDetection.AreaDetermination.Search.SearchInPageAnnotations = true;
            detDetection.ExampleFilePath = _FilePath;

            foreach (var queryText in queryTexts)
            {
                detDetection.AreaDetermination.Search.Phrase = queryText;

                if (new DataAreaLocator()
                    .TryGetAreaLocation(detDetection.ExampleFilePath, _DataExtractionRule, detDetection, _PdfDocument, matchingPageNumber, out var location))
                {
                    if (location.SearchLocation == DataPageAreaLocation.SearchLocations.PageAnnotations)
                    {
                        DrawPdfRectangle(location.AnnotationInfo.Rectangle, Color.Green);
                        _pictureBox_Preview.Invalidate();
                        _ScrollThePreviewToTheArea();
                    }
                    else
                    {
                        var compareFlags = detDetection.AreaDetermination.Search.CaseSensitive ? FindFlags.MatchCase : FindFlags.None;
                        // The search starts at the character index the locator returned, so the
                        // box marks that occurrence and not an earlier one with the same phrase.
                        var foundText = page.Text.Find(detDetection.AreaDetermination.Search.Phrase, compareFlags, location.CharIndex)?.FoundText;

                        if (foundText != null)
                        {
                            DrawPdfRectangle(foundText, Color.Green);
                            _pictureBox_Preview.Invalidate();
                            _ScrollThePreviewToTheArea();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws straight onto the picture box image, so the box stays in the bitmap until the next
    /// render replaces the image. The stored pixel rectangle is what the scroll code centres.
    /// </summary>
    private void DrawPdfRectangle(PdfTextInfo i_TextInfo, System.Drawing.Color i_Color)
    {
        _FoundMatch = DataExtraction.GetKeywordAreaFromPdfTextInfo(i_TextInfo);
        // Converting to picture box pixels needs the client height as well as the PDF rectangle.
        _Rectangle = DataPreview.GetRectangleFromFSRectF(_FoundMatch, _pictureBox_Preview.ClientSize.Height);

        using (Graphics g = Graphics.FromImage(_pictureBox_Preview.Image))
        {
            Pen p = new Pen(i_Color, 3);
            g.DrawRectangle(p, _Rectangle);
        }
    }

    private void DrawPdfRectangle(FS_RECTF i_FSRectF, System.Drawing.Color i_Color)
    {
        _FoundMatch = i_FSRectF;
        _Rectangle = DataPreview.GetRectangleFromFSRectF(_FoundMatch, _pictureBox_Preview.ClientSize.Height);

        using (Graphics g = Graphics.FromImage(_pictureBox_Preview.Image))
        {
            Pen p = new Pen(i_Color, 3);
            g.DrawRectangle(p, _Rectangle);
        }
    }

    /// <summary>
    /// Reloads only when there is no document or the file path changed; otherwise the open document
    /// and its caches are reused. Setting the field to null before GetDocument means a throwing
    /// load leaves no stale document. The page number is reset to -1 so the next render fetches a
    /// page from the new document.
    /// </summary>
    private bool LoadPdfDocument()
    {
        try
        {
            if (_PdfDocument == null || _FilePath != _CurrentFilePath)
            {
                try
                {
                    _PdfDocument?.Dispose();
                }
                catch
                {
                }

                _PdfDocument = null;
                _PdfDocument = PDFDataProvider.Instance.GetDocument(_FilePath, out _);

                _CachedCorrectlyRotatedPage = null;

                try
                {
                    _CachedCorrectlyRotatedPageDoc?.Dispose();
                }
                catch
                {
                }

                _CachedCorrectlyRotatedPageDoc = null;
                _CurrentFilePath = _FilePath;
                _cachedPageNumber = -1;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        // If GetDocument returned null the path is still recorded, but the null check makes the
        // result false and the next call tries to load again.
        return _PdfDocument != null && _CurrentFilePath == _FilePath;
    }

    /// <summary>
    /// -1 is taken as page 0. A page is fetched only when its index differs from the cached one,
    /// and fetching a new page also drops the rotated-page cache. Any exception is logged and gives
    /// false.
    /// </summary>
    private bool TryRenderPDFpage(int i_MatchingPageNumber)
    {
        bool isSuccess = false;

        try
        {
            if (i_MatchingPageNumber == -1)
                i_MatchingPageNumber = 0;

            if (i_MatchingPageNumber > _PdfDocument.Pages.Count)
                return false;

            //Only load a new page if the current page is not loaded already
            if (i_MatchingPageNumber != _cachedPageNumber)
            {
                _CachedCorrectlyRotatedPage = null;

                try
                {
                    _CachedCorrectlyRotatedPageDoc?.Dispose();
                }
                catch
                {
                }

                _CachedCorrectlyRotatedPageDoc = null;

                _PdfPage = _PdfDocument.Pages[i_MatchingPageNumber];
                _cachedPageNumber = i_MatchingPageNumber;
            }

            // If reading annotations fails, the list from the previous page is kept.
            if (PDFAnnotationProvider.TryGetPageAnnotations(_PdfPage, out var annotations, out _))
            {
                _annotationInfos.Clear();
                _annotationInfos.AddRange(annotations);
            }

            isSuccess = TryPreviewPdfPageInUiPictureBox();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return isSuccess;
    }

    /// <summary>
    /// Renders the page on white at the page size divided by 0.6; a 612 by 792 page gives a 1020 by
    /// 1320 bitmap.
    /// </summary>
    private bool TryPreviewPdfPageInUiPictureBox()
    {
        bool bSuccess = false;

        try
        {
            int nWidth = (int)((_PdfPage.Width / 0.6f));
            int nHeight = (int)(_PdfPage.Height / 0.6f);

            using (PdfBitmap bitmap = new PdfBitmap(nWidth, nHeight, false, false))
            {
                bitmap.FillRect(0, 0, nWidth, nHeight, Patagames.Pdf.FS_COLOR.White);

                _PdfPage.Render(bitmap, 0, 0, nWidth, nHeight, PageRotate.Normal, RenderFlags.FPDF_ANNOT | RenderFlags.FPDF_LCD_TEXT);
                (bitmap.Image as Bitmap).SetResolution(120, 120);

                using (MemoryStream stream = new MemoryStream())
                {
                    bitmap.Image.Save(stream, ImageFormat.Png);
                    // While this flag is set, a size change raised by the image assignment makes
                    // the size-changed handler run the match search again.
                    _IsMethodUpdatingThisImage = true;
                    // The PNG round trip, copied into a bitmap of its own, gives the picture box an
                    // image that stays valid after the PdfBitmap and the stream are disposed.
                    using (Image image = Image.FromStream(stream))
                        _pictureBox_Preview.Image = new Bitmap(image);
                    _IsMethodUpdatingThisImage = false;
                }
            }

            // Caps the panel at the image size plus one scroll bar in each direction, so
            // auto-sizing never grows it past the page.
            MaximumSize = new Size(_pictureBox_Preview.Image.Width + SystemInformation.VerticalScrollBarWidth, _pictureBox_Preview.Image.Height + SystemInformation.HorizontalScrollBarHeight);

            bSuccess = true;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        return bSuccess;
    }

    /// <summary>
    /// A size change from outside the image update only re-centres the last box; one raised during
    /// the image update also searches again before scrolling.
    /// </summary>
    private void PreviewPdfPageInUiPictureBox_SizeChanged(object i_Sender, EventArgs i_E)
    {
        if (!_IsMethodUpdatingThisImage)
        {
            _ScrollThePreviewToTheArea();

            return;
        }

        FindMatch();

        _ScrollThePreviewToTheArea();
    }

    /// <summary>
    /// Centres the last drawn box in the visible area. With a 400 by 300 client and a 100 by 20 box
    /// at (500, 800), x1 = 150 and y1 = 140, so the scroll goes to (350, 660).
    /// </summary>
    private void _ScrollThePreviewToTheArea()
    {
        AutoScrollPosition = new Point(0, 0);

        int y1 = (ClientSize.Height - _Rectangle.Height) / 2;
        int x1 = (ClientSize.Width - _Rectangle.Width) / 2;

        int y2 = _Rectangle.Top - y1;
        int x2 = _Rectangle.Left - x1;

        AutoScrollPosition = new Point(x2, y2);
    }

    /// <summary>
    /// Disposes the designer container when managed resources are being released, then the base
    /// control.
    /// </summary>
    protected override void Dispose(bool Dispose2)
    {
        if (Dispose2 && components != null)
            components.Dispose();
        base.Dispose(Dispose2);
    }

    /// <summary>
    /// The picture box and the panel both auto-size, so the panel follows each new image up to the
    /// MaximumSize set after rendering, and the size-changed handler is attached here.
    /// </summary>
    private void InitializeComponent()
    {
        _pictureBox_Preview = new PictureBox();
        ((System.ComponentModel.ISupportInitialize)_pictureBox_Preview).BeginInit();
        SuspendLayout();
        // 
        // _pictureBox_Preview
        // 
        _pictureBox_Preview.Location = new Point(0, 0);
        _pictureBox_Preview.Name = "_pictureBox_Preview";
        _pictureBox_Preview.Size = new Size(563, 50);
        _pictureBox_Preview.SizeMode = PictureBoxSizeMode.AutoSize;
        _pictureBox_Preview.TabIndex = 1;
        _pictureBox_Preview.TabStop = false;
        // 
        // PreviewOfMatchingArea
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoScroll = true;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Controls.Add(_pictureBox_Preview);
        DoubleBuffered = true;
        Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        Name = "PreviewOfMatchingArea";
        Size = new Size(566, 53);
        Load += new EventHandler(PreviewOfMatchingArea_Load);
        SizeChanged += new EventHandler(PreviewPdfPageInUiPictureBox_SizeChanged);
        ((System.ComponentModel.ISupportInitialize)_pictureBox_Preview).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #region Fields

    private PdfDocument _PdfDocument;

    /// <summary>
    /// Owned document that holds the rotation-corrected page copy; it is disposed whenever the file
    /// or the page changes.
    /// </summary>
    private PdfDocument _CachedCorrectlyRotatedPageDoc;

    private PdfPage _PdfPage;

    private PdfPage _CachedCorrectlyRotatedPage;

    /// <summary>
    /// True only while a new image is being assigned, which tells the size-changed handler why it
    /// was raised.
    /// </summary>
    private bool _IsMethodUpdatingThisImage = false;

    /// <summary>
    /// Last highlight in picture box pixels, used to centre the scroll.
    /// </summary>
    private Rectangle _Rectangle;

    private FS_RECTF _FoundMatch;

    private string _FilePath;

    private IQueryData _IQueryData;

    private System.ComponentModel.IContainer components;

    private PictureBox _pictureBox_Preview;

    /// <summary>
    /// Path of the document now loaded; compared with the requested path to decide on a reload.
    /// </summary>
    private string _CurrentFilePath = string.Empty;

    /// <summary>
    /// Zero-based index of the page in the page field, or -1 when no page has been fetched for the
    /// current document.
    /// </summary>
    private int _cachedPageNumber = -1;

    private List<PDFAnnotationInfo> _annotationInfos = new List<PDFAnnotationInfo>();

    private DataExtractionRule _DataExtractionRule = new DataExtractionRule();

    private List<PDFBarcodeData> _BarcodeDataInPdf = new List<PDFBarcodeData>();

    #endregion Fields

    #region Classes

    /// <summary>
    /// Carries the text gathered by ApplyRule, which is empty when extraction failed.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public sealed class TextEventArgs : EventArgs
    {
        string _PdfText = null;

        public TextEventArgs()
        {
        }

        public string GetText()
        {
            return _PdfText;
        }

        public void SetText(string value)
        {
            _PdfText = value;
        }
    }

    /// <summary>
    /// Carries the found text and its context; the context holds either the evaluator's matched
    /// text or the rule's no-match message.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public sealed class ResultEventArgs : EventArgs
    {
        string _TextFound = null;
        string _TextInfo = null;

        public ResultEventArgs()
        {
        }

        public string GetFoundText()
        {
            return _TextFound;
        }

        public void SetFoundText(string value)
        {
            _TextFound = value;
        }

        public string GetContext()
        {
            return _TextInfo;
        }

        public void SetContext(string value)
        {
            _TextInfo = value;
        }
    }

    #endregion Classes
}
