/*
 * Holds one PDF's binary content, or a path to a temporary copy of it, together with its metadata,
 * forms provider, extracted text and a few document properties. Apart from plain get/set
 * properties, the only behaviour is removing the temporary copy and clearing its path.
 */
namespace PDFShared.Classes
{
    /// <summary>
    /// Multipurpose container for the PDFData object. Contains the binary array, 
    /// document metadata, and a container for the forms data.
    /// </summary>
    public class PDFData
    {
        private byte[] fileContent;
        private string largeFileTempPath;
        /// <summary>
        /// Unlike the other reference fields, this starts as an empty string rather than null, so
        /// DocumentText can be read before any text is assigned.
        /// </summary>
        private string documentText = string.Empty;
        private PDFMetadata metadata;
        private PDFFormsProvider formsProvider;
        private int pageTextCharacterCount;
        private int dpi;
        /// <summary>
        /// Null is the starting value of this and the next flag, so "not yet set" stays distinct
        /// from an explicit false.
        /// </summary>
        private bool? hasShiftedPageBox;
        private bool? hasEmbeddedFiles;

        public PDFData() { }

        public byte[] FileContent
        {
            get { return fileContent; }
            set { fileContent = value; }
        }

        public string LargeFileTempPath
        {
            get { return largeFileTempPath; }
            set { largeFileTempPath = value; }
        }

        public PDFMetadata Metadata
        {
            get { return metadata; }
            set { metadata = value; }
        }

        public PDFFormsProvider FormsProvider
        {
            get { return formsProvider; }
            set { formsProvider = value; }
        }

        public string DocumentText
        {
            get { return documentText; }
            set { documentText = value; }
        }

        public int PageTextCharacterCount
        {
            get { return pageTextCharacterCount; }
            set { pageTextCharacterCount = value; }
        }

        public int DPI
        {
            get { return dpi; }
            set { dpi = value; }
        }

        public bool? HasShiftedPageBox
        {
            get { return hasShiftedPageBox; }
            set { hasShiftedPageBox = value; }
        }

        public bool? HasEmbeddedFiles
        {
            get { return hasEmbeddedFiles; }
            set { hasEmbeddedFiles = value; }
        }

        /// <summary>
        /// Deletes the backing temp file (if one exists).
        /// </summary>
        public void DeleteLargeFileTempCopy()
        {
            // A null or empty path means there is no temporary copy, so no deletion is attempted.
            if (string.IsNullOrEmpty(LargeFileTempPath))
                return;
            FileHelper.TryDeleteFile(LargeFileTempPath, out _);
            // The path is cleared whatever the deletion outcome, so a repeated call returns at the
            // early exit.
            LargeFileTempPath = null;
        }
    }
}
