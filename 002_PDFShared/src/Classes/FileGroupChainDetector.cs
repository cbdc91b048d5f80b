/*
 * Finds the secondary profiles whose monitored folders receive files written by the primary
 * profile's active move or copy tasks. Output folder templates are cut at their first '<' before
 * comparing, and each matching profile name is listed once.
 */
using PDFShared.Classes._Service;

namespace PDFShared.Classes
{
    public static class FileGroupChainDetector
    {
        public static List<string> GetSecondaryProfilesFedByPrimaryTasks(Profile primary)
        {
            List<string> chainedSecondaryProfileNames = new List<string>();
            // A missing profile, file group, subgroup list or task list gives an empty list rather
            // than an exception.
            if (primary?.FileGroup?.SecondarySubgroups == null || primary.Tasks?.List == null)
            {
                return chainedSecondaryProfileNames;
            }

            // Only active move and copy tasks count. Their folder paths are reduced to the fixed
            // prefix, and blank results are dropped.
            var primaryOutputFolders = primary.Tasks.List
                .Where(t => t != null && t.Active && (t is TaskSettingsMove || t is TaskSettingsCopy))
                .Select(t => NormalizeFolderTemplate((t as IStorageManager)?.StorageManager?.FolderPath))
                .Where(path => !string.IsNullOrWhiteSpace(path))
                .ToList();

            if (primaryOutputFolders.Count == 0)
            {
                return chainedSecondaryProfileNames;
            }

            foreach (var sec in primary.FileGroup.SecondarySubgroups)
            {
                var secProfile = sec?.Profile;
                // Subgroups without a profile, monitored folders or a profile name are skipped.
                if (secProfile?.MonitoredFolders?.Paths == null) { continue; }
                if (string.IsNullOrEmpty(secProfile.General?.Name)) { continue; }

                var monitoredPaths = secProfile.MonitoredFolders.Paths
                    .Where(p => !string.IsNullOrWhiteSpace(p))
                    .ToList();

                // A monitored folder overlaps when it equals an output folder or
                // FolderPathIsWithin holds for the pair.
                bool overlaps = monitoredPaths.Any(monitored =>
                    primaryOutputFolders.Any(output =>
                        SubFolderHelper.FolderPathsEqual(monitored, output) ||
                        SubFolderHelper.FolderPathIsWithin(monitored, output)));

                if (overlaps && !chainedSecondaryProfileNames.Contains(secProfile.General.Name))
                {
                    chainedSecondaryProfileNames.Add(secProfile.General.Name);
                }
            }

            return chainedSecondaryProfileNames;
        }

        /// <summary>
        /// Keeps the text before the first '&lt;' and trims trailing slashes, e.g.
        /// C:\out\&lt;Date&gt;\ gives C:\out. A path without '&lt;' only loses its trailing
        /// separators, and a blank path gives an empty string.
        /// </summary>
        internal static string NormalizeFolderTemplate(string p)
        {
            if (string.IsNullOrWhiteSpace(p)) { return string.Empty; }

            int cut = p.IndexOf('<');
            var prefix = cut >= 0 ? p.Substring(0, cut) : p;
            return prefix.TrimEnd('\\', '/');
        }
    }
}
