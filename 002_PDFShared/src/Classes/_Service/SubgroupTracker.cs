/*
 * Keeps, for each Ordinalities value, the set of file paths recorded as processed, through one
 * shared instance; callers add paths and later ask whether a path belongs to that subgroup.
 */
using static PDFShared.Classes.SubgroupInfo;

namespace PDFShared.Classes._Service
{
    public class SubgroupTracker
    {
        public static readonly SubgroupTracker Instance = new ();

        private Dictionary<Ordinalities, HashSet<string>> _ordinalityToProcessedFilesPairings = new Dictionary<Ordinalities, HashSet<string>>();

        private SubgroupTracker()
        {
            // Creating an empty set for every enum value up front lets the indexer lookups below
            // work for any defined ordinality without a missing-key check.
            Enum.GetValues(typeof(Ordinalities)).Cast<Ordinalities>().ToList().ForEach(ordinality => SetupEntryFor(ordinality));
        }

        /// <summary>
        /// Empties each set but keeps the keys, so lookups still work after a reset.
        /// </summary>
        public void Reset() => _ordinalityToProcessedFilesPairings.Values.Cast<HashSet<string>>().ToList().ForEach(processedFiles => processedFiles.Clear());

        public void AddProcessedFile(Ordinalities ordinality, string filePath) => _ordinalityToProcessedFilesPairings[ordinality].Add(filePath);
        public void AddProcessedFiles(Ordinalities ordinality, IEnumerable<string> filePaths) => filePaths.ToList().ForEach(filePath => AddProcessedFile(ordinality, filePath));

        public bool GetProcessedFileBelongsToSubgroup(Ordinalities ordinality, string filePath) => _ordinalityToProcessedFilesPairings[ordinality].Contains(filePath);

        private void SetupEntryFor(Ordinalities ordinality) => _ordinalityToProcessedFilesPairings.Add(ordinality, new HashSet<string>());
    }
}
