/*
 * Holds the options for splitting a PDF into parts: which splitting rule applies, how each new
 * part is started, page-count and file-size limits, keyword boundaries, and nested settings
 * objects for barcodes, page exclusions, placeholders and separator pages. Every field starts with
 * a default, and the nested objects are created up front, so a new instance has no null
 * sub-settings until a setter puts null in. GetUsesPageText combines the chosen splitting type
 * with the exclusion settings to report whether page text is needed. Static helpers map enum
 * values to SharedGlobalStrings entries for display.
 */
using PDFShared.Classes._Data;

namespace PDFShared.Classes;

public class SplittingSettings
{
    /// <summary>
    /// Selects the rule used to find part boundaries. GetDescription has a case for eight of the
    /// nine members; Metadata has none, so it falls to the default branch and gets an empty string.
    /// </summary>
    public enum SplittingTypes
    {
        NumberOfPages, 
        FileSize, 
        Bookmarks, 
        Keywords, 
        Barcode, 
        PlaceholderValue,
        SeparatorPageWithText,
        BlankPages,

        // The main program's editors and menus list these names.
        Metadata
    }

    /// <summary>
    /// Chooses what a new part document is built from. GetDescription has cases for EmptyDocument
    /// and OriginalDocument only, so Images gets an empty string.
    /// </summary>
    public enum SourcesForNewDocuments
    {
        EmptyDocument,
        OriginalDocument,

        // The main program's editors and menus list these names.
        Images
    }

    /// <summary>
    /// Defaults: split by page count, start parts from an empty document, and make one page per
    /// part.
    /// </summary>
    private SplittingTypes mSplittingType = SplittingTypes.NumberOfPages;
    private SourcesForNewDocuments mSourceForNewDocuments = SourcesForNewDocuments.EmptyDocument;
    private int mNumberOfPages = 1;
    /// <summary>
    /// A float, so fractional limits such as 2.5 MB can be stored; the default is 5.
    /// </summary>
    private float mFileSizeInMB = 5;
    /// <summary>
    /// The four page-boundary keyword strings start empty rather than null, so callers can test
    /// them with string methods without a null check.
    /// </summary>
    private string mFromPagesContaining = string.Empty;
    private string mFromPagesNotContaining = string.Empty;
    private string mToPagesContaining = string.Empty;
    private string mToPagesNotContaining = string.Empty;
    private bool mThrowExceptionIfDocumentDoesNotContainKeyword = false;
    private bool mThrowExceptionIfKeywordPageCountIsUnchanged = false;
    /// <summary>
    /// Created eagerly so a fresh instance always has these sub-settings. The public setters accept
    /// any value, including null, which is why GetUsesPageText guards Exclusions.
    /// </summary>
    private ExclusionSettings mExclusions = new ExclusionSettings();
    private SeparatorPageWithTextSplittingSettings mSeparatorPageWithTextSettings = new SeparatorPageWithTextSplittingSettings();
    private PlaceholderSplittingSettings mPlaceholderSettings = new PlaceholderSplittingSettings();
    private BarcodeSettings mBarcodeSplittingSettings = new BarcodeSettings();


