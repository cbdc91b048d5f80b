using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using PDFShared.Classes;

namespace ZalvoNix.Classes
{
    /// <summary>
    /// The main program's own settings (window sizes, column widths, last used folders and files,
    /// remembered recipients, one-time messages); saved as JSON in the application data folder like
    /// the options are.
    /// </summary>
    public class Settings
    {
        private const string cFileName = "Settings.json";

        /// <summary>
        /// Set by Load: false when no saved settings could be read, so the defaults are in use and
        /// the saved layout is not restored.
        /// </summary>
        [JsonIgnore]
        public bool SuccessfullyLoaded { get; private set; }

        public int MainFormWidth { get; set; } = 1100;
        public int MainFormHeight { get; set; } = 750;
        public bool MainFormMaximized { get; set; }
        public int ProfileAreaHeight { get; set; } = 330;
        public int ProfileSettingsFormWidth { get; set; } = 1000;
        public int ProfileSettingsFormHeight { get; set; } = 720;
        public int RuleSettingsFormWidth { get; set; } = 900;
        public int RuleSettingsFormHeight { get; set; } = 650;
        public int LogFilterFormWidth { get; set; } = 700;
        public int LogFilterFormHeight { get; set; } = 450;
        public int BarcodePreviewFormWidth { get; set; }
        public int BarcodePreviewFormHeight { get; set; }
        public int EmailDraftsFormWidth { get; set; }
        public int EmailDraftsFormHeight { get; set; }
        public int EmailDraftsSplitterDistance { get; set; }
        public int DeferredFormWidth { get; set; }
        public int DeferredFormHeight { get; set; }
        public int DeferredSplitterDistance { get; set; }
        public bool DeferredFormMaximized { get; set; }
        public int ProcessingTimeDiagnosticsFormWidth { get; set; }
        public int ProcessingTimeDiagnosticsFormHeight { get; set; }
        public int ProcessingTimeProfileDetailsFormWidth { get; set; }
        public int ProcessingTimeProfileDetailsFormHeight { get; set; }
        public int RedactTextPreviewFormWidth { get; set; }
        public int RedactTextPreviewFormHeight { get; set; }
        public int ReplaceContentPreviewFormWidth { get; set; }
        public int ReplaceContentPreviewFormHeight { get; set; }
        public int SequentialCountersFormWidth { get; set; }
        public int SequentialCountersFormHeight { get; set; }

        // Column widths of the lists, in column order.
        public List<int> lvProfiles { get; set; } = new List<int>();
        public List<int> lvDeferredListColumns { get; set; } = new List<int>();
        public List<int> lvDeferredProfilePageColumns { get; set; } = new List<int>();
        public List<int> lvDiagnosticsProfiles { get; set; } = new List<int>();
        public List<int> lvRuntimes { get; set; } = new List<int>();
        public List<int> lvWaitingFiles { get; set; } = new List<int>();
        public List<int> lvEmailDraftsAttachments { get; set; } = new List<int>();
        public List<int> lvEmailSendMessages { get; set; } = new List<int>();
        public List<int> lvProcessedFiles { get; set; } = new List<int>();
        public List<int> lvSequentialCounters { get; set; } = new List<int>();

        public bool SelectMatches { get; set; }
        public bool ShowMatchesOnly { get; set; }
        public bool SelectDuplicatedProfile { get; set; }
        public bool OpenDuplicatedProfile { get; set; }
        public bool LogSearchRespectFilter { get; set; }
        public LogFilter LogFilter { get; set; } = new LogFilter();
        public ReportSettings ReportSettings { get; set; } = new ReportSettings();

        public string LastBackupDirectory { get; set; } = string.Empty;
        public string LastEmailAddition { get; set; } = string.Empty;
        public string LastExampleFile { get; set; } = string.Empty;
        public string LastMonitoredFolder { get; set; } = string.Empty;
        public CatchUpSettings.FileGroupSettings.ProceduresWhenOptionalFilesAreMissing LastProcedureWhenOptionalFilesAreMissing { get; set; }

        public CatchUpSettings.DateTypes CatchUpDateType { get; set; }
        public bool CatchUpSendNotifications { get; set; }
        public bool CatchUpNotifyOnLockedFiles { get; set; }
        public bool CatchUpConsiderProcessingTimes { get; set; }
        public bool CatchUpOfferUnprocessedFiles { get; set; }

        public bool MessageDisplayedFileReprocessing { get; set; }
        public bool MessageDisplayedPlaceholdersNotSupported { get; set; }

        // Recipients entered before, offered again in the notification settings.
        public List<string> NotificationRecipientsOnSuccess { get; set; } = new List<string>();
        public List<string> NotificationRecipientsOnError { get; set; } = new List<string>();
        public List<string> NotificationRecipientsOnNoMatch { get; set; } = new List<string>();
        public List<string> NotificationRecipientsOnNoFurtherRetries { get; set; } = new List<string>();
        public List<string> NotificationRecipientsOnPartialProcessing { get; set; } = new List<string>();
        public List<string> NotificationRecipientsOnInactivity { get; set; } = new List<string>();

        /// <summary>
        /// A missing or unreadable file gives the defaults, with SuccessfullyLoaded false.
        /// </summary>
        public static Settings Load()
        {
            var serializer = new Serializer(AppData.GetAppDataPath(cFileName));
            bool loaded = serializer.Load(out Settings settings);
            if (settings == null)
                settings = new Settings();
            settings.SuccessfullyLoaded = loaded;
            return settings;
        }

        /// <summary>
        /// A failed write is reported in the UI notifications, as the options do.
        /// </summary>
        public bool Save()
        {
            var serializer = new Serializer(AppData.GetAppDataPath(cFileName));
            if (!serializer.TrySave(this, out var errorMessage, true))
            {
                UINotificationItems.Instance.Add(errorMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Remembers a recipient entered by the user; blank text and recipients already listed are
        /// not added.
        /// </summary>
        public void AddNotificationRecipient(List<string> recipients, string recipient)
        {
            if (string.IsNullOrWhiteSpace(recipient) || recipients.Contains(recipient.Trim()))
                return;

            recipients.Add(recipient.Trim());
        }

        /// <summary>
        /// A stored form size, made to fit the working area of the screen the form is on (the
        /// primary screen without a form), so a size saved on a larger screen stays usable.
        /// </summary>
        public static (int width, int height) GetFormDimension(int width, int height, Control control = null)
        {
            var area = (control != null ? Screen.FromControl(control) : Screen.PrimaryScreen).WorkingArea;
            return (Math.Min(width, area.Width), Math.Min(height, area.Height));
        }
    }
}
