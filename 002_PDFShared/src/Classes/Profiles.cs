/*
 * Holds the application's profile list and moves it between the local profiles file in the app
 * data folder, an optional centrally managed profiles file and a local mirror of that central
 * file. Load picks which file to read, logs why the central file was passed over, reapplies the
 * locally kept active flags and orders the list. Save always writes the local file and then, when
 * central editing is allowed, either writes the central file directly or reconciles with it.
 * Reconciliation keeps the central file's stamp and a serialized base list from the last agreement
 * in two private fields, and TrySyncCentralFile compares local and central content against that
 * base to decide whether to write, adopt, merge or postpone. Pending central changes outlive the
 * process through a snapshot file; StartTrackingCentralFile reads that snapshot, or else the stamp
 * Load recorded, and sync does nothing until it has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PDFShared.Classes
{
    public class Profiles
    {
        #region Constants And Public Enumerations

        /// <summary>
        /// Name of the local profiles file; the methods below pass the same literal text to
        /// AppData.GetAppDataPath instead of this constant.
        /// </summary>
        public const string cFileName = "Profiles.json";

        // Local copy of the centrally managed profiles file, used while the central file is unavailable.
        public const string cFallbackFileName = "LocalCopyOfCentrallyManagedProfiles.json";

        /// <summary>
        /// Key chosen for UpdateSorting; apart from Status and Name, each criterion sorts by its
        /// key between the active flag and the profile name.
        /// </summary>
        public enum SortingCriteria
        {
            Status,
            Name,
            CreationTime,
            LastRegularUse,
            LastSubsequentUse,
            MonitoredFolders,
            Comment,
            DeferredCount,
            ModifiedTime
        }

        public enum SortingDirections
        {
            Ascending,
            Descending
        }

        /// <summary>
        /// Result of GetCentralFileState: NotUsed without a configured path, Available when the
        /// file exists, FileMissing when only its folder exists, Unreachable otherwise or when the
        /// check throws.
        /// </summary>
        public enum CentralFileStates
        {
            NotUsed,
            Available,
            FileMissing,
            Unreachable
        }

        #endregion Constants And Public Enumerations

        #region Private Fields

        /// <summary>
        /// Central file stamp at the last successful write, adoption or restored snapshot. Null
        /// means untracked, which makes TrySyncCentralFile return NotTracked and
        /// GetHasCentralFileChangedSinceSync return false.
        /// </summary>
        private DateFileStamp? _syncStamp;

        /// <summary>
        /// Serialized profile list that local and central content last agreed on;
        /// ProfilesChangeMerger uses it as the common base to tell local edits from edits made to
        /// the central file elsewhere.
        /// </summary>
        private string? _syncBaseJson;

        /// <summary>
        /// Taken only where List is replaced by a new list in StartTrackingCentralFile, ApplyList
        /// and UpdateSorting; Add, Delete and the other reads of List in this class don't take it.
        /// </summary>
        private object _thisLock = new object();

        #endregion Private Fields

        #region Ctor

        /// <summary>
        /// Parameterless so Load can start from an empty instance and fall back to one when nothing
        /// could be read.
        /// </summary>
        public Profiles()
        {
        }

        #endregion Ctor

        #region Public Properties

        // Sink for user notifications raised outside the UI classes.
        public static Action<string> NotificationSink { get; set; } = message => UINotificationItems.Instance.Add(message);

        /// <summary>
        /// Asked by an interactive sync when local and central changes collide; while it is null,
        /// such a conflict is left pending and marked as needing a decision.
        /// </summary>
        public static Func<CentralProfileFileConflict, CentralProfileFileConflictChoices>? ConflictResolver { get; set; }

        /// <summary>
        /// Receives true when the list was adopted from, merged with or replaced for the central
        /// file, and false when an unsynced period starts, its decision marker flips, or pending
        /// changes were just written.
        /// </summary>
        public static Action<bool>? CentralFileSyncSink { get; set; }

        /// <summary>
        /// Replaced as a whole by Load, sorting, snapshot restore and sync; Add and Delete change
        /// it in place.
        /// </summary>
        public List<Profile> List { get; set; } = new List<Profile>();

        public SortingCriteria SortingCriterion { get; set; } = SortingCriteria.Name;

        /// <summary>
        /// Not initialized, so it starts as Ascending, the enum's first member.
        /// </summary>
        public SortingDirections SortingDirection { get; set; }

        /// <summary>
        /// Serialized despite the private setter, so new ids continue after the highest id ever
        /// handed out and not only after the highest id still present. GetNewId and
        /// ValidateAndEnsureMaxId are its only writers in this class.
        /// </summary>
        [JsonProperty]
        public int MaxId { get; private set; }

        /// <summary>
        /// Runtime flag, not written to the file; Load deactivates all profiles when it is set for
        /// a profiles file converted from the version 1 format.
        /// </summary>
        [JsonIgnore]
        public bool LoadedFromVersion1Format { get; set; }

        /// <summary>
        /// Set by Load when the central file was missing or couldn't be read; only
        /// TryCreateCentrallyManagedProfileFile clears it. While set, Save keeps changes local,
        /// sync returns NotTracked and GetIsEditable is false in central mode.
        /// </summary>
        [JsonIgnore]
        public bool CentralFileUnavailable { get; private set; }

        /// <summary>
        /// Set by Load together with CentralFileUnavailable when a central file exists but couldn't
        /// be loaded as profiles.
        /// </summary>
        [JsonIgnore]
        public bool CentralFileUnreadable { get; private set; }

        /// <summary>
        /// Taken by Load in admin mode: the central file's stamp when the profiles came from the
        /// main file, DateFileStamp.Unavailable when the Serializer loaded them from elsewhere,
        /// null when nothing usable was read. StartTrackingCentralFile adopts it as the first
        /// baseline.
        /// </summary>
        [JsonIgnore]
        internal DateFileStamp? CentralFileStampAtLoad { get; private set; }

        /// <summary>
        /// True while local edits exist that aren't in the central file yet; the snapshot file
        /// written by MarkUnsynced holds the same state on disk.
        /// </summary>
        [JsonIgnore]
        public bool HasUnsyncedCentralChanges { get; private set; }

        /// <summary>
        /// True when the pending edits must not be written before the user chooses between the
        /// central content and a merge.
        /// </summary>
        [JsonIgnore]
        public bool UnsyncedCentralChangesNeedDecision { get; private set; }

        /// <summary>
        /// UTC start of the current unsynced period; later failures in the same period keep it
        /// unchanged.
        /// </summary>
        [JsonIgnore]
        public DateTime UnsyncedCentralChangesSinceUtc { get; private set; }

        /// <summary>
        /// True when the pending edits were restored from a snapshot written by another process
        /// instance; such edits always need a decision before they are written.
        /// </summary>
        [JsonIgnore]
        public bool UnsyncedCentralChangesFromEarlierSession { get; private set; }

        /// <summary>
        /// False only before StartTrackingCentralFile sets a baseline, since each later assignment
        /// of _syncStamp in this class stores a non-null stamp.
        /// </summary>
        [JsonIgnore]
        public bool IsTrackingCentralFile => _syncStamp != null;

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Picks the file to read, loads and upgrades it, reapplies local active flags and returns
        /// an instance that is never null; its CentralFileUnavailable and CentralFileUnreadable
        /// flags tell callers whether the central file was used.
        /// </summary>
        public static Profiles Load()
        {
            // Replaced by the out value of TryLoadProfileFile, which is null after a failed load;
            // the null check near the end supplies an empty instance again.
            var profiles = new Profiles();

            // Central mode applies whenever a non-blank central path is configured, whether or not
            // the file exists.
            var usesCentralFile = GetUsesCentrallyManagedProfileFile();

            // Starting choice only; the branches below may redirect profilesFile to the local copy
            // of the central file or to the local profiles file.
            var profilesFile = usesCentralFile
                ? _Options.Options.Instance.General.CentrallyManagedProfileFile
                : AppData.GetAppDataPath("Profiles.json");

            var centralFileUnavailable = false;
            var centralFileUnreadable = false;
            var hasFileToLoad = true;
            // Admin mode reads and writes the central file directly; read-only central mode
            // instead refreshes the local copy from the central file and loads that copy.
            var isInAdminMode = usesCentralFile && _Options.Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile;

            // Stays null outside admin mode or when the path doesn't resolve; otherwise it ends up
            // in CentralFileStampAtLoad.
            DateFileStamp configuredCentralFileStamp = null;

            if (isInAdminMode)
            {
                configuredCentralFileStamp = DateFileStamp.GetCurrent(_Options.Options.Instance.General.CentrallyManagedProfileFile);

                if (configuredCentralFileStamp is null)
                {
                    // The path is configured but doesn't resolve to a file (yet), so the
                    // central file is treated as unavailable.
                    centralFileUnavailable = true;

                    // The newest of the local profiles file and the local central copy, judged by
                    // UTC last-write time; null when neither exists, and then the missing central
                    // path is left in profilesFile.
                    var localCopyForAdminMode = GetLocalCopyForAdminMode();

                    if (localCopyForAdminMode is not null)
                    {
                        profilesFile = localCopyForAdminMode;
                    }

                    // Throwing and catching at once only turns the message into an exception item
                    // for the error log; loading continues normally afterwards.
                    try
                    {
                        throw new Exception(localCopyForAdminMode is not null
                            ? "Centrally managed profiles file not found for admin mode. Falling back to the local profiles. Changes will only apply locally until the configured file becomes available."
                            : "Centrally managed profiles file not found, and no local copy is available for admin mode either.");
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    }
                }
            }
            else if (usesCentralFile)
            {
                // Read-only central mode: a missing central file falls back to the local copy if
                // there is one.
                if (!File.Exists(_Options.Options.Instance.General.CentrallyManagedProfileFile))
                {
                    centralFileUnavailable = true;

                    var centralReason = "Centrally managed profiles file not found. A local copy of the profiles will be used instead.";

                    // Without a local copy, profilesFile keeps pointing at the configured central
                    // path, and only the message differs.
                    if (File.Exists(AppData.GetAppDataPath(cFallbackFileName)))
                    {
                        profilesFile = AppData.GetAppDataPath(cFallbackFileName);
                        centralReason = "Centrally managed profiles file is not available. A local copy of the profiles will be used instead.";
                    }

                    try
                    {
                        throw new Exception(centralReason);
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    }
                }
                else
                {
                    try
                    {
                        // The central file is copied to a temporary file before it is checked, and
                        // that same copy, not a second read of the central file, replaces the
                        // local copy once the check succeeds.
                        var mirrorCopy = AppData.GetAppDataPath("LocalCopyOfCentrallyManagedProfiles.tmp");

                        File.Copy(_Options.Options.Instance.General.CentrallyManagedProfileFile, mirrorCopy, true);

                        // The load reads profilesFile, still the central path here, and counts
                        // only if the Serializer read its main file. The non-short-circuiting &
                        // still evaluates the flag, which Load has already set through out.
                        var loadedProfiles = new Serializer(profilesFile).Load(out Profiles mirroredProfiles, out var mirroredFromMainFile) & mirroredFromMainFile;

                        // An empty list never replaces the local copy; profilesFile then stays on
                        // the central path.
                        if (loadedProfiles && mirroredProfiles.List.Any())
                        {
                            File.Copy(mirrorCopy, AppData.GetAppDataPath(cFallbackFileName), true);
                            profilesFile = AppData.GetAppDataPath(cFallbackFileName);
                        }
                        else if (!loadedProfiles && !V1ProfileConverter.GetIsV1Format(profilesFile))
                        {
                            // A completely unreadable central file is treated like an unreachable
                            // one: the local copy is used instead, if there is one.
                            centralFileUnavailable = true;
                            centralFileUnreadable = true;

                            var fallbackLocalFile = AppData.GetAppDataPath(cFallbackFileName);

                            if (File.Exists(fallbackLocalFile))
                            {
                                profilesFile = fallbackLocalFile;
                            }
                            else
                            {
                                // With no file left to read, loading is skipped entirely and Load
                                // returns an empty Profiles instance.
                                hasFileToLoad = false;
                            }

                            ErrorLog.Instance.Add(new ErrorLogItem(new Exception(
                                hasFileToLoad
                                    ? "Centrally managed profiles file is neither a valid Profiles file nor a valid Options JSON file. The racoon will use its local profiles instead."
                                    : "Centrally managed profiles file is neither a valid Profiles file nor a valid Options JSON file, and no local profiles are available."
                                )));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while copying or checking is only logged; loading continues
                        // with whatever profilesFile holds at that point.
                        ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    }
                }
            }

            // Remember which profiles are active locally.
            var localActiveStates = new List<(int ProfileId, bool Active)>();

            // Active flags are kept per machine: they come from the local Profiles.json and are
            // matched by id onto the profiles read from the central file or its copy.
            if (usesCentralFile &&
                File.Exists(AppData.GetAppDataPath("Profiles.json")) &&
                new Serializer(AppData.GetAppDataPath("Profiles.json")).Load(out Profiles localProfiles))
            {
                localActiveStates = localProfiles.List
                    .Select(p => (p.General.Id, p.General.Active)).ToList();
            }

            // Runs before loading so the rewritten encryption markers are already on disk when the
            // file is read.
            MigrateProfilesJson(profilesFile);

            var success = false;
            var loadedFromMainFile = false;

            if (hasFileToLoad)
            {
                // loadedFromMainFile is false only when the Serializer read something other than
                // the main file; it decides the stamp recorded below.
                success = TryLoadProfileFile(profilesFile, out profiles, out loadedFromMainFile);
            }

            // Only admin mode retries: a central file that exists but can't be loaded counts as
            // unavailable, and the newest local copy is loaded instead.
            if (isInAdminMode && !centralFileUnavailable && !success)
            {
                // The file that could be used turned out to be unreadable;
                // fall back to a local copy so the app isn't left without profiles.
                centralFileUnavailable = true;
                centralFileUnreadable = true;

                // Reset so nothing from the failed load survives when no local copy exists either.
                profiles = null;
                success = false;

                var localCopy = GetLocalCopyForAdminMode();

                if (localCopy is not null)
                {
                    profilesFile = localCopy;
                    success = TryLoadProfileFile(profilesFile, out profiles, out loadedFromMainFile);
                }

                // Logged whether or not a local copy was found; the message tells which case
                // applied.
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception(
                    localCopy is not null
                        ? "Centrally managed profiles file is not a valid Profiles file. The local profiles will be used instead."
                        : "Centrally managed profiles file is not available, and no local copy is available either.")));
            }

            if (success)
            {
                // Makes sure the date format lists aren't empty whenever profiles were loaded
                // successfully.
                EnsureHasDateFormatList();

                // Only a conversion of the local Profiles.json deactivates everything, and being
                // an else-if, such a conversion gets no local active flags reapplied. The path
                // comparison ignores case.
                if (profiles.LoadedFromVersion1Format &&
                    string.Equals(profilesFile, AppData.GetAppDataPath("Profiles.json"), StringComparison.OrdinalIgnoreCase))
                {
                    // Profiles converted from the version 1 format start out inactive.
                    foreach (var profile in profiles.List)
                    {
                        profile.General.Active = false;
                    }
                }
                else if (usesCentralFile)
                {
                    // Example: the local file has id 7 active and id 9 inactive. After loading
                    // central content, 7 becomes active and 9 inactive, central profiles without a
                    // local entry keep their stored flag, and local ids missing centrally are
                    // ignored.
                    foreach (var (profileId, active) in localActiveStates)
                    {
                        var matchingProfile = profiles.List.FirstOrDefault(p => p.General.Id == profileId);

                        if (matchingProfile is not null)
                        {
                            matchingProfile.General.Active = active;
                        }
                    }
                }

                // Active profiles first, then by name; this matches ascending Name in
                // UpdateSorting, regardless of the stored sorting settings.
                profiles.List = profiles.List.OrderByDescending(p => p.General.Active).ThenBy(p => p.General.Name).ToList();
            }

            // Covers a skipped load, a failed load and a failed admin fallback alike.
            if (profiles is null)
            {
                profiles = new Profiles();
            }

            // Set after the final instance is chosen, because loading replaces the instance
            // created at the start.
            profiles.CentralFileUnavailable = centralFileUnavailable;
            profiles.CentralFileUnreadable = centralFileUnreadable;

            // Only a successful admin load of the central file itself records a stamp; otherwise
            // CentralFileStampAtLoad stays null and StartTrackingCentralFile sets no baseline.
            if (isInAdminMode && !centralFileUnavailable && success)
            {
                profiles.CentralFileStampAtLoad = loadedFromMainFile && configuredCentralFileStamp is not null ? configuredCentralFileStamp : DateFileStamp.Unavailable;
            }

            // The local copy is refreshed only from a central file that produced a non-empty list,
            // so an empty central file doesn't replace a useful copy.
            if (isInAdminMode && !centralFileUnavailable && success && profiles.List.Any())
            {
                RefreshLocalCopyOfCentralFile(_Options.Options.Instance.General.CentrallyManagedProfileFile);
            }

            return profiles;
        }

        /// <summary>
        /// Writes the local file first, then writes or reconciles the central file, and finally
        /// reads the local file back to catch a save that turned a non-empty list into an empty
        /// one.
        /// </summary>
        public void Save()
        {
            // Counted before saving; a null List counts as zero and skips the read-back check.
            var count = List?.Count ?? 0;

            // Stamped before the local write so both the local and any central file carry the
            // current version.
            StampCurrentVersion(List);

            NormalizePathPatterns(List);

            DiagnosticLogger.Log($"Normalized path patterns for {count} profiles before saving");

            // Called before the write, while the local file may still be in the version 1 format;
            // the backup path it returns isn't used here.
            V1ProfileConverter.TryBackupIfV1Format(AppData.GetAppDataPath("Profiles.json"), out _);

            // A failed local save is reported to the user but doesn't stop the central handling
            // below.
            if (!new Serializer(AppData.GetAppDataPath("Profiles.json")).TrySave(this, out var errorMessage, true))
            {
                UINotificationItems.Instance.Add(errorMessage);
            }

            // Central writes only happen in admin mode.
            if (GetUsesCentrallyManagedProfileFile() && _Options.Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
            {
                // While unavailable, the local file is the only place the changes go.
                if (CentralFileUnavailable)
                {
                    DiagnosticLogger.Log("Central profile file is unavailable. Changes are kept as local changes.");
                }
                else if (IsTrackingCentralFile)
                {
                    TrySyncCentralFile(true);
                }
                else if (!TrySaveCentralFile(out errorMessage))
                {
                    UINotificationItems.Instance.Add(errorMessage);
                }
            }

            // The read-back check runs only when something was saved.
            if (count > 0)
            {
                var profilesFile = string.Empty;

                try
                {
                    DiagnosticLogger.Log("Reading profiles file back from disk");

                    if (new Serializer(AppData.GetAppDataPath("Profiles.json")).Load(out Profiles profiles))
                    {
                        // A successful load that yields no profiles although count profiles were
                        // saved: the file is copied aside and the event logged with both the count
                        // and the copy's name.
                        if (profiles?.List is null || profiles.List.Count == 0)
                        {
                            profilesFile = AppData.GetAppDataPath("Profiles.json");

                            // Second-resolution timestamp, so each occurrence gets its own file
                            // name unless two happen within the same second.
                            var timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");

                            var tempFileName = AppData.GetAppDataPath("Profiles_BeforeLoadingResultedInEmptyList_" + timestamp + ".json");

                            if (File.Exists(profilesFile))
                            {
                                File.Copy(profilesFile, tempFileName, true);
                            }

                            ErrorLog.Instance.Add(new ErrorLogItem(new Exception(string.Format(SharedGlobalStrings.ProfillisteLeerNachSpeichern, count, tempFileName))));
                        }
                    }
                }
                catch
                {
                    // Intentionally ignored
                }
            }
        }

        /// <summary>
        /// Starts tracking the configured central profile file, adopting whatever is
        /// there as the current baseline.
        /// </summary>
        public void StartTrackingCentralFile()
        {
            // Each call starts from the untracked state, so any early return below leaves tracking
            // off.
            _syncStamp = null;
            _syncBaseJson = null;
            HasUnsyncedCentralChanges = false;
            UnsyncedCentralChangesNeedDecision = false;
            UnsyncedCentralChangesFromEarlierSession = false;

            // Tracking is only for admin mode; localFile holds the configured central path.
            var usesCentralFile = GetUsesCentrallyManagedProfileFile() && _Options.Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile;
            var localFile = _Options.Options.Instance.General.CentrallyManagedProfileFile;

            // A pending snapshot from a previous run, but only one written for the very same
            // central file, and only while we're actually supposed to edit it.
            var snapshot = CentralFileChangeSnapshot.LoadIfExists();

            // A snapshot written for another central path, or any snapshot while central editing
            // is off, is logged and deleted so its changes aren't applied to a different file.
            if (snapshot is not null && (!usesCentralFile || !string.Equals(snapshot.GetCentralFile(), localFile, StringComparison.OrdinalIgnoreCase)))
            {
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception(
                    "Discarding a pending change snapshot for central profile file " + snapshot.GetCentralFile() + " because it was written for a different central profile file " +
                    (usesCentralFile ? "than the one configured now." : "and a different central profile file is currently not configured."))));

                CentralFileChangeSnapshot.Delete();

                snapshot = null;
            }

            // The stale snapshot is handled first so it is cleaned up even when tracking doesn't
            // apply.
            if (!usesCentralFile)
            {
                return;
            }

            // With a matching snapshot, the local Profiles.json holds the unsynced edits: it
            // replaces List, and the snapshot's stamp and base become the baseline so the next
            // sync merges those edits against the central content of that time.
            if (snapshot is not null)
            {
                if (TryLoadProfileFile(AppData.GetAppDataPath("Profiles.json"), out var loadedProfiles, out _))
                {
                    lock (_thisLock)
                    {
                        List = loadedProfiles.List;
                    }

                    // A snapshot without a stamp gets DateFileStamp.Unavailable, which still
                    // counts as tracking.
                    _syncStamp = snapshot.GetStamp() ?? DateFileStamp.Unavailable;
                    _syncBaseJson = snapshot.GetBaseJson();

                    HasUnsyncedCentralChanges = true;
                    UnsyncedCentralChangesSinceUtc = snapshot.GetTimestamp();

                    // Anything not written by this process instance is from an earlier session,
                    // even if both ran on the same process id.
                    UnsyncedCentralChangesFromEarlierSession = snapshot.GetProcessGuid() != CentralFileChangeSnapshot.GetCurrentProcessGuid();

                    // Pending edits of this same process instance continue quietly; edits from
                    // another instance wait for the user.
                    UnsyncedCentralChangesNeedDecision = UnsyncedCentralChangesFromEarlierSession;

                    return;
                }
                else
                {
                    // The unreadable local file means the pending edits are lost, so the snapshot
                    // is dropped and the baseline below comes from the current load instead.
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception(
                        "Could not read the profiles snapshot written before the last shutdown. " +
                        "Unsynced changes from that session cannot be applied.")));

                    CentralFileChangeSnapshot.Delete();
                }
            }

            if (CentralFileUnavailable || CentralFileStampAtLoad is null)
            {
                // No baseline could be established.
                return;
            }

            // The baseline is the list as loaded, so only edits made from now on count as local
            // changes.
            _syncStamp = CentralFileStampAtLoad;
            _syncBaseJson = ProfilesChangeMerger.Serialize(List);
        }

        /// <summary>
        /// Reconciles the in-memory profiles with the current content of the central
        /// profile file, asking the user when both were changed.
        /// Returns the result, so callers can e.g. confirm a manual synchronization.
        /// </summary>
        public CentralProfileFileSyncResults TrySyncCentralFile(bool interactive)
        {
            // Untracked, unavailable or non-admin setups never touch the central file.
            if (_syncStamp is null || CentralFileUnavailable || !GetUsesCentrallyManagedProfileFile() || !_Options.Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
            {
                return CentralProfileFileSyncResults.NotTracked;
            }

            var centralFile = _Options.Options.Instance.General.CentrallyManagedProfileFile;

            // An unanswered decision from an earlier session is asked for again, even if
            // the central file didn't change since.
            var needsDecision = HasUnsyncedCentralChanges && UnsyncedCentralChangesFromEarlierSession;

            // Stays null until the user answers; once set it carries over to later passes of the
            // loop, so the question is asked at most once per call.
            CentralProfileFileConflictChoices? decision = null;

            // A merged result is written once the central file didn't change again while
            // the decision was asked for, at the latest in the third attempt.
            for (var attempt = 1; ; attempt++)
            {
                // Each pass rereads the central file's stamp and content, because the file may
                // have changed while the user was deciding.
                DiagnosticLogger.Log("Reconciling central profile file");

                var theirStamp = DateFileStamp.GetCurrent(centralFile);

                if (theirStamp is null)
                {
                    // Missing file: with an empty list, or when the folder is gone too, the edits
                    // are kept as unsynced; with profiles and an existing folder, the file is
                    // written again.
                    if (!List.Any() || GetCentralFileState() != CentralFileStates.FileMissing)
                    {
                        return MarkUnreachable(centralFile, needsDecision);
                    }

                    // The folder is there but the file is missing: recreate it.
                    return WriteCentralFile(centralFile);
                }

                // Fast path: nothing pending, no answer yet and an unchanged stamp mean nobody
                // else wrote the file, so the local content is written without merging.
                if (!needsDecision && decision is null && theirStamp.Equals(_syncStamp))
                {
                    return WriteCentralFile(centralFile);
                }

                // fileIsValid is the loaded-from-main-file flag; content read from anything else
                // is treated like an unreachable file.
                var fileLoaded = TryLoadProfileFile(centralFile, out var theirs, out var fileIsValid);

                if (!fileLoaded || !fileIsValid)
                {
                    return MarkUnreachable(centralFile, needsDecision);
                }

                // Three-way comparison of the base from the last sync, the local list and the
                // central list.
                var changes = ProfilesChangeMerger.Merge(_syncBaseJson, List, theirs.List);

                // No local changes since the last sync: adopt the central file's content.
                if (!changes.GetHasLocalChanges())
                {
                    // Adoption also clears any pending state; the user is notified only when the
                    // central side changed since the base.
                    return Adopt(changes.GetTheirList(), theirStamp, changes.GetTheirsChanged(), CentralProfileFileSyncResults.Adopted);
                }

                // The central file's content didn't change: write the local changes.
                if (!needsDecision && decision is null && !changes.GetTheirsChanged())
                {
                    return WriteCentralFile(centralFile);
                }

                if (decision is null)
                {
                    // Non-interactive calls, such as a background sync, postpone the conflict and
                    // flag it for a later decision.
                    if (!interactive || ConflictResolver is null)
                    {
                        // No one to ask right now; the decision is asked for later.
                        return MarkUnsynced(centralFile, true);
                    }

                    // Ask whether to keep the central file's changes or merge the local ones.
                    changes.GetConflict().CentralFileLastWriteTime = theirStamp.GetLastWriteTimeUtc().ToLocalTime();
                    // Tells the user whether the conflict stems from an earlier session and since
                    // when edits were pending; MinValue stands for no pending period.
                    changes.GetConflict().FromEarlierSession = needsDecision;
                    changes.GetConflict().PendingSince = HasUnsyncedCentralChanges ? UnsyncedCentralChangesSinceUtc.ToLocalTime() : DateTime.MinValue;

                    decision = ConflictResolver(changes.GetConflict());
                }

                // Discard replaces local edits with the central content; theirsChanged is passed
                // as false so no adoption notice follows the user's own choice.
                if (decision == CentralProfileFileConflictChoices.Discard)
                {
                    return Adopt(changes.GetTheirList(), theirStamp, false, CentralProfileFileSyncResults.Discarded);
                }

                // Any answer other than Discard or Merge leaves the edits pending, marked as
                // needing a decision.
                if (decision != CentralProfileFileConflictChoices.Merge)
                {
                    return MarkUnsynced(centralFile, true);
                }

                // The merge is written only if the stamp still equals the one read at the start of
                // this pass; otherwise the loop rereads and merges again. Example: the file
                // changes during the first and second pass, so the third pass writes without
                // checking.
                if (attempt >= 3 || theirStamp.Equals(DateFileStamp.GetCurrent(centralFile)))
                {
                    // Merged into the list first, and ApplyList saves it locally before the
                    // central write, so the merge isn't lost if that write fails.
                    changes.ApplyMerge();

                    ApplyList(changes.GetMergedList(), true);

                    var mergedResult = WriteCentralFile(centralFile);

                    // A failed write returns the Unreachable or Postponed result of
                    // MarkUnreachable instead of Merged.
                    if (mergedResult != CentralProfileFileSyncResults.Written)
                    {
                        return mergedResult;
                    }

                    return CentralProfileFileSyncResults.Merged;
                }

                // The central file changed again while the decision was asked for: start over.
            }
        }

        /// <summary>
        /// Returns true if the central profile file was changed by another instance since
        /// the settings were loaded or synchronized for the last time, without modifying
        /// the profiles at all.
        /// </summary>
        public bool GetHasCentralFileChangedSinceSync()
        {
            // Only a clean tracked state reports outside changes; pending edits or an unavailable
            // file always give false.
            if (_syncStamp is null || HasUnsyncedCentralChanges || CentralFileUnavailable)
            {
                return false;
            }

            var theirStamp = DateFileStamp.GetCurrent(_Options.Options.Instance.General.CentrallyManagedProfileFile);

            // A missing file doesn't count as changed.
            return theirStamp is not null && !theirStamp.Equals(_syncStamp);
        }

        // Writes the central profile file and marks it as synchronized, or remembers the
        // profiles as unsynced if the central file can't be used for this.
        private CentralProfileFileSyncResults WriteCentralFile(string centralFile)
        {
            // Versions are stamped before writing, so the written file and the base serialized
            // below describe the same list.
            StampCurrentVersion(List);

            // Read before the save, because ClearUnsynced resets it; it decides whether the user
            // hears that pending edits were written.
            var hadUnsyncedCentralChanges = HasUnsyncedCentralChanges;

            if (!TrySaveCentralFile(out var saveError))
            {
                // A failed write needs no decision, only a later retry; the save error text goes
                // into the notification.
                return MarkUnreachable(centralFile, false, saveError);
            }

            // The new baseline comes from the file just written; an unreadable stamp becomes
            // DateFileStamp.Unavailable so tracking stays on.
            _syncStamp = DateFileStamp.GetCurrent(centralFile) ?? DateFileStamp.Unavailable;
            _syncBaseJson = ProfilesChangeMerger.Serialize(List);

            ClearUnsynced();

            if (hadUnsyncedCentralChanges)
            {
                NotificationSink?.Invoke(SharedGlobalStrings.ZentraleProfildateiAenderungenNachgeholt);

                CentralFileSyncSink?.Invoke(false);
            }

            return CentralProfileFileSyncResults.Written;
        }

        /// <summary>
        /// Adopts a different list of profiles as the tracked state (e.g. the other
        /// instance's central file content), without writing the central file.
        /// </summary>
        private CentralProfileFileSyncResults Adopt(List<Profile> theirs, DateFileStamp stamp, bool theirsChanged, CentralProfileFileSyncResults result)
        {
            // listChanged is false, so CentralFileSyncSink is invoked once below instead of also
            // inside ApplyList.
            ApplyList(theirs, false);

            // The base is serialized from List after ApplyList, so it matches the adopted list
            // exactly as saved locally.
            _syncStamp = stamp;
            _syncBaseJson = ProfilesChangeMerger.Serialize(List);

            ClearUnsynced();

            if (theirsChanged)
            {
                NotificationSink?.Invoke(SharedGlobalStrings.ZentraleProfildateiAnderswoGeaendertUebernommen);
            }

            // Invoked on every adoption, including a discard, whether or not the central side
            // changed.
            CentralFileSyncSink?.Invoke(true);

            return result;
        }

        // Replaces the in-memory profiles and saves them locally.
        private void ApplyList(List<Profile> profiles, bool listChanged)
        {
            // Only the swap of the list is locked; the id check and the save below run outside the
            // lock.
            lock (_thisLock)
            {
                List = profiles;
            }

            // Adopted or merged lists may hold ids above MaxId; raising MaxId first keeps GetNewId
            // from handing those ids out again.
            ValidateAndEnsureMaxId();

            StampCurrentVersion(List);

            // Saved locally so the adopted or merged list is also what the next start loads.
            if (!new Serializer(AppData.GetAppDataPath("Profiles.json")).TrySave(this, out var errorMessage, true))
            {
                NotificationSink?.Invoke(errorMessage);
            }

            // Only merges report through this path; adoption reports separately.
            if (listChanged)
            {
                CentralFileSyncSink?.Invoke(true);
            }
        }

        /// <summary>
        /// Notifies the user that the central profile file couldn't be written (unless
        /// unsynced changes were already pending) and remembers the profiles as unsynced.
        /// </summary>
        private CentralProfileFileSyncResults MarkUnreachable(string centralFile, bool needsDecision, string? errorMessage = null)
        {
            // Notifies only on entering the unsynced state, so repeated failures don't repeat the
            // message; a given error text replaces the generic message naming the file.
            if (!HasUnsyncedCentralChanges)
            {
                NotificationSink?.Invoke((string.IsNullOrEmpty(errorMessage)
                        ? SharedGlobalStrings.FehlerBeimSpeichernDerDatei + Environment.NewLine + Environment.NewLine +
                          "\"" + centralFile + "\""
                        : errorMessage!.TrimEnd()) +
                    Environment.NewLine + Environment.NewLine + SharedGlobalStrings.ZentraleProfildateiAenderungenVorgemerkt);
            }

            return MarkUnsynced(centralFile, needsDecision);
        }

        private CentralProfileFileSyncResults MarkUnsynced(string centralFile, bool needsDecision)
        {
            // Both are captured before the updates below, so the listener call can tell a new
            // period or a flipped decision marker from an unchanged state.
            var wasAlreadyUnsynced = HasUnsyncedCentralChanges;
            var hadDecisionMarker = UnsyncedCentralChangesNeedDecision;

            // Start time and session flag belong to the first failure of a period; later failures
            // keep them.
            if (!wasAlreadyUnsynced)
            {
                UnsyncedCentralChangesSinceUtc = DateTime.UtcNow;
                UnsyncedCentralChangesFromEarlierSession = false;
            }

            HasUnsyncedCentralChanges = true;
            // Edits carried over from an earlier session keep needing a decision even when this
            // failure alone wouldn't need one.
            UnsyncedCentralChangesNeedDecision = needsDecision || UnsyncedCentralChangesFromEarlierSession;

            // The snapshot is written when a period begins, or again if its file has disappeared
            // meanwhile; it stores the pre-edit baseline so a later start can still merge.
            if (!wasAlreadyUnsynced || !File.Exists(CentralFileChangeSnapshot.GetFilePath()))
            {
                var snapshot = new CentralFileChangeSnapshot();

                snapshot.SetCentralFile(centralFile);
                snapshot.SetTimestamp(UnsyncedCentralChangesSinceUtc);
                // Earlier-session edits are stored with an empty guid instead of this process's
                // guid.
                snapshot.SetProcessGuid(UnsyncedCentralChangesFromEarlierSession ? Guid.Empty : CentralFileChangeSnapshot.GetCurrentProcessGuid());
                snapshot.SetStamp(_syncStamp);
                snapshot.SetBaseJson(_syncBaseJson);

                CentralFileChangeSnapshot.Save(snapshot);
            }

            // Listeners hear about entering the state and about a changed decision marker, not
            // about every repeated failure.
            if (!wasAlreadyUnsynced || hadDecisionMarker != UnsyncedCentralChangesNeedDecision)
            {
                CentralFileSyncSink?.Invoke(false);
            }

            // Postponed when the user must decide, Unreachable when a later sync can retry on its
            // own.
            return UnsyncedCentralChangesNeedDecision ? CentralProfileFileSyncResults.Postponed : CentralProfileFileSyncResults.Unreachable;
        }

        private void ClearUnsynced()
        {
            // The snapshot file is also deleted when no pending edits were known, so a leftover
            // file can't be restored on a later start.
            if (HasUnsyncedCentralChanges || File.Exists(CentralFileChangeSnapshot.GetFilePath()))
            {
                CentralFileChangeSnapshot.Delete();
            }

            HasUnsyncedCentralChanges = false;
            UnsyncedCentralChangesNeedDecision = false;
            UnsyncedCentralChangesFromEarlierSession = false;
        }

        /// <summary>
        /// Replaces existing backup copies of the profiles files with the current
        /// files, so secrets removed from the files don't remain in their backups.
        /// </summary>
        public static void ReplaceBackupCopiesAfterSecretsCleanup(Profiles? profiles = null)
        {
            void ReplaceBackupCopy(string file)
            {
                try
                {
                    // The backup sits next to the file with "_BackupBy(" put in front of its name;
                    // only an existing backup is overwritten, none is created.
                    var backupFile = Path.Combine(Path.GetDirectoryName(file) ?? string.Empty, "_BackupBy(" + Path.GetFileName(file));

                    if (File.Exists(file) && File.Exists(backupFile))
                    {
                        File.Copy(file, backupFile, true);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                }
            }

            ReplaceBackupCopy(AppData.GetAppDataPath("Profiles.json"));

            // The central backup is replaced only when this instance may edit the central file and
            // has nothing pending, so the copied content is what the central file really holds.
            if (profiles is not null &&
                GetUsesCentrallyManagedProfileFile() &&
                _Options.Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile &&
                !profiles.CentralFileUnavailable &&
                !profiles.HasUnsyncedCentralChanges)
            {
                ReplaceBackupCopy(_Options.Options.Instance.General.CentrallyManagedProfileFile);
            }
        }

        private bool TrySaveCentralFile(out string? errorMessage)
        {
            DiagnosticLogger.Log("Saving central profiles");

            // A central file still in the version 1 format is backed up before being overwritten,
            // and the user is told the backup's name.
            if (V1ProfileConverter.TryBackupIfV1Format(_Options.Options.Instance.General.CentrallyManagedProfileFile, out var backupFile))
            {
                NotificationSink?.Invoke(string.Format(SharedGlobalStrings.ZentraleProfildateiInVersion2Gespeichert, backupFile));
            }

            return new Serializer(_Options.Options.Instance.General.CentrallyManagedProfileFile).TrySave(this, out errorMessage, true);
        }

        /// <summary>
        /// Creates the configured centrally managed profiles file, containing the current
        /// profiles, if it doesn't exist yet.
        /// </summary>
        public bool TryCreateCentrallyManagedProfileFile(out string errorMessage)
        {
            errorMessage = string.Empty;

            // Refuses outside admin mode, with no profiles to write, or when a file already
            // exists, so an existing central file is never overwritten here.
            if (!GetUsesCentrallyManagedProfileFile() ||
                !_Options.Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile ||
                !List.Any() ||
                File.Exists(_Options.Options.Instance.General.CentrallyManagedProfileFile))
            {
                return false;
            }

            StampCurrentVersion(List);

            if (!TrySaveCentralFile(out errorMessage))
            {
                return false;
            }

            // An unavailable central file means a profiles file path was configured
            // but the file didn't exist yet. It's there now, so profiles can be
            // saved to it again.
            CentralFileUnavailable = false;

            return true;
        }

        public bool GetIsEditable()
        {
            // Local-only setups are always editable; central setups only in admin mode with the
            // file available, since && binds tighter than ||.
            return !GetUsesCentrallyManagedProfileFile() ||
                   _Options.Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile && !CentralFileUnavailable;
        }

        /// <summary>
        /// Returns a list containing all profiles together with a flag which is true if the profile should be displayed for the passed search term
        /// </summary>
        public List<(Profile Profile, bool ShouldShow)> GetWithFilter(string searchTerm, bool showMatchesOnly, out bool hasFilteredOut)
        {
            // Without a search term every profile is returned flagged as shown, and hasFilteredOut
            // stays false.
            var result = List.Select(i => (i, true)).ToList();

            hasFilteredOut = false;

            if (!string.IsNullOrWhiteSpace(searchTerm))
            {
                result = result.Select(i => (i.Item1, ShouldShowProfile(i.Item1))).ToList();

                // Set whenever a term is given, even if every profile matches it.
                hasFilteredOut = true;

                if (showMatchesOnly)
                {
                    // Without showMatchesOnly, non-matching profiles stay in the result with their
                    // flag set to false.
                    result = result.Where(i => i.Item2).ToList();
                }
            }

            return result;

            bool ShouldShowProfile(Profile p)
            {
                // Searches the name, the comment and all monitored folder paths joined by
                // newlines; null values count as empty text.
                var compareStrings = new[]
                {
                    p.General.Name,
                    p.General.Comment,
                    string.Join(Environment.NewLine, p.MonitoredFolders.Paths ?? new List<string>())
                };

                // Case-insensitive substring match in the current culture; for example, the term
                // "inv" matches a profile named "Invoices".
                return compareStrings.Any(i => (i ?? string.Empty).IndexOf(searchTerm, StringComparison.CurrentCultureIgnoreCase) > -1);
            }
        }

        public static bool GetUsesCentrallyManagedProfileFile()
        {
            // Any non-blank path switches on central mode, regardless of whether the file exists.
            return !string.IsNullOrWhiteSpace(_Options.Options.Instance.General.CentrallyManagedProfileFile);
        }

        public static CentralFileStates GetCentralFileState()
        {
            if (!GetUsesCentrallyManagedProfileFile())
            {
                return CentralFileStates.NotUsed;
            }

            try
            {
                var path = _Options.Options.Instance.General.CentrallyManagedProfileFile;

                if (File.Exists(path))
                {
                    return CentralFileStates.Available;
                }

                // Example: a path in an existing folder whose file was deleted gives FileMissing;
                // a missing folder, or a path that makes these calls throw, gives Unreachable.
                var folder = Path.GetDirectoryName(path);

                return !string.IsNullOrEmpty(folder) && Directory.Exists(folder)
                    ? CentralFileStates.FileMissing
                    : CentralFileStates.Unreachable;
            }
            catch
            {
                return CentralFileStates.Unreachable;
            }
        }

        /// <summary>
        /// Returns whether the centrally managed profiles file is readable by the
        /// current user. A file in the version 1 format is always considered readable.
        /// </summary>
        public static bool GetIsCentralFileReadable()
        {
            try
            {
                var path = _Options.Options.Instance.General.CentrallyManagedProfileFile;

                if (!GetUsesCentrallyManagedProfileFile() || !File.Exists(path))
                {
                    return false;
                }

                // A version 1 file isn't loaded at all here; its format alone counts as readable.
                if (V1ProfileConverter.GetIsV1Format(path))
                {
                    return true;
                }

                // Readable means loaded from the main file, not from elsewhere, with a non-null
                // result.
                return new Serializer(path).Load(out Profiles loadedProfiles, out var mainFileIsValid) & mainFileIsValid && loadedProfiles is not null;
            }
            catch
            {
                return false;
            }
        }

        // The configured central file's last-write time, or MinValue when it doesn't exist.
        public static DateTime GetLastWriteTimeOfCentrallyManagedProfileFile()
        {
            var lastWriteTime = DateTime.MinValue;

            try
            {
                if (File.Exists(_Options.Options.Instance.General.CentrallyManagedProfileFile))
                {
                    // File.GetLastWriteTime returns local time, not UTC.
                    lastWriteTime = File.GetLastWriteTime(_Options.Options.Instance.General.CentrallyManagedProfileFile);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return lastWriteTime;
        }

        public void ImportLastApplicationTime()
        {
            try
            {
                Dictionary<int, Profile> profiles;

                // Statuses are kept apart from the profiles and attached here by profile id.
                ProfileStatusses profileStatusses = ProfileStatusses.Load();

                profileStatusses.RemoveNonExistingProfiles();

                profiles = new Dictionary<int, Profile>();

                // When ids repeat, the first profile keeps the status; later ones with the same id
                // get none.
                foreach (Profile profile in List)
                {
                    if (!profiles.ContainsKey(profile.General.Id))
                    {
                        profiles.Add(profile.General.Id, profile);
                    }
                }

                foreach (ProfileStatus profileStatus in profileStatusses.Dict.Values)
                {
                    if (profiles.ContainsKey(profileStatus.ProfileId))
                    {
                        // Statuses for ids with no profile are skipped.
                        profiles[profileStatus.ProfileId].Status = profileStatus;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        /// <summary>
        /// Adds a new profile
        /// </summary>
        public void Add(Profile profile)
        {
            Add(profile, DateTime.Now);
        }

        /// <summary>
        /// Adds a new profile with a specific creation time
        /// </summary>
        public void Add(Profile profile, DateTime creationTime)
        {
            // GetNewId already raises MaxId above the highest id present; the loop only runs if an
            // id is still taken, logging each attempt.
            var id = GetNewId();

            while (List.Any(p => p.General.Id == id))
            {
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"Internal error while assigning new id {id}")));

                id = GetNewId();
            }

            profile.General.Id = id;

            // A new profile starts with equal creation and modification times and no deactivation
            // time.
            profile.General.CreationTime = creationTime;
            profile.General.ModifiedTime = creationTime;

            profile.General.DeactivatedSince = DateTime.MinValue;

            // List receives a deserialized copy with fresh secondary ids, not the instance passed
            // in; the id and times were set before copying, so both carry them.
            profile = GetProfileWithUniqueSecondaryIds(profile);

            List.Add(profile);
        }

        /// <summary>
        /// Creates a copy of a profile and returns it (not adding it)
        /// </summary>
        public Profile CreateCopy(Profile profileToCopy)
        {
            Profile newProfile;

            // make real copy by serializing and de-serializing
            JsonSerializerSettings settings = new JsonSerializerSettings()
            {
                TypeNameHandling = TypeNameHandling.Auto,
                Formatting = Formatting.Indented
            };

            // Deep copy through JSON; TypeNameHandling.Auto keeps derived task types as their
            // concrete types.
            newProfile = JsonConvert.DeserializeObject<Profile>(JsonConvert.SerializeObject(profileToCopy, settings), settings);

            // Removes an existing copy suffix, digits optional, so copying a copy numbers from the
            // base name.
            Regex regex = new Regex(@"\(" + SharedGlobalStrings.Kopie + @"(\d*)\)");

            // remove the copy information
            newProfile.General.Name = regex.Replace(newProfile.General.Name, string.Empty);

            // Example: copying "Invoices" while "Invoices (K1)" and "Invoices (K3)" exist, with K
            // as the copy word, gives highest index 3 and the name "Invoices (K4)".
            regex = new Regex(Regex.Escape(newProfile.General.Name) + @"\s\(" + SharedGlobalStrings.Kopie + "(\\d*)\\)");

            var highestCopyIndex = 0;
            for (var i = 0; i < List.Count; i++)
            {
                var match = regex.Match(List[i].General.Name);
                // The last group holds the digits; a suffix without digits fails parsing and is
                // ignored.
                if (match.Success && int.TryParse(match.Groups[match.Groups.Count - 1].Value, out var tempCopyIndex))
                {
                    highestCopyIndex = Math.Max(tempCopyIndex, highestCopyIndex);
                }
            }

            newProfile.General.Name = newProfile.General.Name + $" ({SharedGlobalStrings.Kopie}{highestCopyIndex + 1})";
            // The copy starts inactive with a fresh status; its id is left as copied and only Add
            // assigns a new one.
            newProfile.General.Active = false;
            newProfile.Status = new ProfileStatus();
            newProfile.General.AcknowledgedEarlierStopProfileIds = null;

            return newProfile;
        }

        /// <summary>
        /// Adds a copy of a profile and saves the profiles. Returns the copy; the user
        /// is notified about a failure.
        /// </summary>
        public Profile? AddCopy(Profile profileToCopy)
        {
            Profile? profile = null;

            try
            {
                profile = CreateCopy(profileToCopy);

                // Saved right away; null is returned only when creating the copy failed, so a copy
                // may be returned that is in List but unsaved.
                Add(profile);
                Save();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));

                UINotificationItems.Instance.Add(SharedGlobalStrings.FehlerBeimDuplizierenDesProfils + Environment.NewLine + Environment.NewLine + ex.Message);
            }

            return profile;
        }

        public void Delete(Profile profile)
        {
            // Removes by reference; MaxId isn't lowered, so the freed id isn't handed out again.
            List.Remove(profile);
        }

        public int GetNewId()
        {
            // Example: MaxId 5 while the list holds id 8: MaxId is raised to 8 and the new id is
            // 9.
            ValidateAndEnsureMaxId();

            MaxId += 1;

            return MaxId;
        }

        /// <summary>
        /// Makes sure that the profiles to display are sorted according to the current settings
        /// Optionally saves the profiles
        /// </summary>
        public void UpdateSorting( bool save )
        {
            List<Profile> list;

            // Active profiles come first except for Status descending, and the name breaks ties,
            // so for instance equal creation times still sort alphabetically.
            switch( SortingCriterion )
            {
                case SortingCriteria.Status:

                    // For Status, ascending means active first and descending means inactive
                    // first, each by name.
                    if (SortingDirection == SortingDirections.Ascending)
                    {
                        list = List.OrderByDescending(p => p.General.Active).ThenBy(p => p.General.Name).ToList();
                    }
                    else
                    {
                        list = List.OrderBy(p => p.General.Active).ThenBy(p => p.General.Name).ToList();
                    }

                    break;

                case SortingCriteria.Name:

                    if( SortingDirection == SortingDirections.Ascending )
                    {
                        list = List.OrderByDescending(p => p.General.Active).ThenBy(p => p.General.Name).ToList();
                    }
                    else
                    {
                        list = List.OrderByDescending(p => p.General.Active).ThenByDescending(p => p.General.Name).ToList();
                    }

                    break;

                case SortingCriteria.CreationTime:

                    if( SortingDirection == SortingDirections.Ascending )
                    {
                        list = List.OrderByDescending(p => p.General.Active).ThenBy(p => p.General.CreationTime).ThenBy(p => p.General.Name).ToList();
                    }
                    else
                    {
                        list = List.OrderByDescending(p => p.General.Active).ThenByDescending(p => p.General.CreationTime).ThenBy(p => p.General.Name).ToList();
                    }

                    break;

                case SortingCriteria.LastRegularUse:

                    if( SortingDirection == SortingDirections.Ascending )
                    {
                        list = List.OrderByDescending( p => p.General.Active ).ThenBy( p => p.Status.LastApplicationTime ).ThenBy( p => p.General.Name ).ToList();
                    }
                    else
                    {
                        list = List.OrderByDescending( p => p.General.Active ).ThenByDescending( p => p.Status.LastApplicationTime ).ThenBy( p => p.General.Name ).ToList();
                    }

                    break;


                case SortingCriteria.LastSubsequentUse:

                    if( SortingDirection == SortingDirections.Ascending )
                    {
                        list = List.OrderByDescending( p => p.General.Active ).ThenBy( p => p.Status.LastCaughtUpTime ).ThenBy( p => p.General.Name ).ToList();
                    }
                    else
                    {
                        list = List.OrderByDescending( p => p.General.Active ).ThenByDescending( p => p.Status.LastCaughtUpTime ).ThenBy( p => p.General.Name ).ToList();
                    }

                    break;

                case SortingCriteria.MonitoredFolders:

                    if( SortingDirection == SortingDirections.Ascending )
                    {
                        list = List.OrderByDescending( p => p.General.Active ).ThenBy( p => p.MonitoredFolders.GetMonitoredFoldersAsString() ).ThenBy( p => p.General.Name ).ToList();
                    }
                    else
                    {
                        list = List.OrderByDescending( p => p.General.Active ).ThenByDescending( p => p.MonitoredFolders.GetMonitoredFoldersAsString() ).ThenBy( p => p.General.Name ).ToList();
                    }

                    break;

                case SortingCriteria.Comment:

                    if( SortingDirection == SortingDirections.Ascending )
                    {
                        list = List.OrderByDescending( p => p.General.Active ).ThenBy( p => p.General.Comment ).ThenBy( p => p.General.Name ).ToList();
                    }
                    else
                    {
                        list = List.OrderByDescending( p => p.General.Active ).ThenByDescending( p => p.General.Comment ).ThenBy( p => p.General.Name ).ToList();
                    }

                    break;

                case SortingCriteria.DeferredCount:

                    if( SortingDirection == SortingDirections.Ascending )
                    {
                        list = List.OrderByDescending( p => p.General.Active ).ThenBy( p => p.General.DeferredCountForSorting ).ThenBy( p => p.General.Name ).ToList();
                    }
                    else
                    {
                        list = List.OrderByDescending( p => p.General.Active ).ThenByDescending( p => p.General.DeferredCountForSorting ).ThenBy( p => p.General.Name ).ToList();
                    }

                    break;

                case SortingCriteria.ModifiedTime:

                    if (SortingDirection == SortingDirections.Ascending)
                    {
                        list = List.OrderByDescending(p => p.General.Active).ThenBy(p => p.General.ModifiedTime).ThenBy(p => p.General.Name).ToList();
                    }
                    else
                    {
                        list = List.OrderByDescending(p => p.General.Active).ThenByDescending(p => p.General.ModifiedTime).ThenBy(p => p.General.Name).ToList();
                    }

                    break;

                default:

                    list = List.OrderByDescending( p => p.General.Active ).ThenBy( p => p.General.Name ).ToList();

                    break;
            }

            // The sorted list replaces List as a whole under the lock rather than being sorted in
            // place.
            lock( _thisLock )
            {
                List = list;
            }

            if( save )
            {
                Save();
            }
        }

        /// <summary>
        /// Lets all tasks of the profiles, also those of the profiles inside a file group,
        /// normalize their path patterns.
        /// </summary>
        public static void NormalizePathPatterns(IEnumerable<Profile> profiles)
        {
            // Tolerates a null sequence, null profiles, missing task lists and file groups, and
            // null entries inside them.
            foreach (var profile in profiles ?? Enumerable.Empty<Profile>())
            {
                if (profile is null)
                {
                    continue;
                }

                foreach (var task in profile.Tasks?.List ?? new List<TaskSettings>())
                {
                    task?.NormalizePathPatterns();
                }

                foreach (var secondarySubgroup in profile.FileGroup?.SecondarySubgroups ?? new List<SecondarySubgroup>())
                {
                    foreach (var task in secondarySubgroup?.Profile?.Tasks?.List ?? new List<TaskSettings>())
                    {
                        task?.NormalizePathPatterns();
                    }
                }
            }
        }

        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Makes sure that each profile carries the current profile version, also
        /// the profiles inside a file group.
        /// </summary>
        private static void StampCurrentVersion(IEnumerable<Profile> profiles)
        {
            foreach (var profile in profiles ?? Enumerable.Empty<Profile>())
            {
                // Each profile and each secondary profile of its file group get the same fixed
                // version value.
                profile.Version = 20;

                foreach (var secondaryProfile in profile.FileGroup?.SecondarySubgroups ?? new List<SecondarySubgroup>())
                {
                    if (secondaryProfile?.Profile is not null)
                    {
                        secondaryProfile.Profile.Version = 20;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces old placeholders for data rules with the current
        /// placeholder format.
        /// </summary>
        private static void UpdateDataPlaceholders(Profiles profiles)
        {
            foreach (var profile in profiles.List)
            {
                // Each profile's own extraction rules are used to update the placeholders of its
                // tasks.
                var dataRules = profile.ExtractionRules.Items;

                foreach (var taskSettingsWithoutProfile in profile.Tasks.List)
                {
                    if (taskSettingsWithoutProfile is TaskSettingsSendEmail taskSettings)
                    {
                        // The recipient is updated only when it is given as a placeholder;
                        // message, subject and dynamic attachments always are.
                        if (taskSettings.RecipientType == TaskSettingsSendEmail.RecipientTypes.Placeholder)
                        {
                            taskSettings.RecipientPlaceholder = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(taskSettings.RecipientPlaceholder, dataRules);
                        }

                        taskSettings.Message = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(taskSettings.Message, dataRules);
                        taskSettings.Subject = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(taskSettings.Subject, dataRules);

                        foreach (var dynamicAttachment in taskSettings.DynamicAttachments)
                        {
                            dynamicAttachment.SourceFolder = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(dynamicAttachment.SourceFolder, dataRules);
                            dynamicAttachment.Filename = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(dynamicAttachment.Filename, dataRules);
                        }
                    }
                }

                // Storage folder and file name of every task with a storage manager are updated
                // the same way.
                foreach (var taskStorageSettings in profile.Tasks.GetTaskStorageManagers())
                {
                    taskStorageSettings.StorageManager.FolderPath = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(taskStorageSettings.StorageManager.FolderPath, dataRules);
                    taskStorageSettings.StorageManager.Filename = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(taskStorageSettings.StorageManager.Filename, dataRules);
                }
            }
        }

        private static bool TryLoadProfileFile(string fileName, out Profiles? result, out bool loadedFromMainFile)
        {
            // Stays true for version 1 files, which the converter reads; only the Serializer can
            // report a load from elsewhere.
            loadedFromMainFile = true;

            var loaded = V1ProfileConverter.GetIsV1Format(fileName)
                ? V1ProfileConverter.TryLoad(fileName, out result)
                : new Serializer(fileName).Load(out result, out loadedFromMainFile);

            if (!loaded || result is null)
            {
                return false;
            }

            foreach (var profile in result.List)
            {
                // Each profile is upgraded before ids are checked and placeholders updated.
                profile.UpgradeIfNeeded();
            }

            // Duplicated ids are repaired for the loaded result only.
            result.FixDuplicateIds();

            // Runs last so placeholders are updated on upgraded profiles.
            UpdateDataPlaceholders(result);

            return true;
        }

        private static string? GetLocalCopyForAdminMode()
        {
            try
            {
                // The newer of the local profiles file and the local central copy, by UTC write
                // time; existing files only.
                return new[] { AppData.GetAppDataPath("Profiles.json"), AppData.GetAppDataPath(cFallbackFileName) }
                    .Where(File.Exists).OrderByDescending(f => File.GetLastWriteTimeUtc(f)).FirstOrDefault();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));

                return null;
            }
        }

        // Keeps the local copy of the central profile file in sync with it, so the
        // central file can become unavailable later without the profiles being lost.
        private static void RefreshLocalCopyOfCentralFile(string centralFile)
        {
            try
            {
                var centralFileInfo = new FileInfo(centralFile);
                var localCopyInfo = new FileInfo(AppData.GetAppDataPath(cFallbackFileName));

                if (!centralFileInfo.Exists)
                {
                    return;
                }

                // Same length and write times less than two seconds apart count as current; for
                // example, equal sizes with times 1.5 seconds apart skip the copy.
                if (localCopyInfo.Exists &&
                    localCopyInfo.Length == centralFileInfo.Length &&
                    Math.Abs((localCopyInfo.LastWriteTimeUtc - centralFileInfo.LastWriteTimeUtc).TotalSeconds) < 2)
                {
                    return;
                }

                // Staged through the temporary file so the local copy is only replaced once the
                // central file was copied in full.
                var stagedCopy = AppData.GetAppDataPath("LocalCopyOfCentrallyManagedProfiles.tmp");

                File.Copy(centralFile, stagedCopy, true);

                File.Copy(stagedCopy, localCopyInfo.FullName, true);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        // Updates the encryption markers of an older profiles file in place.
        private static void MigrateProfilesJson(string fileName)
        {
            // A foreign or unexpected file must never break loading, so migration failures
            // are treated as "nothing to migrate".
            try
            {
                if (!File.Exists(fileName))
                {
                    return;
                }

                string text = File.ReadAllText(fileName, Encoding.UTF8);

                // Only files containing a data format version marker are parsed at all.
                if (!text.Contains("\"__DataFormatVersion\""))
                {
                    return;
                }

                var json = JObject.Parse(text);

                var changed = false;

                if (json["List"] is JArray profileArray)
                {
                    foreach (var profileToken in profileArray)
                    {
                        // A list entry that isn't a JSON object throws on the cast, and the catch
                        // below ends the migration.
                        if (((JObject)profileToken)["ExtractionRules"]?["List"] is JArray lists)
                        {
                            foreach (JObject list in lists)
                            {
                                // Each extraction rule list whose container type is "Passwords" is
                                // relabelled "ProtectDataVersion2"; other types stay as they are.
                                if (list["EncryptionContainer"]?["Type"]?.Value<string>() == "Passwords")
                                {
                                    list["EncryptionContainer"]["Type"] = "ProtectDataVersion2";
                                    changed = true;
                                }
                            }
                        }
                    }
                }

                if (changed)
                {
                    // Rewritten only when something changed, and atomically, so the load that
                    // follows reads a complete file.
                    FileHelper.WriteAllTextAtomic(fileName, json.ToString(Newtonsoft.Json.Formatting.Indented));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Makes sure that MaxId is at least the highest id in the profiles
        /// </summary>
        private void ValidateAndEnsureMaxId()
        {
            if (List.Any())
            {
                var maxIdInProfiles = List.Max(p => p.General.Id);

                if (MaxId < maxIdInProfiles)
                {
                    // A MaxId of zero is raised without logging; a positive but lower one is
                    // logged before being raised.
                    if (MaxId > 0)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"Internal error: maximum id {MaxId} retrieved while the highest id in the profiles is larger ({maxIdInProfiles}). Using highest id in profiles instead.")));
                    }

                    MaxId = maxIdInProfiles;
                }
            }
        }

        /// <summary>
        /// Ensures that no two profiles have the same id (possible wrong migration of profiles files)
        /// </summary>
        private void FixDuplicateIds()
        {
            // Only ids that occur more than once are handled.
            var profileGroups = List.GroupBy(p => p.General.Id).Where(g => g.Count() > 1).ToList();

            if (!profileGroups.Any())
            {
                return;
            }

            foreach (var profileGroup in profileGroups)
            {
                var profiles = profileGroup.ToList();

                // Example: three profiles with id 4 and MaxId 6: the first keeps 4, the others get
                // 7 and 8.
                for (var i = 1; i < profiles.Count; i++) // Skip the first profile (1 instead of 0)
                {
                    var incorrectId = profiles[i].General.Id;

                    var newId = GetNewId();

                    while (List.Any(p => p.General.Id == newId))
                    {
                        newId = GetNewId();
                    }

                    profiles[i].General.Id = newId;

                    // The log entry names one of the affected profiles and both its old and its
                    // new id.
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception($"Profile file loading error: There are multiple profiles with the same id (name of one of them: {profiles[i].General.Name}). Id {incorrectId} changed to {newId} to fix this.")));
                }
            }
        }

        /// <summary>
        /// Returns a copy of the passed profile with ids which are unique per application start
        /// </summary>
        private Profile GetProfileWithUniqueSecondaryIds(Profile profileToCopy)
        {
            var serializedJson = JsonConvert.SerializeObject(profileToCopy, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Auto, Formatting = Formatting.Indented });

            // The main profile's secondary id and those of its file group's secondary profiles are
            // all replaced.
            var ids = new List<Guid> { profileToCopy.General.SecondaryId };
            ids.AddRange(profileToCopy.FileGroup.SecondarySubgroups.Select(p => p.Profile.General.SecondaryId));

            foreach (var id in ids)
            {
                var newId = Guid.NewGuid();

                var oldIdJson = JsonConvert.SerializeObject(id);
                var newIdJson = JsonConvert.SerializeObject(newId);

                // Replaces each old guid's JSON text, quotes included, everywhere in the
                // serialized profile, so every reference to it follows the new id.
                serializedJson = serializedJson.Replace(oldIdJson, newIdJson);
            }

            // The result is a new object built from the edited JSON, not the instance passed in.
            return JsonConvert.DeserializeObject<Profile>(serializedJson, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Auto });
        }

        /// <summary>
        /// Ensures that a date and time format related list is available
        /// </summary>
        private static void EnsureHasDateFormatList()
        {
            var dateFormatLists = DateFormatLists.Load();

            // Only an empty collection is filled, with one standard list built from the original
            // culture's short and long date patterns and the weekday name pattern.
            if (!dateFormatLists.Items.Any())
            {
                var days = new DateFormatList();
                days.Name = SharedGlobalStrings.Standard;

                days.Items.Add(AppData.OriginalCulture.DateTimeFormat.ShortDatePattern);
                days.Items.Add(AppData.OriginalCulture.DateTimeFormat.LongDatePattern);
                days.Items.Add("dddd");

                dateFormatLists.Items.Add(days);

                dateFormatLists.Save();
            }
        }
        #endregion Private Methods
    }
}
