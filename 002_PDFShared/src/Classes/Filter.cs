/*
 * Holds a user-configured set of file, PDF metadata, text, barcode and extraction-result criteria
 * and decides whether a given PDF satisfies all of them. IsValidFile checks file-system properties
 * first and stops there if any fails. It then checks metadata, document text (read through OCR
 * when the profile enables it), barcodes and finally extraction rules, collecting each failed
 * criterion in a list. Text criteria go through IsValidProperty, which normalises separators,
 * splits the filter into pieces and hands placeholder pieces (regex, number range, list entry or
 * mixes) to dedicated matchers. The two Rejects methods are quick pre-checks that work from a
 * path, a size or a profile alone.
 */
using DevExpress.Utils;
using DevExpress.XtraRichEdit.Model;
using Newtonsoft.Json;
using Patagames.Pdf.Net;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using static PDFShared.Classes._Data.DataDetermination;


namespace PDFShared.Classes
{
    /// <summary>
    /// String criteria start empty, and IsValidProperty treats an empty filter text (or one that
    /// trims to empty when spaces are not evaluated) as matching everything, so an unset text
    /// criterion never rejects a file.
    /// </summary>
    public class Filter
    {
        public Filter()
        {
        }

        /// <summary>
        /// Filter text that the current folder path must contain; IsValidFile and
        /// RejectsByFilePropertiesOnly test it against the folder part only, never against the file
        /// name.
        /// </summary>
        string _FILE_Path = string.Empty;
        public string FILE_Path
        {
            get { return _FILE_Path; }
            set { _FILE_Path = value; }
        }

        /// <summary>
        /// Evaluated with ComparisonOperators.DoesNotContain against the same folder path that
        /// FILE_Path uses.
        /// </summary>
        string _FILE_PathDNC = string.Empty;
        public string FILE_PathDNC
        {
            get { return _FILE_PathDNC; }
            set { _FILE_PathDNC = value; }
        }

        /// <summary>
        /// Matched against the file name; FILE_Name_ScopeC decides whether the original or the
        /// current name is used.
        /// </summary>
        string _FILE_Name = string.Empty;
        public string FILE_Name
        {
            get { return _FILE_Name; }
            set { _FILE_Name = value; }
        }

        string _FILE_NameDNC = string.Empty;
        public string FILE_NameDNC
        {
            get { return _FILE_NameDNC; }
            set { _FILE_NameDNC = value; }
        }

        /// <summary>
        /// Only OnlyInitial changes behaviour: it makes IsValidFile compare FILE_Name with
        /// pdfInfo.OriginalPath.FileName, while every other value, including the default, uses the
        /// current file name. RejectsByFilePropertiesOnly ignores this scope and always uses the
        /// name taken from the path it is given.
        /// </summary>
        Scopes _FILE_Name_ScopeC = Scopes.AlsoAfterRenaming;
        public Scopes FILE_Name_ScopeC
        {
            get { return _FILE_Name_ScopeC; }
            set { _FILE_Name_ScopeC = value; }
        }

        /// <summary>
        /// Same choice as FILE_Name_ScopeC, applied to FILE_NameDNC.
        /// </summary>
        Scopes _FILE_Name_ScopeDNC = Scopes.AlsoAfterRenaming;
        public Scopes FILE_Name_ScopeDNC
        {
            get { return _FILE_Name_ScopeDNC; }
            set { _FILE_Name_ScopeDNC = value; }
        }

        /// <summary>
        /// IsValidFile skips a date filter whose Operator is None and otherwise defers to
        /// DateFilter.GetIsValidDate with pdfInfo.DateCreated or pdfInfo.DateModified.
        /// </summary>
        DateFilter _FILE_DateCreated = new DateFilter();
        public DateFilter FILE_DateCreated
        {
            get { return _FILE_DateCreated; }
            set { _FILE_DateCreated = value; }
        }

        DateFilter _FILE_DateModified = new DateFilter();
        public DateFilter FILE_DateModified
        {
            get { return _FILE_DateModified; }
            set { _FILE_DateModified = value; }
        }

        /// <summary>
        /// Checked by IsValidFileSize, whose Between case excludes both bounds.
        /// </summary>
        FileSizeFilter _FILE_Size = new FileSizeFilter();
        public FileSizeFilter FILE_Size
        {
            get { return _FILE_Size; }
            set { _FILE_Size = value; }
        }

        /// <summary>
        /// Searched in the text returned by PDFDataProvider.TryGetDocumentText. Setting this,
        /// PDF_TextDNC or a character-count operator is what makes IsValidFile read the document
        /// text at all.
        /// </summary>
        string _PDF_Text = string.Empty;
        public string PDF_Text
        {
            get { return _PDF_Text; }
            set { _PDF_Text = value; }
        }

        string _PDF_TextDNC = string.Empty;
        public string PDF_TextDNC
        {
            get { return _PDF_TextDNC; }
            set { _PDF_TextDNC = value; }
        }

        /// <summary>
        /// Page range passed to TryGetDocumentText, so PDF_Text, PDF_TextDNC and the character
        /// count all see only the text this restriction lets through.
        /// </summary>
        PageRangeRestriction _PDF_TextRestriction = new PageRangeRestriction();
        public PageRangeRestriction PDF_TextRestriction
        {
            get { return _PDF_TextRestriction; }
            set { _PDF_TextRestriction = value; }
        }

        string _PDF_Author = string.Empty;
        public string PDF_Author
        {
            get { return _PDF_Author; }
            set { _PDF_Author = value; }
        }

        string _PDF_AuthorDNC = string.Empty;
        public string PDF_AuthorDNC
        {
            get { return _PDF_AuthorDNC; }
            set { _PDF_AuthorDNC = value; }
        }

        string _PDF_Title = string.Empty;
        public string PDF_Title
        {
            get { return _PDF_Title; }
            set { _PDF_Title = value; }
        }

        string _PDF_TitleDNC = string.Empty;
        public string PDF_TitleDNC
        {
            get { return _PDF_TitleDNC; }
            set { _PDF_TitleDNC = value; }
        }

        string _PDF_Subject = string.Empty;
        public string PDF_Subject
        {
            get { return _PDF_Subject; }
            set { _PDF_Subject = value; }
        }

        string _PDF_SubjectDNC = string.Empty;
        public string PDF_SubjectDNC
        {
            get { return _PDF_SubjectDNC; }
            set { _PDF_SubjectDNC = value; }
        }

        string _PDF_Keywords = string.Empty;
        public string PDF_Keywords
        {
            get { return _PDF_Keywords; }
            set { _PDF_Keywords = value; }
        }

        string _PDF_KeywordsDNC = string.Empty;
        public string PDF_KeywordsDNC
        {
            get { return _PDF_KeywordsDNC; }
            set { _PDF_KeywordsDNC = value; }
        }

        string _PDF_Creator = string.Empty;
        public string PDF_Creator
        {
            get { return _PDF_Creator; }
            set { _PDF_Creator = value; }
        }

        string _PDF_CreatorDNC = string.Empty;
        public string PDF_CreatorDNC
        {
            get { return _PDF_CreatorDNC; }
            set { _PDF_CreatorDNC = value; }
        }

        string _PDF_Producer = string.Empty;
        public string PDF_Producer
        {
            get { return _PDF_Producer; }
            set { _PDF_Producer = value; }
        }

        string _PDF_ProducerDNC = string.Empty;
        public string PDF_ProducerDNC
        {
            get { return _PDF_ProducerDNC; }
            set { _PDF_ProducerDNC = value; }
        }

        string _PDF_AttachmentName = string.Empty;
        public string PDF_AttachmentName
        {
            get { return _PDF_AttachmentName; }
            set { _PDF_AttachmentName = value; }
        }

        string _PDF_AttachmentNameDNC = string.Empty;
        public string PDF_AttachmentNameDNC
        {
            get { return _PDF_AttachmentNameDNC; }
            set { _PDF_AttachmentNameDNC = value; }
        }

        /// <summary>
        /// Compared with the number of entries in pdfInfo.Metadata.AttachmentNames.
        /// </summary>
        NumberFilter _PDF_AttachmentCount = new NumberFilter();
        public NumberFilter PDF_AttachmentCount
        {
            get { return _PDF_AttachmentCount; }
            set { _PDF_AttachmentCount = value; }
        }
        
        NumberFilter _PDF_PageCount = new NumberFilter();
        public NumberFilter PDF_PageCount
        {
            get { return _PDF_PageCount; }
            set { _PDF_PageCount = value; }
        }
        
        /// <summary>
        /// Compared with the length of the extracted, possibly page-restricted text; a null text
        /// counts as 0 characters.
        /// </summary>
        NumberFilter _PDF_CharacterCount = new NumberFilter();
        public NumberFilter PDF_CharacterCount
        {
            get { return _PDF_CharacterCount; }
            set { _PDF_CharacterCount = value; }
        }

        /// <summary>
        /// Tests the parity of the total page count, not of a particular page: a 7-page document
        /// passes Odd and fails Even.
        /// </summary>
        _Filter.PageNumberOddEvenFilter _PDF_PageNumberOddEven = new _Filter.PageNumberOddEvenFilter();
        public _Filter.PageNumberOddEvenFilter PDF_PageNumberOddEven
        {
            get { return _PDF_PageNumberOddEven; }
            set { _PDF_PageNumberOddEven = value; }
        }

        DateFilter _PDF_DateCreated = new DateFilter();
        public DateFilter PDF_DateCreated
        {
            get { return _PDF_DateCreated; }
            set { _PDF_DateCreated = value; }
        }

        DateFilter _PDF_DateModified = new DateFilter();
        public DateFilter PDF_DateModified
        {
            get { return _PDF_DateModified; }
            set { _PDF_DateModified = value; }
        }

        /// <summary>
        /// Operator selects whether barcodes must be present or absent. BarcodeValue and
        /// BarcodeValueDNC are applied only in the MustContainBarcode case, and PageRestriction
        /// removes barcodes found on excluded pages before the presence checks.
        /// </summary>
        BarcodeFilter _PDF_Barcode = new BarcodeFilter();
        public BarcodeFilter PDF_Barcode
        {
            get { return _PDF_Barcode; }
            set { _PDF_Barcode = value; }
        }

        /// <summary>
        /// Checked last in IsValidFile and only when GetIsActive is true, because it needs an
        /// extraction context and runs extraction rules.
        /// </summary>
        ExtractionResultFilter _PDF_ExtractionResult = new ExtractionResultFilter();
        public ExtractionResultFilter PDF_ExtractionResult
        {
            get { return _PDF_ExtractionResult; }
            set { _PDF_ExtractionResult = value; }
        }

