using Patagames.Pdf.Net;
using Patagames.Pdf.Net.BasicTypes;

namespace PDFShared.Classes
{
    /// <summary>
    /// Reads and checks the PDF/A output intent (/Root /OutputIntents) of a document.
    /// </summary>
    public static class PdfUtility
    {
        /// <summary>
        /// The OutputConditionIdentifier of the first output intent, or null when there is none.
        /// </summary>
        public static string GetOutputIntentIdentifier(PdfDocument doc)
        {
            PdfTypeDictionary intent = GetFirstOutputIntent(doc);
            if (intent == null || !intent.ContainsKey("OutputConditionIdentifier"))
                return null;

            return intent["OutputConditionIdentifier"].As<PdfTypeString>(false)?.UnicodeString;
        }

        /// <summary>
        /// The ICC profile (DestOutputProfile) of the first output intent, or null.
        /// </summary>
        public static byte[] ExtractOutputIntentProfile(PdfDocument doc)
        {
            PdfTypeDictionary intent = GetFirstOutputIntent(doc);
            if (intent == null || !intent.ContainsKey("DestOutputProfile"))
                return null;

            return intent["DestOutputProfile"].As<PdfTypeStream>(false)?.DecodedData;
        }

        /// <summary>
        /// What is wrong with the output intent a PDF/A file must have, or null when nothing is.
        /// </summary>
        public static string FindOutputIntentProblem(PdfDocument doc)
        {
            PdfTypeDictionary intent = GetFirstOutputIntent(doc);
            if (intent == null)
                return "No PDF/A output intent";
            if (!intent.ContainsKey("DestOutputProfile") || intent["DestOutputProfile"].As<PdfTypeStream>(false) == null)
                return "The PDF/A output intent has no ICC profile";

            return null;
        }

        /// <summary>
        /// Adds the bytes as a stream object that nothing refers to yet; the number of objects
        /// added (0 for no bytes).
        /// </summary>
        public static int InjectOrphanTransparencyObject(PdfDocument doc, byte[] content)
        {
            if (content == null || content.Length == 0)
                return 0;

            PdfTypeStream stream = PdfTypeStream.Create();
            stream.Init(content, PdfTypeDictionary.Create());
            PdfIndirectList.FromPdfDocument(doc).Add(stream);
            return 1;
        }

        private static PdfTypeDictionary GetFirstOutputIntent(PdfDocument doc)
        {
            if (doc.Root == null || !doc.Root.ContainsKey("OutputIntents"))
                return null;

            PdfTypeArray intents = doc.Root["OutputIntents"].As<PdfTypeArray>(false);
            return intents == null || intents.Count == 0 ? null : intents[0].As<PdfTypeDictionary>(false);
        }
    }
}
