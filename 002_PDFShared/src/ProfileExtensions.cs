/*
 * Computes a three-way difference between local profiles, remote profiles and a JSON snapshot of
 * the last shared state, and serializes profile lists to JSON. Profiles are matched by General.Id,
 * and only the first profile per id counts. Each profile is compared as normalized JSON, with the
 * keys stripped by AdaptProfileJson ignored. ComputeCentralProfileDifference sorts each id into
 * added, changed or deleted here, there or on both, and fills a CentralProfileDiffResult with
 * profiles to accept, profiles to push and conflict entries. When both sides added the same id,
 * ReassignConflictingIds can then give the local profile a new id.
 */
using Newtonsoft.Json;
using PDFShared.Classes;
using System.Collections.Generic;
using System.Linq;
using System.Text;

internal static partial class ProfileExtensions
{
    /// <summary>
    /// Auto type-name handling writes $type only where the runtime type differs from the declared
    /// one, so the snapshot and the comparison JSON are produced the same way.
    /// </summary>
    private static readonly JsonSerializerSettings _serializerSettings = new JsonSerializerSettings
    {
        TypeNameHandling = TypeNameHandling.Auto
    };

    /// <summary>
    /// Builds a JSON array by hand from each profile's serialized text, separated by commas. A null
    /// or empty sequence yields "[]".
    /// </summary>
    internal static string SerializeProfilesToString(this IEnumerable<Profile> profiles)
    {
        var newState = new System.Text.StringBuilder("[");
        bool first = true;
        foreach (var profile in profiles ?? Enumerable.Empty<Profile>())
        {
            // The flag puts a comma before every element except the first, so the array never ends
            // with a trailing comma.
            if (!first)
            {
                newState.Append(',');
            }
            newState.Append(JsonConvert.SerializeObject(profile, _serializerSettings));
            first = false;
        }
        return newState.Append(']').ToString();
    }