        /// <summary>
        /// When false, IsValidProperty trims the filter text and each split piece before comparing;
        /// this switch applies to the path and file-name criteria.
        /// </summary>
        bool _FILE_EvaluateLeadingAndTrailingSpaces;
        public bool FILE_EvaluateLeadingAndTrailingSpaces
        {
            get
            {
                return _FILE_EvaluateLeadingAndTrailingSpaces;
            }
            set
            {
                _FILE_EvaluateLeadingAndTrailingSpaces = value;
            }
        }

        /// <summary>
        /// Same trimming switch for the metadata, text, attachment, barcode value and extraction
        /// value criteria.
        /// </summary>
        bool _PDF_EvaluateLeadingAndTrailingSpaces;
        public bool PDF_EvaluateLeadingAndTrailingSpaces
        {
            get
            {
                return _PDF_EvaluateLeadingAndTrailingSpaces;
            }
            set
            {
                _PDF_EvaluateLeadingAndTrailingSpaces = value;
            }
        }

        #region Validity for files

        /// <summary>
        /// One entry per check that IsValidFile can fail. Failed entries are appended to
        /// invalidCriteria in evaluation order rather than enum order, and GetCriterionDescription
        /// maps each one to a display label.
        /// </summary>
        public enum Criteria
        {
            FilePath = 0,
            FilePathDNC,
            FileName,
            FileNameDNC,
            PDFText,
            PDFTextDNC,
            PDFAuthor,
            PDFAuthorDNC,
            PDFTitle,
            PDFTitleDNC,
            PDFSubject,
            PDFSubjectDNC,
            PDFKeywords,
            PDFKeywordsDNC,
            PDFCreator,
            PDFCreatorDNC,
            PDFProducer,
            PDFProducerDNC,
            PDFAttachmentName,
            PDFAttachmentNameDNC,
            DateFileCreated,
            DateFileModified,
            DatePDFCreated,
            DatePDFModified,
            FileSize,
            PageCount,
            PageNumberOddEven,
            AttachmentCount,
            CharacterCount,
            BarcodeCount,
            BarcodeValue,
            BarcodeValueDNC,
            ExtractionResult
        }

        public enum Scopes
        {
            OnlyInitial = 0,
            AlsoAfterRenaming,
            // The main program's editors and menus list these names.
            FileName, FileContent
        }

        /// <summary>
        /// Indicates whether a file is valid; i.e. matches the filter criteria.
        /// </summary>
        /// <param name="pdfInfo">File for which to determine validity</param>
        /// <param name="errorMsg">Error message that indicates why the validity could not be determined</param>
        /// <param name="invalidCriteria">Criteria of which the file is invalid</param>
        public bool IsValidFile(PDFInfo pdfInfo, out string errorMsg, out List<Criteria> invalidCriteria)
        {
            // Delegates with no extraction context, so OCR is skipped and an extraction-result
            // filter with active items fails with the FilterExtraktionOhneKontext message.
            return IsValidFile(pdfInfo, null, out errorMsg, out invalidCriteria);
        }

