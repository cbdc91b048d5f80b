// More accessors the code reads that the generated pieces beside it lack, keyed by their own names.
namespace PDFShared {
    public partial class SharedGlobalStrings {
        
        public static string AbfragelisteNichtGefundenText1 { get { return ResourceManager.GetString("AbfragelisteNichtGefundenText1", resourceCulture); } }
        public static string AbfragelisteNichtGefundenText2 { get { return ResourceManager.GetString("AbfragelisteNichtGefundenText2", resourceCulture); } }
        public static string Format_000000 { get { return ResourceManager.GetString("Format_000000", resourceCulture); } }
        public static string In { get { return ResourceManager.GetString("In", resourceCulture); } }
        public static string Keine_Seitenzahlen_angegeben { get { return ResourceManager.GetString("Keine_Seitenzahlen_angegeben", resourceCulture); } }
        public static string KommaKurz { get { return ResourceManager.GetString("KommaKurz", resourceCulture); } }
        public static string KommaLang { get { return ResourceManager.GetString("KommaLang", resourceCulture); } }
        public static string Nu0Nu0II { get { return ResourceManager.GetString("Nu0Nu0II", resourceCulture); } }
        public static string NullKommaLang { get { return ResourceManager.GetString("NullKommaLang", resourceCulture); } }
        public static string ErgebnisOhneErhoehtePriorisierungenHinweis { get { return ResourceManager.GetString("ErgebnisOhneErhoehtePriorisierungenHinweis", resourceCulture); } }
        public static string LetzterProfilfehlerSpalte { get { return ResourceManager.GetString("LetzterProfilfehlerSpalte", resourceCulture); } }
        public static string PageContinue { get { return ResourceManager.GetString("PageContinue", resourceCulture); } }
        public static string KatalogdateienEinlesen { get { return ResourceManager.GetString("KatalogdateienEinlesen", resourceCulture); } }
        public static string AktuellUntersucht { get { return ResourceManager.GetString("AktuellUntersucht", resourceCulture); } }
        public static string AktuellUntersuchtAnzahl { get { return ResourceManager.GetString("AktuellUntersuchtAnzahl", resourceCulture); } }
        public static string ProfilFehlerHinweisSingular { get { return ResourceManager.GetString("ProfilFehlerHinweisSingular", resourceCulture); } }
        public static string ProfilFehlerHinweisPlural { get { return ResourceManager.GetString("ProfilFehlerHinweisPlural", resourceCulture); } }
        public static string LinkProtokollOeffnenNeueLogPath { get { return ResourceManager.GetString("LinkProtokollOeffnenNeueLogPath", resourceCulture); } }
        public static string DownloadLogFileEndung { get { return ResourceManager.GetString("DownloadLogFileEndung", resourceCulture); } }
        public static string TASK_MANAGER_FULLPATH { get { return ResourceManager.GetString("TASK_MANAGER_FULLPATH", resourceCulture); } }
        public static string HhMmSspeicherzeit { get { return ResourceManager.GetString("HhMmSspeicherzeit", resourceCulture); } }
        public static string JJJJMMTTTHhMmSsSpeicherzeit { get { return ResourceManager.GetString("JJJJMMTTTHhMmSsSpeicherzeit", resourceCulture); } }
        public static string KlammerAuf { get { return ResourceManager.GetString("KlammerAuf", resourceCulture); } }
        public static string KlammerZu { get { return ResourceManager.GetString("KlammerZu", resourceCulture); } }
        public static string Trennzeichen { get { return ResourceManager.GetString("Trennzeichen", resourceCulture); } }
        public static string TrennzeichenMitTrenner { get { return ResourceManager.GetString("TrennzeichenMitTrenner", resourceCulture); } }
        public static string Unbekannt { get { return ResourceManager.GetString("Unbekannt", resourceCulture); } }
    }
}
