/*
 * Renders one page of a sample PDF at 120 dpi into a scrollable picture box and marks where a
 * query matched. UpdateViewer stores the file, password manager and query, then opens the
 * document, reusing it while the path is unchanged. HighlightText then reads the text of every
 * page, evaluates the query page by page, renders the matching page and outlines each matched
 * phrase in green before centring it. The full document text and the query result or no-match text
 * reach the host through OnTextChanged and OnQueryResultChanged.
 */
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using Image = System.Drawing.Image;

namespace ZalvoNix.UserControls._Rule
{
    /// <summary>
    /// A control that opens and shows PDF files.
    /// </summary>
    public class ucRulePDFQueryResultViewer : UserControl
    {
        #region public properties, delegates, public events

        /// <summary>
        /// True only when the last UpdateViewer call opened the document and also obtained its
        /// text.
        /// </summary>
        [Browsable(false)]
        public bool HasValidPageDetermination { get; private set; }

        [Browsable(false)]
        public EventHandler<TextChangedEventArgs> OnTextChanged { get; set; }

        [Browsable(false)]
        public class TextChangedEventArgs : EventArgs
        {
            public string Text { get; set; }
        }

        /// <summary>
        /// Raised with empty values at the start of each valid update. HighlightText raises it
        /// again with the matched term and result, or with the query's no-match text.
        /// </summary>
        [Browsable(false)]
        public EventHandler<QueryResultChangedEventArgs> OnQueryResultChanged { get; set; }

        [Browsable(false)]
        public class QueryResultChangedEventArgs : EventArgs
        {
            public string SearchTerm { get; set; }

            public string QueryResult { get; set; }
        }

        #endregion

        #region private properties

        private PdfDocument _pdfDocument;

        /// <summary>
        /// The two rotation fields hold the rotated copy returned by PDFPageRotator and are
        /// released whenever the document or the cached page changes.
        /// </summary>
        private PdfDocument _pdfDocumentForRotation;

        /// <summary>
        /// The page currently rendered into the picture box; its index is _lastPageNumber.
        /// </summary>
        private PdfPage _pdfPage;

        private PdfPage _rotatedPdfPage;


        private string _lastPath = "";

        /// <summary>
        /// -1 means no page is cached. The page at this index is kept open while HighlightText
        /// reads all pages.
        /// </summary>
        private int _lastPageNumber = -1;

        private List<PDFAnnotationInfo> _annotationInfos = new List<PDFAnnotationInfo>();


        /// <summary>
        /// Set while a new image is assigned to the picture box, so the SizeChanged handler can
        /// tell a resize caused by rendering from any other resize.
        /// </summary>
        private bool _isLoading;

        /// <summary>
        /// Pixel rectangle of the most recent highlight, which KeepPanelVisible centres on.
        /// _rectFSearchResult holds the same area in page coordinates.
        /// </summary>
        private Rectangle _rectSearchResult;

        private FS_RECTF _rectFSearchResult;

        private string _exampleFilePath;

        private PasswordManager _passwordManager;

        private IQueryData _queryData;

        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;

        #endregion

        #region constructor
        public ucRulePDFQueryResultViewer()
        {
            InitializeComponent();
        }
        #endregion

        #region private events
        private void ucRulePDFQueryResultViewer_Load(object sender, EventArgs e)
        {
        }
        #endregion

        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning the current location prevents the panel from
            // scrolling to the active control when the panel loses and regains focus 
            return DisplayRectangle.Location;
        }

        public void UpdateViewer(string exampleFilePath, PasswordManager passwordManager, IQueryData queryData)
        {
            _exampleFilePath = exampleFilePath;

            _passwordManager = passwordManager;

            _queryData = queryData;

            var loaded = LoadPDFFile();

            var documentText = "";
            // The password manager is registered with the shared PDFPasswordProvider before the
            // text lookup. Text is requested only when LoadPDFFile succeeded.
            if (passwordManager != null)
                PDFPasswordProvider.Instance.AddProfilePasswordManager(passwordManager);
            HasValidPageDetermination = loaded &&
                                        PDFDataProvider.Instance.TryGetDocumentText(
                                            exampleFilePath, out documentText, out var _);


            if (!HasValidPageDetermination)
            {
                OnTextChanged?.Invoke(this, new TextChangedEventArgs() { Text = "" });
                OnQueryResultChanged?.Invoke(this, new QueryResultChangedEventArgs() {  SearchTerm = "", QueryResult = "" });
                pictureBox1.Invalidate();
            }
            else
            {
                // Clears the previous result first. If the matching page later fails to render,
                // HighlightText returns without raising this event again.
                OnQueryResultChanged?.Invoke(this, new QueryResultChangedEventArgs() { SearchTerm = "", QueryResult = "" });
                HighlightText();
                // Document text is reported after highlighting, so a host handling both events
                // sees the query result first.
                OnTextChanged?.Invoke(this, new TextChangedEventArgs() { Text = documentText });
            }
        }

