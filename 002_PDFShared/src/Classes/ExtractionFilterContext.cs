using PDFShared.Classes._Service;

namespace PDFShared.Classes
{
    /// <summary>
    /// Lieferung von zusätzlichen Informationen zur Steuerung von Filtern während der Extraktion
    /// </summary>
    public class ExtractionFilterContext
    {
        public ExtractionFilterContext(Profile profile, DataExtractionManager dataExtractionManager)
        {
            Profile = profile;
            DataExtractionManager = dataExtractionManager;
        }

        public Profile Profile { get; set; }
        public DataExtractionManager DataExtractionManager { get; set; }
    }
}
