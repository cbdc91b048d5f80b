/*
 * Decides whether the user must confirm a hint about earlier-stopping profiles, and which
 * acknowledged profile ids to save afterwards.
 */
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    public static class EarlierStopProfileHint
    {
        public static bool NeedsConfirmation(IReadOnlyCollection<int> earlierStopProfileIds, IReadOnlyCollection<int> acknowledgedIds, bool hintEnabled)
        {
            if (!hintEnabled || earlierStopProfileIds == null || earlierStopProfileIds.Count == 0)
            {
                return false;
            }

            // A null acknowledgement list counts as nothing acknowledged.
            return earlierStopProfileIds.Any(id => acknowledgedIds == null || !acknowledgedIds.Contains(id));
        }

        public static List<int> GetAcknowledgementToSave(IReadOnlyCollection<int> earlierStopProfileIds, IReadOnlyCollection<int> acknowledgedIds, bool confirmedNow)
        {
            if (earlierStopProfileIds == null || earlierStopProfileIds.Count == 0)
            {
                return null;
            }

            // Example: ids {3,1,3}, acknowledged {1,5}: unconfirmed keeps {1}, dropping stale 5;
            // confirmed saves {1,3}, deduplicated and sorted.
            List<int> result = (confirmedNow
                ? earlierStopProfileIds
                : (acknowledgedIds ?? new List<int>()).Where(id => earlierStopProfileIds.Contains(id)))
                .Distinct()
                .OrderBy(id => id)
                .ToList();
            // An empty result becomes null, as does an empty id list.
            return result.Count > 0 ? result : null;
        }
    }
}
