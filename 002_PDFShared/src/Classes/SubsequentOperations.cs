namespace PDFShared.Classes
{
    /// <summary>
    /// Helps to handle subsequent operations after the actual processing.
    /// </summary>
    public class SubsequentOperations
    {
        /// <summary>
        /// Both move flags start off, so a new instance reports no active operation until a caller
        /// sets one.
        /// </summary>
        private bool _fileCausingAnyError = false;
        private bool _fileNotMatchingFilter = false;
        /// <summary>
        /// Paths start empty rather than null but accept null through the setters; callers must
        /// handle both.
        /// </summary>
        private string? _pathForFilesCausingAutoFileError = string.Empty;
        private string? _pathForFilesNotMatchingFilterCriteria = string.Empty;

        /// <summary>
        /// Initialize new <see cref="SubsequentOperations"/>
        /// </summary>
        public SubsequentOperations()
        {
        }

        /// <summary>
        /// Move files causing errors.
        /// </summary>
        public bool MoveFilesCausingAnyErrors
        {
            // The move flag and its path are independent, so a flag can be true while the path is
            // still empty.
            get
            { 
                return _fileCausingAnyError; 
            }
            set 
            { 
                _fileCausingAnyError = value; 
            }
        }
        
        /// <summary>
        /// The path for files which are causing errors.
        /// </summary>
        public string? PathForFilesCausingAnyErrors
        {
            get
            {
                return _pathForFilesCausingAutoFileError;
            }
            set
            {
                _pathForFilesCausingAutoFileError = value;
            }
        }

        /// <summary>
        /// Move files not matching filter criteria.
        /// </summary>
        public bool MoveFilesNotMatchingFilterCriteria
        {
            get
            {
                return _fileNotMatchingFilter;
            }
            set
            {
                _fileNotMatchingFilter = value;
            }
        }

        /// <summary>
        /// The destination path for files not matching filter criteria.
        /// </summary>
        public string? PathForFilesNotMatchingFilterCriteria
        {
            get
            {
                return _pathForFilesNotMatchingFilterCriteria;
            }
            set
            {
                _pathForFilesNotMatchingFilterCriteria = value;
            }
        }

        /// <summary>
        /// Tells wether any subsequent operation is set.
        /// </summary>
        /// <returns>TRUE when at least one of all available operations is set</returns>
        public bool GetIsAnyActive()
        {
            // Only the two flags count here; a filled path with its flag off does not make any
            // operation active.
            return MoveFilesCausingAnyErrors || MoveFilesNotMatchingFilterCriteria;
        }
    }
}
