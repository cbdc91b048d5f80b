/*
 * Defines the settings tree of one extraction rule and a per-file store of preview results.
 * DataExtractionRule groups one section object per concern: general data, three ways to locate
 * data (by position, by keyword, by text of pages), a clean-up editing stage, per-data-type
 * verifications and a format editing stage. Field initializers create each section, so none starts
 * out null. DataExtractionRulePreviewResults keeps one result string per lowercased file path:
 * UpdatePaths brings its keys in line with a new path list, and UpdateResult fills or overwrites
 * single entries.
 */
using PDFShared.Classes._Data._Editing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace PDFShared.Classes._Data
{
    /// <summary>
    /// Rule metadata and data-kind settings; Id starts at -1 and Name at a shared default string
    /// until they are assigned.
    /// </summary>
    public class DataExtractionRuleGeneral
    {
        private int _Id = -1;
        public int Id { get => _Id; set => _Id = value; }

        private string _Name = SharedGlobalStrings.NeueRegel;
        public string Name { get => _Name; set => _Name = value; }

        private string _Comment = string.Empty;
        public string Comment { get => _Comment; set => _Comment = value; }

        private DataDetermination _DataDetermination = new();
        public DataDetermination DataDetermination { get => _DataDetermination; set => _DataDetermination = value; }

        private DataType _DataType = new();
        public DataType DataType { get => _DataType; set => _DataType = value; }

        private bool _AllowEmptyResult = false;
        public bool AllowEmptyResult { get => _AllowEmptyResult; set => _AllowEmptyResult = value; }
    }

    /// <summary>
    /// Locates data by page and area; its page determination starts with type Index, while the two
    /// keyword-based sections below start with UseDataAreaKeyword.
    /// </summary>
    public class DataExtractionRuleDeterminationByPosition
    {
        private DataPageDetermination _PageDetermination = new() { Type = DataPageDetermination.Types.Index };
        public DataPageDetermination PageDetermination { get => _PageDetermination; set => _PageDetermination = value; }

        private DataAreaDeterminationByPosition _AreaDetermination = new();
        public DataAreaDeterminationByPosition AreaDetermination { get => _AreaDetermination; set => _AreaDetermination = value; }

        // The example file the rule editors' position previews show.
        public string ExampleFilePath { get; set; }

        // The password manager with which the rule editors' position previews open that file.
        [Newtonsoft.Json.JsonIgnore]
        public PasswordManager PasswordManager { get; set; }
    }

    /// <summary>
    /// EditorBrowsable(Never) and Browsable(false) hide this type from IntelliSense and from
    /// property grids; they change only how tools display it, not the DataExtractionRule property
    /// that holds an instance.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class DataExtractionRuleDeterminationByKeyword
    {
        private DataPageDetermination _PageDetermination = new() { Type = DataPageDetermination.Types.UseDataAreaKeyword };
        public DataPageDetermination PageDetermination { get => _PageDetermination; set => _PageDetermination = value; }

        private DataAreaDeterminationByKeyword _AreaDetermination = new();
        public DataAreaDeterminationByKeyword AreaDetermination { get => _AreaDetermination; set => _AreaDetermination = value; }

        /// <summary>
        /// Two independent extension settings, each default-constructed, so readers get an object
        /// unless a setter assigns null.
        /// </summary>
        private DataAreaExtensions _AreaExtensions1 = new();
        public DataAreaExtensions AreaExtensions1 { get => _AreaExtensions1; set => _AreaExtensions1 = value; }

        private DataAreaExtensions _AreaExtensions2 = new();
        public DataAreaExtensions AreaExtensions2 { get => _AreaExtensions2; set => _AreaExtensions2 = value; }

        // The example file the rule editors' keyword previews show.
        public string ExampleFilePath { get; set; }

        // The password manager with which the rule editors' keyword previews open that file.
        [Newtonsoft.Json.JsonIgnore]
        public PasswordManager PasswordManager { get; set; }
    }

    /// <summary>
    /// The same page and area settings as the keyword section, hidden from tooling in the same way,
    /// but without extensions, an example file or a password manager.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class DataExtractionRuleDeterminationByTextOfPages
    {
        private DataPageDetermination _PageDetermination = new() { Type = DataPageDetermination.Types.UseDataAreaKeyword };
        public DataPageDetermination PageDetermination { get => _PageDetermination; set => _PageDetermination = value; }

        private DataAreaDeterminationByKeyword _AreaDetermination = new();
        public DataAreaDeterminationByKeyword AreaDetermination { get => _AreaDetermination; set => _AreaDetermination = value; }
    }

    /// <summary>
    /// One editing stage; DataExtractionRule uses this type for both CleanUp and Format, so the two
    /// stages share a shape but hold separate EditingTasks instances.
    /// </summary>
    public class DataExtractionRuleEditing
    {
        private EditingTasks _EditingTasks = new();
        public EditingTasks EditingTasks { get => _EditingTasks; set => _EditingTasks = value; }
    }

    /// <summary>
    /// One verification settings object per data type; all four exist at once, whichever DataType
    /// the rule selects.
    /// </summary>
    public class DataExtractionRuleVerifications
    {
        private VerificationForDataTypeText _TextVerification = new();
        public VerificationForDataTypeText TextVerification { get => _TextVerification; set => _TextVerification = value; }

        private VerificationForDataTypeDate _DateVerification = new();
        public VerificationForDataTypeDate DateVerification { get => _DateVerification; set => _DateVerification = value; }

        private VerificationForDataTypeNumber _NumberVerification = new();
        public VerificationForDataTypeNumber NumberVerification { get => _NumberVerification; set => _NumberVerification = value; }

        private VerificationForDataTypeQuery _QueryVerification = new();
        public VerificationForDataTypeQuery QueryVerification { get => _QueryVerification; set => _QueryVerification = value; }
    }

    public class DataExtractionRule
    {
        private DataExtractionRuleGeneral _General = new();
        public DataExtractionRuleGeneral General { get => _General; set => _General = value; }

        private DataExtractionRuleDeterminationByPosition _DeterminationByPosition = new();
        public DataExtractionRuleDeterminationByPosition DeterminationByPosition { get => _DeterminationByPosition; set => _DeterminationByPosition = value; }

        private DataExtractionRuleDeterminationByKeyword _DeterminationByKeyword = new();
        public DataExtractionRuleDeterminationByKeyword DeterminationByKeyword { get => _DeterminationByKeyword; set => _DeterminationByKeyword = value; }

        private DataExtractionRuleDeterminationByTextOfPages _DeterminationByTextOfPages = new();
        public DataExtractionRuleDeterminationByTextOfPages DeterminationByTextOfPages { get => _DeterminationByTextOfPages; set => _DeterminationByTextOfPages = value; }

        private DataExtractionRuleEditing _CleanUp = new();
        public DataExtractionRuleEditing CleanUp { get => _CleanUp; set => _CleanUp = value; }

        private DataExtractionRuleVerifications _Verifications = new();
        public DataExtractionRuleVerifications Verifications { get => _Verifications; set => _Verifications = value; }

        private DataExtractionRuleEditing _Format = new();
        public DataExtractionRuleEditing Format { get => _Format; set => _Format = value; }
    }

    /// <summary>
    /// Preview text per example file, keyed by the lowercased path so that callers' paths match
    /// regardless of letter case.
    /// </summary>
    public class DataExtractionRulePreviewResults
    {
        public DataExtractionRulePreviewResults() { }

        private Dictionary<string, string> _ResultByPath = new();
        public Dictionary<string, string> ResultByPath { get => _ResultByPath; set => _ResultByPath = value; }

        /// <summary>
        /// Makes the key set equal to the lowercased paths and keeps the results of paths that are
        /// still present. Example: keys {a.pdf: x, b.pdf: y} with paths [A.PDF, c.pdf] leave
        /// {a.pdf: x, c.pdf: ""}. Paths that differ only in case collapse into one key; a null list
        /// or a null entry throws.
        /// </summary>
        public void UpdatePaths(List<string> paths)
        {
            HashSet<string> updatedItemNamesHash = paths.Select(path => path.ToLower()).ToHashSet();

            // Keys are copied with ToList before removal, because removing entries while
            // enumerating Keys would throw; the match is exact, so any key holding capitals, such
            // as one set through the ResultByPath setter, is removed.
            ResultByPath.Keys.ToList()
                .FindAll(key => !updatedItemNamesHash.Contains(key))
                .ForEach(key => ResultByPath.Remove(key));

            // New paths start with an empty result until UpdateResult fills them.
            updatedItemNamesHash.ToList()
                .FindAll(path => !ResultByPath.ContainsKey(path))
                .ForEach(path => ResultByPath.Add(path, string.Empty));
        }

        /// <summary>
        /// Adds or overwrites through the indexer, so a path never passed to UpdatePaths still gets
        /// an entry; failures such as a null path are logged and swallowed, never thrown to the
        /// caller.
        /// </summary>
        public void UpdateResult(string path, string result)
        {
            try
            {
                ResultByPath[path.ToLower()] = result;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }
}
