/*
 * Prepares and manages the Tesseract data folder used by IronOcr, which is ocr_data under the app
 * data directory. On first use of the class, the static constructor copies the bitness-specific,
 * model and tessdata folders from the installation directory into ocr_data. It then makes sure the
 * English best model exists as a fallback, points IronOcr at ocr_data, sets the license key and
 * runs one warm-up read. Later calls can check that model, list files whose size differs from the
 * installation copies, and re-copy everything through the repair path. A built-in table maps each
 * OcrLanguage to a pack code name and a trained-data file name, which drives path lookup,
 * installed-language listing and display names.
 */
using IronOcr;
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;
using Decryption;

namespace PDFShared.Classes
{
    /// <summary>
    /// All members are static. The static constructor runs once before the first access to any
    /// static member, so even a call to GetOcrDataPath first triggers the copying, provisioning and
    /// warm-up read.
    /// </summary>
    public class OCRLanguageHelper
    {
        /// <summary>
        /// This path is relative to ocr_data, giving
        /// ocr_data\tessdata\tessdata_best\eng.best.traineddata. Its presence is the only test of
        /// "complete" used by GetOcrDataIsComplete and the repair flow. It is also the file
        /// EnsureBaseLanguageProvisioned creates and the path GetPathByOcrLanguage returns for
        /// EnglishBest. Because it is a const, reading it does not trigger the static constructor.
        /// </summary>
        public const string cEnglishBaseRelativePath = "tessdata\\tessdata_best\\eng.best.traineddata";

