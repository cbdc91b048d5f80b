/*
 * Records the outcome of processing one PDF file and builds the text shown for it in a log grid.
 * Each result object added through AddTaskData is sorted into a typed list, one list per task
 * kind. Flags such as ReadingMetadataFailed, HasNoText and IsNoMatch sit beside those lists. The
 * Get...Caption methods build the left-hand labels and the matching Get...Values methods build the
 * right-hand text, line by line in the same order. GetProcessStatus and the other Get...
 * predicates fold the flags and every task's ProcessStatus into one verdict. Each returned string
 * goes through ReplaceWhiteSpace, so the display does not wrap at spaces.
 */
using PDFShared.Classes._Retry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PDFShared.Classes
{
    /// <summary>
    /// One processed file: its identity, its profile, its failure flags and one list of task
    /// results per task kind, plus the formatting that turns them into log text.
    /// </summary>
    public class ProcessedItem
    {
        #region Public Types

        /// <summary>
        /// Regular is the first member and has the value 0, so a new item's ProcessType starts as
        /// Regular until a caller sets it.
        /// </summary>
        public enum ItemProcessType
        {
            Regular,
            Retry,
            Subsequent,
            Postponed,

            // The main program's screenshot captures name these.
            ScheduledProcessing
        }

        /// <summary>
        /// Selects how ShortenText treats a value: Short cuts strings longer than 40 characters,
        /// and Long leaves them whole.
        /// </summary>
        public enum DataFormats
        {
            Short,
            Long
        }

        #endregion

        #region Public Consts

        /// <summary>
        /// Has the same value as the initial _profileId, so a new item reports this id until a
        /// caller assigns a real profile.
        /// </summary>
        public const int cDefaultProfileId = -1;

        #endregion

        #region Private Fields

        /// <summary>
        /// Stored only for callers; the status methods take the process type as an argument instead
        /// of reading this field.
        /// </summary>
        private ProcessedItem.ItemProcessType _processType;
        private bool _readingMetadataFailed;
        private bool _fileProcessingTimedOut;
        private bool _readingDocumentTextFailed;
        /// <summary>
        /// These four failure flags (group building, group data extraction, metadata and document
        /// text) are the ones GetProcessStatus and GetAnyMainTaskHadErrors treat as errors.
        /// </summary>
        private bool _groupBuildingFailed;
        private bool _groupDataExtractionFailed;
        private bool _fileAccessFailed;
        private bool _isLastRetry;
        private bool _hasNoText;
        private bool _isNoMatch;
        /// <summary>
        /// Held for callers through FailureInfo; nothing in this class reads it.
        /// </summary>
        private PDFShared.Classes._Retry.RetryInfo.ErrorInfo _failureInfo;
        /// <summary>
        /// A value above zero makes both status builders add an extra first line, which shows this
        /// index against _reprocessIterationTotal.
        /// </summary>
        private int _reprocessIterationIndex;
        private int _reprocessIterationTotal;
        private string _profileName;

        #endregion

        #region Public Fields

        /// <summary>
        /// Five is also the number of names GetProfilesSkippedByStopText lists before it switches
        /// to a count of the rest.
        /// </summary>
        public const int cMaxSkippedProfileNamesShown = 5;
        /// <summary>
        /// Each instance gets a new Guid when it is built, and the Id setter can replace it.
        /// </summary>
        private Guid _id = Guid.NewGuid();
        private int _pdfInfoId = -1;
        /// <summary>
        /// Taken from local time when the object is built, not when processing ends, unless a
        /// caller sets ProcessedDate.
        /// </summary>
        private DateTime _processedDate = DateTime.Now;
        private string _noMatchReason = string.Empty;
        private string _errorMsg = string.Empty;
        /// <summary>
        /// Starts empty, and a non-empty list adds the stopped-processing line to both status
        /// builders.
        /// </summary>
        private List<string> _profilesSkippedByStop = new List<string>();
        /// <summary>
        /// Starts at -1, the same value as cDefaultProfileId.
        /// </summary>
        private int _profileId = -1;
        /// <summary>
        /// Every task list starts as an empty list. AddTaskData, GetTaskDataListJoined and the
        /// status loops use them without null checks, so a caller that replaces one through its
        /// setter must pass a list, not null.
        /// </summary>
        private List<TaskDataMerge> _dataListMerge = new List<TaskDataMerge>();
        private List<TaskDataSplit> _dataListSplit = new List<TaskDataSplit>();
        private List<TaskDataSaveAttachments> _dataListSaveAttachments = new List<TaskDataSaveAttachments>();
        private List<TaskDataSaveExtract> _dataListSaveExtract = new List<TaskDataSaveExtract>();
        private List<TaskDataRename> _dataListRename = new List<TaskDataRename>();
        private List<TaskDataPrint> _dataListPrint = new List<TaskDataPrint>();
        private List<TaskDataNotify> _dataListNotify = new List<TaskDataNotify>();
        private List<TaskDataMove> _dataListMove = new List<TaskDataMove>();
        private List<TaskDataCopy> _dataListCopy = new List<TaskDataCopy>();
        private List<TaskDataOCR> _dataListOCR = new List<TaskDataOCR>();
        private List<TaskDataSendEmail> _dataListSendEmail = new List<TaskDataSendEmail>();
        private List<TaskDataDelete> _dataListDelete = new List<TaskDataDelete>();
        private List<TaskDataChangeFileProtection> _dataListChangeFileProtection = new List<TaskDataChangeFileProtection>();
        private List<TaskDataUseTemplate> _dataListUseTemplate = new List<TaskDataUseTemplate>();
        private List<TaskDataFurtherProcess> _dataListFurtherProcess = new List<TaskDataFurtherProcess>();
        private List<TaskDataCompress> _dataListCompress = new List<TaskDataCompress>();
        private List<TaskDataEmbedAttachments> _dataListEmbedAttachments = new List<TaskDataEmbedAttachments>();
        private List<TaskDataCreateZugferd> _dataListCreateZugferd = new List<TaskDataCreateZugferd>();
        private List<TaskDataConvertToPdfA> _dataListConvertToPdfA = new List<TaskDataConvertToPdfA>();
        private List<TaskDataRemovePages> _dataListRemovePages = new List<TaskDataRemovePages>();
        private List<TaskDataAddAnnotations> _dataListAddAnnotations = new List<TaskDataAddAnnotations>();
        private List<TaskDataInsertBarcode> _dataListInsertBarcode = new List<TaskDataInsertBarcode>();
        private List<TaskDataReplaceContent> _dataListReplaceContent = new List<TaskDataReplaceContent>();
        private List<TaskDataFlattenPages> _dataListFlattenPages = new List<TaskDataFlattenPages>();
        private List<TaskDataAutoRotatePages> _dataListAutoRotatePages = new List<TaskDataAutoRotatePages>();
        private List<TaskDataRedactText> _dataListRedactText = new List<TaskDataRedactText>();
        private List<TaskDataSaveToDatabase> _dataListSaveToDatabase = new List<TaskDataSaveToDatabase>();

        #endregion

        #region Public Properties

        /// <summary>
        /// Replacing the id changes nothing else in this object, since no other member reads it.
        /// </summary>
        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public int PDFInfoId
        {
            get
            {
                return _pdfInfoId;
            }
            set
            {
                _pdfInfoId = value;
            }
        }

        /// <summary>
        /// The status methods get their process type as a parameter, so setting this property does
        /// not change what GetStatusCaption or GetStatusValues show.
        /// </summary>
        public ProcessedItem.ItemProcessType ProcessType
        {
            get
            {
                return _processType;
            }
            set
            {
                _processType = value;
            }
        }

        /// <summary>
        /// Both GetProfileValues and the short profile text format this value with the culture the
        /// caller passes in.
        /// </summary>
        public DateTime ProcessedDate
        {
            get
            {
                return _processedDate;
            }
            set
            {
                _processedDate = value;
            }
        }

        /// <summary>
        /// When set, this flag makes GetProcessStatus return Error. Within the long caption,
        /// FileProcessingTimedOut and the content of ErrorMsg decide which label is shown.
        /// </summary>
        public bool ReadingMetadataFailed
        {
            get
            {
                return _readingMetadataFailed;
            }
            set
            {
                _readingMetadataFailed = value;
            }
        }

        /// <summary>
        /// Read only when ReadingMetadataFailed is also set. It then wins over the ErrorMsg check
        /// and selects the time-limit caption.
        /// </summary>
        public bool FileProcessingTimedOut
        {
            get
            {
                return _fileProcessingTimedOut;
            }
            set
            {
                _fileProcessingTimedOut = value;
            }
        }

        public bool ReadingDocumentTextFailed
        {
            get
            {
                return _readingDocumentTextFailed;
            }
            set
            {
                _readingDocumentTextFailed = value;
            }
        }

        public bool GroupBuildingFailed
        {
            get
            {
                return _groupBuildingFailed;
            }
            set
            {
                _groupBuildingFailed = value;
            }
        }

        public bool GroupDataExtractionFailed
        {
            get
            {
                return _groupDataExtractionFailed;
            }
            set
            {
                _groupDataExtractionFailed = value;
            }
        }

        public bool FileAccessFailed
        {
            get
            {
                return _fileAccessFailed;
            }
            set
            {
                _fileAccessFailed = value;
            }
        }

        /// <summary>
        /// Held for callers; no method in this class reads it.
        /// </summary>
        public bool IsLastRetry
        {
            get
            {
                return _isLastRetry;
            }
            set
            {
                _isLastRetry = value;
            }
        }

        public bool HasNoText
        {
            get
            {
                return _hasNoText;
            }
            set
            {
                _hasNoText = value;
            }
        }

        public bool IsNoMatch
        {
            get
            {
                return _isNoMatch;
            }
            set
            {
                _isNoMatch = value;
            }
        }

        /// <summary>
        /// Shown only when IsNoMatch is also set and this text is not empty. GetLongStatusValues
        /// turns its line breaks into a single-line separator.
        /// </summary>
        public string NoMatchReason
        {
            get
            {
                return _noMatchReason;
            }
            set
            {
                _noMatchReason = value;
            }
        }

        /// <summary>
        /// Used as the value line for the four failure flags. In the long caption it is also
        /// searched for a StringTable entry, ignoring case, to pick the general error label.
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                return _errorMsg;
            }
            set
            {
                _errorMsg = value;
            }
        }

        /// <summary>
        /// May be set to null; every reader treats null the same as an empty list.
        /// </summary>
        public List<string> ProfilesSkippedByStop
        {
            get
            {
                return _profilesSkippedByStop;
            }
            set
            {
                _profilesSkippedByStop = value;
            }
        }

        public RetryInfo.ErrorInfo FailureInfo
        {
            get
            {
                return _failureInfo;
            }
            set
            {
                _failureInfo = value;
            }
        }

        /// <summary>
        /// Values above zero count as a reprocess iteration and add a line in both status builders.
        /// Zero, the default, adds nothing.
        /// </summary>
        public int ReprocessIterationIndex
        {
            get
            {
                return _reprocessIterationIndex;
            }
            set
            {
                _reprocessIterationIndex = value;
            }
        }

        /// <summary>
        /// Shown only next to ReprocessIterationIndex, and only when that index is above zero.
        /// </summary>
        public int ReprocessIterationTotal
        {
            get
            {
                return _reprocessIterationTotal;
            }
            set
            {
                _reprocessIterationTotal = value;
            }
        }

        /// <summary>
        /// Starts at -1, the same value as cDefaultProfileId, until a caller sets a real profile
        /// id.
        /// </summary>
        public int ProfileId
        {
            get
            {
                return _profileId;
            }
            set
            {
                _profileId = value;
            }
        }

        /// <summary>
        /// Null by default. GetProfileValues writes an empty first line in that case instead of
        /// failing.
        /// </summary>
        public string ProfileName
        {
            get
            {
                return _profileName;
            }
            set
            {
                _profileName = value;
            }
        }

        /// <summary>
        /// Each DataList property hands out the live list, so callers that add to it directly
        /// bypass AddTaskData and still show up in every join and status builder.
        /// </summary>
        public List<TaskDataMerge> DataListMerge
        {
            get
            {
                return _dataListMerge;
            }
            set
            {
                _dataListMerge = value;
            }
        }

        public List<TaskDataSplit> DataListSplit
        {
            get
            {
                return _dataListSplit;
            }
            set
            {
                _dataListSplit = value;
            }
        }

        public List<TaskDataSaveAttachments> DataListSaveAttachments
        {
            get
            {
                return _dataListSaveAttachments;
            }
            set
            {
                _dataListSaveAttachments = value;
            }
        }

        public List<TaskDataSaveExtract> DataListSaveExtract
        {
            get
            {
                return _dataListSaveExtract;
            }
            set
            {
                _dataListSaveExtract = value;
            }
        }

        public List<TaskDataRename> DataListRename
        {
            get
            {
                return _dataListRename;
            }
            set
            {
                _dataListRename = value;
            }
        }

        public List<TaskDataPrint> DataListPrint
        {
            get
            {
                return _dataListPrint;
            }
            set
            {
                _dataListPrint = value;
            }
        }

        public List<TaskDataNotify> DataListNotify
        {
            get
            {
                return _dataListNotify;
            }
            set
            {
                _dataListNotify = value;
            }
        }

        public List<TaskDataMove> DataListMove
        {
            get
            {
                return _dataListMove;
            }
            set
            {
                _dataListMove = value;
            }
        }

        public List<TaskDataCopy> DataListCopy
        {
            get
            {
                return _dataListCopy;
            }
            set
            {
                _dataListCopy = value;
            }
        }

        public List<TaskDataOCR> DataListOCR
        {
            get
            {
                return _dataListOCR;
            }
            set
            {
                _dataListOCR = value;
            }
        }

        public List<TaskDataSendEmail> DataListSendEmail
        {
            get
            {
                return _dataListSendEmail;
            }
            set
            {
                _dataListSendEmail = value;
            }
        }

        public List<TaskDataDelete> DataListDelete
        {
            get
            {
                return _dataListDelete;
            }
            set
            {
                _dataListDelete = value;
            }
        }

        public List<TaskDataChangeFileProtection> DataListChangeFileProtection
        {
            get
            {
                return _dataListChangeFileProtection;
            }
            set
            {
                _dataListChangeFileProtection = value;
            }
        }

        public List<TaskDataUseTemplate> DataListUseTemplate
        {
            get
            {
                return _dataListUseTemplate;
            }
            set
            {
                _dataListUseTemplate = value;
            }
        }

        public List<TaskDataFurtherProcess> DataListFurtherProcess
        {
            get
            {
                return _dataListFurtherProcess;
            }
            set
            {
                _dataListFurtherProcess = value;
            }
        }

        public List<TaskDataCompress> DataListCompress
        {
            get
            {
                return _dataListCompress;
            }
            set
            {
                _dataListCompress = value;
            }
        }

        public List<TaskDataEmbedAttachments> DataListEmbedAttachments
        {
            get
            {
                return _dataListEmbedAttachments;
            }
            set
            {
                _dataListEmbedAttachments = value;
            }
        }

        public List<TaskDataCreateZugferd> DataListCreateZugferd
        {
            get
            {
                return _dataListCreateZugferd;
            }
            set
            {
                _dataListCreateZugferd = value;
            }
        }

        public List<TaskDataConvertToPdfA> DataListConvertToPdfA
        {
            get
            {
                return _dataListConvertToPdfA;
            }
            set
            {
                _dataListConvertToPdfA = value;
            }
        }

        public List<TaskDataRemovePages> DataListRemovePages
        {
            get
            {
                return _dataListRemovePages;
            }
            set
            {
                _dataListRemovePages = value;
            }
        }

        public List<TaskDataAddAnnotations> DataListAddAnnotations
        {
            get
            {
                return _dataListAddAnnotations;
            }
            set
            {
                _dataListAddAnnotations = value;
            }
        }

        public List<TaskDataInsertBarcode> DataListInsertBarcode
        {
            get
            {
                return _dataListInsertBarcode;
            }
            set
            {
                _dataListInsertBarcode = value;
            }
        }

        public List<TaskDataReplaceContent> DataListReplaceContent
        {
            get
            {
                return _dataListReplaceContent;
            }
            set
            {
                _dataListReplaceContent = value;
            }
        }

        public List<TaskDataFlattenPages> DataListFlattenPages
        {
            get
            {
                return _dataListFlattenPages;
            }
            set
            {
                _dataListFlattenPages = value;
            }
        }

        public List<TaskDataAutoRotatePages> DataListAutoRotatePages
        {
            get
            {
                return _dataListAutoRotatePages;
            }
            set
            {
                _dataListAutoRotatePages = value;
            }
        }

        public List<TaskDataRedactText> DataListRedactText
        {
            get
            {
                return _dataListRedactText;
            }
            set
            {
                _dataListRedactText = value;
            }
        }

        public List<TaskDataSaveToDatabase> DataListSaveToDatabase
        {
            get
            {
                return _dataListSaveToDatabase;
            }
            set
            {
                _dataListSaveToDatabase = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Routes a task result into the list for its runtime type by testing types in order, so
        /// the first matching branch takes it. A null argument fails every `is` test, and so does a
        /// type with no branch; both are dropped without an error.
        /// </summary>
        public void AddTaskData(TaskData taskData)
        {
            // If one of these types derived from another type tested earlier, the earlier branch
            // would take the object, so a new branch must not be placed below its own base type.
            if (taskData is TaskDataMerge)
            {
                DataListMerge.Add((TaskDataMerge)taskData);
            }
            else if (taskData is TaskDataSplit)
            {
                DataListSplit.Add((TaskDataSplit)taskData);
            }
            else if (taskData is TaskDataSaveAttachments)
            {
                DataListSaveAttachments.Add((TaskDataSaveAttachments)taskData);
            }
            else if (taskData is TaskDataSaveExtract)
            {
                DataListSaveExtract.Add((TaskDataSaveExtract)taskData);
            }
            else if (taskData is TaskDataRename)
            {
                DataListRename.Add((TaskDataRename)taskData);
            }
            else if (taskData is TaskDataPrint)
            {
                DataListPrint.Add((TaskDataPrint)taskData);
            }
            else if (taskData is TaskDataNotify)
            {
                DataListNotify.Add((TaskDataNotify)taskData);
            }
            else if (taskData is TaskDataMove)
            {
                DataListMove.Add((TaskDataMove)taskData);
            }
            else if (taskData is TaskDataCopy)
            {
                DataListCopy.Add((TaskDataCopy)taskData);
            }
            else if (taskData is TaskDataOCR)
            {
                DataListOCR.Add((TaskDataOCR)taskData);
            }
            else if (taskData is TaskDataSendEmail)
            {
                DataListSendEmail.Add((TaskDataSendEmail)taskData);
            }
            else if (taskData is TaskDataDelete)
            {
                DataListDelete.Add((TaskDataDelete)taskData);
            }
            else if (taskData is TaskDataChangeFileProtection)
            {
                DataListChangeFileProtection.Add((TaskDataChangeFileProtection)taskData);
            }
            else if (taskData is TaskDataFurtherProcess)
            {
                DataListFurtherProcess.Add((TaskDataFurtherProcess)taskData);
            }
            else if (taskData is TaskDataUseTemplate)
            {
                DataListUseTemplate.Add((TaskDataUseTemplate)taskData);
            }
            else if (taskData is TaskDataCompress)
            {
                DataListCompress.Add((TaskDataCompress)taskData);
            }
            else if (taskData is TaskDataEmbedAttachments)
            {
                DataListEmbedAttachments.Add((TaskDataEmbedAttachments)taskData);
            }
            else if (taskData is TaskDataCreateZugferd)
            {
                DataListCreateZugferd.Add((TaskDataCreateZugferd)taskData);
            }
            else if (taskData is TaskDataConvertToPdfA)
            {
                DataListConvertToPdfA.Add((TaskDataConvertToPdfA)taskData);
            }
            else if (taskData is TaskDataRemovePages)
            {
                DataListRemovePages.Add((TaskDataRemovePages)taskData);
            }
            else if (taskData is TaskDataAddAnnotations)
            {
                DataListAddAnnotations.Add((TaskDataAddAnnotations)taskData);
            }
            else if (taskData is TaskDataInsertBarcode)
            {
                DataListInsertBarcode.Add((TaskDataInsertBarcode)taskData);
            }
            else if (taskData is TaskDataReplaceContent)
            {
                DataListReplaceContent.Add((TaskDataReplaceContent)taskData);
            }
            else if (taskData is TaskDataFlattenPages)
            {
                DataListFlattenPages.Add((TaskDataFlattenPages)taskData);
            }
            else if (taskData is TaskDataAutoRotatePages)
            {
                DataListAutoRotatePages.Add((TaskDataAutoRotatePages)taskData);
            }
            else if (taskData is TaskDataRedactText)
            {
                DataListRedactText.Add((TaskDataRedactText)taskData);
            }
            else if (taskData is TaskDataSaveToDatabase)
            {
                DataListSaveToDatabase.Add((TaskDataSaveToDatabase)taskData);
            }
        }

        /// <summary>
        /// Returns a new list that holds the items of every typed list in a fixed order. Adding to
        /// or removing from the result leaves this object's lists unchanged.
        /// </summary>
        public List<TaskData> GetTaskDataListJoined(bool includingNotifications = true)
        {
            List<TaskData> list = new List<TaskData>();
            list.AddRange(DataListMerge);
            list.AddRange(DataListSplit);
            list.AddRange(DataListSaveAttachments);
            list.AddRange(DataListSaveExtract);
            list.AddRange(DataListRename);
            list.AddRange(DataListPrint);
            // Notification results sit between the print and move results. Passing false drops
            // them, which is how GetMainTaskDataListJoined and the "main task" predicates exclude
            // them.
            if (includingNotifications)
            {
                list.AddRange(DataListNotify);
            }

            list.AddRange(DataListMove);
            list.AddRange(DataListCopy);
            list.AddRange(DataListOCR);
            list.AddRange(DataListSendEmail);
            list.AddRange(DataListDelete);
            list.AddRange(DataListChangeFileProtection);
            list.AddRange(DataListFurtherProcess);
            list.AddRange(DataListUseTemplate);
            list.AddRange(DataListCompress);
            list.AddRange(DataListEmbedAttachments);
            list.AddRange(DataListCreateZugferd);
            list.AddRange(DataListConvertToPdfA);
            list.AddRange(DataListRemovePages);
            list.AddRange(DataListAddAnnotations);
            list.AddRange(DataListInsertBarcode);
            list.AddRange(DataListReplaceContent);
            list.AddRange(DataListFlattenPages);
            list.AddRange(DataListAutoRotatePages);
            list.AddRange(DataListRedactText);
            list.AddRange(DataListSaveToDatabase);
            return list;
        }

        /// <summary>
        /// Gets main tasks only (no notification tasks)
        /// </summary>
        public List<TaskData> GetMainTaskDataListJoined()
        {
            return GetTaskDataListJoined(false);
        }

        /// <summary>
        /// Turns every ordinary space (U+0020) into a no-break space (U+00A0), so a grid cell does
        /// not wrap a label or value in the middle. Tabs and other whitespace are left as they are.
        /// </summary>
        public static string ReplaceWhiteSpace(string text)
        {
            return text.Replace(' ', '\u00A0');
        }

        /// <summary>
        /// Static, because the labels do not depend on an item. The same StringTable entry follows
        /// every label here and in the other caption builders.
        /// </summary>
        public static string GetProfileCaption(bool includeProfileName)
        {
            // A two-line caption for the profile name and the processing time, which pairs with
            // the two lines GetProfileValues returns when includeProfileName is true.
            string textWithName = SharedGlobalStrings.Profil + StringTable.Get(-839589610)
                + Environment.NewLine
                + SharedGlobalStrings.Verarbeitung + StringTable.Get(-839589610);
            string textWithoutName = SharedGlobalStrings.Verarbeitung + StringTable.Get(-839589610);
            return ReplaceWhiteSpace(includeProfileName ? textWithName : textWithoutName);
        }

        /// <summary>
        /// Returns either the profile name and processing date on two lines, or only the date, to
        /// match GetProfileCaption with the same flag.
        /// </summary>
        public string GetProfileValues(CultureInfo cultureInfo, bool includeProfileName)
        {
            // A null or empty ProfileName yields an empty first line, so the date still sits on
            // the second line, beside its caption. DateTime.ToString(IFormatProvider) uses the
            // culture's general date-and-time pattern.
            string textWithName = (string.IsNullOrEmpty(ProfileName) ? string.Empty : ProfileName) + Environment.NewLine + ProcessedDate.ToString((IFormatProvider)cultureInfo);
            string textWithoutName = ProcessedDate.ToString((IFormatProvider)cultureInfo);
            return ReplaceWhiteSpace(includeProfileName ? textWithName : textWithoutName);
        }

        /// <summary>
        /// The first line labels the PDF modification date and the second the file creation date,
        /// matching the order GetDateValues writes them.
        /// </summary>
        public static string GetDateCaption()
        {
            return ReplaceWhiteSpace(SharedGlobalStrings.PDFÄnderungsdatum + StringTable.Get(-839589610)
                + Environment.NewLine 
                + SharedGlobalStrings.Dateierstellungsdatum + StringTable.Get(-839589610));
        }

        /// <summary>
        /// The first line holds the metadata modification date. When that is DateTime.MinValue,
        /// taken here to mean no date, a placeholder StringTable entry is shown instead. The second
        /// line holds the file's creation date.
        /// </summary>
        public string GetDateValues(PDFInfo pdfInfo, CultureInfo cultureInfo)
        {
            return ReplaceWhiteSpace((pdfInfo.Metadata.ModificationDate != DateTime.MinValue ? pdfInfo.Metadata.ModificationDate.ToString((IFormatProvider)cultureInfo) : StringTable.Get(-839588747)).ToString((IFormatProvider)cultureInfo) + Environment.NewLine + pdfInfo.DateCreated.ToString((IFormatProvider)cultureInfo));
        }

        /// <summary>
        /// Builds two caption lines, folder and file name, and a third for the current name only
        /// when a PDFInfo is given, the log option ShowCurrentFileName is on and
        /// GetHasChangedFileName is true. These are the same conditions under which GetData1Values
        /// adds its third line.
        /// </summary>
        public static string GetData1Caption(PDFInfo pdfInfo = null)
        {
            string text = SharedGlobalStrings.Quellordner + StringTable.Get(-839589610)
                + Environment.NewLine 
                + SharedGlobalStrings.Dateiname + StringTable.Get(-839589610);
            // Without a pdfInfo the third line is never added. The caption then stays at two lines
            // even if the option is on.
            if (pdfInfo != null && PDFShared.Classes._Options.Options.Instance.Log.ShowCurrentFileName && GetHasChangedFileName(pdfInfo))
            {
                text = text + Environment.NewLine + SharedGlobalStrings.AktuellerName + StringTable.Get(-839589610);
            }

            return ReplaceWhiteSpace(text);
        }

        /// <summary>
        /// Reports true when the file now has a different name than the one it arrived with. Any
        /// null along the chain to the current file name, or an empty current name, gives false.
        /// </summary>
        public static bool GetHasChangedFileName(PDFInfo pdfInfo)
        {
            if (!string.IsNullOrEmpty(pdfInfo?.CurrentPath?.FileName))
            {
                // string.Equals(string) compares ordinally and case-sensitively, so "a.pdf"
                // against "A.pdf" counts as changed. A null OriginalPath or original name compares
                // unequal and also gives true.
                return !pdfInfo.CurrentPath.FileName.Equals(pdfInfo.OriginalPath?.FileName);
            }

            return false;
        }

        /// <summary>
        /// The first line labels the attachment list and the second the size and pages, the same
        /// order GetData2Values uses.
        /// </summary>
        public static string GetData2Caption()
        {
            return ReplaceWhiteSpace(SharedGlobalStrings.Anhänge + StringTable.Get(-839589610) 
                + Environment.NewLine 
                + SharedGlobalStrings.GrößeSeiten + StringTable.Get(-839589610));
        }

        /// <summary>
        /// limitDetails selects a one-line status caption. Otherwise the caption lists a label for
        /// every failure flag and every task, with processType deciding which notifications appear.
        /// </summary>
        public string GetStatusCaption(bool limitDetails, ProcessedItem.ItemProcessType processType)
        {
            if (limitDetails)
            {
                return GetShortStatusCaption();
            }

            return GetLongStatusCaption(processType);
        }

        /// <summary>
        /// The single label that pairs with the one-word result from GetShortStatusValues.
        /// </summary>
        private string GetShortStatusCaption()
        {
            return ReplaceWhiteSpace(StringTable.Get(-839628420));
        }

        /// <summary>
        /// Builds one caption line per flag or task, following the same order and notification
        /// filters as GetLongStatusValues, and joins them with line breaks.
        /// </summary>
        private string GetLongStatusCaption(ProcessedItem.ItemProcessType processType)
        {
            string text = string.Empty;
            // Appends a caption to the captured text, putting a line break in front of every
            // caption except the first, so the result has no leading or trailing break.
            void AddToList(string caption)
            {
                if (string.IsNullOrEmpty(text))
                {
                    text += caption;
                }
                else
                {
                    text = text + Environment.NewLine + caption;
                }
            }

            // The value side writes "index" and "total" on this line, for example 2 and 3 for the
            // second of three extra runs.
            if (ReprocessIterationIndex > 0)
            {
                AddToList(SharedGlobalStrings.ZusaetzlicherDurchlauf + StringTable.Get(-839589610));
            }

            // Each of the four failure flags adds its own caption here, while GetLongStatusValues
            // writes a single ErrorMsg line for all of them together.
            if (GroupBuildingFailed)
            {
                AddToList(SharedGlobalStrings.Dateigruppierung + StringTable.Get(-839589610));
            }

            if (GroupDataExtractionFailed)
            {
                AddToList(SharedGlobalStrings.Dateigruppierung + StringTable.Get(-839589610));
            }

            // For failed metadata reading, only one of three labels is added. A timeout wins
            // first; then an ErrorMsg that contains a certain StringTable entry, compared with the
            // current culture and ignoring case, gets the general error label; any other case,
            // including a null ErrorMsg, gets the metadata label.
            if (ReadingMetadataFailed)
            {
                if (FileProcessingTimedOut)
                {
                    AddToList(SharedGlobalStrings.Zeitlimit + StringTable.Get(-839589610));
                }
                else if (ErrorMsg?.Contains(StringTable.Get(-839628530), StringComparison.CurrentCultureIgnoreCase) ?? false)
                {
                    // `?.` returns null for a null ErrorMsg, and `?? false` turns that into false,
                    // so a missing message falls through to the metadata label.
                    AddToList(SharedGlobalStrings.Fehler + StringTable.Get(-839589610));
                }
                else
                {
                    AddToList(SharedGlobalStrings.MetadatenLesen + StringTable.Get(-839589610));
                }
            }

            if (ReadingDocumentTextFailed)
            {
                AddToList(SharedGlobalStrings.DokumententextLesen + StringTable.Get(-839589610));
            }

            if (HasNoText)
            {
                AddToList(SharedGlobalStrings.DateiÜberprüfen + StringTable.Get(-839589610));
            }

            // Both conditions are needed, the same as on the value side, so a no-match with no
            // reason adds no line.
            if (IsNoMatch && !string.IsNullOrEmpty(NoMatchReason))
            {
                AddToList(SharedGlobalStrings.KeinTreffer + StringTable.Get(-839589610));
            }

            // Each result adds a line, so two protection changes give two identical labels. This
            // keeps the count equal to the value lines, which also come one per result.
            foreach (TaskDataChangeFileProtection item in DataListChangeFileProtection)
            {
                AddToList(SharedGlobalStrings.DateischutzGeändert + StringTable.Get(-839589610));
            }

            foreach (TaskDataPrint item2 in DataListPrint)
            {
                AddToList(SharedGlobalStrings.DateiGedruckt + StringTable.Get(-839589610));
            }

            // For these file-writing tasks, a NotOverwritten status gets the shared "not
            // overwritten" label instead of the task's success label. Any other status, Error
            // included, gets the success label, and the value side marks errors on its own.
            foreach (TaskDataOCR item3 in DataListOCR)
            {
                if (item3.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
                {
                    AddToList(SharedGlobalStrings.NichtÜberschrieben + StringTable.Get(-839589610));
                }
                else
                {
                    AddToList(SharedGlobalStrings.DateiDurchsuchbarGemacht + StringTable.Get(-839589610));
                }
            }

            foreach (TaskDataMerge item4 in DataListMerge)
            {
                if (item4.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
                {
                    AddToList(SharedGlobalStrings.NichtÜberschrieben + StringTable.Get(-839589610));
                }
                else
                {
                    AddToList(SharedGlobalStrings.DateienZusammengefügt + StringTable.Get(-839589610));
                }
            }

            foreach (TaskDataSplit item5 in DataListSplit)
            {
                // NoPartDocumentCreated is checked before NotOverwritten, so a split that produced
                // no part shows that label whatever its status.
                if (item5.NoPartDocumentCreated)
                {
                    AddToList(SharedGlobalStrings.KeinTeildokumentErzeugtAufteilung + StringTable.Get(-839589610));
                }
                else if (item5.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
                {
                    AddToList(SharedGlobalStrings.NichtÜberschrieben + StringTable.Get(-839589610));
                }
                else
                {
                    AddToList(SharedGlobalStrings.TeildokumentGespeichertAufteilung + StringTable.Get(-839589610));
                }
            }

            foreach (TaskDataSaveAttachments item6 in DataListSaveAttachments)
            {
                if (item6.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
                {
                    AddToList(SharedGlobalStrings.NichtÜberschrieben + StringTable.Get(-839589610));
                }
                else
                {
                    AddToList(SharedGlobalStrings.AnlageGespeichert + StringTable.Get(-839589610));
                }
            }

            foreach (TaskDataSaveExtract item7 in DataListSaveExtract)
            {
                if (item7.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
                {
                    AddToList(SharedGlobalStrings.NichtÜberschrieben + StringTable.Get(-839589610));
                }
                else
                {
                    AddToList(SharedGlobalStrings.ExtraktGespeichert + StringTable.Get(-839589610));
                }
            }

            foreach (TaskDataRename item8 in DataListRename)
            {
                if (item8.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
                {
                    AddToList(SharedGlobalStrings.NichtÜberschrieben + StringTable.Get(-839589610));
                }
                else
                {
                    AddToList(SharedGlobalStrings.DateiUmbenanntIn + StringTable.Get(-839589610));
                }
            }

            // Further processing has no NotOverwritten case. DestinationIsFile alone picks the
            // file label or the folder label.
            foreach (TaskDataFurtherProcess item9 in DataListFurtherProcess)
            {
                if (item9.DestinationIsFile)
                {
                    AddToList(SharedGlobalStrings.DateiWeiterverarbeitet + StringTable.Get(-839589610));
                }
                else
                {
                    AddToList(SharedGlobalStrings.OrdnerWeiterverarbeitet + StringTable.Get(-839589610));
                }
            }

            foreach (TaskDataMove item10 in DataListMove)
            {
                if (item10.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
                {
                    AddToList(SharedGlobalStrings.NichtÜberschrieben + StringTable.Get(-839589610));
                }
                else
                {
                    AddToList(SharedGlobalStrings.DateiVerschoben + StringTable.Get(-839589610));
                }
            }

            foreach (TaskDataCopy item11 in DataListCopy)
            {
                if (item11.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten)
                {
                    AddToList(SharedGlobalStrings.NichtÜberschrieben + StringTable.Get(-839589610));
                }
                else
                {
                    AddToList(SharedGlobalStrings.DateiKopiert + StringTable.Get(-839589610));
                }
            }

            foreach (TaskDataCompress item12 in DataListCompress)
            {
                AddToList(SharedGlobalStrings.DateiKomprimiert + StringTable.Get(-839589610));
            }

            foreach (TaskDataEmbedAttachments item13 in DataListEmbedAttachments)
            {
                AddToList(SharedGlobalStrings.AnhängeEingebettet + StringTable.Get(-839589610));
            }

            foreach (TaskDataCreateZugferd item14 in DataListCreateZugferd)
            {
                AddToList(SharedGlobalStrings.ZUGFeRDDateiErzeugt + StringTable.Get(-839589610));
            }

            foreach (TaskDataConvertToPdfA item15 in DataListConvertToPdfA)
            {
                AddToList(SharedGlobalStrings.InPdfAUmgewandelt + StringTable.Get(-839589610));
            }

            foreach (TaskDataRemovePages item16 in DataListRemovePages)
            {
                AddToList(SharedGlobalStrings.SeitenEntfernt + StringTable.Get(-839589610));
            }

            foreach (TaskDataAddAnnotations item17 in DataListAddAnnotations)
            {
                AddToList(SharedGlobalStrings.AnnotationHinzugefügt + StringTable.Get(-839589610));
            }

            foreach (TaskDataInsertBarcode item18 in DataListInsertBarcode)
            {
                AddToList(SharedGlobalStrings.BarcodeEingefügt + StringTable.Get(-839589610));
            }

            foreach (TaskDataReplaceContent item19 in DataListReplaceContent)
            {
                AddToList(SharedGlobalStrings.InhaltErsetzt + StringTable.Get(-839589610));
            }

            foreach (TaskDataFlattenPages item20 in DataListFlattenPages)
            {
                AddToList(SharedGlobalStrings.SeitenGeglättet + StringTable.Get(-839589610));
            }

            foreach (TaskDataAutoRotatePages item21 in DataListAutoRotatePages)
            {
                AddToList(SharedGlobalStrings.SeitenAutomatischGedreht + StringTable.Get(-839589610));
            }

            foreach (TaskDataRedactText item22 in DataListRedactText)
            {
                AddToList(SharedGlobalStrings.TextGeschwärzt + StringTable.Get(-839589610));
            }

            foreach (TaskDataSaveToDatabase item23 in DataListSaveToDatabase)
            {
                AddToList(SharedGlobalStrings.InDatenbankGespeichert + StringTable.Get(-839589610));
            }

            foreach (TaskDataSendEmail item24 in DataListSendEmail)
            {
                // SavedAsDraft chooses between the draft-saved label and the sent-to label for
                // each email result.
                AddToList((item24.SavedAsDraft ? SharedGlobalStrings.EntwurfGespeichertFür : SharedGlobalStrings.DateiVersendetAn) + StringTable.Get(-839589610));
            }

            foreach (TaskDataDelete item25 in DataListDelete)
            {
                AddToList(SharedGlobalStrings.DateiGelöscht + StringTable.Get(-839589610));
            }

            foreach (TaskDataUseTemplate item26 in DataListUseTemplate)
            {
                AddToList(SharedGlobalStrings.VorlageVerwendet + StringTable.Get(-839589610));
            }

            // Only notifications whose Type is Notify appear. Success and no-match notifications
            // always appear, while the error and retry filters below both depend on processType.
            foreach (TaskDataNotify item27 in DataListNotify.Where(notify => notify.Type == TaskDataNotify.Types.Notify && notify.NotificationType == TaskDataNotify.NotificationTypes.Success))
            {
                AddToList(SharedGlobalStrings.BenachrichtigungGesendet + StringTable.Get(-839589610));
            }

            // Error notifications are hidden on a retry run. With processType Retry, the error
            // filter yields nothing and the retry filter below shows the retry notifications
            // instead.
            foreach (TaskDataNotify item28 in DataListNotify.Where(notify => notify.Type == TaskDataNotify.Types.Notify && notify.NotificationType == TaskDataNotify.NotificationTypes.Error && !(processType == ProcessedItem.ItemProcessType.Retry)))
            {
                AddToList(SharedGlobalStrings.BenachrichtigungGesendet + StringTable.Get(-839589610));
            }

            // The reverse of the previous filter: retry notifications are shown only when the run
            // is a retry.
            foreach (TaskDataNotify item29 in DataListNotify.Where(notify => notify.Type == TaskDataNotify.Types.Notify && notify.NotificationType == TaskDataNotify.NotificationTypes.Retry && processType == ProcessedItem.ItemProcessType.Retry))
            {
                AddToList(SharedGlobalStrings.BenachrichtigungGesendet + StringTable.Get(-839589610));
            }

            foreach (TaskDataNotify item30 in DataListNotify.Where(notify => notify.Type == TaskDataNotify.Types.Notify && notify.NotificationType == TaskDataNotify.NotificationTypes.NoMatch))
            {
                AddToList(SharedGlobalStrings.BenachrichtigungGesendet + StringTable.Get(-839589610));
            }

            // No-text notifications use the file-sent label instead of the notification-sent label
            // used by the other four filters.
            foreach (TaskDataNotify item31 in DataListNotify.Where(notify => notify.Type == TaskDataNotify.Types.Notify && notify.NotificationType == TaskDataNotify.NotificationTypes.NoText))
            {
                AddToList(SharedGlobalStrings.DateiGesendet + StringTable.Get(-839589610));
            }

            // A single trailing label covers all skipped profiles. GetLongStatusValues writes the
            // matching text from GetProfilesSkippedByStopText as its last line.
            if (ProfilesSkippedByStop != null && ProfilesSkippedByStop.Count > 0)
            {
                AddToList(SharedGlobalStrings.VerarbeitungGestoppt + StringTable.Get(-839589610));
            }

            // Spaces are replaced once over the whole joined text rather than per label.
            return ReplaceWhiteSpace(text);
        }

        /// <summary>
        /// limitDetails gives one word from the overall GetProcessStatus. Otherwise the long form
        /// gives detail lines that follow the same order as GetLongStatusCaption.
        /// </summary>
        public string GetStatusValues(PDFInfo pdfInfo, bool limitDetails, bool errorMessagesAsOneliner, ProcessedItem.ItemProcessType processType)
        {
            if (limitDetails)
            {
                return GetShortStatusValues();
            }

            return GetLongStatusValues(pdfInfo, errorMessagesAsOneliner, processType);
        }

        /// <summary>
        /// Reduces the whole item to the display text of the status that GetProcessStatus chooses
        /// by precedence.
        /// </summary>
        private string GetShortStatusValues()
        {
            return ReplaceWhiteSpace(TaskData.GetProcessStatusText(GetProcessStatus()));
        }

        /// <summary>
        /// Builds one line per flag group and per task result. Each task line is a detail such as a
        /// destination, plus that task's formatted error text, and is rewritten by AddStatusLine
        /// according to the task's status.
        /// </summary>
        private string GetLongStatusValues(PDFInfo pdfInfo, bool errorMessagesAsOneliner, ProcessedItem.ItemProcessType processType)
        {
            string text = string.Empty;
            // Appends one task line. It adds the task's formatted error message to the detail. An
            // Error status replaces the whole line with an uppercase error marker and the trimmed
            // message, dropping the detail. A NoMatch status puts a no-match marker in front of
            // the line and keeps it.
            void AddStatusLine(string value, TaskData taskData)
            {
                string errorMessageFormatted = taskData.GetErrorMessageFormatted();
                // When one-line output is requested, line breaks and one other StringTable entry
                // are swapped for separators, so a multi-line error message does not push later
                // lines out of step with their captions.
                if (errorMessagesAsOneliner)
                {
                    errorMessageFormatted = errorMessageFormatted.Replace(Environment.NewLine, StringTable.Get(-839596641)).Replace(StringTable.Get(-839628442), StringTable.Get(-839589610));
                }

                value += errorMessageFormatted;
                // For example, a destination "out.pdf" with status Error and message "| Access
                // denied |" becomes the error prefix, the uppercase error word, a separator and
                // "Access denied". Trim removes '|' and spaces only from the ends.
                if (taskData.ProcessStatus == TaskData.TaskProcessStatus.Error)
                {
                    value = StringTable.Get(-839588689) + SharedGlobalStrings.Fehler.ToUpper() + StringTable.Get(-839584466) + errorMessageFormatted.Trim('|', ' ');
                }
                else if (taskData.ProcessStatus == TaskData.TaskProcessStatus.NoMatch)
                {
                    // Unlike the error case, this prefix keeps the detail and any appended error
                    // text after the no-match marker.
                    value = StringTable.Get(-839588689) + SharedGlobalStrings.KeinTreffer + StringTable.Get(-839584466) + value;
                }

                // Same joining rule as AddToList: a line break before every line except the first.
                if (string.IsNullOrEmpty(text))
                {
                    text += value;
                }
                else
                {
                    text = text + Environment.NewLine + value;
                }
            }

            if (ReprocessIterationIndex > 0)
            {
                // Index and total are joined by one StringTable entry, for example 2 and 3 for the
                // second of three extra runs.
                string line = $"{ReprocessIterationIndex}" + StringTable.Get(-839628513) + $"{ReprocessIterationTotal}";
                if (string.IsNullOrEmpty(text))
                {
                    text += line;
                }
                else
                {
                    text = text + Environment.NewLine + line;
                }
            }

            // The four failure flags share one line, which holds ErrorMsg or nothing.
            if (GroupBuildingFailed || GroupDataExtractionFailed || ReadingMetadataFailed || ReadingDocumentTextFailed)
            {
                string line;
                // With an empty ErrorMsg, the line is empty. If earlier lines exist this leaves a
                // blank line; if none exist, text stays empty and the next line is treated as the
                // first.
                if (string.IsNullOrEmpty(ErrorMsg))
                {
                    line = string.Empty;
                }
                else
                {
                    line = ErrorMsg ?? string.Empty;
                }

                if (string.IsNullOrEmpty(text))
                {
                    text += line;
                }
                else
                {
                    text = text + Environment.NewLine + line;
                }
            }

            if (HasNoText)
            {
                if (string.IsNullOrEmpty(text))
                {
                    text += SharedGlobalStrings.PDFDateiEnthältKeinenText;
                }
                else
                {
                    text = text + Environment.NewLine + SharedGlobalStrings.PDFDateiEnthältKeinenText;
                }
            }

            if (IsNoMatch && !string.IsNullOrEmpty(NoMatchReason))
            {
                // The reason's line breaks become a separator entry, so the no-match text stays on
                // one line like its single caption.
                string line = NoMatchReason.Replace(Environment.NewLine, StringTable.Get(-839596641));
                if (string.IsNullOrEmpty(text))
                {
                    text += line;
                }
                else
                {
                    text = text + Environment.NewLine + line;
                }
            }

            foreach (TaskDataChangeFileProtection item in DataListChangeFileProtection)
            {
                AddStatusLine(item.GetDescriptionOfAdjustments(), item);
            }

            // A print-to-file destination is shown when it has any non-whitespace character.
            // Otherwise the printer name is shown, and a null name becomes an empty detail.
            foreach (TaskDataPrint item2 in DataListPrint)
            {
                if (!string.IsNullOrWhiteSpace(item2.PrintToFileDestination))
                {
                    AddStatusLine(item2.PrintToFileDestination ?? string.Empty, item2);
                }
                else
                {
                    AddStatusLine(item2.PrinterName ?? string.Empty, item2);
                }
            }

            foreach (TaskDataOCR item3 in DataListOCR)
            {
                AddStatusLine(item3.Destination, item3);
            }

            foreach (TaskDataMerge item4 in DataListMerge)
            {
                AddStatusLine(item4.Destination, item4);
            }

            foreach (TaskDataSplit item5 in DataListSplit)
            {
                AddStatusLine(item5.GetDestinationForDisplay(), item5);
            }

            foreach (TaskDataSaveAttachments item6 in DataListSaveAttachments)
            {
                AddStatusLine(item6.Destination, item6);
            }

            foreach (TaskDataSaveExtract item7 in DataListSaveExtract)
            {
                AddStatusLine(item7.Destination, item7);
            }

            foreach (TaskDataRename item8 in DataListRename)
            {
                AddStatusLine(item8.NewName, item8);
            }

            foreach (TaskDataFurtherProcess item9 in DataListFurtherProcess)
            {
                AddStatusLine(item9.Destination, item9);
            }

            // Move and copy add the extra files that went with the main file, joined by a list
            // separator and wrapped in StringTable entries around the localized "incl." word. With
            // no extra files the suffix is empty.
            foreach (TaskDataMove item10 in DataListMove)
            {
                string line = item10.AdditionalFileNames.Any() ? (StringTable.Get(-839587984) + SharedGlobalStrings.inkl + StringTable.Get(-839589042) + string.Join(StringTable.Get(-839585955), item10.AdditionalFileNames) + StringTable.Get(-839588054)) : string.Empty;
                AddStatusLine(item10.Destination + line, item10);
            }

            foreach (TaskDataCopy item11 in DataListCopy)
            {
                string line = item11.AdditionalFileNames.Any() ? (StringTable.Get(-839587984) + SharedGlobalStrings.inkl + StringTable.Get(-839589042) + string.Join(StringTable.Get(-839585955), item11.AdditionalFileNames) + StringTable.Get(-839588054)) : string.Empty;
                AddStatusLine(item11.Destination + line, item11);
            }

            foreach (TaskDataCompress item12 in DataListCompress)
            {
                AddStatusLine(item12.GetCompressionResultText(), item12);
            }

            foreach (TaskDataEmbedAttachments item13 in DataListEmbedAttachments)
            {
                AddStatusLine(item13.Destination, item13);
            }

            foreach (TaskDataCreateZugferd item14 in DataListCreateZugferd)
            {
                AddStatusLine(item14.Destination, item14);
            }

            // This and the next four loops add the destination, after a separator entry, only when
            // it is non-empty, so an in-place change shows only its result text.
            foreach (TaskDataConvertToPdfA item15 in DataListConvertToPdfA)
            {
                AddStatusLine(item15.GetPdfAResultText() + ((!string.IsNullOrEmpty(item15.Destination)) ? (StringTable.Get(-839582157) + item15.Destination) : string.Empty), item15);
            }

            foreach (TaskDataRemovePages item16 in DataListRemovePages)
            {
                AddStatusLine(item16.GetRemovalResultText() + ((!string.IsNullOrEmpty(item16.Destination)) ? (StringTable.Get(-839582157) + item16.Destination) : string.Empty), item16);
            }

            foreach (TaskDataAddAnnotations item17 in DataListAddAnnotations)
            {
                AddStatusLine(item17.AnnotationText + StringTable.Get(-839582157) + item17.GetAnnotatedPagesText() + ((!string.IsNullOrEmpty(item17.Destination)) ? (StringTable.Get(-839582157) + item17.Destination) : string.Empty), item17);
            }

            foreach (TaskDataInsertBarcode item18 in DataListInsertBarcode)
            {
                AddStatusLine(item18.BarcodeContent + StringTable.Get(-839582157) + item18.GetInsertedPagesText() + ((!string.IsNullOrEmpty(item18.Destination)) ? (StringTable.Get(-839582157) + item18.Destination) : string.Empty), item18);
            }

            // Starts from the replacement summary and adds the image count as a separate phrase.
            foreach (TaskDataReplaceContent item19 in DataListReplaceContent)
            {
                string text2 = item19.GetReplacementSummary();
                if (item19.ReplacedImageCount > 0)
                {
                    string text3 = text2;
                    // The separator is used only when the summary already has text. For example,
                    // an empty summary with 3 images gives "3", a space entry and the
                    // images-replaced word, with no leading separator.
                    string separator = ((text2.Length <= 0) ? string.Empty : (StringTable.Get(-839585955)));
                    text2 = text3 + separator + $"{item19.ReplacedImageCount}" + StringTable.Get(-839589042) + SharedGlobalStrings.BilderErsetzt;
                }

                AddStatusLine(text2 + ((!string.IsNullOrEmpty(item19.Destination)) ? (StringTable.Get(-839582157) + item19.Destination) : string.Empty), item19);
            }

            foreach (TaskDataFlattenPages item20 in DataListFlattenPages)
            {
                AddStatusLine(item20.Destination, item20);
            }

            foreach (TaskDataAutoRotatePages item21 in DataListAutoRotatePages)
            {
                AddStatusLine(item21.Destination, item21);
            }

            foreach (TaskDataRedactText item22 in DataListRedactText)
            {
                AddStatusLine(item22.Destination, item22);
            }

            foreach (TaskDataSaveToDatabase item23 in DataListSaveToDatabase)
            {
                // The command summary is wrapped in StringTable entries and added only when it is
                // non-empty.
                AddStatusLine(item23.Destination + (string.IsNullOrEmpty(item23.CommandSummary) ? string.Empty : (StringTable.Get(-839587984) + item23.CommandSummary + StringTable.Get(-839588054))), item23);
            }

            foreach (TaskDataSendEmail item24 in DataListSendEmail)
            {
                // Full attachment paths are cut down to their file names with Path.GetFileName, so
                // the line lists names and not folders.
                List<string> list = item24.AdditionalAttachmentFilePaths.Select(Path.GetFileName).ToList();
                string text4 = list.Any() ? (StringTable.Get(-839587984) + SharedGlobalStrings.inkl + StringTable.Get(-839589042) + string.Join(StringTable.Get(-839585955), list) + StringTable.Get(-839588054)) : string.Empty;
                // The server response is left out when it is blank or equal to one specific
                // StringTable entry; any other response is added straight after the recipient
                // address.
                string text5 = (string.IsNullOrWhiteSpace(item24.Response) || item24.Response == StringTable.Get(-839628523)) ? string.Empty : item24.Response;
                AddStatusLine(item24.RecipientEmailAddress + text5 + text4, item24);
            }

            foreach (TaskDataDelete item25 in DataListDelete)
            {
                AddStatusLine(SharedGlobalStrings.InDenPapierkorbVerschoben, item25);
            }

            foreach (TaskDataUseTemplate item26 in DataListUseTemplate)
            {
                AddStatusLine(item26.Destination, item26);
            }

            foreach (TaskDataNotify item27 in DataListNotify.Where(notify => notify.Type == TaskDataNotify.Types.Notify && notify.NotificationType == TaskDataNotify.NotificationTypes.Success))
            {
                AddStatusLine(SharedGlobalStrings.ErfolgreicheVerarbeitung + StringTable.Get(-839582157) + string.Join(StringTable.Get(-839585955), item27.Recipients), item27);
            }

            foreach (TaskDataNotify item28 in DataListNotify.Where(notify => notify.Type == TaskDataNotify.Types.Notify && notify.NotificationType == TaskDataNotify.NotificationTypes.Error && !(processType == ProcessedItem.ItemProcessType.Retry)))
            {
                AddStatusLine(SharedGlobalStrings.Fehler + StringTable.Get(-839582157) + string.Join(StringTable.Get(-839585955), item28.Recipients), item28);
            }

            foreach (TaskDataNotify item29 in DataListNotify.Where(notify => notify.Type == TaskDataNotify.Types.Notify && notify.NotificationType == TaskDataNotify.NotificationTypes.Retry && processType == ProcessedItem.ItemProcessType.Retry))
            {
                AddStatusLine(SharedGlobalStrings.WiederholungenFehlgeschlagen + StringTable.Get(-839582157) + string.Join(StringTable.Get(-839585955), item29.Recipients), item29);
            }

            // A no-match notification names the profile it belongs to when one is set. Otherwise
            // it uses the generic no-match word, and the recipient list follows in both cases.
            foreach (TaskDataNotify item30 in DataListNotify.Where(notify => notify.Type == TaskDataNotify.Types.Notify && notify.NotificationType == TaskDataNotify.NotificationTypes.NoMatch))
            {
                if (!string.IsNullOrEmpty(item30.ProfileName))
                {
                    AddStatusLine(item30.ProfileName + StringTable.Get(-839582157) + string.Join(StringTable.Get(-839585955), item30.Recipients), item30);
                }
                else
                {
                    AddStatusLine(SharedGlobalStrings.KeinTreffer + StringTable.Get(-839582157) + string.Join(StringTable.Get(-839585955), item30.Recipients), item30);
                }
            }

            foreach (TaskDataNotify item31 in DataListNotify.Where(notify => notify.Type == TaskDataNotify.Types.Notify && notify.NotificationType == TaskDataNotify.NotificationTypes.NoText))
            {
                AddStatusLine(string.Join(StringTable.Get(-839585955), item31.Recipients), item31);
            }

            // The skipped-profiles text is added last, with a line break only when something came
            // before it. It matches the final label in GetLongStatusCaption.
            if (ProfilesSkippedByStop != null && ProfilesSkippedByStop.Count > 0)
            {
                text = text + (string.IsNullOrEmpty(text) ? string.Empty : Environment.NewLine) + GetProfilesSkippedByStopText();
            }

            return ReplaceWhiteSpace(text);
        }

        /// <summary>
        /// Builds the message about profiles not checked because processing stopped. It quotes up
        /// to five names and counts the rest, choosing the singular or plural template by the
        /// total. It does not call ReplaceWhiteSpace itself.
        /// </summary>
        public string GetProfilesSkippedByStopText()
        {
            // Treats a null list as empty, and an empty list gives an empty string.
            List<string> list = ProfilesSkippedByStop ?? new List<string>();
            if (list.Count == 0)
            {
                return string.Empty;
            }

            // Each name is wrapped in the same StringTable entry on both sides and the names are
            // joined with the list separator. Take(5) keeps only the first five.
            string text = string.Join(StringTable.Get(-839585955), list.Take(5).Select((string profileName) => StringTable.Get(-839586255) + profileName + StringTable.Get(-839586255)));
            // For example, 7 names show the first 5 followed by the "and N more" template with N =
            // 7 − 5 = 2.
            if (list.Count > 5)
            {
                text += StringTable.Get(-839589042) + string.Format(SharedGlobalStrings.UndNWeitere, list.Count - 5);
            }

            // With exactly one name, the singular template takes only the text. For more names,
            // the plural template also takes the total count.
            if (list.Count == 1)
            {
                return string.Format(SharedGlobalStrings.NachfolgendesProfilNichtGeprueft, text);
            }

            return string.Format(SharedGlobalStrings.NachfolgendeProfileNichtGeprueft, list.Count, text);
        }

        /// <summary>
        /// Cuts a Short-format value longer than 40 characters to its first 40 and adds a
        /// StringTable suffix. For example, a 55-character folder path becomes 40 characters plus
        /// the suffix. Long format, null and values of 40 characters or fewer come back unchanged.
        /// </summary>
        private static string ShortenText(ProcessedItem.DataFormats format, string value)
        {
            if (format == ProcessedItem.DataFormats.Short && value != null && value.Length > 40)
            {
                return value.Substring(0, 40) + StringTable.Get(-839585828);
            }

            return value;
        }

        /// <summary>
        /// Writes the original folder and file name, each shortened according to format, and a
        /// third line with the current name under the same conditions GetData1Caption uses for its
        /// third label.
        /// </summary>
        public string GetData1Values(PDFInfo emailInfo, ProcessedItem.DataFormats format = ProcessedItem.DataFormats.Short)
        {
            // Both lines come from OriginalPath, so a renamed file still shows where and under
            // what name it arrived.
            string text = ShortenText(format, emailInfo.OriginalPath.FolderPath) + Environment.NewLine + ShortenText(format, emailInfo.OriginalPath.FileName);
            // This reads the same global log option as GetData1Caption, so caption and value agree
            // on whether the third line exists.
            if (PDFShared.Classes._Options.Options.Instance.Log.ShowCurrentFileName && GetHasChangedFileName(emailInfo))
            {
                text = text + Environment.NewLine + ShortenText(format, emailInfo.CurrentPath.FileName);
            }

            return ReplaceWhiteSpace(text);
        }

        /// <summary>
        /// The first line lists the embedded attachment names, or a placeholder when there are
        /// none. The second gives the size in KB and, when the page count is above zero, the page
        /// count too.
        /// </summary>
        public string GetData2Values(PDFInfo pdfInfo, CultureInfo cultureInfo,
            ProcessedItem.DataFormats format = ProcessedItem.DataFormats.Short)
        {
            // Attachment names are joined with a separator entry into one line, and only this line
            // is shortened by ShortenText.
            string attachment = pdfInfo.Metadata.AttachmentNames.Any() ? string.Join(StringTable.Get(-839596641), pdfInfo.Metadata.AttachmentNames) : StringTable.Get(-839588747);
            // The byte size is divided by 1024 and rounded with decimal Math.Round, which rounds
            // half to even: 1536 bytes give 1.5 and become 2, while 2560 bytes give 2.5 and also
            // become 2. The number is formatted with AppData.OriginalCulture, not the cultureInfo
            // argument.
            string pdfSize = Math.Round((decimal)pdfInfo.FileSize / 1024m).ToString(StringTable.Get(-839628500), (IFormatProvider)AppData.OriginalCulture) + StringTable.Get(-839628509);
            // A page count of zero or less, for example unreadable metadata, leaves only the size.
            string text = pdfInfo.Metadata.PageCount > 0 ? (pdfSize + StringTable.Get(-839628513) + pdfInfo.Metadata.PageCount + StringTable.Get(-839589042) + SharedGlobalStrings.Seiten) : pdfSize;
            return ReplaceWhiteSpace(ShortenText(format, attachment) + Environment.NewLine + text);
        }

        /// <summary>
        /// Reduces the item to one status by fixed precedence: Error, NoText, item-level NoMatch,
        /// any Success, any NotOverwritten, any task-level NoMatch, and None when nothing applies.
        /// For example, a move that succeeded and a copy that failed give Error.
        /// </summary>
        public TaskData.TaskProcessStatus GetProcessStatus()
        {
            TaskData.TaskProcessStatus result = TaskData.TaskProcessStatus.None;
            // This join includes notification results, so a failed notification alone also makes
            // the item an Error here.
            List<TaskData> taskDataListJoined = GetTaskDataListJoined();
            // Only these four flags count as item-level errors. Otherwise, one task with status
            // Error is enough.
            if (GroupBuildingFailed || GroupDataExtractionFailed || ReadingMetadataFailed || ReadingDocumentTextFailed || taskDataListJoined.Any(task => task.ProcessStatus == TaskData.TaskProcessStatus.Error))
            {
                result = TaskData.TaskProcessStatus.Error;
            }
            else if (HasNoText)
            {
                // NoText is checked before IsNoMatch and before any task success, so a file
                // without text reports NoText even if some tasks succeeded.
                result = TaskData.TaskProcessStatus.NoText;
            }
            else if (IsNoMatch)
            {
                result = TaskData.TaskProcessStatus.NoMatch;
            }
            else if (taskDataListJoined.Any(task => task.ProcessStatus == TaskData.TaskProcessStatus.Success))
            {
                // One successful task is enough for Success, even if others were not overwritten
                // or had no match.
                result = TaskData.TaskProcessStatus.Success;
            }
            else if (taskDataListJoined.Any(task => task.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten))
            {
                result = TaskData.TaskProcessStatus.NotOverwritten;
            }
            else if (taskDataListJoined.Any(task => task.ProcessStatus == TaskData.TaskProcessStatus.NoMatch))
            {
                result = TaskData.TaskProcessStatus.NoMatch;
            }

            return result;
        }

        /// <summary>
        /// True only when at least one main task has a status other than NoMatch and all such tasks
        /// succeeded. When combineSuccessAndNotOverwritten is true, NotOverwritten also counts as
        /// success.
        /// </summary>
        public bool GetAllMainTasksHaveSucceeded(bool combineSuccessAndNotOverwritten = true)
        {
            bool result = false;
            // Notifications are excluded, and NoMatch tasks are removed before judging. For
            // example, [Success, NotOverwritten, NoMatch] becomes [Success, NotOverwritten], which
            // gives true only when combining.
            List<TaskData> list = GetMainTaskDataListJoined().Where(task => task.ProcessStatus != TaskData.TaskProcessStatus.NoMatch).ToList();
            // An item whose main tasks are all NoMatch, or that has none, gives false rather than
            // counting as a success.
            if (!list.Any())
            {
                result = false;
            }
            else if (list.All(task => task.ProcessStatus == TaskData.TaskProcessStatus.Success))
            {
                result = true;
            }
            else if (combineSuccessAndNotOverwritten && list.All(task => task.ProcessStatus == TaskData.TaskProcessStatus.Success || task.ProcessStatus == TaskData.TaskProcessStatus.NotOverwritten))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// The same error test as GetProcessStatus, except that only main tasks count, so a failed
        /// notification does not make this true.
        /// </summary>
        public bool GetAnyMainTaskHadErrors()
        {
            bool result = false;
            List<TaskData> mainTaskDataListJoined = GetMainTaskDataListJoined();
            if (GroupBuildingFailed || GroupDataExtractionFailed || ReadingMetadataFailed || ReadingDocumentTextFailed || mainTaskDataListJoined.Any(task => task.ProcessStatus == TaskData.TaskProcessStatus.Error))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// True when at least two main tasks ran and at least one succeeded while at least one
        /// failed. For example, [Success, Error] gives true, but [Success, NotOverwritten] gives
        /// false.
        /// </summary>
        public bool GetIsPartialProcessing()
        {
            List<TaskData> list = GetMainTaskDataListJoined();
            // A single task cannot be partly processed, so fewer than two main tasks always give
            // false.
            if (list.Count < 2)
            {
                return false;
            }

            bool flag = list.Any(task => task.ProcessStatus == TaskData.TaskProcessStatus.Success);
            bool flag2 = list.Any(task => task.ProcessStatus == TaskData.TaskProcessStatus.Error);
            // Statuses other than Success and Error, such as NotOverwritten or NoMatch, neither
            // help nor prevent this result.
            return flag && flag2;
        }

        /// <summary>
        /// Reads only the item-level flag, not whether any task ended with NoMatch.
        /// </summary>
        public bool GetIsNoMatch()
        {
            return IsNoMatch;
        }

        /// <summary>
        /// Collects the output locations of every task result, notifications included, in the order
        /// of GetTaskDataListJoined. Empty or null destinations are added as they are.
        /// </summary>
        public List<string> GetStoragePaths()
        {
            List<string> list = new List<string>();
            foreach (TaskData taskData in GetTaskDataListJoined())
            {
                // Tasks that expose a destination through IGetTaskDestination are taken here. The
                // continue skips the print check, so a type that matched both would contribute
                // only this destination.
                if (taskData is IGetTaskDestination)
                {
                    list.Add(((IGetTaskDestination)taskData).Destination);
                    continue;
                }

                // A print job has a storage path only when it printed to a file, so printing to a
                // printer adds nothing.
                if (taskData is TaskDataPrint && !string.IsNullOrEmpty(((TaskDataPrint)taskData).PrintToFileDestination))
                {
                    list.Add(((TaskDataPrint)taskData).PrintToFileDestination);
                }
            }

            return list;
        }

        #endregion
    }
}
