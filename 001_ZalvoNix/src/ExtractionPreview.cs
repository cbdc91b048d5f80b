using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The example page of a position rule: shows the page the rule's page determination finds, frames
/// the rule's area on it, lets the user draw a new area (DetermineCoordinates) and reports the text
/// the rule reads there. The area is kept in image pixels at 120 dpi, as DataReader reads it.
/// </summary>
public partial class ExtractionPreview : UserControl
{
    private const float Dpi = 120f;
    private readonly Panel scrollPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
    private readonly PictureBox picture = new PictureBox { Location = Point.Empty, SizeMode = PictureBoxSizeMode.StretchImage };
    private readonly Label resultLabel = new Label { Dock = DockStyle.Bottom, AutoSize = true };
    private ZoomBar zoomBar;
    private float zoom = 1f;
    private Point dragStart;
    private bool dragging;
    private DataExtractionRule rule;

    public ExtractionPreview()
    {
        scrollPanel.Controls.Add(picture);
        Controls.Add(scrollPanel);
        Controls.Add(resultLabel);
        picture.Paint += Picture_Paint;
        picture.MouseDown += Picture_MouseDown;
        picture.MouseMove += Picture_MouseMove;
        picture.MouseUp += Picture_MouseUp;
    }

    [System.ComponentModel.Browsable(false)]
    public DataExtractionRuleDeterminationByPosition PageDetermination { get; set; } = new DataExtractionRuleDeterminationByPosition();

    [System.ComponentModel.Browsable(false)]
    public string PathTemplateFile { get; set; }

    /// <summary>
    /// While true the user draws the area with the mouse.
    /// </summary>
    public bool DetermineCoordinates { get; set; }

    /// <summary>
    /// True once the user has drawn an area (or the caller says the area is set by hand).
    /// </summary>
    public bool IsManualTextDetermination { get; set; }

    /// <summary>
    /// The text determinations of the data model are position, keyword and text of pages; none
    /// reads by regular expression, so a position rule never does.
    /// </summary>
    public bool IsRegexDetermination => false;

    public string ResultText { get => resultLabel.Text; set => resultLabel.Text = value; }

    [System.ComponentModel.Browsable(false)]
    public EventHandler<ExtractionEventArgs> TextExtracted { get; set; }

    /// <summary>
    /// Whether the last run read its value without an error.
    /// </summary>
    protected bool LastRunSucceeded { get; private set; }

    /// <summary>
    /// Whether the last run found the page that the page determination asks for.
    /// </summary>
    public bool HasValidPageDetermination { get; private set; }

    public void SetZoomBar(ZoomBar bar)
    {
        zoomBar?.RemoveZoomChangedHandler(ZoomBar_ZoomChanged);
        zoomBar = bar;
        if (zoomBar != null)
        {
            zoomBar.AddZoomChangedHandler(ZoomBar_ZoomChanged);
            ZoomBar_ZoomChanged(this, EventArgs.Empty);
        }
    }

    public void ResetView()
    {
        scrollPanel.AutoScrollPosition = Point.Empty;
    }

    /// <summary>
    /// Reads the rule, with this preview's page and area, from the example file, shows the page it
    /// reads from and raises TextExtracted with the value (or the reason it failed).
    /// </summary>
    public void ValidateDataExtractionRule(DataExtractionRule dataExtractionRule)
    {
        rule = dataExtractionRule;
        LastRunSucceeded = false;
        HasValidPageDetermination = false;
        if (string.IsNullOrWhiteSpace(PathTemplateFile) || !File.Exists(PathTemplateFile))
        {
            SetImage(null);
            Raise(string.Empty);
            return;
        }

        var ruleDetermination = rule.DeterminationByPosition;
        rule.DeterminationByPosition = PageDetermination;
        try
        {
            ShowPage();
            var config = new DataReaderConfig { Rules = new DataExtractionRules { Items = new List<DataExtractionRule> { rule } }, Path = PathTemplateFile, IsPreview = true };
            if (DataReader.TryGetDocumentData(config, out var results, out var errorMsg))
            {
                var result = results.FirstOrDefault(r => r.Rule == rule) ?? results.FirstOrDefault();
                LastRunSucceeded = result != null && string.IsNullOrEmpty(result.ErrorMessage);
                Raise(result == null ? string.Empty : LastRunSucceeded ? result.Value : result.ErrorMessage);
            }
            else
            {
                Raise(errorMsg);
            }
        }
        finally
        {
            rule.DeterminationByPosition = ruleDetermination;
        }
    }

    private void ShowPage()
    {
        using (var document = PdfDocument.Load(PathTemplateFile))
        {
            var pageIndex = 0;
            HasValidPageDetermination = new DataPageLocator().TryGetPageNumber(PathTemplateFile, rule, PageDetermination.PageDetermination, document, out var location);
            if (HasValidPageDetermination)
            {
                pageIndex = location.PageIndex;
            }
            if (pageIndex < 0 || pageIndex >= document.Pages.Count)
            {
                pageIndex = 0;
            }
            var page = document.Pages[pageIndex];
            // 1 pdf point = 1/72 inch, rendered at 120 dpi.
            var width = (int)(page.Width / 72f * Dpi);
            var height = (int)(page.Height / 72f * Dpi);
            using (var bitmap = new PdfBitmap(width, height, false, false))
            {
                bitmap.FillRect(0, 0, width, height, FS_COLOR.White);
                page.Render(bitmap, 0, 0, width, height, PageRotate.Normal, RenderFlags.FPDF_ANNOT | RenderFlags.FPDF_LCD_TEXT);
                SetImage(new Bitmap(bitmap.Image));
            }
        }
    }

