/*
 * Manages timestamped backup files. It picks the backup directory, either configured or under the
 * app-data folder, and names files with the versioned application name plus a formatted local
 * time. It can hold an exclusive lock file inside a backup directory, and it prunes older backups.
 * Pruning parses the timestamp back out of each file name, so GetBackupFileName and
 * ParseBackupTimestamp must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PDFShared.Classes
{
    public static class BackupFiles
    {
        public static string GetBackupDirectory()
        {
            if (!string.IsNullOrWhiteSpace(_Options.Options.Instance.Backup.BackupDirectory))
            {
                return _Options.Options.Instance.Backup.BackupDirectory;
            }

            return GetDefaultBackupDirectory();
        }

        public static string GetDefaultBackupDirectory()
        {
            // Plain string concatenation, not Path.Combine, so any separator must come from the
            // appended text.
            return AppData.GetAppDataDirectory() + StringTable.Get(-839589586);
        }

        public static string GetBackupFileName(DateTime localTime)
        {
            // The time format here is the first one ParseBackupTimestamp tries. The
            // AppNamePlusVersion prefix is what RemoveOutdatedBackups enumerates by.
            return $"{AppData.AppNamePlusVersion}{StringTable.Get(-839589571)}{localTime.ToString(StringTable.Get(-839589429))}{StringTable.Get(-839589423)}";
        }

        /// <summary>
        /// Returns false only when the lock file is already open elsewhere: Win32 codes 32 (sharing
        /// violation) and 33 (lock violation) in the low 16 bits of HResult. Any other failure
        /// returns true with a null lock, so callers must handle proceeding without one. Disposing
        /// the lock closes the stream, and DeleteOnClose then removes the file.
        /// </summary>
        public static bool TryLockBackupDirectory(string directory, out IDisposable? directoryLock)
        {
            directoryLock = null;

            try
            {
                Directory.CreateDirectory(directory);
                directoryLock = new FileStream(
                    Path.Combine(directory, StringTable.Get(-839589403)),
                    FileMode.OpenOrCreate,
                    FileAccess.ReadWrite,
                    FileShare.None,
                    bufferSize: 1,
                    FileOptions.DeleteOnClose);
                return true;
            }
            catch (IOException ex) when ((ex.HResult & 0xFFFF) == 32 || (ex.HResult & 0xFFFF) == 33)
            {
                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Keeps at least one backup even when maxBackups is 0 or negative, and files without a
        /// parsable timestamp are never selected. Example: maxBackups 3 with five stamped files
        /// returns the two oldest.
        /// </summary>
        public static List<string> SelectOutdatedBackups(IEnumerable<string> files, int maxBackups)
        {
            var keep = Math.Max(1, maxBackups);
            return files
                .Select(f => (Timestamp: ParseBackupTimestamp(f), File: f))
                .Where(entry => entry.Timestamp != null)
                .OrderByDescending(entry => entry.Timestamp!.Value)
                .Skip(keep)
                .Select(entry => entry.File)
                .ToList();
        }

        /// <summary>
        /// Reads the text between the last '(' and the next ')'. A name without '(' makes open 0
        /// and returns null. Any exception, including one from a null path, also yields null.
        /// </summary>
        public static DateTime? ParseBackupTimestamp(string filePath)
        {
            try
            {
                var name = Path.GetFileName(filePath);
                var open = name.LastIndexOf('(') + 1;
                if (open <= 0) return null;
                var close = name.IndexOf(')', open);
                if (close < 0) return null;
                var stamp = name.Substring(open, close - open);
                foreach (var format in new[]
                {
                    StringTable.Get(-839589429),
                    StringTable.Get(-839589389),
                })
                {
                    if (DateTime.TryParseExact(
                        stamp,
                        format,
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.None,
                        out var parsed))
                    {
                        return parsed;
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Best-effort: a missing directory is a no-op, each failed delete is logged while the rest
        /// continue, and any other error is logged instead of thrown.
        /// </summary>
        public static void RemoveOutdatedBackups(string directory)
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    return;
                }

                var outdatedBackups = SelectOutdatedBackups(
                    Directory.EnumerateFiles(directory, $"{AppData.AppNamePlusVersion}*"),
                    _Options.Options.Instance.Backup.MaxNumberOfBackups);

                foreach (var file in outdatedBackups)
                {
                    if (!FileHelper.TryDeleteFile(file, out var ex))
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }
    }
}
