/*
 * Keeps the application settings as a group of section objects that are stored in one JSON file in
 * the app data folder, and exposes them through a static instance built on first use. Load first
 * upgrades the raw JSON on disk in place. It then deserializes the file through Serializer,
 * replaces null sections with defaults, pushes the General settings to the registry and sorts the
 * query lists by name. Reload swaps every section at once by replacing one object reference. Save
 * sorts, writes through Serializer and reports any failure to the UI notification list.
 * OptionsBackup and OptionsDynamicQueryLists are plain property holders with defaults.
 */
using System;
using System.Collections.Generic;
using PDFShared.Classes._Data;
using Newtonsoft.Json.Linq;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PDFShared.Classes._Options
{
    public class Options
    {
        /// <summary>
        /// This matches the last step in MigrateOptionsJObject, and new Sections objects start at
        /// this value. Raising it needs a matching migration step, or older files will be stamped
        /// with a version they never reached.
        /// </summary>
        public const int CurrentVersion = 4;
        private const string cFileName = "Options.json";
        /// <summary>
        /// All section references live in one object so that Reload can replace them together with
        /// a single assignment. The field is volatile so other threads read the new reference after
        /// a swap.
        /// </summary>
        private volatile Sections _sections = new Sections();

        // The singleton class instance object.
        public static readonly Options Instance = Load();

        public Options()
        {
        }

        /// <summary>
        /// Each property reads _sections on every access, so it follows a Reload. A caller that
        /// kept a section object from an earlier get still holds the old one.
        /// </summary>
        public int Version { get => _sections.Version; set => _sections.Version = value; }
        public OptionsGeneral General { get => _sections.General; set => _sections.General = value; }
        public OptionsLog Log { get => _sections.Log; set => _sections.Log = value; }
        public OptionsLogFiles LogFiles { get => _sections.LogFiles; set => _sections.LogFiles = value; }
        public OptionsNotifications Notifications { get => _sections.Notifications; set => _sections.Notifications = value; }
        public OptionsTransmissions Transmissions { get => _sections.Transmissions; set => _sections.Transmissions = value; }
        public OptionsReport Report { get => _sections.Report; set => _sections.Report = value; }
        public OptionsProcessing Processing { get => _sections.Processing; set => _sections.Processing = value; }
        public OptionsBackup Backup { get => _sections.Backup; set => _sections.Backup = value; }
        public OptionsPresets Presets { get => _sections.Presets; set => _sections.Presets = value; }
        public OptionsOther Other { get => _sections.Other; set => _sections.Other = value; }
        public OptionsDynamicQueryLists DynamicQueryLists { get => _sections.DynamicQueryLists; set => _sections.DynamicQueryLists = value; }
        public OptionsPasswordList PasswordList { get => _sections.PasswordList; set => _sections.PasswordList = value; }

        /// <summary>
        /// Only the exact, case-sensitive value "English" gives en-US; every other value gives
        /// de-DE.
        /// </summary>
        public static CultureInfo GetCulture()
        {
            if (Instance.General.Language.Equals("English"))
            {
                return new CultureInfo("en-US");
            }

            return new CultureInfo("de-DE");
        }

        public static Options Load()
        {
            return Load(out _);
        }

        /// <summary>
        /// The out flag is filled by Serializer and passed up so that Reload can decide whether to
        /// accept the result.
        /// </summary>
        private static Options Load(out bool loadedFromMainFile)
        {
            DateTime.UtcNow.ToString("yyyy/MM/dd_HH.mm.ss.fff");

            // Migration runs on the raw file before deserialization, so renamed or removed keys
            // are converted before Serializer maps them onto properties.
            MigrateOptionsJson();

            var path = AppData.GetAppDataPath(cFileName);
            var serializer = new Serializer(path);
            serializer.Load(out Options? newOptions, out loadedFromMainFile);
            if (newOptions == null)
                newOptions = new Options();

            // This must come before UpdateRegistry, because an explicit null in the JSON overrides
            // the field initializers and could leave General null.
            newOptions.RepairMissingSections();
            newOptions.General.UpdateRegistry();

            // Replaces the list with a new list sorted by Name using the default string comparer,
            // so references to the old list go stale.
            newOptions.DynamicQueryLists.Items = newOptions.DynamicQueryLists.Items.OrderBy(queryList => queryList.Name).ToList();

            return newOptions;
        }

        private void RepairMissingSections()
        {
            var missingSections = new List<string>();
            var sections = _sections;

            if (sections.General == null) { sections.General = new OptionsGeneral(); missingSections.Add("General"); }
            if (sections.Log == null) { sections.Log = new OptionsLog(); missingSections.Add("Log"); }
            if (sections.LogFiles == null) { sections.LogFiles = new OptionsLogFiles(); missingSections.Add("LogFiles"); }
            if (sections.Notifications == null) { sections.Notifications = new OptionsNotifications(); missingSections.Add("Notifications"); }
            if (sections.Transmissions == null) { sections.Transmissions = new OptionsTransmissions(); missingSections.Add("Transmissions"); }
            if (sections.Report == null) { sections.Report = new OptionsReport(); missingSections.Add("Report"); }
            if (sections.Processing == null) { sections.Processing = new OptionsProcessing(); missingSections.Add("Processing"); }
            if (sections.Backup == null) { sections.Backup = new OptionsBackup(); missingSections.Add("Backup"); }
            if (sections.Presets == null) { sections.Presets = new OptionsPresets(); missingSections.Add("Presets"); }
            if (sections.Other == null) { sections.Other = new OptionsOther(); missingSections.Add("Other"); }
            if (sections.DynamicQueryLists == null) { sections.DynamicQueryLists = new OptionsDynamicQueryLists(); missingSections.Add("DynamicQueryLists"); }
            if (sections.PasswordList == null) { sections.PasswordList = new OptionsPasswordList(); missingSections.Add("PasswordList"); }
            if (sections.DynamicQueryLists.Items == null) { sections.DynamicQueryLists.Items = new List<DynamicQueryList>(); missingSections.Add("DynamicQueryLists.Items"); }
            if (sections.Other.FoldersToProcessEncryptedFilesWithoutPW == null) { sections.Other.FoldersToProcessEncryptedFilesWithoutPW = new List<string>(); missingSections.Add("Other.FoldersToProcessEncryptedFilesWithoutPW"); }
            if (sections.PasswordList.PasswordManager == null) { sections.PasswordList.PasswordManager = new PasswordManager(); missingSections.Add("PasswordList.PasswordManager"); }

            if (missingSections.Count > 0)
            {
                HealthLogger.Warn($"Options loaded with missing/null sections (initialized with defaults): [{string.Join(", ", missingSections)}]. Existing settings may not have been saved.");
            }
        }

        /// <summary>
        /// Reloads the options from disk, replacing the current sub-objects.
        /// Returns false if the reload could not be verified (e.g. the file is
        /// missing), in which case the current in-memory options are kept.
        /// </summary>
        public bool Reload()
        {
            // Load runs in full here, including the on-disk migration and the registry update,
            // even when its result is then thrown away.
            var freshOptions = Load(out bool loadedFromMainFile);

            // When the data did not come from the main file, the fresh options are discarded and
            // the in-memory sections stay as they are.
            if (!loadedFromMainFile)
            {
                return false;
            }

            _sections = freshOptions._sections;
            return true;
        }

        /// <summary>
        /// Does nothing if the file is missing. Any read, parse or write exception is logged and
        /// swallowed, so Load still goes on to Serializer. The file is rewritten only when a
        /// migration changed something.
        /// </summary>
        private static void MigrateOptionsJson()
        {
            try
            {
                var filePath = AppData.GetAppDataPath(cFileName);

                if (!File.Exists(filePath))
                {
                    return;
                }

                var fileContent = File.ReadAllText(filePath, System.Text.Encoding.UTF8);
                var jObject = JObject.Parse(fileContent);

                if (MigrateOptionsJObject(jObject))
                {
                    FileHelper.WriteAllTextAtomic(filePath,
                        jObject.ToString(Newtonsoft.Json.Formatting.Indented));
                }
            }
            catch (Exception exc)
            {
                // Error logging must never break application startup.
                try
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(exc, "Options.MigrateOptionsJson"));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Migrates an options JSON structure in place. Returns true if any change was made.
        /// </summary>
        internal static bool MigrateOptionsJObject(JObject jObject)
        {
            bool changed = false;

            // The AI value is renamed in Transmissions and Notifications regardless of the file's
            // version.
            if ((jObject["Transmissions"] as JObject)?["AI"]?.Value<string>() == "GeminiPublicBetaAccess")
            {
                jObject["Transmissions"]!["AI"] = "Gemini";
                changed = true;
            }

            if ((jObject["Notifications"] as JObject)?["AI"]?.Value<string>() == "GeminiPublicBetaAccess")
            {
                jObject["Notifications"]!["AI"] = "Gemini";
                changed = true;
            }

            // A missing or null Version counts as 1, so every step below runs for such a file.
            int version = jObject["Version"]?.Value<int?>() ?? 1;

            // Each step runs only if the version is below its number and then raises it. A file at
            // version 2 runs steps 3 and 4 and ends at 4, while a file at version 1 runs all
            // three.
            if (version < 2)
            {
                var processing = jObject["Processing"] as JObject;
                if (processing != null)
                {
                    // This always overwrites any existing value with false, and creates the
                    // Processing section if it is absent.
                    processing["EncryptedFilesNoChangeViaHandbrake"] = false;
                }
                else
                {
                    jObject["Processing"] = new JObject { ["EncryptedFilesNoChangeViaHandbrake"] = false };
                }
                version = 2;
                changed = true;
            }

            if (version < 3)
            {
                // If ApplyPdfInformationEditInMass is true, the mode becomes 1. If it is false or
                // absent, any existing mode is left alone. The old key is removed in every case,
                // and a missing Other section only bumps the version.
                var other = jObject["Other"] as JObject;
                if (other != null)
                {
                    var applyInMass = other["ApplyPdfInformationEditInMass"];
                    if (applyInMass?.Value<bool?>() == true)
                    {
                        other["ApplyPdfInformationEditInMassMode"] = 1;
                    }
                    other.Remove("ApplyPdfInformationEditInMass");
                }

                version = 3;
                changed = true;
            }

            if (version < 4)
            {
                var processing = jObject["Processing"] as JObject;
                // Only an integer token equal to 10 becomes 60. Other numbers and non-integer
                // tokens are left as they are.
                if (processing?["QscanSortingDefaultMode"]?.Type == JTokenType.Integer &&
                    processing["QscanSortingDefaultMode"]!.Value<int>() == 10)
                {
                    processing["QscanSortingDefaultMode"] = 60;
                }
                version = 4;
                changed = true;
            }

            // Version is written only when something changed. A file at version 4 or higher, with
            // no AI rename, is returned unchanged with false.
            if (changed)
            {
                jObject["Version"] = version;
            }

            return changed;
        }

        /// <summary>
        /// Returns false when the write fails, after adding the serializer's message to the UI
        /// notifications. In that case the registry is not updated.
        /// </summary>
        public bool Save()
        {
            DateTime.UtcNow.ToString("yyyy/MM/dd_HH.mm.ss.fff");
            // Sorting here keeps the saved order the same as the order produced by Load.
            DynamicQueryLists.Items = DynamicQueryLists.Items.OrderBy(queryList => queryList.Name).ToList();

            var path = AppData.GetAppDataPath(cFileName);
            var serializer = new Serializer(path);

            if (!serializer.TrySave(this, out var errorMessage, true))
            {
                UINotificationItems.Instance.Add(errorMessage);
                return false;
            }

            // The registry is synced only after a successful write, so it never reflects settings
            // that failed to save.
            General.UpdateRegistry();

            return true;
        }

        /// <summary>
        /// The field initializers supply the defaults for a new Options and for a file that lacks a
        /// section entirely. RepairMissingSections covers the case of an explicit null.
        /// </summary>
        private sealed class Sections
        {
            public int Version = CurrentVersion;
            public OptionsGeneral General = new OptionsGeneral();
            public OptionsLog Log = new OptionsLog();
            public OptionsLogFiles LogFiles = new OptionsLogFiles();
            public OptionsNotifications Notifications = new OptionsNotifications();
            public OptionsTransmissions Transmissions = new OptionsTransmissions();
            public OptionsReport Report = new OptionsReport();
            public OptionsProcessing Processing = new OptionsProcessing();
            public OptionsBackup Backup = new OptionsBackup();
            public OptionsPresets Presets = new OptionsPresets();
            public OptionsOther Other = new OptionsOther();
            public OptionsDynamicQueryLists DynamicQueryLists = new OptionsDynamicQueryLists();
            public OptionsPasswordList PasswordList = new OptionsPasswordList();
        }
    }

    /// <summary>
    /// The defaults are backups on, every 4 hours, keeping at most 50, with an empty directory and
    /// no backup after profile changes. The setters do no validation, so for example HourlyInterval
    /// accepts 0 or negative values.
    /// </summary>
    public class OptionsBackup
    {
        private bool backupAfterProfileChanges = false;

        #region private variables

        private bool createBackups = true;
        private bool backupEveryXHours = true;
        private int hourlyInterval = 4;
        private string backupDirectory = string.Empty;
        private int maxNumberOfBackups = 50;

        #endregion private variables

        public OptionsBackup()
        {
        }

        public bool CreateBackups
        {
            get
            {
                return createBackups;
            }
            set
            {
                createBackups = value;
            }
        }

        public bool BackupEveryXHours
        {
            get
            {
                return backupEveryXHours;
            }
            set
            {
                backupEveryXHours = value;
            }
        }

        public int HourlyInterval
        {
            get
            {
                return hourlyInterval;
            }
            set
            {
                hourlyInterval = value;
            }
        }

        public bool BackupAfterProfileChanges
        {
            get
            {
                return backupAfterProfileChanges;
            }
            set
            {
                backupAfterProfileChanges = value;
            }
        }

        public string BackupDirectory
        {
            get
            {
                return backupDirectory;
            }
            set
            {
                backupDirectory = value;
            }
        }

        public int MaxNumberOfBackups
        {
            get
            {
                return maxNumberOfBackups;
            }
            set
            {
                maxNumberOfBackups = value;
            }
        }
    }

    /// <summary>
    /// The Items setter accepts null. After a load, RepairMissingSections turns null into an empty
    /// list, and Options replaces Items with a sorted copy on every load and save.
    /// </summary>
    public class OptionsDynamicQueryLists
    {
        #region private variables

        private List<DynamicQueryList> items = new List<DynamicQueryList>();

        #endregion private variables

        public OptionsDynamicQueryLists()
        {
        }

        public List<DynamicQueryList> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }
    }
}
