/*
 * Loads and updates a processing profile: the settings groups it holds, default values copied from
 * global presets, and a chain of version upgrades. UpgradeIfNeeded walks the stored Version
 * forward one step at a time up to cCurrentVersion, and then upgrades the profiles nested in the
 * file group's secondary subgroups. Two static flags are shared by every Profile instance:
 * upgrades set them when their changes need saving outside the profile itself. The
 * sequential-number upgrade also creates counters in the shared SequentialCounterStore and moves
 * legacy state through SequentialNumberManager.
 */
using IronOcr;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static PDFShared.Classes.SMACatalog;

namespace PDFShared.Classes
{
    public class Profile
    {
        /// <summary>
        /// UpgradeIfNeeded and UpgradeSecondaryProfilesIfNeeded treat a Version at or above this
        /// value as fully upgraded. UpgradeToV20 writes this value directly, so raising it means
        /// adding another upgrade step.
        /// </summary>
        public const int cCurrentVersion = 20;

        /// <summary>
        /// A new profile starts at 1. The chain in UpgradeIfNeeded only begins at 6, so a top-level
        /// profile below 6 is not changed by it.
        /// </summary>
        public int Version { get; set; } = 1;
        public int APPVersion { get; set; } = 2;
        public PDFShared.Classes.General General { get; set; } = new General();
        public FileGroup FileGroup { get; set; } = new FileGroup();

        public MonitoredFolders MonitoredFolders { get; set; } = new MonitoredFolders();
        public Filter Filter { get; set; } = new Filter();
        public OcrSupport OcrSupport { get; set; } = new OcrSupport();
        public List<string> ExampleFiles { get; set; } = new List<string>();
        public DataExtractionRules ExtractionRules { get; set; } = new DataExtractionRules();
        public Tasks Tasks { get; set; } = new Tasks();
        public Notification Notification { get; set; } = new Notification();

        public SubsequentOperations SubsequentOperations { get; set; } = new SubsequentOperations();



        public ProfileStatus Status { get; set; } = new ProfileStatus();

        public Profile()
        {          
        }


        /// <summary>
        /// These flags are static, so they are set for the whole process, not for one profile.
        /// Nothing in this class resets them.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public static bool SequentialCounterMigrationPersistRequired { get; set; } = false;

        [Newtonsoft.Json.JsonIgnore]
        public static bool DatabaseSecretsPersistRequired { get; set; } = false;

        /// <summary>
        /// Held as a settable delegate, so the pack check that UpgradeToV19 uses can be replaced by
        /// another function without changing that method.
        /// </summary>
        internal static Func<bool> GetIsOnlyMalayPackInstalledForUpgrade = OCRLanguageHelper.GetIsOnlyMalayPackInstalled;

        /// <summary>
        /// Returns the first non-blank path that exists on disk. If none does, it falls back to the
        /// first entry even when that file is missing. It returns null when the list is empty.
        /// </summary>
        public string GetPreferredExampleFile()
        {
            string result = ExampleFiles.FirstOrDefault(f => !string.IsNullOrWhiteSpace(f) && File.Exists(f));

            if (result != null)
                return result;

            return ExampleFiles.FirstOrDefault();
        }

        /// <summary>
        /// Overwrites the current values with the global presets. Print tasks map the two preset
        /// booleans onto their enum options, and both file-name filter scopes are reset to
        /// OnlyInitial.
        /// </summary>
        public void AssignPresets()
        {
            var presets = Options.Instance.Presets;

            General.StopProcessingAfterApplying = presets.StopProcessingAfterApplying;
            General.TreatRecurringFilesAsNew = presets.TreatRecurringFilesAsNew;
            General.ReprocessFile = presets.ReprocessFile;
            General.ReprocessIterationCount = presets.ReprocessIterationCount;

            Filter.FILE_Name_ScopeC = Filter.Scopes.OnlyInitial;
            Filter.FILE_Name_ScopeDNC = Filter.Scopes.OnlyInitial;


            foreach (TaskSettings task in Tasks.List)
            {
                if (task is TaskSettingsPrint printTask)
                {
                    printTask.PrintSettings.AutoRotateOption = presets.AutoRotatePages ? PagePrintSettings.AutoRotateOptions.DoAutoRotate : PagePrintSettings.AutoRotateOptions.DoNotAutoRotate;
                    printTask.PrintSettings.AutoCenterOption = presets.AutoCenterContent ? PagePrintSettings.AutoCenterOptions.DoAutoCenter : PagePrintSettings.AutoCenterOptions.DoNotAutoCenter;
                    printTask.PrintSettings.PrintSizeModeOption = presets.PrintSizeMode;
                    printTask.PrintSettings.ScalingInPercent = presets.ScalingInPercent;
                }
            }
        }