    private void SetImage(Image image)
    {
        picture.Image?.Dispose();
        picture.Image = image;
        ApplyZoom();
    }

    private void ApplyZoom()
    {
        picture.Size = picture.Image == null ? Size.Empty : new Size((int)(picture.Image.Width * zoom), (int)(picture.Image.Height * zoom));
        picture.Invalidate();
    }

    private void Raise(string text)
    {
        var args = new ExtractionEventArgs();
        args.SetText(text ?? string.Empty);
        TextExtracted?.Invoke(this, args);
    }

    private void ZoomBar_ZoomChanged(object sender, EventArgs e)
    {
        zoom = zoomBar.GetZoom();
        ApplyZoom();
    }

    private Rectangle AreaOnScreen()
    {
        var r = PageDetermination.AreaDetermination.Rect;
        return new Rectangle((int)(r.X * zoom), (int)(r.Y * zoom), (int)(r.Width * zoom), (int)(r.Height * zoom));
    }

    private void Picture_Paint(object sender, PaintEventArgs e)
    {
        if (picture.Image == null) return;
        using (var pen = new Pen(Color.Red, 2))
        {
            e.Graphics.DrawRectangle(pen, AreaOnScreen());
        }
    }

    private void Picture_MouseDown(object sender, MouseEventArgs e)
    {
        if (!DetermineCoordinates || e.Button != MouseButtons.Left) return;
        dragging = true;
        dragStart = e.Location;
    }

    private void Picture_MouseMove(object sender, MouseEventArgs e)
    {
        if (!dragging) return;
        SetArea(dragStart, e.Location);
        picture.Invalidate();
    }

    private void Picture_MouseUp(object sender, MouseEventArgs e)
    {
        if (!dragging) return;
        dragging = false;
        SetArea(dragStart, e.Location);
        IsManualTextDetermination = true;
        if (rule != null)
        {
            ValidateDataExtractionRule(rule);
        }
    }

    private void SetArea(Point a, Point b)
    {
        var left = Math.Min(a.X, b.X) / zoom;
        var top = Math.Min(a.Y, b.Y) / zoom;
        PageDetermination.AreaDetermination.Rect = new Rectangle((int)left, (int)top, (int)(Math.Abs(a.X - b.X) / zoom), (int)(Math.Abs(a.Y - b.Y) / zoom));
    }

    public sealed partial class ExtractionEventArgs : EventArgs
    {
        private string text;
        public string GetText() => text;
        public void SetText(string value) => text = value;
    }
}

/// <summary>
/// The example page of the older position editor (DataExtractionEditor), under the names it calls.
/// </summary>
public class AreaSelectionControl : ExtractionPreview
{
    private bool showAllText;

    public DataExtractionRuleDeterminationByPosition GetDetermination() => PageDetermination;
    public void LoadDetermination(DataExtractionRuleDeterminationByPosition determination) => PageDetermination = determination;
    public bool IsAreaSelected() => PageDetermination.AreaDetermination.Rect.Width > 0 && PageDetermination.AreaDetermination.Rect.Height > 0;
    public bool IsExtractionSuccessful() => LastRunSucceeded;
    public void SetExtractedText(string text) => ResultText = text;

    /// <summary>
    /// Whether the user can draw the area (each area drawn is read right away).
    /// </summary>
    public void SetAutoPreview(bool value) => DetermineCoordinates = value;

    /// <summary>
    /// Whether the text reported is the whole example file's text instead of the area's value.
    /// </summary>
    public void SetShowAllText(bool value) => showAllText = value;

    public void Preview(DataExtractionRule rule)
    {
        PathTemplateFile = rule.General.DataType.SelectedExampleFile;
        if (showAllText && PDFDataProvider.Instance.TryGetDocumentText(PathTemplateFile, out var text, out _))
        {
            var args = new AreaSelectedEventArgs();
            args.SetText(text);
            areaSelected?.Invoke(this, args);
            return;
        }
        ValidateDataExtractionRule(rule);
    }

    private EventHandler<AreaSelectedEventArgs> areaSelected;

    public EventHandler<AreaSelectedEventArgs> GetAreaSelectedHandler() => areaSelected;

    public void SetAreaSelectedHandler(EventHandler<AreaSelectedEventArgs> handler)
    {
        areaSelected = handler;
        TextExtracted = handler == null ? null : (EventHandler<ExtractionEventArgs>)((s, e) =>
        {
            var args = new AreaSelectedEventArgs();
            args.SetText(e.GetText());
            areaSelected?.Invoke(this, args);
        });
    }

    public sealed class AreaSelectedEventArgs : EventArgs
    {
        private string text;
        public string GetText() => text;
        public void SetText(string value) => text = value;
    }
}