    /// <summary>
    /// localStateJson is the common base: a profile that differs from it has changed on that side.
    /// The result is the EditedState built up across four passes over the local list, the snapshot
    /// and the remote list (twice).
    /// </summary>
    internal static CentralProfileDiffResult ComputeCentralProfileDifference(
        string localStateJson,
        IList<Profile> localState,
        IList<Profile> remoteState)
    {
        CentralProfilePreconditionResult precondition = new CentralProfilePreconditionResult { EditedState = new CentralProfileDiffResult() };
        int profileId;
        (Profile Profile, Newtonsoft.Json.Linq.JObject JsonProfile) localTuple;
        bool containsLocal;
        (Profile Profile, Newtonsoft.Json.Linq.JObject JsonProfile) remoteTuple;
        Dictionary<int, (Profile Profile, Newtonsoft.Json.Linq.JObject JsonProfile)> localDict, remoteDict;
        Newtonsoft.Json.Linq.JObject localBackup;

        // Snapshot entries are normalized like the live profiles, so DeepEquals does not see
        // stripped keys as changes.
        Dictionary<int, Newtonsoft.Json.Linq.JObject> localBackupDict = ParseJsonStateToDictionary(localStateJson);
        localDict = BuildAdaptedProfileJsonComparisonDataByIdFromProfiles(localState);
        remoteDict = BuildAdaptedProfileJsonComparisonDataByIdFromProfiles(remoteState);

        // Local profiles that collide with a remote profile added under the same id;
        // ReassignConflictingIds later renumbers them.
        List<Profile> editedStateVar = precondition.EditedState.ProfilesWithConflictingIds; // local profiles that need new ids
        // Holds the remote counterparts of colliding additions, so the remote pass accepts them
        // alongside the renumbered local copy.
        HashSet<Profile> localAddedProfiles = new HashSet<Profile>();
        foreach (var profile in localState ?? new List<Profile>())
        {
            if (profile?.General == null) continue;
            profileId = profile.General.Id;
            // The reference check skips later duplicates of an id, because the dictionary holds
            // only the first profile seen for each id.
            if (localDict.TryGetValue(profileId, out localTuple) && ReferenceEquals(localTuple.Profile, profile))
            {
                bool remoteContains = remoteDict.TryGetValue(profileId, out remoteTuple);
                localBackupDict.TryGetValue(profileId, out localBackup);

                // containsLocal is true when the local profile differs from the snapshot. It is
                // also true when there is no snapshot entry, because CompareJsons returns false
                // when exactly one side is null.
                containsLocal = !CompareJsons(localTuple.JsonProfile, localBackup);
                // A missing remote profile is passed as null, so containsRemote is true whenever
                // the snapshot has the id but remote does not.
                bool containsRemote = !CompareJsons(remoteContains ? remoteTuple.JsonProfile : null, localBackup);

                if (!remoteContains)
                {
                    // The id is absent from both remote and snapshot, so it is a new local
                    // profile.
                    if (localBackup == null)
                    {
                        GetAndReplaceIdForLocalProfile(profile, ref precondition);
                        precondition.EditedState.Conflict.ChangedHere.Add(TransformProfileJsonToCentralFileChange(localTuple.JsonProfile, CentralProfileChangeKinds.Added));
                        precondition.EditedState.HasChangedHere = true;
                    }
                    else if (!containsLocal)
                    {
                        // Unchanged locally but gone remotely, so the remote deletion wins: the
                        // profile is not added to ToBeAcceptedChanges and drops out.
                        precondition.EditedState.Conflict.ChangedThere.Add(TransformProfileJsonToCentralFileChange(localBackup, CentralProfileChangeKinds.Deleted));
                        precondition.EditedState.HasChangedThere = true;
                    }
                    else
                    {
                        // Edited locally while deleted remotely: the local profile is kept and
                        // reported as changed on both.
                        GetAndReplaceIdForLocalProfile(profile, ref precondition);
                        precondition.EditedState.Conflict.ChangedOnBoth.Add(TransformProfileJsonToCentralFileChange(localTuple.JsonProfile, CentralProfileChangeKinds.Changed));
                        precondition.EditedState.HasChangedThere = precondition.EditedState.HasChangedHere = true;
                    }
                }
                else if (CompareJsons(localTuple.JsonProfile, remoteTuple.JsonProfile))
                {
                    // both are equal
                    GetAndReplaceIdForLocalProfile(profile, ref precondition);
                }
                else if (containsLocal && !containsRemote) // just changed here
                {
                    // Only the local side differs from the snapshot, so the local version is kept.
                    GetAndReplaceIdForLocalProfile(profile, ref precondition);
                    precondition.EditedState.Conflict.ChangedHere.Add(TransformProfileJsonToCentralFileChange(localTuple.JsonProfile, CentralProfileChangeKinds.Changed));
                    precondition.EditedState.HasChangedHere = true;
                }
                else if (!containsLocal && containsRemote) // just changed there, we need to pull new profile
                {
                    // Only the remote side changed, so the remote profile is taken but keeps the
                    // local Active and DeactivatedSince values. GetEllipticallyMergedProfile
                    // writes them into the remote object in place.
                    precondition.EditedState.ToBeAcceptedChanges.Add(GetEllipticallyMergedProfile(remoteTuple.Profile, profile));
                    precondition.EditedState.Conflict.ChangedThere.Add(TransformProfileJsonToCentralFileChange(remoteTuple.JsonProfile, CentralProfileChangeKinds.Changed));
                    precondition.EditedState.HasChangedThere = true;
                }
                else if (localBackup == null) // addition on both machines
                {
                    // Both sides created this id independently, for example local id 3 "A" and
                    // remote id 3 "B" with no snapshot entry, so both end up in
                    // ToBeAcceptedChanges.
                    GetAndReplaceIdForLocalProfile(profile, ref precondition);
                    editedStateVar.Add(profile);
                    // Recorded here so the remote pass accepts this remote profile despite its id
                    // also existing locally.
                    localAddedProfiles.Add(remoteTuple.Profile);
                    precondition.EditedState.Conflict.ChangedHere.Add(TransformProfileJsonToCentralFileChange(localTuple.JsonProfile, CentralProfileChangeKinds.Added));
                    precondition.EditedState.Conflict.ChangedThere.Add(TransformProfileJsonToCentralFileChange(remoteTuple.JsonProfile, CentralProfileChangeKinds.Added));
                    precondition.EditedState.HasChangedThere = precondition.EditedState.HasChangedHere = true;
                }
                else // changed on both machines
                {
                    // Both sides differ from the snapshot and from each other; the local version
                    // is kept.
                    GetAndReplaceIdForLocalProfile(profile, ref precondition);
                    precondition.EditedState.Conflict.ChangedOnBoth.Add(TransformProfileJsonToCentralFileChange(localTuple.JsonProfile, CentralProfileChangeKinds.Changed));
                    precondition.EditedState.HasChangedThere = precondition.EditedState.HasChangedHere = true;
                }
            }
        }

        (Profile Profile, Newtonsoft.Json.Linq.JObject JsonProfile) remoteItem;
        // Finds profiles that are in the snapshot and remote but missing locally, meaning deleted
        // on this machine.
        foreach (var localBackupEntry in localBackupDict)
        {
            if (!localDict.ContainsKey(localBackupEntry.Key) && remoteDict.TryGetValue(localBackupEntry.Key, out remoteItem))
            {
                // Remote still matches the snapshot, so this is a plain local deletion. The remote
                // profile is not accepted in the next pass because its id is in the snapshot.
                if (CompareJsons(remoteItem.JsonProfile, localBackupEntry.Value))
                {
                    precondition.EditedState.Conflict.ChangedHere.Add(TransformProfileJsonToCentralFileChange(localBackupEntry.Value, CentralProfileChangeKinds.Deleted));
                    precondition.EditedState.HasChangedHere = true;
                }
                else
                {
                    // Remote edited a profile that was deleted here, which counts as a conflict.
                    precondition.EditedState.Conflict.ChangedOnBoth.Add(TransformProfileJsonToCentralFileChange(localBackupEntry.Value, CentralProfileChangeKinds.Deleted));
                    precondition.EditedState.HasChangedThere = precondition.EditedState.HasChangedHere = true;
                }
            }
        }

        Profile remoteProfile;
        (Profile Profile, Newtonsoft.Json.Linq.JObject JsonProfile) newRemoteDictItem;
        // Accepts remote profiles that are new, meaning present in neither the local list nor the
        // snapshot, and the remote halves of colliding additions.
        foreach (var profile in remoteState ?? new List<Profile>())
        {
            if (profile?.General == null) continue;
            profileId = profile.General.Id;
            if (remoteDict.TryGetValue(profileId, out remoteTuple) && ReferenceEquals(remoteTuple.Profile, profile))
            {
                if (localAddedProfiles.Contains(profile))
                {
                    precondition.EditedState.ToBeAcceptedChanges.Add(profile);
                }                    
                else if (!localDict.ContainsKey(profileId) && !localBackupDict.ContainsKey(profileId))
                {
                    precondition.EditedState.ToBeAcceptedChanges.Add(profile);
                    precondition.EditedState.Conflict.ChangedThere.Add(TransformProfileJsonToCentralFileChange(remoteTuple.JsonProfile, CentralProfileChangeKinds.Added));
                    precondition.EditedState.HasChangedThere = true;
                }
            }
        }

        // Every first-per-id remote profile is pushed. Where a local profile with that id exists
        // and is not a renumbered collision, the local Active and DeactivatedSince values are
        // merged into it.
        foreach (var newProfile in remoteState ?? new List<Profile>())
        {
            remoteProfile = newProfile;
            if (remoteProfile?.General != null && remoteDict.TryGetValue(remoteProfile.General.Id, out newRemoteDictItem) && ReferenceEquals(newRemoteDictItem.Profile, remoteProfile))
            {
                precondition.EditedState.ToBePushedChanges.Add(
                    localDict.TryGetValue(remoteProfile.General.Id, out localTuple) && !editedStateVar.Contains(localTuple.Profile)
                        ? GetEllipticallyMergedProfile(remoteProfile, localTuple.Profile)
                        : remoteProfile);
            }
        }

        return precondition.EditedState;
    }

