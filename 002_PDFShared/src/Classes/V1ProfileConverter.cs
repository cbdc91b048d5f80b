/*
 * Detects, loads and backs up profile files saved in the version 1 JSON layout and turns them into
 * the current Profiles model. GetIsV1Format decides whether a file qualifies; TryBackupIfV1Format
 * relies on it before copying the file aside. TryLoad parses the root, reads the sorting settings
 * and hands the profile array to ConvertProfiles. ConvertProfiles converts each entry through the
 * ConvertProfile chain with one shared upgrade manager and gives tasks deterministic Guids. The
 * parsed result is cached in static fields under cacheLock, keyed by path, last write time and
 * length, so an unchanged file is not parsed again.
 */
namespace PDFShared.Classes
{
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Converts profiles stored in the version 1 format into the current profile model.
    /// </summary>
    public static class V1ProfileConverter
    {
        /// <summary>
        /// Files whose version number is above this value are treated as newer than version 1 by
        /// GetIsV1Format.
        /// </summary>
        public const int cLastV1ProfileVersion = 6;
        public const string cBackupSuffix = " (Version 1)";

        private static readonly Regex v1FormatRegex = new Regex(
            StringTable.Get(-839645737),
            RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Guards the four cache fields below, which TryLoad reads and writes as one unit so a hit
        /// never mixes values from two different files.
        /// </summary>
        private static readonly object cacheLock = new object();
        private static string cachedFilePath;
        private static DateTime cachedLastWriteTimeUtc;
        private static long cachedLength;
        private static Profiles cachedProfiles;

        public static bool GetIsV1Format(string filePath)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
                {
                    return false;
                }

                // Only the first 8192 bytes are searched for the version number, so a newer file
                // is rejected without reading it whole.
                Match versionMatch = Regex.Match(ReadHead(filePath, 8192), StringTable.Get(-839645797));
                if (versionMatch.Success && int.TryParse(versionMatch.Groups[1].Value, out int nLastVersion) && nLastVersion > cLastV1ProfileVersion)
                {
                    return false;
                }

                // If no version was found or it is at most cLastV1ProfileVersion, the whole text
                // is read; a marker string rules the file out before the format regex decides.
                string content = File.ReadAllText(filePath, Encoding.UTF8);
                if (content.Contains(StringTable.Get(-839645761)))
                {
                    return false;
                }

                return v1FormatRegex.IsMatch(content);
            }
            catch
            {
                // Any I/O or parse failure counts as "not version 1" rather than propagating.
                return false;
            }
        }

        /// <summary>
        /// Returns the UTF-8 text of at most maxBytes from the start of the file; a single Read
        /// call may return fewer bytes, and only bytesRead are decoded.
        /// </summary>
        private static string ReadHead(string filePath, int maxBytes)
        {
            // Read, write and delete sharing lets other handles keep or open the file for writing
            // while this head is read.
            FileStream fileStream = new FileStream(
                filePath,
                FileMode.Open,
                FileAccess.Read,
                FileShare.Read | FileShare.Write | FileShare.Delete);
            try
            {
                byte[] buffer = new byte[maxBytes];
                int bytesRead = fileStream.Read(buffer, 0, buffer.Length);
                return Encoding.UTF8.GetString(buffer, 0, bytesRead);
            }
            finally
            {
                fileStream.Dispose();
            }
        }

