/*
 * Declares a class with only a parameterless constructor and no state.
 */
namespace PDFShared.Classes._Data
{
    public class DataExtractionResults
    {
        public DataExtractionResults() { }
    }
}
