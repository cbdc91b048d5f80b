/*
 * Decides where a processed PDF is moved afterwards: a file matching no filter goes to the
 * no-match folder of one chosen profile, and a failed file goes to the error folder of the profile
 * that handled it. Both methods report through the out flags whether the file moved and whether an
 * email was sent.
 */
using System.Linq;

namespace PDFShared.Classes._Service
{
    public class SubsequentOperationsProcessor
    {

        #region Public Actions

        public static void ApplyActionsOnNoMatch(ProcessData processData, ProcessedItem processedItem, out bool hasMovedFile, out bool hasSentEmail)
        {
            hasMovedFile = false;
            hasSentEmail = false;

            // Profiles are ordered by name so the choice is repeatable: the alphabetically first
            // profile with the move option set wins.
            var profileToUse = processData.ProfilesWithSubsequentOperations.OrderBy(profile => profile.General.Name).FirstOrDefault(profile => profile.SubsequentOperations.MoveFilesNotMatchingFilterCriteria);
            if (profileToUse != null)
                FileHelper.MoveFileReportErrors(processData.PDFInfo.CurrentPath.GetFullPath(), profileToUse.SubsequentOperations.PathForFilesNotMatchingFilterCriteria, processedItem, processData.PDFInfo, out hasMovedFile, out hasSentEmail);
        }

        public static void ApplyActionsOnError(ProcessData processData, ProcessedItem processedItem, out bool hasMovedFile, out bool hasSentEmail)
        {
            hasMovedFile = false;
            hasSentEmail = false;

            // The profile is found by the item's ProfileId; with no such profile, or with the
            // option off, both flags stay false.
            var profileToUse = processData.AllProfiles.FirstOrDefault(profile => profile.General.Id == processedItem.ProfileId);
            if (profileToUse != null && profileToUse.SubsequentOperations.MoveFilesCausingAnyErrors)
                FileHelper.MoveFileReportErrors(processData.PDFInfo.CurrentPath.GetFullPath(), profileToUse.SubsequentOperations.PathForFilesCausingAnyErrors, processedItem, processData.PDFInfo, out hasMovedFile, out hasSentEmail);
        }

        #endregion

    }
}
