/*
 * Checks whether a profile's filter could claim files that belong to other active profiles sharing
 * a monitored folder. GetHasUniqueCriteria gathers the profile and the other active profiles,
 * keeps those whose folders overlap the given profile's, and tests each ordered pair by running
 * the first profile's filter over the second profile's example files. Each file the filter accepts
 * is classed by whether the first profile's extraction rules also read data from it. This records
 * the first profile's name under the second's id, either as an inconclusive entry or as a match.
 * GetDetails turns both maps into message lines, and the check passes only when there are no
 * inconclusive entries.
 */
namespace PDFShared.Classes
{
    public class FilterUniquenessVerifier
    {
        public FilterUniquenessVerifier()
        {
        }

        public static bool GetHasUniqueCriteria(Profile profile, out string details)
        {
            // Convenience overload that compares against every profile from Profiles.Load().
            return GetHasUniqueCriteria(profile, Profiles.Load().List, out details);
        }

        public static bool GetHasUniqueCriteria(Profile profile, List<Profile> allProfiles, out string details)
        {
            details = string.Empty;

            // With no monitored folders the check passes and details stays empty.
            if (!profile.MonitoredFolders.Paths.Any())
            {
                // We currently require the user to select a monitored folder for the check to work.
                return true;
            }

            List<Profile> checkProfiles = new List<Profile>() { profile };
            // The given profile is added explicitly, so it takes part even when inactive; other
            // profiles must be active and carry a different id.
            checkProfiles.AddRange(allProfiles.Where(otherProfile => otherProfile.General.Active == true && otherProfile.General.Id != profile.General.Id));

            // Only consider profiles with overlapping monitored folders
            checkProfiles = checkProfiles.Where(candidateProfile => GetHasOverlappingMonitoredFolders(profile.MonitoredFolders, candidateProfile.MonitoredFolders)).ToList();

            // Keyed by the id of the profile whose example files were tested. Each SortedSet
            // collapses duplicate names and yields them alphabetically. allNames holds display
            // names only for ids that get entries.
            Dictionary<int, SortedSet<string>> otherProfilesInconclusiveNames = new Dictionary<int, SortedSet<string>>();
            Dictionary<int, SortedSet<string>> otherProfilesMatchNames = new Dictionary<int, SortedSet<string>>();
            Dictionary<int, string> allNames = new Dictionary<int, string>();

            // Every ordered pair is tested, including pairs of two other profiles, not only pairs
            // that involve the given profile.
            foreach (Profile otherProfile in checkProfiles)
            {
                foreach (Profile profileToCheck in checkProfiles)
                {
                    if (otherProfile.General.Id == profileToCheck.General.Id) continue;
                    if (!profileToCheck.ExampleFiles.Any()) continue;
                    // Overlap is re-checked per pair because two profiles can each overlap the
                    // given one without overlapping each other. Example: the given profile
                    // monitors C:\In with subfolders, while others monitor C:\In\A and C:\In\B.
                    if (!GetHasOverlappingMonitoredFolders(otherProfile.MonitoredFolders, profileToCheck.MonitoredFolders)) continue;

                    GetInconclusiveAndMatchFileCounts(otherProfile, profileToCheck, out bool hasValidFilesFromProfileToCheck, out bool hasValidFilesFromOtherProfile);

                    // Holds the id of profileToCheck, whose example files were just filtered.
                    int otherProfileId = profileToCheck.General.Id;

                    if (hasValidFilesFromProfileToCheck || hasValidFilesFromOtherProfile)
                    {
                        allNames[otherProfileId] = profileToCheck.General.Name;
                    }

                    if (hasValidFilesFromProfileToCheck)
                    {
                        SafeAdd(otherProfilesInconclusiveNames, otherProfileId, otherProfile.General.Name);
                    }

                    if (hasValidFilesFromOtherProfile)
                    {
                        SafeAdd(otherProfilesMatchNames, otherProfileId, otherProfile.General.Name);
                    }
                }
            }

            details = GetDetails(otherProfilesInconclusiveNames, otherProfilesMatchNames, allNames);
            // Only inconclusive entries fail the check; match entries add lines to details but
            // still return true.
            return !otherProfilesInconclusiveNames.Any();
        }

