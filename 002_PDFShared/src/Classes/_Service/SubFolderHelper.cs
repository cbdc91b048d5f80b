
/*
 * Builds and queries the set of folders that profiles monitor, resolving every path through
 * DriveMappingResolver before use. GetFolderPaths gathers each profile's monitored roots and, when
 * subfolders are included, every directory beneath them, then returns them sorted.
 * GetIsFolderMonitored tests one folder against a profile by combining FolderPathsEqual and
 * FolderPathIsWithin, which both resolve mappings, ignore trailing separators and compare without
 * regard to case.
 */
using System.Diagnostics;
using System.IO;

namespace PDFShared.Classes._Service
{
    public static class SubFolderHelper
    {
        public static List<string> GetFolderPaths(List<Profile> profiles)
        {
            // Despite the name, the set is unordered and only drops exact duplicates with its
            // default case-sensitive comparer; the ordering happens at the return.
            var pdfFolderPathsOrderedByName = new HashSet<string>();

            foreach (var profile in profiles)
            {
                foreach (var monitoredFolderPath in profile.MonitoredFolders.Paths)
                {
                    var monitoredFolderPathResolved = DriveMappingResolver.Instance.Resolve(monitoredFolderPath);

                    // The root is added before the directory scan, so it stays in the result even
                    // when the scan fails.
                    pdfFolderPathsOrderedByName.Add(monitoredFolderPathResolved);
                    if (profile.MonitoredFolders.IncludingSubFolders)
                    {
                        var slowAccessStartTime = Stopwatch.StartNew();
                        try
                        {
                            var subFolders = Directory.GetDirectories(monitoredFolderPathResolved, "*", SearchOption.AllDirectories);

                            foreach (var subFolder in subFolders)
                                pdfFolderPathsOrderedByName.Add(subFolder);
                        }
                        catch (Exception ex)
                        {
                            // A failed scan is logged and the loop moves on to the next monitored
                            // path.
                            ErrorLog.Instance.Add(new ErrorLogItem(ex, monitoredFolderPathResolved));
                        }
                        finally
                        {
                            // Runs whether or not the scan threw, so elapsed time is reported for
                            // every attempted tree.
                            SlowFileAccessReporter.Report("Monitored Directory Tree", monitoredFolderPathResolved, slowAccessStartTime.ElapsedMilliseconds);
                        }
                    }
                }

            }

            return pdfFolderPathsOrderedByName.OrderBy(dir => dir).ToList();
        }

        public static bool GetIsFolderMonitored(string folderPath, Profile profile)
        {
            if (string.IsNullOrEmpty(folderPath)
                || profile?.MonitoredFolders?.Paths == null)
                return false;

            foreach (var profileFolderPath in profile.MonitoredFolders.Paths)
            {
                if (string.IsNullOrWhiteSpace(profileFolderPath))
                    continue;

                // A match needs either the same folder or, when the profile includes subfolders, a
                // folder strictly beneath the monitored path.
                if (FolderPathsEqual(profileFolderPath, folderPath)
                    || (profile.MonitoredFolders.IncludingSubFolders && FolderPathIsWithin(folderPath, profileFolderPath)))
                    return true;
            }

            return false;
        }

        public static bool FolderPathsEqual(string folderPathA, string folderPathB)
        {
            if (folderPathA == null || folderPathB == null)
                return folderPathA == folderPathB;

            folderPathA = DriveMappingResolver.Instance.Resolve(folderPathA);
            folderPathB = DriveMappingResolver.Instance.Resolve(folderPathB);

            // Example: "C:\Docs\" and "c:\docs" trim and compare as equal. Two nulls count as
            // equal; one null does not.
            return folderPathA.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                    .Equals(folderPathB.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
        }

        public static bool FolderPathIsWithin(string candidatePath, string rootPath)
        {
            if (string.IsNullOrEmpty(candidatePath) || string.IsNullOrEmpty(rootPath))
                return false;

            candidatePath = DriveMappingResolver.Instance.Resolve(candidatePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            rootPath = DriveMappingResolver.Instance.Resolve(rootPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            // Equal or shorter paths cannot lie strictly inside the root, and this check also
            // guarantees the index read below exists. Example: root "C:\Stuff" has 8 characters,
            // so candidate "C:\Stuff\A" passes and index 8 holds the separator.
            if (candidatePath.Length <= rootPath.Length)
                return false;

            if (!candidatePath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
                return false;

            // The character right after the prefix must be a separator (so "C:\Stuff" doesn't match "C:\StuffToIgnore")
            return candidatePath[rootPath.Length] == Path.DirectorySeparatorChar
                    || candidatePath[rootPath.Length] == Path.AltDirectorySeparatorChar;
        }
    }
}