        /// <summary>
        /// The checks run in sequence and each step raises Version, so one call can carry a profile
        /// from 6 through to 20. Example: a profile at 14 runs V15, V16, V17, V18, V19 and V20 in
        /// that order. Steps that use only try/finally still advance Version, but their exception
        /// then leaves this method before the later steps and the secondary profiles are reached.
        /// </summary>
        public void UpgradeIfNeeded()
        {
            if (Version == 6)
                UpgradeToV7();

            if (Version == 7)
                UpgradeToV8();

            if (Version == 8)
                UpgradeToV9();

            if (Version == 9)
                UpgradeToV10();

            if (Version == 10)
                UpgradeToV11();

            if (Version == 11)
                UpgradeToV12();

            if (Version == 12)
                UpgradeToV13();

            if (Version == 13)
                UpgradeToV14();

            if (Version == 14)
                UpgradeToV15();

            if (Version == 15)
                UpgradeToV16();

            if (Version == 16)
                UpgradeToV17();

            if (Version == 17)
                UpgradeToV18();

            if (Version == 18)
                UpgradeToV19();

            if (Version == 19)
                UpgradeToV20();

            UpgradeSecondaryProfilesIfNeeded();
        }

        /// <summary>
        /// Swaps TamilFast for Malay only when the profile uses TamilFast somewhere and the
        /// injected check reports that only the Malay pack is installed. Errors are logged rather
        /// than thrown, so the chain continues and Version still becomes 19.
        /// </summary>
        private void UpgradeToV19()
        {
            try
            {
                if (GetUsesOcrLanguage(OcrLanguage.TamilFast) && GetIsOnlyMalayPackInstalledForUpgrade())
                {
                    ReplaceOcrLanguage(OcrLanguage.TamilFast, OcrLanguage.Malay);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            finally
            {
                Version = 19;
            }
        }

        /// <summary>
        /// Secondary profiles at version 2 or above go through the full chain, which also reaches
        /// their own secondary subgroups. A profile at 1 or below gets only the V12 and V19 changes
        /// and then jumps straight to the current version. Null subgroups and null profiles are
        /// skipped.
        /// </summary>
        private void UpgradeSecondaryProfilesIfNeeded()
        {
            foreach (Profile secondaryProfile in this.FileGroup?.SecondarySubgroups?.Select(s => s?.Profile).Where(p => p != null) ?? Enumerable.Empty<Profile>())
            {
                if (secondaryProfile.Version >= cCurrentVersion)
                    continue;

                if (secondaryProfile.Version > 1)
                {
                    secondaryProfile.UpgradeIfNeeded();
                }
                else
                {
                    secondaryProfile.UpgradeToV12();
                    secondaryProfile.UpgradeToV19();
                    secondaryProfile.Version = cCurrentVersion;
                }
            }
        }

        /// <summary>
        /// Checks this profile and every secondary profile for database-save tasks that hold an
        /// encrypted password or connection string. Finding one only raises the static flag; the
        /// secrets themselves are not changed here. Failures are logged and Version is still set.
        /// </summary>
        private void UpgradeToV20()
        {
            try
            {
                // Secondary profiles are included here because they may still be below the current
                // version when this runs; their own upgrade comes later.
                List<Profile> profiles = new Profile[] { this }.Concat(FileGroup?.SecondarySubgroups?.Select(s => s?.Profile).Where(p => p != null) ?? Enumerable.Empty<Profile>()).ToList();

                if (profiles.SelectMany(p => p.Tasks?.List ?? new List<TaskSettings>()).OfType<TaskSettingsSaveToDatabase>().Any(t => !string.IsNullOrEmpty(t.Connection?.PasswordEncrypted) || !string.IsNullOrEmpty(t.Connection?.ConnectionStringEncrypted)))
                {
                    DatabaseSecretsPersistRequired = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            finally
            {
                Version = cCurrentVersion;
            }
        }

        /// <summary>
        /// A language counts as used if it is the profile's primary or secondary OCR language,
        /// appears in any OCR task's settings, or is the language of any auto-rotate task.
        /// </summary>
        private bool GetUsesOcrLanguage(OcrLanguage language)
        {
            if (OcrSupport?.OCRSettings?.PrimaryLanguage == language || OcrSupport?.OCRSettings?.SecondaryLanguage == language)
                return true;

            foreach (TaskSettings task in Tasks?.List ?? new List<TaskSettings>())
            {
                if (task is TaskSettingsOCR ocrTask && (ocrTask.OCRSettings?.PrimaryLanguage == language || ocrTask.OCRSettings?.SecondaryLanguage == language))
                    return true;

                if (task is TaskSettingsAutoRotatePages autoRotateTask && autoRotateTask.OcrLanguage == language)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces every place that GetUsesOcrLanguage checks, so the two methods must be kept in
        /// step. Null settings objects are skipped rather than created.
        /// </summary>
        private void ReplaceOcrLanguage(OcrLanguage from, OcrLanguage to)
        {
            if (OcrSupport?.OCRSettings != null)
            {
                if (OcrSupport.OCRSettings.PrimaryLanguage == from)
                    OcrSupport.OCRSettings.PrimaryLanguage = to;

                if (OcrSupport.OCRSettings.SecondaryLanguage == from)
                    OcrSupport.OCRSettings.SecondaryLanguage = to;
            }

            foreach (TaskSettings task in Tasks?.List ?? new List<TaskSettings>())
            {
                if (task is TaskSettingsOCR ocrTask)
                {
                    if (ocrTask.OCRSettings != null)
                    {
                        if (ocrTask.OCRSettings.PrimaryLanguage == from)
                            ocrTask.OCRSettings.PrimaryLanguage = to;

                        if (ocrTask.OCRSettings.SecondaryLanguage == from)
                            ocrTask.OCRSettings.SecondaryLanguage = to;
                    }
                }

                if (task is TaskSettingsAutoRotatePages autoRotateTask && autoRotateTask.OcrLanguage == from)
                    autoRotateTask.OcrLanguage = to;
            }
        }

        /// <summary>
        /// The V16 and V17 steps both run the same idempotent migration. A profile skipped by one
        /// step can still be migrated by the other.
        /// </summary>
        private void UpgradeToV16()
        {
            try
            {
                EnsureSequentialCountersMigrated();
            }
            finally
            {
                Version = 16;
            }
        }

        private void UpgradeToV17()
        {
            try
            {
                EnsureSequentialCountersMigrated();
            }
            finally
            {
                Version = 17;
            }
        }

        /// <summary>
        /// Only sets the flag when General exists, but Version is raised either way.
        /// </summary>
        private void UpgradeToV18()
        {
            try
            {
                if (General != null)
                {
                    General.ContinueTasksAfterNotOverwritten = true;
                }
            }
            finally
            {
                Version = 18;
            }
        }

        /// <summary>
        /// Migration only runs when the path of the running executable ends with a specific
        /// executable name. In any other process these steps just raise the version number.
        /// </summary>
        private void EnsureSequentialCountersMigrated()
        {
            if (System.Windows.Forms.Application.ExecutablePath.EndsWith("PDFCreatorAdmin.exe") && MigrateSequentialNumberRulesToCounters())
            {
                SequentialCounterMigrationPersistRequired = true;
            }
        }

        /// <summary>
        /// Gives each sequential-number rule that lacks a valid counter its own new counter. Rules
        /// whose SequentialCounterId already matches a stored counter are left alone. The store is
        /// written only if at least one rule changed, and the return value reports whether that
        /// happened.
        /// </summary>
        public bool MigrateSequentialNumberRulesToCounters()
        {
            if (ExtractionRules?.Items == null)
                return false;

            List<SequentialCounter> existingCounters = SequentialCounterStore.Instance.GetAll();
            // New ids continue after the largest existing id. Example: with stored ids 1 and 4,
            // the first migrated rule gets 5 and the next gets 6. An empty store starts at 1.
            int nextCounterId = existingCounters.Count == 0 ? 1 : existingCounters.Max(c => c.Id) + 1;
            bool modified = false;

            foreach (DataExtractionRule rule in ExtractionRules.Items)
            {
                var determination = rule?.General?.DataDetermination;
                if (determination == null || determination.Source != DataDetermination.Sources.SequentialNumber)
                    continue;

                if (determination.SequentialCounterId > 0 && existingCounters.Any(c => c.Id == determination.SequentialCounterId))
                    continue;

                SequentialCounter newCounter = new SequentialCounter()
                {
                    Id = nextCounterId++,
                    Name = GetUniqueSequentialCounterName(rule.General.Name, existingCounters),
                    StartValue = determination.SequentialStart,
                    Increment = determination.SequentialIncrement,
                    Format = determination.SequentialFormat,
                    DeleteAfterDays = determination.SequentialDeleteAfterDays,
                };

                // Adding the new counter to the working list right away keeps the names and ids of
                // later counters in the same run unique.
                existingCounters.Add(newCounter);
                // The legacy state is looked up with the negated rule id, while the new counter is
                // addressed by its positive id.
                SequentialNumberManager.Instance.TransferLegacyStateToCounter(this.General.Id, -rule.General.Id, newCounter.Id);

                determination.SequentialCounterId = newCounter.Id;
                modified = true;
            }

            if (modified)
            {
                SequentialCounterStore.Instance.Replace(existingCounters);
            }

            return modified;
        }

        /// <summary>
        /// The trimmed rule name is used as it stands when it is free. Otherwise numbered suffixes
        /// are tried starting at 2. Example: if "Invoice" and "Invoice (2)" are taken, the result
        /// is "Invoice (3)". A blank name falls back to a shared default string. Name comparison is
        /// case-sensitive.
        /// </summary>
        private static string GetUniqueSequentialCounterName(string ruleName, List<SequentialCounter> existingCounters)
        {
            string baseName = string.IsNullOrWhiteSpace(ruleName) ? SharedGlobalStrings.Zähler : ruleName.Trim();
            HashSet<string> usedNames = new HashSet<string>(existingCounters.Select(c => c.Name));

            if (!usedNames.Contains(baseName))
                return baseName;

            int index = 2;
            string nameCandidate;
            do
            {
                nameCandidate = $"{baseName} ({index})";
                index++;
            }
            while (usedNames.Contains(nameCandidate));

            return nameCandidate;
        }

        /// <summary>
        /// Makes the modified time equal to the creation time.
        /// </summary>
        private void UpgradeToV15()
        {
            try
            {
                General.ModifiedTime = General.CreationTime;
            }
            finally
            {
                Version = 15;
            }
        }

        /// <summary>
        /// No data changes in this step; it only advances the version.
        /// </summary>
        private void UpgradeToV14()
        {
            try
            {
            }
            finally
            {
                Version = 14;
            }
        }

        private void UpgradeToV7()
        {
            try
            {
            }
            finally
            {
                Version = 7;
            }
        }

        /// <summary>
        /// Split tasks that already throw when the keyword is missing also get the page-count check
        /// turned on.
        /// </summary>
        private void UpgradeToV8()
        {
            try
            {
                foreach (TaskSettings task in Tasks.List)
                {
                    if (task is TaskSettingsSplit split && split.SplittingSettings.ThrowExceptionIfDocumentDoesNotContainKeyword)
                    {
                        split.SplittingSettings.ThrowExceptionIfKeywordPageCountIsUnchanged = true;
                    }
                }
            }
            finally
            {
                Version = 8;
            }
        }

        /// <summary>
        /// Turns off longest-match for every list-query rule.
        /// </summary>
        private void UpgradeToV10()
        {
            try
            {
                foreach (DataExtractionRule rule in ExtractionRules.Items)
                {
                    if (rule.General.DataType.Type == DataType.Types.QueryWithList)
                    {
                        rule.General.DataType.QueryListData.UseLongestMatch = false;
                    }
                }
            }
            finally
            {
                Version = 10;
            }
        }

        private void UpgradeToV11()
        {
            try
            {
                General.RevalidateFilterBeforeEachTask = true;
            }
            finally
            {
                Version = 11;
            }
        }

        /// <summary>
        /// Turns off treating recurring files as new when any active task that implements
        /// IStorageManager overwrites the original file. Inactive tasks do not count.
        /// UpgradeSecondaryProfilesIfNeeded also calls this step directly for version-1 profiles.
        /// </summary>
        private void UpgradeToV12()
        {
            try
            {
                if (General.TreatRecurringFilesAsNew)
                {
                    if (Tasks.List.Any(t => t.Active && t is IStorageManager tsmg && tsmg.StorageManager.OverwriteOriginal))
                    {
                        General.TreatRecurringFilesAsNew = false;
                    }
                }
            }
            finally
            {
                Version = 12;
            }
        }

        private void UpgradeToV13()
        {
            try
            {
                MigrateNumberFilterBetweenToV13(Filter.PDF_PageCount);
                MigrateNumberFilterBetweenToV13(Filter.PDF_AttachmentCount);
                MigrateNumberFilterBetweenToV13(Filter.PDF_CharacterCount);
            }
            finally
            {
                Version = 13;
            }
        }

        /// <summary>
        /// Only Between filters change: the lower bound goes up by one and the upper bound goes
        /// down by one. Example: 5 and 10 become 6 and 9. A null filter or any other operator is
        /// left as it is.
        /// </summary>
        private static void MigrateNumberFilterBetweenToV13(NumberFilter f)
        {
            if (f == null || f.Operator != NumberFilter.ComparisonOperators.Between)
                return;

            f.Value1 = f.Value1 + 1;
            f.Value2 = f.Value2 - 1;
        }

        /// <summary>
        /// In every email task, dynamic attachments that use DoesNotContain are switched to
        /// IsEqualTo. Other operators stay as they are.
        /// </summary>
        private void UpgradeToV9()
        {
            try
            {
                foreach (TaskSettings task in Tasks.List)
                {
                    if (task is TaskSettingsSendEmail emailTask)
                    {
                        foreach (DynamicAttachment auto in emailTask.DynamicAttachments)
                        {
                            if (auto.ComparisonOperator == Filter.ComparisonOperators.DoesNotContain)
                                auto.ComparisonOperator = Filter.ComparisonOperators.IsEqualTo;
                        }
                    }
                }
            }
            finally
            {
                Version = 9;
            }
        }
    }
}
