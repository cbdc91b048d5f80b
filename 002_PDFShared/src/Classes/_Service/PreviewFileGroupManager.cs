using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes._CustomExceptions;
using PDFShared.Classes._Data;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Filegroup (singleton) that manages the primary subgroup singleton and most importantly all registered secondary subgroup singletons
    /// </summary>
    public class PreviewFileGroupManager : FileGroupManager
    {
        private readonly TempOCRProvider _sharedTempOcrProvider;

        /// <summary>
        /// Async variant: uses a shared TempOCRProvider injected by the caller (e.g. preview window that manages its own provider lifetime)
        /// </summary>
        /// <param name="waitingTimeElapsed">Whether or not the waiting time for copying the file has elapsed. If not, the preview will return DateTime.Min to indicate issues with the file.</param>
        public PreviewFileGroupManager(Profile profile, PDFInfo primaryPDFInfoForPreview, TempOCRProvider sharedTempOcrProvider, bool waitingTimeElapsed) : base(profile, primaryPDFInfoForPreview, null, waitingTimeElapsed ? DateTime.MinValue : DateTime.UtcNow)
        {
            // The base receives DateTime.MinValue when waitingTimeElapsed is true and the current
            // UTC time when it is false.
            _sharedTempOcrProvider = sharedTempOcrProvider;

            // Propagate shared provider to primary subgroup so its AddMatchingExampleFiles uses it
            if (_primarySubgroupManager != null)
                _primarySubgroupManager.SharedTempOcrProvider = sharedTempOcrProvider;
        }
        /// <summary>
        /// This form passes no shared provider, so each preview creates and disposes its own, and
        /// it passes false, so the base receives the current UTC time.
        /// </summary>
        public PreviewFileGroupManager(Profile profile, PDFInfo primaryPDFInfoForPreview) : this(profile, primaryPDFInfoForPreview, null, false)
        {
            // two empty args specific to this class' other constructor
        }

        /// <summary>
        /// Returns true if the primary file (in this class: only one file) and all secondary files (one or multiple) that match each primary file were found
        /// </summary>
        public bool TryGetGroupPreview(out List<string> primaryFiles, out Dictionary<SecondarySubgroup, (SecondarySubgroup.Results, HashSet<string>)> filesBySecondaryFile, out bool groupComplete, out string errorMsg)
        {
            primaryFiles = [];
            filesBySecondaryFile = [];
            groupComplete = false;
            errorMsg = string.Empty;
            // A local provider exists only when none is shared. The finally block disposes only
            // this local one, so a caller-owned provider stays usable.
            TempOCRProvider tempOcrProvider = _sharedTempOcrProvider == null ? new TempOCRProvider() : null; // Use shared or local provider

            try
            {
                // A group needs either several primary files or at least one secondary subgroup.
                // Otherwise there is nothing to group.
                if (!_profile.FileGroup.PrimarySubgroupCanContainMultipleFiles && !_profile.FileGroup.SecondarySubgroups.Any())
                {
                    throw new FileGroupException(SharedGlobalStrings.EineGruppierungMussEntwederMehrerePrimäreOderZumindestEineSekundäre);
                }

                TempOCRProvider provider = _sharedTempOcrProvider ?? tempOcrProvider;
                if (!_profile.Filter.IsValidFile(_primaryPDFInfo, new ExtractionFilterContext(_profile, new DataExtractionManager { TempOCRProvider = provider }), out errorMsg, out _))
                {
                    throw new FileGroupException(string.IsNullOrEmpty(errorMsg) ? SharedGlobalStrings.DiePrimäreDateiErfülltNichtDieFilterkriterien : SharedGlobalStrings.FehlerBeiDerPrüfungDerFilter + "\r\n" + errorMsg);
                }

                // CheckFiles fills _matchesBySecondarySubgroup, which GetIsGroupComplete reads at
                // the end, so it must run first.
                CheckFiles();

                if (_profile.FileGroup.PrimarySubgroupCanContainMultipleFiles)
                {
                    _primarySubgroupManager.AddMatchingExampleFiles(_profile.ExampleFiles);
                }

                groupComplete = GetIsGroupComplete(out primaryFiles, out filesBySecondaryFile);
            }
            catch (FileGroupException ex)
            {
                errorMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // The inner message is preferred because the outer exception often only wraps it.
                // Unexpected exceptions are logged, and FileGroupException is not.
                errorMsg = (ex.InnerException ?? ex).Message;
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            finally
            {
                // Only dispose local provider (don't dispose shared one, owner manages that)
                tempOcrProvider?.Dispose();

                // The timer is stopped on every path, including errors.
                StopTimer();
            }
            // Success is defined only by errorMsg being empty after all steps.
            return string.IsNullOrEmpty(errorMsg);
        }

        protected virtual void CheckFiles()
        {
            var creationTimePrimary = File.GetCreationTimeUtc(_primaryPDFInfo.CurrentPath.GetFullPath());

            foreach (SecondarySubgroup subgroup in GetSecondarySubgroups())
            {
                foreach (string file in subgroup.Profile.ExampleFiles)
                {
                    var fileInfo = new FileInfo(file);
                    Profile profile = subgroup.Profile;
                    PDFInfo pdfInfo = new(file, -1, out string error, true);
                    // Without a shared provider, each example file gets its own provider, which is
                    // disposed right after that file.
                    TempOCRProvider tempOcrProvider = _sharedTempOcrProvider == null ? new TempOCRProvider() : null;
                    try
                    {
                        var dataExtractionManager = new DataExtractionManager { TempOCRProvider = _sharedTempOcrProvider ?? tempOcrProvider };

                        // The && order means each check runs only if the earlier ones passed: the
                        // load error comes first, then the cheap creation-time check, then the
                        // filter, then data extraction.
                        if (string.IsNullOrEmpty(error) && SecondaryFileMatchesWithPrimaryFile(subgroup, file, ref creationTimePrimary) && profile.Filter.IsValidFile(pdfInfo, new ExtractionFilterContext(profile, dataExtractionManager), out error, out _) && dataExtractionManager.TryGetDataExtractionResults(profile, pdfInfo, out List<DataExtractionResult> dataExtractionResults, out error))
                        {
                            var resultsList = _matchesBySecondarySubgroup[subgroup];
                            resultsList.Add((file, fileInfo.LastWriteTime, dataExtractionResults, subgroup));
                            _matchesBySecondarySubgroup[subgroup] = resultsList;
                        }
                    }
                    finally
                    {
                        tempOcrProvider?.Dispose();
                    }
                    // Any error, including from a file that merely failed the filter, stops the
                    // whole check for the remaining files.
                    if (!string.IsNullOrEmpty(error)) //throw exception also for non-valid files just to get the debug statement when running experiments: not validating files can have many valid reasons!
                    {
                        throw new FileGroupException(error);
                    }
                }
            }
        }

        private static bool SecondaryFileMatchesWithPrimaryFile(SecondarySubgroup subgroup, string file, ref DateTime creationTimePrimary)
        {
            if (subgroup.CreationDateDeviation != FileGroup.CreationDateDeviations.Unlimited)
            {
                var creationTimeSecondary = File.GetCreationTimeUtc(file);
                // The absolute difference is compared in seconds. For example, a primary created
                // at 10:00:00, a secondary created at 10:00:45 and a maximum of 30 give 45 > 30,
                // so the secondary is rejected.
                if (Math.Abs((creationTimePrimary - creationTimeSecondary).TotalSeconds) > subgroup.MaxCreationDateDeviation)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