    /// <summary>
    /// Mutates and returns the first argument, copying Active and DeactivatedSince from the second.
    /// Both must have a non-null General.
    /// </summary>
    private static Profile GetEllipticallyMergedProfile(Profile localEllipse, Profile remoteEllipse)
    {
        localEllipse.General.Active = remoteEllipse.General.Active;
        localEllipse.General.DeactivatedSince = remoteEllipse.General.DeactivatedSince;
        return localEllipse;
    }

    private static CentralProfileChange TransformProfileJsonToCentralFileChange(Newtonsoft.Json.Linq.JObject profile, CentralProfileChangeKinds changeKinds)
    {
        // Uses General.ProfileName as the change label, or an empty string when the JSON, General
        // or the name is missing.
        return new CentralProfileChange((string)profile?["General"]?["ProfileName"] ?? string.Empty, changeKinds);
    }

    private static bool CompareJsons(Newtonsoft.Json.Linq.JObject firstProfile, Newtonsoft.Json.Linq.JObject secondProfile)
    {
        // Null-aware equality: two nulls are equal, and one null against an object is not.
        if (firstProfile == null || secondProfile == null) return firstProfile == null && secondProfile == null;
        return Newtonsoft.Json.Linq.JToken.DeepEquals(firstProfile, secondProfile);
    }

