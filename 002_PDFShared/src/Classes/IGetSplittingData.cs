namespace PDFShared.Classes
{
    // Implemented by types that are used as a container for splitting data while extracting from a PDF
    public interface IGetSplittingData : IGetTaskDestination
    {
        /// <summary>
        /// The position of this piece within the split batch.
        /// </summary>
        int BatchIndex { get; set; }
        string BookmarkTitle { get; set; }
        string SplittingValue { get; set; }
        string ContentTempPath { get; set; }
    }
}