        /// <summary>
        /// Renders the page that matches the query and draws a box around each phrase the evaluator
        /// returned for that page. If no page matches, page 0 is shown without a box and the
        /// no-match text is reported. A query that is neither QueryListData nor QueryData also
        /// takes that path, with empty no-match text.
        /// </summary>
        private void HighlightText()
        {
            if (_pdfDocument == null)
            {
                return;
            }

            // Get the text of every page
            var pageNum = -1;

            QueryListData queryList;
            var noMatchText = "";
            // Each evaluation overwrites phrases; after the break it holds the phrases for the
            // matching page.
            List<string> phrases = new List<string>();
            Dictionary<int, string> pageDictionary = new Dictionary<int, string>();
            for (var i = 0; i < _pdfDocument.Pages.Count; i++)
            {
                // Each page, except the one cached in _pdfPage, is disposed right after its text is
                // read. Only the text is kept, keyed by zero-based page index.
                var pdfPage = _pdfDocument.Pages[i];
                // A using with a null expression is legal and disposes nothing, which keeps the
                // cached page open.
                using (i == _lastPageNumber ? null : pdfPage)
                {
                    // Pages whose text cannot be read are left out of the dictionary and are never
                    // considered as a match.
                    if (PDFDataProvider.TryGetPageText(pdfPage, out var pageText, out var _))
                    {
                        pageDictionary.Add(i, pageText);
                    }
                }
            }

            // A QueryListData is evaluated through a temporary DataExtractionRule that carries
            // only the list. The first page, in the dictionary's enumeration order, that returns a
            // non-empty search term wins.
            if ((queryList = _queryData as QueryListData) != null)
            {
                noMatchText = queryList.ListTextIfNoMatch;
                foreach (var page in pageDictionary.Keys)
                {
                    var (searchTerm, queryResult) = QueryListDataEvaluator.GetQueryResult(new DataExtractionRule { General = { DataType = { QueryListData = queryList } } }, pageDictionary[page], out phrases, out _);
                    if (!string.IsNullOrEmpty(searchTerm))
                    {
                        pageNum = page;
                        OnQueryResultChanged?.Invoke(this, new QueryResultChangedEventArgs() { SearchTerm = searchTerm, QueryResult = queryResult });
                        break;
                    }
                }
            }
            else
            {
                QueryData queryEntry;
                if ((queryEntry = _queryData as QueryData) != null)
                {
                    // For a plain QueryData, ValueDNC serves as the no-match text.
                    noMatchText = queryEntry.ValueDNC;
                    foreach (var page in pageDictionary.Keys)
                    {
                        var (searchTerm, queryResult) =
                            QueryDataEvaluator.GetQueryResult(queryEntry, pageDictionary[page], out phrases);
                        if (!string.IsNullOrEmpty(searchTerm))
                        {
                            pageNum = page;
                            OnQueryResultChanged?.Invoke(this, new QueryResultChangedEventArgs()
                                { SearchTerm = searchTerm, QueryResult = queryResult });
                            break;
                        }
                    }
                }
            }
             
        
            // LoadPDFPage maps -1 to page 0. If the chosen page cannot be rendered, page 0 is
            // shown instead and highlighting stops.
            if (!LoadPDFPage(pageNum))
            {
                LoadPDFPage(-1);
                return;
            }

            // When PDFPageRotator reports a corrected rotation, the phrase search below runs on
            // the rotated copy it returns. The displayed image still comes from _pdfPage.
            var pdfPageToHighlight = PDFPageRotator.GetHasCorrectedRotation(_pdfPage, out _pdfDocumentForRotation, out _rotatedPdfPage) ? _rotatedPdfPage : _pdfPage;

            // No matching page: show the top of page 0 and report the no-match text with an empty
            // search term.
            if (pageNum == -1)
            {
                AutoScrollPosition = new Point(0, 0);
                pictureBox1.Invalidate();
                OnQueryResultChanged?.Invoke(this, new QueryResultChangedEventArgs() { SearchTerm = "", QueryResult = noMatchText });
                return;
            }


            // The preview search looks in both page text and annotations. The find flags below
            // follow this object's CaseSensitive setting.
            var dataExtractionKeywordForPreview = new DataExtractionRuleDeterminationByKeyword();
            dataExtractionKeywordForPreview.AreaDetermination.Search.SearchInPageText = true;
            dataExtractionKeywordForPreview.AreaDetermination.Search.SearchInPageAnnotations = true;
            
            PdfFind pdfFind = default;

            foreach (var phrase in phrases)
            {
                dataExtractionKeywordForPreview.AreaDetermination.Search.Phrase = phrase;
                // Each phrase is located only on the matching page; a phrase that is not found
                // draws nothing.
                if (new DataAreaLocator().TryGetAreaLocation(_exampleFilePath, new DataExtractionRule(), dataExtractionKeywordForPreview, _pdfDocument, pageNum, out var pageAreaLocation))
                {
                    // result in annotatition and no result in page text => search within annotations
                    if (pageAreaLocation.SearchLocation == DataPageAreaLocation.SearchLocations.PageAnnotations)
                    {
                        HighlightKeywordArea(pageAreaLocation.AnnotationInfo.Rectangle, Color.Green);
                        pictureBox1.Invalidate();
                        KeepPanelVisible();
                    }
                    else
                    {
                        var findOptions = dataExtractionKeywordForPreview.AreaDetermination.Search.CaseSensitive
                            ? FindFlags.MatchCase
                            : FindFlags.None;
                        // The find starts at the character index the locator returned, so the box
                        // lands on that occurrence rather than an earlier one.
                        pdfFind = pdfPageToHighlight.Text.Find(dataExtractionKeywordForPreview.AreaDetermination.Search.Phrase, findOptions, pageAreaLocation.CharIndex);
                        var textInfo = pdfFind?.FoundText;
                        if (textInfo != null)
                        {
                            HighlightKeywordArea(textInfo, Color.Green);
                            pictureBox1.Invalidate();

                            KeepPanelVisible();
                        }
                    }
                }
            }

            pdfFind?.Dispose();

        }