        /// <summary>
        /// Returns true only when every configured criterion passes. On false, invalidCriteria
        /// names the failed checks, and errorMsg is set when the data itself could not be obtained.
        /// Any exception inside, including one caused by a null pdfInfo, is logged and turned into
        /// a Fehler-prefixed errorMsg with a false result.
        /// </summary>
        public bool IsValidFile(PDFInfo pdfInfo, ExtractionFilterContext extractionContext, out string errorMsg, out List<Criteria> invalidCriteria)
        {
            errorMsg = string.Empty;
            invalidCriteria = new List<Criteria>();

            var searchableReadPath = pdfInfo?.CurrentPath?.GetFullPath();

            try
            {
                // File-system criteria come first because they need no document access; a mismatch
                // here returns before text, barcode and extraction data are read.
                var isValidFilePath = IsValidProperty(FILE_Path, pdfInfo.CurrentPath.FolderPath, ComparisonOperators.Contains, FILE_EvaluateLeadingAndTrailingSpaces);
                var isValidFileName = IsValidProperty(FILE_Name, (FILE_Name_ScopeC == Scopes.OnlyInitial ? pdfInfo.OriginalPath.FileName : pdfInfo.CurrentPath.FileName), ComparisonOperators.Contains, FILE_EvaluateLeadingAndTrailingSpaces);
                var isValidFilePathDNC = IsValidProperty(FILE_PathDNC, pdfInfo.CurrentPath.FolderPath, ComparisonOperators.DoesNotContain, FILE_EvaluateLeadingAndTrailingSpaces);
                var isValidFileNameDNC = IsValidProperty(FILE_NameDNC, (FILE_Name_ScopeDNC == Scopes.OnlyInitial ? pdfInfo.OriginalPath.FileName : pdfInfo.CurrentPath.FileName), ComparisonOperators.DoesNotContain, FILE_EvaluateLeadingAndTrailingSpaces);
                // A None operator short-circuits, so GetIsValidDate is not called; the same guard
                // pattern protects every date, size and number filter below.
                var isValidDateCreated = FILE_DateCreated.Operator == DateFilter.ComparisonOperators.None || FILE_DateCreated.GetIsValidDate(pdfInfo.DateCreated);
                var isValidDateModified = FILE_DateModified.Operator == DateFilter.ComparisonOperators.None || FILE_DateModified.GetIsValidDate(pdfInfo.DateModified);
                var isValidFileSize = FILE_Size.Operator == FileSizeFilter.ComparisonOperators.None || IsValidFileSize(pdfInfo.FileSize);

                AddInvalidCriterionIfNecessary(isValidFilePath, Criteria.FilePath, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidFilePathDNC, Criteria.FilePathDNC, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidFileName, Criteria.FileName, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidFileNameDNC, Criteria.FileNameDNC, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidDateCreated, Criteria.DateFileCreated, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidDateModified, Criteria.DateFileModified, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidFileSize, Criteria.FileSize, invalidCriteria);
                // Early exit: invalidCriteria then holds only file criteria, and errorMsg stays
                // empty.
                if (invalidCriteria.Any()) return false;

                // Metadata fields can be null. IsValidProperty returns false for a null value
                // unless the filter text is empty, so a document without an author fails a
                // non-empty author filter.
                var isValidAuthor = IsValidProperty(PDF_Author, pdfInfo.Metadata.Author, ComparisonOperators.Contains, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidTitle = IsValidProperty(PDF_Title, pdfInfo.Metadata.Title, ComparisonOperators.Contains, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidSubject = IsValidProperty(PDF_Subject, pdfInfo.Metadata.Subject, ComparisonOperators.Contains, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidKeywords = IsValidProperty(PDF_Keywords, pdfInfo.Metadata.Keywords, ComparisonOperators.Contains, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidCreator = IsValidProperty(PDF_Creator, pdfInfo.Metadata.Creator, ComparisonOperators.Contains, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidProducer = IsValidProperty(PDF_Producer, pdfInfo.Metadata.Producer, ComparisonOperators.Contains, PDF_EvaluateLeadingAndTrailingSpaces);
                // Any versus All: a non-empty name filter needs one matching attachment, so a
                // document without attachments fails it. The DNC filter needs every name to lack
                // the text, which holds vacuously when there are no attachments.
                var isValidAttachmentName = string.IsNullOrEmpty(PDF_AttachmentName) || pdfInfo.Metadata.AttachmentNames.Any(x => IsValidProperty(PDF_AttachmentName, x, ComparisonOperators.Contains, PDF_EvaluateLeadingAndTrailingSpaces));

                var isValidAuthorDNC = IsValidProperty(PDF_AuthorDNC, pdfInfo.Metadata.Author, ComparisonOperators.DoesNotContain, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidTitleDNC = IsValidProperty(PDF_TitleDNC, pdfInfo.Metadata.Title, ComparisonOperators.DoesNotContain, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidSubjectDNC = IsValidProperty(PDF_SubjectDNC, pdfInfo.Metadata.Subject, ComparisonOperators.DoesNotContain, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidKeywordsDNC = IsValidProperty(PDF_KeywordsDNC, pdfInfo.Metadata.Keywords, ComparisonOperators.DoesNotContain, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidCreatorDNC = IsValidProperty(PDF_CreatorDNC, pdfInfo.Metadata.Creator, ComparisonOperators.DoesNotContain, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidProducerDNC = IsValidProperty(PDF_ProducerDNC, pdfInfo.Metadata.Producer, ComparisonOperators.DoesNotContain, PDF_EvaluateLeadingAndTrailingSpaces);
                var isValidAttachmentNameDNC = string.IsNullOrEmpty(PDF_AttachmentNameDNC) || pdfInfo.Metadata.AttachmentNames.All(x => IsValidProperty(PDF_AttachmentNameDNC, x, ComparisonOperators.DoesNotContain, PDF_EvaluateLeadingAndTrailingSpaces));

                var isValidCreationDate = PDF_DateCreated.Operator == DateFilter.ComparisonOperators.None || PDF_DateCreated.GetIsValidDate(pdfInfo.Metadata.CreationDate);
                var isValidModificationDate = PDF_DateModified.Operator == DateFilter.ComparisonOperators.None || PDF_DateModified.GetIsValidDate(pdfInfo.Metadata.ModificationDate);
                var isValidPageCount = PDF_PageCount.Operator == NumberFilter.ComparisonOperators.None || IsValidNumberFilter(PDF_PageCount, pdfInfo.Metadata.PageCount);
                // The parity filter is fed the page count, just as PDF_PageCount is.
                var isValidPageNumberOddEven = PDF_PageNumberOddEven.Operator == _Filter.PageNumberOddEvenFilter.ComparisonOperators.None || IsValidPageNumberOddEvenFilter(PDF_PageNumberOddEven, pdfInfo.Metadata.PageCount);
                var isValidAttachmentCount = PDF_AttachmentCount.Operator == NumberFilter.ComparisonOperators.None || IsValidNumberFilter(PDF_AttachmentCount, pdfInfo.Metadata.AttachmentNames.Count);
                // Starts true only when no character-count filter is set; otherwise it is decided
                // after the text is read.
                var isValidCharCount = PDF_CharacterCount.Operator == NumberFilter.ComparisonOperators.None;
                // Initial values are true when no filter text is configured, so they pass
                // untouched if the text block below is skipped.
                var evaluateDataContainingPdfText = string.IsNullOrEmpty(PDF_Text);
                var evaluateDataNotContainingPdfText = string.IsNullOrEmpty(PDF_TextDNC);

                // Document text is read only when one of the three text-based criteria is set, the
                // same condition that GetUsesTextData reports.
                if (PDF_CharacterCount.Operator != NumberFilter.ComparisonOperators.None || !string.IsNullOrEmpty(PDF_Text) || !string.IsNullOrEmpty(PDF_TextDNC))
                {
                    var textReadPath = pdfInfo.CurrentPath.GetFullPath();

                    // With active OCR support and an available TempOCRProvider, the text is read
                    // from the path the provider returns instead of the original file. If OCR
                    // support is active but no provider exists, the original path is used.
                    var ocrSupport = extractionContext?.Profile?.OcrSupport;
                    if (ocrSupport != null && ocrSupport.Active)
                    {
                        var tempOCRProvider = extractionContext.DataExtractionManager?.TempOCRProvider;
                        // An OCR failure returns false with errorMsg set and no criterion added,
                        // so callers see an error rather than a mismatch.
                        if (tempOCRProvider != null && !tempOCRProvider.TryGetSearchableReadPath(textReadPath, ocrSupport, out textReadPath, out var ocrError))
                        {
                            errorMsg = ocrError;
                            return false;
                        }
                    }

                    if (PDFDataProvider.Instance.TryGetDocumentText(textReadPath, PDF_TextRestriction, out var pdfText, out var pdfTextError))
                    {
                        // Example: 1,234 characters of restricted text checked against a Between
                        // 1000 and 2000 filter gives isValidCharCount true.
                        isValidCharCount = IsValidNumberFilter(PDF_CharacterCount, (pdfText ?? string.Empty).Length);
                        evaluateDataContainingPdfText = IsValidProperty(PDF_Text, pdfText, ComparisonOperators.Contains, PDF_EvaluateLeadingAndTrailingSpaces);
                        evaluateDataNotContainingPdfText = IsValidProperty(PDF_TextDNC, pdfText, ComparisonOperators.DoesNotContain, PDF_EvaluateLeadingAndTrailingSpaces);
                    }
                    else
                    {
                        // After a failed read, all three text results become false, whichever of
                        // them is configured. With a non-empty error the method returns at once;
                        // otherwise the results are recorded below as invalid criteria.
                        isValidCharCount = evaluateDataNotContainingPdfText = evaluateDataContainingPdfText = false;
                        if (!string.IsNullOrEmpty(pdfTextError))
                        {
                            // If data could not be determined, 
                            // the following evaluations would possibly yield wrong results
                            // --> the file has to be considered invalid w.r.t. the filter
                            return false;
                        }
                    }
                }

                // Barcode evaluation runs even when metadata or text checks have already failed.
                // It overwrites errorMsg, and it throws on a read failure, which the catch block
                // below turns into an error result.
                EvaluateBarcodeData(pdfInfo, out errorMsg, out var isValidBarcodeCount, out var isValidBarcodeValue, out var isValidBarcodeValueDNC);
                             
                // All metadata, text and barcode results are recorded together, so one call
                // reports every failing criterion of this stage.
                AddInvalidCriterionIfNecessary(evaluateDataContainingPdfText, Criteria.PDFText, invalidCriteria);
                AddInvalidCriterionIfNecessary(evaluateDataNotContainingPdfText, Criteria.PDFTextDNC, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidAuthor, Criteria.PDFAuthor, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidAuthorDNC, Criteria.PDFAuthorDNC, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidTitle, Criteria.PDFTitle, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidTitleDNC, Criteria.PDFTitleDNC, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidSubject, Criteria.PDFSubject, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidSubjectDNC, Criteria.PDFSubjectDNC, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidKeywords, Criteria.PDFKeywords, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidKeywordsDNC, Criteria.PDFKeywordsDNC, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidCreator, Criteria.PDFCreator, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidCreatorDNC, Criteria.PDFCreatorDNC, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidProducer, Criteria.PDFProducer, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidProducerDNC, Criteria.PDFProducerDNC, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidAttachmentName, Criteria.PDFAttachmentName, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidAttachmentNameDNC, Criteria.PDFAttachmentNameDNC, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidCreationDate, Criteria.DatePDFCreated, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidModificationDate, Criteria.DatePDFModified, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidPageCount, Criteria.PageCount, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidPageNumberOddEven, Criteria.PageNumberOddEven, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidAttachmentCount, Criteria.AttachmentCount, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidCharCount, Criteria.CharacterCount, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidBarcodeCount, Criteria.BarcodeCount, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidBarcodeValue, Criteria.BarcodeValue, invalidCriteria);
                AddInvalidCriterionIfNecessary(isValidBarcodeValueDNC, Criteria.BarcodeValueDNC, invalidCriteria);
                if (invalidCriteria.Any()) return false;

                // Extraction rules run only after everything else has passed, which keeps the
                // costliest check for files that are otherwise valid; its errorMsg replaces any
                // earlier one.
                if (PDF_ExtractionResult.GetIsActive())
                {
                    var isValidExtractionResult = IsValidExtractionResult(pdfInfo, extractionContext, out errorMsg);
                    AddInvalidCriterionIfNecessary(isValidExtractionResult, Criteria.ExtractionResult, invalidCriteria);
                    if (invalidCriteria.Any()) return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from nested calls end here, for example barcode read failures or a
                // missing dynamic query list. The inner exception's message is used when there is
                // one.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                errorMsg = SharedGlobalStrings.Fehler + (ex.InnerException ?? ex).Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pre-check from a path and a size alone: true means the path, name or size criteria
        /// certainly reject the file. Dates and name scopes are not considered, and any exception
        /// yields false, so the file is left for the full IsValidFile check.
        /// </summary>
        public bool RejectsByFilePropertiesOnly(string fullPath, long fileSize)
        {
            try
            {
                // GetDirectoryName returns null for a root path; an empty string is used instead
                // so that IsValidProperty still gets a value to compare.
                var folderPath = Path.GetDirectoryName(fullPath) ?? string.Empty;
                var fileName = Path.GetFileName(fullPath);

                var isValidFilePath = IsValidProperty(FILE_Path, folderPath, ComparisonOperators.Contains, FILE_EvaluateLeadingAndTrailingSpaces);
                var isValidFileName = IsValidProperty(FILE_Name, fileName, ComparisonOperators.Contains, FILE_EvaluateLeadingAndTrailingSpaces);
                var isValidFilePathDNC = IsValidProperty(FILE_PathDNC, folderPath, ComparisonOperators.DoesNotContain, FILE_EvaluateLeadingAndTrailingSpaces);
                var isValidFileNameDNC = IsValidProperty(FILE_NameDNC, fileName, ComparisonOperators.DoesNotContain, FILE_EvaluateLeadingAndTrailingSpaces);
                var isValidFileSize = FILE_Size.Operator == FileSizeFilter.ComparisonOperators.None || IsValidFileSize(fileSize);

                return !(isValidFilePath && isValidFileName && isValidFilePathDNC && isValidFileNameDNC && isValidFileSize);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends the criterion only when its check failed; IsValidFile calls this once per
        /// criterion, so no criterion appears twice.
        /// </summary>
        internal static void AddInvalidCriterionIfNecessary(bool propertyValueIsValid, Criteria criterion, List<Criteria> invalidCriteria)
        {
            if (!propertyValueIsValid) invalidCriteria.Add(criterion);
        }

        /// <summary>
        /// All three results default to true, so an inactive barcode filter or an early return
        /// leaves them passing. Barcodes are read from the current file and optionally narrowed to
        /// the pages that PageRestriction accepts. They are then checked for presence or absence
        /// and, for MustContainBarcode, for their values.
        /// </summary>
        void EvaluateBarcodeData(PDFInfo pdfInfo, out string errorMsg, out bool isValidBarcodeCount, out bool isValidBarcodeValue, out bool isValidBarcodeValueDNC)
        {
            errorMsg = string.Empty;
            isValidBarcodeCount = true;
            isValidBarcodeValue = true;
            isValidBarcodeValueDNC = true;
            var readPath = pdfInfo.CurrentPath.GetFullPath();
            // The DataDetermination carries the filter's format and preprocessing, so both barcode
            // provider calls read with the same settings.
            var dataDetermination = new DataDetermination
            {
                Source = DataDetermination.Sources.Barcode,
                BarcodeFormat = PDF_Barcode.BarcodeFormat,
                BarcodePreprocessing = PDF_Barcode.BarcodePreprocessing
            };
            if (PDF_Barcode.Operator == BarcodeFilter.ComparisonOperators.None)
            {
                return;
            }

            // A read failure throws instead of returning, so IsValidFile's catch block reports it
            // as an error rather than as a failed criterion.
            if (!PDFBarcodeProvider.Instance.TryReadBarcodesFromFile(readPath, dataDetermination, out errorMsg))
            {
                throw new Exception(SharedGlobalStrings.FehlerBeimErmittelnDesBarcodes + '\n' + errorMsg);
            }

            var barcodes = PDFBarcodeProvider.Instance.GetBarcodesFromPdfDocument(readPath, dataDetermination.BarcodeFormat, dataDetermination);
            // MustContainBarcode with no barcodes at all fails before the page restriction is
            // applied, since removing barcodes cannot add any.
            if (PDF_Barcode.Operator == BarcodeFilter.ComparisonOperators.MustContainBarcode && !barcodes.Any())
            {
                isValidBarcodeCount = false;
                return;
            }

            // GetIsValidPage receives the page count, the page index and the page's text for each
            // page. Barcodes on rejected pages are removed using 1-based page numbers, so
            // pageIndex 0 clears the barcodes with PageNumber 1.
            if (PDF_Barcode.PageRestriction.GetHasRestriction)
            {
                // The using declaration disposes the document when this block ends. errorMsg
                // receives GetDocument's message, and a null document skips the restriction, so
                // all barcodes stay.
                using var document = PDFDataProvider.Instance.GetDocument(readPath, out errorMsg);
                if (document is not null)
                {
                    try
                    {
                        for (int pageIndex = 0; pageIndex < document.Pages.Count; pageIndex++)
                        {
                            var pageText = PDFDataProvider.GetPageTextAndDisposePage(document, pageIndex);
                            if (!PDFDataProvider.GetIsValidPage(document.Pages.Count, pageIndex, pageText, PDF_Barcode.PageRestriction))
                            {
                                barcodes.RemoveAll(x => x.PageNumber == (pageIndex + 1));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A page-reading failure returns with all three results still true; only
                        // errorMsg carries the problem.
                        errorMsg = (ex.InnerException ?? ex).Message;
                        return;
                    }
                }
            }

            // Absence is judged after the page restriction, so barcodes that appear only on
            // excluded pages do not count.
            if (PDF_Barcode.Operator == BarcodeFilter.ComparisonOperators.MustNotContainBarcode)
            {
                isValidBarcodeCount = !barcodes.Any();
                return;
            }

            if (PDF_Barcode.Operator == BarcodeFilter.ComparisonOperators.MustContainBarcode)
            {
                isValidBarcodeCount = barcodes.Any();
                if (isValidBarcodeCount)
                {
                    // Value filters are checked only for MustContainBarcode. The DNC check passes
                    // only if all barcodes lack the text.
                    isValidBarcodeValue = barcodes.Any(x => IsValidProperty(PDF_Barcode.BarcodeValue, x.Text, ComparisonOperators.Contains, PDF_EvaluateLeadingAndTrailingSpaces));
                    isValidBarcodeValueDNC = barcodes.All(x => IsValidProperty(PDF_Barcode.BarcodeValueDNC, x.Text, ComparisonOperators.DoesNotContain, PDF_EvaluateLeadingAndTrailingSpaces));
                }
            }
        }

        /// <summary>
        /// Used only for counting: barcode value texts count as filters only while a barcode
        /// operator is set.
        /// </summary>
        private string ExcludeBarcodeValueFilterIfNoBarcodeExists(string propertyValue)
        {
            return PDF_Barcode.Operator == BarcodeFilter.ComparisonOperators.None
                ? string.Empty
                : propertyValue;
        }

        /// <summary>
        /// Runs extraction for the rules of the active filter items in one
        /// TryGetFilterExtractionResults call and requires every item to pass; the first failing
        /// item ends the check. Returns true when no item is active. Returns false with errorMsg
        /// when there is no profile, when extraction fails or when an item's rule id is not in the
        /// profile.
        /// </summary>
        bool IsValidExtractionResult(PDFInfo pdfInfo, ExtractionFilterContext extractionContext, out string errorMsg)
        {
            errorMsg = string.Empty;
            var activeFilterItems = PDF_ExtractionResult.Items.Where(x => x.GetIsActive()).ToList();
            if (!activeFilterItems.Any())
            {
                return true;
            }

            if (extractionContext?.Profile == null)
            {
                errorMsg = SharedGlobalStrings.FilterExtraktionOhneKontext;
                return false;
            }

            // When the context has no manager, a new DataExtractionManager is created for this
            // call.
            if (!(extractionContext.DataExtractionManager ?? new _Service.DataExtractionManager()).TryGetFilterExtractionResults(
                extractionContext.Profile,
                pdfInfo,
                activeFilterItems.Select(x => x.RuleId),
                out var extractionResults,
                out errorMsg))
            {
                return false;
            }

            var allRules = extractionContext.Profile.ExtractionRules.Items;
            foreach (var filterItem in activeFilterItems)
            {
                // Rules are looked up by General.Id here, while the per-item check pairs results
                // with rules by General.Name.
                var rule = allRules.FirstOrDefault(x => x.General.Id == filterItem.RuleId);

                if (rule == null)
                {
                    errorMsg = string.Format(SharedGlobalStrings.FilterRegelNichtGefunden, filterItem.RuleId);
                    return false;
                }

                if (!IsValidExtractionResult(filterItem, rule, extractionResults))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Decides one filter item against the extraction results. A result counts as successful
        /// when it exists, has no error message and its Verification is None. A MustFail item
        /// passes exactly when the result is not successful. Every other item needs success and
        /// then every configured comparison: value contains, value does not contain, date and
        /// number.
        /// </summary>
        private bool IsValidExtractionResult(
            ExtractionResultFilterItem filterItem,
            DataExtractionRule rule,
            List<DataExtractionResult> extractionResults)
        {
            // The result is matched by rule name; when no result carries this name, isSuccessful
            // is false.
            var extractionResult = extractionResults.FirstOrDefault(x => x.Rule.General.Name == rule.General.Name);

            var isSuccessful = extractionResult != null
                && string.IsNullOrEmpty(extractionResult.ErrorMessage)
                && extractionResult.Verification == Verifier.Verifications.None;

            if (filterItem.RequiredState == ExtractionResultFilterItem.ExtractionStates.MustFail)
            {
                return !isSuccessful;
            }

            if (!isSuccessful)
            {
                return false;
            }

            if (!filterItem.GetHasValueComparison())
            {
                return true;
            }

            var value = extractionResult.Value;
            // A null Value fails a non-empty ValueC and also a non-empty ValueDNC, because
            // IsValidProperty returns false for null values whatever the operator.
            if (!IsValidProperty(filterItem.ValueC, value, ComparisonOperators.Contains, PDF_EvaluateLeadingAndTrailingSpaces))
            {
                return false;
            }

            if (!IsValidProperty(filterItem.ValueDNC, value, ComparisonOperators.DoesNotContain, PDF_EvaluateLeadingAndTrailingSpaces))
            {
                return false;
            }

            if (filterItem.DateFilter.Operator != DateFilter.ComparisonOperators.None)
            {
                // A value that cannot be read as a date fails the date filter instead of skipping
                // it.
                if (!extractionResult.TryGetDate(out var date) || !filterItem.DateFilter.GetIsValidDate(date))
                {
                    return false;
                }
            }

            if (filterItem.NumberFilter.Operator != NumberFilter.ComparisonOperators.None)
            {
                // The number comes from a Verifier built for the result's rule and value; a value
                // it cannot turn into a number fails the filter.
                var verifier = new Verifier(extractionResult.Rule, value, false);
                if (!verifier.TryGetNumber(out var number) || !IsValidNumberFilter(filterItem.NumberFilter, number))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Pre-check that evaluates only the extraction filter items whose rule group reads file
        /// properties alone. Returns true only when such an item certainly fails. A missing
        /// profile, path, rule list or result, and any exception, return false, which leaves the
        /// decision to IsValidFile.
        /// </summary>
        public bool RejectsByFilePropertyExtraction(Profile profile, string fullPath)
        {
            try
            {
                var activeFilterItems = PDF_ExtractionResult.Items.Where(x => x.GetIsActive()).ToList();
                var allRules = profile?.ExtractionRules?.Items;
                if (!activeFilterItems.Any() || allRules == null || string.IsNullOrEmpty(fullPath))
                {
                    return false;
                }

                var extractableFilterItems = new List<(ExtractionResultFilterItem Item, DataExtractionRule Rule)>();
                foreach (var filterItem in activeFilterItems)
                {
                    var rule = allRules.FirstOrDefault(x => x.General.Id == filterItem.RuleId);
                    // Items whose rule is missing or needs more than file properties are skipped,
                    // not treated as failures.
                    if (rule == null || !_Service.DataExtractionManager.GetGroupReadsFilePropertiesOnly(allRules, rule.General.Name))
                    {
                        continue;
                    }

                    extractableFilterItems.Add((filterItem, rule));
                }

                if (extractableFilterItems.Count == 0)
                {
                    return false;
                }

                if (!_Service.DataExtractionManager.TryGetFilePropertyExtractionResults(
                    profile,
                    fullPath,
                    extractableFilterItems.Select(x => x.Rule.General.Name),
                    out var extractionResults))
                {
                    return false;
                }

                foreach (var extractableFilterItem in extractableFilterItems)
                {
                    var filterItem = extractableFilterItem.Item;
                    var rule = extractableFilterItem.Rule;
                    if (!IsValidExtractionResult(filterItem, rule, extractionResults))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Decimal overload for numbers taken from extraction results; Value1 and Value2 are cast
        /// to decimal. Between includes both bounds: with bounds 10 and 20, both 10 and 20 pass and
        /// 20.01 fails.
        /// </summary>
        private static bool IsValidNumberFilter(NumberFilter numberFilter, decimal number)
        {
            switch (numberFilter.Operator)
            {
                case NumberFilter.ComparisonOperators.None:
                    return true;

                case NumberFilter.ComparisonOperators.LowerThan:
                    return number < (decimal)numberFilter.Value1;

                case NumberFilter.ComparisonOperators.GreaterThan:
                    return number > (decimal)numberFilter.Value1;

                case NumberFilter.ComparisonOperators.Between:
                    return number >= (decimal)numberFilter.Value1 && number <= (decimal)numberFilter.Value2;

                case NumberFilter.ComparisonOperators.Equals:
                    return number == (decimal)numberFilter.Value1;

                default: // Fail-safe to not accidentally skip a file if something unexpected is chosen as operator
                    return true;
            }
        }

        /// <summary>
        /// Int overload for page, attachment and character counts, with the same inclusive Between:
        /// bounds 3 and 5 accept 3, 4 and 5.
        /// </summary>
        bool IsValidNumberFilter(NumberFilter numberFilter, int number)
        {
            switch (numberFilter.Operator)
            {
                case NumberFilter.ComparisonOperators.None:
                    return true;

                case NumberFilter.ComparisonOperators.LowerThan:
                    return number < numberFilter.Value1;

                case NumberFilter.ComparisonOperators.GreaterThan:
                    return number > numberFilter.Value1;

                case NumberFilter.ComparisonOperators.Between:
                    return number >= numberFilter.Value1 && number <= numberFilter.Value2;

                case NumberFilter.ComparisonOperators.Equals:
                    return number == numberFilter.Value1;

                default: // Fail-safe to not accidentally skip a file if something unexpected is chosen as operator
                    return true;
            }
        }

        bool IsValidPageNumberOddEvenFilter(_Filter.PageNumberOddEvenFilter pageNumberOddEvenFilter, int number)
        {
            switch (pageNumberOddEvenFilter.Operator)
            {
                case _Filter.PageNumberOddEvenFilter.ComparisonOperators.None:
                    return true;

                case _Filter.PageNumberOddEvenFilter.ComparisonOperators.Odd:
                    return number % 2 == 1;

                case _Filter.PageNumberOddEvenFilter.ComparisonOperators.Even:
                    return number % 2 == 0;

                default: // Fail-safe to not accidentally skip a file if something unexpected is chosen as operator
                    return true;
            }
        }

        /// <summary>
        /// Sizes are compared in bytes after the filter values are converted with
        /// GetFileSizeInBytes. Unlike the number filters, Between here excludes both bounds, and
        /// any operator not listed reaches the default and passes.
        /// </summary>
        bool IsValidFileSize(long fileSize)
        {
            switch (FILE_Size.Operator)
            {
                case FileSizeFilter.ComparisonOperators.None:
                    return true;

                case FileSizeFilter.ComparisonOperators.LowerThan:
                    return fileSize < FILE_Size.Value1.GetFileSizeInBytes();

                case FileSizeFilter.ComparisonOperators.GreaterThan:
                    return fileSize > FILE_Size.Value1.GetFileSizeInBytes();

                case FileSizeFilter.ComparisonOperators.Between:
                    return fileSize > FILE_Size.Value1.GetFileSizeInBytes() && fileSize < FILE_Size.Value2.GetFileSizeInBytes();

                default: // Fail-safe to not accidentally skip a file if something unexpected is chosen as operator
                    return true;
            }
        }
        #endregion

        #region Validity for properties

        /// <summary>
        /// IsValidFile uses only Contains and DoesNotContain; IsValidPropertyImpl handles all six
        /// operators.
        /// </summary>
        public enum ComparisonOperators
        {
            Contains = 0,
            DoesNotContain,
            IsEqualTo,
            DoesNotEqual,
            StartsWith,
            EndsWith
        }

        /// <summary>
        /// Convenience overload with whole-word matching off; it discards the matched texts.
        /// </summary>
        public static bool IsValidProperty(string filterText, string propertyValue,
            ComparisonOperators comparisonOperator, bool evaluateLeadingAndTrailingSpaces = false)
        {
            var filterOptions = new FilterOptions
            {
                ComparisonOperator = comparisonOperator,
                EvaluateLeadingAndTrailingSpaces = evaluateLeadingAndTrailingSpaces,
                SearchWholeWord = false
            };

            return IsValidProperty(filterText, propertyValue, filterOptions, out _);
        }

        /// <summary>
        /// Evaluates filterText against propertyValue and collects the matched texts in matches. An
        /// empty filter text passes every value, even null; otherwise a null value always fails.
        /// The text is normalised by GetFilterTextWithProperAndOr and split on
        /// SharedGlobalStrings.Oder. Each piece must then pass IsValidPropertyImpl, which splits
        /// further on SharedGlobalStrings.Und. filterText must not be null, since Trim or Replace
        /// is called on it.
        /// </summary>
        public static bool IsValidProperty(string filterText, string propertyValue, FilterOptions filterOptions,  out List<string> matches)
        {
            matches = new List<string>();

            if (!filterOptions.EvaluateLeadingAndTrailingSpaces)
            {
                filterText = filterText.Trim();
            }

            if (filterText == string.Empty) // Nothing to compare against, so every value is valid
            {
                return true;
            }

            if (propertyValue == null)
            {
                return false;
            }

            var isValid = true;
            filterText = GetFilterTextWithProperAndOr(filterText);
            // RemoveEmptyEntries drops the empty pieces that doubled, leading or trailing
            // separators would otherwise produce.
            var filterTexts = filterText.Split(new string[] { SharedGlobalStrings.Oder }, StringSplitOptions.RemoveEmptyEntries).ToList();

            if (!filterOptions.EvaluateLeadingAndTrailingSpaces)
            {
                filterTexts = filterTexts.Select(x => x.Trim()).ToList();
            }

            // For DoesNotContain with several pieces, the positive Contains check runs over all
            // pieces and its result is negated: the value passes unless every piece is found.
            // Example: pieces A and B against the value "xxA" give Contains true for A and false
            // for B, so the result is true.
            if (filterOptions.ComparisonOperator == ComparisonOperators.DoesNotContain && filterTexts.Count > 1)
            {
                // If multiple filter texts are provided along with DoesNotContain, there is some ambiguity, e.g. the SearchWholeWord kicks in sometimes but not other times.
                var conditionsAreMet = true;
                var comparisonOptions = new FilterOptions
                {
                    ComparisonOperator = ComparisonOperators.Contains, // Yes, this is correct!
                    EvaluateLeadingAndTrailingSpaces = filterOptions.EvaluateLeadingAndTrailingSpaces,
                    SearchWholeWord = filterOptions.SearchWholeWord
                };

                foreach (var simpleFilterText in filterTexts)
                {
                    if (!IsValidPropertyImpl(simpleFilterText, propertyValue, comparisonOptions, matches))
                    {
                        conditionsAreMet = false;
                        break;
                    }
                }
                return !conditionsAreMet;
            }
            else if (filterOptions.ComparisonOperator == ComparisonOperators.DoesNotEqual && filterTexts.Count > 1)
            {
                // If multiple filter texts are provided along with DoesNotEqual, there is some ambiguity, e.g. the SearchWholeWord kicks in sometimes but not other times.
                var conditionsAreMet = true;
                // Negation works as for DoesNotContain: the value passes unless it equals every
                // piece under IsEqualTo, so two pieces that differ by more than case always let
                // the value pass.
                var comparisonOptions = new FilterOptions
                {
                    ComparisonOperator = ComparisonOperators.IsEqualTo, // Yes, this is correct!
                    EvaluateLeadingAndTrailingSpaces = filterOptions.EvaluateLeadingAndTrailingSpaces,
                    SearchWholeWord = filterOptions.SearchWholeWord
                };
                
                foreach (var simpleFilterText in filterTexts)
                {
                    if (!IsValidPropertyImpl(simpleFilterText, propertyValue, comparisonOptions, matches))
                    {
                        conditionsAreMet = false;
                        break;
                    }
                }
                return !conditionsAreMet;
            }

            // A single piece, or any operator other than the two negated ones: all pieces must
            // pass, and the first failure stops the loop.
            foreach (var simpleFilterText in filterTexts)
            {
                if (!IsValidPropertyImpl(simpleFilterText, propertyValue, filterOptions, matches))
                {
                    isValid = false;
                    break;
                }
            }

            return isValid;
        }

        /// <summary>
        /// A syntax check for placeholder markers, not a match: returns false when a regex,
        /// number-range or list marker is malformed. Text without any marker passes at once.
        /// Otherwise the text is split on both separators, and each piece, or each part of a mixed
        /// piece, is judged on its own.
        /// </summary>
        public static bool GetContainsValidPlaceHolders(string filterText, bool evaluateLeadingAndTrailingSpaces)
        {
            if (!filterText.Contains(BeginOfRegexMarker) &&
                !filterText.Contains(EndOfRegexMarker) &&
                !filterText.Contains(NumberRangeMarker) &&
                !filterText.Contains(EntryFromListMarker))
            {
                return true;
            }

            filterText = GetFilterTextWithProperAndOr(filterText);
            var filterTexts = filterText.Split(new string[] { SharedGlobalStrings.Oder, SharedGlobalStrings.Und }, StringSplitOptions.RemoveEmptyEntries).ToList();

            if (!evaluateLeadingAndTrailingSpaces)
            {
                filterTexts = filterTexts.Select(x => x.Trim()).ToList();
            }

            bool IsValidPlaceholderText(string text)
            {
                if (text.Contains(BeginOfRegexMarker) || text.Contains(EndOfRegexMarker))
                {
                    // A regex piece must start with the begin marker, end with the end marker and
                    // contain the begin marker exactly once. Removing all occurrences of the begin
                    // marker must shorten the text by exactly one marker length.
                    return text.StartsWith(BeginOfRegexMarker) && text.EndsWith(EndOfRegexMarker)
                        && text.Replace(BeginOfRegexMarker, string.Empty).Length == text.Length - BeginOfRegexMarker.Length;
                }

                // The checks run in this order, so a text holding regex markers is judged only by
                // the regex rule. Number ranges and list entries need their marker once at the
                // start and a closing Ⓐ at the end. The range digits are not validated here;
                // TryExtractIntervalBoundsFromString checks them when matching.
                if (text.Contains(NumberRangeMarker))
                {
                    return text.StartsWith(NumberRangeMarker) && text.EndsWith("Ⓐ")
                        && text.Replace(NumberRangeMarker, string.Empty).Length == text.Length - NumberRangeMarker.Length;
                }

                if (text.Contains(EntryFromListMarker))
                {
                    return text.StartsWith(EntryFromListMarker) && text.EndsWith("Ⓐ")
                        && text.Replace(EntryFromListMarker, string.Empty).Length == text.Length - EntryFromListMarker.Length;
                }

                return true;
            }

            foreach (var simpleFilterText in filterTexts)
            {
                // Mixed pieces are split into placeholder parts and literal parts. Literal parts
                // pass unless they carry a stray marker, so mostly the placeholder parts decide.
                var matches = GetPlaceholderMatches(simpleFilterText);
                if (matches == null)
                {
                    if (!IsValidPlaceholderText(simpleFilterText))
                    {
                        return false;
                    }
                    continue;
                }

                foreach (var match in matches)
                {
                    if (!IsValidPlaceholderText(match))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the parts of a filter piece that mixes placeholders with literal text. Returns
        /// null when the piece has no begin-regex, list or range marker, when it is a single
        /// placeholder, or when it yields fewer than two parts. Example: "INV-" followed by
        /// "ⒶNumberRange100-200Ⓐ" splits into those two parts.
        /// </summary>
        private static List<string> GetPlaceholderMatches(string filterText)
        {
            if (!filterText.Contains(EntryFromListMarker) &&
                !filterText.Contains(BeginOfRegexMarker) &&
                !filterText.Contains(NumberRangeMarker))
            {
                return null;
            }

            if (GetIsEntryFromList(filterText) || GetIsRegex(filterText) || GetIsNumberRange(filterText))
            {
                return null;
            }

            // The capturing group makes Regex.Split keep each placeholder in its result. The
            // markers contain only letters and Ⓐ, so they work unescaped, and the regex
            // alternative is lazy, ending at the first end marker.
            var regex = new Regex($"({EntryFromListMarker}[^Ⓐ]*Ⓐ|{BeginOfRegexMarker}.*?{EndOfRegexMarker}|{NumberRangeMarker}[^Ⓐ]*Ⓐ)");
            var parts = regex.Split(filterText).Where(x => !string.IsNullOrEmpty(x)).ToList();
            if (parts.Count <= 1)
            {
                return null;
            }

            return parts;
        }

        /// <summary>
        /// Sends a single filter part to the matcher for its placeholder kind, tried in this order.
        /// A null result means the part is plain text, and the caller falls back to a literal
        /// comparison.
        /// </summary>
        private static bool? GetPlaceholderResult(string simpleFilterText, string propertyValue, bool wholeWord, List<string> matches)
        {
            if (GetIsEntryFromList(simpleFilterText))
            {
                return IsValidEntryFromList(simpleFilterText, propertyValue, wholeWord, matches);
            }

            if (GetIsNumberRange(simpleFilterText))
            {
                // A malformed range such as one without digits yields false rather than falling
                // back to literal text.
                return TryExtractIntervalBoundsFromString(simpleFilterText, out var low, out var high)
                    && IsValidNumberRange(propertyValue, low, high, matches);
            }

            if (GetIsRegex(simpleFilterText))
            {
                return IsValidRegex(simpleFilterText, propertyValue, matches);
            }

            var placeholderMatches = GetPlaceholderMatches(simpleFilterText);
            if (placeholderMatches != null)
            {
                return IsValidPlaceholderCombination(placeholderMatches, propertyValue, wholeWord, matches);
            }

            return null;
        }

        /// <summary>
        /// Evaluates one Oder piece by splitting it on SharedGlobalStrings.Und and combining the
        /// parts according to the operator. For Contains, IsEqualTo, StartsWith and EndsWith, one
        /// passing part makes the piece valid. For DoesNotContain and DoesNotEqual, one hit makes
        /// it invalid. Plain comparisons ignore case under the current culture.
        /// </summary>
        private static bool IsValidPropertyImpl(string filterText, string propertyValue, FilterOptions filterOptions, List<string> matches)
        {
            var evaluateLeadingAndTrailingSpaces = filterOptions.EvaluateLeadingAndTrailingSpaces;
            var comparisonOperator = filterOptions.ComparisonOperator;
            var wholeWord = filterOptions.SearchWholeWord;

            var isValid = false;
            var filterTexts = filterText.Split(new string[] { SharedGlobalStrings.Und }, StringSplitOptions.RemoveEmptyEntries).ToList();

            if (!evaluateLeadingAndTrailingSpaces)
            {
                filterTexts = filterTexts.Select(x => x.Trim()).ToList();
            }

            if (comparisonOperator == ComparisonOperators.Contains) // Condition "Contains"
            {
                isValid = false;
                foreach (var simpleFilterText in filterTexts)
                {
                    // A placeholder part is decided by its own matcher; a false result moves on to
                    // the next part without trying a literal comparison.
                    var placeholderResult = GetPlaceholderResult(simpleFilterText, propertyValue, wholeWord, matches);
                    if (placeholderResult.HasValue)
                    {
                        if (!placeholderResult.Value)
                        {
                            continue;
                        }
                        isValid = true;
                        break;
                    }

                    // IndexOf finds a candidate, and the whole-word regex then rejects hits that
                    // are only part of a longer word. Example: filter "art" in "start art" passes
                    // because the \b pattern finds the standalone "art"; in "start" alone it
                    // fails.
                    if (propertyValue.IndexOf(simpleFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        if (wholeWord)
                        {
                            // The whole-word check ignores case, like the IndexOf before it.
                            var regex = new Regex($@"\b{Regex.Escape(simpleFilterText)}\b", RegexOptions.IgnoreCase);
                            if (!regex.Match(propertyValue).Success)
                            {
                                continue;
                            }
                        }

                        matches.Add(simpleFilterText);
                        isValid = true;
                        break;
                    }
                }                
            }
            else if (comparisonOperator == ComparisonOperators.DoesNotContain) // Condition "DoesNotContain"
            {
                // Starts valid and turns invalid at the first part found in the value, so every
                // part must be absent. A placeholder part counts as found when its matcher returns
                // true.
                isValid = true;
                foreach (var simpleFilterText in filterTexts)
                {
                    var placeholderResult = GetPlaceholderResult(simpleFilterText, propertyValue, wholeWord, matches);
                    if (placeholderResult.HasValue)
                    {
                        if (!placeholderResult.Value)
                        {
                            continue;
                        }
                        isValid = false;
                        break;
                    }

                    if (propertyValue.IndexOf(simpleFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        if (wholeWord)
                        {
                            var regex = new Regex($@"\b{Regex.Escape(simpleFilterText)}\b", RegexOptions.IgnoreCase);
                            if (!regex.Match(propertyValue).Success)
                            {
                                continue;
                            }
                        }

                        isValid = false;
                        break;
                    }
                }                
            }
            else if (comparisonOperator == ComparisonOperators.IsEqualTo) // Condition "IsEqualTo"
            {
                isValid = false;
                foreach (var simpleFilterText in filterTexts)
                {
                    // Placeholder matchers search anywhere in the value, so for IsEqualTo,
                    // StartsWith and EndsWith a placeholder is not tied to the whole value or to
                    // its ends.
                    var placeholderResult = GetPlaceholderResult(simpleFilterText, propertyValue, wholeWord, matches);
                    if (placeholderResult.HasValue)
                    {
                        if (!placeholderResult.Value)
                        {
                            continue;
                        }
                        isValid = true;
                        break;
                    }

                    // IsEqualTo and DoesNotEqual do not use SearchWholeWord.
                    if (propertyValue.Equals(simpleFilterText, StringComparison.CurrentCultureIgnoreCase))
                    {
                        matches.Add(simpleFilterText);
                        isValid = true;
                        break;
                    }
                }               
            }
            else if (comparisonOperator == ComparisonOperators.DoesNotEqual) // Condition "DoesNotEqual"
            {
                isValid = true;
                foreach (var simpleFilterText in filterTexts)
                {
                    var placeholderResult = GetPlaceholderResult(simpleFilterText, propertyValue, wholeWord, matches);
                    if (placeholderResult.HasValue)
                    {
                        if (!placeholderResult.Value)
                        {
                            continue;
                        }
                        isValid = false;
                        break;
                    }

                    if (propertyValue.Equals(simpleFilterText, StringComparison.CurrentCultureIgnoreCase))
                    {
                        isValid = false;
                        break;
                    }
                }               
            }
            else if (comparisonOperator == ComparisonOperators.StartsWith) // Condition "StartsWith"
            {
                isValid = false;
                foreach (var simpleFilterText in filterTexts)
                {
                    var placeholderResult = GetPlaceholderResult(simpleFilterText, propertyValue, wholeWord, matches);
                    if (placeholderResult.HasValue)
                    {
                        if (!placeholderResult.Value)
                        {
                            continue;
                        }
                        isValid = true;
                        break;
                    }

                    // The whole-word regex searches the entire value, so a StartsWith hit is kept
                    // if the filter text also appears as a whole word anywhere. Example: "Rep" in
                    // "Report Rep" passes through the trailing "Rep".
                    if (propertyValue.StartsWith(simpleFilterText, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (wholeWord)
                        {
                            var regex = new Regex($@"\b{Regex.Escape(simpleFilterText)}\b", RegexOptions.IgnoreCase);
                            if (!regex.Match(propertyValue).Success)
                            {
                                continue;
                            }
                        }

                        matches.Add(simpleFilterText);
                        isValid = true;
                        break;
                    }
                }                
            }
            else if (comparisonOperator == ComparisonOperators.EndsWith) // Condition "EndsWith"
            {
                isValid = false;
                foreach (var simpleFilterText in filterTexts)
                {
                    var placeholderResult = GetPlaceholderResult(simpleFilterText, propertyValue, wholeWord, matches);
                    if (placeholderResult.HasValue)
                    {
                        if (!placeholderResult.Value)
                        {
                            continue;
                        }
                        isValid = true;
                        break;
                    }

                    if (propertyValue.EndsWith(simpleFilterText, StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (wholeWord)
                        {
                            var regex = new Regex($@"\b{Regex.Escape(simpleFilterText)}\b", RegexOptions.IgnoreCase);
                            if (!regex.Match(propertyValue).Success)
                            {
                                continue;
                            }
                        }

                        matches.Add(simpleFilterText);
                        isValid = true;
                        break;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Removes every begin and end marker and compiles the rest as a regex without options, so
        /// matching is case-sensitive, unlike plain-text comparison. The value of the first match
        /// is recorded. An invalid pattern throws inside the try and counts as no match, so under
        /// DoesNotContain that part is treated as absent.
        /// </summary>
        private static bool IsValidRegex(string filterText, string propertyValue, List<string> matches)
        {
            try
            {
                var regexHandleReplacement = filterText;
                var regexHandle = BeginOfRegexMarker;
                regexHandleReplacement = regexHandleReplacement.Replace(regexHandle, string.Empty);
                regexHandle = EndOfRegexMarker;
                regexHandleReplacement = regexHandleReplacement.Replace(regexHandle, string.Empty);
                var match = new Regex(regexHandleReplacement).Match(propertyValue);
                if (match.Success)
                {
                    matches.Add(match.Value);
                }
                return match.Success;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Splits the value into alternating runs of digits and non-digits and passes when any
        /// digit run lies in [low, high], compared as digit strings. Example: "Order 0123 of 45"
        /// with range 100-200 gives the runs "Order ", "0123", " of " and "45". After padding,
        /// "0123" lies between "0100" and "0200", so it matches and is recorded.
        /// </summary>
        private static bool IsValidNumberRange(string text, string low, string high, List<string> matches)
        {
            // The initial empty string counts as non-digit, so leading text extends it and a
            // leading digit starts a new run.
            var parts = new List<string> { string.Empty };
            foreach (var character in text)
            {
                if (char.IsDigit(character))
                {
                    if (GetIsCommonOperatorValue(parts.Last()))
                    {
                        parts[parts.Count - 1] = parts[parts.Count - 1] + character;
                    }
                    else
                    {
                        parts.Add(character.ToString());
                    }
                }
                else if (!GetIsCommonOperatorValue(parts.Last()))
                {
                    parts[parts.Count - 1] = parts[parts.Count - 1] + character;
                }
                else
                {
                    parts.Add(character.ToString());
                }
            }

            // Only the first digit run in range is recorded; a decimal such as 12.5 is seen as the
            // separate runs 12 and 5.
            foreach (var number in parts.Where(x => GetIsCommonOperatorValue(x)))
            {
                if (CompareDecimalStringValues(number, low) >= 0 && CompareDecimalStringValues(number, high) <= 0)
                {
                    matches.Add(number);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Takes the list name between the marker and the next Ⓐ and looks the list up by exact
        /// name in the global options. Passes if any entry, used as a filter text itself, is
        /// contained in the value. Entries are evaluated with Contains and with spaces kept, so an
        /// entry may carry its own separators or placeholders. A missing options instance, list
        /// collection or list throws.
        /// </summary>
        private static bool IsValidEntryFromList(string filterText, string propertyValue, bool wholeWord, List<string> matches)
        {
            var regexHandle = new Regex(EntryFromListMarker + "(.+?)Ⓐ");

            var match = regexHandle.Match(filterText);
            List<string> list;

            if (match.Success)
            {
                if (match.Groups.Count < 2)
                {
                    throw new Exception($"{SharedGlobalStrings.DieAngegebeneDynamischeAbfrageIstUngültig} - {filterText} - {SharedGlobalStrings.StarkerFehlerKontaktieren} How?");
                }

                var dynamicQueryListName = match.Groups[1].Value;

                if (_Options.Options.Instance is null) // This can occur due to multithreading if the Options file is deleted and a filter is evaluated immediately afterwards, before Options can be instantiated again
                {
                    throw new Exception($"{SharedGlobalStrings.OptionsNotInitialized} - {SharedGlobalStrings.StarkerFehlerKontaktieren} Edgecase. Sry.");
                }

                if (_Options.Options.Instance.DynamicQueryLists is null) // This precaution is also necessary in case the Options class is reinitialized due to deletion
                {
                    throw new Exception($"{SharedGlobalStrings.OptionsNotInitialized} - {SharedGlobalStrings.StarkerFehlerKontaktieren} Corner case. Meh.");
                }

                if (_Options.Options.Instance.DynamicQueryLists.Items is null)
                {
                    throw new Exception($"{SharedGlobalStrings.Fehler}: {SharedGlobalStrings.DieListeMitDenWertenIstLeer} - {SharedGlobalStrings.StarkerFehlerKontaktieren} What the hell...");
                }

                var dynamicQueryList = _Options.Options.Instance.DynamicQueryLists.Items.FirstOrDefault(x => x.Name == dynamicQueryListName);
                if (dynamicQueryList is null)
                {
                    throw new Exception(string.Format(SharedGlobalStrings.EineListeMitDemAngegebenenNamenExististiertNicht, dynamicQueryListName));
                }

                var evaluationOptions = new FilterOptions
                {
                    ComparisonOperator = ComparisonOperators.Contains, // This it intentional, because the other evalution options may conflict with the desired ones
                    EvaluateLeadingAndTrailingSpaces = true,
                    SearchWholeWord = wholeWord
                };

                list = ListReader.GetListEntriesWithSearchTermFieldOnly(dynamicQueryList);
                var isValid = list.Any(x => IsValidProperty(x, propertyValue, evaluationOptions, out _));

                if (isValid)
                {
                    var entryMatches = new List<string>();
                    // First re-runs the evaluation up to the first passing entry. entryMatches is
                    // overwritten on each call, so it ends up holding that entry's matches.
                    list.First(x => IsValidProperty(x, propertyValue, evaluationOptions, out entryMatches));
                    matches.AddRange(entryMatches);
                    return true;
                }
            }

            // Also reached when the marker pattern does not match or when no entry passes.
            return false;
        }

        /// <summary>
        /// Matches a piece that mixes literal text with placeholders. With a list part, each entry
        /// is substituted for that part, and the joined text is evaluated as a Contains filter
        /// until one passes. Without one, the parts are joined into a single regex: regex parts
        /// stay raw, a number range becomes (\d+) and literal text is escaped.
        /// </summary>
        private static bool IsValidPlaceholderCombination(List<string> parts, string propertyValue, bool wholeWord, List<string> matches)
        {
            var entryFromListPart = parts.FirstOrDefault(x => x.StartsWith(EntryFromListMarker));
            if (entryFromListPart != null)
            {
                var match = new Regex(EntryFromListMarker + "(.+?)Ⓐ").Match(entryFromListPart);
                if (!match.Success || match.Groups.Count < 2)
                {
                    return false;
                }

                var dynamicQueryListName = match.Groups[1].Value;

                if (_Options.Options.Instance is null)
                {
                    throw new Exception($"{SharedGlobalStrings.OptionsNotInitialized} - {SharedGlobalStrings.StarkerFehlerKontaktieren} Edgecase. Sry.");
                }

                if (_Options.Options.Instance.DynamicQueryLists?.Items is null)
                {
                    throw new Exception($"{SharedGlobalStrings.OptionsNotInitialized} - {SharedGlobalStrings.StarkerFehlerKontaktieren} Corner case. Meh.");
                }

                var dynamicQueryList = _Options.Options.Instance.DynamicQueryLists.Items.FirstOrDefault(x => x.Name == dynamicQueryListName);
                if (dynamicQueryList is null)
                {
                    throw new Exception(string.Format(SharedGlobalStrings.EineListeMitDemAngegebenenNamenExististiertNicht, dynamicQueryListName));
                }

                var list = ListReader.GetListEntriesWithSearchTermFieldOnly(dynamicQueryList);
                var evaluationOptions = new FilterOptions
                {
                    ComparisonOperator = ComparisonOperators.Contains,
                    EvaluateLeadingAndTrailingSpaces = true,
                    SearchWholeWord = wholeWord
                };

                foreach (var entry in list)
                {
                    // Every part equal to the list part is replaced by the entry. Other
                    // placeholder parts stay in the joined text, and the recursive IsValidProperty
                    // call interprets them.
                    var combinedFilterText = string.Join(string.Empty, parts.Select(x => x == entryFromListPart ? entry : x));
                    if (IsValidProperty(combinedFilterText, propertyValue, evaluationOptions, out var entryMatches))
                    {
                        matches.AddRange(entryMatches);
                        return true;
                    }
                }

                return false;
            }

            var patternParts = new List<string>();
            // Bounds of the number-range part; null means there is no range part, so no numeric
            // check follows the match.
            string low = null;
            string high = null;
            foreach (var part in parts)
            {
                if (part.StartsWith(BeginOfRegexMarker) && part.EndsWith(EndOfRegexMarker))
                {
                    patternParts.Add(part.Replace(BeginOfRegexMarker, string.Empty).Replace(EndOfRegexMarker, string.Empty));
                    continue;
                }

                if (part.StartsWith(NumberRangeMarker) && part.EndsWith("Ⓐ"))
                {
                    if (TryExtractIntervalBoundsFromString(part, out var partLow, out var partHigh))
                    {
                        low = partLow;
                        high = partHigh;
                        patternParts.Add(@"(\d+)");
                        continue;
                    }
                    return false;
                }

                patternParts.Add(Regex.Escape(part));
            }

            var pattern = string.Join(string.Empty, patternParts);
            try
            {
                // Example: the parts "INV-" and a 100-200 range give the pattern INV-(\d+).
                // "INV-150" matches with the group "150", which lies in range. "INV-0500" matches
                // but fails the bound check.
                var match = new Regex(pattern).Match(propertyValue);
                if (match.Success)
                {
                    if (low != null && match.Groups.Count > 1)
                    {
                        var number = match.Groups[1].Value;
                        if (CompareDecimalStringValues(number, low) < 0 || CompareDecimalStringValues(number, high) > 0)
                        {
                            return false;
                        }
                    }

                    matches.Add(match.Value);
                    return true;
                }
            }
            catch
            {
            }

            // Reached when nothing matches or when the combined pattern fails to compile.
            return false;
        }

        public static string GetFilterTextWithProperAndOr(string filterText)
        {
            // This takes "||", "|", "&&", "&" (in case the user enters them manually instead of using the gear button), and
            // leading/trailing spaces into account and returns a string with the separators used for splitting
            filterText = filterText.Replace("||", SharedGlobalStrings.Oder);
            // The double form is replaced first, so "||" yields one separator rather than two. Any
            // literal | or & in a filter text becomes a separator. One space on each side is
            // absorbed: "a  | b" leaves "a " before the separator.
            filterText = filterText.Replace("|", SharedGlobalStrings.Oder);
            filterText = filterText.Replace(" " + SharedGlobalStrings.Oder, SharedGlobalStrings.Oder);
            filterText = filterText.Replace(SharedGlobalStrings.Oder + " ", SharedGlobalStrings.Oder);

            filterText = filterText.Replace("&&", SharedGlobalStrings.Und);
            filterText = filterText.Replace("&", SharedGlobalStrings.Und);
            filterText = filterText.Replace(" " + SharedGlobalStrings.Und, SharedGlobalStrings.Und);
            filterText = filterText.Replace(SharedGlobalStrings.Und + " ", SharedGlobalStrings.Und);

            return filterText;
        }

        /// <summary>
        /// True when the text criterion is set; criteria without a text, such as dates or counts,
        /// always give false.
        /// </summary>
        public bool GetHasStringCriterion(Criteria stringCriterion)
        {
            return !string.IsNullOrEmpty(GetStringCriterion(stringCriterion));
        }

        /// <summary>
        /// Maps each text criterion to its filter string; every other criterion returns an empty
        /// string.
        /// </summary>
        public string GetStringCriterion(Criteria stringCriterion)
        {
            switch (stringCriterion)
            {
                case Criteria.FilePath:
                    return FILE_Path;
                case Criteria.FilePathDNC:
                    return FILE_PathDNC;
                case Criteria.FileName:
                    return FILE_Name;
                case Criteria.FileNameDNC:
                    return FILE_NameDNC;
                case Criteria.PDFText:
                    return PDF_Text;
                case Criteria.PDFTextDNC:
                    return PDF_TextDNC;
                case Criteria.PDFAuthor:
                    return PDF_Author;
                case Criteria.PDFAuthorDNC:
                    return PDF_AuthorDNC;
                case Criteria.PDFTitle:
                    return PDF_Title;
                case Criteria.PDFTitleDNC:
                    return PDF_TitleDNC;
                case Criteria.PDFSubject:
                    return PDF_Subject;
                case Criteria.PDFSubjectDNC:
                    return PDF_SubjectDNC;
                case Criteria.PDFKeywords:
                    return PDF_Keywords;
                case Criteria.PDFKeywordsDNC:
                    return PDF_KeywordsDNC;
                case Criteria.PDFCreator:
                    return PDF_Creator;
                case Criteria.PDFCreatorDNC:
                    return PDF_CreatorDNC;
                case Criteria.PDFProducer:
                    return PDF_Producer;
                case Criteria.PDFProducerDNC:
                    return PDF_ProducerDNC;
                case Criteria.PDFAttachmentName:
                    return PDF_AttachmentName;
                case Criteria.PDFAttachmentNameDNC:
                    return PDF_AttachmentNameDNC;
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region Content-related

        /// <summary>
        /// Joins the labels with SharedGlobalStrings.Komma, for example to display the
        /// invalidCriteria from IsValidFile.
        /// </summary>
        public static string GetCriteriaDescription(List<Criteria> criterias)
        {
            return string.Join(SharedGlobalStrings.Komma, criterias.Select(x => GetCriterionDescription(x)));
        }

        /// <summary>
        /// A text criterion reads as its label followed by the Enthält or EnthältNicht string. The
        /// other criteria use a single label, and an unmapped value gives an empty string.
        /// </summary>
        public static string GetCriterionDescription(Criteria criterion)
        {
            return
                criterion == Criteria.FilePath ? SharedGlobalStrings.Pfad + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.FilePathDNC ? SharedGlobalStrings.Pfad + ": " + SharedGlobalStrings.EnthältNicht
                    : criterion == Criteria.FileName ? SharedGlobalStrings.Dateiname + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.FileNameDNC ? SharedGlobalStrings.Dateiname + ": " + SharedGlobalStrings.EnthältNicht
                    : criterion == Criteria.PDFText ? SharedGlobalStrings.TextDesDokuments + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.PDFTextDNC ? SharedGlobalStrings.TextDesDokuments + ": " + SharedGlobalStrings.EnthältNicht
                    : criterion == Criteria.PDFAuthor ? SharedGlobalStrings.Verfasser + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.PDFAuthorDNC ? SharedGlobalStrings.Verfasser + ": " + SharedGlobalStrings.EnthältNicht
                    : criterion == Criteria.PDFTitle ? SharedGlobalStrings.Titel + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.PDFTitleDNC ? SharedGlobalStrings.Titel + ": " + SharedGlobalStrings.EnthältNicht
                    : criterion == Criteria.PDFSubject ? SharedGlobalStrings.Thema + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.PDFSubjectDNC ? SharedGlobalStrings.Thema + ": " + SharedGlobalStrings.EnthältNicht
                    : criterion == Criteria.PDFKeywords ? SharedGlobalStrings.Stichwörter + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.PDFKeywordsDNC ? SharedGlobalStrings.Stichwörter + ": " + SharedGlobalStrings.EnthältNicht
                    : criterion == Criteria.PDFCreator ? SharedGlobalStrings.ErstelltMit + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.PDFCreatorDNC ? SharedGlobalStrings.ErstelltMit + ": " + SharedGlobalStrings.EnthältNicht
                    : criterion == Criteria.PDFProducer ? SharedGlobalStrings.Anwendung + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.PDFProducerDNC ? SharedGlobalStrings.Anwendung + ": " + SharedGlobalStrings.EnthältNicht
                    : criterion == Criteria.PDFAttachmentName ? SharedGlobalStrings.Anhangsname + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.PDFAttachmentNameDNC ? SharedGlobalStrings.Anhangsname + ": " + SharedGlobalStrings.EnthältNicht

                    : criterion == Criteria.DateFileCreated ? SharedGlobalStrings.DateiErstelldatum
                    : criterion == Criteria.DateFileModified ? SharedGlobalStrings.DateiÄnderungsdatum
                    : criterion == Criteria.DatePDFCreated ? SharedGlobalStrings.PDFErstelldatum
                    : criterion == Criteria.DatePDFModified ? SharedGlobalStrings.PDFÄnderungsdatum
                    : criterion == Criteria.FileSize ? SharedGlobalStrings.Dateigröße
                    : criterion == Criteria.PageCount ? SharedGlobalStrings.Seitenanzahl
                    : criterion == Criteria.CharacterCount ? SharedGlobalStrings.Zeichenanzahl
                    : criterion == Criteria.PageNumberOddEven ? SharedGlobalStrings.SeitenzahlGeradeUngerade
                    : criterion == Criteria.AttachmentCount ? SharedGlobalStrings.Anhangsanzahl
                    : criterion == Criteria.BarcodeCount ? SharedGlobalStrings.Barcode + ": " + SharedGlobalStrings.EnthaltenJN
                    : criterion == Criteria.BarcodeValue ? SharedGlobalStrings.BarcodeWert + ": " + SharedGlobalStrings.Enthält
                    : criterion == Criteria.BarcodeValueDNC ? SharedGlobalStrings.BarcodeWert + ": " + SharedGlobalStrings.EnthältNicht
                    : criterion == Criteria.ExtractionResult ? SharedGlobalStrings.ExtrahierteDaten

                    : string.Empty;
        }

        /// <summary>
        /// These three methods tell callers which costly data a filter needs: barcode reading,
        /// extraction rules or document text. GetUsesTextData matches the condition under which
        /// IsValidFile reads text.
        /// </summary>
        public bool GetUsesBarcodeData()
        {
            return PDF_Barcode.Operator != BarcodeFilter.ComparisonOperators.None;
        }

        public bool GetUsesExtractionData()
        {
            return PDF_ExtractionResult.GetIsActive();
        }

        public bool GetUsesTextData()
        {
            return !string.IsNullOrEmpty(PDF_Text)
                    || !string.IsNullOrEmpty(PDF_TextDNC)
                    || PDF_CharacterCount.Operator != NumberFilter.ComparisonOperators.None;
        }
        #endregion

        #region Counting

        /// <summary>
        /// Sum of the three counts below; each configured criterion counts once, whatever its
        /// contents.
        /// </summary>
        public int GetTotalFilterCount()
        {
            return GetTotalFileFilterCount() + GetTotalMetadataFilterCount() + GetTotalExtractionFilterCount();
        }

        public int GetTotalExtractionFilterCount()
        {
            return PDF_ExtractionResult.GetActiveCount();
        }

        /// <summary>
        /// Counts the four path and name texts plus size and the two file dates; scopes and the
        /// spaces switch are not counted.
        /// </summary>
        public int GetTotalFileFilterCount()
        {
            int fileFilterCount = 0;

            foreach (var textToCount in new[] { FILE_Path, FILE_PathDNC, FILE_Name, FILE_NameDNC })
            {
                if (!string.IsNullOrEmpty(textToCount))
                {
                    fileFilterCount++;
                }
            }

            if (FILE_Size.Operator != FileSizeFilter.ComparisonOperators.None)
            {
                fileFilterCount++;
            }
            if (FILE_DateCreated.Operator != DateFilter.ComparisonOperators.None)
            {
                fileFilterCount++;
            }
            if (FILE_DateModified.Operator != DateFilter.ComparisonOperators.None)
            {
                fileFilterCount++;
            }

            return fileFilterCount;
        }

        /// <summary>
        /// The barcode operator counts once, and each barcode value text counts once more while
        /// that operator is not None. Example: MustContainBarcode with a value filter, plus
        /// PDF_Title set, gives 3.
        /// </summary>
        public int GetTotalMetadataFilterCount()
        {
            int metadataFilterCount = 0;

            foreach (var textToCount in new[] { PDF_Text, PDF_TextDNC,
                PDF_Creator, PDF_CreatorDNC, PDF_Author, PDF_AuthorDNC, PDF_Title, PDF_TitleDNC,
            PDF_Keywords, PDF_KeywordsDNC, PDF_Subject, PDF_SubjectDNC, PDF_Producer, PDF_ProducerDNC,
            PDF_AttachmentName, PDF_AttachmentNameDNC, ExcludeBarcodeValueFilterIfNoBarcodeExists(PDF_Barcode.BarcodeValue), ExcludeBarcodeValueFilterIfNoBarcodeExists(PDF_Barcode.BarcodeValueDNC) })
            {
                if (!string.IsNullOrEmpty(textToCount))
                {
                    metadataFilterCount++;
                }
            }

            if (PDF_AttachmentCount.Operator != NumberFilter.ComparisonOperators.None)
            {
                metadataFilterCount++;
            }
            if (PDF_PageCount.Operator != NumberFilter.ComparisonOperators.None)
            {
                metadataFilterCount++;
            }
            if (PDF_CharacterCount.Operator != NumberFilter.ComparisonOperators.None)
            {
                metadataFilterCount++;
            }
            if (PDF_PageNumberOddEven.Operator != _Filter.PageNumberOddEvenFilter.ComparisonOperators.None)
            {
                metadataFilterCount++;
            }
            if (PDF_DateCreated.Operator != DateFilter.ComparisonOperators.None)
            {
                metadataFilterCount++;
            }
            if (PDF_DateModified.Operator != DateFilter.ComparisonOperators.None)
            {
                metadataFilterCount++;
            }
            if (PDF_Barcode.Operator != BarcodeFilter.ComparisonOperators.None)
            {
                metadataFilterCount++;
            }

            return metadataFilterCount;
        }

        #endregion

        #region Handling of "placeholders" (Ⓐ, extended quantifiers, sets)

        /// <summary>
        /// The first four names are interpolated into the marker strings below, so renaming them
        /// changes which filter texts are recognised.
        /// </summary>
        public enum Placeholders
        {
            BeginOfRegex,
            EndOfRegex,
            NumberRange,
            EntryFromList,

            // The main program's editors and menus list these names.
            OPENING,
            CLOSING,
            Page, Filter, StringFunction, DynamicQueryFile, Value, Date, QueryList, Wildcard, Format,
            Placeholder,
            PlaceholderName,
            AutoMatch
        }

        /// <summary>
        /// Resolves to "ⒶBeginOfRegexⒶ"; a regex placeholder is its pattern wrapped between this
        /// marker and EndOfRegexMarker.
        /// </summary>
        internal static string BeginOfRegexMarker => $"Ⓐ{Placeholders.BeginOfRegex}Ⓐ";

        internal static string EndOfRegexMarker => $"Ⓐ{Placeholders.EndOfRegex}Ⓐ";

        /// <summary>
        /// Has no closing Ⓐ: the range digits follow, and the Ⓐ after them closes the placeholder,
        /// as in "ⒶNumberRange11-15Ⓐ".
        /// </summary>
        static string NumberRangeMarker => $"Ⓐ{Placeholders.NumberRange}";

        /// <summary>
        /// Open in the same way: the list name follows, and a Ⓐ ends it.
        /// </summary>
        static string EntryFromListMarker => $"Ⓐ{Placeholders.EntryFromList}";

        // This also caters for the special case that "33" equals "033" etc.
        internal static int CompareDecimalStringValues(string s1, string s2)
        {
            if (s1.Length > s2.Length)
            {
                s2 = s2.PadLeft(s1.Length, '0');
            }
            else if (s2.Length > s1.Length)
            {
                s1 = s1.PadLeft(s2.Length, '0');
            }
            for (int i = 0; i < s1.Length; i++)
            {
                if (s1[i] < s2[i]) return -1;
                if (s1[i] > s2[i]) return 1;
            }
            return 0;
        }

        internal static bool GetIsCommonOperatorValue(string filterText)
        {
            // True only for a non-empty string made entirely of digits; the empty string counts as
            // non-numeric.
            return string.IsNullOrEmpty(filterText) ? false : filterText.All(x => char.IsDigit(x));
        }

        /// <summary>
        /// These three tests require the whole part to be one placeholder: the marker at the start,
        /// and the closing marker or Ⓐ at the end.
        /// </summary>
        internal static bool GetIsNumberRange(string filterText)
        {
            return filterText.StartsWith(NumberRangeMarker) && filterText.EndsWith("Ⓐ");
        }

        internal static bool GetIsRegex(string filterText)
        {
            return filterText.StartsWith(BeginOfRegexMarker) && filterText.EndsWith(EndOfRegexMarker);
        }

        internal static bool GetIsEntryFromList(string filterText)
        {
            return filterText.StartsWith(EntryFromListMarker)
                && filterText.EndsWith("Ⓐ");
        }

        /// <summary>
        /// Takes an input string and tries to extract the numerical low and high values from an embedded interval,
        /// e.g. 11-15 -> 11 and 15 and 15-11 -> 11 and 15
        /// </summary>
        /// <param name="filterText">Text that contains an interval</param>
        /// <param name="low">Low value of the interval regardless of bounds order</param>
        /// <param name="high">High value of the interval regardless of bounds order</param>
        internal static bool TryExtractIntervalBoundsFromString(string filterText, out string low, out string high)
        {
            low = string.Empty;
            high = string.Empty;
            // The pattern is not anchored, so the first range found anywhere in filterText is
            // used. The bounds are digits only, so negative numbers cannot be written.
            var pattern = NumberRangeMarker + @"(\d+)\-(\d+)Ⓐ";
            var regex = new Regex(pattern);
            var match = regex.Match(filterText);
            if (match.Success)
            {
                // The order is fixed by digit-string comparison: "15-011" yields low "011" and
                // high "15".
                var comparison = CompareDecimalStringValues(match.Groups[1].Value, match.Groups[2].Value);
                low = comparison <= 0 ? match.Groups[1].Value : match.Groups[2].Value;
                high = comparison <= 0 ? match.Groups[2].Value : match.Groups[1].Value;
                return true;
            }
            return false;
        }

        #endregion
    }
}
