/*
 * Scans the folders set up in the profiles that read in files, and raises OnValidFileFound for
 * each file that passes a format prefilter and, when catch-up settings exist, a quick date check.
 * CheckForValidFiles walks each distinct MonitoredFolders value and resolves every path through
 * DriveMappingResolver. It then scans either that one folder or the folder and all its subfolders,
 * and every folder scan ends up in CheckFileInFolder. Counters and the visited-folder set live on
 * the instance and are never cleared, so a second scan with the same instance skips folders it has
 * already finished. Scanning stops early on shutdown or once the purchase limit is hit, and a
 * progress text goes to IPCData.CatchUpScanInfo at most every 500 ms unless forced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes._Data;

namespace PDFShared.Classes._Service
{
    public class FileExplorer
    {
        public class StringEventArgs : EventArgs
        {
            public StringEventArgs()
            {
            }
            private string _field;
            public string FilePath { get { return _field; } set { _field = value; } }
        }

        EventHandler<StringEventArgs> _OnValidFileFound;
        public EventHandler<StringEventArgs> OnValidFileFound
        {
            get { return _OnValidFileFound; }
            set { _OnValidFileFound = value; }
        }

        /// <summary>
        /// ValidFilesCount is only read here, in IsStopReached, so the limit takes effect only if
        /// the OnValidFileFound handler or another caller raises it.
        /// </summary>
        int _ValidFilesCount;
        public int ValidFilesCount
        {
            get { return _ValidFilesCount; }
            set { _ValidFilesCount = value; }
        }

        /// <summary>
        /// True only when not purchased and at least 10 files counted: (false, 9) gives false,
        /// (false, 10) gives true, and purchased is always false.
        /// </summary>
        public static bool GetIsDemoFileLimitReached(bool purchased, int validFilesCount)
        {
            return !purchased && validFilesCount >= 10;
        }

        private ProcessData _Data;

        /// <summary>
        /// Counters that feed the progress text and are never reset; the third one is used only so
        /// that just the first folder owned elsewhere gets logged.
        /// </summary>
        private int _DiscoveredFilesCount;
        private int _CheckedInDateRangeCount;
        private int _CheckedOutOfValidStableFolderCount;
        /// <summary>
        /// Starts out stopped, so the first progress call always writes, even when not forced.
        /// </summary>
        private System.Diagnostics.Stopwatch _progressWriteStopwatch = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Compared case-insensitively; keys pass through NormalizeVisitedFolderKey, so "C:\Data\"
        /// and "c:\data" count as one folder.
        /// </summary>
        private HashSet<string> _VisitedFolderPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private readonly string _OwnerKey = MonitoredFolderClaims.OwnerKeyOfThisProcess;

        public FileExplorer(ProcessData processData)
        {
            _Data = processData;
        }

        /// <summary>
        /// Throttles progress writes: unforced calls within 500 ms of the last write return at
        /// once, for example at 300 ms after a write nothing happens and at 500 ms the text is
        /// rewritten. Any error while formatting is swallowed so progress never breaks the scan.
        /// </summary>
        private void UpdateScanProgressResult(bool writeImmediately)
        {
            try
            {
                if (!writeImmediately && _progressWriteStopwatch.IsRunning && _progressWriteStopwatch.ElapsedMilliseconds < 500)
                {
                    return;
                }

                _progressWriteStopwatch.Restart();

                // With LimitPeriod true the text shows discovered and in-range counts; with no
                // catch-up settings or LimitPeriod false it shows only the discovered count.
                IPCData.CatchUpScanInfo = _Data.CatchUpSettings?.LimitPeriod == true
                    ? string.Format(SharedGlobalStrings.ErmittleDateienXGeprüftYImZeitraum, _DiscoveredFilesCount, _CheckedInDateRangeCount)
                    : string.Format(SharedGlobalStrings.ErmittleDateienXGefunden, _DiscoveredFilesCount);
            }
            catch
            {

            }
        }

        private bool IsStopReached()
        {
            var reachedDemoFileLimit = GetIsDemoFileLimitReached(_Data.IsPurchased, ValidFilesCount);

            return ShutdownWatcher.Instance.IsShuttingDown || reachedDemoFileLimit;
        }

        /// <summary>
        /// Forces a progress write first so the starting counts show up before any folder is read.
        /// </summary>
        public void CheckForValidFiles()
        {
            UpdateScanProgressResult(true);

            // Distinct collapses MonitoredFolders values that are equal by their own equality; a
            // path shared by several distinct sets is still read only once because of the
            // visited-folder check.
            foreach (MonitoredFolders monitoredFolderWithOriginalAliasUnresolved in _Data.GetProfilesForReadingInFiles().Select(profile => profile.MonitoredFolders).Distinct())
            {
                if (IsStopReached()) return;

                foreach (var path in monitoredFolderWithOriginalAliasUnresolved.Paths)
                {
                    if (IsStopReached()) return;

                    string resolvedPath = DriveMappingResolver.Instance.Resolve(path);

                    if (monitoredFolderWithOriginalAliasUnresolved.IncludingSubFolders)
                    {
                        CheckFileInFolderAndSubFolders(resolvedPath);
                    }
                    else
                    {
                        CheckFileInFolder(resolvedPath);
                    }
                }
            }
        }

        /// <summary>
        /// Only exceptions from enumerating subdirectories reach this catch, since
        /// CheckFileInFolder catches its own. One such error, such as a denied subfolder, ends the
        /// scan of the whole tree under this root and is reported once.
        /// </summary>
        private void CheckFileInFolderAndSubFolders(string path)
        {
            try
            {
                CheckFileInFolder(path);

                foreach (string subpath in Directory.EnumerateDirectories(path, $"*", SearchOption.AllDirectories))
                {
                    if (IsStopReached()) return;

                    CheckFileInFolder(subpath);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                Notification.ReportGeneralError(SharedGlobalStrings.FehlerBeimLesenEinesOrdners + Environment.NewLine + Environment.NewLine + path + Environment.NewLine + (ex.InnerException ?? ex).Message, out _);
            }
        }

        /// <summary>
        /// Trims only trailing separators; case needs no folding because the visited set already
        /// ignores it.
        /// </summary>
        private static string NormalizeVisitedFolderKey(string path)
        {
            return path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        /// <summary>
        /// The order is visited check, ownership check, profile selection, then files. A folder is
        /// marked visited only after all its files are enumerated, so a scan cut short by a stop or
        /// an exception is repeated on the next call.
        /// </summary>
        private void CheckFileInFolder(string path)
        {
            try
            {
                if (_VisitedFolderPaths.Contains(NormalizeVisitedFolderKey(path))) return;

                // A folder owned by another process is marked visited so it is not asked about
                // again, and it is logged only for the first such folder.
                if (MonitoredFolderClaims.GetOwner(path, _OwnerKey) == MonitoredFolderClaims.Owners.Other)
                {
                    _VisitedFolderPaths.Add(NormalizeVisitedFolderKey(path));
                    // Post-increment compares the old value, so only the first folder with another
                    // owner reaches the log.
                    if (_CheckedOutOfValidStableFolderCount++ == 0)
                    {
                        HealthLogger.Info(SharedGlobalStrings.FolderIsNotAValidStableLocationForReadingInFiles + path);
                    }
                    return;
                }

                // Profiles are worked out once per folder and shared by all its files.
                List<Profile> profilesForFolder = GetProfilesRelevantForFolder(path, _Data.GetProfilesForReadingInFiles());

                foreach (string file in Directory.EnumerateFiles(path, "*", SearchOption.TopDirectoryOnly))
                {
                    if (IsStopReached()) return;

                    // Files whose names begin with a dot are skipped without being counted.
                    if (Path.GetFileName(file).StartsWith(".")) continue;

                    CheckIfFileValidAndNotify(file, profilesForFolder);
                }
                _VisitedFolderPaths.Add(NormalizeVisitedFolderKey(path));
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                Notification.ReportGeneralError(SharedGlobalStrings.FehlerBeimLesenEinesOrdners + Environment.NewLine + Environment.NewLine + path + Environment.NewLine + (ex.InnerException ?? ex).Message, out _);
            }
        }

        /// <summary>
        /// Every file counts as discovered, but only files that pass both gates count as in range
        /// and raise the event. With 5 files, 2 rejected by format and 1 by date, discovered is 5
        /// and in range is 2.
        /// </summary>
        private void CheckIfFileValidAndNotify(string filePath, List<Profile> profilesForFile)
        {
            try
            {
                _DiscoveredFilesCount++;

                if (GetIsFileRejectedByCatchUpFormatGate(filePath, profilesForFile, _Data.ProcessType))
                {
                    UpdateScanProgressResult(false);

                    return;
                }

                // The date gate applies only when catch-up settings exist; otherwise every file
                // that passes the format gate is reported.
                if (_Data.CatchUpSettings != null && !_Data.CatchUpSettings.GetIsPotentiallyValidByQuickDateCheck(filePath))
                {
                    UpdateScanProgressResult(false);

                    return;
                }

                _CheckedInDateRangeCount++;

                UpdateScanProgressResult(false);

                // The handler runs inside the try, so an exception it throws is logged and
                // reported as a file read error.
                OnValidFileFound?.Invoke(this, new StringEventArgs { FilePath = filePath });
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));

                Notification.ReportGeneralError(SharedGlobalStrings.FehlerBeimLesenEinerDatei + Environment.NewLine + Environment.NewLine + filePath + Environment.NewLine + (ex.InnerException ?? ex).Message, out _);
            }
        }

        /// <summary>
        /// A profile is added if any of its paths equals the folder or, for profiles that include
        /// subfolders, contains it; break stops a profile from being added twice when several of
        /// its paths match.
        /// </summary>
        public static List<Profile> GetProfilesRelevantForFolder(string folderPath, List<Profile> profiles)
        {
            List<Profile> result = new List<Profile>();

            foreach (var profile in profiles)
            {
                foreach (var configuredFolderPath in profile.MonitoredFolders.Paths)
                {
                    if (SubFolderHelper.FolderPathsEqual(configuredFolderPath, folderPath) ||
                        (profile.MonitoredFolders.IncludingSubFolders && SubFolderHelper.FolderPathIsWithin(folderPath, configuredFolderPath)))
                    {
                        result.Add(profile);

                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns false, keeping the file, when there are no profiles or anything throws, so a
        /// failure here never drops a file. The file length is read only if some profile sets a
        /// size operator other than the default; otherwise 0 is passed.
        /// </summary>
        private static bool GetIsFileRejectedByCatchUpFormatGate(string filePath, List<Profile> profilesForFile, ProcessedItem.ItemProcessType processType)
        {
            try
            {
                if (profilesForFile == null || profilesForFile.Count == 0)
                {
                    return false;
                }

                long fileSize = 0;

                if (profilesForFile.Any(profile => profile.Filter.FILE_Size.Operator != default(FileSizeFilter.ComparisonOperators)))
                {
                    fileSize = new FileInfo(filePath).Length;
                }

                return FilePropertyPrefilter.GetIsRejectedByAllProfiles(filePath, fileSize, profilesForFile, processType);
            }
            catch
            {
                return false;
            }
        }
    }
}