    private static Dictionary<int, (Profile Profile, Newtonsoft.Json.Linq.JObject JsonProfile)>
        BuildAdaptedProfileJsonComparisonDataByIdFromProfiles(IList<Profile> profiles)
    {
        // Profiles that are null or have no General are skipped, and a repeated id keeps its first
        // profile.
        Dictionary<int, (Profile, Newtonsoft.Json.Linq.JObject)> dict = new Dictionary<int, (Profile, Newtonsoft.Json.Linq.JObject)>();
        Newtonsoft.Json.Linq.JObject jProfile;
        foreach (var profile in profiles ?? new List<Profile>())
        {
            if (profile?.General != null)
            {
                if (!dict.ContainsKey(profile.General.Id))
                {
                    // Serializes with the same settings as the snapshot and re-parses without date
                    // conversion, so both sides compare as the same kind of tokens.
                    jProfile = AdaptProfileJson(ParseCentralJsonProfile(JsonConvert.SerializeObject(profile, _serializerSettings)));
                    dict.Add(profile.General.Id, (profile, jProfile));
                }
            }
        }
        return dict;
    }

    private static Dictionary<int, Newtonsoft.Json.Linq.JObject>
        ParseJsonStateToDictionary(string jsonState)
    {
        Dictionary<int, Newtonsoft.Json.Linq.JObject> dict = new Dictionary<int, Newtonsoft.Json.Linq.JObject>();
        // A null, empty or whitespace snapshot gives an empty base, so every profile on either
        // side counts as new.
        if (string.IsNullOrWhiteSpace(jsonState)) return dict;
        // DateParseHandling.None keeps date strings as raw strings rather than DateTime tokens,
        // matching how ParseCentralJsonProfile reads live profiles.
        using (var jsonReader = new Newtonsoft.Json.JsonTextReader(new System.IO.StringReader(jsonState))
            { DateParseHandling = Newtonsoft.Json.DateParseHandling.None })
        {
            // Only objects whose General.Id is an integer are kept. Because LINQ is lazy, each Add
            // inside All runs before the next item meets the ContainsKey filter, so the first
            // entry per id wins. All always returns true and only forces the enumeration.
            if (Newtonsoft.Json.Linq.JArray.Load(jsonReader)
                           .OfType<Newtonsoft.Json.Linq.JObject>()
                           .Select(jObject => ((jObject["General"]?["Id"]) as Newtonsoft.Json.Linq.JValue, jObject))
                           .Where(x => x.Item1 is not null &&
                                       x.Item1.Type == Newtonsoft.Json.Linq.JTokenType.Integer &&
                                       !dict.ContainsKey((int)x.Item1))
                           .Select(x => (Id: (int)x.Item1!, Profile: AdaptProfileJson(x.jObject)))
                           .All(t => { dict.Add(t.Id, t.Profile); return true; })) { }
        }
        return dict;
    }

    private static Newtonsoft.Json.Linq.JObject ParseCentralJsonProfile(string json)
    {
        var reader = new Newtonsoft.Json.JsonTextReader(new System.IO.StringReader(json)) { DateParseHandling = Newtonsoft.Json.DateParseHandling.None };
        using (reader)
        {
            return Newtonsoft.Json.Linq.JObject.Load(reader);
        }
    }