        /// <summary>
        /// Creates the set on first use for a key, then adds the value; a repeated value leaves the
        /// set unchanged.
        /// </summary>
        private static void SafeAdd(Dictionary<int, SortedSet<string>> setDictionaryForKey, int key, string valueToAdd)
        {
            if (!setDictionaryForKey.TryGetValue(key, out SortedSet<string> set))
            {
                setDictionaryForKey[key] = set = new SortedSet<string>();
            }

            set.Add(valueToAdd);
        }

        private static string GetDetails(Dictionary<int, SortedSet<string>> otherProfilesInconclusiveNames, Dictionary<int, SortedSet<string>> otherProfilesMatchNames, Dictionary<int, string> allNames)
        {
            var details = new List<string>();

            foreach (var profileIdAndNames in otherProfilesInconclusiveNames.OrderBy(pair => allNames[pair.Key]))
            {
                details.Add(string.Format(SharedGlobalStrings.Filterüberschneidungsergebnis, GetNameString(profileIdAndNames.Value), "„" + allNames[profileIdAndNames.Key] + "“"));
            }

            foreach (var profileIdAndNames in otherProfilesMatchNames.OrderBy(pair => allNames[pair.Key]))
            {
                details.Add(string.Format(SharedGlobalStrings.FilterDoppelverarbeitungHinweis, GetNameString(profileIdAndNames.Value), "„" + allNames[profileIdAndNames.Key] + "“"));
            }

            // Lines are joined with the literal token "$CR$".
            return string.Join("$CR$", details);
        }

        private static string GetNameString(IEnumerable<string> names)
        {
            // Wraps each name in „…“ and separates them with commas. Example: {"A","B"} gives „A“,
            // „B“.
            return string.Join(", ", names.Select(name => "„" + name + "“"));
        }

        /// <summary>
        /// Returns true on the first pair of paths that are equal, or where a side that includes
        /// subfolders passes the FolderPathIsWithin test. An empty path list on either side returns
        /// false.
        /// </summary>
        public static bool GetHasOverlappingMonitoredFolders(MonitoredFolders monitoredFoldersA, MonitoredFolders monitoredFoldersB)
        {
            foreach (var monitoredFolderA in monitoredFoldersA.Paths)
            {
                foreach (var monitoredFolderB in monitoredFoldersB.Paths)
                {
                    if (_Service.SubFolderHelper.FolderPathsEqual(monitoredFolderA, monitoredFolderB)) return true;
                    if (monitoredFoldersA.IncludingSubFolders && _Service.SubFolderHelper.FolderPathIsWithin(monitoredFolderB, monitoredFolderA)) return true;
                    if (monitoredFoldersB.IncludingSubFolders && _Service.SubFolderHelper.FolderPathIsWithin(monitoredFolderA, monitoredFolderB)) return true;
                }
            }

            return false;
        }

        private static void GetInconclusiveAndMatchFileCounts(Profile profile, Profile profileToCheck, out bool hasValidFilesFromProfileToCheck, out bool hasValidFilesFromOtherProfile)
        {
            hasValidFilesFromProfileToCheck = false;
            hasValidFilesFromOtherProfile = false;

            // No shared OCR provider is passed, so each file creates its own.
            var filterResults = FilterResultProvider.GetFilterResults(profileToCheck.ExampleFiles, profile, profile.Filter);
            // Only results equal to the affirmative string remain; negative results and error
            // texts are dropped.
            filterResults = filterResults.Where(result => result.GetIsValid()).ToList();

            foreach (var filterResult in filterResults)
            {
                // An accepted file from which the profile's extraction rules also read data counts
                // as a match; otherwise it marks the pair inconclusive.
                if (TryGetDataExtractionResults(profile, filterResult.FilePath))
                {
                    hasValidFilesFromOtherProfile = true;
                    continue;
                }

                hasValidFilesFromProfileToCheck = true;
            }
        }

        private static bool TryGetDataExtractionResults(Profile profile, string path)
        {
            // Reads only the first of each group and rejects failed extractions. Both output
            // values are discarded, so only the success flag matters.
            return _Data.DataReader.TryGetDocumentData(new _Data.DataReaderConfig()
            {
                Rules = profile.ExtractionRules,
                Path = path,
                ReadFirstOfGroupOnly = true,
                AllowFailedExtractions = false
            }, out _, out _);
        }
    }
}
