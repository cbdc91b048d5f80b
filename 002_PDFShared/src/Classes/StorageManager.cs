/*
 * Builds target paths for saving a processed PDF, attachment or extract from a folder pattern and
 * a file name pattern held in FolderPath and Filename. Both patterns go through one placeholder
 * resolution chain fed by a StorageManagerConfig, then invalid characters are stripped and, for
 * file names, the target extension is appended. GetStorageManagers expands a folder pattern that
 * holds regex loop markers into one copy per distinct match. GetTestPath previews the first of
 * those copies with forward slashes, while GetStoragePathCombined returns a real path passed
 * through the drive mapping resolver. The static helpers derive numbered or date/time stamped
 * alternatives for names that already exist.
 */
using Newtonsoft.Json;
using Helpers = PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    public class StorageManager
    {
        /// <summary>
        /// Choices for handling a target that already exists. The first five values are numbered 0
        /// to 4 explicitly; Merge and MergeBehind follow implicitly as 5 and 6.
        /// </summary>
        public enum FileExistsOption : int
        {
            Overwrite = 0,
            AddNumbering = 1,
            Cancel = 2,
            AddDateProcessed = 3,
            AddTimeProcessed = 4,

            // The main program's editors and menus list these names.
            Merge,
            MergeBehind
        }
        /// <summary>
        /// Numbering attempt count at or above which GetFilenameWithNumber logs a warning about
        /// many identical target names.
        /// </summary>
        public const int cSameNameWarningThreshold = 5;

        public StorageManager() { }

        public FileExistsOption ExistsOption
        {
            get => mExistsOption;
            set => mExistsOption = value;
        }

        /// <summary>
        /// New instances default to numbering rather than overwriting an existing target.
        /// </summary>
        private FileExistsOption mExistsOption = FileExistsOption.AddNumbering;

        public string FolderPath
        {
            // Both getter and setter map null to empty and trim, so callers never see null or
            // surrounding blanks.
            get => (mFolderPath ?? string.Empty).Trim();
            set => mFolderPath = (value ?? string.Empty).Trim();
        }
        private string mFolderPath;

        public string Filename
        {
            // Same null-to-empty and trimming rule as FolderPath.
            get => (mFilename ?? string.Empty).Trim();
            set => mFilename = (value ?? string.Empty).Trim();
        }
        private string mFilename;

        public bool OverwriteOriginal
        {
            get => mOverwriteOriginal;
            set => mOverwriteOriginal = value;
        }
        private bool mOverwriteOriginal;

        public TaskSettings.Types TaskType
        {
            get => mTaskType;
            set => mTaskType = value;
        }
        private TaskSettings.Types mTaskType;

        /// <summary>
        /// Counter used in the per-match tokens that GetStorageManagers replaces. It starts at 1,
        /// each expanded copy gets it incremented by one, and Json.NET serialization skips it.
        /// </summary>
        [JsonIgnore]
        public int GenerationIndex
        {
            get => mGenerationIndex;
            set => mGenerationIndex = value;
        }
        private int mGenerationIndex = 1;

        /// <summary>
        /// Strips control characters with PropertyReader and trims; null is treated as empty, so
        /// the result is never null.
        /// </summary>
        public static string NormalizePathPattern(string value)
        {
            return PropertyReader.RemoveControlCharacters(value ?? string.Empty).Trim();
        }

        /// <summary>
        /// Applies NormalizePathPattern to both stored patterns in place.
        /// </summary>
        public void NormalizePathPatterns()
        {
            FolderPath = NormalizePathPattern(FolderPath);
            Filename = NormalizePathPattern(Filename);
        }

        /// <summary>
        /// Preview of the target path for display, not for writing. When the original is
        /// overwritten, the current PDF path is returned with doubled backslashes collapsed and all
        /// backslashes turned into forward slashes.
        /// </summary>
        public string GetTestPath(StorageManagerConfig config)
        {
            if (OverwriteOriginal)
            {
                var pathOriginalPreview = config.PDFInfo.CurrentPath.GetFullPath().Replace(@"\\", @"\").Replace(@"\", "/");
                return pathOriginalPreview;
            }

            var folderPath = FolderPath;
            var fileName = Filename;
            // The expansion runs on a serializer copy, and the folder pattern is expanded while
            // the file name pattern is carried along unchanged.
            var manager = Serializer.GetObjectCopy<StorageManager>(this);
            List<StorageManager> managers = manager.GetStorageManagers(config);

            // GetStorageManagers returns an empty list when the regex source resolves to empty or
            // the regex fails, so the preview then falls back to this instance's unexpanded
            // patterns.
            if (!managers.Any())
            {
                return DoGetTestPath(config, folderPath, fileName);
            }

            folderPath = managers.First().FolderPath;
            fileName = managers.First().Filename;
            // Only the first expanded manager is previewed; when there are several, a localized
            // note about multiple regex matches is appended on a new line.
            var multiples = managers.Count > 1 ? System.Environment.NewLine + SharedGlobalStrings.MehrereRegexTreffer + "." : string.Empty;
            return managers.First().DoGetTestPath(config, folderPath, fileName) + multiples;
        }

        // GetPathPreview
        public string DoGetTestPath(StorageManagerConfig config, string folderPath, string fileName)
        {
            // Stays empty when neither the resolved folder nor the current PDF's folder gives a
            // value, so an empty preview is returned.
            var testPath = string.Empty;
            folderPath = GetFolderPath(folderPath, config);

            // replace property with values and move invalid characters, ADDED: clean checking invalid characters, $[ER]{#=FileName}$ - [D] The filename (incl. ext)
            fileName = GetFileNamePrepared(fileName, config);
            if (string.IsNullOrWhiteSpace(folderPath))
            {
                folderPath = config.PDFInfo.CurrentPath.FolderPath;
            }
            if (!string.IsNullOrWhiteSpace(folderPath))
            {
                try
                {
                    // A path starting with a backslash gets a trailing one so Path.Combine appends
                    // the file name as a child of that folder.
                    if (folderPath.StartsWith("\\") && !folderPath.EndsWith("\\"))
                    {
                        folderPath += "\\";
                    }
                    // A path starting with a letter is treated as drive-based: a lone letter
                    // becomes a drive root, e.g. "D" becomes "D:\", and "D:\Out" becomes
                    // "D:\Out\".
                    if (Char.IsLetter(folderPath[0]) && !folderPath.EndsWith(@"\"))
                    {
                        if (folderPath.Length == 1)
                        {
                            folderPath += @":\";
                        }
                        else
                        {
                            folderPath += @"\";
                        }
                    }
                    testPath = Path.Combine(folderPath, fileName);
                    // Doubled backslashes collapse to single ones before all are turned into
                    // forward slashes, e.g. "D:\Out\\a.pdf" becomes "D:/Out/a.pdf".
                    testPath = testPath.Replace(@"\\", @"\").Replace(@"\", "/");
                } // try
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    // Errors are logged and turned into a localized preview text with the
                    // innermost available message, rather than thrown to the caller.
                    testPath = SharedGlobalStrings.VorschauNichtMöglich + " - " + (ex.InnerException ?? ex).Message;
                } // catch
            } // if (!string.IsNullOrWhiteSpace(folderPath))
            return testPath;
        } // DoGetTestPath

        /// <summary>
        /// Collects placeholders left in the patterns after known data placeholders are updated
        /// against the given rules. The folder pattern is checked only when the task is not a
        /// rename, while the file name pattern is always checked. The two result lists are
        /// concatenated, so a placeholder found in both appears twice.
        /// </summary>
        public List<string> GetOrphanedPlaceHolders(Classes._Data.DataExtractionRules dataExtractionRules)
        {
            var result = new List<string>();
            if (TaskType != TaskSettings.Types.Rename && !string.IsNullOrWhiteSpace(FolderPath))
            {
                List<string> orphanedPlaceholders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(
                    DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(FolderPath, dataExtractionRules.Items),
                    dataExtractionRules.Items);

                if (orphanedPlaceholders != null)
                {
                    result.AddRange(orphanedPlaceholders);
                }
            }
            if (!string.IsNullOrWhiteSpace(Filename))
            {
                List<string> orphanedPlaceholders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(
                    DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(Filename, dataExtractionRules.Items),
                    dataExtractionRules.Items);

                if (orphanedPlaceholders != null)
                {
                    result.AddRange(orphanedPlaceholders);
                }
            }
            return result;
        }

        private string GetFileNamePrepared(string fileNamePattern, StorageManagerConfig config)
        {
            var newFilename = string.Empty;
            // The target extension depends on the task: the attachment's own extension, the
            // extract format's extension, or the current PDF's extension for every other task.
            var extTargetFormat = TaskType == TaskSettings.Types.SaveAttachments ? Path.GetExtension(config.AttachmentName) :
                                  TaskType == TaskSettings.Types.SaveExtract ? ExtractManager.GetFileExtension(config.ExtractFileFormat) :
                                  config.PDFInfo.CurrentPath.GetExtension();
            // Trailing dots are dropped but a leading one is kept, so "pdf." becomes "pdf" and
            // ".pdf" stays ".pdf".
            extTargetFormat = extTargetFormat.Trim().TrimEnd('.');
            if (!string.IsNullOrWhiteSpace(fileNamePattern))
            {
                newFilename = GetPropertyPlaceholderResolved(fileNamePattern.Trim(), config);
            }
            else if (TaskType == TaskSettings.Types.SaveAttachments)
            {
                newFilename = Path.GetFileNameWithoutExtension(config.AttachmentName);
            }
            else
            {
                var reader = new Helpers.PropertyReader(config.PDFInfo, DateTime.Now);
                newFilename = reader.GetPropertyValue(Helpers.PropertyReader.FileProperty.FileName, null);
            }
            // Invalid characters are removed and surrounding spaces and dots trimmed before the
            // extension check, so "Invoice." ends up as "Invoice.pdf".
            newFilename = Helpers.PropertyReader.GetPropertyWithoutInvalidCharacters(newFilename).Trim(new char[] { ' ', '.' });
            // Case-insensitive check, so "Invoice.PDF" with target ".pdf" is left unchanged. An
            // empty extension always matches, so nothing is appended in that case.
            if (!newFilename.ToLower().EndsWith(extTargetFormat.ToLower()))
            {
                newFilename += extTargetFormat;
            }
            return newFilename;
        }

        private string GetPropertyPlaceholderResolved(string path, StorageManagerConfig config)
        {
            // Resolution runs innermost first: data extraction results, then split batch index,
            // bookmark title and value, then PDF properties with the processed date, and
            // environment variables last. Each stage works on the output of the previous one, so
            // text inserted by an earlier stage can still be replaced by a later stage.
            return
                EnvironmentVariablesHelper.GetWithPlaceHoldersReplaced(
                    PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(
                        SplittingPlaceHolderHelper.GetWithPlaceHoldersReplaced(
                            DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(
                                path,
                                config.DataExtractionResults),
                            config.SplitBatchIndex,
                            config.SplitBookmarkTitle,
                            config.SplitValue),
                        config.PDFInfo,
                        config.ProcessedDate));
        }

        /// <summary>
        /// Gibt den fertigen Storage-Pfad kombiniert aus Speicherpfad und Dateinamen so zurück, wie die Datei exportiert werden würde
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public string GetStoragePathCombined(StorageManagerConfig config)
        {
            // Overwriting returns the current PDF path as is, with no placeholder resolution and
            // no drive mapping.
            if (OverwriteOriginal)
            {
                return config.PDFInfo.CurrentPath.GetFullPath();
            }
            // FolderPath is used as stored here, without the regex loop expansion that
            // GetStorageManagers performs.
            var folderPath = GetFolderPath(FolderPath, config);
            var fileName = GetFileNamePrepared(Filename, config);
            if (string.IsNullOrWhiteSpace(folderPath))
            {
                folderPath = config.PDFInfo.CurrentPath.FolderPath;
            }
            try
            {
                var path = Path.Combine(folderPath, fileName);
                // Mapped drive paths are rewritten by the shared DriveMappingResolver before the
                // path is returned.
                path = DriveMappingResolver.Instance.Resolve(path);
                return path;
            }
            catch(Exception ex)
            {
                var additionalMessage = System.Environment.NewLine + folderPath + ", " + fileName + System.Environment.NewLine;
                // Rethrown as a plain Exception whose message holds the innermost available
                // message plus the resolved folder and file name.
                throw new Exception((ex.InnerException ?? ex).Message + System.Environment.NewLine + additionalMessage);
            }
        }

        /// <summary>
        /// Returns processed folder path, combination of data input, attachment name, ...
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public string GetFolderPath(string folderPath, StorageManagerConfig config)
        {
            string result = string.Empty;
            // Blank input gives an empty result, which callers replace with the current PDF's
            // folder.
            if (!string.IsNullOrWhiteSpace(folderPath))
            {
                result = GetPropertyPlaceholderResolved(folderPath.Trim(), config);
                result = GetPropertyWithoutInvalidCharacters(result); // $[DE]{Adrzeile3}$, done for the Preview and Storage/Export Folder
                // Dots are trimmed as well as spaces, so a resolved "Out\Sub." becomes "Out\Sub".
                result = result.Trim(new char[] { ' ', '.' });
            }
            return result;
        }

        // part of GetFolderPath()
        private static string GetPropertyWithoutInvalidCharacters(string path)
        {
            // Blank input is returned unchanged, including null.
            if (string.IsNullOrWhiteSpace(path))
                return path;

            string root;

            // Only the root may legitimately contain ':' (e.g. C: or D:)
            try
            {
                // If GetPathRoot throws on the input, the whole path is sanitized as if it had no
                // root.
                root = Path.GetPathRoot(path) ?? string.Empty;
            }
            catch
            {
                root = string.Empty;
            }

            // Splitting off the root keeps the drive colon out of segment cleaning. For example
            // "C:\Out\a" gives root "C:\" and rest "Out\a".
            string rest = root.Length > 0 ? path.Substring(root.Length) : path;

            // A path that is only a root, such as "C:\", is returned as given.
            if (string.IsNullOrEmpty(rest))
                return path;

            // Sanitize each path segment and normalize separators (prefer Windows '\').
            var parts = rest.Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                // No disallowed characters for file system etc. are present, * is possible for wildcard
                parts[i] = PropertyReader.GetPropertyWithoutInvalidCharacters(parts[i]);
            }
            // On Windows, Path.Combine uses '\' as separator anyway.
            if (root.Length > 0)
            {
                // The root is rejoined in front of the cleaned segments; if every segment was
                // empty, the result is just the root.
                return Path.Combine(root, Path.Combine(parts));
            }
            else
            {
                return Path.Combine(parts);
            }
        }

        /// <summary>
        /// Adds numbering until the next file name which does not exist yet
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetFilenameWithNumber(string fileName)
        {
            // Numbering starts at 1 and the unsuffixed name is never checked, so the first
            // candidate for "C:\out\a.pdf" is "C:\out\a-1.pdf", then "a-2.pdf", until one does not
            // exist.
            var i = 0;
            string result;
            var extExists = Path.GetExtension(fileName) != string.Empty;
            var ext = Path.GetExtension(fileName);
            var fileNameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
            var path = Path.GetDirectoryName(fileName);
            do
            {
                i++;
                if (extExists)
                {
                    result = Path.Combine(path, fileNameWithoutExt + "-" + i.ToString() + ext);
                }
                else
                {
                    // Without an extension, the whole input is suffixed and a trailing dot added,
                    // so "C:\out\a" yields "C:\out\a-1.".
                    result = Path.Combine(path, fileName + "-" + i.ToString() + ".");
                }
            }
            while (File.Exists(result));
            // Reaching the threshold means at least five candidates were tried. The warning is
            // logged by name only and any logging failure is swallowed, so the numbered name is
            // still returned.
            if (i >= cSameNameWarningThreshold)
            {
                try
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception(string.Format(SharedGlobalStrings.VieleGleicheZielnamenWarnung, Path.GetFileName(fileName))), string.Empty));
                }
                catch { }
            }
            return result;
        }

        public static string GetFilenameWithDateProcessed(string fileName, FileExistsOption fileExistsOption, DateTime processedDate)
        {
            // Add unique date and time parameter
            string result;
            // AddDateProcessed stamps yyyyMMdd; any other option stamps HHmmss, e.g. a processed
            // time of 14:05:09 gives "a-140509.pdf".
            var timeString = processedDate.ToString(fileExistsOption == FileExistsOption.AddDateProcessed ? "yyyyMMdd" : "HHmmss");
            var extExists = Path.GetExtension(fileName) != string.Empty;
            string path;
            var ext = Path.GetExtension(fileName);
            var fileNameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
            path = Path.GetDirectoryName(fileName);
            if (extExists)
            {
                result = Path.Combine(path, fileNameWithoutExt + "-" + timeString + ext);
            }
            else
            {
                result = Path.Combine(path, fileName + "-" + timeString + ".");
            }
            if (!File.Exists(result))
            {
                return result;
            }
            // If the stamped name also exists, numbering is appended after the stamp, e.g.
            // "a-140509-1.pdf".
            return GetFilenameWithNumber(result);
        }

        /// <summary>
        /// Returns one manager per distinct regex match produced from loop markers in FolderPath,
        /// this instance itself when there are none, or an empty list when the regex source
        /// resolves to empty or the regex cannot be built. Overwriting the original short-circuits
        /// to this instance.
        /// </summary>
        public List<StorageManager> GetStorageManagers(StorageManagerConfig config)
        {
            if (OverwriteOriginal)
            {
                return new List<StorageManager>() { this };
            }
            StorageManager storageManager, managerTemp;
            List<StorageManager> managers = new List<StorageManager>();

            if (!VariableLooplengthRegexPatternContained(this.FolderPath))
            {
                managers.Add(this);
            }
            else
            {
                managerTemp = Serializer.GetObjectCopy<StorageManager>(this);

                // Breadth-first expansion: the front item is processed and each of its matches
                // enqueues a new copy, so nested marker blocks are resolved one level per pass.
                Queue<StorageManager> storageManagers = new Queue<StorageManager>(new StorageManager[] { managerTemp });
                while (storageManagers.Any())
                {
                    storageManager = storageManagers.Peek();
                    // The loop ends as soon as the front item has no markers left, and everything
                    // still queued becomes the result.
                    if (storageManager is null)
                        break;
                    if (!VariableLooplengthRegexPatternContained(storageManager.FolderPath))
                        break;
                    storageManager = storageManagers.Dequeue(); // remove first item, the item is processed now

                    var startPattern = $"#[#";
                    var startPatternStartIndex = storageManager.FolderPath.IndexOf(startPattern);
                    var regexPatternStartIndex = startPatternStartIndex + 10;
                    var divider = "#]#";
                    var dividerStartIndex = storageManager.FolderPath.IndexOf(divider);
                    var replacementPatternStartIndex = dividerStartIndex + 14;
                    var endPattern = $"#]#";
                    var endPatternStartIndex = storageManager.FolderPath.IndexOf(endPattern);
                    var replacementPatternEndIndex = endPatternStartIndex + 10;
                    // The folder pattern is cut into the regex source text, the regex itself, and
                    // the whole marked block, using fixed offsets from the positions of the start
                    // marker and the other marker.
                    var regexPattern = storageManager.FolderPath.Substring(regexPatternStartIndex, dividerStartIndex - regexPatternStartIndex);
                    var replacementPattern = storageManager.FolderPath.Substring(replacementPatternStartIndex, endPatternStartIndex - replacementPatternStartIndex);
                    var replacementTextWhole = storageManager.FolderPath.Substring(startPatternStartIndex, replacementPatternEndIndex - startPatternStartIndex);

                    // replacement system variables, data inputs, property
                    var pathToRegexReplaced = GetPropertyPlaceholderResolved((regexPattern ?? string.Empty).Trim(), config);
                    if (string.IsNullOrEmpty(pathToRegexReplaced)) // should never be the case
                    {
                        managers.Clear();
                        return managers;
                    }

                    // remove the pattern, build into replacements list
                    try
                    {
                        // new managers will be created for each match of the regex
                        var regex = new Regex(replacementPattern);
                        var matches = regex.Matches(pathToRegexReplaced);
                        // Matches with identical text produce only one manager, so repeated values
                        // do not yield duplicate target folders.
                        HashSet<string> processed = new HashSet<string>();
                        foreach (Match match in matches)
                        {
                            if (!processed.Contains(match.Value))
                            {
                                managerTemp = Serializer.GetObjectCopy<StorageManager>(storageManager);
                                // With capture groups, groups 1 onward fill tokens 1 onward.
                                // Without groups, group 0 (the whole match) fills token 1. For
                                // example, a match with groups "a" and "b" replaces the tokens for
                                // 1 and 2 with "a" and "b".
                                var startIndex = (match.Groups.Count == 1) ? 0 : 1; // if there are no replacements built by the regex, directly use the match as replacement
                                var indexOffset = (match.Groups.Count == 1) ? 1 : 0;
                                for (var i = startIndex; i < match.Groups.Count; i++)
                                {
                                    var replacement = match.Groups[i].Value.Trim();
                                    // The token carries the GenerationIndex of the instance the
                                    // method was called on, as well as the group number.
                                    var originalText = $"#]#{GenerationIndex}#[#{i + indexOffset}";
                                    managerTemp.FolderPath = managerTemp.FolderPath.Replace(originalText, replacement);

                                    // If no value was found ("Replacement")
                                    originalText = $"#]#{i + indexOffset}";
                                    managerTemp.FolderPath = managerTemp.FolderPath.Replace(originalText, replacement);
                                }
                                // remove the whole part of the original pattern
                                managerTemp.FolderPath = managerTemp.FolderPath.Replace(replacementTextWhole, string.Empty);
                                // Each expanded copy moves one generation up, so its tokens differ
                                // from those of its parent level.
                                managerTemp.GenerationIndex++;
                                storageManagers.Enqueue(managerTemp);
                                processed.Add(match.Value);
                            }
                        }

                    }
                    catch
                    {
                        managers.Clear();
                        return managers;
                    }
                }

                managers = storageManagers.ToList();
            }
            return managers;
        }

        internal static bool VariableLooplengthRegexPatternContained(string value)
        {
            // True only when both marker strings appear somewhere in the value; a null value
            // throws here.
            return value.Contains("#[#") && value.Contains("#]#") && value.Contains("#]#");
        }
    }
}
