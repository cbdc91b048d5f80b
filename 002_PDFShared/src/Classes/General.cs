using Newtonsoft.Json;
using PDFShared.Classes._Profile;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace PDFShared.Classes
{
    /// <summary>
    /// Holds a profile's general options and schedule. The backing fields carry the defaults, so a
    /// new instance starts active, named as a new profile, colored light sky blue, with three
    /// reprocess iterations and empty wait and schedule lists.
    /// </summary>
    public class General
    {
        private bool activeField = true;
        private int idField;
        private DateTime creationTimeField = DateTime.MinValue;
        private DateTime modifiedTimeField = DateTime.MinValue;
        private DateTime deactivatedSinceField = DateTime.MinValue;
        private string nameField = SharedGlobalStrings.NeuesProfil;
        private string commentField;
        private Color colorField = Color.LightSkyBlue;
        private bool showColorField;
        private PasswordManager passwordManagerField = new PasswordManager();
        private RetrySettings retrySettingsField = new RetrySettings();
        private bool stopProcessingAfterApplyingField;
        /// <summary>
        /// No default list is set here, and null is skipped on save, so callers must handle a null
        /// list.
        /// </summary>
        private List<int> acknowledgedEarlierStopProfileIdsField;

        private bool extractValuesOnlyOnceField;
        private FileGroupWaitModes fileGroupWaitModeField;
        private List<int> waitForFileGroupProfileIdsField = [];
        private bool useProfileProcessingScheduleField;
        private List<ProcessingTimeSlot> processingScheduleField = [];
        private bool treatRecurringFilesAsNewField;
        private bool reprocessFileField;
        private int reprocessIterationCountField = 3;
        private int delayBeforeProcessingSecondsField;
        private Postponement postponementField = new Postponement();
        private int deferredCountForSortingField;
        private bool revalidateFilterBeforeEachTaskField;
        private bool continueTasksAfterNotOverwrittenField;
        private bool keepSignedFilesUnchangedField;

        public General()
        {

        }

        /// <summary>
        /// Returns the number of advanced options that are currently active (not at their default/inactive state).
        /// </summary>
        public static int GetActiveAdvancedOptionCount(General general)
        {
            // A null General counts as having no active options instead of throwing.
            if (general == null)
                return 0;

            int count = 0;

            if (general.ExtractValuesOnlyOnce)
                count++;
            // WaitForAll is the default mode, so only the other two modes count as a change.
            if (general.FileGroupWaitMode != FileGroupWaitModes.WaitForAll)
                count++;
            if (general.UseProfileProcessingSchedule)
                count++;
            // Only a positive delay counts; zero and negative values are treated as inactive.
            if (general.DelayBeforeProcessingSeconds > 0)
                count++;
            if (general.RevalidateFilterBeforeEachTask)
                count++;
            if (general.ContinueTasksAfterNotOverwritten)
                count++;
            if (general.KeepSignedFilesUnchanged)
                count++;
            // Null RetrySettings and Postponement are tolerated and counted as inactive, since
            // they can be replaced through their setters.
            if (general.RetrySettings != null && general.RetrySettings.Active)
                count++;
            if (general.TreatRecurringFilesAsNew)
                count++;
            if (general.ReprocessFile)
                count++;
            if (general.Postponement != null && general.Postponement.PostponeProcessing)
                count++;

            return count;
        }

        /// <summary>
        /// Convenience overload that includes Notification-level options.
        /// </summary>
        public static int GetActiveAdvancedOptionCount(Profile profile)
        {
            if (profile == null)
                return 0;

            // The profile overload adds at most one option on top of the General count, so the
            // total can reach twelve.
            int count = GetActiveAdvancedOptionCount(profile.General);

            // Only an inactivity mode other than NotInUse counts; a missing Notification counts as
            // inactive.
            if (profile.Notification != null && profile.Notification.InactivityMode != Notification.InactivityModes.Off)
                count++;

            return count;
        }

        /// <summary>
        /// Returns a short human-readable label for a FileGroupWaitModes value (used in export/tooltips).
        /// </summary>
        public static string GetFileGroupWaitModeDescription(FileGroupWaitModes mode)
        {
            switch (mode)
            {
                case FileGroupWaitModes.WaitForAll: return SharedGlobalStrings.AufAlleDateigruppenWarten;
                case FileGroupWaitModes.WaitForSelected: return SharedGlobalStrings.AufAusgewaehlteProfileWarten;
                case FileGroupWaitModes.WaitForNone: return SharedGlobalStrings.NichtAufDateigruppenWarten;
                // An unlisted mode falls back to its enum name so the label is never empty.
                default: return mode.ToString();
            }
        }

        public int Id { get => idField; set => idField = value; }
        /// <summary>
        /// A fresh Guid is generated for every new instance; a deserialized value replaces it, so
        /// only profiles without a stored value get a new one on load.
        /// </summary>
        public Guid SecondaryId { get; set; } = Guid.NewGuid();
        public bool Active { get => activeField; set => activeField = value; }
        public DateTime CreationTime { get => creationTimeField; set => creationTimeField = value; }
        public DateTime ModifiedTime { get => modifiedTimeField; set => modifiedTimeField = value; }
        public DateTime DeactivatedSince { get => deactivatedSinceField; set => deactivatedSinceField = value; }
        public string Name { get => nameField; set => nameField = value; }
        public string Comment { get => commentField; set => commentField = value; }
        public Color Color { get => colorField; set => colorField = value; }
        public bool ShowColor { get => showColorField; set => showColorField = value; }
        public PasswordManager PasswordManager { get => passwordManagerField; set => passwordManagerField = value; }
        public RetrySettings RetrySettings { get => retrySettingsField; set => retrySettingsField = value; }

        /// <summary>
        /// Wenn True wird nach der Anwendung dieses Profils die Bearbeitung abgebrochen und das aktuelle PDF nicht an weitere Profile weitergeleitet.
        /// Dient der Performance, wenn keine weitere Bearbeitung benötigt wird.
        /// </summary>
        public bool StopProcessingAfterApplying { get => stopProcessingAfterApplyingField; set => stopProcessingAfterApplyingField = value; }
        /// <summary>
        /// A null list is left out of the saved JSON, keeping older files free of the key until the
        /// list is set.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<int> AcknowledgedEarlierStopProfileIds
        {
            get => acknowledgedEarlierStopProfileIdsField;
            set => acknowledgedEarlierStopProfileIdsField = value;
        }

        /// <summary>
        /// Wenn True wird der Suchwert nur beim Import der Datei extrahiert. 
        /// Bei nachträglichen Änderungen am Suchwert wird der originale Suchwert nicht mehr verändert.
        /// Ansatz wurde aus Performance-Gründen gewählt.
        /// </summary>
        public bool ExtractValuesOnlyOnce { get => extractValuesOnlyOnceField; set => extractValuesOnlyOnceField = value; }

        /// <summary>
        /// Legt fest, auf welche anderen Profile bzw. Dateigruppen gewartet wird oder ob nicht auf andere Dateigruppen gewartet werden soll.
        /// </summary>
        public FileGroupWaitModes FileGroupWaitMode
        {
            get => fileGroupWaitModeField;
            set => fileGroupWaitModeField = value;
        }

        /// <summary>
        /// If <see cref="FileGroupWaitMode"/> is <see cref="FileGroupWaitModes.WaitForSelected"/> then these profiles are involved to mutually wait for each other's file group status.
        /// </summary>
        public List<int> WaitForFileGroupProfileIds
        {
            get => waitForFileGroupProfileIdsField;
            set => waitForFileGroupProfileIdsField = value;
        }

        /// <summary>
        /// Wenn True wird für dieses Profil ein eigener Bearbeitungsplan berücksichtigt.
        /// </summary>
        public bool UseProfileProcessingSchedule { get => useProfileProcessingScheduleField; set => useProfileProcessingScheduleField = value; }

        /// <summary>
        /// Ein neuer Bearbeitungsplan für diese eine Profil (der Profile-Zeitplan ist deaktiviert). Nur wenn <see cref="UseProfileProcessingSchedule"/> True ist.
        /// </summary>
        public List<ProcessingTimeSlot> ProcessingSchedule
        {
            get => processingScheduleField;
            set => processingScheduleField = value;
        }

        /// <summary>
        /// Considers the full path instead of just the filename when determining whether a file has been seen before or not
        /// </summary>
        public bool TreatRecurringFilesAsNew { get => treatRecurringFilesAsNewField; set => treatRecurringFilesAsNewField = value; }

        /// <summary>
        /// Nach der Bearbeitung des Profils wird die Datei erneut geladen und bearbeitet<para/>
        /// Entspricht der folgenden Logik:<para/>
        /// IF ReprocessFile THEN<para/>
        ///   FOR i := 1 TO ReprocessIterationCount DO<para/>
        ///     Zwischenstand = AnwendenDesProfils(Originaldatei)<para/>
        ///     Wenn Zwischenstand verändert wurde, betrachte Zwischenstand als neue Originaldatei<para/>
        ///   END FOR<para/>
        /// END IF<para/>
        /// </summary>
        public bool ReprocessFile { get => reprocessFileField; set => reprocessFileField = value; }

        /// <summary>
        /// How many iterations should <see cref="ReprocessFile"/> apply maximum?
        /// </summary>
        public int ReprocessIterationCount { get => reprocessIterationCountField; set => reprocessIterationCountField = value; }

        /// <summary>
        /// The time between file detection (the moment a file was detected)
        /// and the actual processing of the profile (e.g. applying measures,
        /// extracting values, filtering, notification) on a per-profile basis.
        /// 
        /// This setting is useful when files are generated incrementally or dynamically.
        /// Waiting briefly until the file is fully completed means that subsequent
        /// profiles will see the final version of the file.
        /// </summary>
        public int DelayBeforeProcessingSeconds { get => delayBeforeProcessingSecondsField; set => delayBeforeProcessingSecondsField = value; }

        /// <summary>
        /// Settings for postponing (delaying) processing of this profile.
        /// </summary>
        public Postponement Postponement { get => postponementField; set => postponementField = value; }

        /// <summary>
        /// Runtime-only counter that tracks how many consecutive times this profile has been
        /// deferred by the FileGroupTaskManager (waiting for a dependency to finish).
        /// Used to push persistently-deferred profiles to the end of the task queue.
        /// NOT persisted — starts from zero after a restart of the service.
        /// </summary>
        [JsonIgnore]
        public int DeferredCountForSorting { get => deferredCountForSortingField; set => deferredCountForSortingField = value; }

        /// <summary>
        /// Enable this option to re-evaluate the Filter against the live input document
        /// immediately before each task executes, so changes made by upstream tasks in the
        /// chain are picked up.
        /// </summary>
        public bool RevalidateFilterBeforeEachTask { get => revalidateFilterBeforeEachTaskField; set => revalidateFilterBeforeEachTaskField = value; }

        /// <summary>
        /// Opt-in relaxation of the "stop on first undelivered task" behavior. Applies when a
        /// task's OverwriteOriginal setting was ignored; when enabled, processing continues
        /// with the next task instead of aborting the remaining tasks.
        /// </summary>
        public bool ContinueTasksAfterNotOverwritten { get => continueTasksAfterNotOverwrittenField; set => continueTasksAfterNotOverwrittenField = value; }

        /// <summary>
        /// Opt-in safeguard for digitally signed PDFs: when enabled, tasks that would
        /// invalidate existing signatures leave signed files unchanged.
        /// </summary>
        public bool KeepSignedFilesUnchanged { get => keepSignedFilesUnchangedField; set => keepSignedFilesUnchangedField = value; }


        /// <summary>
        /// Indicates how PDFShared
        /// should wait for other profiles (their file groups).
        /// </summary>
        public enum FileGroupWaitModes
        {
            /// <summary>
            /// Wait for all other profiles.<para/>
            /// This is the default.
            /// </summary>
            WaitForAll,

            /// <summary>
            /// Wait for a specified set of profiles.<para/>
            /// This property can be specified per profile.
            /// </summary>
            WaitForSelected,

            /// <summary>
            /// Do not wait for any other profiles.<para/>
            /// This property can be specified per profile.
            /// </summary>
            WaitForNone
        }
    }
}
