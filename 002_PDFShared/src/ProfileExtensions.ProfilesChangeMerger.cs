// Profiles.cs calls the central profile file diff ProfilesChangeMerger (Serialize, Merge) and
// reads its result through Get... methods; they are the ones ProfileExtensions already has.
global using ProfilesChangeMerger = global::ProfileExtensions;

using PDFShared.Classes;
using System.Collections.Generic;

internal static partial class ProfileExtensions
{
    internal static string Serialize(List<Profile> profiles)
    {
        return profiles.SerializeProfilesToString();
    }

    /// <summary>
    /// Compares the local and the central profiles with the last synchronised state (baseJson).
    /// </summary>
    internal static CentralProfileDiffResult Merge(string baseJson, List<Profile> local, List<Profile> theirs)
    {
        return ComputeCentralProfileDifference(baseJson, local, theirs);
    }

    internal sealed partial class CentralProfileDiffResult
    {
        public bool GetHasLocalChanges() => HasChangedHere;

        public bool GetTheirsChanged() => HasChangedThere;

        /// <summary>
        /// The central profiles, each with the local activation state.
        /// </summary>
        public List<Profile> GetTheirList() => ToBePushedChanges;

        public CentralProfileFileConflict GetConflict() => Conflict;

        /// <summary>
        /// Gives the kept local profiles whose ids clash with central ones new ids.
        /// </summary>
        public void ApplyMerge() => ReassignConflictingIds();

        /// <summary>
        /// The kept local profiles together with the accepted central ones.
        /// </summary>
        public List<Profile> GetMergedList() => ToBeAcceptedChanges;
    }
}
