// Holders of readable string names that the code reads and no file declares. Each value is the member's
// own name; a name of a character or separator holds that character, the IPC date format the round-trip format "o", the IPC flag's false text "False" and the registry roots' prefixes their root names (a file search pattern matches every file); Get(int) reaches PDFShared.HiddenStrings.

namespace PDFShared.Classes
{
    public static class Constants
    {
        public static string Get(int id) => HiddenStrings.Get(id);
        public const string ALL_WILDCARD = "*";
        public const string AMP = "AMP";
        public const string AVAILABLE_ITEM_FILES = "*";
        public const string AdditionalInformationSeparator = "AdditionalInformationSeparator";
        public const string AdditionalInformationSeparator2 = "AdditionalInformationSeparator2";
        public const string BACKSLASH = "\\";
        public const string CCacheFolderName = "CCacheFolderName";
        public const string CFileNameErrorFile = "CFileNameErrorFile";
        public const string CFileNameLogFile = "CFileNameLogFile";
        public const string CFileNameLogFileDi = "CFileNameLogFileDi";
        public const string CFileNameReportFile = "CFileNameReportFile";
        public const string CFilesInProcessFolderName = "CFilesInProcessFolderName";
        public const string CFilesToProcessFolderName = "CFilesToProcessFolderName";
        public const string CFlyGuardClientFileName = "CFlyGuardClientFileName";
        public const string CFlyGuardFileNameExtension = "CFlyGuardFileNameExtension";
        public const string CFlyGuardPDFJobsServiceFileName = "CFlyGuardPDFJobsServiceFileName";
        public const string CFlyGuardPDFServiceFileName = "CFlyGuardPDFServiceFileName";
        public const string CIxreBexCrashReportsFolderName = "CIxreBexCrashReportsFolderName";
        public const string CR = "\r";
        public const string CRLF = "\r\n";
        public const string CWorkFolderName = "CWorkFolderName";
        public const string ControlPropertyDisplayMember = "ControlPropertyDisplayMember";
        public const string ControlPropertyValueMember = "ControlPropertyValueMember";
        public const string DEFAULT_ITEM_FILE_EXT = "DEFAULT_ITEM_FILE_EXT";
        public const string DOLLAR = "DOLLAR";
        public const string DashSpace = "DashSpace";
        public const string FoundImagesReplaced = "FoundImagesReplaced";
        public const string InListSeparator = "InListSeparator";
        public const string InternalFolderName = "InternalFolderName";
        public const string LOWER_B = "b";
        public const string NO_VALUE_FOUND = "NO_VALUE_FOUND";
        public const string PendingProcessingFolderName = "PendingProcessingFolderName";
        public const string TaskNamespaceDateSetting = "TaskNamespaceDateSetting";
        public const string TaskNamespaceStorageSetting = "TaskNamespaceStorageSetting";
        public const string TaskNamespaceUseTemplate = "TaskNamespaceUseTemplate";
        public const string WRAP_CHAR = "WRAP_CHAR";
        public static class ColumnNames
        {
            public const string AdditionalInformation = "AdditionalInformation";
            public const string AnnotatedFiles = "AnnotatedFiles";
            public const string AutoRotatedPagesFiles = "AutoRotatedPagesFiles";
            public const string ChangedFileProtections = "ChangedFileProtections";
            public const string CompressedFiles = "CompressedFiles";
            public const string ConvertedToPdfA = "ConvertedToPdfA";
            public const string CopiedFiles = "CopiedFiles";
            public const string DatabaseEntries = "DatabaseEntries";
            public const string DeletedFiles = "DeletedFiles";
            public const string Details = "Details";
            public const string EmbeddedAttachments = "EmbeddedAttachments";
            public const string ErrorMessage = "ErrorMessage";
            public const string FileName = "FileName";
            public const string FileRecipients = "FileRecipients";
            public const string FlattenedPagesFiles = "FlattenedPagesFiles";
            public const string FurtherProcessedFiles = "FurtherProcessedFiles";
            public const string InsertedBarcodes = "InsertedBarcodes";
            public const string MergedFiles = "MergedFiles";
            public const string MovedFiles = "MovedFiles";
            public const string Notifications = "Notifications";
            public const string OCRedFiles = "OCRedFiles";
            public const string PartialDocuments_Split = "PartialDocuments_Split";
            public const string PrintedFiles = "PrintedFiles";
            public const string ProcessedDate = "ProcessedDate";
            public const string RedactedTextFiles = "RedactedTextFiles";
            public const string RemovedPagesFiles = "RemovedPagesFiles";
            public const string RenamedFiles = "RenamedFiles";
            public const string ReplacedContent = "ReplacedContent";
            public const string Result = "Result";
            public const string SourceDirectory = "SourceDirectory";
            public const string StoredAttachments = "StoredAttachments";
            public const string StoredExtracts = "StoredExtracts";
            public const string TaskProfileName = "TaskProfileName";
            public const string TaskStatus = "TaskStatus";
            public const string TaskType = "TaskType";
            public const string TemplatesUsed = "TemplatesUsed";
            public const string ZugferdFiles = "ZugferdFiles";
        }
        public static class DateFormat
        {
            public const string UniversalSortable = "UniversalSortable";
        }
        public static class RegistryKey
        {
            public const string ActivityHistory = "ActivityHistory";
            public const string LastHeartbeat = "LastHeartbeat";
            public const string SessionStart = "SessionStart";
        }
    }