        /// <summary>
        /// Converts the found text's bounds to a page rectangle, then to pixels using the picture
        /// box's client height. It then draws a 3-pixel outline directly onto the displayed image,
        /// so that image must already be loaded.
        /// </summary>
        private void HighlightKeywordArea(PdfTextInfo textInfo, Color borderColor)
        {
            _rectFSearchResult = DataExtraction.GetKeywordAreaFromPdfTextInfo(textInfo);
            _rectSearchResult =
                DataPreview.GetRectangleFromFSRectF(_rectFSearchResult, pictureBox1.ClientSize.Height);

            using (var graphic = Graphics.FromImage(pictureBox1.Image))
            {
                var p = new Pen(borderColor, 3);
                graphic.DrawRectangle(p, _rectSearchResult);
            }
        }

        /// <summary>
        /// Same drawing as the text overload, but the rectangle comes directly from an annotation's
        /// page bounds.
        /// </summary>
        private void HighlightKeywordArea(FS_RECTF annotationRectF, Color borderColor)
        {
            _rectFSearchResult = annotationRectF;
            _rectSearchResult =
                DataPreview.GetRectangleFromFSRectF(_rectFSearchResult, pictureBox1.ClientSize.Height);

            using (var graphic = Graphics.FromImage(pictureBox1.Image))
            {
                var p = new Pen(borderColor, 3);
                graphic.DrawRectangle(p, _rectSearchResult);
            }
        }

