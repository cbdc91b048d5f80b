using System;
using System.Collections.Generic;

namespace PDFShared.Classes._Options
{
    /// <summary>
    /// Holds the processing settings as plain get/set pairs; apart from
    /// FileAvailabilityTimeoutSeconds no setter validates or clamps, so ranges must be enforced by
    /// whoever assigns them.
    /// </summary>
    public class OptionsProcessing
    {
        private int mPauseUntilProcessingNextMessage;
        private int mCheckInterval = 120;
        private bool mLogErrors = true;
        private bool mNotifyOnErrors;
        private string mRecipientsOnErrors = string.Empty;
        /// <summary>
        /// Fixed anchor date for the processing window: only the time of day of ProcessFrom and
        /// ProcessTo is meaningful, and anchoring both on the same date keeps them comparable as
        /// plain DateTime values.
        /// </summary>
        public static readonly DateTime cDateForLimitProcessingWindow = new DateTime(2000, 1, 1, 0, 0, 0);
        private bool mLimitProcessingWindow;
        /// <summary>
        /// Starts empty, not null, so callers can test membership without a null check; replacing
        /// it through the setter can still assign null.
        /// </summary>
        private HashSet<DayOfWeek> mProcessWeekdays = new();
        /// <summary>
        /// Default window start is 09:00 on the anchor date, e.g. 2000-01-01 09:00:00.
        /// </summary>
        private DateTime mProcessFrom = cDateForLimitProcessingWindow.AddHours(9);
        /// <summary>
        /// Default window end is 17:00 on the same anchor date, so the default window runs 09:00 to
        /// 17:00.
        /// </summary>
        private DateTime mProcessTo = cDateForLimitProcessingWindow.AddHours(17);
        private bool mBlockingWaitingForFileGroupCompletion;
        private bool mMoveFilesCausingErrors;
        private string mPathForFilesCausingErrors = string.Empty;
        private bool mMoveFilesWithoutText;
        private string mPathForFilesWithoutText = string.Empty;
        private bool mSendFilesWithoutText;
        private string mRecipientsOnFilesWithoutText = string.Empty;
        private bool mIgnoreFilesWithoutText;
        private bool mMoveFilesNotMatchingFilterCriteria;
        private string mPathForFilesNotMatchingFilterCriteria = string.Empty;
        private bool mActivateMLForBarcodeDetection = true;

        // Timeout und Health-Check Optionen
        private int mFileProcessingTimeoutSeconds;
        /// <summary>
        /// Default of 10 minutes before a worker without progress is treated as stalled.
        /// </summary>
        private int mWorkerNoProgressTimeoutMinutes = 10; // Default: 10 Minuten
        private int mMaxCrashRetriesPerFile = 3; // Default: 3 Versuche
        private int mPDFInfoReaderTimeoutSeconds = cDefaultPDFInfoReaderTimeoutSeconds; // Default: 60 Sekunden
        /// <summary>
        /// Field default of mPDFInfoReaderTimeoutSeconds.
        /// </summary>
        public const int cDefaultPDFInfoReaderTimeoutSeconds = 60;

        // Hash-Tracking Optionen
        private bool mEnableFileHashTracking = true; // Default: Aktiviert
        /// <summary>
        /// Default of 90 days that hash entries for duplicate detection are kept.
        /// </summary>
        private int mFileHashRetentionDays = 90; // Default: 90 Tage (3 Monate)

        // Dateiverfügbarkeits-Optionen
        private int mFileAvailabilityTimeoutSeconds = 10; // Default: 10 Sekunden
        /// <summary>
        /// Upper bound used by the FileAvailabilityTimeoutSeconds setter.
        /// </summary>
        public const int cMaxFileAvailabilityTimeoutSeconds = 300;

        /// <summary>
        /// Zero switches the file size stability check off.
        /// </summary>
        private int mFileSizeStableSeconds = 0; // Default: 0 = deaktiviert
        private bool mExternalProcessorMode = false; // Default: false = integrierter Modus

        // Leerer Inputresult fuer Abfragen
        private bool mAllowEmptyInputResultForQueries = true; // Default: true = leere Werte erlaubt

        public int CheckInterval
        {
            get { return mCheckInterval; }
            set { mCheckInterval = value; }
        }

        public int PauseUntilProcessingNextMessage
        {
            get { return mPauseUntilProcessingNextMessage; }
            set { mPauseUntilProcessingNextMessage = value; }
        }

        public bool LogErrors
        {
            get { return mLogErrors; }
            set { mLogErrors = value; }
        }

