/*
 * Renders one page of a PDF into the embedded picture box, draws a green border around a named
 * form field, scrolls so that border is centered, and sends the field's value or a message to the
 * DataExtracted handler. LoadField passes ActionPreview and RaiseEmptyResult to the preloader as
 * callbacks. ActionPreview uses DocumentCheck to load or reuse the document, looks up the field
 * through the shared forms provider, and then either reports a message or calls SetupPreview.
 * SetupPreview goes through CloseRender and RenderData to replace the image, then DrawRectangle
 * paints onto it and ActionScrollbarLocation scrolls. These steps share the cached document, page,
 * page index, visible-origin offsets and scaled rectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using Patagames.Pdf;
using Patagames.Pdf.Net;

public sealed partial class FormFieldPreview : UserControl
{
    #region Events

    /// <summary>
    /// Carries the text sent to DataExtracted handlers: a field value, a not-found message or the
    /// localized empty-result text. Value starts as an empty string and is reached only through
    /// GetValueText and SetValueText.
    /// </summary>
    public sealed class ExtractedValueEventArgs : EventArgs
    {
        private string Value { get; set; } = string.Empty;
        public string GetValueText() => Value;
        public void SetValueText(string value) => Value = value;
    }

    #endregion Events

    #region Fields

    /// <summary>
    /// Set only by ActionPreview: true when the document loaded and the named field was found.
    /// </summary>
    bool _IsFieldFound;
    /// <summary>
    /// Backing store for DataExtracted, a plain delegate property rather than an event, so each
    /// assignment replaces the previous handler.
    /// </summary>
    EventHandler<ExtractedValueEventArgs>? mDataExtracted;

    #endregion Fields

    public FormFieldPreview()
    {
        InitializeComponent();
    }

    #region Properties

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsFieldFound
    {
        get => _IsFieldFound;
        private set => _IsFieldFound = value;
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler<ExtractedValueEventArgs>? DataExtracted
    {
        get => mDataExtracted;
        set => mDataExtracted = value;
    }

    #endregion Properties

    private void UCDataPreview_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Returning the current display location keeps the scroll position when a child gets focus, so
    /// focus changes don't undo the centering done by ActionScrollbarLocation.
    /// </summary>
    protected override Point ScrollToControl(Control activeControl) => DisplayRectangle.Location;

    #region Functions

    private PdfDocument? mPDFDocument;
    private PdfDocument? mPDFDocumentCorrect;
    private PdfPage? mPDFPage;
    /// <summary>
    /// Visible origin of the current page, passed to GetRectangleFromFSRectF when field rectangles
    /// are mapped into image pixels.
    /// </summary>
    private float mOffsetY;
    private float mOffsetX;
    private string mPDFPath = string.Empty;
    /// <summary>
    /// Zero-based index of the page held in mPDFPage; -1 means none, so the next CloseRender loads
    /// a page.
    /// </summary>
    private int mPDFPageIndex = -1;

    private PdfPage? mPDFPageCorrect;
    /// <summary>
    /// True only while RenderData assigns a new image, letting UCDataPreview_SizeChanged tell
    /// whether it fires during that assignment.
    /// </summary>
    private bool PictureBoxOnImageLoad;
    /// <summary>
    /// Field border in image pixels, drawn by DrawRectangle and used by ActionScrollbarLocation to
    /// center the view.
    /// </summary>
    private Rectangle scaledSaveRectangle;
    private Patagames.Pdf.FS_RECTF outerRect;
    /// <summary>
    /// Path of the document now in mPDFDocument; DocumentCheck reloads when mPDFPath differs from
    /// it.
    /// </summary>
    private string mLastPath = string.Empty;
    private PDFShared.Classes._Data.DataExtractionRule mResultItem = new PDFShared.Classes._Data.DataExtractionRule();
    private readonly PdfPreloader mPreloader = new PdfPreloader();

    ///<summary>
    ///Previews the form field of a PDF Document
    ///</summary>
    ///<param name="dE"></param>
    ///<param name="PDFPath"></param>
    public void LoadField(PDFShared.Classes._Data.DataExtractionRule dE, string PDFPath)
    {
        mPreloader.Preload(this, PDFPath, () => ActionPreview(dE, PDFPath), () => this.RaiseEmptyResult());
    }

    private void RaiseEmptyResult()
    {
        // Copying the handler to a local before the null check keeps the call from using a handler
        // cleared in between.
        EventHandler<ExtractedValueEventArgs>? Ev = DataExtracted;
        if (Ev == null) { return; }
        ExtractedValueEventArgs erv = new ExtractedValueEventArgs();
        erv.SetValueText(LocalizedStrings.EmptyResultText());
        Ev(this, erv);
    }

    private void ActionPreview(PDFShared.Classes._Data.DataExtractionRule dE, string PDFPath)
    {
        this.mResultItem = dE;
        var determination = this.mResultItem.General.DataDetermination;
        mPDFPath = PDFPath;
        // When this is false no lookup is done and Path stays empty, so handlers receive an empty
        // string.
        bool exists = DocumentCheck();

        bool hasFormField = false;
        string ErrorList = string.Empty;
        String Path = string.Empty;

        if (exists == true)
        {
            // Path is filled by the provider and becomes the message sent if the field is not
            // usable.
            PDFShared.Classes.PDFFormsProvider currentPDFFormsProvider = PDFShared.Classes.PDFDataProvider.Instance.GetFormsProvider(PDFPath, out Path);
            if (currentPDFFormsProvider != null)
            {
                // Fields are matched by exact full name including index; the first match wins.
                PDFShared.Classes.PDFFormsProvider.FieldData Item = currentPDFFormsProvider.Fields.FirstOrDefault(f =>
                            f.GetFullName() == determination.FormsSettings.NameInclIndex
                            );
                if (Item != null)
                {
                    // ErrorList holds the field's value text, which handlers receive on success.
                    hasFormField = Item.PageIndex <= Item.PageCount;
                    ErrorList = Item.Value;
                }
                else
                {
                    // Replaces Path with a formatted not-found message naming the field.
                    Path = string.Format(LocalizedStrings.LocalizedText49(), determination.FormsSettings.NameInclIndex);
                }
            }
        }

        IsFieldFound = exists & hasFormField;
        if (IsFieldFound == false)
        {
            // raise an event
            EventHandler<ExtractedValueEventArgs>? Ev = DataExtracted;
            if (Ev != null)
            {
                ExtractedValueEventArgs erv = new ExtractedValueEventArgs();
                erv.SetValueText(Path);
                Ev(this, erv);
            }

            // Clear on error
            if (mPDFDocument != null) { this.CloseRender(-1); }

            this.PictureBoxError.Invalidate();
        }
        else
        {
            // SetupPreview repeats the field lookup itself, then renders and draws before handlers
            // get the value.
            this.SetupPreview();

            EventHandler<ExtractedValueEventArgs>? Ev = DataExtracted;
            if (Ev == null) { return; }

            ExtractedValueEventArgs erv = new ExtractedValueEventArgs();
            erv.SetValueText(ErrorList);

            Ev(this, erv);
        }
    }

    void SetupPreview()
    {
        int PageIndex = -1;
        PDFShared.Classes.PDFFormsProvider.FieldData? Item = null;

        // Without a loaded document nothing is rendered and the picture keeps its old image.
        if (mPDFDocument == null) { return; }

        var determination = this.mResultItem.General.DataDetermination;

        {
            string msg;
            var provider = PDFDataProvider.Instance.GetFormsProvider(mPDFPath, out msg);
            if (provider != null)
            {
                var F = provider.Fields.FirstOrDefault(f =>
                            f.GetFullName() == determination.FormsSettings.NameInclIndex
                    );
                if (F != null)
                {
                    // The field's page index is one-based, the Pages collection zero-based: a
                    // field on page 3 gives 2. If no field is found PageIndex stays -1, which
                    // CloseRender treats as page 0.
                    PageIndex = F.PageIndex - 1;
                    Item = F;
                }
            }
        }

        // If rendering the field's page fails, the first page is rendered instead and no border is
        // drawn.
        if (this.CloseRender(PageIndex) == false) { this.CloseRender(-1); return; }

        PDFPageRotator.GetHasCorrectedRotation(this.mPDFPage, out this.mPDFDocumentCorrect, out this.mPDFPageCorrect);

        // With no field page, page 0 is shown scrolled to the top-left without border or
        // centering.
        if (PageIndex == -1)
        {
            this.AutoScrollPosition = new Point(0, 0);
            this.PictureBoxError.Invalidate();
            return;
        }

        // The border is painted into the rendered bitmap itself, so it lasts until RenderData
        // replaces the image.
        this.DrawRectangle(Item.Rect, Color.Green);

        this.PictureBoxError.Invalidate();
        this.ActionScrollbarLocation();
    }

    void DrawRectangle(Patagames.Pdf.FS_RECTF Rect, Color color)
    {
        // The PDF-space rectangle is converted using the picture box client height, a factor of 1
        // and the page's visible origin.
        this.outerRect = Rect;
        this.scaledSaveRectangle = DataPreview.GetRectangleFromFSRectF(
            this.outerRect,
            this.PictureBoxError.ClientSize.Height,
            1,
            this.mOffsetY,
            this.mOffsetX
            );

        // PRINT THE BORDER
        using (var graphics = Graphics.FromImage(this.PictureBoxError.Image))
        {
            Pen finalcolor2 = new Pen(color, 3);
            graphics.DrawRectangle(finalcolor2, this.scaledSaveRectangle);
        }
    }

    /// <summary>
    /// Loads the PDF Document when none is loaded or the path has changed.
    /// Returns true if a document for the current path is loaded, otherwise false.
    /// </summary>
    private bool DocumentCheck()
    {
        try
        {
            // Reloads when no document is held or the path changed; the derived corrected document
            // is dropped and the page index reset so CloseRender selects a page again.
            if (this.mPDFDocument == null || this.mPDFPath != this.mLastPath)
            {
                // Disposal errors are swallowed so they don't stop the new document from loading.
                try { this.mPDFDocument?.Dispose(); } catch { }
                mPDFDocument = PDFDataProvider.Instance.GetDocument(mPDFPath, out _);
                this.mPDFPageCorrect = null;
                try { this.mPDFDocumentCorrect?.Dispose(); } catch { }
                this.mPDFDocumentCorrect = null;
                this.mLastPath = this.mPDFPath;
                this.mPDFPageIndex = -1;
            }
        }
        catch (Exception ex)
        {
            // Errors are logged, not thrown; the check below reports the outcome.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        // True only when a document is held and it belongs to the requested path.
        if (this.mPDFDocument != null && this.mPDFPath == this.mLastPath) { return true; }
        return false;
    }

    bool CloseRender(int PDFPageIndex)
    {
        bool RV = false;
        try
        {
            // -1 stands for the first page.
            if (PDFPageIndex == -1)
            {
                PDFPageIndex = 0;
            }

            if (PDFPageIndex > mPDFDocument.Pages.Count)
            {
                return false;
            }
            // Page object and offsets reload only when the index changes, but rendering runs on
            // every call, which clears any border drawn before.
            if (PDFPageIndex != this.mPDFPageIndex)
            {
                this.mPDFPageCorrect = null;
                try { this.mPDFDocumentCorrect?.Dispose(); } catch { }
                this.mPDFDocumentCorrect = null;
                mPDFPage = mPDFDocument.Pages[PDFPageIndex];
                this.mOffsetY = PdfPageGeometry.GetVisibleOrigin(mPDFPage).Y;
                this.mOffsetX = PdfPageGeometry.GetVisibleOrigin(mPDFPage).X;
                this.mPDFPageIndex = PDFPageIndex;
            }

            RV = RenderData();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        return RV;
    }

    private bool RenderData()
    {
        bool RV = false;
        try
        {
            // Bitmap size is the page size divided by 0.6: a 612 × 792 page renders at 1020 × 1320
            // pixels.
            int w = (int)(mPDFPage.Width / 0.6f);
            int h = (int)(mPDFPage.Height / 0.6f);

            using (PdfBitmap Dst = new PdfBitmap(w, h, false, false))
            {
                // White fill first so areas the page leaves unpainted show white.
                Dst.FillRect(0, 0, w, h, Patagames.Pdf.FS_COLOR.White);
                // FPDF_ANNOT includes annotations in the render.
                mPDFPage.Render(Dst, 0, 0, w, h, Patagames.Pdf.Enums.PageRotate.Normal, Patagames.Pdf.Enums.RenderFlags.FPDF_ANNOT | Patagames.Pdf.Enums.RenderFlags.FPDF_LCD_TEXT);

                using (var GDIBitmap = Dst.GetImage() as System.Drawing.Bitmap)
                {
                    // Sets only the resolution metadata to 120 DPI; pixel size is unchanged.
                    GDIBitmap.SetResolution(120F, 120F);
                    using (var memoryStream = new System.IO.MemoryStream())
                    {
                        // Save the Bitmap to the MemoryStream instead of a disk file
                        GDIBitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                        // Rewinds the stream so the Bitmap reads the PNG from its start.
                        memoryStream.Position = 0;

                        // keep the previous image to dispose it afterwards
                        var old_Image = this.PictureBoxError.Image;

                        // Create the image from MemoryStream data
                        this.PictureBoxOnImageLoad = true;
                        this.PictureBoxError.Image = new Bitmap(memoryStream);
                        this.PictureBoxOnImageLoad = false;
                        // The old image is disposed only after the new one is assigned, so the
                        // picture box never holds a disposed image.
                        old_Image?.Dispose();
                    }
                }
            }

            // Caps the auto-sizing control at the image size plus room for both scroll bars.
            this.MaximumSize = new Size(PictureBoxError.Image.Width + SystemInformation.VerticalScrollBarWidth, PictureBoxError.Image.Height + SystemInformation.HorizontalScrollBarHeight);
            RV = true;
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        return RV;
    }

    private void UCDataPreview_SizeChanged(object sender, EventArgs e)
    {
        // A resize during image assignment reruns SetupPreview; any other resize only re-centers.
        if (this.PictureBoxOnImageLoad != true)
        {
            this.ActionScrollbarLocation();
        }
        else
        {
            this.SetupPreview();
            this.ActionScrollbarLocation();
        }
    }

    void ActionScrollbarLocation()
    {
        // ALWAYS CENTERED RECTANGLELOCATION

        this.AutoScrollPosition = new Point(0, 0);
        // Example: client height 400, border 40 high at top 500 gives Heightdiff 180 and a
        // vertical scroll of 320, so the border sits in the middle of the visible span 320–720.
        // ScrollX holds the vertical offset and ScrollY the horizontal one, which is why the Point
        // takes ScrollY first.
        int Heightdiff = (this.ClientSize.Height - this.scaledSaveRectangle.Height) / 2;
        int Widthdiff = (this.ClientSize.Width - this.scaledSaveRectangle.Width) / 2;
        var ScrollX = (this.scaledSaveRectangle.Top - Heightdiff);
        var ScrollY = (this.scaledSaveRectangle.Left - Widthdiff);

        this.AutoScrollPosition = new Point(ScrollY, ScrollX);
    }

    #endregion Functions
}