    private static Newtonsoft.Json.Linq.JObject AdaptProfileJson(Newtonsoft.Json.Linq.JObject profile)
    {
        // Works on a clone so the caller's JObject, which is kept as the snapshot or comparison
        // value, is not altered.
        var clone = (Newtonsoft.Json.Linq.JObject)profile.DeepClone();
        clone.Remove("LocalChangeId");
        clone.Remove("PrintQueueMachineIds");
        clone.Remove("PrinterQueueMachineIds");
        var general = clone["General"] as Newtonsoft.Json.Linq.JObject;
        if(general != null)
        {
            general.Remove("ProfileGroupId");
            general.Remove("PrinterGUID");
        }

        // Also strips PrinterGUID from each working-hours entry's PaperTrayOption, so per-machine
        // printer ids never count as a difference.
        var workingHours = clone["Scheduling"]?["WorkingHours"] as Newtonsoft.Json.Linq.JArray;
        if(workingHours != null)
        {
            foreach (var element in workingHours.OfType<Newtonsoft.Json.Linq.JObject>())
            {
                (element["PaperTrayOption"] as Newtonsoft.Json.Linq.JObject)?.Remove("PrinterGUID");
            }
        }

        return clone;
    }

    private static void GetAndReplaceIdForLocalProfile(Profile profile, ref CentralProfilePreconditionResult preCondition)
    {
        // Keeps the local profile. Membership in KeptLocalProfiles limits which profiles get their
        // references rewritten in ReassignConflictingIds.
        preCondition.EditedState.ToBeAcceptedChanges.Add(profile);
        preCondition.EditedState.KeptLocalProfiles.Add(profile);
    }

    internal sealed partial class CentralProfileDiffResult
    {
        /// <summary>
        /// The profile list the local side ends up with: kept local profiles, accepted remote
        /// changes and new remote profiles.
        /// </summary>
        public List<Profile> ToBeAcceptedChanges { get; } = new List<Profile>();

        /// <summary>
        /// Remote profiles to write back to the shared state, each with local activation fields
        /// merged in where applicable.
        /// </summary>
        public List<Profile> ToBePushedChanges { get; } = new List<Profile>();

        public bool HasChangedHere { get; set; }

        public bool HasChangedThere { get; set; }

        public CentralProfileFileConflict Conflict { get; } = new CentralProfileFileConflict();

        /// <summary>
        /// Filled only for colliding additions, and emptied by ReassignConflictingIds.
        /// </summary>
        internal List<Profile> ProfilesWithConflictingIds { get; } = new List<Profile>();

        internal HashSet<Profile> KeptLocalProfiles { get; } = new HashSet<Profile>();

        /// <summary>
        /// Renumbers each colliding local profile to one above the current highest accepted id. For
        /// example, with accepted ids 1, 3 and 3, the local 3 becomes 4, and a second collision
        /// would then get 5. The list always holds the profile itself, so Max never sees an empty
        /// sequence.
        /// </summary>
        public void ReassignConflictingIds()
        {
            foreach (var profile in ProfilesWithConflictingIds)
            {
                int oldId = profile.General.Id;
                int newId = ToBeAcceptedChanges.Max(p => p.General.Id) + 1;
                profile.General.Id = newId;
                // Status.ProfileId is updated only if it pointed at the old id.
                if (profile.Status != null && profile.Status.ProfileId == oldId)
                {
                    profile.Status.ProfileId = newId;
                }

                // Only kept local profiles have their wait-for references rewritten. Accepted
                // remote profiles still refer to the old id, which remains the remote profile's
                // id.
                foreach (var acceptedProfile in ToBeAcceptedChanges.Where(KeptLocalProfiles.Contains))
                {
                    List<int> waitForIds = acceptedProfile.General.WaitForFileGroupProfileIds;
                    for (int i = 0; waitForIds != null && i < waitForIds.Count; i++)
                    {
                        if (waitForIds[i] == oldId)
                        {
                            waitForIds[i] = newId;
                        }
                    }
                }
            }
            // Clearing the list makes a second call do nothing.
            ProfilesWithConflictingIds.Clear();
        }
    }

    /// <summary>
    /// Wraps the result that is being built so helpers can receive it by ref alongside the diff.
    /// </summary>
    private struct CentralProfilePreconditionResult
    {
        public CentralProfileDiffResult EditedState;
    }
}