        public bool NotifyOnErrors
        {
            get { return mNotifyOnErrors; }
            set { mNotifyOnErrors = value; }
        }

        public string RecipientsOnErrors
        {
            get { return mRecipientsOnErrors; }
            set { mRecipientsOnErrors = value; }
        }

        public bool LimitProcessingWindow
        {
            get { return mLimitProcessingWindow; }
            set { mLimitProcessingWindow = value; }
        }

        public HashSet<DayOfWeek> ProcessWeekdays
        {
            get { return mProcessWeekdays; }
            set { mProcessWeekdays = value; }
        }

        public DateTime ProcessFrom
        {
            get
            {
                return mProcessFrom;
            }
            set
            {
                mProcessFrom = value;
            }
        }

        public DateTime ProcessTo
        {
            get
            {
                return mProcessTo;
            }
            set
            {
                mProcessTo = value;
            }
        }

        public bool BlockingWaitingForFileGroupCompletion
        {
            get { return mBlockingWaitingForFileGroupCompletion; }
            set { mBlockingWaitingForFileGroupCompletion = value; }
        }

        public bool MoveFilesCausingErrors
        {
            get { return mMoveFilesCausingErrors; }
            set { mMoveFilesCausingErrors = value; }
        }

        public string PathForFilesCausingErrors
        {
            get { return mPathForFilesCausingErrors; }
            set { mPathForFilesCausingErrors = value; }
        }

        public bool MoveFilesWithoutText
        {
            get { return mMoveFilesWithoutText; }
            set { mMoveFilesWithoutText = value; }
        }

        public string PathForFilesWithoutText
        {
            get { return mPathForFilesWithoutText; }
            set { mPathForFilesWithoutText = value; }
        }

        public bool SendFilesWithoutText
        {
            get { return mSendFilesWithoutText; }
            set { mSendFilesWithoutText = value; }
        }

        public string RecipientsOnFilesWithoutText
        {
            get { return mRecipientsOnFilesWithoutText; }
            set { mRecipientsOnFilesWithoutText = value; }
        }

        public bool IgnoreFilesWithoutText
        {
            get { return mIgnoreFilesWithoutText; }
            set { mIgnoreFilesWithoutText = value; }
        }

        public bool MoveFilesNotMatchingFilterCriteria
        {
            get { return mMoveFilesNotMatchingFilterCriteria; }
            set { mMoveFilesNotMatchingFilterCriteria = value; }
        }

        public string PathForFilesNotMatchingFilterCriteria
        {
            get { return mPathForFilesNotMatchingFilterCriteria; }
            set { mPathForFilesNotMatchingFilterCriteria = value; }
        }

        public bool ActivateMLForBarcodeDetection
        {
            get { return mActivateMLForBarcodeDetection; }
            set { mActivateMLForBarcodeDetection = value; }
        }

        public int FileProcessingTimeoutSeconds
        {
            get { return mFileProcessingTimeoutSeconds; }
            set { mFileProcessingTimeoutSeconds = value; }
        }

        public int WorkerNoProgressTimeoutMinutes
        {
            get { return mWorkerNoProgressTimeoutMinutes; }
            set { mWorkerNoProgressTimeoutMinutes = value; }
        }

        public int MaxCrashRetriesPerFile
        {
            get { return mMaxCrashRetriesPerFile; }
            set { mMaxCrashRetriesPerFile = value; }
        }

        /// <summary>
        /// Timeout in Sekunden für PDFInfoReader.GetPDFTextInfo.
        /// </summary>
        public int PDFInfoReaderTimeoutSeconds
        {
            get { return mPDFInfoReaderTimeoutSeconds; }
            set { mPDFInfoReaderTimeoutSeconds = value; }
        }

        // === Hash-Tracking Eigenschaften ===

        /// <summary>
        /// Aktiviert Datei-Hash-Tracking für Duplikaterkennung.
        /// </summary>
        public bool EnableFileHashTracking
        {
            get { return mEnableFileHashTracking; }
            set { mEnableFileHashTracking = value; }
        }

        /// <summary>
        /// Aufbewahrungsdauer für Hash-Einträge in Tagen.
        /// Default: 90 Tage (3 Monate)
        /// </summary>
        public int FileHashRetentionDays
        {
            get { return mFileHashRetentionDays; }
            set { mFileHashRetentionDays = value; }
        }

