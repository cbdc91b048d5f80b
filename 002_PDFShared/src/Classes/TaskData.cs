using System;

namespace PDFShared.Classes
{
    /// <summary>
    /// Base record for one step's result. Subclasses add step-specific figures, and each subclass
    /// needs its own entry in GetTaskType or it reports as Types.None.
    /// </summary>
    public class TaskData : IGetTaskProcessStatus
    {
        #region Enums öffentlich  

        public enum TaskProcessStatus
        {
            /// <summary>
            ///  Unbearbeitet
            /// </summary>
            None,

            /// <summary>
            /// Erfolg
            /// </summary>
            Success,

            /// <summary>
            /// Fehler
            /// </summary>
            Error,

            /// <summary>
            /// Kein Treffer
            /// </summary>
            NoMatch,

            /// <summary>
            /// Kein Text
            /// </summary>
            NoText,

            /// <summary>
            /// Nicht überschrieben
            /// </summary>
            NotOverwritten,

            // The main program's editors/menus list these names.
            Dismissed,
            Pending,
            Processing,
            Waiting
        }

        #endregion
        #region Felder  

        /// <summary>
        /// Verarbeitungsstatus der Aufgabe.
        /// </summary>
        private TaskProcessStatus _processStatus;

        /// <summary>
        /// Fehlermeldung, die auftritt, wenn die Verarbeitung fehlgeschlagen ist.
        /// </summary>
        private string _errorMessage = null!;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="TaskData"/>.
        /// </summary>
        public TaskData()
        {
            // A new record starts unprocessed with an empty message, so the report helpers return
            // empty text until a step sets them.
            ProcessStatus = TaskProcessStatus.None;
            // Set to empty rather than left null, so string concatenation and IsNullOrEmpty checks
            // behave predictably.
            ErrorMessage = string.Empty;
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Ruft den Verarbeitungsstatus der Aufgabe ab oder legt diesen fest.
        /// </summary>
        public TaskProcessStatus ProcessStatus
        {
            get => _processStatus;
            set => _processStatus = value;
        }

        /// <summary>
        /// Ruft die Fehlermeldung ab, die auftritt, wenn die Verarbeitung fehlgeschlagen ist, oder legt diese fest.
        /// </summary>
        public string ErrorMessage
        {
            get => _errorMessage;
            set => _errorMessage = value;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Erstellt eine Kopie dieser Instanz.
        /// </summary>
        /// <returns>Eine Kopie dieser Instanz.</returns>
        public virtual object GetCopy()
        {
            // Every subclass overrides this with the same call, so the copy is made from the
            // runtime type and keeps the subclass fields.
            return Serializer.GetObjectCopy(this);
        }

        /// <summary>
        /// Ruft eine textuelle Beschreibung des Verarbeitungsstatus ab.
        /// </summary>
        /// <returns>Ein String, der den Verarbeitungsstatus beschreibt.</returns>
        public string GetProcessStatusText()
        {
            return GetProcessStatusText(ProcessStatus);
        }

        /// <summary>
        /// Ruft die formatierte Fehlermeldung ab.
        /// </summary>
        /// <returns>Ein String, der die formatierte Fehlermeldung zurückgibt.</returns>
        public string GetErrorMessageFormatted()
        {
            // The prefix is added only when there is a message, so a record without an error gives
            // an empty string rather than a bare prefix.
            if (!string.IsNullOrEmpty(ErrorMessage))
                return StringTable.Get(-839584336) + ErrorMessage;

            return string.Empty;
        }

        /// <summary>
        /// Ruft eine textuelle Beschreibung des Verarbeitungsstatus ab.
        /// </summary>
        /// <param name="processStatus">Der Verarbeitungsstatus der Aufgabe.</param>
        /// <returns>Ein String, der den Verarbeitungsstatus beschreibt.</returns>
        public static string GetProcessStatusText(TaskProcessStatus processStatus)
        {
            // Any value outside the listed members falls through to the empty string below, so
            // adding an enum member without a case gives an empty status text.
            switch (processStatus)
            {
                case TaskProcessStatus.None:
                    return SharedGlobalStrings.Unbearbeitet;
                case TaskProcessStatus.Success:
                    return SharedGlobalStrings.Erfolg;
                case TaskProcessStatus.Error:
                    return SharedGlobalStrings.Fehler;
                case TaskProcessStatus.NoMatch:
                    return SharedGlobalStrings.KeinTreffer;
                case TaskProcessStatus.NoText:
                    return SharedGlobalStrings.KeinText;
                case TaskProcessStatus.NotOverwritten:
                    return SharedGlobalStrings.NichtÜberschrieben;
            }

            return string.Empty;
        }

        /// <summary>
        /// Ruft den Präfix für die Berichtsdaten des Verarbeitungsstatus ab.
        /// </summary>
        /// <returns>Ein String, der den Präfix für die Berichtsdaten des Verarbeitungsstatus darstellt.</returns>
        public string GetReportDataProcessStatusPrefix()
        {
            // None has no case here, so an unprocessed record gets an empty status between the
            // surrounding texts rather than the "Unbearbeitet" text.
            string processStatus = string.Empty;

            switch (ProcessStatus)
            {
                case TaskProcessStatus.Success:
                    // Success uses its own text here instead of SharedGlobalStrings.Erfolg, so the
                    // report prefix can differ from GetProcessStatusText for the same status.
                    processStatus = StringTable.Get(-839628523);
                    break;
                case TaskProcessStatus.Error:
                    processStatus = SharedGlobalStrings.Fehler;
                    break;
                case TaskProcessStatus.NoMatch:
                    processStatus = SharedGlobalStrings.KeinTreffer;
                    break;
                case TaskProcessStatus.NoText:
                    processStatus = SharedGlobalStrings.KeinText;
                    break;
                case TaskProcessStatus.NotOverwritten:
                    processStatus = SharedGlobalStrings.NichtÜberschrieben;
                    break;
            }

            // The status is always wrapped by the two texts, even when it is empty.
            return StringTable.Get(-839588689) + processStatus + StringTable.Get(-839588697);
        }

        /// <summary>
        /// Ruft die Fehlermeldung für die Berichtsdaten ab.
        /// </summary>
        /// <returns>Ein String, der die Fehlermeldung für die Berichtsdaten darstellt.</returns>
        public string GetReportDataErrorMessage()
        {
            // This follows the same rule as GetErrorMessageFormatted but uses a different prefix
            // for report output.
            if (!string.IsNullOrEmpty(ErrorMessage))
                return StringTable.Get(-839589042) + ErrorMessage;

            return string.Empty;
        }

        #endregion

        #region Methoden öffentlich  (#region nicht verwenden)  

        /// <summary>
        /// Ermittelt den Typ der Aufgabe basierend auf der Instanz.
        /// </summary>
        /// <returns>Ein TaskSettings.Types-Enum, das den Typ der Aufgabe darstellt.</returns>
        public TaskSettings.Types GetTaskType()
        {
            // The checks use "is", so a subclass of one of these types matches its base type's
            // entry. Checks that come earlier take precedence.
            if (this is TaskDataMerge)
                return TaskSettings.Types.Merge;

            if (this is TaskDataSplit)
                return TaskSettings.Types.Split;

            if (this is TaskDataSaveAttachments)
                return TaskSettings.Types.SaveAttachments;

            if (this is TaskDataSaveExtract)
                return TaskSettings.Types.SaveExtract;

            if (this is TaskDataRename)
                return TaskSettings.Types.Rename;

            if (this is TaskDataPrint)
                return TaskSettings.Types.Print;

            if (this is TaskDataMove)
                return TaskSettings.Types.Move;

            if (this is TaskDataCopy)
                return TaskSettings.Types.Copy;

            if (this is TaskDataOCR)
                return TaskSettings.Types.OCR;

            if (this is TaskDataSendEmail)
                return TaskSettings.Types.SendEmail;

            if (this is TaskDataDelete)
                return TaskSettings.Types.Delete;

            if (this is TaskDataChangeFileProtection)
                return TaskSettings.Types.ChangeFileProtection;

            if (this is TaskDataUseTemplate)
                return TaskSettings.Types.UseTemplate;

            if (this is TaskDataCompress)
                return TaskSettings.Types.Compress;

            if (this is TaskDataEmbedAttachments)
                return TaskSettings.Types.EmbedAttachments;

            if (this is TaskDataAddAnnotations)
                return TaskSettings.Types.AddAnnotations;

            if (this is TaskDataInsertBarcode)
                return TaskSettings.Types.InsertBarcode;

            if (this is TaskDataReplaceContent)
                return TaskSettings.Types.ReplaceContent;

            if (this is TaskDataCreateZugferd)
                return TaskSettings.Types.CreateZugferd;

            if (this is TaskDataConvertToPdfA)
                return TaskSettings.Types.ConvertToPdfA;

            if (this is TaskDataRemovePages)
                return TaskSettings.Types.RemovePages;

            if (this is TaskDataFlattenPages)
                return TaskSettings.Types.FlattenPages;

            if (this is TaskDataAutoRotatePages)
                return TaskSettings.Types.AutoRotatePages;

            if (this is TaskDataRedactText)
                return TaskSettings.Types.RedactText;

            if (this is TaskDataSaveToDatabase)
                return TaskSettings.Types.SaveToDatabase;

            // Notify records map to None on purpose, the same value as an unknown type, so callers
            // cannot tell the two apart by this result.
            if (this is TaskDataNotify)
                return TaskSettings.Types.None;

            return TaskSettings.Types.None;
        }

        #endregion
    }
}
