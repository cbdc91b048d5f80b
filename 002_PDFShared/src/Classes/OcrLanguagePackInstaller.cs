using IronOcr;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace PDFShared.Classes
{
    /// <summary>
    /// On-demand installer for IronOCR language packs. Missing packs are downloaded when needed
    /// and extracted into the OCR data folder.
    /// </summary>
    public static class OcrLanguagePackInstaller
    {
        public const string cDownloadBaseUrl = "https://downloads.vendor.example/products/dalranex-processor/ocrdata/";
        public const string cPackFileExtension = ".ocrdata";
        public const string cWorkFolderName = "LanguageDownloads";

        /// <summary>
        /// Replaces the download transport. The delegate downloads <paramref name="url"/> into
        /// <paramref name="destinationFile"/> and reports progress via <paramref name="onProgress"/>.
        /// When unset, a real HTTPS download is used.
        /// </summary>
        public delegate void PackDownloader(string url, string destinationFile, Action<long, long?> onProgress);

        /// <summary>
        /// Time after a failed download during which the recorded failure is returned instead of trying again.
        /// </summary>
        public static readonly TimeSpan RetryInterval = TimeSpan.FromMinutes(10);

        /// <summary>
        /// Time after which a failure with the same reason is reported again.
        /// </summary>
        public static readonly TimeSpan FailureReportInterval = TimeSpan.FromHours(24);

        private static readonly TimeSpan cConnectTimeout = TimeSpan.FromSeconds(30);

        /// <summary>Maximum pause between two reads of the download — slow but steadily progressing transfers complete.</summary>
        private static readonly TimeSpan cInactivityTimeout = TimeSpan.FromSeconds(60);

        private static readonly TimeSpan cSingleInstanceLockTimeout = TimeSpan.FromMinutes(30);
        private static readonly object syncTime = new object();

        private static PackDownloader downloader;
        private static long totalElapsedSinceStartTicks;
        private static long currentActiveInstallStartTicks;
        private static int currentActiveInstallNestingCount;

        /// <summary>
        /// Returns the assigned download transport, or null if none is assigned.
        /// </summary>
        internal static PackDownloader GetDownloader()
        {
            return downloader;
        }

        /// <summary>
        /// Assigns the delegate replacing the download transport.
        /// </summary>
        internal static void SetDownloader(PackDownloader value)
        {
            downloader = value;
        }

        /// <summary>
        /// Returns cumulative time spent in pack installation attempts since program start, including installations
        /// currently in progress.
        /// </summary>
        public static TimeSpan GetTimeSpentInstalling()
        {
            lock (syncTime)
            {
                long totalTicks = totalElapsedSinceStartTicks;
                if (currentActiveInstallNestingCount > 0)
                {
                    // Adds the time of the installation still running so the total grows live
                    // during a long download.
                    totalTicks += Stopwatch.GetTimestamp() - currentActiveInstallStartTicks;
                }

                return TimeSpan.FromSeconds(totalTicks / (double)Stopwatch.Frequency);
            }
        }

        private static void BeginInstall()
        {
            lock (syncTime)
            {
                // Nested or concurrent installs share one measured interval, so overlapping time
                // is counted once, not per attempt.
                if (currentActiveInstallNestingCount++ == 0)
                {
                    currentActiveInstallStartTicks = Stopwatch.GetTimestamp();
                }
            }
        }

        private static void EndInstall()
        {
            lock (syncTime)
            {
                // The count guard keeps an unmatched EndInstall from going negative or adding a
                // bogus interval.
                if (currentActiveInstallNestingCount > 0 && --currentActiveInstallNestingCount == 0)
                {
                    totalElapsedSinceStartTicks += Stopwatch.GetTimestamp() - currentActiveInstallStartTicks;
                }
            }
        }

        /// <summary>
        /// Returns the download URL of a language pack.
        /// </summary>
        public static string GetDownloadUrl(string packLanguage)
        {
            return cDownloadBaseUrl + Uri.EscapeDataString(packLanguage) + ".zip";
        }

        /// <summary>Returns whether the language data file required by the IronOCR engine exists.</summary>
        public static bool GetIsInstalled(OcrLanguage language)
        {
            // English needs no pack and counts as always installed, matching TryEnsureInstalled.
            if (language == OcrLanguage.English)
            {
                return true;
            }

            if (!OCRLanguageHelper.TryGetLanguagePack(language, out string packLanguage, out string languageFileRelativePath))
            {
                return false;
            }

            try
            {
                return File.Exists(Path.Combine(OCRLanguageHelper.GetOcrDataPath(), packLanguage, languageFileRelativePath));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns all OCR languages referenced by the given profiles - the primary and, if enabled, the secondary
        /// language of any active OCR configuration. Auto-rotation language fields only count if they are used.
        /// Languages of secondary subgroups are listed under the name of their main profile.
        /// </summary>
        public static List<OcrLanguageUsage> GetLanguagesUsedByProfiles(IEnumerable<Profile> profiles)
        {
            var languages = new List<OcrLanguageUsage>();
            if (profiles == null)
            {
                return languages;
            }

            void addLanguage(OcrLanguage language, string profileName)
            {
                // Both values are treated as one language so a profile using either is listed
                // once.
                if (language == OcrLanguage.Afrikaans)
                {
                    language = OcrLanguage.Afrika;
                }

                OcrLanguageUsage usage = languages.FirstOrDefault(item => item.Language == language);
                if (usage == null)
                {
                    usage = new OcrLanguageUsage { Language = language };
                    languages.Add(usage);
                }

                if (!string.IsNullOrEmpty(profileName) && !usage.ProfileNames.Contains(profileName))
                {
                    usage.ProfileNames.Add(profileName);
                }
            }

            void addOcrSettings(OCRSettings ocrSettings, string profileName)
            {
                if (ocrSettings == null)
                {
                    return;
                }

                addLanguage(ocrSettings.PrimaryLanguage, profileName);
                // The secondary language is skipped when it equals the primary to avoid a
                // duplicate entry.
                if (ocrSettings.UseSecondaryLanguage && ocrSettings.SecondaryLanguage != ocrSettings.PrimaryLanguage)
                {
                    addLanguage(ocrSettings.SecondaryLanguage, profileName);
                }
            }

            void addProfile(Profile profile, string profileName)
            {
                if (profile == null)
                {
                    return;
                }

                if (profile.OcrSupport?.Active == true)
                {
                    addOcrSettings(profile.OcrSupport.GetOcrSettings(), profileName);
                }

                foreach (TaskSettings task in profile.Tasks?.List ?? new List<TaskSettings>())
                {
                    if (task == null || !task.Active)
                    {
                        continue;
                    }

                    if (task is TaskSettingsOCR ocrTask)
                    {
                        addOcrSettings(ocrTask.OCRSettings, profileName);
                    }
                    else if (task is TaskSettingsAutoRotatePages autoRotateTask && autoRotateTask.UseOcrForNonSearchablePages)
                    {
                        addLanguage(autoRotateTask.OcrLanguage, profileName);
                    }
                }
            }

            foreach (Profile profile in profiles)
            {
                if (profile == null)
                {
                    continue;
                }

                string profileName = profile.General?.Name ?? string.Empty;
                addProfile(profile, profileName);
                foreach (SecondarySubgroup subgroup in profile.FileGroup?.SecondarySubgroups ?? new List<SecondarySubgroup>())
                {
                    // Subgroup languages are added under the main profile's name so the user sees
                    // which configured profile needs them.
                    addProfile(subgroup?.Profile, profileName);
                }
            }

            return languages;
        }

        /// <summary>Returns the languages used by the given profiles whose language data file does not exist.</summary>
        public static List<OcrLanguageUsage> GetMissingLanguages(IEnumerable<Profile> profiles)
        {
            return GetLanguagesUsedByProfiles(profiles).Where(item => !GetIsInstalled(item.Language)).ToList();
        }

        /// <summary>
        /// Installs the language pack containing <paramref name="language"/> if it is not available yet and
        /// returns the path of the pack's IronOCR language data file.
        /// </summary>
        public static string GetLanguageFile(OcrLanguage language, Action onProgress = null)
        {
            // Byte counts are dropped; the caller is only told that work is progressing, e.g. to
            // keep a watchdog alive.
            Action<long, long?> progress = onProgress == null
                ? null
                : new Action<long, long?>((_, __) => onProgress());

            if (!TryEnsureInstalled(language, out string errorMessage, onProgress: progress))
            {
                throw new OcrLanguageNotAvailableException(errorMessage);
            }

            return OCRLanguageHelper.GetPathByOcrLanguage(language);
        }

        /// <summary>
        /// If an OCR language pack is missing, its data is downloaded and installed. If no language pack exists for the language
        /// at all, installation is not possible and the failure is returned with an explanation.
        /// </summary>
        /// <param name="errorMessage">Localized reason for a language that could not be installed, otherwise empty.</param>
        /// <param name="ignoreRetryInterval">
        /// If true, a recent failure of the same language pack is not returned and the installation is tried again.
        /// </param>
        /// <param name="onProgress">
        /// Progress notification with the received and (if known) total number of bytes of the data file download;
        /// null while no download takes place.
        /// </param>
        public static bool TryEnsureInstalled(OcrLanguage language, out string errorMessage, bool ignoreRetryInterval = false, Action<long, long?> onProgress = null)
        {
            return TryEnsureInstalled(language, out errorMessage, out _, ignoreRetryInterval, onProgress);
        }

        /// <summary>
        /// Installs the language pack containing <paramref name="language"/> if it is not available yet.
        /// </summary>
        /// <param name="errorMessage">Localized error message shown to the user.</param>
        /// <param name="reason">
        /// Reason of the failure for the health log — empty if the language now exists.
        /// </param>
        public static bool TryEnsureInstalled(OcrLanguage language, out string errorMessage, out string reason, bool ignoreRetryInterval = false, Action<long, long?> onProgress = null)
        {
            errorMessage = string.Empty;
            reason = string.Empty;
            if (language == OcrLanguage.English)
            {
                return true;
            }

            if (!OCRLanguageHelper.TryGetLanguagePack(language, out string packLanguage, out string languageFileRelativePath))
            {
                errorMessage = reason = string.Format(SharedGlobalStrings.OcrSpracheNichtUnterstuetzt, language);
                return false;
            }

            string ocrDataPath = OCRLanguageHelper.GetOcrDataPath();
            try
            {
                if (File.Exists(Path.Combine(ocrDataPath, packLanguage, languageFileRelativePath)))
                {
                    return true;
                }
            }
            catch
            {
            }

            string languageDisplayName = OCRLanguageHelper.GetLanguageDisplayName(language);
            if (TryInstallPack(ocrDataPath, packLanguage, languageFileRelativePath, out reason, out bool reportFailure, ignoreRetryInterval: ignoreRetryInterval, onProgress: onProgress))
            {
                HealthLogger.Info($"IronOCR language {languageDisplayName} ({packLanguage}) installed");
                return true;
            }

            errorMessage = string.Format(SharedGlobalStrings.OcrSpracheNichtVerfuegbar, languageDisplayName, reason);
            if (reportFailure)
            {
                HealthLogger.Warn($"IronOCR language {languageDisplayName} ({packLanguage}) not available: {reason}");
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception(errorMessage), "IronOCR language installation failed: " + packLanguage));
            }
            return false;
        }

        /// <summary>
        /// Installs the given language pack if it is not available yet.
        /// Downloads the pack, extracts it into the pack's data folder and keeps the extracted package
        /// next to it so the folder can be restored later without another download.
        /// </summary>
        /// <param name="ocrDataPath">The path of the IronOCR data folder.</param>
        /// <param name="packLanguage">The language in which the download file is titled.</param>
        /// <param name="languageFileRelativePath">The relative path and name of the language file of the pack.</param>
        /// <param name="errorMessage">Localized reason for a language that could not be installed, otherwise empty.</param>
        /// <param name="ignoreRetryInterval">
        /// If true, a recent failure of the same language pack is not returned.
        /// </param>
        /// <param name="downloader">Optional download transport; null uses the assigned or the built-in HTTPS download.</param>
        /// <param name="onProgress">
        /// Progress notification with the received and (if known) total number of bytes of the data file download;
        /// null while no download takes place.
        /// </param>
        /// <param name="utcNow">Current UTC timestamp; null uses DateTime.UtcNow.</param>
        public static bool TryInstallPack(string ocrDataPath, string packLanguage, string languageFileRelativePath, out string errorMessage, bool ignoreRetryInterval = false, PackDownloader downloader = null, Action<long, long?> onProgress = null, Func<DateTime> utcNow = null)
        {
            return TryInstallPack(
                ocrDataPath,
                packLanguage,
                languageFileRelativePath,
                out errorMessage,
                out _,
                ignoreRetryInterval,
                downloader,
                onProgress,
                utcNow);
        }

        /// <summary>
        /// Installs the given language pack if it is not available yet.
        /// </summary>
        /// <param name="errorMessage">Localized reason for a language that could not be installed, otherwise empty.</param>
        /// <param name="reportFailure">
        /// True if the failure is new or was last reported longer than <see cref="FailureReportInterval"/> ago.
        /// </param>
        /// <param name="ignoreRetryInterval">
        /// If true, a recent failure of the same language pack is not returned.
        /// </param>
        /// <param name="downloader">Optional download transport; null uses the assigned or the built-in HTTPS download.</param>
        /// <param name="onProgress">
        /// Progress notification with the received and (if known) total number of bytes of the data file download;
        /// null while no download takes place.
        /// </param>
        /// <param name="utcNow">Current UTC timestamp; null uses DateTime.UtcNow.</param>
        public static bool TryInstallPack(string ocrDataPath, string packLanguage, string languageFileRelativePath, out string errorMessage, out bool reportFailure, bool ignoreRetryInterval = false, PackDownloader downloader = null, Action<long, long?> onProgress = null, Func<DateTime> utcNow = null)
        {
            BeginInstall();
            try
            {
                return TryInstallPackCore(
                    ocrDataPath,
                    packLanguage,
                    languageFileRelativePath,
                    out errorMessage,
                    out reportFailure,
                    ignoreRetryInterval,
                    downloader,
                    onProgress,
                    utcNow);
            }
            finally
            {
                EndInstall();
            }
        }

        /// <summary>
        /// Core of the installation, without the time accounting of GetTimeSpentInstalling.
        /// </summary>
        private static bool TryInstallPackCore(string ocrDataPath, string packLanguage, string languageFileRelativePath, out string errorMessage, out bool reportFailure, bool ignoreRetryInterval, PackDownloader downloader, Action<long, long?> onProgress, Func<DateTime> utcNow)
        {
            errorMessage = string.Empty;
            reportFailure = false;
            utcNow ??= () => DateTime.UtcNow;

            // Presence of this one file is the only test for an installed pack, here and in
            // GetIsInstalled.
            string terminalResult = Path.Combine(ocrDataPath, packLanguage, languageFileRelativePath);
            string workFolder = Path.Combine(ocrDataPath, cWorkFolderName);
            using InstallLock processingLock = InstallLock.Acquire(ocrDataPath, onProgress);
            // The lock is only refused after waiting the full 30-minute lock timeout; failures to
            // create or wait on the mutex let the install proceed instead.
            if (!processingLock.IsAcquired)
            {
                errorMessage = SharedGlobalStrings.OcrSprachpaketInstallationLaeuft;
                return false;
            }

            string zipFile = null;
            string workDestination = null;
            try
            {
                // Checked again after taking the lock because another process may have finished
                // the same install while this one waited.
                if (File.Exists(terminalResult))
                {
                    return true;
                }

                Directory.CreateDirectory(workFolder);
                // Leftover .tmp files older than a day come from crashed attempts; newer ones may
                // belong to a running install in a lock-less process and are kept.
                CleanUpOldWorkFolderFiles(workFolder, utcNow());

                string valueFile = Path.Combine(ocrDataPath, packLanguage + ".value");
                string finalFolder = Path.Combine(ocrDataPath, packLanguage);
                // The kept package file lets a damaged or partly deleted pack folder be rebuilt
                // without a download; if it cannot be extracted, the code falls through to
                // downloading.
                if (File.Exists(valueFile) && TryExtractPackage(valueFile, finalFolder, languageFileRelativePath, onProgress))
                {
                    CleanUpWorkFolder(workFolder, packLanguage);
                    return true;
                }

                // Checked only after the local restore attempt, so a recorded failure never blocks
                // a restore that needs no network.
                if (!ignoreRetryInterval && TryGetPreviousFailure(workFolder, packLanguage, utcNow(), out string previousReason))
                {
                    errorMessage = previousReason;
                    return false;
                }

                // A fresh suffix per attempt keeps concurrent or lock-less attempts from writing
                // to the same temporary files.
                string uniqueSuffix = Guid.NewGuid().ToString("N");
                zipFile = Path.Combine(workFolder, packLanguage + ".zip.download-" + uniqueSuffix + ".tmp");
                workDestination = Path.Combine(workFolder, packLanguage + ".value.download-" + uniqueSuffix + ".tmp");

                (downloader ?? GetDownloader() ?? Download)(
                    GetDownloadUrl(packLanguage),
                    zipFile,
                    onProgress);

                ExtractArchive(zipFile, packLanguage, workDestination);
                ExtractPackage(workDestination, finalFolder, languageFileRelativePath, onProgress);

                // The package is kept only after extraction succeeded. If the move fails but a
                // package already exists, the install still counts as successful.
                try
                {
                    File.Move(workDestination, valueFile, true);
                }
                catch (IOException) when (File.Exists(valueFile))
                {
                }
                // A success removes the failure record so later attempts are not held back by the
                // retry interval.
                CleanUpWorkFolder(workFolder, packLanguage);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = GetFailureReason(ex);
                // Every failure is recorded, even one taken from an unexpected exception;
                // reportFailure limits how often the same reason reaches the logs.
                reportFailure = TryRecordFailure(workFolder, packLanguage, utcNow(), errorMessage);
                return false;
            }
            finally
            {
                // Temporary files are removed on every path; the names stay null until a download
                // was started, which DeleteFileSafely accepts.
                DeleteFileSafely(zipFile);
                DeleteFileSafely(workDestination);
            }
        }

        /// <summary>
        /// Installs a language pack from a package file the user downloaded manually. A failure here is not
        /// recorded as a failed download attempt.
        /// </summary>
        public static bool TryInstallDownloadedPackage(string ocrDataPath, string packLanguage, string downloadedZipFile, out string errorMessage)
        {
            errorMessage = string.Empty;
            using InstallLock processingLock = InstallLock.Acquire(ocrDataPath, null);
            if (!processingLock.IsAcquired)
            {
                errorMessage = SharedGlobalStrings.OcrSprachpaketInstallationLaeuft;
                return false;
            }

            string workFolder = Path.Combine(ocrDataPath, cWorkFolderName);
            string workDestination = null;
            try
            {
                Directory.CreateDirectory(workFolder);
                workDestination = Path.Combine(workFolder, $"{packLanguage}.value.download-{Guid.NewGuid():N}.tmp");
                ExtractArchive(downloadedZipFile, packLanguage, workDestination);
                string destination = Path.Combine(ocrDataPath, packLanguage);
                // No language file is required here, so a manually supplied archive is only
                // checked for safe entry paths.
                ExtractPackage(workDestination, destination, null, null);
                string valueFile = Path.Combine(ocrDataPath, packLanguage + ".value");
                try
                {
                    File.Move(workDestination, valueFile, true);
                }
                catch (IOException) when (File.Exists(valueFile))
                {
                }
                CleanUpWorkFolder(workFolder, packLanguage);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = GetFailureReason(ex);
                return false;
            }
            finally
            {
                DeleteFileSafely(workDestination);
            }
        }

        /// <summary>
        /// Built-in download transport: runs the HTTPS download on a thread-pool thread and waits for it.
        /// </summary>
        private static void Download(string url, string destinationFile, Action<long, long?> onProgress)
        {
            // Runs the async download on the thread pool and blocks on it, so a caller with a
            // synchronization context cannot deadlock on the continuation.
            Task.Run(() => DownloadAsync(url, destinationFile, onProgress)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Downloads <paramref name="url"/> into <paramref name="destinationFile"/>. Downloads larger than 1 GiB
        /// and incomplete transfers are rejected.
        /// </summary>
        private static async Task DownloadAsync(string url, string destinationFile, Action<long, long?> onProgress)
        {
            using HttpClientHandler handler = new HttpClientHandler { DefaultProxyCredentials = CredentialCache.DefaultCredentials };
            using HttpClient client = new HttpClient(handler) { Timeout = cConnectTimeout };
            using CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            // The same token source covers connect and read phases; the first deadline bounds
            // waiting for response headers, and each loop pass below replaces it with a fresh
            // inactivity deadline.
            cancellationTokenSource.CancelAfter(cConnectTimeout);
            using HttpResponseMessage response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancellationTokenSource.Token).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                // Passing the status code lets GetFailureReason report it as a server error
                // instead of a connection failure.
                throw HttpRequestExceptionCompat.Create(null, null, response.StatusCode);
            }

            long? totalLength = response.Content.Headers.ContentLength;
            // 1 GiB limit checked up front when the server states a length; a missing
            // Content-Length passes here and is caught by the running count below.
            if (totalLength > 1024 * 1024 * 1024L)
            {
                throw new InvalidDataException();
            }

            using Stream input = await response.Content.ReadAsStreamAsync(cancellationTokenSource.Token).ConfigureAwait(false);
            using FileStream output = new FileStream(destinationFile, FileMode.Create, FileAccess.Write, FileShare.None, 81920, true);
            byte[] buffer = new byte[81920];
            long totalRead = 0;
            while (true)
            {
                // CancelAfter resets the pending cancellation each pass, so the token only fires
                // after 60 seconds without a completed read or write, never because of total
                // transfer time.
                cancellationTokenSource.CancelAfter(cInactivityTimeout);
                int bytesRead = await input.ReadAsync(buffer.AsMemory(0, buffer.Length), cancellationTokenSource.Token).ConfigureAwait(false);
                if (bytesRead == 0)
                {
                    break;
                }
                totalRead += bytesRead;
                // Counted before writing so an oversized or lying stream never puts more than 1
                // GiB plus one buffer on disk.
                if (totalRead > 1024 * 1024 * 1024L)
                {
                    throw new InvalidDataException();
                }
                await output.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationTokenSource.Token).ConfigureAwait(false);
                onProgress?.Invoke(totalRead, totalLength);
            }
            // A stream that ends early without error would otherwise leave a truncated archive
            // that only fails later at extraction; without a Content-Length this check is skipped.
            if (totalLength.HasValue && totalRead != totalLength.Value)
            {
                throw new IOException(SharedGlobalStrings.OcrSprachpaketUnvollstaendig);
            }
        }

        /// <summary>
        /// Extracts the pack's package entry from the downloaded archive into <paramref name="destinationFile"/>.
        /// </summary>
        private static void ExtractArchive(string zipFile, string packLanguage, string destinationFile)
        {
            string packageEntryName = packLanguage + ".value";

            using ZipArchive archive = ZipFile.OpenRead(zipFile);
            ZipArchiveEntry packageEntry = archive.Entries.FirstOrDefault(item => string.Equals(item.FullName, packageEntryName, StringComparison.OrdinalIgnoreCase));
            if (packageEntry == null)
            {
                throw new InvalidDataException();
            }

            packageEntry.ExtractToFile(destinationFile, true);
        }

        /// <summary>
        /// Extracts the package into the destination folder and returns false instead of throwing on failure.
        /// </summary>
        private static bool TryExtractPackage(string packageFile, string destinationFolder, string languageFileRelativePath, Action<long, long?> onProgress)
        {
            try
            {
                ExtractPackage(packageFile, destinationFolder, languageFileRelativePath, onProgress);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Extracts the package into the destination folder. The package has to be a readable zip archive,
        /// contain the requested language file (if given) and only entries below the destination folder.
        /// Files that already exist with the same size are kept.
        /// </summary>
        /// <param name="languageFileRelativePath">An entry with this path is additionally required; null checks the entry paths only.</param>
        private static void ExtractPackage(string packageFile, string destinationFolder, string languageFileRelativePath, Action<long, long?> onProgress)
        {
            // The trailing separator makes the prefix test below reject sibling folders, e.g.
            // "C:\data\de" must not accept "C:\data\deu\x".
            string expectedFolder = Path.GetFullPath(destinationFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using ZipArchive archive = ZipFile.OpenRead(packageFile);

            if (!string.IsNullOrEmpty(languageFileRelativePath))
            {
                string normalizedLanguageFile = languageFileRelativePath.Replace('\\', '/');
                if (!archive.Entries.Any(entry => string.Equals(entry.FullName.Replace('\\', '/'), normalizedLanguageFile, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new InvalidDataException();
                }
            }

            // All entry paths are validated before anything is written, so an archive with an
            // entry resolving outside the folder writes no files at all.
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                string destination = Path.GetFullPath(Path.Combine(destinationFolder, entry.FullName));
                if (!destination.StartsWith(expectedFolder, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidDataException();
                }
            }

            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                string destination = Path.GetFullPath(Path.Combine(destinationFolder, entry.FullName));
                // Entries with an empty Name are directory entries in the zip format.
                if (string.IsNullOrEmpty(entry.Name))
                {
                    Directory.CreateDirectory(destination);
                    continue;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(destination));
                FileInfo existingFile = new FileInfo(destination);
                // Same-size files are skipped so a restore from the kept package only rewrites
                // damaged or missing files; contents are not compared.
                if (existingFile.Exists && existingFile.Length == entry.Length)
                {
                    continue;
                }

                // Extracting to a temporary name and then moving over the target means an
                // interrupted extraction never leaves a half-written language file under the final
                // name.
                string tempFile = destination + ".extract-" + Guid.NewGuid().ToString("N");
                try
                {
                    entry.ExtractToFile(tempFile, true);
                    File.Move(tempFile, destination, true);
                }
                finally
                {
                    DeleteFileSafely(tempFile);
                }
                onProgress?.Invoke(0, null);
            }
        }

        /// <summary>
        /// Returns a localized downloader failure reason.
        /// </summary>
        public static string GetFailureReason(Exception exception)
        {
            // Exceptions from blocking on a task can arrive wrapped, so the first inner exception
            // decides the reason; an empty aggregate falls back to itself.
            Exception failure = exception is AggregateException aggregate
                ? aggregate.Flatten().InnerExceptions.FirstOrDefault() ?? exception
                : exception;

            // Timeouts from the cancellation token surface as OperationCanceledException,
            // including TaskCanceledException from HttpClient.
            if (failure is OperationCanceledException)
            {
                return SharedGlobalStrings.OcrSprachpaketZeitueberschreitung;
            }
            if (failure is HttpRequestException httpRequestException)
            {
                // A status code means the server answered; without one the request never got a
                // response, so the network error's message is shown.
                return httpRequestException.StatusCode != null
                    ? string.Format(SharedGlobalStrings.OcrSprachpaketServerFehler, (int)httpRequestException.StatusCode)
                    : string.Format(SharedGlobalStrings.OcrSprachpaketKeineVerbindung, (httpRequestException.InnerException ?? httpRequestException).Message);
            }
            if (failure is InvalidDataException)
            {
                return SharedGlobalStrings.OcrSprachpaketUngueltig;
            }

            return ExceptionMessageHelper.GetTaskErrorMessage(failure);
        }

        private static string GetFailureFilePath(string workFolder, string packLanguage)
        {
            return Path.Combine(workFolder, packLanguage + ".failed");
        }

        /// <summary>
        /// Reads the recorded failure of the given pack; null if none exists or it cannot be read.
        /// </summary>
        private static FailureInfo ReadFailureInfo(string workFolder, string packLanguage)
        {
            try
            {
                string failureFile = GetFailureFilePath(workFolder, packLanguage);
                if (!File.Exists(failureFile))
                {
                    return null;
                }

                // The file holds three lines: last attempt time, time the reason was first
                // reported, and the reason; splitting into at most three parts keeps newlines
                // inside the reason.
                string[] lines = File.ReadAllText(failureFile).Split(new[] { '\n' }, 3);
                if (lines.Length >= 3 &&
                    DateTime.TryParse(lines[0].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime verifiedAt) &&
                    DateTime.TryParse(lines[1].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime recordedAt))
                {
                    return new FailureInfo
                    {
                        VerifiedAtUtc = verifiedAt.ToUniversalTime(),
                        RecordedAtUtc = recordedAt.ToUniversalTime(),
                        Reason = lines[2].Trim()
                    };
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>Records a failure and returns whether the caller should report it.</summary>
        private static bool TryRecordFailure(string workFolder, string packLanguage, DateTime verifiedAtUtc, string reason)
        {
            FailureInfo previous = ReadFailureInfo(workFolder, packLanguage);
            // A failure is reported again when the reason changed, the clock went backwards, or 24
            // hours passed since the last report; otherwise the first report time is carried
            // forward.
            bool isNewFailure = previous == null ||
                !string.Equals(previous.Reason, reason, StringComparison.Ordinal) ||
                verifiedAtUtc < previous.RecordedAtUtc ||
                verifiedAtUtc - previous.RecordedAtUtc >= FailureReportInterval;
            DateTime recordedAtUtc = isNewFailure ? verifiedAtUtc : previous.RecordedAtUtc;

            try
            {
                Directory.CreateDirectory(workFolder);
                // Round-trip "o" format keeps the UTC kind so ReadFailureInfo parses it back to
                // the same instant.
                File.WriteAllText(GetFailureFilePath(workFolder, packLanguage), verifiedAtUtc.ToString("o", CultureInfo.InvariantCulture) + "\n" + recordedAtUtc.ToString("o", CultureInfo.InvariantCulture) + "\n" + reason);
            }
            catch
            {
            }

            return isNewFailure;
        }

        private static void CleanUpWorkFolder(string workFolder, string packLanguage)
        {
            DeleteFileSafely(GetFailureFilePath(workFolder, packLanguage));
        }

        /// <summary>
        /// A recent failure of the same pack is returned as the previous, stored reason. If the failure is older than
        /// <see cref="RetryInterval"/>, the attempt takes place once more.
        /// </summary>
        internal static bool TryGetPreviousFailure(string workFolder, string packLanguage, DateTime utcNow, out string reason)
        {
            reason = string.Empty;
            FailureInfo failure = ReadFailureInfo(workFolder, packLanguage);
            if (failure == null)
            {
                return false;
            }

            TimeSpan elapsed = utcNow - failure.VerifiedAtUtc;
            // A negative elapsed time means the clock moved back or the record is from the future;
            // the stored failure is ignored and a retry is allowed.
            if (elapsed < TimeSpan.Zero || elapsed >= RetryInterval)
            {
                return false;
            }
            
            reason = failure.Reason;
            return true;
        }

        private static void CleanUpOldWorkFolderFiles(string workFolder, DateTime utcNow)
        {
            try
            {
                foreach (string file in Directory.EnumerateFiles(workFolder, "*.tmp"))
                {
                    if (utcNow - File.GetLastWriteTimeUtc(file) > TimeSpan.FromDays(1))
                    {
                        DeleteFileSafely(file);
                    }
                }
            }
            catch
            {
            }
        }

        private static void DeleteFileSafely(string path)
        {
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch
            {
            }
        }

        private sealed class FailureInfo
        {
            public DateTime VerifiedAtUtc;
            public DateTime RecordedAtUtc;
            public string Reason;
        }

        /// <summary>
        /// Machine-wide lock per OCR data folder, so only one installation runs at a time.
        /// If the lock cannot be created or waited for, the installation proceeds without it.
        /// </summary>
        private sealed class InstallLock : IDisposable
        {
            private Mutex mutex;
            private bool ownsMutex;

            public bool IsAcquired { get; private set; }

            public static InstallLock Acquire(string ocrDataPath, Action<long, long?> onProgress)
            {
                InstallLock installLock = new InstallLock();
                try
                {
                    installLock.mutex = ProcessingSingleInstanceLock.CreateOrOpen("OcrLanguagePackInstaller_" + ProcessingSingleInstanceLock.GetDataDirectoryKey(ocrDataPath));
                }
                catch
                {
                    installLock.IsAcquired = true;
                    return installLock;
                }

                DateTime start = DateTime.UtcNow;
                do
                {
                    try
                    {
                        // Waiting in one-second steps lets onProgress report that the caller is
                        // still alive while another process holds the lock.
                        if (installLock.mutex.WaitOne(1000))
                        {
                            installLock.ownsMutex = true;
                            installLock.IsAcquired = true;
                            return installLock;
                        }
                    }
                    catch (AbandonedMutexException)
                    {
                        installLock.ownsMutex = true;
                        installLock.IsAcquired = true;
                        return installLock;
                    }
                    catch
                    {
                        // Any other wait failure proceeds without the lock rather than blocking
                        // installation, and ownsMutex stays false so Dispose does not release it.
                        installLock.IsAcquired = true;
                        return installLock;
                    }

                    onProgress?.Invoke(0, null);
                }
                while (DateTime.UtcNow - start <= cSingleInstanceLockTimeout);

                // Reached only after the timeout; IsAcquired stays false and callers report that
                // another installation is running.
                return installLock;
            }

            public void Dispose()
            {
                try
                {
                    // Only the owning thread may release a mutex; releasing one not owned would
                    // throw.
                    if (ownsMutex)
                    {
                        mutex?.ReleaseMutex();
                    }
                }
                catch
                {
                }
                finally
                {
                    try
                    {
                        mutex?.Dispose();
                    }
                    catch
                    {
                    }
                    mutex = null;
                    ownsMutex = false;
                }
            }
        }
    }
}
