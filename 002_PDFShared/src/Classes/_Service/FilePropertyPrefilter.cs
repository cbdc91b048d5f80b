/*
 * Decides whether a file can be skipped because every relevant profile rejects it through its
 * filter's file-property checks. It returns false early when there are no profiles, when
 * non-matching files are to be moved, or when a no-match notification may be sent.
 */
using System.Collections.Generic;
using PDFShared.Classes._Options;

namespace PDFShared.Classes._Service {
	public static class FilePropertyPrefilter {

		public static bool GetIsRejectedByAllProfiles(string fullPath, long fileSize, IReadOnlyCollection<Profile> relevantProfiles, ProcessedItem.ItemProcessType processType) {
			if (relevantProfiles == null || relevantProfiles.Count == 0) return false;
			if (Options.Instance.Processing.MoveFilesNotMatchingFilterCriteria) return false;
			if (NoMatchNotificationMigration.GetCanSendNoMatchNotification(processType, Options.Instance.Processing)) return false;
			foreach (var profile in relevantProfiles) {
				// A null profile makes the answer false for the whole set.
				if (profile == null) return false;
				if (profile.SubsequentOperations.MoveFilesNotMatchingFilterCriteria) return false;
				if (profile.Filter.RejectsByFilePropertiesOnly(fullPath, fileSize)) continue;
				if (profile.Filter.RejectsByFilePropertyExtraction(profile, fullPath)) continue;
				return false;
			}
			// Reached only when each profile rejected the file.
			return true;
		}

	}

}
