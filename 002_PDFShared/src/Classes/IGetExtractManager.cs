namespace PDFShared.Classes
{
    // Implemented by types that are used as a container for extract data while extracting from a PDF
    public interface IGetExtractManager : IGetTaskDestination
    {
        /// <summary>
        /// The extract state, which travels with the destination and status.
        /// </summary>
        ExtractManager ExtractManager { get; set; }
    }
}
