
/*
 * Records the result of converting a PDF to PDF/A: the destination, a version string, whether the
 * file was already conformant, and whether conversion succeeded. GetPdfAResultText reduces these
 * to one of three texts, and TaskData.GetTaskType maps instances to ConvertToPdfA.
 */
namespace PDFShared.Classes
{
    public class TaskDataConvertToPdfA : TaskData, IGetTaskDestination
    {
        #region Felder  

        private string _destination = string.Empty;

        private string _pdfAVersion = string.Empty;
        private bool _wasAlreadyPdfA;
        private bool _conversionSuccessful;

        #endregion

        #region Konstruktoren

        public TaskDataConvertToPdfA()
        {

        }
        #endregion

        #region Eigenschaften  

        public string Destination
        {
            get =>
                _destination;
            set =>
                _destination = value;
        }
        public string PdfAVersion
        {
            get => _pdfAVersion;
            set => _pdfAVersion = value;
        }
        public bool WasAlreadyPdfA
        {
            get => _wasAlreadyPdfA;
            set => _wasAlreadyPdfA = value;
        }
        public bool ConversionSuccessful
        {
            get => _conversionSuccessful;
            set => _conversionSuccessful = value;
        }
        #endregion

        #region Methoden öffentlich  (#region nicht verwenden)

        /// <summary>
        /// Erstellt eine Kopie der Instanz.
        /// </summary>
        /// <returns>Eine Kopie der Instanz.</returns>
        public override object GetCopy()
        {
            return Serializer.GetObjectCopy(this);
        }

        /// <summary>
        /// Ruft einen Text für das Ergebnis der PDF/A-Konvertierung ab.
        /// </summary>
        /// <returns>Der Text für das Ergebnis der PDF/A-Konvertierung.</returns>
        public string GetPdfAResultText()
        {
            // Checked first, so it wins even when ConversionSuccessful is also true; PdfAVersion
            // is placed between two table strings and, if empty, leaves that wrapping around
            // nothing.
            if (WasAlreadyPdfA)
            {
                return SharedGlobalStrings.BereitsKonform + StringTable.Get(-839587984) + PdfAVersion + StringTable.Get(-839588054);
            }

            // A success shows just the version; a success with no version, or no success, falls
            // through to an empty string, so those cases look the same in the text.
            if (ConversionSuccessful && !string.IsNullOrEmpty(PdfAVersion))
            {
                return PdfAVersion;
            }

            return string.Empty;
        }
        #endregion

    }
}