    public SplittingTypes SplittingType 
    { 
        get => mSplittingType;
        set => mSplittingType = value; 
    }
    public SourcesForNewDocuments SourceForNewDocuments
    {
        get => mSourceForNewDocuments;
        set => mSourceForNewDocuments = value;
    }
    public int NumberOfPages 
    { 
        get => mNumberOfPages;
        set => mNumberOfPages = value; 
    }
    public float FileSizeInMB 
    { 
        get => mFileSizeInMB;
        set => mFileSizeInMB = value; 
    }
    public string FromPagesContaining 
    { 
        get => mFromPagesContaining; 
        set => mFromPagesContaining = value; 
    }
    public string FromPagesNotContaining 
    { 
        get => mFromPagesNotContaining; 
        set => mFromPagesNotContaining = value;
    }
    public string ToPagesContaining
    {
        get => mToPagesContaining;
        set => mToPagesContaining = value; 
    }
    public string ToPagesNotContaining 
    { 
        get => mToPagesNotContaining; 
        set => mToPagesNotContaining = value;
    }
    public bool ThrowExceptionIfDocumentDoesNotContainKeyword
    {
        get => mThrowExceptionIfDocumentDoesNotContainKeyword;
        set => mThrowExceptionIfDocumentDoesNotContainKeyword = value; 
    }
    public bool ThrowExceptionIfKeywordPageCountIsUnchanged
    {
        get => mThrowExceptionIfKeywordPageCountIsUnchanged;
        set => mThrowExceptionIfKeywordPageCountIsUnchanged = value; 
    }
    public ExclusionSettings Exclusions 
    { 
        get => mExclusions;
        set => mExclusions = value; 
    }
    /// <summary>
    /// Returns true when the splitting type itself reads page text (Keywords,
    /// SeparatorPageWithText, BlankPages or PlaceholderValue). Otherwise the exclusion settings
    /// decide. Example: with NumberOfPages and Exclusions.ExcludePagesContaining set to "draft",
    /// the first test is false, Exclusions reports true, and the method returns true.
    /// </summary>
    public bool GetUsesPageText()
    {
        bool useText = (SplittingType == SplittingTypes.Keywords ||
                        SplittingType == SplittingTypes.SeparatorPageWithText ||
                        SplittingType == SplittingTypes.BlankPages ||
                        SplittingType == SplittingTypes.PlaceholderValue);
        if (!useText)
        {
            // The null-conditional and ?? false make a null Exclusions count as "no text needed"
            // instead of throwing.
            return Exclusions?.GetUsesPageText() ?? false;
        }
        return true;
    }
    /// <summary>
    /// Returns true only for Barcode and PlaceholderValue, the two types listed here as producing a
    /// value. Every other type, Metadata included, returns false.
    /// </summary>
    public static bool GetProvidesSplittingValue(SplittingTypes splittingType)
    {
        return (splittingType == SplittingTypes.Barcode ||
                splittingType == SplittingTypes.PlaceholderValue);
    }
    public SeparatorPageWithTextSplittingSettings SeparatorPageWithTextSettings
    {
        get => mSeparatorPageWithTextSettings;
        set => mSeparatorPageWithTextSettings = value;
    }
    public PlaceholderSplittingSettings PlaceholderSettings 
    { 
        get => mPlaceholderSettings;
        set => mPlaceholderSettings = value; 
    }
    public BarcodeSettings BarcodeSplittingSettings 
    { 
        get => mBarcodeSplittingSettings;
        set => mBarcodeSplittingSettings = value; 
    }


    /// <summary>
    /// Maps each splitting type to its SharedGlobalStrings entry for display.
    /// </summary>
    public static string GetDescription(SplittingTypes splittingType)
    {
        switch (splittingType)
        {
            case SplittingTypes.NumberOfPages: return SharedGlobalStrings.Seitenanzahl;
            case SplittingTypes.FileSize: return SharedGlobalStrings.Dateigröße;
            case SplittingTypes.Bookmarks: return SharedGlobalStrings.LesezeichenDerOberstenEbene;
            case SplittingTypes.Keywords: return SharedGlobalStrings.Schlüsselwörter;
            case SplittingTypes.Barcode: return SharedGlobalStrings.Barcode;
            case SplittingTypes.PlaceholderValue: return SharedGlobalStrings.PlatzhalterÄnderungesDesWertes;
            case SplittingTypes.SeparatorPageWithText: return SharedGlobalStrings.TrennseiteMitTextFürDurchsuchbareDateien;
            case SplittingTypes.BlankPages: return SharedGlobalStrings.Leerseiten;
            // Reached by Metadata and by any value cast from an integer outside the enum; both get
            // an empty string.
            default: return string.Empty;
        }
    }
    /// <summary>
    /// Maps a document source to its SharedGlobalStrings entry. Images and out-of-range values
    /// reach the default branch and get an empty string.
    /// </summary>
    public static string GetDescription(SourcesForNewDocuments sourceForNewDocuments)
    {
        switch (sourceForNewDocuments)
        {
            case SourcesForNewDocuments.EmptyDocument: return SharedGlobalStrings.TeildokumenteMitLeeremDokumentBeginnen;
            case SourcesForNewDocuments.OriginalDocument: return SharedGlobalStrings.TeildokumenteMitStrukturUnd;
            default: return string.Empty;
        }
    }

