// Stand-in for DevExpress.Pdf's ZUGFeRD / Factur-X support, with the members the code calls (the enum
// names are the ones the code uses). PDFsharp 6.2.4 embeds the invoice XML as an associated file and
// the XMP packet gets the Factur-X entries and their PDF/A extension schema.
namespace DevExpress.Pdf
{
    public enum PdfZugferdVersion
    {
        Zugferd2p0,
        Zugferd2p1,
        Zugferd2p2,
        Version2p1,
        Version2p3p2
    }

    public enum PdfZugferdConformanceLevel
    {
        Minimum,
        BasicWithoutLines,
        Basic,
        Comfort,
        En16931,
        Extended,
        XRechnung
    }

    public partial class PdfProcessorDocument
    {
        public void AttachZugferdInvoice(byte[] invoiceData, PdfZugferdVersion version, PdfZugferdConformanceLevel conformanceLevel)
        {
            bool zugferd20 = version == PdfZugferdVersion.Zugferd2p0;
            string fileName = zugferd20 ? "zugferd-invoice.xml" : conformanceLevel == PdfZugferdConformanceLevel.XRechnung ? "xrechnung.xml" : "factur-x.xml";
            string level = conformanceLevel switch
            {
                PdfZugferdConformanceLevel.Minimum => "MINIMUM",
                PdfZugferdConformanceLevel.BasicWithoutLines => "BASIC WL",
                PdfZugferdConformanceLevel.Basic => "BASIC",
                PdfZugferdConformanceLevel.Extended => "EXTENDED",
                PdfZugferdConformanceLevel.XRechnung => "XRECHNUNG",
                _ => "EN 16931"
            };
            string ns = zugferd20 ? "urn:zugferd:pdfa:CrossIndustryDocument:invoice:2p0#" : "urn:factur-x:pdfa:CrossIndustryDocument:invoice:1p0#";

            Detach(fileName);
            Attach(fileName, invoiceData, "text/xml", "Invoice", DateTime.Now,
                conformanceLevel == PdfZugferdConformanceLevel.Minimum || conformanceLevel == PdfZugferdConformanceLevel.BasicWithoutLines ? "Data" : "Alternative");

            string property = "<rdf:li rdf:parseType=\"Resource\"><pdfaProperty:name>{0}</pdfaProperty:name><pdfaProperty:valueType>Text</pdfaProperty:valueType>"
                + "<pdfaProperty:category>external</pdfaProperty:category><pdfaProperty:description>{0}</pdfaProperty:description></rdf:li>";
            string entries = "<rdf:Description rdf:about=\"\" xmlns:fx=\"" + ns + "\"><fx:DocumentType>INVOICE</fx:DocumentType>"
                + "<fx:DocumentFileName>" + fileName + "</fx:DocumentFileName><fx:Version>" + (zugferd20 ? "2.0" : "1.0") + "</fx:Version>"
                + "<fx:ConformanceLevel>" + level + "</fx:ConformanceLevel></rdf:Description>"
                + "<rdf:Description rdf:about=\"\" xmlns:pdfaExtension=\"http://www.aiim.org/pdfa/ns/extension/\" xmlns:pdfaSchema=\"http://www.aiim.org/pdfa/ns/schema#\" xmlns:pdfaProperty=\"http://www.aiim.org/pdfa/ns/property#\">"
                + "<pdfaExtension:schemas><rdf:Bag><rdf:li rdf:parseType=\"Resource\"><pdfaSchema:schema>Factur-X PDFA Extension Schema</pdfaSchema:schema>"
                + "<pdfaSchema:namespaceURI>" + ns + "</pdfaSchema:namespaceURI><pdfaSchema:prefix>fx</pdfaSchema:prefix><pdfaSchema:property><rdf:Seq>"
                + string.Concat(new[] { "DocumentFileName", "DocumentType", "Version", "ConformanceLevel" }.Select(n => string.Format(property, n)))
                + "</rdf:Seq></pdfaSchema:property></rdf:li></rdf:Bag></pdfaExtension:schemas></rdf:Description>";

            string xmp = Metadata?.Data;
            if (xmp == null || xmp.IndexOf("</rdf:RDF>", StringComparison.Ordinal) < 0)
                xmp = "<?xpacket begin=\"\uFEFF\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?><x:xmpmeta xmlns:x=\"adobe:ns:meta/\">"
                    + "<rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\"></rdf:RDF></x:xmpmeta><?xpacket end=\"w\"?>";
            int end = xmp.LastIndexOf("</rdf:RDF>", StringComparison.Ordinal);
            SetMetadata(xmp.Substring(0, end) + entries + xmp.Substring(end));
        }
    }
}
