/*
 * Settings for locating an attachment file: a file in SourceFolder whose name is compared with
 * Filename by ComparisonOperator, whether it must exist, how long to wait for it, how several
 * matches are handled, and an optional move or delete afterwards. The public properties carry the
 * values, while the static methods turn each enum value into a localized display string. Results
 * lists outcome values that have their own descriptions.
 */
using System.Xml.Serialization;

namespace PDFShared.Classes
{
    public class DynamicAttachment
    {
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [XmlIgnore()]
        private string _name = SharedGlobalStrings.Unbenannt;

        public string SourceFolder
        {
            get { return _sourceFolder; }
            set { _sourceFolder = value; }
        }
        [XmlIgnore()]
        private string _sourceFolder = string.Empty;

        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        [XmlIgnore()]
        private string _filename = string.Empty;

        public Filter.ComparisonOperators ComparisonOperator
        {
            get { return _comparisonOperator; }
            set { _comparisonOperator = value; }
        }
        [XmlIgnore()]
        private Filter.ComparisonOperators _comparisonOperator;

        public ExistenceTypes ExistenceType
        {
            get { return _existenceType; }
            set { _existenceType = value; }
        }
        /// <summary>
        /// Defaults to MustExist, the first member.
        /// </summary>
        [XmlIgnore()]
        private ExistenceTypes _existenceType;

        public int MaxWaitingTimeInSeconds
        {
            get { return _maxWaitingTimeInSeconds; }
            set { _maxWaitingTimeInSeconds = value; }
        }
        /// <summary>
        /// Defaults to 20 seconds.
        /// </summary>
        [XmlIgnore()]
        private int _maxWaitingTimeInSeconds = 20;

        public MultiMatchHandlings MultiMatchHandling
        {
            get { return _multiMatchHandling; }
            set { _multiMatchHandling = value; }
        }
        /// <summary>
        /// Defaults to ProcessAllMatches.
        /// </summary>
        [XmlIgnore()]
        private MultiMatchHandlings _multiMatchHandling;

        public bool ApplySubsequentFileOperation
        {
            get { return _applySubsequentFileOperation; }
            set { _applySubsequentFileOperation = value; }
        }
        [XmlIgnore()]
        private bool _applySubsequentFileOperation;

        /// <summary>
        /// The operation is stored even when ApplySubsequentFileOperation is false; the flag
        /// defaults to false and the operation to MoveFile.
        /// </summary>
        public SubsequentFileOperations SubsequentFileOperation
        {
            get { return _subsequentFileOperation; }
            set { _subsequentFileOperation = value; }
        }
        [XmlIgnore()]
        private SubsequentFileOperations _subsequentFileOperation;

        public string DestinationFolder
        {
            get { return _destinationFolder; }
            set { _destinationFolder = value; }
        }
        /// <summary>
        /// DestinationFolder starts empty and is kept regardless of which operation is chosen.
        /// </summary>
        [XmlIgnore()]
        private string _destinationFolder = string.Empty;

        public static string GetComparisonOperatorDescription(Filter.ComparisonOperators comparisonOperator)
        {
            // Maps each listed operator to a localized resource; any operator not listed here
            // yields an empty string, so callers get no exception for other or cast values.
            switch (comparisonOperator)
            {
                case Filter.ComparisonOperators.Contains: return SharedGlobalStrings.Enthält_klein;
                case Filter.ComparisonOperators.IsEqualTo: return SharedGlobalStrings.Entspricht_klein;
                case Filter.ComparisonOperators.StartsWith: return SharedGlobalStrings.BeginntMit_klein;
                case Filter.ComparisonOperators.EndsWith: return SharedGlobalStrings.EndetMit_klein;
                default: return string.Empty;
            }
        }

        public static string GetExistenceTypeDescription(ExistenceTypes existenceType)
        {
            // Values outside the two members, e.g. (ExistenceTypes)5, give an empty string.
            switch (existenceType)
            {
                case ExistenceTypes.MustExist: return SharedGlobalStrings.DateiMussExistieren;
                case ExistenceTypes.CanExist: return SharedGlobalStrings.DateiKannExistieren;
                default: return string.Empty;
            }
        }

        public static string GetMultiMatchHandlingDescription(MultiMatchHandlings multiMatchHandling)
        {
            // Each of the four handlings maps to its own resource string; unknown values give an
            // empty string.
            switch (multiMatchHandling)
            {
                case MultiMatchHandlings.ProcessAllMatches: return SharedGlobalStrings.VerarbeiteAlleTreffer;
                case MultiMatchHandlings.ProcessNewestFile: return SharedGlobalStrings.VerarbeiteNeuesteDatei;
                case MultiMatchHandlings.ProcessOldestFile: return SharedGlobalStrings.VerarbeiteÄltesteDatei;
                case MultiMatchHandlings.ReportError: return SharedGlobalStrings.MeldeEinenFehler;
                default: return string.Empty;
            }
        }

        public static string GetResultDescription(Results result)
        {
            // Same pattern for outcomes: four known results, empty string otherwise.
            switch (result)
            {
                case Results.NoFile: return SharedGlobalStrings.KeinePassendeDatei;
                case Results.MatchingFile: return SharedGlobalStrings.PassendeDatei;
                case Results.MissingFile: return SharedGlobalStrings.FehlendeDatei;
                case Results.MultiMatchError: return SharedGlobalStrings.UnerlaubteMehrfachTreffer;
                default: return string.Empty;
            }
        }

        public enum ExistenceTypes
        {
            MustExist,
            CanExist
        }

        /// <summary>
        /// Member order sets the zero default; inserting a member before ProcessAllMatches would
        /// change what unset values mean.
        /// </summary>
        public enum MultiMatchHandlings
        {
            ProcessAllMatches,
            ProcessNewestFile,
            ProcessOldestFile,
            ReportError
        }

        /// <summary>
        /// Results is not stored on the object; it only describes an outcome passed to
        /// GetResultDescription.
        /// </summary>
        public enum Results
        {
            NoFile,
            MatchingFile,
            MissingFile,
            MultiMatchError
        }

        /// <summary>
        /// MoveFile is the zero member and so the default.
        /// </summary>
        public enum SubsequentFileOperations
        {
            MoveFile,
            DeleteFile
        }
    }
}