    #region Barcode Settings
    /// <summary>
    /// Barcode splitting options: the barcode format and preprocessing to use, what counts as a
    /// trigger, whether a trigger begins or finalizes a part, optional text filters on the barcode
    /// value, and how pages outside the first and last valid barcodes are handled.
    /// </summary>
    public class BarcodeSettings
    {
        public enum Triggers
        {
            NewOccurrence,
            ValueHasChanged,
            ValueContainsText
        }

        public enum DocumentCreationTypes
        {
            BeginNewDocument,
            FinalizeNewDocument
        }

        /// <summary>
        /// Defaults are QRCode with Detailed preprocessing; both enums belong to the Barcode type.
        /// </summary>
        private Barcode.Formats mFormat = Barcode.Formats.QRCode;
        private Barcode.Preprocessings mPreprocessings = Barcode.Preprocessings.Detailed;
        private string mC = string.Empty;
        private string mDNC = string.Empty;
        private bool mSkipPagesBeforeFirstBarcode = true;
        private bool mSkipPagesAfterLastBarcode = true;

        /// <summary>
        /// These have no initializer, so Trigger starts at NewOccurrence and DocumentCreationType
        /// at BeginNewDocument (the first member of each enum). The two flags start false.
        /// </summary>
        private Triggers mTrigger;
        private DocumentCreationTypes mDocumentCreationType;
        private bool mExcludeSeparationPages;
        private bool mSplitAfterPageWithBarcode;

        public Barcode.Formats Format
        {
            get => mFormat;
            set => mFormat = value;
        }
        public Barcode.Preprocessings Preprocessings
        {
            get => mPreprocessings;
            set => mPreprocessings = value;
        }
        public Triggers Trigger
        {
            get => mTrigger;
            set => mTrigger = value;
        }
        public DocumentCreationTypes DocumentCreationType
        {
            get => mDocumentCreationType;
            set => mDocumentCreationType = value;
        }
        /// <summary>
        /// Exposes mC. Together with SearchPhraseDNC it gives the text filters checked by
        /// IsTextTriggerWithoutText.
        /// </summary>
        public string SearchPhraseC
        {
            get => mC;
            set => mC = value;
        }
        public string SearchPhraseDNC
        {
            get => mDNC;
            set => mDNC = value;
        }
        /// <summary>
        /// The property names differ from the field names they wrap (mSkipPagesBeforeFirstBarcode
        /// and mSkipPagesAfterLastBarcode); both default to true.
        /// </summary>
        public bool SkipPagesUntilFirstValidBarcode
        {
            get => mSkipPagesBeforeFirstBarcode;
            set => mSkipPagesBeforeFirstBarcode = value;
        }
        public bool SkipPagesAfterLastValidBarcode
        {
            get => mSkipPagesAfterLastBarcode;
            set => mSkipPagesAfterLastBarcode = value;
        }
        public bool ExcludeSeparationPages
        {
            get => mExcludeSeparationPages;
            set => mExcludeSeparationPages = value;
        }
        public bool SplitAfterPageWithBarcode
        {
            get => mSplitAfterPageWithBarcode;
            set => mSplitAfterPageWithBarcode = value;
        }


        /// <summary>
        /// True only when the trigger is ValueContainsText and neither phrase holds any
        /// non-whitespace text. Example: SearchPhraseC " " with SearchPhraseDNC "" gives true;
        /// SearchPhraseC "A" gives false. Any other trigger always gives false.
        /// </summary>
        public bool IsTextTriggerWithoutText => (Trigger == Triggers.ValueContainsText && string.IsNullOrWhiteSpace(SearchPhraseC) && string.IsNullOrWhiteSpace(SearchPhraseDNC));


        /// <summary>
        /// Has no case for values outside Triggers; those return an empty string.
        /// </summary>
        public static string GetTriggerDescription(Triggers trigger)
        {
            switch (trigger)
            {
                case Triggers.NewOccurrence: return SharedGlobalStrings.AllenVorkommenDesBarcodes;
                case Triggers.ValueHasChanged: return SharedGlobalStrings.ÄnderungDerBarcodeDaten;
                case Triggers.ValueContainsText: return SharedGlobalStrings.BarcodeDatenMitDemText;
                default: return string.Empty;
            }
        }
    }
    #endregion


