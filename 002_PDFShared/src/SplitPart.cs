/*
 * Holds one split part's batch number, bookmark and splitting value, temporary content path, page
 * counts and discard flags, and builds the text for a discarded part.
 */
using PDFShared;

namespace PDFShared {
    public class SplitPart {
        public SplitPart() {
        }

        public int BatchIndex { get; set; } = 1;
        public string BookmarkName { get; set; } = string.Empty;
        public string SplittingValue { get; set; } = string.Empty;
        public string ContentTempPath { get; set; }
        public int PageCount { get; set; }
        public int DiscardedPageCount { get; set; } = 0;
        public int PageCountBeforeExclusion { get; set; } = 0;
        public bool DiscardedBeforeSplitting { get; set; } = false;
        public bool DiscardedEntirely { get; set; }
        public string SourcePages { get; set; } = string.Empty;

        /// <summary>
        /// Lets callers unpack a part as (batchIndex, bookmarkName, contentTempPath) in a
        /// deconstructing assignment.
        /// </summary>
        public void Deconstruct(out int batchIndex, out string bookmarkName, out string contentTempPath) {
            batchIndex = BatchIndex;
            bookmarkName = BookmarkName;
            contentTempPath = ContentTempPath;
        }

        /// <summary>
        /// Uses the singular resource only when PageCountBeforeExclusion is exactly 1. Zero and
        /// larger counts get the plural resource. SourcePages is passed as the format argument.
        /// </summary>
        public string GetDiscardedPartText()
        {
            return string.Format((PageCountBeforeExclusion == 1)
                ? SharedGlobalStrings.TeilVerworfenSeite
                : SharedGlobalStrings.TeilVerworfenSeiten, SourcePages);
        }
    }
}