        /// <summary>
        /// Maximale Wartezeit in Sekunden, bis eine Datei als verfuegbar gilt.
        /// Der Wert wird auf 0 bis cMaxFileAvailabilityTimeoutSeconds begrenzt.
        /// Default: 10 Sekunden
        /// </summary>
        public int FileAvailabilityTimeoutSeconds
        {
            get { return mFileAvailabilityTimeoutSeconds; }
            // Clamps to 0..cMaxFileAvailabilityTimeoutSeconds, so -5 becomes 0 and 1000 becomes
            // 300; the field initializer bypasses this, which is why the default of 10 must stay
            // inside the range.
            set { mFileAvailabilityTimeoutSeconds = Math.Max(0, Math.Min(value, cMaxFileAvailabilityTimeoutSeconds)); }
        }

        /// <summary>
        /// Anzahl Sekunden, fuer die die Dateigroesse unveraendert bleiben muss,
        /// bevor die Datei als verfuegbar gilt.
        /// 0 = deaktiviert (Standardverhalten).
        /// </summary>
        public int FileSizeStableSeconds
        {
            get { return mFileSizeStableSeconds; }
            set { mFileSizeStableSeconds = value; }
        }

        /// <summary>
        /// Immer im externen Modus verarbeiten.
        /// true = externer Prozessor wird immer verwendet
        /// false = integrierter Modus
        /// </summary>
        public bool ExternalProcessorMode
        {
            get { return mExternalProcessorMode; }
            set { mExternalProcessorMode = value; }
        }

        // === Leerer Inputresult fuer Abfragen ===

        /// <summary>
        /// Erlaubt das Übergeben einer leeren Inputresult-Liste für DMS-Abfragen.
        /// </summary>
        public bool AllowEmptyInputResultForQueries
        {
            get { return mAllowEmptyInputResultForQueries; }
            set { mAllowEmptyInputResultForQueries = value; }
        }

        // === Profilverwaltung ===

        private int mProfileInactivityDays = 45;
        private bool mHighlightInactiveProfiles = true;
        private bool mNotifyOnProfileInactivity;
        private string mRecipientsOnProfileInactivity = string.Empty;
        private bool mNotifyOnNoMatch;
        private string mRecipientsOnNoMatch = string.Empty;
        /// <summary>
        /// Marks that older settings have already been merged into the no-match notification
        /// settings, so the merge is not run twice.
        /// </summary>
        private bool mNoMatchNotificationMigrated;

        /// <summary>
        /// Anzahl der Tage (bezogen auf den letzten Verarbeitungszeitpunkt eines Profils),
        /// nach dessen Überschreitung ein Profil als inaktiv betrachtet wird.
        /// Default: 45 Tage.
        /// </summary>
        public int ProfileInactivityDays
        {
            get { return mProfileInactivityDays; }
            set { mProfileInactivityDays = value; }
        }

        /// <summary>
        /// Ob inaktive (in der Profilverwaltung) Profile optisch hervorgehoben werden sollen.
        /// </summary>
        public bool HighlightInactiveProfiles
        {
            get { return mHighlightInactiveProfiles; }
            set { mHighlightInactiveProfiles = value; }
        }

        /// <summary>
        /// Ob der Empfänger über inaktive Profile informiert werden soll.
        /// </summary>
        public bool NotifyOnProfileInactivity
        {
            get { return mNotifyOnProfileInactivity; }
            set { mNotifyOnProfileInactivity = value; }
        }

        /// <summary>
        /// Empfänger der Benachrichtigung über inaktive Profile.
        /// </summary>
        public string RecipientsOnProfileInactivity
        {
            get { return mRecipientsOnProfileInactivity; }
            set { mRecipientsOnProfileInactivity = value; }
        }

        /// <summary>
        /// Ob der Empfänger informiert werden soll, wenn für eingehende Dokumente
        /// kein passendes Erstellungsprofil gefunden wurde.
        /// </summary>
        public bool NotifyOnNoMatch
        {
            get { return mNotifyOnNoMatch; }
            set { mNotifyOnNoMatch = value; }
        }

        /// <summary>
        /// Empfänger der Benachrichtigung über Dokumente ohne passendes Profil.
        /// </summary>
        public string RecipientsOnNoMatch
        {
            get { return mRecipientsOnNoMatch; }
            set { mRecipientsOnNoMatch = value; }
        }

        /// <summary>
        /// Markiert, dass alte Einstellungen bereits zusammengeführt wurden.
        /// </summary>
        public bool NoMatchNotificationMigrated
        {
            get { return mNoMatchNotificationMigrated; }
            set { mNoMatchNotificationMigrated = value; }
        }
    }
}
