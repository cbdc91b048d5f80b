/*
 * Packs an application data folder into a zip archive and unpacks such an archive back onto disk.
 * CreateBackupZip can first write generated text entries. It then writes an optional timestamped
 * copy of a separate profile file. Finally it walks every file under the source folder, skips
 * excluded folders, state files and listed names, and redacts or copies the rest under entries
 * prefixed with the source folder's own name. RestoreBackupZip extracts entries below a parent
 * folder, refuses any entry that resolves outside it, and keeps existing files in the work folder;
 * it deletes state files before extraction for a rollback and after it for a restore.
 * ProfileOverviewProvider is static state that callers set before building a backup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace PDFShared.Classes
{
    public static class BackupZipBuilder
    {
        public const string cOcrDataFolderName = "OCRData";
        public const string CentralProfileFileCopyPrefix = "BackupOfCentrallyManagedProfiles";
        public const string ProfileOverviewFileName = "Profiluebersicht.txt";

        /// <summary>
        /// Matched by IsWithinFolder against the start of the relative path, so only top-level
        /// folders of the source are dropped: "OCRData\page.txt" is skipped, but
        /// "Jobs\OCRData\page.txt" is kept.
        /// </summary>
        public static readonly string[] ExcludedFolders = new[]
        {
            cOcrDataFolderName,
            Constants.CIxreBexCrashReportsFolderName,
            Constants.CCacheFolderName,
            Constants.CFilesToProcessFolderName,
            Constants.CFilesInProcessFolderName,
            Constants.CWorkFolderName
        };

        /// <summary>
        /// Matched by file name at any depth; left out of backups unless includeStateFiles is set,
        /// and deleted from the app data folder by RemoveStateFiles around a restore.
        /// </summary>
        public static readonly string[] ExcludedStateFiles = new[]
        {
            Constants.CFileNameReportFile,
            Constants.CFileNameErrorFile,
            Constants.CFileNameLogFile,
            Constants.CFileNameLogFileDi,
        };

        /// <summary>
        /// Always skipped in the folder walk, matched by name at any depth; because the info file
        /// name is listed, a file on disk with that name never adds a second entry beside the
        /// generated one.
        /// </summary>
        public static readonly string[] ExcludedFiles = new[]
        {
            SupportBackupSanitizer.InfoFileName,
            Constants.CFlyGuardClientFileName,
        };

        public static readonly string[] CoreBackupFiles = new[]
        {
            Constants.CFlyGuardPDFServiceFileName,
            Constants.CFlyGuardPDFJobsServiceFileName,
        };

        /// <summary>
        /// Decides only whether RestoreBackupZip deletes state files before extraction (Rollback)
        /// or after it (Restore).
        /// </summary>
        public enum RestoreKind
        {
            Restore = 0,
            Rollback = 1,
        }

        public static bool GetIsExcludedFile(string relativePath)
        {
            // Only the file name part is compared, case-insensitively, so "a\b\NAME" and "name"
            // both match the listed NAME.
            return ExcludedFiles.Any(name => string.Equals(Path.GetFileName(relativePath), name, StringComparison.OrdinalIgnoreCase));
        }

        public static bool GetContainsCoreFile(IEnumerable<string> relativePaths)
        {
            // A null sequence gives false instead of throwing; otherwise the result is true as
            // soon as any path's file name equals a core file name.
            return relativePaths?.Any(rel => CoreBackupFiles.Any(name => string.Equals(Path.GetFileName(rel), name, StringComparison.OrdinalIgnoreCase))) ?? false;
        }

        public static string GetCentralProfileFileCopyName(string centrallyManagedProfileFile)
        {
            DateTime lastWriteTime;
            // File.GetLastWriteTime does not throw for a missing file but returns a year-1601
            // time, and zip entries cannot store years before 1980, so both that case and an
            // exception fall back to the current time.
            try { lastWriteTime = File.GetLastWriteTime(centrallyManagedProfileFile); } catch { lastWriteTime = DateTime.Now; }
            if (lastWriteTime.Year < 1980) lastWriteTime = DateTime.Now;
            // Hyphens replace colons in the time part because colons are not allowed in Windows
            // file names.
            return $"{CentralProfileFileCopyPrefix} - {lastWriteTime:yyyy-MM-dd HH-mm-ss}{Constants.CFlyGuardFileNameExtension}";
        }

        /// <summary>
        /// skippedFiles collects relative paths that could not be read. onFileHandled fires once
        /// per enumerated file and once more when a profile file path is given, so callers can
        /// count progress.
        /// </summary>
        public static void CreateBackupZip(string sourceDir, string zipPath, bool excludeSensitive, List<string> skippedFiles = null, bool includeStateFiles = false, Action onFileHandled = null, string centrallyManagedProfileFile = null)
        {
            // ZipArchiveMode.Create opens the path with FileMode.CreateNew, so an existing file at
            // zipPath makes this throw.
            using var zip = ZipFile.Open(zipPath, ZipArchiveMode.Create);
            // Every entry starts with the source folder's last segment: for a source folder
            // "...\App", a file "Profiles\a" becomes the entry "App/Profiles/a".
            var root = new DirectoryInfo(sourceDir).Name;
            // Generated entries are written only in the sensitive-excluding mode. A failure in
            // WriteInfoEntry aborts the whole backup, while the other three swallow their errors.
            if (excludeSensitive)
            {
                WriteInfoEntry(zip, root);
                WriteSystemSnapshotEntry(zip, root);
                WriteProfileOverviewEntry(zip, root);
                WriteProcessingProtocolEntry(zip, root);
            }

            // Holds the root-relative name of the written copy, or null; the walk below uses it to
            // skip a file on disk with that same name, which would otherwise give a duplicate
            // entry.
            var restrictedCentralEntry = WriteCentralProfileFileCopy(zip, root, centrallyManagedProfileFile, excludeSensitive, skippedFiles, onFileHandled);

            foreach (var file in Directory.EnumerateFiles(sourceDir, "*", SearchOption.AllDirectories))
            {
                // Invoked before any filtering, so skipped files still advance the progress count.
                onFileHandled?.Invoke();
                var rel = Path.GetRelativePath(sourceDir, file);
                if (restrictedCentralEntry != null && string.Equals(rel, restrictedCentralEntry, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (ExcludedFolders.Any(folder => IsWithinFolder(rel, folder))) continue;
                if (!includeStateFiles && IsExcludedStateFile(rel)) continue;
                if (GetIsExcludedFile(rel)) continue;

                // Path.Combine uses backslashes on Windows; zip entry names need forward slashes.
                var entryName = Path.Combine(root, rel).Replace('\\', '/');
                if (excludeSensitive)
                {
                    // License files and files in the sanitizer's excluded folders are dropped
                    // entirely, while password-bearing files are stored with their secrets
                    // redacted instead of copied.
                    if (SupportBackupSanitizer.IsLicenseFile(rel) || SupportBackupSanitizer.IsInExcludedFolder(rel)) continue;
                    if (SupportBackupSanitizer.IsPasswordBearingFile(rel))
                    {
                        if (!TryWriteSanitizedFile(zip, entryName, file)) skippedFiles?.Add(rel);
                        continue;
                    }
                }
                if (!TryCopyFileToEntry(zip, entryName, file)) skippedFiles?.Add(rel);
            }
        }

        /// <summary>
        /// Returns the entry name without the root prefix when the copy is written, else null. A
        /// missing file, or a failed plain copy, is added to skippedFiles; exceptions are
        /// swallowed.
        /// </summary>
        private static string WriteCentralProfileFileCopy(ZipArchive zip, string root, string centrallyManagedProfileFile, bool excludeSensitive, List<string> skippedFiles, Action onFileHandled)
        {
            if (string.IsNullOrWhiteSpace(centrallyManagedProfileFile)) return null;

            // Counted once whether or not the file exists.
            onFileHandled?.Invoke();

            try
            {
                if (File.Exists(centrallyManagedProfileFile))
                {
                    var entryName = GetCentralProfileFileCopyName(centrallyManagedProfileFile);
                    var fullEntryName = root + "/" + entryName;
                    if (excludeSensitive)
                    {
                        // A failed sanitized write returns null here without adding an entry to
                        // skippedFiles.
                        return TryWriteSanitizedFile(zip, fullEntryName, centrallyManagedProfileFile) ? entryName : null;
                    }
                    if (TryCopyFileToEntry(zip, fullEntryName, centrallyManagedProfileFile)) return entryName;
                }
            }
            catch
            {
            }

            skippedFiles?.Add(centrallyManagedProfileFile + ": " + SharedGlobalStrings.ZentralVerwalteteProfildatei + ")");
            return null;
        }

        /// <summary>
        /// Tries to open the file twice, pausing 200 ms after the first IOException (for example,
        /// while another process holds write access, which FileShare.Read rejects). Access denied
        /// gives up at once. The entry is created only after opening succeeds, so an unreadable
        /// file leaves no entry.
        /// </summary>
        private static bool TryCopyFileToEntry(ZipArchive zip, string entryName, string filePath)
        {
            FileStream source = null;
            for (var attempt = 0; attempt < 2 && source == null; attempt++)
            {
                try
                {
                    source = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
                catch (IOException)
                {
                    if (attempt == 0) System.Threading.Thread.Sleep(200);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
            }
            if (source == null) return false;

            try
            {
                using (source)
                {
                    var entry = zip.CreateEntry(entryName, CompressionLevel.Fastest);
                    // Zip timestamps only cover the years 1980 to 2107; outside that range the
                    // setter throws and the entry keeps its default time.
                    try { entry.LastWriteTime = File.GetLastWriteTime(filePath); } catch (ArgumentOutOfRangeException) { }
                    using var dest = entry.Open();
                    source.CopyTo(dest);
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        private static bool IsWithinFolder(string relativePath, string folder)
        {
            // Both separators are checked, so a relative path is matched whichever separator it
            // uses.
            return relativePath.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) || relativePath.StartsWith(folder + "/", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsExcludedStateFile(string relativePath)
        {
            return ExcludedStateFiles.Any(name => string.Equals(Path.GetFileName(relativePath), name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Entries keep their root folder segment, so the entry "App/Profiles/a" restored into
        /// "C:\Data" lands at "C:\Data\App\Profiles\a".
        /// </summary>
        public static void RestoreBackupZip(string zipPath, string targetParentDir, RestoreKind kind = RestoreKind.Restore, string appDataDirectory = null)
        {
            var appDataDir = appDataDirectory ?? AppData.GetAppDataDirectory();
            if (kind == RestoreKind.Rollback) RemoveStateFiles(appDataDir);

            // The trailing separator stops the prefix check from accepting a sibling such as
            // "C:\Data2" when the target is "C:\Data".
            var targetFull = Path.GetFullPath(targetParentDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Files under the app data work folder that already exist are kept, not overwritten;
            // only missing ones are extracted.
            var appDataFull = Path.GetFullPath(Path.Combine(appDataDir, Constants.CWorkFolderName)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

            using (var zip = ZipFile.OpenRead(zipPath))
            {
                foreach (var entry in zip.Entries)
                {
                    var destPath = Path.GetFullPath(Path.Combine(targetParentDir, entry.FullName));
                    // An entry such as "../x" resolves outside the target and throws, which stops
                    // the restore; entries extracted before it remain on disk.
                    if (!destPath.StartsWith(targetFull, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new IOException("Backup entry '" + entry.FullName + "' points outside the target folder.");
                    }
                    // An entry whose name part is empty is a directory entry (its full name ends
                    // in '/'), so only the folder is created.
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        Directory.CreateDirectory(destPath);
                        continue;
                    }
                    if (destPath.StartsWith(appDataFull, StringComparison.OrdinalIgnoreCase) && File.Exists(destPath)) continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(destPath));
                    // Existing files outside the work folder are overwritten.
                    entry.ExtractToFile(destPath, true);
                }
            }

            if (kind == RestoreKind.Restore) RemoveStateFiles(appDataDir);
        }

        public static void RemoveStateFiles(string appDataDirectory)
        {
            // A null, empty or missing directory is a no-op. File.Delete does not throw for a
            // missing file, and any other delete error is ignored per file.
            if (string.IsNullOrEmpty(appDataDirectory) || !Directory.Exists(appDataDirectory)) return;

            foreach (var fileName in ExcludedStateFiles)
            {
                try { File.Delete(Path.Combine(appDataDirectory, fileName)); } catch { }
            }
        }

        private static bool TryWriteSanitizedFile(ZipArchive zip, string entryName, string filePath)
        {
            try
            {
                // Reads the whole file as text, so the redaction applies to its string content;
                // any failure while reading or writing returns false.
                var sanitizedContent = SupportBackupSanitizer.RedactSecrets(File.ReadAllText(filePath));
                using var dest = zip.CreateEntry(entryName, CompressionLevel.Fastest).Open();
                using var writer = new StreamWriter(dest, new System.Text.UTF8Encoding(false));
                writer.Write(sanitizedContent);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Static and shared by every caller; when it is null or returns blank text, no overview
        /// entry is written.
        /// </summary>
        public static Func<string> ProfileOverviewProvider { get; set; }

        private static void WriteProfileOverviewEntry(ZipArchive zip, string root)
        {
            try
            {
                var overview = ProfileOverviewProvider?.Invoke();
                if (string.IsNullOrWhiteSpace(overview)) return;
                using var dest = zip.CreateEntry(root + "/" + ProfileOverviewFileName, CompressionLevel.Fastest).Open();
                using var writer = new StreamWriter(dest, new System.Text.UTF8Encoding(false));
                writer.Write(overview);
            }
            catch
            {
            }
        }

        private static void WriteProcessingProtocolEntry(ZipArchive zip, string root)
        {
            try
            {
                // The protocol is built for the current time; errors here are swallowed so the
                // backup continues.
                var content = ProcessingProtocolExporter.Build(DateTime.Now);
                using var dest = zip.CreateEntry(root + "/" + ProcessingProtocolExporter.FileName, CompressionLevel.Fastest).Open();
                using var writer = new StreamWriter(dest, new System.Text.UTF8Encoding(false));
                writer.Write(content);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Not wrapped in try, so an exception here propagates out of CreateBackupZip.
        /// </summary>
        private static void WriteInfoEntry(ZipArchive zip, string root)
        {
            using var dest = zip.CreateEntry(root + "/" + SupportBackupSanitizer.InfoFileName, CompressionLevel.Fastest).Open();
            using var writer = new StreamWriter(dest, new System.Text.UTF8Encoding(false));
            writer.Write(SupportBackupSanitizer.BuildInfoFileContent());
        }

        private static void WriteSystemSnapshotEntry(ZipArchive zip, string root)
        {
            try
            {
                // The snapshot is collected at backup time; any failure just leaves the snapshot
                // entry out.
                var snapshot = SystemSnapshotBuilder.Build(SystemSnapshotBuilder.Collect());
                using var dest = zip.CreateEntry(root + "/" + SystemSnapshotBuilder.SnapshotFileName, CompressionLevel.Fastest).Open();
                using var writer = new StreamWriter(dest, new System.Text.UTF8Encoding(false));
                writer.Write(snapshot);
            }
            catch
            {
            }
        }
    }
}