    #region Exclusions Settings
    /// <summary>
    /// Options for dropping pages: when the exclusion happens, an optional minimum character count,
    /// and text that a page must or must not contain.
    /// </summary>
    public class ExclusionSettings
    {
        public enum ExclusionTimes
        {
            BeforeSplitting,
            AfterSplitting,

            // The main program's editors and menus list these names.
            PDFRendering,
            OCR
        }
        


        /// <summary>
        /// Defaults to AfterSplitting, with every text-based exclusion off or empty.
        /// </summary>
        private ExclusionTimes mExclusionTime = ExclusionTimes.AfterSplitting; 
        private bool mExcludePagesWithCharacterThreshold = false;
        /// <summary>
        /// Works together with ExcludePagesWithLessThanXCharacters; the default threshold is 1
        /// character.
        /// </summary>
        private int mMinNumberOfCharacters = 1;
        private string mExcludePagesContaining = string.Empty;
        private string mExcludePagesNotContaining = string.Empty;


        public ExclusionTimes ExclusionTime 
        { 
            get => mExclusionTime; 
            set => mExclusionTime = value; 
        }
        public bool ExcludePagesWithLessThanXCharacters 
        { 
            get => mExcludePagesWithCharacterThreshold; 
            set => mExcludePagesWithCharacterThreshold = value; 
        }
        public int MinNumberOfCharacters 
        { 
            get => mMinNumberOfCharacters;
            set => mMinNumberOfCharacters = value; 
        }
        public string ExcludePagesContaining
        {
            get => mExcludePagesContaining;
            set => mExcludePagesContaining = value;
        }
        public string ExcludePagesNotContaining
        {
            get => mExcludePagesNotContaining;
            set => mExcludePagesNotContaining = value;
        }
        /// <summary>
        /// Uses IsNullOrEmpty, not IsNullOrWhiteSpace, so a phrase of only spaces still counts.
        /// Example: ExcludePagesContaining " " returns true even with the character threshold off.
        /// The threshold flag alone is also enough to return true.
        /// </summary>
        public bool GetUsesPageText()
        {
            return ExcludePagesWithLessThanXCharacters || !string.IsNullOrEmpty(ExcludePagesContaining) || !string.IsNullOrEmpty(ExcludePagesNotContaining);
        }
    }
    #endregion


    #region Placeholder Settings
    /// <summary>
    /// Options for placeholder-value splitting: a RuleInfo, created up front, plus two flags that
    /// default to skipping pages until the first valid data extraction and to not throwing when the
    /// page count is unchanged.
    /// </summary>
    public class PlaceholderSplittingSettings
    {
        private RuleInfo mRuleInfo = new RuleInfo();
        private bool mSkipPagesUntilFirstValidDataExtraction = true;
        private bool mThrowExceptionIfPageCountIsUnchanged = false;


        public RuleInfo RuleInfo
        {
            get => mRuleInfo;
            set => mRuleInfo = value;
        }
        public bool SkipPagesUntilFirstValidDataExtraction
        {
            get => mSkipPagesUntilFirstValidDataExtraction;
            set => mSkipPagesUntilFirstValidDataExtraction = value;
        }
        public bool ThrowExceptionIfPageCountIsUnchanged
        {
            get => mThrowExceptionIfPageCountIsUnchanged;
            set => mThrowExceptionIfPageCountIsUnchanged = value;
        }
    }
    #endregion


    #region SeparatorPageWithText Settings
    /// <summary>
    /// Text tests for separator-page splitting. PageContains wraps mText and PageDoesNotContain
    /// wraps mTextDNC; both default to empty strings.
    /// </summary>
    public class SeparatorPageWithTextSplittingSettings
    {
        private string mText = string.Empty;
        private string mTextDNC = string.Empty;

        public string PageContains
        {
            get => mText;
            set => mText = value;
        }
        public string PageDoesNotContain
        {
            get => mTextDNC;
            set => mTextDNC = value;
        }
    }
    #endregion
}
