/*
 * Turns an email body, HTML or plain text, into a PDF file through a rich-edit document server.
 * HTML gets a small CSS reset, either spliced into its existing style element or placed in a new
 * head, unless the body already mentions the targeted properties. Plain text gets a default font
 * and size instead. Every section then gets narrow page margins before export.
 */
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Text;

namespace PDFShared.Classes._Service
{
    public static class EmailBodyPdfConverter
    {
        public static void ConvertToPdf(string bodyText, bool isHtml, string outputPdfPath)
        {
            using var server = new RichEditDocumentServer();

            if (isHtml)
            {
                // Inject a minimal CSS reset so the HTML importer drops its default paragraph spacing.
                // Only inject the bits that are missing — skip if the email's own HTML already declares them.
                string css = string.Empty;
                // These are plain substring tests over the whole body, so the property name
                // anywhere, even in visible text, suppresses that reset.
                if (!bodyText.Contains("margin-bottom", StringComparison.OrdinalIgnoreCase))
                    css += "p,div,li,td{margin:0}";
                if (!bodyText.Contains("line-height", StringComparison.OrdinalIgnoreCase))
                    css += "p,div,li,td{line-height:1.0}";
                // With an existing style element the reset is appended inside it, after the
                // email's own rules; otherwise a new head and style element go in front of the
                // body.
                if (css.Length > 0 && bodyText.Contains("</style>", StringComparison.OrdinalIgnoreCase))
                    bodyText = bodyText.Replace("</style>", css + "</style>");
                else if (css.Length > 0)
                    bodyText = $"<head><style>{css}</style></head>{bodyText}";

                server.LoadDocument(Encoding.UTF8.GetBytes(bodyText), DocumentFormat.Html);
            }
            else
            {
                server.Document.DefaultCharacterProperties.FontSize = 13f;
                server.Document.DefaultCharacterProperties.FontName = "Segoe UI";
                server.Text = bodyText;
            }

            // Runs after loading so it covers whatever sections the import or text assignment
            // produced: 5 mm left and right, 1 mm top and bottom.
            foreach (Section section in server.Document.Sections)
            {
                section.Margins.Left   = Units.MillimetersToDocumentsF(5f);
                section.Margins.Right  = Units.MillimetersToDocumentsF(5f); 
                section.Margins.Top    = Units.MillimetersToDocumentsF(1f); 
                section.Margins.Bottom = Units.MillimetersToDocumentsF(1f); 
            }

            server.ExportToPdf(outputPdfPath);
        }
    }
}
