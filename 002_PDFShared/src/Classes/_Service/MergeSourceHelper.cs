using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Resolves the raw merge source paths of a TaskSettingsMerge (primary group, secondary
    /// subgroups or single files) into a flat list of file paths.
    /// </summary>
    public static class MergeSourceHelper
    {
        /// <summary>Returns the ordered, optionally de-duplicated list of source file paths.</summary>
        /// <param name="taskSettingsMerge">Merge task settings containing the selected source item paths.</param>
        /// <param name="profile">Profile whose file group to consider.</param>
        /// <param name="subgroupInfos">Subgroup infos.</param>
        /// <param name="currentPath">Current path.</param>
        /// <param name="deduplicate">
        /// True (default) removes duplicates, comparing the drive-mapping-resolved paths with
        /// case-insensitive ordinal comparison. Pass false to keep duplicates.
        /// </param>
        /// <returns>The merge source files.</returns>
        public static List<string> GetMergeSourceFiles(TaskSettingsMerge taskSettingsMerge, Profile profile, List<SubgroupInfo> subgroupInfos, string currentPath, bool deduplicate = true)
        {
            // A null list is treated as empty, so the profile's own entry below falls back to
            // currentPath.
            if (subgroupInfos == null)
            {
                subgroupInfos = new List<SubgroupInfo>();
            }

            List<string> fileList = new List<string>();
            Dictionary<string, List<string>> run_mergedFilesBySecondaryID = new Dictionary<string, List<string>>();

            // Only the first Primary subgroup is used; any further Primary entries are ignored.
            SubgroupInfo primary = subgroupInfos.FirstOrDefault(subgroupInfo => subgroupInfo.Ordinality == SubgroupInfo.Ordinalities.Primary);
            if (primary != null && !profile.FileGroup.ProcessFilesIndividually)
            {
                // The profile's own SecondaryId key maps to the whole primary group unless files
                // are processed individually.
                run_mergedFilesBySecondaryID.Add(profile.General.SecondaryId.ToString(), primary.Files);
            }
            else
            {
                run_mergedFilesBySecondaryID.Add(profile.General.SecondaryId.ToString(), new List<string> { currentPath });
            }

            // Dictionary.Add throws ArgumentException if two secondaries, or a secondary and the
            // profile itself, share a SecondaryId.
            subgroupInfos.Where((subgroupInfo) => subgroupInfo.Ordinality == SubgroupInfo.Ordinalities.Secondary).ToList().ForEach((subgroupInfo) => run_mergedFilesBySecondaryID.Add(subgroupInfo.Profile.General.SecondaryId.ToString(), subgroupInfo.Files));



            foreach (string item in taskSettingsMerge.MergeSettings.Items)
            {
                // Group IDs take precedence: an item matching a SecondaryId is never checked as a
                // file path.
                if (!run_mergedFilesBySecondaryID.ContainsKey(item))
                {
                    if (File.Exists(item))
                    {
                        // Duplicate items are safe here because the key is added only once.
                        run_mergedFilesBySecondaryID.Add(item, new List<string> { item });
                    }
                }
            }

            // Validation runs as a separate pass so no partial list is built before an unknown
            // item is reported.
            foreach (string item in taskSettingsMerge.MergeSettings.Items)
            {
                if (!run_mergedFilesBySecondaryID.ContainsKey(item))
                {
                    throw new Exception(SharedGlobalStrings.FolgendeTeilgruppeOderDateiExistiertNicht + ": " + item);
                }
            }

            // Output order follows the item order in the merge settings, then the file order
            // inside each group.
            foreach (string item in taskSettingsMerge.MergeSettings.Items)
            {
                fileList.AddRange(run_mergedFilesBySecondaryID[item]);
            }

            // GroupBy keeps groups in first-seen order, so order is preserved after
            // de-duplication.
            if (deduplicate)
            {
                // Remove duplicates caused by cross-group merging.
                // Paths are compared after drive-mapping resolution with case-insensitive ordinal
                // comparison, so the same physical file reached via different paths or casings
                // is treated as a single entry; the first original path is kept.
                fileList = fileList
                    .GroupBy(path => DriveMappingResolver.Instance.Resolve(path), StringComparer.OrdinalIgnoreCase)
                    .Select(group => group.First())
                    .ToList();
            }

            return fileList;
        }
    }
}