    public static class Tags
    {
        public const string BackSlashedYear = "BackSlashedYear";
        public const string BackSlashedYearEnd = "BackSlashedYearEnd";
        public const string Day = "Day";
        public const string DayEnd = "DayEnd";
        public const string Minute = "Minute";
        public const string MinuteEnd = "MinuteEnd";
        public const string Month = "Month";
        public const string MonthAlsoDay = "MonthAlsoDay";
        public const string MonthEnd = "MonthEnd";
        public const string MonthEndAlsoDay = "MonthEndAlsoDay";
        public const string Search = "Search";
        public const string Second = "Second";
        public const string SecondEnd = "SecondEnd";
        public const string Time = "Time";
        public const string TimeAmPm = "TimeAmPm";
        public const string TimeEnd = "TimeEnd";
        public const string TimeEndAmPm = "TimeEndAmPm";
        public const string Year = "Year";
        public const string YearEnd = "YearEnd";
    }

    public static class GlobalStrings
    {
        public const string IPCDataKey_CancelPostProcessing = "IPCDataKey_CancelPostProcessing";
        public const string IPCDataKey_CatchUpScanInfo = "IPCDataKey_CatchUpScanInfo";
        public const string IPCDataKey_CheckingProfilesWithOwnScheduleOnly = "IPCDataKey_CheckingProfilesWithOwnScheduleOnly";
        public const string IPCDataKey_CurrentProcessingFileName = "IPCDataKey_CurrentProcessingFileName";
        public const string IPCDataKey_CurrentProcessingFolder = "IPCDataKey_CurrentProcessingFolder";
        public const string IPCDataKey_CurrentProcessingFullPath = "IPCDataKey_CurrentProcessingFullPath";
        public const string IPCDataKey_CurrentUserRegistryScratchPrefix = "HKEY_CURRENT_USER\\";
        public const string IPCDataKey_DelayBeforeProcessingInfo = "IPCDataKey_DelayBeforeProcessingInfo";
        public const string IPCDataKey_ErrorLogClearedUtc = "IPCDataKey_ErrorLogClearedUtc";
        public const string IPCDataKey_ExecutionStatus = "IPCDataKey_ExecutionStatus";
        public const string IPCDataKey_FlagFalseString = "False";
        public const string IPCDataKey_FoldersProcessedElsewhere = "IPCDataKey_FoldersProcessedElsewhere";
        public const string IPCDataKey_IsProcessing = "IPCDataKey_IsProcessing";
        public const string IPCDataKey_LastAlive = "IPCDataKey_LastAlive";
        public const string IPCDataKey_LastAutoBackup = "IPCDataKey_LastAutoBackup";
        public const string IPCDataKey_LastAutoBackupCheckByMainProgram = "IPCDataKey_LastAutoBackupCheckByMainProgram";
        public const string IPCDataKey_LastAutoBackup_Format = "o";
        public const string IPCDataKey_LastAutoReport = "IPCDataKey_LastAutoReport";
        public const string IPCDataKey_LastCheck = "IPCDataKey_LastCheck";
        public const string IPCDataKey_LastHeartbeat = "IPCDataKey_LastHeartbeat";
        public const string IPCDataKey_LastNewFilesFound = "IPCDataKey_LastNewFilesFound";
        public const string IPCDataKey_LastOptionsChange = "IPCDataKey_LastOptionsChange";
        public const string IPCDataKey_LastOutlookReleaseProcessId = "IPCDataKey_LastOutlookReleaseProcessId";
        public const string IPCDataKey_LastOutlookReleaseUtc = "IPCDataKey_LastOutlookReleaseUtc";
        public const string IPCDataKey_LastOutlookUseUtc = "IPCDataKey_LastOutlookUseUtc";
        public const string IPCDataKey_LastProcessing = "IPCDataKey_LastProcessing";
        public const string IPCDataKey_LastProcessingDetails = "IPCDataKey_LastProcessingDetails";
        public const string IPCDataKey_LastTimeoutFilePath = "IPCDataKey_LastTimeoutFilePath";
        public const string IPCDataKey_LocalMachineRegistryScratchPrefix = "HKEY_LOCAL_MACHINE\\";
        public const string IPCDataKey_MessageDisplayedIronSoftwareDeployment = "IPCDataKey_MessageDisplayedIronSoftwareDeployment";
        public const string IPCDataKey_MessageDisplayedMachineLearningDLLs = "IPCDataKey_MessageDisplayedMachineLearningDLLs";
        public const string IPCDataKey_PauseAfterSendingEmailStarted = "IPCDataKey_PauseAfterSendingEmailStarted";
        public const string IPCDataKey_PauseDuration = "IPCDataKey_PauseDuration";
        public const string IPCDataKey_PendingUserAction = "IPCDataKey_PendingUserAction";
        public const string IPCDataKey_PidPrefix = "IPCDataKey_PidPrefix";
        public const string IPCDataKey_PostponedFileCount = "IPCDataKey_PostponedFileCount";
        public const string IPCDataKey_ProcessingPauseAcknowledgedUtc = "IPCDataKey_ProcessingPauseAcknowledgedUtc";
        public const string IPCDataKey_ProcessingPausedUntilUtc = "IPCDataKey_ProcessingPausedUntilUtc";
        public const string IPCDataKey_ProcessorCurrentCount = "IPCDataKey_ProcessorCurrentCount";
        public const string IPCDataKey_ProcessorTotalCount = "IPCDataKey_ProcessorTotalCount";
        public const string IPCDataKey_ProgressInfo = "IPCDataKey_ProgressInfo";
        public const string IPCDataKey_ReportSettings = "IPCDataKey_ReportSettings";
        public const string IPCDataKey_SecondarySubgroupInfo = "IPCDataKey_SecondarySubgroupInfo";
        public const string IPCDataKey_ShowMainWindow = "IPCDataKey_ShowMainWindow";
        public const string IPCDataKey_ShutdownProcesses = "IPCDataKey_ShutdownProcesses";
        public const string IPCDataKey_ShutdownProcessesForUpdate = "IPCDataKey_ShutdownProcessesForUpdate";
        public const string IPCDataKey_ShutdownReasonHint = "IPCDataKey_ShutdownReasonHint";
        public const string IPCDataKey_StopServicesRequested = "IPCDataKey_StopServicesRequested";
        public const string IPCDataKey_WaitingForAdditionalFilesInfo = "IPCDataKey_WaitingForAdditionalFilesInfo";
        public const string IPCDataKey_WatcherCurrentCount = "IPCDataKey_WatcherCurrentCount";
        public const string IPCDataKey_WatcherCurrentFolderDisplayName = "IPCDataKey_WatcherCurrentFolderDisplayName";
        public const string IPCDataKey_WorkerProgressHeartbeat = "IPCDataKey_WorkerProgressHeartbeat";
        public const string IPCData_RegistryErrorSeparator = "IPCData_RegistryErrorSeparator";
        public const string PlaceholderPageCount = "PlaceholderPageCount";
        public const string PlaceholderPageNumber = "PlaceholderPageNumber";
    }
}

