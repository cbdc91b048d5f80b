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
    }
}
