using System.IO;
using DevExpress.Pdf;
using Patagames.Pdf.Enums;
using PDFShared.Classes;
using PdfAttachment = Patagames.Pdf.Net.PdfAttachment;
using PdfDocument = Patagames.Pdf.Net.PdfDocument;

namespace PDFShared;

/// <summary>
/// Writes a PDF with a ZUGFeRD / Factur-X invoice XML embedded under the file name its version
/// prescribes. The XMP metadata that declares version and conformance level is not written.
/// </summary>
internal static class PdfZugferdEmbedder
{
    internal static void Save2p2(string sourcePath, string targetPath, byte[] invoiceXml, PdfZugferdVersion version, PdfZugferdConformanceLevel conformanceLevel)
    {
        string fileName = version == PdfZugferdVersion.Zugferd2p0 ? "zugferd-invoice.xml" : "factur-x.xml";

        using (PdfDocument document = PDFDataProvider.Instance.GetDocument(sourcePath, out string errorMessage) ?? throw new IOException(errorMessage))
        {
            document.Attachments.Add(new PdfAttachment(document, fileName, invoiceXml));
            PdfLibraryMark.SaveWithoutLibraryMark(document, targetPath, SaveFlags.NoIncremental);
        }
    }
}
