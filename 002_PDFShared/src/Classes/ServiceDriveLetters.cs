using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    /// <summary>
    /// Detects out-of-service drive letters in saved paths. A Windows service runs under
    /// a different session, so mapped drives and subst'ed letters from the user's logon
    /// session may not exist for the service. Where the letter resolves to another path,
    /// that path is offered as a suggested replacement.
    /// </summary>
    public static class ServiceDriveLetters
    {
        /// <summary>
        /// Only a letter, colon and backslash at the very start match; "C:file" and
        /// "\\server\share" have no drive letter here.
        /// </summary>
        private static readonly Regex DriveLetterRegex = new Regex(@"(?i)^([A-Z]):\\", RegexOptions.CultureInvariant);

        private const string ProcessorExeFileName = "ProcessorService.exe";

        /// <summary>First path whose drive letter the service can't resolve, or null.</summary>
        public static Finding FindFirstUnresolvable(Profile profile)
        {
            return FindUnresolvableFrom(GetPaths(profile), CreateDefaultProbes()).FirstOrDefault();
        }

        /// <summary>Every path whose drive letter the service can't resolve.</summary>
        public static List<Finding> FindAllUnresolvable(Profile profile)
        {
            return FindUnresolvableFrom(GetPaths(profile), CreateDefaultProbes()).ToList();
        }

        /// <summary>
        /// Yields a finding for each distinct path on a drive that is neither fixed, removable,
        /// optical nor a RAM disk, as long as processing runs as a service. Paths whose mapping
        /// resolves elsewhere are skipped when the service runs under the current account.
        /// </summary>
        internal static IEnumerable<Finding> FindUnresolvableFrom(IEnumerable<(string path, bool isMonitoredFolder)> paths, Probes probes)
        {
            bool serviceModeActive;
            try
            {
                serviceModeActive = probes.ServiceModeActive();
            }
            catch
            {
                serviceModeActive = false;
            }
            // With no service in use, processing runs in the user's own session where mapped
            // letters work, so nothing is reported; a failing probe counts as inactive.
            if (!serviceModeActive) yield break;

            bool? runsUnderCurrentAccount = null;
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Duplicates are matched on the trimmed path ignoring case, so "N:\Out" and " n:\out "
            // yield one finding, for whichever comes first.
            foreach (var (path, isMonitoredFolder) in paths ?? Enumerable.Empty<(string, bool)>())
            {
                var drive = GetDriveLetter(path);
                // A path without a letter prefix, such as a UNC share, is never reported, and it
                // isn't added to the seen set either.
                if (drive == null || !seen.Add(path.Trim())) continue;

                DriveType driveType;
                try
                {
                    driveType = probes.GetDriveType(drive);
                }
                catch
                {
                    // A failed probe counts as Unknown, so the path is reported rather than
                    // quietly passed.
                    driveType = DriveType.Unknown;
                }

                // These drive types belong to the machine and exist in every session; network,
                // unknown and no-root-directory letters fall through and get reported.
                if (driveType == DriveType.Fixed
                    || driveType == DriveType.Removable
                    || driveType == DriveType.CDRom
                    || driveType == DriveType.Ram)
                {
                    continue;
                }

                // The account is only asked about once a path on an unresolvable drive turns up,
                // and at most once per enumeration; a failure counts as a different account, so
                // findings are kept.
                if (!runsUnderCurrentAccount.HasValue)
                {
                    try
                    {
                        runsUnderCurrentAccount = probes.ServiceRunsUnderCurrentAccount();
                    }
                    catch
                    {
                        runsUnderCurrentAccount = false;
                    }
                }

                string resolved;
                try
                {
                    resolved = probes.ResolveMapping(path);
                }
                catch
                {
                    // A failed resolve leaves the path as it was, which means no suggestion.
                    resolved = path;
                }

                // A resolver answer equal to the input, ignoring case and surrounding spaces,
                // offers nothing new.
                bool hasSuggestion = !string.IsNullOrEmpty(resolved)
                    && !string.Equals(resolved.Trim(), path.Trim(), StringComparison.OrdinalIgnoreCase);

                // Only the current account shares the user's drive mappings, so a letter that
                // resolves elsewhere works there; any other account gets a finding, with the
                // resolved path as its suggestion.
                if (runsUnderCurrentAccount.GetValueOrDefault() && hasSuggestion) continue;

                yield return new Finding
                {
                    Drive = drive,
                    Path = path.Trim(),
                    IsMonitoredFolder = isMonitoredFolder,
                    Suggestion = hasSuggestion ? resolved.Trim() : null
                };
            }
        }

        /// <summary>
        /// Walks every user-configurable storage path: monitored folders plus the path of
        /// every active storage or print-to-file task. Inactive tasks are skipped.
        /// The bool marks monitored folders.
        /// </summary>
        public static IEnumerable<(string path, bool isMonitoredFolder)> GetPaths(Profile profile)
        {
            if (profile == null) yield break;

            // Blank entries are skipped; a missing folder or task list acts as empty.
            foreach (var folder in profile.MonitoredFolders?.Paths ?? new List<string>())
            {
                if (string.IsNullOrWhiteSpace(folder)) continue;
                yield return (folder, true);
            }

            foreach (var task in profile.Tasks?.List ?? new List<TaskSettings>())
            {
                if (task == null || !task.Active) continue;
                // A task can supply both a storage path and a print-to-file path, and each is
                // yielded.
                if (task is IStorageManager hasStorage
                    && !string.IsNullOrWhiteSpace(hasStorage.StorageManager?.FolderPath))
                {
                    yield return (hasStorage.StorageManager.FolderPath, false);
                }

                if (task is TaskSettingsPrint print
                    && !string.IsNullOrWhiteSpace(print.PrintSettings?.PrintToFileStorage?.FolderPath))
                {
                    yield return (print.PrintSettings.PrintToFileStorage.FolderPath, false);
                }
            }
        }

        /// <summary>Drive letter of the path, uppercased with the colon, or null if the path has no drive letter prefix.</summary>
        public static string GetDriveLetter(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return null;
            var match = DriveLetterRegex.Match(path);
            // "n:\scans" gives "N:".
            return match.Success ? match.Groups[1].Value.ToUpperInvariant() + ":" : null;
        }

        internal static Probes CreateDefaultProbes()
        {
            return new Probes
            {
                ServiceModeActive = () => IsServiceModeActive(_Options.Options.Instance.Processing.ExternalProcessorMode, FindProcessorService),
                GetDriveType = drive =>
                {
                    try
                    {
                        return new DriveInfo(drive).DriveType;
                    }
                    catch
                    {
                        return DriveType.Unknown;
                    }
                },
                ServiceRunsUnderCurrentAccount = GetServiceRunsUnderCurrentAccount,
                ResolveMapping = path => DriveMappingResolver.Instance.Resolve(path)
            };
        }

        /// <summary>True when external processing is switched on and the processor service is installed.</summary>
        internal static bool IsServiceModeActive(bool externalProcessorMode, Func<ProcessorServiceInfo> findService)
        {
            if (!externalProcessorMode) return false;
            try
            {
                // A null finder or a null result both mean the service isn't installed.
                return findService?.Invoke() != null;
            }
            catch
            {
                return false;
            }
        }

        public static ProcessorServiceInfo FindProcessorService()
        {
            try
            {
                return ProcessorServiceLocator.Find(GetProcessorExePath());
            }
            catch
            {
                return null;
            }
        }

        public static bool GetServiceRunsUnderCurrentAccount()
        {
            var service = FindProcessorService();
            return service != null && AccountsEqual(service.Account, GetCurrentAccountName(), Environment.MachineName);
        }

        public static string GetProcessorExePath()
        {
            try
            {
                // The service is looked for next to this program's own files; if the full path
                // can't be built, the bare file name is passed on.
                return Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, ProcessorExeFileName));
            }
            catch
            {
                return ProcessorExeFileName;
            }
        }

        public static string GetCurrentAccountName()
        {
            string domain = Environment.UserDomainName;
            string user = Environment.UserName;
            if (string.IsNullOrEmpty(domain) || string.Equals(domain, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
            {
                return ".\\" + user;
            }
            return domain + "\\" + user;
        }

        public static bool AccountsEqual(string serviceAccount, string currentUserAccount, string machineName)
        {
            // An empty account on either side never counts as a match.
            if (string.IsNullOrWhiteSpace(serviceAccount) || string.IsNullOrWhiteSpace(currentUserAccount)) return false;
            return string.Equals(NormalizeAccount(serviceAccount, machineName), NormalizeAccount(currentUserAccount, machineName), StringComparison.OrdinalIgnoreCase);
        }

        private static string NormalizeAccount(string account, string machineName)
        {
            string trimmed = account.Trim();
            if (trimmed.StartsWith(".\\", StringComparison.Ordinal))
            {
                // ".\bob" becomes "PC1\bob" on machine PC1, so a service logged on as "PC1\bob"
                // matches the local form from GetCurrentAccountName; with no machine name it stays
                // ".\bob".
                return (machineName ?? ".") + trimmed.Substring(1);
            }
            return trimmed;
        }

        public sealed class Finding
        {
            /// <summary>The drive‑letter portion of <see cref="Path"/>, e.g. "N:".</summary>
            public string Drive { get; init; }

            public string Path { get; init; }

            /// <summary>True when this finding was a monitored folder rather than a task's output path.</summary>
            public bool IsMonitoredFolder { get; init; }

            /// <summary>
            /// Resolved replacement path for the drive letter, or null when the mapping
            /// doesn't resolve to a different path.
            /// </summary>
            public string Suggestion { get; init; }
        }

        internal sealed class Probes
        {
            public Func<bool> ServiceModeActive;
            public Func<string, DriveType> GetDriveType;
            public Func<bool> ServiceRunsUnderCurrentAccount;
            public Func<string, string> ResolveMapping;
        }
    }
}