        public static bool TryLoad(string filePath, out Profiles profiles)
        {
            profiles = null;

            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                lock (cacheLock)
                {
                    // A hit needs the same path (case-insensitive), the same last write time and
                    // the same length; a file rewritten with identical size and timestamp would
                    // still hit.
                    if (cachedProfiles != null &&
                        string.Equals(cachedFilePath, filePath, StringComparison.OrdinalIgnoreCase) &&
                        cachedLastWriteTimeUtc == fileInfo.LastWriteTimeUtc &&
                        cachedLength == fileInfo.Length)
                    {
                        // Callers receive the result of Serializer.GetObjectCopy, never
                        // cachedProfiles itself, and the version 1 flag is set on that result.
                        profiles = Serializer.GetObjectCopy(cachedProfiles);
                        profiles.LoadedFromVersion1Format = true;
                        return true;
                    }
                }

                Serializer serializer = new Serializer(filePath);
                if (!serializer.Load(out JToken rootToken) || rootToken == null)
                {
                    return false;
                }

                // The root may be a bare array or an object holding the array under a fixed key;
                // any other shape fails the load.
                JArray array = rootToken as JArray
                    ?? (rootToken as JObject)?[StringTable.Get(-839625949)] as JArray;
                if (array == null)
                {
                    return false;
                }

                Profiles profilesInner = new Profiles();
                if (rootToken is JObject profilesObject)
                {
                    // Sorting settings exist only on an object root; TryParse also accepts numeric
                    // strings such as "99", so IsDefined rejects values with no member and the
                    // defaults from new Profiles() remain.
                    if (Enum.TryParse(profilesObject[StringTable.Get(-839644599)]?.ToString(), true, out Profiles.SortingDirections direction) &&
                        Enum.IsDefined(typeof(Profiles.SortingDirections), direction))
                    {
                        profilesInner.SortingDirection = direction;
                    }

                    if (Enum.TryParse(profilesObject[StringTable.Get(-839644590)]?.ToString(), true, out Profiles.SortingCriteria criterion) &&
                        Enum.IsDefined(typeof(Profiles.SortingCriteria), criterion))
                    {
                        profilesInner.SortingCriterion = criterion;
                    }
                }

                profilesInner.List = ConvertProfiles(array);
                lock (cacheLock)
                {
                    // The cached instance is stored before LoadedFromVersion1Format is set on the
                    // returned object; the flag is applied on every cache hit instead.
                    cachedProfiles = Serializer.GetObjectCopy(profilesInner);
                    cachedFilePath = filePath;
                    cachedLastWriteTimeUtc = fileInfo.LastWriteTimeUtc;
                    cachedLength = fileInfo.Length;
                }

                profilesInner.LoadedFromVersion1Format = true;
                profiles = profilesInner;
                return true;
            }
            catch (Exception exception)
            {
                // Errors are logged with the file path, and profiles stays null.
                ErrorLog.Instance.Add(new ErrorLogItem(exception, filePath));
                return false;
            }
        }

        /// <summary>
        /// One upgrade manager serves every entry; entries that cannot even be turned into a shell
        /// come back null and are dropped, so the list can be shorter than the input.
        /// </summary>
        public static List<Profile> ConvertProfiles(IEnumerable<JToken> profilesV1)
        {
            ProfileUpgradeManagerV1ToV2 upgradeManager = new ProfileUpgradeManagerV1ToV2();
            List<Profile> list = new List<Profile>();
            foreach (JToken item in profilesV1)
            {
                Profile profile = ConvertProfileOrShell(item, upgradeManager);
                if (profile != null)
                {
                    list.Add(profile);
                }
            }

            return list;
        }

        /// <summary>
        /// Falls back to a plain deserialization when full conversion throws, keeping the profile
        /// but with an empty task list; returns null only if that fallback throws too.
        /// </summary>
        public static Profile ConvertProfileOrShell(JToken profileV1, ProfileUpgradeManagerV1ToV2 upgradeManager)
        {
            try
            {
                return ConvertProfile(profileV1, upgradeManager);
            }
            catch (Exception exception)
            {
                // The log entry is labelled with a value nested two keys deep in the raw token, or
                // an empty string when the token is not an object or lacks it.
                ErrorLog.Instance.Add(new ErrorLogItem(exception, (profileV1 as JObject)?[StringTable.Get(-839588516)]?[StringTable.Get(-839588498)]?.ToString() ?? string.Empty));
                try
                {
                    Profile profile = profileV1.ToObject<Profile>();
                    if (profile != null)
                    {
                        profile.Tasks = new Tasks();
                    }

                    return profile;
                }
                catch
                {
                    return null;
                }
            }
        }

        public static Profile ConvertProfile(JToken profileToken, ProfileUpgradeManagerV1ToV2 upgradeManager)
        {
            // A non-object token throws here, which ConvertProfileOrShell catches.
            JObject profileObject = (JObject) profileToken;
            // The version is read before UpgradeIfNeeded changes the token, so secondary profiles
            // are upgraded from the primary's original version.
            int version = ProfileUpgradeManagerV1ToV2.GetVersion(profileObject);
            upgradeManager.UpgradeIfNeeded(profileObject);
            foreach (JObject secondaryProfileToken in GetSecondaryProfileTokens(profileObject))
            {
                upgradeManager.UpgradeSecondaryProfile(secondaryProfileToken, version);
            }

            Profile profile = new Profile();
            profile.Version = (int) profileObject[StringTable.Get(-839588594)];
            // Each required section is read by indexer and ToObject; a missing section throws and
            // the caller's fallback takes over.
            profile.General = profileObject[StringTable.Get(-839588516)].ToObject<General>();
            profile.FileGroup = profileObject[StringTable.Get(-839588401)].ToObject<FileGroup>();
            profile.MonitoredFolders = profileObject[StringTable.Get(-839644660)].ToObject<MonitoredFolders>();
            profile.ExampleFiles = profileObject[StringTable.Get(-839644651)].ToObject<List<string>>();
            profile.Filter = profileObject[StringTable.Get(-839629994)].ToObject<Filter>();
            profile.ExtractionRules = profileObject[StringTable.Get(-839624891)].ToObject<_Data.DataExtractionRules>();
            profile.Notification = profileObject[StringTable.Get(-839644638)].ToObject<Notification>();

            // Subsequent operations are optional: a missing or JSON null value leaves the Profile
            // default in place.
            JToken subsequentOperationsToken = profileObject[StringTable.Get(-839644465)];
            if (subsequentOperationsToken != null && subsequentOperationsToken.Type != JTokenType.Null)
            {
                profile.SubsequentOperations = subsequentOperationsToken.ToObject<SubsequentOperations>();
            }

            profile.Status = profileObject[StringTable.Get(-839588608)].ToObject<ProfileStatus>();

            JToken tasksToken = profileObject[StringTable.Get(-839624927)];
            TasksV1 tasks = tasksToken.ToObject<TasksV1>();
            // The empty prefix gives primary tasks slot names equal to their TasksV1 property
            // names.
            AssignStableTaskIds(tasks, tasksToken as JObject, profile.General.Id, string.Empty);
            profile.Tasks.List.AddRange(tasks.GetTasksForImport());
            // Secondary task lists are filled after the primary list, from tokens the upgrade
            // calls above have already processed.
            ConvertSecondaryTasks(profileObject, profile);

            foreach (SecondarySubgroup subgroup in profile.FileGroup?.SecondarySubgroups ?? new List<SecondarySubgroup>())
            {
                if (subgroup?.Profile != null)
                {
                    // Secondary profiles take the primary's version before profile.UpgradeIfNeeded
                    // runs.
                    subgroup.Profile.Version = profile.Version;
                }
            }

            profile.UpgradeIfNeeded();
            // Only the primary task list is fixed here; ConvertSecondaryTasks handles each
            // secondary list itself.
            ApplyDefaultCodepage(profile.Tasks.List);
            return profile;
        }

        /// <summary>
        /// Returns one entry per subgroup, in order, so indexes line up with
        /// FileGroup.SecondarySubgroups; an entry is null when the subgroup's profile lacks a tasks
        /// object or has a value under the key TryLoad uses for the profile array.
        /// </summary>
        private static List<JObject> GetSecondaryProfileTokens(JObject profileObject)
        {
            List<JObject> list = new List<JObject>();
            if (((profileObject[StringTable.Get(-839588401)] as JObject)?[StringTable.Get(-839588385)]) is JArray subgroupArray)
            {
                foreach (JToken item in subgroupArray)
                {
                    JObject secondaryProfile = (item as JObject)?[StringTable.Get(-839588378)] as JObject;
                    list.Add(((secondaryProfile?[StringTable.Get(-839624927)] as JObject) == null || (secondaryProfile[StringTable.Get(-839625949)] != null)) ? null : secondaryProfile);
                }
            }

            return list;
        }

        private static void ConvertSecondaryTasks(JObject profileObject, Profile profile)
        {
            // The tokens are read again rather than reused, so they reflect whatever the upgrade
            // calls left in profileObject.
            List<JObject> secondaryTokens = GetSecondaryProfileTokens(profileObject);
            if (profile.FileGroup?.SecondarySubgroups is not List<SecondarySubgroup> subgroups)
            {
                return;
            }

            // Tokens and deserialized subgroups are paired by index, up to the shorter of the two
            // lists.
            for (int i = 0; i < secondaryTokens.Count && i < subgroups.Count; i++)
            {
                Profile secondaryProfile = subgroups[i]?.Profile;
                if (secondaryProfile == null)
                {
                    continue;
                }

                if (secondaryTokens[i]?[StringTable.Get(-839624927)] is not JObject tasksV1)
                {
                    continue;
                }

                try
                {
                    TasksV1 secondaryTasks = tasksV1.ToObject<TasksV1>();
                    Guid guid = secondaryProfile.General?.SecondaryId ?? Guid.Empty;
                    // The slot prefix uses the secondary's SecondaryId, or the index when that is
                    // Guid.Empty; for example, index 2 yields a task slot of the fixed start, "2",
                    // the separator and the property name.
                    string slotPrefix = ((guid != Guid.Empty)
                        ? guid.ToString()
                        : i.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    AssignStableTaskIds(
                        secondaryTasks,
                        tasksV1,
                        profile.General.Id,
                        StringTable.Get(-839644460) + slotPrefix + StringTable.Get(-839584763));
                    // The secondary's task list is replaced, not merged with what FileGroup
                    // deserialization produced.
                    secondaryProfile.Tasks = new Tasks();
                    secondaryProfile.Tasks.List.AddRange(secondaryTasks.GetTasksForImport());
                    ApplyDefaultCodepage(secondaryProfile.Tasks.List);
                }
                catch (Exception exception)
                {
                    // A failure affects only this secondary; it keeps its existing tasks and the
                    // loop goes on.
                    ErrorLog.Instance.Add(new ErrorLogItem(exception, profile.General.Name + StringTable.Get(-839628513) + secondaryProfile.General?.Name));
                }
            }
        }

        /// <summary>
        /// Walks every public instance property of TasksV1 whose type derives from TaskSettings and
        /// gives each non-null one a derived Id.
        /// </summary>
        private static void AssignStableTaskIds(TasksV1 tasks, JObject tasksObject, int profileId, string slotPrefix)
        {
            foreach (PropertyInfo property in typeof(TasksV1).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (typeof(TaskSettings).IsAssignableFrom(property.PropertyType) &&
                    property.GetValue(tasks) is TaskSettings taskSettings &&
                    ((tasksObject?[property.Name] as JObject)?[StringTable.Get(-839588509)] == null))
                {
                    taskSettings.Id = GetStableTaskId(profileId, slotPrefix + property.Name);
                }
            }
        }

        /// <summary>
        /// Hashes a fixed prefix, the profile id, a separator and the slot name with MD5; its 16
        /// bytes form the Guid, so the same profile id and slot give the same Guid on every
        /// conversion.
        /// </summary>
        public static Guid GetStableTaskId(int profileId, string slotName)
        {
            using System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(StringTable.Get(-839644447) + 
                profileId.ToString() + 
                StringTable.Get(-839584763) + 
                slotName)));
        }

        private static void ApplyDefaultCodepage(IEnumerable<TaskSettings> taskList)
        {
            // ANSI is pinned to the current culture's code page at conversion time, for example
            // 1252 under en-US.
            int aNSICodePage = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
            foreach (TaskSettings task in taskList)
            {
                // Both extract and template settings change from ANSI to OTHER with an explicit
                // code page, so a later culture change does not alter them.
                if (task is TaskSettingsSaveExtract taskSettingsSaveExtract &&
                    taskSettingsSaveExtract.ExtractManager.EncodingType == ExtractManager.EncodingTypes.ANSI)
                {
                    taskSettingsSaveExtract.ExtractManager.EncodingType = ExtractManager.EncodingTypes.OTHER;
                    taskSettingsSaveExtract.ExtractManager.Codepage = aNSICodePage;
                }

                if (task is TaskSettingsUseTemplate taskSettingsUseTemplate &&
                    taskSettingsUseTemplate.TemplateManager.EncodingType == EncodingUtils.EncodingTypes.ANSI)
                {
                    taskSettingsUseTemplate.TemplateManager.EncodingType = EncodingUtils.EncodingTypes.OTHER;
                    taskSettingsUseTemplate.TemplateManager.Codepage = aNSICodePage;
                }
            }
        }

        /// <summary>
        /// Inserts a fixed suffix between file name and extension in the same directory;
        /// "profiles.json" becomes "profiles", the suffix, then ".json".
        /// </summary>
        public static string GetBackupPath(string filePath)
        {
            return Path.Combine(
                Path.GetDirectoryName(filePath) ?? string.Empty,
                Path.GetFileNameWithoutExtension(filePath) + StringTable.Get(-839637754) + Path.GetExtension(filePath));
        }

        /// <summary>
        /// Copies a version 1 file aside and returns true with the copy's path; on any other
        /// outcome backupPath stays empty.
        /// </summary>
        public static bool TryBackupIfV1Format(string filePath, out string backupPath)
        {
            backupPath = string.Empty;

            try
            {
                if (!GetIsV1Format(filePath))
                {
                    return false;
                }

                string targetPath = GetBackupPath(filePath);
                // When the default backup already exists, a separator and the current local time,
                // formatted with a fixed pattern, are used instead.
                if (File.Exists(targetPath))
                {
                    string baseName = Path.GetFileNameWithoutExtension(filePath);
                    string ext = Path.GetExtension(filePath);
                    targetPath = Path.Combine(
                        Path.GetDirectoryName(filePath) ?? string.Empty,
                        baseName + StringTable.Get(-839644534) + DateTime.Now.ToString(StringTable.Get(-839589429)) + ext);
                }

                // Without overwrite, an existing target throws; the catch logs it and returns
                // false.
                File.Copy(filePath, targetPath, overwrite: false);
                backupPath = targetPath;
                return true;
            }
            catch (Exception exception)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exception, filePath));
                return false;
            }
        }
    }
}