namespace PDFShared.Classes._Service
{
    public static class Resources
    {
        public const string MSG_EXENAME = "MSG_EXENAME";
        public const string MSG_KEYFOLDERLOCATION = "MSG_KEYFOLDERLOCATION";
        public const string MSG_VALDISABLEAPF = "MSG_VALDISABLEAPF";
        public const string Resources_GetExistingOrNewProcessedItem_ = "Resources_GetExistingOrNewProcessedItem_";
        public static class Strings
        {
            public const string IntervallZeitDatenDatei = "IntervallZeitDatenDatei";
            public const string Lizenz_nicht_mehr_gltig = "Lizenz_nicht_mehr_gltig";
            public const string Lizenz_wieder_gltig = "Lizenz_wieder_gltig";
            public const string ProcessorProcessName = "ProcessorProcessName";
            public const string processing_active = "processing_active";
        }
    }
}

namespace PDFShared.Language { }

namespace PDFShared
{
    public static class Strings
    {
        public static string Get(int id) => HiddenStrings.Get(id);
        public const string CarriageReturn = "\r";
        public const string CarriageReturnAndLineFeed = "\r\n";
        public const string LineFeed = "\n";
        public const string MenuOverheadLiterals = "MenuOverheadLiterals";
        public const string MenuOverheadPlaceholders = "MenuOverheadPlaceholders";
        public const string OutlookLogAcquireFailed = "OutlookLogAcquireFailed";
        public const string OutlookLogPrefix = "OutlookLogPrefix";
        public const string OutlookLogReacquireFailed = "OutlookLogReacquireFailed";
        public const string OutlookLogReacquired = "OutlookLogReacquired";
        public const string OutlookLogReleaseComFailed = "OutlookLogReleaseComFailed";
        public const string OutlookLogReleaseFailed = "OutlookLogReleaseFailed";
        public const string OutlookLogReleasedAfterIdle = "OutlookLogReleasedAfterIdle";
        public const string OutlookLogUseTimestampFailed = "OutlookLogUseTimestampFailed";
        public const string OutlookProcessName = "OutlookProcessName";
        public const string OutlookReleaseThreadName = "OutlookReleaseThreadName";
        public const string PathSeparator = "PathSeparator";
        public const string SpaceX = "SpaceX";
        public const string WildcardAny = "WildcardAny";
        public static class ProfileSettingsFields
        {
            public const string DataSettings = "DataSettings";
            public const string DataValue = "DataValue";
            public const string DataValueBasic = "DataValueBasic";
            public const string DataValueBasicDateListName = "DataValueBasicDateListName";
            public const string DataValueDateList = "DataValueDateList";
            public const string DataValueSettings = "DataValueSettings";
            public const string DataValueType = "DataValueType";
            public const string DataValueUseDateFormat = "DataValueUseDateFormat";
            public const string DataValueUseDateList = "DataValueUseDateList";
            public const string Files = "Files";
            public const string Header = "Header";
            public const string Index = "Index";
            public const string Name = "Name";
            public const string OCRSettingsEntity = "OCRSettingsEntity";
            public const string OCRSettingsImageDPI = "OCRSettingsImageDPI";
            public const string OCRSettingsOutputDPI = "OCRSettingsOutputDPI";
            public const string OCRSettingsOutputDPIMode = "OCRSettingsOutputDPIMode";
            public const string OCRSettingsSkipOCRIfTextFound = "OCRSettingsSkipOCRIfTextFound";
            public const string PrintSettings = "PrintSettings";
            public const string PrintSettingsAutoCenter = "PrintSettingsAutoCenter";
            public const string PrintSettingsAutoRotate = "PrintSettingsAutoRotate";
            public const string PrintSettingsPrintSize = "PrintSettingsPrintSize";
            public const string SplitMergeSettings = "SplitMergeSettings";
            public const string SplitNames = "SplitNames";
            public const string SplitPage = "SplitPage";
            public const string SplitPages = "SplitPages";
            public const string TaskRunCreateFile = "TaskRunCreateFile";
            public const string TaskRunCreateFileEntity = "TaskRunCreateFileEntity";
            public const string TaskRunData = "TaskRunData";
            public const string TaskRunExtractContent = "TaskRunExtractContent";
            public const string TaskRunFileProtection = "TaskRunFileProtection";
            public const string TaskRunFileProtectionEnable = "TaskRunFileProtectionEnable";
            public const string TaskRunFileProtectionManager = "TaskRunFileProtectionManager";
            public const string TaskRunFileProtectionManagerAllowFullRights = "TaskRunFileProtectionManagerAllowFullRights";
            public const string TaskRunFileProtectionOwnerPassword = "TaskRunFileProtectionOwnerPassword";
            public const string TaskRunFileProtectionUserPassword = "TaskRunFileProtectionUserPassword";
            public const string TaskRunOCR = "TaskRunOCR";
            public const string TaskRunOCRCondition = "TaskRunOCRCondition";
            public const string TaskRunOCRPage = "TaskRunOCRPage";
            public const string TaskRunPrintAdvanced = "TaskRunPrintAdvanced";
            public const string TaskRunPrintNup = "TaskRunPrintNup";
            public const string TaskRunPrintOverlay = "TaskRunPrintOverlay";
            public const string TaskRunSaveFile = "TaskRunSaveFile";
            public const string TaskRunSendAccountExchangeOnline = "TaskRunSendAccountExchangeOnline";
            public const string TaskRunSendAccountType = "TaskRunSendAccountType";
            public const string TaskRunSmtpAttachments = "TaskRunSmtpAttachments";
            public const string TaskRunSmtpAttachmentsFolder = "TaskRunSmtpAttachmentsFolder";
            public const string TaskRunSmtpAttachmentsPath = "TaskRunSmtpAttachmentsPath";
            public const string TaskRunSmtpAttachmentsSubFolder = "TaskRunSmtpAttachmentsSubFolder";
            public const string TaskRunSmtpEmail = "TaskRunSmtpEmail";
            public const string TaskRunSmtpEmailAccountType = "TaskRunSmtpEmailAccountType";
            public const string TaskRunSplitBranding = "TaskRunSplitBranding";
            public const string TaskRunSplitMerge = "TaskRunSplitMerge";
            public const string TaskRunSplitMergeSplitPages = "TaskRunSplitMergeSplitPages";
            public const string TaskRunTextExportSettings = "TaskRunTextExportSettings";
            public const string TaskSettings = "TaskSettings";
            public const string V6EmailAccountTypeSMTPValue = "V6EmailAccountTypeSMTPValue";
            public const string V6SendAccountTypeSMTPValue = "V6SendAccountTypeSMTPValue";
            public const string Version = "Version";
        }
    }

    public static class TS
    {
        public const string AcroForm = "AcroForm";
        public const string Annots = "Annots";
        public const string Comma = ",";
        public const string DocumentSplitter = "DocumentSplitter";
        public const string Fields = "Fields";
        public const string Kids = "Kids";
        public const string Temp = "Temp";
        public const string aster4 = "-";
        public const string aster6dotpdf = "*";
        public const string dotpdf = "dotpdf";
        public const string semicolon = ";";
    }
}
