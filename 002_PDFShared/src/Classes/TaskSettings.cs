/*
 * Base class for task settings and home of the Types enum. Each instance gets a fresh Guid Id and
 * starts inactive. Subclasses override GetTaskType, which returns None here. The static helpers
 * classify a Types value: GetTaskTypeAsString maps it to a localized label, and
 * CreatesNewDocuments and SupportsOverwriteOriginal answer yes-or-no questions about it.
 * NormalizePathPatterns forwards to the storage manager of any subclass that implements
 * IStorageManager.
 */
using System;

namespace PDFShared.Classes
{
    public class TaskSettings : ITaskSettings, IActiveStatus
    {
        public TaskSettings()
        {
            // Runs on every construction, so each new object gets its own Id; the public setter
            // lets other code replace it afterwards.
            this.Id = Guid.NewGuid();
        }

        /// <summary>
        /// New tasks are inactive, and TaskOrderHints skips inactive tasks in every count and
        /// check.
        /// </summary>
        public bool Active { get; set; } = false;
        public Guid Id { get; set; }

        /// <summary>
        /// Covers the 25 members from Rename through SaveToDatabase. None and every member from
        /// AllTasksPage on reach default and get an empty string, so a new task type needs its own
        /// case here to get a label.
        /// </summary>
        public static string GetTaskTypeAsString(Types type)
        {
            switch (type)
            {
                case Types.Rename: return SharedGlobalStrings.DateiUmbenennen;
                case Types.Move: return SharedGlobalStrings.DateiVerschieben;
                case Types.Copy: return SharedGlobalStrings.DateiKopieren;
                case Types.SaveExtract: return SharedGlobalStrings.ExtraktSpeichern;
                case Types.Print: return SharedGlobalStrings.DateiDrucken;
                case Types.Merge: return SharedGlobalStrings.DateienZusammenfügen;
                case Types.Split: return SharedGlobalStrings.DateiAufteilen;
                case Types.SendEmail: return SharedGlobalStrings.DateiVersenden;
                case Types.OCR: return SharedGlobalStrings.DateiDurchsuchbarMachen;
                case Types.Delete: return SharedGlobalStrings.DateiLöschen;
                case Types.Compress: return SharedGlobalStrings.DateiKomprimieren;
                case Types.ChangeFileProtection: return SharedGlobalStrings.DateischutzÄndern;
                case Types.UseTemplate: return SharedGlobalStrings.VorlageVerwenden;
                case Types.EmbedAttachments: return SharedGlobalStrings.AnhängeEinbetten;
                case Types.SaveAttachments: return SharedGlobalStrings.AnhängeSpeichern;
                case Types.CreateZugferd: return SharedGlobalStrings.ZUGFeRDDateiErzeugen;
                case Types.ConvertToPdfA: return SharedGlobalStrings.InPdfAUmwandeln;
                case Types.RemovePages: return SharedGlobalStrings.SeitenEntfernen;
                case Types.AddAnnotations: return SharedGlobalStrings.AnnotationHinzufügen;
                case Types.InsertBarcode: return SharedGlobalStrings.BarcodeEinfügen;
                case Types.ReplaceContent: return SharedGlobalStrings.InhaltErsetzen;
                case Types.FlattenPages: return SharedGlobalStrings.SeitenGlätten;
                case Types.AutoRotatePages: return SharedGlobalStrings.SeitenAutomatischDrehen;
                case Types.RedactText: return SharedGlobalStrings.TextSchwärzen;
                case Types.SaveToDatabase: return SharedGlobalStrings.InDatenbankSpeichern;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Subclasses return their own constant. An instance of this base class reports None, which
        /// gives an empty label and false from both classification helpers.
        /// </summary>
        public virtual Types GetTaskType()
        {
            return Types.None;
        }

        /// <summary>
        /// Subclasses that don't implement IStorageManager get no work here, and a null
        /// StorageManager is skipped by the null-conditional call.
        /// </summary>
        public virtual void NormalizePathPatterns()
        {
            if (this is IStorageManager storageManager)
            {
                storageManager.StorageManager?.NormalizePathPatterns();
            }
        }

        /// <summary>
        /// Works as an exclusion list: seven values return false and every other member returns
        /// true, including Copy, Split and the members from AllTasksPage onward. For example, Merge
        /// gives true and Move gives false, and a newly added member gives true unless it is added
        /// to this list.
        /// </summary>
        public static bool CreatesNewDocuments(Types type)
        {
            return type != Types.None
                   && type != Types.Rename
                   && type != Types.Move
                   && type != Types.Delete
                   && type != Types.SendEmail
                   && type != Types.SaveExtract
                   && type != Types.SaveToDatabase;
        }

        /// <summary>
        /// Works as an allow-list of 14 types, so a new member gives false until it is added. Copy,
        /// Split, UseTemplate, SaveAttachments and ChangeFileProtection return true from
        /// CreatesNewDocuments but false here.
        /// </summary>
        public static bool SupportsOverwriteOriginal(Types type)
        {
            switch (type)
            {
                case Types.Print:
                case Types.Merge:
                case Types.OCR:
                case Types.Compress:
                case Types.EmbedAttachments:
                case Types.CreateZugferd:
                case Types.ConvertToPdfA:
                case Types.RemovePages:
                case Types.AddAnnotations:
                case Types.InsertBarcode:
                case Types.ReplaceContent:
                case Types.FlattenPages:
                case Types.AutoRotatePages:
                case Types.RedactText:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Members take implicit values in declaration order starting at 0, so inserting or
        /// reordering members changes the numbers of all later ones; any stored integer form of
        /// these values would then map to a different member.
        /// </summary>
        public enum Types
        {
            /// <summary>
            /// Value 0, so it is the default of an unassigned Types field and the value the base
            /// GetTaskType returns.
            /// </summary>
            None,
            Rename,
            Move,
            Copy,
            SaveExtract,
            Print,
            Merge,
            Split,
            SendEmail,
            OCR,
            Delete,
            Compress,
            ChangeFileProtection,
            UseTemplate,
            EmbedAttachments,
            SaveAttachments,
            CreateZugferd,
            ConvertToPdfA,
            RemovePages,
            AddAnnotations,
            InsertBarcode,
            ReplaceContent,
            FlattenPages,
            AutoRotatePages,
            RedactText,
            SaveToDatabase,

            // Another version's three-tab print page (TaskSettingsPanel2) names this for its caption.
            AllTasksPage,
            // The main program's screenshot captures name these.
            ADOBE_PDF,
            AddEditData,
            AddFieldsTaskControl,
            AddParallelFieldsTaskControl,
            AddTableTaskControl,
            AttachAdditionalDocumentsTaskControl,
            AuomaticDocumentPosting,
            Barcode,
            Batch,
            COPY_FILE,
            CSV,
            ChangeNamingConventionTaskControl,
            CompanyConnect,
            Compression,
            Connector,
            Conversion,
            ConvertToPDF_ePower_TaskControl,
            CopyFileGroupTaskControl,
            CreateSnippetsTaskControl,
            Database,
            DatabaseDataExtractorTaskControl,
            DeleteFiles,
            DeleteFilesFromFolders,
            DeployFilesFromInputFolderToWatchFolders,
            EmailFetcher,
            EmailRules,
            EmailSender,
            Export,
            ExportEDI,
            ExportEMAIL,
            ExtractionRule,
            ExtractionRules,
            FTPOptimal,
            GetFaxStatus,
            Ignore_pages,
            ImportOutputDataIntoDatabaseViaODBC,
            IsCountLimiter,
            JsonDataExtractorTaskControl,
            LoadingRules,
            MSProject,
            MergeFiles,
            MergePages,
            Milestone,
            Model,
            Monitoring,
            MoveFilesFolders,
            MyVSaccountingFileImports,
            Not_deleting,
            OD4B,
            OrientationSensitiveChunks,
            PDFSearch,
            PJL,
            PatternDataExtractionTaskControl,
            PatternDataExtractorTaskControl,
            PrintFiles,
            PrintFilesIntoFolders,
            ProclamationUpload,
            ProclamationUploadNY,
            ProclamationVoiceMail,
            ProclamationVoiceMailSmartPEG,
            ProfileFTPQueueTasks,
            PublishToWebServer,
            QRCode,
            ReadBarcodeTaskControl,
            RenameFile,
            RenameFiles,
            RunCommandLineTaskControl,
            S3TransferClientSync,
            Save,
            Scan,
            ScriptingTaskControl,
            Search_barcode_in_text,
            SharedFolderImport,
            SplitFiles,
            Split_by_bookmarks,
            StorageManager,
            SubmitToDMSTaskControl,
            SubmitToOnlineQAWorkflow,
            Task_Convert_Image,
            Task_Convert_Office,
            Task_Decrypt,
            Task_Execute_PowerShell,
            Task_Notifications,
            Task_Print,
            Task_Rename_File,
            Task_Reorder_ConvertPDFA,
            Task_StampAnnotation,
            Task_Start_Folder,
            TextTrain,
            VIEW_PDF,
            ValidationScriptingTaskControl,
            VisaChangeCountDetect,
            VisaChangeSmart,
            WINDOWS_PRINTER,
            // The older storage page (ucProfileStorage) names this: a copy for which only the file name is set.
            FileCopying
        }
    }
}
