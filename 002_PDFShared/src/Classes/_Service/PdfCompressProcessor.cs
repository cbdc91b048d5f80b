/*
 * Declares a sealed DocumentProcessor subclass whose only code tags its work with the Compress
 * task type.
 */
using Newtonsoft.Json.Linq;
using DevExpress.Pdf;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Compress PDF file
    /// </summary>
    internal sealed class PdfCompressProcessor : DocumentProcessor
    {
        /// <summary>
        /// Passes the process data and TaskSettings.Types.Compress to the base constructor and adds
        /// no setup of its own.
        /// </summary>
        public PdfCompressProcessor(ProcessData data)
            : base(data, TaskSettings.Types.Compress)
        {

        }
    }
}
