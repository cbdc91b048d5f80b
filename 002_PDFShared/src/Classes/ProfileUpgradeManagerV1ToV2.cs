/*
 * Brings a settings profile held as a JSON tree up to schema version 7, one version step at a
 * time, editing the JObject in place. UpgradeIfNeeded stores the profile in mCurrentProfile, reads
 * its version, and runs each step through Execute, which logs any exception and still writes the
 * next version number. Every step and helper reads mCurrentProfile rather than taking the profile
 * as a parameter. UpgradeSecondaryProfile reuses the same chain for a second profile, starting at
 * the main profile's version, and then restores both the field and that profile's version tag.
 * Besides the JSON, the version-4 step can also add entries to the saved DateFormatLists store.
 */
using Newtonsoft.Json.Linq;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PDFShared.Classes
{
    /// <summary>
    /// Only one profile can be upgraded at a time per instance, because the profile being worked on
    /// lives in the shared field below.
    /// </summary>
    public class ProfileUpgradeManagerV1ToV2
    {
        #region Properties, Indexers

        #endregion

        #region Fields

        /// <summary>
        /// The profile currently being upgraded. It is set by UpgradeIfNeeded and must be set
        /// before any Upgrade step or GetTaskArraySection runs, because they index it without a
        /// null check.
        /// </summary>
        private JObject mCurrentProfile;

        #endregion

        #region Constructors

        #endregion

        #region Methods

        public ProfileUpgradeManagerV1ToV2()
        {
        }

        /// <summary>
        /// The checks are separate ifs, not else-ifs, and each one re-reads the version, so one
        /// call runs the whole chain. For example, a profile with no version field reads as 1 and
        /// goes through all six steps, ending at 7. A version of 7 or higher, or 0 or below,
        /// matches no check and the profile is left unchanged.
        /// </summary>
        public void UpgradeIfNeeded(JObject profile)
        {
            // Stored before the null check, so a null argument also clears the field.
            mCurrentProfile = profile;
            if (mCurrentProfile == null) return;

            if (GetVersion(mCurrentProfile) == 1)
            {
                Execute(UpgradeV1ToV2, 2);
            }
            if (GetVersion(mCurrentProfile) == 2)
            {
                Execute(UpgradeV2ToV3, 3);
            }
            if (GetVersion(mCurrentProfile) == 3)
            {
                Execute(UpgradeV3ToV4, 4);
            }
            if (GetVersion(mCurrentProfile) == 4)
            {
                Execute(UpgradeV4ToV5, 5);
            }
            if (GetVersion(mCurrentProfile) == 5)
            {
                Execute(UpgradeV5ToV6, 6);
            }
            if (GetVersion(mCurrentProfile) == 6)
            {
                Execute(UpgradeV6ToV7, 7);
            }
        }

        /// <summary>
        /// Runs only the steps from versionOfMainProfile onward. For example, a main version of 5
        /// runs V5ToV6 and V6ToV7 on the secondary profile, whatever version that profile carries
        /// itself.
        /// </summary>
        public void UpgradeSecondaryProfile(JObject secondaryProfile, int versionOfMainProfile)
        {
            if (secondaryProfile == null) return;

            // UpgradeIfNeeded overwrites the shared field with the secondary profile. Saving it
            // here lets the finally block hand the field back to the main profile.
            var originalMain = mCurrentProfile;
            // Cloned before the overwrite below, so the exact original token, whether string or
            // integer, can be put back.
            var origVersion = secondaryProfile[Strings.ProfileSettingsFields.Version]?.DeepClone();
            try
            {
                secondaryProfile[Strings.ProfileSettingsFields.Version] = versionOfMainProfile;
                UpgradeIfNeeded(secondaryProfile);
            }
            finally
            {
                // Afterwards the secondary profile keeps its own version tag rather than the 7
                // written by Execute. If it had no tag before, the field is removed rather than
                // left at 7.
                if (origVersion != null)
                    secondaryProfile[Strings.ProfileSettingsFields.Version] = origVersion;
                else
                    secondaryProfile.Remove(Strings.ProfileSettingsFields.Version);

                mCurrentProfile = originalMain;
            }
        }

        /// <summary>
        /// A version stored as an integer or as a numeric string is accepted. Anything else counts
        /// as version 1: a missing field, a non-numeric string such as "abc", a float, or a null
        /// profile.
        /// </summary>
        public static int GetVersion(JObject profile)
        {
            var fieldValue = profile?[Strings.ProfileSettingsFields.Version];
            if (fieldValue != null && fieldValue.Type == JTokenType.Integer)
                return (int)fieldValue;
            else if (fieldValue != null && fieldValue.Type == JTokenType.String && int.TryParse((string)fieldValue, out int intVal))
                return intVal;
            else
                return 1;
        }

        #region Private Methods

        /// <summary>
        /// Because of the finally block, a step that throws is logged but is never retried. The
        /// version still advances, so the next check in UpgradeIfNeeded moves on to the following
        /// step.
        /// </summary>
        private void Execute(Action upgradeAction, int newVersion)
        {
            try
            {
                upgradeAction();
            }
            catch (Exception ex)
            {
                // Labels the log entry with the profile header's name when that name is a string,
                // or with an empty string otherwise.
                ErrorLog.Instance.Add(new Classes.ErrorLogItem(ex, GetStringOrNull((mCurrentProfile[Strings.ProfileSettingsFields.Header] as JObject)?[Strings.ProfileSettingsFields.Name]) ?? string.Empty));
            }
            finally
            {
                mCurrentProfile[Strings.ProfileSettingsFields.Version] = newVersion;
            }
        }

        /// <summary>
        /// Makes three changes. It appends the any-match wildcard to file patterns, turns numeric
        /// split-page references into name entries looked up in the data settings, and replaces
        /// UseDefault print options with the current global presets.
        /// </summary>
        private void UpgradeV1ToV2()
        {
            foreach (var fieldName in new string[] {
                Strings.ProfileSettingsFields.TaskRunCreateFile,
                Strings.ProfileSettingsFields.TaskRunSaveFile,
                Strings.ProfileSettingsFields.TaskRunSplitBranding
            })
            {
                var tasks = GetTaskArraySection(fieldName)?[Strings.ProfileSettingsFields.Files] as JArray;
                if (tasks != null)
                {
                    for (int i = 0; i < tasks.Count; i++)
                    {
                        var existingFile = GetStringOrNull(tasks[i]);
                        // Blank entries, non-string entries and patterns that already end with the
                        // wildcard (compared case-insensitively) are left as they are. The
                        // wildcard is therefore never doubled if this step meets an
                        // already-converted pattern.
                        if (existingFile != null && !string.IsNullOrWhiteSpace(existingFile) && !existingFile.EndsWith(Strings.WildcardAny, StringComparison.CurrentCultureIgnoreCase))
                        {
                            tasks[i] = existingFile + Strings.WildcardAny;
                        }
                    }
                }
            }

            foreach (var fieldName in new string[] {
                Strings.ProfileSettingsFields.TaskRunExtractContent,
                Strings.ProfileSettingsFields.TaskRunSplitMergeSplitPages,
                Strings.ProfileSettingsFields.TaskRunSplitMerge
            })
            {
                var jObj = GetTaskArraySection(fieldName)?[Strings.ProfileSettingsFields.SplitMergeSettings] as JObject;
                if (jObj != null)
                {
                    var pages = jObj[Strings.ProfileSettingsFields.SplitPages] as JArray;
                    if (pages != null && pages.Count > 0)
                    {
                        var names = jObj[Strings.ProfileSettingsFields.SplitNames] as JArray;
                        if (names == null)
                        {
                            // The new array is assigned to both the profile and the local
                            // variable, so the Add calls below go into the profile.
                            jObj[Strings.ProfileSettingsFields.SplitNames] = names = new JArray();
                        }
                        foreach (var token in pages)
                        {
                            // A page token is kept only if it is an integer whose number matches a
                            // data item's header index and that item has a non-empty name. Any
                            // other token is dropped without a trace when the array is cleared
                            // below.
                            if (token.Type == JTokenType.Integer)
                            {
                                var oldName = IntToNameMap((int)token);
                                if (oldName != null && !string.IsNullOrEmpty(oldName))
                                {
                                    names.Add(new JObject
                                    {
                                        [Strings.ProfileSettingsFields.SplitPage] = (int)token,
                                        [Strings.ProfileSettingsFields.Name] = oldName
                                    });
                                }
                            }
                        }
                        pages.Clear(); // remove old stuff.
                    }
                }
            }

            // Lets set the default options.
            {
                // The presets are read once, before the loop, so all three print sections get the
                // same values. A preset flag that is null or false gives the DoNot option.
                var autoRotate = Options.Instance.Presets.AutoRotatePages == true ? PagePrintSettings.AutoRotateOptions.DoAutoRotate : PagePrintSettings.AutoRotateOptions.DoNotAutoRotate;
                var autoCenter = Options.Instance.Presets.AutoCenterContent == true ? PagePrintSettings.AutoCenterOptions.DoAutoCenter : PagePrintSettings.AutoCenterOptions.DoNotAutoCenter;
                var printSize = Options.Instance.Presets.PrintSizeMode;

                foreach (var fieldName in new string[] {
                    Strings.ProfileSettingsFields.TaskRunPrintAdvanced,
                    Strings.ProfileSettingsFields.TaskRunPrintOverlay,
                    Strings.ProfileSettingsFields.TaskRunPrintNup
                })
                {
                    var secObj = GetTaskArraySection(fieldName)?[Strings.ProfileSettingsFields.PrintSettings] as JObject;
                    if (secObj != null)
                    {
                        if (EnumEquals(secObj[Strings.ProfileSettingsFields.PrintSettingsAutoRotate], PagePrintSettings.AutoRotateOptions.UseDefault))
                        {
                            // Values are written back as enum names. EnumEquals accepts either the
                            // name or the number, so both stored forms of UseDefault are matched.
                            secObj[Strings.ProfileSettingsFields.PrintSettingsAutoRotate] = autoRotate.ToString();
                        }
                        if (EnumEquals(secObj[Strings.ProfileSettingsFields.PrintSettingsAutoCenter], PagePrintSettings.AutoCenterOptions.UseDefault))
                        {
                            secObj[Strings.ProfileSettingsFields.PrintSettingsAutoCenter] = autoCenter.ToString();
                        }
                        if (EnumEquals(secObj[Strings.ProfileSettingsFields.PrintSettingsPrintSize], PagePrintSettings.PrintSizeModeOptions.UseDefault))
                        {
                            secObj[Strings.ProfileSettingsFields.PrintSettingsPrintSize] = printSize.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Intentionally empty. It exists so version 2 still passes through Execute and is raised
        /// to 3.
        /// </summary>
        private void UpgradeV2ToV3()
        {
        }

        /// <summary>
        /// Only OCR sections whose file-protection-enable flag and skip-if-text-found flag are both
        /// true are changed. Each such section gets a Custom output DPI mode, with the output DPI
        /// copied from the image DPI, or 225 if there is no image DPI.
        /// </summary>
        private void UpgradeV3ToV4()
        {
            foreach (var fieldName in new string[] {
                Strings.ProfileSettingsFields.TaskRunOCR,
                Strings.ProfileSettingsFields.TaskRunOCRCondition,
                Strings.ProfileSettingsFields.TaskRunOCRPage
            })
            {
                var sec = GetTaskArraySection(fieldName);
                if (sec == null || !GetBoolean(sec[Strings.ProfileSettingsFields.TaskRunFileProtectionEnable])) continue;

                var ocrSettings = sec[Strings.ProfileSettingsFields.OCRSettingsEntity] as JObject;
                if (ocrSettings == null || !GetBoolean(ocrSettings[Strings.ProfileSettingsFields.OCRSettingsSkipOCRIfTextFound])) continue;

                ocrSettings[Strings.ProfileSettingsFields.OCRSettingsOutputDPIMode] = OCRSettings.OutputDPIOptions.Custom.ToString();
                // The value is deep-cloned because a JToken that already has a parent cannot be
                // placed under a second property without a copy.
                ocrSettings[Strings.ProfileSettingsFields.OCRSettingsOutputDPI] = ocrSettings[Strings.ProfileSettingsFields.OCRSettingsImageDPI]?.DeepClone() ?? new JValue(225);
            }
        }

        /// <summary>
        /// Turns each date-type data value that uses a free-text date format into a reference to a
        /// saved date-format list holding just that format. A list is created when no such list
        /// exists yet.
        /// </summary>
        private void UpgradeV4ToV5()
        {
            var options = mCurrentProfile[Strings.ProfileSettingsFields.DataSettings] as JObject;
            var secData = options?[Strings.ProfileSettingsFields.TaskRunData] as JArray;
            if (secData == null) return;

            // An entry qualifies when its value type is Date, its use-date-format flag parses as
            // true, and its value is a non-blank string. If no entry qualifies, the method returns
            // before the list store is ever loaded.
            var applicableEntries = secData.OfType<JObject>().Select(jo => (jo[Strings.ProfileSettingsFields.Header] as JObject)?[Strings.ProfileSettingsFields.DataValueSettings] as JObject).Where(jo => jo != null && EnumEquals(jo[Strings.ProfileSettingsFields.DataValueType], DataType.Types.Date) && GetBoolean(jo[Strings.ProfileSettingsFields.DataValueUseDateFormat]) && !string.IsNullOrWhiteSpace(GetStringOrNull(jo[Strings.ProfileSettingsFields.DataValue]))).ToList();
            if (!applicableEntries.Any())
            {
                return;
            }

            var lists = DateFormatLists.Load();
            foreach (var entry in applicableEntries)
            {
                var dateFormat = new
                {
                    Format = GetStringOrNull(entry[Strings.ProfileSettingsFields.DataValue])
                };
                // A list matches only if it holds exactly one item equal to this format, compared
                // case-sensitively. Lists with more items never match, even if they include the
                // format.
                if (!lists.Items.Any(l => l.Items.Count == 1 && l.Items.First() == dateFormat.Format))
                {
                    // The Id is derived from the format text, so every profile upgraded with the
                    // same format gets the same list Id.
                    lists.Items.Add(new()
                    {
                        Id = GenerateGuidFromString(dateFormat.Format),
                        Items = new System.Collections.Generic.List<string> { dateFormat.Format }
                    });

                    // The store is saved after each new list is added, so several new formats
                    // cause several saves.
                    lists.Save();
                }

                // Searched again rather than keeping the new object, so an existing list and a
                // newly added one go through the same path.
                var existingList = lists.Items.FirstOrDefault(l => l.Items.Count == 1 && l.Items.First() == dateFormat.Format);
                if (existingList != null)
                {
                    var data = entry[Strings.ProfileSettingsFields.DataValueBasic] as JObject;
                    if (data == null)
                    {
                        entry[Strings.ProfileSettingsFields.DataValueBasic] = data = new JObject();
                    }

                    data[Strings.ProfileSettingsFields.DataValueDateList] = existingList.Id;
                    data[Strings.ProfileSettingsFields.DataValueUseDateList] = true;
                }
            }
        }

        /// <summary>
        /// When the task settings' file protection section is enabled, moves that protection onto
        /// the create-file entity. It makes sure the entity and its protection manager exist, turns
        /// protection on, grants full rights, and copies over any user and owner passwords.
        /// </summary>
        private void UpgradeV5ToV6()
        {
            var root = mCurrentProfile[Strings.ProfileSettingsFields.TaskSettings] as JObject;
            if (root == null) return;

            var secData = root[Strings.ProfileSettingsFields.TaskRunFileProtection] as JObject;
            // Returns here when the section is missing or the flag is not true, so secData is
            // non-null in the rest of the method.
            if (!GetBoolean(secData?[Strings.ProfileSettingsFields.TaskRunFileProtectionEnable])) return;

            var outputFile = root[Strings.ProfileSettingsFields.TaskRunCreateFileEntity] as JObject;
            if (outputFile == null)
            {
                // Starts from a default-constructed settings object serialized to JSON. The Index
                // property is taken out of that default before it is stored.
                outputFile = JObject.FromObject(new TaskSettingsChangeFileProtection());
                outputFile.Remove(Strings.ProfileSettingsFields.Index);
                root[Strings.ProfileSettingsFields.TaskRunCreateFileEntity] = outputFile;
            }

            outputFile[Strings.ProfileSettingsFields.TaskRunFileProtectionEnable] = true;
            var fpManager = outputFile[Strings.ProfileSettingsFields.TaskRunFileProtectionManager] as JObject;
            if (fpManager == null)
            {
                outputFile[Strings.ProfileSettingsFields.TaskRunFileProtectionManager] = fpManager = JObject.FromObject(new FileProtectionManager());
            }
            fpManager[Strings.ProfileSettingsFields.TaskRunFileProtectionManagerAllowFullRights] = true;

            if (secData[Strings.ProfileSettingsFields.TaskRunFileProtectionUserPassword] != null)
            {
                outputFile[Strings.ProfileSettingsFields.TaskRunFileProtectionUserPassword] = secData[Strings.ProfileSettingsFields.TaskRunFileProtectionUserPassword].DeepClone();
            }
            if (secData[Strings.ProfileSettingsFields.TaskRunFileProtectionOwnerPassword] != null)
            {
                outputFile[Strings.ProfileSettingsFields.TaskRunFileProtectionOwnerPassword] = secData[Strings.ProfileSettingsFields.TaskRunFileProtectionOwnerPassword].DeepClone();
            }
        }

        private void UpgradeV6ToV7()
        {
            var root = mCurrentProfile[Strings.ProfileSettingsFields.TaskSettings] as JObject;
            if (root == null) return;

            // Visits every property of the task settings object, skipping values that are not
            // objects, and converts the attachment and email sub-settings it finds.
            foreach (var fp in root.Properties())
            {
                if (!(fp.Value is JObject taskOptionsEntry)) continue;
                if (taskOptionsEntry[Strings.ProfileSettingsFields.TaskRunSmtpAttachments] is JObject attachmentsSettings)
                {
                    UpgradeV6ToV7_CombineAttachmentsPath(attachmentsSettings);
                }
                if (taskOptionsEntry[Strings.ProfileSettingsFields.TaskRunSmtpEmail] is JObject emailSettings)
                {
                    UpgradeV6ToV7_ConvertAccountType(emailSettings);
                }
            }

            {
                // The current culture's ANSI code page is read on the machine running the upgrade
                // and passed down to the property rewrite.
                var codePage = CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
                UpgradeV6ToV7_RenameProperties(root, codePage);
            }
        }

        private static void UpgradeV6ToV7_CombineAttachmentsPath(JObject settings)
        {
            // Returns at once if a combined path already exists, so running this twice does not
            // touch the folder fields again.
            if (settings[Strings.ProfileSettingsFields.TaskRunSmtpAttachmentsPath] != null) return;

            // Trailing backslashes and spaces come off the folder and leading ones come off the
            // subfolder, so joining them cannot double the separator. For example, "C:\Out\ " and
            // "\Mail" become "C:\Out" and "Mail", which are then joined with
            // Strings.PathSeparator.
            var folder = (settings[Strings.ProfileSettingsFields.TaskRunSmtpAttachmentsFolder]?.ToString() ?? string.Empty).TrimEnd('\\', ' ');
            var subFolder = (settings[Strings.ProfileSettingsFields.TaskRunSmtpAttachmentsSubFolder]?.ToString() ?? string.Empty).TrimStart('\\', ' ');

            string path;
            if (string.IsNullOrWhiteSpace(subFolder))
                path = folder;
            else if (string.IsNullOrWhiteSpace(folder))
                path = subFolder;
            else
                path = folder + Strings.PathSeparator + subFolder;

            // The old fields are removed even if both were empty. In that case the stored path is
            // an empty string.
            settings[Strings.ProfileSettingsFields.TaskRunSmtpAttachmentsPath] = path;
            settings.Remove(Strings.ProfileSettingsFields.TaskRunSmtpAttachmentsFolder);
            settings.Remove(Strings.ProfileSettingsFields.TaskRunSmtpAttachmentsSubFolder);
        }

        private static void UpgradeV6ToV7_ConvertAccountType(JObject settings)
        {
            var accountType = settings[Strings.ProfileSettingsFields.TaskRunSmtpEmailAccountType];
            if (accountType == null) return;

            // The token type is read from the value captured before any write, so a string
            // converted here cannot also enter the integer branch.
            if (accountType.Type == JTokenType.String && string.Equals((string)accountType, Strings.ProfileSettingsFields.V6EmailAccountTypeSMTPValue, StringComparison.OrdinalIgnoreCase))
            {
                settings[Strings.ProfileSettingsFields.TaskRunSmtpEmailAccountType] = SendSettings.AccountTypes.SMTP.ToString();
            }
            if (accountType.Type == JTokenType.Integer)
            {
                // Only 2 and 3 are mapped. Any other integer is left as it is.
                switch ((int)accountType)
                {
                    case 2:
                        settings[Strings.ProfileSettingsFields.TaskRunSmtpEmailAccountType] = SendSettings.AccountTypes.SMTP.ToString();
                        break;
                    case 3:
                        settings[Strings.ProfileSettingsFields.TaskRunSmtpEmailAccountType] = SendSettings.AccountTypes.ExchangeOnline.ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// Visits every object-valued task entry and rewrites the send-account type in its
        /// split/merge and text-export settings.
        /// </summary>
        private static void UpgradeV6ToV7_RenameProperties(JObject root, int codePage)
        {
            foreach (var fp in root.Properties())
            {
                if (!(fp.Value is JObject taskOptionsEntry)) continue;
                if (taskOptionsEntry[Strings.ProfileSettingsFields.SplitMergeSettings] is JObject splitMergeSettings)
                {
                    UpgradeV6ToV7_RenameProperty(splitMergeSettings, 0, 9, codePage);
                }
                if (taskOptionsEntry[Strings.ProfileSettingsFields.TaskRunTextExportSettings] is JObject exportSettings)
                {
                    UpgradeV6ToV7_RenameProperty(exportSettings, 0, 9, codePage);
                }
            }
        }

        /// <summary>
        /// A match is either the legacy SMTP string, compared case-insensitively, or an integer
        /// equal to oldValue. On a match, newValue replaces the type and the fourth argument is
        /// written unchanged under the exchange-online field.
        /// </summary>
        private static void UpgradeV6ToV7_RenameProperty(JObject ro, int oldValue, int newValue, int accountType)
        {
            var rootType = ro[Strings.ProfileSettingsFields.TaskRunSendAccountType];
            if (rootType == null) return;

            bool match = false;
            if (rootType.Type == JTokenType.String && string.Equals((string)rootType, Strings.ProfileSettingsFields.V6SendAccountTypeSMTPValue, StringComparison.OrdinalIgnoreCase))
                match = true;
            if (rootType.Type == JTokenType.Integer && (int)rootType == oldValue)
                match = true;

            if (match)
            {
                ro[Strings.ProfileSettingsFields.TaskRunSendAccountType] = newValue;
                ro[Strings.ProfileSettingsFields.TaskRunSendAccountExchangeOnline] = accountType;
            }
        }

        /// <summary>
        /// An MD5 hash is exactly 16 bytes, which is the length the Guid byte constructor requires.
        /// The same prefix plus the same format text therefore always produces the same Guid.
        /// </summary>
        private static Guid GenerateGuidFromString(string data)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Strings.ProfileSettingsFields.DataValueBasicDateListName + data));
                return new Guid(hash);
            }
        }

        /// <summary>
        /// Returns null if the task settings object is missing or the named section is not an
        /// object. This lets callers use a single null-conditional chain.
        /// </summary>
        private JObject GetTaskArraySection(string sectionName)
        {
            var rootSec = mCurrentProfile[Strings.ProfileSettingsFields.TaskSettings] as JObject;
            return rootSec?[sectionName] as JObject;
        }

        /// <summary>
        /// Returns the name of the first data item whose header index is the integer v. It returns
        /// null if no item matches or the matching name is not a string.
        /// </summary>
        private string IntToNameMap(int v)
        {
            var rootSec = mCurrentProfile[Strings.ProfileSettingsFields.DataSettings] as JObject;
            var items = rootSec?[Strings.ProfileSettingsFields.TaskRunData] as JArray;
            if (items != null)
            {
                foreach (var itemRow in items.OfType<JObject>())
                {
                    var item = itemRow[Strings.ProfileSettingsFields.Header] as JObject;
                    if (item != null)
                    {
                        var jIndex = item[Strings.ProfileSettingsFields.Index];
                        if (jIndex != null && jIndex.Type == JTokenType.Integer && (int)jIndex == v)
                        {
                            return GetStringOrNull(item[Strings.ProfileSettingsFields.Name]);
                        }
                    }
                }
            }
            return null;
        }

        private static string GetStringOrNull(JToken token)
        {
            // Non-string tokens give null rather than being converted, so a number stored where
            // text is expected is treated as absent.
            if (token == null || token.Type != JTokenType.String) return null;
            return (string)token;
        }

        /// <summary>
        /// Only a real boolean or a string that bool.TryParse accepts counts as true. The integer
        /// 1, for example, reads as false.
        /// </summary>
        private static bool GetBoolean(JToken token)
        {
            if (token == null) return false;
            switch (token.Type)
            {
                case JTokenType.String: return bool.TryParse((string)token, out var tObj) && tObj;
                case JTokenType.Boolean: return (bool)token;
            }
            return false;
        }
        /// <summary>
        /// Compares by enum name when the token is a string, ignoring case, and by numeric value
        /// when it is an integer. Other token types never match.
        /// </summary>
        private static bool EnumEquals<T>(JToken token, T option) where T : struct, System.Enum
        {
            if (token == null) return false;
            if (token.Type == JTokenType.String)
                return string.Equals((string)token, option.ToString(), StringComparison.OrdinalIgnoreCase);
            else if (token.Type == JTokenType.Integer)
                return (long)token == Convert.ToInt64(option);
            else return false;
        }
        #endregion

        #endregion
    }
}
