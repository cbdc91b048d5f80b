/*
 * Finds active profiles that stop processing after applying and would keep another profile from
 * running, ordering profiles by culture-sensitive comparison of General.Name. Two entry points
 * look in opposite directions: from a stopping profile forward to later-named profiles, and from
 * any profile back to earlier-named stoppers. Both skip nulls, the edited profile's own Id and
 * inactive profiles. They then call FolderSetsOverlap, which tests monitored path pairs through
 * FolderCovers, NormalizePath and IsSubFolder, and nothing is stored between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    /// <summary>
    /// Detects overlapping StopProcessingAfterApplying profiles when one profile covers another
    /// with less precise folder configuration (e.g. "Invoices" vs "Invoices\Archive").
    /// </summary>
    public static class StopProfileOverlapDetector
    {
        /// <summary>
        /// Later profiles (by General.Name sort) that would never run because this profile ends
        /// processing after a match and its folders cover theirs.
        /// </summary>
        public static List<string> GetProfilesSuppressedByStop(
            Profile edited,
            IEnumerable<Profile> allProfiles)
        {
            List<string> suppressed = new List<string>();
            // Each guard returns the empty list, so callers never get null; only an active profile
            // with stop enabled, zero filters and an active task is treated as a stopper here.
            if (edited == null || allProfiles == null)
            {
                return suppressed;
            }

            if (edited.General.Active == false)
            {
                return suppressed;
            }

            if (edited.General.StopProcessingAfterApplying == false)
            {
                return suppressed;
            }

            if (edited.Filter == null || edited.Filter.GetTotalFilterCount() > 0)
            {
                return suppressed;
            }

            if (edited.Tasks == null || edited.Tasks.GetHasActiveTask() == false)
            {
                return suppressed;
            }

            // A null name compares as empty, which sorts before any non-empty name.
            string editedName = edited.General.Name ?? string.Empty;

            foreach (Profile other in allProfiles)
            {
                if (other == null || other.General.Id == edited.General.Id)
                {
                    continue;
                }

                if (other.General.Active == false)
                {
                    continue;
                }

                // Only strictly later names pass: with editedName B, a profile named C gives a
                // positive compare and is checked, while A or another B is skipped, so equal names
                // never suppress each other.
                if (string.Compare(other.General.Name ?? string.Empty, editedName, StringComparison.CurrentCulture) <= 0)
                {
                    continue;
                }

                if (FolderSetsOverlap(edited, other))
                {
                    // Names are added in the order allProfiles yields them, with no sorting,
                    // unlike the earlier-profile list.
                    suppressed.Add(other.General.Name);
                }
            }

            return suppressed;
        }

        /// <summary>
        /// Display names of profiles that run earlier than the current profile and would stop processing
        /// before it ever executes if the file ends up in the current profile's folders.
        /// </summary>
        public static List<string> GetEarlierStopProfilesCovering(
            Profile edited,
            IEnumerable<Profile> allProfiles)
        {
            // Projects the sorted profile list to names, so the order follows the CurrentCulture
            // sort applied there.
            return GetEarlierStopProfilesCoveringProfiles(edited, allProfiles)
                .Select(p => p.General.Name)
                .ToList();
        }

        /// <summary>
        /// Earlier-running profiles (StopProcessingAfterApplying) whose folders cover the current profile's folders.
        /// </summary>
        public static List<Profile> GetEarlierStopProfilesCoveringProfiles(
            Profile edited,
            IEnumerable<Profile> allProfiles)
        {
            List<Profile> earlier = new List<Profile>();
            if (edited == null || allProfiles == null)
            {
                return earlier;
            }

            if (edited.General.Active == false)
            {
                return earlier;
            }

            // Unlike the forward check, the edited profile's own stop flag and filters are not
            // required; it only needs an active task, while each candidate must be active,
            // stopping and have an active task.
            if (edited.Tasks == null || edited.Tasks.GetHasActiveTask() == false)
            {
                return earlier;
            }

            string editedName = edited.General.Name ?? string.Empty;

            foreach (Profile other in allProfiles)
            {
                if (other == null || other.General.Id == edited.General.Id)
                {
                    continue;
                }

                if (other.General.Active == false)
                {
                    continue;
                }

                if (other.General.StopProcessingAfterApplying == false)
                {
                    continue;
                }

                if (other.Tasks == null || other.Tasks.GetHasActiveTask() == false)
                {
                    continue;
                }

                // Mirror of the forward test: only names comparing strictly before editedName
                // remain, and the argument order below puts the candidate in the stopper role.
                if (string.Compare(other.General.Name ?? string.Empty, editedName, StringComparison.CurrentCulture) >= 0)
                {
                    continue;
                }

                if (FolderSetsOverlap(other, edited))
                {
                    earlier.Add(other);
                }
            }

            // Sorted with the same culture comparer and empty-for-null rule as the comparisons
            // above.
            earlier.Sort((a, b) => StringComparer.CurrentCulture.Compare(
                a.General.Name ?? string.Empty,
                b.General.Name ?? string.Empty));

            return earlier;
        }

        static bool FolderSetsOverlap(Profile stopper, Profile other)
        {
            MonitoredFolders stopMf = stopper.MonitoredFolders;
            MonitoredFolders otherMf = other.MonitoredFolders;

            // A missing path list on either side means no overlap; blank paths are skipped, and
            // the first covering pair returns true.
            if (stopMf?.Paths == null || otherMf?.Paths == null)
            {
                return false;
            }

            foreach (string stopPath in stopMf.Paths)
            {
                if (string.IsNullOrWhiteSpace(stopPath))
                {
                    continue;
                }

                foreach (string otherPath in otherMf.Paths)
                {
                    if (string.IsNullOrWhiteSpace(otherPath))
                    {
                        continue;
                    }

                    if (FolderCovers(stopPath, stopMf.IncludingSubFolders, otherPath, otherMf.IncludingSubFolders))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True if the stopper folder rule covers the other profile's folder rule.
        /// Equal paths, or stopper parent (+ subfolders) covering another path (+ optional subfolders).
        /// </summary>
        static bool FolderCovers(
            string stopPath,
            bool stopIncludesSubs,
            string otherPath,
            bool otherIncludesSubs)
        {
            // Comparison ignores case and trailing separators, so D:\In\ and d:\in match as equal
            // whatever either subfolder flag is.
            string stopNorm = NormalizePath(stopPath);
            string otherNorm = NormalizePath(otherPath);

            if (string.Equals(stopNorm, otherNorm, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (stopIncludesSubs && IsSubFolder(otherNorm, stopNorm))
            {
                return true;
            }

            // Covers reverse nesting too: a stopper on D:\In\Sub matches an other on D:\In when
            // the other includes subfolders, since the other's tree contains the stopper's folder.
            if (otherIncludesSubs && IsSubFolder(stopNorm, otherNorm))
            {
                return true;
            }

            return false;
        }

        static string NormalizePath(string path)
        {
            // Whitespace is trimmed before separators, so "D:\In\ " becomes D:\In, and a root like
            // C:\ becomes C:, which IsSubFolder still treats as the parent of C:\X; inner
            // separators are left unchanged.
            return path.Trim().TrimEnd(new[] { '\\', '/' });
        }

        static bool IsSubFolder(string child, string parent)
        {
            // Appending a separator keeps siblings apart, so D:\Invoices2 is not under
            // D:\Invoices; both separator forms count, so D:\Invoices/Archive is.
            return child.StartsWith(parent + "\\", StringComparison.OrdinalIgnoreCase)
                   || child.StartsWith(parent + "/", StringComparison.OrdinalIgnoreCase);
        }
    }
}