        /// <summary>
        /// Order matters here: files must be in ocr_data before
        /// IronOcr.Installation.InstallationPath is set and before the warm-up reads a model. An
        /// exception at any step is logged and not rethrown, so every step after the failing one is
        /// skipped.
        /// </summary>
        static OCRLanguageHelper()
        {
            try
            {
                var destinationBasePath = OCRLanguageHelper.GetOcrDataPath();
                // Environment.Is64BitProcess picks tessdata_x64 or tessdata_x86 to match the
                // running process, not the operating system. A missing folder is skipped silently.
                var sourceBasePath = Environment.Is64BitProcess ? Path.Combine(GetInstallPath(), "tessdata_x64") : Path.Combine(GetInstallPath(), "tessdata_x86");
                if (Directory.Exists(sourceBasePath))
                {
                    // copy all files in the given destination path, which not exists there
                    OCRLanguageHelper.CopyDirectory(sourceBasePath, destinationBasePath, true);
                }

                // Make tessdata_best\configs path
                Directory.CreateDirectory(Path.Combine(destinationBasePath, "tessdata_best\\configs"));

                // Copy the models before IronTesseract loads them
                var pathToModels = Path.Combine(GetInstallPath(), "tessdata_best");
                // The models land in ocr_data\tessdata_best, which is the source
                // EnsureBaseLanguageProvisioned later copies eng.best.traineddata from.
                if (Directory.Exists(pathToModels))
                {
                    OCRLanguageHelper.CopyDirectory(pathToModels, Path.Combine(destinationBasePath, "tessdata_best"), true);
                }

                // Unlike the two copies above, this one has no Directory.Exists guard. If the
                // install tessdata folder is missing, CopyDirectory throws and the outer catch
                // logs it. Provisioning, InstallationPath, the license and the warm-up read are
                // then all skipped.
                sourceBasePath = Path.Combine(GetInstallPath(), "tessdata");
                destinationBasePath = OCRLanguageHelper.GetOcrDataPath();
                OCRLanguageHelper.CopyDirectory(sourceBasePath, destinationBasePath, recursive: true);

                // Provision the base English model once if it is absent.
                OCRLanguageHelper.EnsureBaseLanguageProvisioned(destinationBasePath);

                // This is set only after the files above are in place, so IronOcr resolves its
                // data from the populated ocr_data folder.
                IronOcr.Installation.InstallationPath = OCRLanguageHelper.GetOcrDataPath();
                // The license key is decoded at run time from a hex byte string by the
                // Cryptography helpers. It is assigned before the first IronTesseract is created.
                IronOcr.License.LicenseKey = Cryptography.DecryptFromByteArray(Cryptography.GetBytesFromHexString("<ENCRYPTED_LICENSE_KEY_HEX>"), "<LICENSE_KEY_PASSWORD>");
                // This is a warm-up read: one OCR pass over confidence.png from the install
                // tessdata folder with the English best model. The text is discarded, and any
                // failure is swallowed, so a missing image or model never fails static
                // initialization.
                try
                {
                    // Set any language to judge the text
                    var ocrTextLanguage = GetPathByOcrLanguage(OcrLanguage.EnglishBest);
                    var ocr = new IronTesseract();
                    ocr.UseCustomTesseractLanguageFile(ocrTextLanguage);

                    using (var input = new OcrInput())
                    {
                        input.LoadImage(Path.Combine(GetInstallPath(), "tessdata\\confidence.png"));
                        // Deskew is given a limit of 45 degrees of rotation before the read.
                        input.Deskew(45);
                        var _ = ocr.Read(input).Text;
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                // The error is logged with an empty context string and not rethrown. A failed
                // setup therefore shows only in the error log and in later checks such as
                // GetOcrDataIsComplete.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
        }

        /// <summary>
        /// Retrieves all languages which are correctly installed in the OCR data folder
        /// </summary>
        public static List<(OcrLanguage Language, string DisplayName)> GetAvailableOcrLanguages()
        {
            // This scans the top-level *.traineddata names in ocr_data and matches them against
            // the table's code names. It throws with a localized message if the folder cannot be
            // read.
            return GetInstalledOcrLanguages(GetAvailableOCRLanguageFileNames().ToArray());
        }

        /// <summary>
        /// Returns the path to the ocr_data folder, that is written in appdata
        /// </summary>
        public static string GetOcrDataPath()
        {
            // This only composes a path and creates nothing; the static constructor and
            // CopyDirectory create the folder.
            return Path.Combine(AppData.GetAppDataDirectory(), "ocr_data");
        }

        /// <summary>
        /// True if <see cref="cEnglishBaseRelativePath"/> exists in <see cref="GetOcrDataPath"/>.
        /// </summary>
        public static bool GetOcrDataIsComplete()
        {
            return GetOcrDataIsComplete(GetOcrDataPath());
        }

        /// <summary>
        /// True if <see cref="cEnglishBaseRelativePath"/> exists under the given ocr_data root.
        /// </summary>
        public static bool GetOcrDataIsComplete(string ocrDataPath)
        {
            try
            {
                // Only one file is tested, so other languages or tessdata files may still be
                // missing. Any exception from building the path or checking the file yields false.
                return File.Exists(Path.Combine(ocrDataPath, cEnglishBaseRelativePath));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Provisions the base English model used as the OCR fallback; returns false if it is still missing.
        /// </summary>
        public static bool EnsureBaseLanguageProvisioned()
        {
            // The failure reason is discarded; callers that need it use the out overload.
            return EnsureBaseLanguageProvisioned(GetOcrDataPath(), out _);
        }

        /// <summary>
        /// Provisions the English fallback model; returns false if files are still missing.
        /// </summary>
        public static bool EnsureBaseLanguageProvisioned(out string failureReason)
        {
            return EnsureBaseLanguageProvisioned(GetOcrDataPath(), out failureReason);
        }

        /// <summary>
        /// Provisions the English fallback model under a specific ocr_data root (startup / repair).
        /// </summary>
        public static bool EnsureBaseLanguageProvisioned(string ocrDataPath)
        {
            // This overload is used by the static constructor and the repair flow, and both ignore
            // the returned bool.
            return EnsureBaseLanguageProvisioned(ocrDataPath, out _);
        }

        /// <summary>
        /// Provisions the English fallback model under a specific ocr_data root (startup / repair).
        /// </summary>
        public static bool EnsureBaseLanguageProvisioned(string ocrDataPath, out string failureReason)
        {
            // failureReason stays empty on every true result and holds a German user-facing
            // message on every false result.
            failureReason = string.Empty;
            var destFile = Path.Combine(ocrDataPath, cEnglishBaseRelativePath);
            try
            {
                // This is the fast path: an existing file is accepted as is, with no size or
                // content check.
                if (File.Exists(destFile))
                {
                    return true;
                }

                // The source is ocr_data\tessdata_best, which is filled from the installation's
                // tessdata_best by the static constructor or the repair flow. This method never
                // reads the install folder directly, so if that copy has not happened it returns
                // false.
                var sourceFile = Path.Combine(ocrDataPath, "tessdata_best\\eng.best.traineddata");
                if (!File.Exists(sourceFile))
                {
                    failureReason = $"Die Source-Datei '{destFile}' konnte nicht gefunden werden! Bitte prüfen Sie den Source-Pfad '{sourceFile}'. Versuchen Sie gggfs eine Reparatur des Programms.";
                    return false;
                }

                // This creates ocr_data\tessdata\tessdata_best if needed. With overwrite false,
                // File.Copy throws IOException if the file appears after the check at the top;
                // that lands in the catch below, which returns false with a message.
                Directory.CreateDirectory(Path.GetDirectoryName(destFile)!);
                File.Copy(sourceFile, destFile, overwrite: false);

                try
                {
                    // tesseract_models.json from the ocr_data root is placed next to the model
                    // only when the source exists and the target is absent. A failure here does
                    // not change the result.
                    var jsonSource = Path.Combine(ocrDataPath, "tesseract_models.json");
                    var jsonDest = Path.Combine(Path.GetDirectoryName(destFile)!, "tesseract_models.json");
                    if (File.Exists(jsonSource) && !File.Exists(jsonDest))
                    {
                        File.Copy(jsonSource, jsonDest, overwrite: false);
                    }
                }
                catch
                {
                    // Best-effort
                }

                // The file is re-checked rather than trusting the copy. Only this successful
                // re-provisioning is written to the health log.
                if (File.Exists(destFile))
                {
                    HealthLogger.Info("OCR English fallback model was missing - re-provisioned from the installation folder.");
                    return true;
                }

                failureReason = $"Die Datei '{destFile}' existiert danach nicht mehr! Versuchen Sie gggfs eine Reparatur des Programms.";
                return false;
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred when there is one, so wrapped errors
                // report their cause.
                failureReason = $"Die Datei '{destFile}' konnte nicht erstellt werden! ExceptionMessage: {(ex.InnerException ?? ex).Message}! Versuchen Sie gggfs eine Reparatur des Programms.";
                return false;
            }
        }

        /// <summary>
        /// Vendored files under tessdata\ and tessdata_best\ that are missing or size-mismatched vs the installation folder.
        /// </summary>
        public static List<string> GetMissingOcrDataFiles()
        {
            // ocr_data is compared against the install tessdata folder, and ocr_data\tessdata_best
            // against the install tessdata_best folder. The bitness-specific folder is not
            // checked.
            return GetMissingOcrDataFiles(
                GetOcrDataPath(),
                Path.Combine(GetInstallPath(), "tessdata"),
                Path.Combine(GetInstallPath(), "tessdata_best"));
        }

        /// <summary>
        /// Verifies vendored OCR data under <paramref name="ocrDataPath"/> against install sources.
        /// </summary>
        public static List<string> GetMissingOcrDataFiles(string ocrDataPath, string ocrDataSource, string modelsSource)
        {
            // Results from both roots share one list of paths, each relative to its own root, so
            // the same relative name can appear twice. An empty list means nothing was found
            // missing, which is also the result when neither source exists.
            var missing = new List<string>();
            CollectMissingVendoredFiles(ocrDataSource, ocrDataPath, missing);
            CollectMissingVendoredFiles(modelsSource, Path.Combine(ocrDataPath, "tessdata_best"), missing);
            return missing;
        }

        /// <summary>
        /// This walks every file under sourceRoot recursively. It adds a file's path relative to
        /// sourceRoot when the matching file under destinationRoot is absent or has a different
        /// length. Only size is compared, not time stamp or content, so a corrupt file of the same
        /// size is not reported. Example: a 1,000-byte deu.traineddata in the source with a
        /// 900-byte copy in the destination adds "deu.traineddata".
        /// </summary>
        private static void CollectMissingVendoredFiles(string sourceRoot, string destinationRoot, List<string> missing)
        {
            try
            {
                // A missing source root adds nothing. An enumeration error part way through leaves
                // whatever was collected so far in the list.
                if (!Directory.Exists(sourceRoot))
                {
                    return;
                }

                foreach (var srcFile in Directory.EnumerateFiles(sourceRoot, "*", SearchOption.AllDirectories))
                {
                    var relativePath = Path.GetRelativePath(sourceRoot, srcFile);
                    var destFile = Path.Combine(destinationRoot, relativePath);
                    try
                    {
                        var full = new FileInfo(destFile);
                        // An error while reading one file counts that file as missing rather than
                        // stopping the scan.
                        if (!full.Exists || full.Length != new FileInfo(srcFile).Length)
                        {
                            missing.Add(relativePath);
                        }
                    }
                    catch
                    {
                        missing.Add(relativePath);
                    }
                }
            }
            catch
            {
                // Diagnosis only - never block startup OCR init.
            }
        }

        /// <summary>
        /// These are the outcomes of VerifyAndRepairOcrDataCore. AlreadyComplete means nothing was
        /// touched, and Repaired means the copies ran and the English model is present afterwards.
        /// Failed always comes with a reason in the details out value.
        /// </summary>
        public enum OcrDataRepairResults
        {
            AlreadyComplete,
            Repaired,
            Failed,
        }

        /// <summary>
        /// Re-copies vendored OCR packs from the installation folder without downloading anything.
        /// </summary>
        public static OcrDataRepairResults VerifyAndRepairOcrData(bool force, out string details)
        {
            // This uses the same install folders as the static constructor, except the
            // tessdata_x64/x86 folder.
            return VerifyAndRepairOcrDataCore(
                GetOcrDataPath(),
                Path.Combine(GetInstallPath(), "tessdata"),
                Path.Combine(GetInstallPath(), "tessdata_best"),
                force,
                out details);
        }

        /// <summary>
        /// Re-copies vendored OCR packs from the given sources into <paramref name="ocrDataPath"/>.
        /// </summary>
        public static OcrDataRepairResults VerifyAndRepairOcrDataCore(
            string ocrDataPath,
            string ocrDataSource,
            string modelsSource,
            bool force,
            out string details)
        {
            // details stays empty for AlreadyComplete and Repaired and is set on each Failed path.
            details = string.Empty;

            try
            {
                // englishPresent is captured before copying so the log line at the end can tell a
                // real restore from a forced refresh. Example: with the model present and force
                // false, AlreadyComplete is returned without any disk writes. With the model
                // present and force true, everything is re-copied and Repaired is returned without
                // the info log.
                var englishPresent = GetOcrDataIsComplete(ocrDataPath);
                if (englishPresent && !force)
                {
                    return OcrDataRepairResults.AlreadyComplete;
                }

                // Only the tessdata source is required. A missing model source is tolerated below,
                // and the base model can still be restored if ocr_data\tessdata_best already holds
                // it.
                if (!Directory.Exists(ocrDataSource))
                {
                    details = $"Installation data folder not found: {ocrDataSource}";
                    HealthLogger.Warn($"OCR data repair skipped - {details}");
                    return OcrDataRepairResults.Failed;
                }

                // forceOverwrite: repair must replace corrupt or truncated vendored files (size+mtime skip is not enough).
                CopyDirectory(ocrDataSource, ocrDataPath, true, forceOverwrite: force);

                if (Directory.Exists(modelsSource))
                {
                    CopyDirectory(modelsSource, Path.Combine(ocrDataPath, "tessdata_best"), true, forceOverwrite: force);
                }

                // This restores the configs folder the static constructor creates, in case the
                // copies did not create it.
                Directory.CreateDirectory(Path.Combine(ocrDataPath, "tessdata_best\\configs"));

                // Its own result is ignored; the GetOcrDataIsComplete check right after decides
                // between Repaired and Failed.
                EnsureBaseLanguageProvisioned(ocrDataPath);

                if (!GetOcrDataIsComplete(ocrDataPath))
                {
                    details = "Base English model is still missing after repair";
                    HealthLogger.Warn($"OCR data repair did not restore the base model - {details}");
                    return OcrDataRepairResults.Failed;
                }

                if (!englishPresent)
                {
                    HealthLogger.Info("OCR data repair restored missing vendored files");
                }

                return OcrDataRepairResults.Repaired;
            }
            catch (Exception ex)
            {
                // Exceptions escaping CopyDirectory land here, such as access errors; IOException
                // on a single file is already swallowed there. They are logged to both ErrorLog
                // and HealthLogger.
                details = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                HealthLogger.Warn($"OCR data repair failed: {details}");
                return OcrDataRepairResults.Failed;
            }
        }

        /// <summary>
        /// Returns the path by a given <see cref="OcrLanguage"/>
        /// </summary>
        public static string GetPathByOcrLanguage(OcrLanguage ocrLanguage)
        {
            // EnglishBest is special-cased to the fallback model path and never looked up in the
            // table.
            if (ocrLanguage == OcrLanguage.EnglishBest)
            {
                return Path.Combine(GetOcrDataPath(), cEnglishBaseRelativePath);
            }

            // DanishFrakturFast has no table entry of its own and uses the best model, the same
            // mapping as NormalizeLanguage.
            if (ocrLanguage == OcrLanguage.DanishFrakturFast)
            {
                ocrLanguage = OcrLanguage.DanishFrakturBest;
            }

            var (_, CodeName, RelativePath) = GetSupportedTesseractOCRLanguages().First(x => x.Language == ocrLanguage);
            return Path.Combine(GetOcrDataPath(), CodeName, RelativePath);
        }

        /// <summary>
        /// Returns the pack name and the relative path of the trained data of a given <see cref="OcrLanguage"/>.
        /// </summary>
        public static bool TryGetLanguagePack(OcrLanguage ocrLanguage, out string packLanguage, out string relativePath)
        {
            // Both out values are null on every false result. False is returned for EnglishBest,
            // which maps to the local fallback model rather than a pack, and for languages missing
            // from the table. Example: JapaneseVerticalBest gives jpn and
            // jpn_vert.best.traineddata.
            packLanguage = null;
            relativePath = null;

            ocrLanguage = NormalizeLanguage(ocrLanguage);
            if (ocrLanguage == OcrLanguage.EnglishBest)
            {
                return false;
            }

            foreach (var entry in GetSupportedTesseractOCRLanguages())
            {
                if (entry.Language == ocrLanguage)
                {
                    packLanguage = entry.CodeName;
                    relativePath = entry.Path;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps <see cref="OcrLanguage.DanishFrakturFast"/> onto <see cref="OcrLanguage.DanishFrakturBest"/>.
        /// </summary>
        public static OcrLanguage NormalizeLanguage(OcrLanguage ocrLanguage)
        {
            // Every other value passes through unchanged.
            return ocrLanguage == OcrLanguage.DanishFrakturFast ? OcrLanguage.DanishFrakturBest : ocrLanguage;
        }

        /// <summary>
        /// EnglishBest is shown as Quick, the same label GetInstalledOcrLanguages uses; every other
        /// value goes through the name formatting.
        /// </summary>
        public static string GetLanguageDisplayName(OcrLanguage ocrLanguage)
        {
            ocrLanguage = NormalizeLanguage(ocrLanguage);
            return ocrLanguage == OcrLanguage.EnglishBest
                ? "Quick"
                : GetLanguageDisplayNameFormatting(ocrLanguage);
        }

        /// <summary>
        /// Copy all files and the subdirectories of a source path to a destination path
        /// </summary>
        /// <param name="forceOverwrite">Always copy (used for OCR repair). Size+mtime skip misses corrupt or truncated files.</param>
        public static void CopyDirectory(string sourceDir, string destinationDir, bool recursive, bool forceOverwrite = false)
        {
            // Get information about the source directory
            var dir = new DirectoryInfo(sourceDir);

            // Check if the source directory exists
            if (!dir.Exists)
            {
                // This throws before anything is created, so a missing source leaves the
                // destination untouched. The repair flow and two of the static constructor's
                // copies check Directory.Exists first, so they never reach this throw.
                throw new DirectoryNotFoundException(
                    "Source directory not found: " + dir.FullName);
            }

            // Cache directories before we start copying
            DirectoryInfo[] dirs = dir.GetDirectories();

            // Create the destination directory
            Directory.CreateDirectory(destinationDir);
            FileInfo destinationFile;

            // Get the files in the source directory and copy to the destination directory
            foreach (FileInfo file in dir.GetFiles())
            {
                // Files keep their source names.
                var destinationTempFilePath = Path.Combine(destinationDir, file.Name);
                try
                {
                    if (!forceOverwrite)
                    {
                        destinationFile = new FileInfo(destinationTempFilePath);
                        // Without forceOverwrite, a file is skipped only when both length and UTC
                        // write time match. A difference in either triggers a copy; for example, a
                        // same-size file with a different time stamp is replaced.
                        if (destinationFile.Exists && destinationFile.Length == file.Length && destinationFile.LastWriteTimeUtc == file.LastWriteTimeUtc)
                        {
                            // file is 1:1 existing
                            continue;
                        }
                    }

                    // Existing files are replaced. Only IOException is caught, so a locked file is
                    // skipped and tried again on the next run. Other errors, such as access
                    // denied, propagate to the caller and stop the copy.
                    file.CopyTo(destinationTempFilePath, true);
                }
                catch (IOException)
                {
                    // If the file is already used, we must not copy the file (models can be used by parralel running processes)
                    continue;
                }
            }

            if (recursive)
            {
                // Copy subdirectories and their contents to new location
                foreach (DirectoryInfo subDir in dirs)
                {
                    string tempPath = Path.Combine(destinationDir, subDir.Name);
                    // forceOverwrite is passed down so every nested level follows the same skip
                    // rule.
                    CopyDirectory(subDir.FullName, tempPath, true, forceOverwrite);
                }
            }
        }

        /// <summary>
        /// EnglishBest labelled Quick is always included, whatever files exist. A table entry is
        /// kept when its code name equals a found file name, so one eng.traineddata lists both
        /// EnglishFast and English. Sorting uses the tuple's text, which starts with the enum name,
        /// so the order is alphabetical by enum name rather than by display name.
        /// </summary>
        private static List<(OcrLanguage Language, string DisplayName)> GetInstalledOcrLanguages(string[] ocrDataFileNames)
        {
            return GetSupportedTesseractOCRLanguages()
                .Where(x => ocrDataFileNames.Contains(x.CodeName))
                .Select(x => (x.Language, GetLanguageDisplayNameFormatting(x.Language)))
                .Prepend((OcrLanguage.EnglishBest, "Quick"))
                .OrderBy(x => x.ToString())
                .ToList();
        }

        /// <summary>
        /// Only files directly in ocr_data are seen, not those in subfolders. Each name loses its
        /// .traineddata part, so deu.traineddata gives deu, and Quick is added so the list is never
        /// empty. On error, a new Exception is thrown with the localized text plus the original
        /// message; the original is not attached as inner exception.
        /// </summary>
        private static List<string> GetAvailableOCRLanguageFileNames()
        {
            try
            {
                return Directory
                    .GetFiles(GetOcrDataPath(), "*.traineddata")
                    .Select(x => Path.GetFileName(x).Replace(".traineddata", string.Empty))
                    .Prepend("Quick")
                    .OrderBy(x => x)
                    .ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(SharedGlobalStrings.FehlerBeimLesenDerExistierendenSprachdateienAusDemInstallationsverzeichnis + Environment.NewLine + (ex.InnerException ?? ex).Message);
            }
        }

        /// <summary>
        /// Detect installations, where only the Malay data is installed but no other data.
        /// </summary>
        public static bool GetIsOnlyMalayPackInstalled()
        {
            try
            {
                var ocrDataSource = GetOcrDataPath();
                // Each language counts as present in either layout:
                // tessdata_legacy\<code>.traineddata or <code>\<code>.traineddata. The result is
                // true only when Malay is found and English is found in neither layout. Any
                // exception gives false.
                var malayTrainedDataPath = File.Exists(Path.Combine(ocrDataSource, @"tessdata_legacy\msa.traineddata")) || File.Exists(Path.Combine(ocrDataSource, "msa", "msa.traineddata"));
                var englishTrainedDataPath = File.Exists(Path.Combine(ocrDataSource, @"tessdata_legacy\eng.traineddata")) || File.Exists(Path.Combine(ocrDataSource, "eng", "eng.traineddata"));

                return malayTrainedDataPath && !englishTrainedDataPath;
            }
            catch
            {
                // We ignore the result if any error occurs...
                return false;
            }
        }

        public static string GetInstallPath()
        {
            // This is the directory of the assembly that contains this class. Every install-side
            // path in the class is built from it.
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// The enum name is split before each capital, Slow is dropped and Deprecated becomes
        /// (deprecated). The text is then lowercased, the split MICR is rejoined and the first
        /// letter is capitalized. Examples: GermanFraktur gives German fraktur, and
        /// ArabicAlphabetBest gives Arabic alphabet best. MICR becomes M I C R, then micr, then
        /// Micr.
        /// </summary>
        private static string GetLanguageDisplayNameFormatting(OcrLanguage ocrLanguage)
        {
            var result = ocrLanguage.ToString();
            result = string.Concat(result.Select(x => char.IsUpper(x) ? " " + x : x.ToString())).Trim();
            result = result.Replace("Slow", string.Empty).Replace("Deprecated", "(deprecated)").ToLower().Replace("m i c r", "micr").Trim();

            return result.First().ToString().ToUpper() + result.Substring(1);
        }

        /// <summary>
        /// A new list is built on every call. Each entry holds the enum value, the code name and
        /// the trained-data file name. The code name is the subfolder used by GetPathByOcrLanguage
        /// and the name GetInstalledOcrLanguages matches against top-level files. Lookups take the
        /// first match, and several code names are shared by more than one entry, such as eng, jpn,
        /// ara and chi_tra. EnglishBest and DanishFrakturFast have no entry and are handled by the
        /// callers.
        /// </summary>
        private static List<(OcrLanguage Language, string CodeName, string Path)> GetSupportedTesseractOCRLanguages()
        {
            return new List<(OcrLanguage, string, string)>
            {
                (OcrLanguage.ArabicAlphabetBest, "ara", "Arabic.best.traineddata")
                , (OcrLanguage.ArmenianBest, "hye", "hye.best.traineddata")
                , (OcrLanguage.BengaliAlphabetBest, "ben", "Bengali.best.traineddata")
                , (OcrLanguage.CanadianAboriginalAlphabetBest, "cans", "Canadian_Aboriginal.best.traineddata")
                , (OcrLanguage.CherokeeAlphabetBest, "chr", "Cherokee.best.traineddata")
                , (OcrLanguage.CzechBest, "ces", "ces.best.traineddata")
                , (OcrLanguage.DevanagariAlphabetBest, "deva", "Devanagari.best.traineddata")
                , (OcrLanguage.EthiopicAlphabetBest, "ethi", "Ethiopic.best.traineddata")
                , (OcrLanguage.FrenchMiddleBest, "frm", "frm.best.traineddata")
                , (OcrLanguage.GeorgianOldBest, "kat", "kat_old.best.traineddata")
                , (OcrLanguage.DzongkhaBest, "dzo", "dzo.best.traineddata")
                , (OcrLanguage.GujaratiAlphabetBest, "guj", "Gujarati.best.traineddata")
                , (OcrLanguage.GurmukhiAlphabetBest, "guru", "Gurmukhi.best.traineddata")
                , (OcrLanguage.HebrewAlphabetBest, "heb", "Hebrew.best.traineddata")
                , (OcrLanguage.KannadaAlphabetBest, "kan", "Kannada.best.traineddata")
                , (OcrLanguage.KoreanAlphabetBest, "kor", "Korean.best.traineddata")
                , (OcrLanguage.LatinAlphabetBest, "lat", "Latin.best.traineddata")
                , (OcrLanguage.LithuanianBest, "lit", "lit.best.traineddata")
                , (OcrLanguage.EnglishFast, "eng", "eng.fast.traineddata")
                , (OcrLanguage.OriyaAlphabetBest, "ori", "Oriya.best.traineddata")
                , (OcrLanguage.PunjabiBest, "pan", "pan.best.traineddata")
                , (OcrLanguage.SinhalaAlphabetBest, "sin", "Sinhala.best.traineddata")
                , (OcrLanguage.TamilAlphabetBest, "tam", "Tamil.best.traineddata")
                , (OcrLanguage.TeluguAlphabetBest, "tel", "Telugu.best.traineddata")
                , (OcrLanguage.ThaiAlphabetBest, "tha", "Thai.best.traineddata")
                , (OcrLanguage.UkrainianBest, "ukr", "ukr.best.traineddata")
                , (OcrLanguage.TurkishBest, "tur", "tur.best.traineddata")
                , (OcrLanguage.TibetanAlphabetBest, "bod", "Tibetan.best.traineddata")
                , (OcrLanguage.VietnameseAlphabetBest, "vie", "Vietnamese.best.traineddata")
                , (OcrLanguage.JapaneseBest, "jpn", "jpn.best.traineddata")
                , (OcrLanguage.JapaneseAlphabetBest, "jpn", "Japanese.best.traineddata")
                , (OcrLanguage.HanSimplifiedAlphabetBest, "chi_sim", "HanS.best.traineddata")
                , (OcrLanguage.HanSimplifiedVerticalAlphabetBest, "chi_sim", "HanS_vert.best.traineddata")
                , (OcrLanguage.HanTraditionalAlphabetBest, "chi_tra", "HanT.best.traineddata")
                , (OcrLanguage.HanTraditionalVerticalAlphabetBest, "chi_tra", "HanT_vert.best.traineddata")
                , (OcrLanguage.HangulAlphabetBest, "chi_tra", "Hangul.best.traineddata")
                , (OcrLanguage.HangulVerticalAlphabetBest, "chi_tra", "Hangul_vert.best.traineddata")
                , (OcrLanguage.Financial, "financial", "financial.traineddata")
                , (OcrLanguage.MICR, "micr", "micr.traineddata")
                , (OcrLanguage.Afrikaans, "afr", "afr.traineddata")
                , (OcrLanguage.Swahili, "swa", "swa.traineddata")
                , (OcrLanguage.Amharic, "amh", "amh.traineddata")
                , (OcrLanguage.GreekAlphabet, "grek", "Greek.traineddata")
                , (OcrLanguage.Arabic, "ara", "ara.traineddata")
                , (OcrLanguage.Armenian, "hye", "hye.traineddata")
                , (OcrLanguage.ArmenianAlphabet, "armn", "Armenian.traineddata")
                , (OcrLanguage.Faroese, "fao", "fao.traineddata")
                , (OcrLanguage.Belarusian, "bel", "bel.traineddata")
                , (OcrLanguage.Bengali, "ben", "ben.traineddata")
                , (OcrLanguage.Bosnian, "bos", "bos.traineddata")
                , (OcrLanguage.Breton, "bre", "bre.traineddata")
                , (OcrLanguage.Bulgarian, "bul", "bul.traineddata")
                , (OcrLanguage.Catalan, "cat", "cat.traineddata")
                , (OcrLanguage.Cebuano, "ceb", "ceb.traineddata")
                , (OcrLanguage.CherokeeAlphabet, "chr", "Cherokee.traineddata")
                , (OcrLanguage.Croatian, "hrv", "hrv.traineddata")
                , (OcrLanguage.Hungarian, "hun", "hun.traineddata")
                , (OcrLanguage.Corsican, "cos", "cos.traineddata")
                , (OcrLanguage.Danish, "dan", "dan.traineddata")
                , (OcrLanguage.Dhivehi, "div", "div.traineddata")
                , (OcrLanguage.Persian, "fas", "fas.traineddata")
                , (OcrLanguage.Dutch, "nld", "nld.traineddata")
                , (OcrLanguage.Esperanto, "epo", "epo.traineddata")
                , (OcrLanguage.Estonian, "est", "est.traineddata")
                , (OcrLanguage.Filipino, "fil", "fil.traineddata")
                , (OcrLanguage.FrakturAlphabet, "frak", "Fraktur.traineddata")
                , (OcrLanguage.Frankish, "frk", "frk.traineddata")
                , (OcrLanguage.Galician, "glg", "glg.traineddata")
                , (OcrLanguage.French, "fra", "fra.traineddata")
                , (OcrLanguage.Greek, "ell", "ell.traineddata")
                , (OcrLanguage.DanishFrakturBest, "dan_frak", "dan_frak.best.traineddata")
                , (OcrLanguage.Dzongkha, "dzo", "dzo.traineddata")
                , (OcrLanguage.Gujarati, "guj", "guj.traineddata")
                , (OcrLanguage.Haitian, "hat", "hat.traineddata")
                , (OcrLanguage.Hebrew, "heb", "heb.traineddata")
                , (OcrLanguage.Hindi, "hin", "hin.traineddata")
                , (OcrLanguage.Icelandic, "isl", "isl.traineddata")
                , (OcrLanguage.Irish, "gle", "gle.traineddata")
                , (OcrLanguage.Inuktitut, "iku", "iku.traineddata")
                , (OcrLanguage.Indonesian, "ind", "ind.traineddata")
                , (OcrLanguage.GermanFraktur, "deu_frak", "deu_frak.traineddata")
                , (OcrLanguage.Javanese, "jav", "jav.traineddata")
                , (OcrLanguage.Kannada, "kan", "kan.traineddata")
                , (OcrLanguage.Kazakh, "kaz", "kaz.traineddata")
                , (OcrLanguage.Korean, "kor", "kor.traineddata")
                , (OcrLanguage.Kurdish, "kmr", "kmr.traineddata")
                , (OcrLanguage.Latin, "lat", "lat.traineddata")
                , (OcrLanguage.Latvian, "lav", "lav.traineddata")
                , (OcrLanguage.Luxembourgish, "ltz", "ltz.traineddata")
                , (OcrLanguage.Macedonian, "mkd", "mkd.traineddata")
                , (OcrLanguage.Occitan, "oci", "oci.traineddata")
                , (OcrLanguage.Marathi, "mar", "mar.traineddata")
                , (OcrLanguage.Malay, "msa", "msa.traineddata")
                , (OcrLanguage.English, "eng", "eng.traineddata")
                , (OcrLanguage.Mongolian, "mon", "mon.traineddata")
                , (OcrLanguage.Norwegian, "nor", "nor.traineddata")
                , (OcrLanguage.Maltese, "mlt", "mlt.traineddata")
                , (OcrLanguage.EnglishMiddle, "enm", "enm.traineddata")
                , (OcrLanguage.Georgian, "kat", "kat.traineddata")
                , (OcrLanguage.Nepali, "nep", "nep.traineddata")
                , (OcrLanguage.Oriya, "ori", "ori.traineddata")
                , (OcrLanguage.Pashto, "pus", "pus.traineddata")
                , (OcrLanguage.Kyrgyz, "kir", "kir.traineddata")
                , (OcrLanguage.Polish, "pol", "pol.traineddata")
                , (OcrLanguage.Portuguese, "por", "por.traineddata")
                , (OcrLanguage.Punjabi, "pan", "pan.traineddata")
                , (OcrLanguage.Quechua, "que", "que.traineddata")
                , (OcrLanguage.Sanskrit, "san", "san.traineddata")
                , (OcrLanguage.Finnish, "fin", "fin.traineddata")
                , (OcrLanguage.Romanian, "ron", "ron.traineddata")
                , (OcrLanguage.Russian, "rus", "rus.traineddata")
                , (OcrLanguage.ScottishGaelic, "gla", "gla.traineddata")
                , (OcrLanguage.Serbian, "srp", "srp.traineddata")
                , (OcrLanguage.SerbianLatin, "srp_latn", "srp_latn.traineddata")
                , (OcrLanguage.Sindhi, "snd", "snd.traineddata")
                , (OcrLanguage.German, "deu", "deu.traineddata")
                , (OcrLanguage.Sundanese, "sun", "sun.traineddata")
                , (OcrLanguage.Sinhala, "sin", "sin.traineddata")
                , (OcrLanguage.Slovak, "slk", "slk.traineddata")
                , (OcrLanguage.Slovene, "slv", "slv.traineddata")
                , (OcrLanguage.Swedish, "swe", "swe.traineddata")
                , (OcrLanguage.Tajik, "tgk", "tgk.traineddata")
                , (OcrLanguage.Tatar, "tat", "tat.traineddata")
                , (OcrLanguage.Tamil, "tam", "tam.traineddata")
                , (OcrLanguage.Tigrinya, "tir", "tir.traineddata")
                , (OcrLanguage.Telugu, "tel", "tel.traineddata")
                , (OcrLanguage.ThaanaAlphabet, "thaa", "Thaana.traineddata")
                , (OcrLanguage.Thai, "tha", "tha.traineddata")
                , (OcrLanguage.Turkish, "tur", "tur.traineddata")
                , (OcrLanguage.Tibetan, "bod", "bod.traineddata")
                , (OcrLanguage.Uyghur, "uig", "uig.traineddata")
                , (OcrLanguage.Yoruba, "yor", "yor.traineddata")
                , (OcrLanguage.WesternFrisian, "fry", "fry.traineddata")
                , (OcrLanguage.Basque, "eus", "eus.traineddata")
                , (OcrLanguage.Albanian, "sqi", "sqi.traineddata")
                , (OcrLanguage.Assamese, "asm", "asm.traineddata")
                , (OcrLanguage.Vietnamese, "vie", "vie.traineddata")
                , (OcrLanguage.CyrillicAlphabet, "cyrl", "Cyrillic.traineddata")
                , (OcrLanguage.GeorgianAlphabet, "geor", "Georgian.traineddata")
                , (OcrLanguage.Welsh, "cym", "cym.traineddata")
                , (OcrLanguage.Yiddish, "yid", "yid.traineddata")
                , (OcrLanguage.UzbekBest, "uzb", "uzb.best.traineddata")
                , (OcrLanguage.UzbekCyrillicBest, "uzb", "uzb_cyrl.best.traineddata")
                , (OcrLanguage.SpanishBest, "spa", "spa.best.traineddata")
                , (OcrLanguage.SpanishOldBest, "spa", "spa_old.best.traineddata")
                , (OcrLanguage.SyriacBest, "syr", "syr.best.traineddata")
                , (OcrLanguage.SyriacAlphabetBest, "syr", "Syriac.best.traineddata")
                , (OcrLanguage.LaoBest, "lao", "lao.best.traineddata")
                , (OcrLanguage.LaoAlphabetBest, "lao", "Lao.best.traineddata")
                , (OcrLanguage.JapaneseVerticalBest, "jpn", "jpn_vert.best.traineddata")
                , (OcrLanguage.JapaneseVerticalAlphabetBest, "jpn", "Japanese_vert.best.traineddata")
                , (OcrLanguage.ItalianBest, "ita", "ita.best.traineddata")
                , (OcrLanguage.ItalianOldBest, "ita", "ita_old.best.traineddata")
                , (OcrLanguage.KhmerBest, "khm", "khm.best.traineddata")
                , (OcrLanguage.KhmerAlphabetBest, "khm", "Khmer.best.traineddata")
                , (OcrLanguage.ChineseSimplifiedBest, "chi", "chi_sim.best.traineddata")
                , (OcrLanguage.ChineseSimplifiedVerticalBest, "chi", "chi_sim_vert.best.traineddata")
                , (OcrLanguage.ChineseTraditionalBest, "chi", "chi_tra.best.traineddata")
                , (OcrLanguage.ChineseTraditionalVerticalBest, "chi", "chi_tra_vert.best.traineddata")
                , (OcrLanguage.AzerbaijaniBest, "aze", "aze.best.traineddata")
                , (OcrLanguage.AzerbaijaniCyrillicBest, "aze", "aze_cyrl.best.traineddata")
                , (OcrLanguage.Tonga, "ton", "ton.traineddata")
            };
        }
    }
}