        /// <summary>
        /// Reopens the document only when none is open or the path differs from the last one.
        /// Returns false when opening failed; errors are logged, not thrown.
        /// </summary>
        private bool LoadPDFFile()
        {
            try
            {
                if (_pdfDocument == null || _exampleFilePath != _lastPath)
                {
                    _pdfDocument?.Dispose();
                    _pdfDocument = null;
                    
                    _pdfDocument = PDFDataProvider.Instance.GetDocument(_exampleFilePath, new[] { _passwordManager }, out var _);
                    
                    // Rotation copies belong to the old document, so they are released with it.
                    // Resetting _lastPageNumber makes LoadPDFPage fetch a page from the new
                    // document.
                    _rotatedPdfPage?.Dispose();
                    _rotatedPdfPage = null;
                    _pdfDocumentForRotation?.Dispose();
                    _pdfDocumentForRotation = null;
                    
                    
                    _lastPath = _exampleFilePath;
                    _lastPageNumber = -1;
                }

            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, ""));
            }
            return _pdfDocument != null && _lastPath == _exampleFilePath;
        }

        /// <summary>
        /// -1 stands for the first page. A different page number drops the rotated copy and caches
        /// the new page. The same number reuses the cached page but still refreshes annotations and
        /// re-renders. Exceptions are logged and yield false.
        /// </summary>
        private bool LoadPDFPage(int pageNumber = -1)
        {
            var result = false;
            try
            {
                if (pageNumber == -1)
                {
                    pageNumber = 0;
                }

                if (pageNumber > _pdfDocument.Pages.Count)
                {
                    return false;
                }

                if (pageNumber != _lastPageNumber)
                {
                    _rotatedPdfPage?.Dispose();
                    _rotatedPdfPage = null;
                    _pdfDocumentForRotation?.Dispose();
                    _pdfDocumentForRotation = null;

                    _pdfPage = _pdfDocument.Pages[pageNumber];
                    _lastPageNumber = pageNumber;
                }

                if (PDFAnnotationProvider.TryGetPageAnnotations(_pdfPage, out var annotationinfos, out var _))
                {
                    _annotationInfos.Clear();

                    _annotationInfos.AddRange(annotationinfos);
                }
                
                result = LoadPDFImage();
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, ""));
            }
            return result;
        }

        /// <summary>
        /// Pixel size is points × 120 / 72. For example, a 595 × 842 point page becomes 991 × 1403
        /// pixels after truncation.
        /// </summary>
        private bool LoadPDFImage()
        {
            var result = false;
            try
            {
                //(1 pdf-point = 1/72 inch), 120 dpi

                var bitmapWidth = (int) (_pdfPage.Width / (72f / 120f));
                var bitmapHeight = (int) (_pdfPage.Height / (72f / 120f));

                using (var pdfBitmap = new PdfBitmap(bitmapWidth, bitmapHeight, false, false))
                {
                    // Filling white first makes areas the page leaves unpainted appear white.
                    pdfBitmap.FillRect(0, 0, bitmapWidth, bitmapHeight, FS_COLOR.White);

                    _pdfPage.Render(pdfBitmap, 0, 0, bitmapWidth, bitmapHeight, PageRotate.Normal, RenderFlags.FPDF_ANNOT | RenderFlags.FPDF_LCD_TEXT);

                    (pdfBitmap.Image as Bitmap)?.SetResolution(120, 120);
                    // The PNG round-trip and the copy through new Bitmap give the picture box an
                    // image that depends on neither the stream nor the PdfBitmap, and both are
                    // disposed here. Image.FromStream needs its stream open for as long as the
                    // image it returns is used.
                    using (var memoryStream = new MemoryStream())
                    {
                        pdfBitmap.Image.Save(memoryStream, ImageFormat.Png);
                        // Because both the picture box and this control auto-size, the new image
                        // can resize this control. _isLoading tells the SizeChanged handler that
                        // the resize came from rendering.
                        _isLoading = true;
                        using (Image image = Image.FromStream(memoryStream))
                            pictureBox1.Image = new Bitmap(image);
                        _isLoading = false;
                    }
                }

                // Caps this auto-sizing control at the image size plus one scroll bar in each
                // direction.
                MaximumSize = new Size(pictureBox1.Image.Width + SystemInformation.VerticalScrollBarWidth,
                    pictureBox1.Image.Height + SystemInformation.HorizontalScrollBarHeight);

                result = true;
                
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e, ""));
            }
            return result;
        }

        /// <summary>
        /// A resize during rendering runs HighlightText again, which re-renders and redraws the
        /// boxes. Any other resize only re-centres the last highlight.
        /// </summary>
        private void ucRulePDFQueryResultViewer_SizeChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                KeepPanelVisible();
                return;
            }

            HighlightText();
            KeepPanelVisible();
        }

        /// <summary>
        /// Scrolls so the last highlight sits in the middle of the visible area. For example, a 400
        /// × 300 client and a 100 × 20 box at (500, 800) give left 150 and top 140, so the scroll
        /// position becomes (350, 660).
        /// </summary>
        private void KeepPanelVisible()
        {
            AutoScrollPosition = new Point(0, 0);

            var top = (ClientSize.Height - _rectSearchResult.Height) / 2;
            var left = (ClientSize.Width - _rectSearchResult.Width) / 2;
            var verticalOffset = _rectSearchResult.Top - top;
            var horizontalOffset = _rectSearchResult.Left - left;
            AutoScrollPosition = new Point(horizontalOffset, verticalOffset);
        }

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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(563, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // ucRulePDFQueryResultViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "ucRulePDFQueryResultViewer";
            this.Size = new System.Drawing.Size(566, 53);
            this.Load += new System.EventHandler(this.ucRulePDFQueryResultViewer_Load);
            this.SizeChanged += new System.EventHandler(this.ucRulePDFQueryResultViewer_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}
