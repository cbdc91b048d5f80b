using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The preview of a query rule on an example file: the file's text and the match the query finds
/// (drawn by PdfPreviewPanel).
/// </summary>
public class PdfPreviewControl2 : UserControl
{
    private readonly PdfPreviewPanel previewPanel = new PdfPreviewPanel { Dock = DockStyle.Fill };
    private ZoomBar zoomBar;

    public PdfPreviewControl2()
    {
        Controls.Add(previewPanel);
        previewPanel.SetTextFoundHandler((s, e) =>
        {
            var args = new ExtractedTextEventArgs();
            args.SetText(e.GetText());
            TextExtracted?.Invoke(this, args);
        });
        previewPanel.SetResultFoundHandler((s, e) =>
        {
            var args = new KeywordMatchEventArgs();
            args.SetResult(e.GetFoundText());
            args.SetDetail(e.GetContext());
            KeywordMatched?.Invoke(this, args);
        });
    }

    public EventHandler<ExtractedTextEventArgs> TextExtracted { get; set; }
    public EventHandler<KeywordMatchEventArgs> KeywordMatched { get; set; }

    /// <summary>
    /// Runs the rule on the file and raises TextExtracted and KeywordMatched.
    /// </summary>
    public void ExtractData(DataExtractionRule rule, string filePath) => previewPanel.ApplyRule(rule, filePath);

    /// <summary>
    /// The panel draws the page to fit, so the zoom bar is only kept for the time it is attached
    /// and hidden while it has nothing to zoom.
    /// </summary>
    public void AttachZoomController(ZoomBar bar)
    {
        zoomBar = bar;
        zoomBar.Visible = false;
    }

    public void DetachZoomController()
    {
        if (zoomBar != null)
        {
            zoomBar.Visible = true;
            zoomBar = null;
        }
    }

    public sealed class ExtractedTextEventArgs : EventArgs
    {
        private string text;
        public string GetText() => text;
        public void SetText(string value) => text = value;
    }

    public sealed class KeywordMatchEventArgs : EventArgs
    {
        private string result;
        private string detail;
        public string GetResult() => result;
        public void SetResult(string value) => result = value;
        public string GetDetail() => detail;
        public void SetDetail(string value) => detail = value;
    }
}
