// Accessors the code reads that the generated pieces beside it lack, keyed by their own names.
namespace PDFShared {
    public partial class SharedGlobalStrings {
        
        public static string ANSI { get { return ResourceManager.GetString("ANSI", resourceCulture); } }
        public static string ActivityPeriod_TimeSuffixHours { get { return ResourceManager.GetString("ActivityPeriod_TimeSuffixHours", resourceCulture); } }
        public static string ActivityPeriod_TimeSuffixMinutes { get { return ResourceManager.GetString("ActivityPeriod_TimeSuffixMinutes", resourceCulture); } }
        public static string AktuellerWert { get { return ResourceManager.GetString("AktuellerWert", resourceCulture); } }
        public static string AktuellerWertZurücksetzen { get { return ResourceManager.GetString("AktuellerWertZurücksetzen", resourceCulture); } }
        public static string DayOfMonthSuffixDot { get { return ResourceManager.GetString("DayOfMonthSuffixDot", resourceCulture); } }
        public static string DayOfMonthSuffixNd { get { return ResourceManager.GetString("DayOfMonthSuffixNd", resourceCulture); } }
        public static string DayOfMonthSuffixRd { get { return ResourceManager.GetString("DayOfMonthSuffixRd", resourceCulture); } }
        public static string DayOfMonthSuffixSt { get { return ResourceManager.GetString("DayOfMonthSuffixSt", resourceCulture); } }
        public static string DayOfMonthSuffixTh { get { return ResourceManager.GetString("DayOfMonthSuffixTh", resourceCulture); } }
        public static string DieAngegebeneDynamischeAbfrageIstUngültig { get { return ResourceManager.GetString("DieAngegebeneDynamischeAbfrageIstUngültig", resourceCulture); } }
        public static string DieAusgewaähltenAbfragenSollenGelöwerden { get { return ResourceManager.GetString("DieAusgewaähltenAbfragenSollenGelöwerden", resourceCulture); } }
        public static string DieExtraktionsregelKönnenNichtErstelltWerdenWeilNichtAlleBeispieldateienVorhandenSindBitteÖffnenSieDieRegelkonfiguration { get { return ResourceManager.GetString("DieExtraktionsregelKönnenNichtErstelltWerdenWeilNichtAlleBeispieldateienVorhandenSindBitteÖffnenSieDieRegelkonfiguration", resourceCulture); } }
        public static string DieListeMitDenWertenIstLeer { get { return ResourceManager.GetString("DieListeMitDenWertenIstLeer", resourceCulture); } }
        public static string DraftSavedBeforeSending { get { return ResourceManager.GetString("DraftSavedBeforeSending", resourceCulture); } }
        public static string EF { get { return ResourceManager.GetString("EF", resourceCulture); } }
        public static string EmbeddedFiles { get { return ResourceManager.GetString("EmbeddedFiles", resourceCulture); } }
        public static string F { get { return ResourceManager.GetString("F", resourceCulture); } }
        public static string FehlerBeimAuslesenDesTextesVonSeite { get { return ResourceManager.GetString("FehlerBeimAuslesenDesTextesVonSeite", resourceCulture); } }
        public static string FensterTitelMassenverarbeitungAbgeschlossen { get { return ResourceManager.GetString("FensterTitelMassenverarbeitungAbgeschlossen", resourceCulture); } }
        public static string FolderIsNotAValidStableLocationForReadingInFiles { get { return ResourceManager.GetString("FolderIsNotAValidStableLocationForReadingInFiles", resourceCulture); } }
        public static string FormatString { get { return ResourceManager.GetString("FormatString", resourceCulture); } }
        public static string FormatStringBeispieleMitLeerzeichen { get { return ResourceManager.GetString("FormatStringBeispieleMitLeerzeichen", resourceCulture); } }
        public static string Hinweis { get { return ResourceManager.GetString("Hinweis", resourceCulture); } }
        public static string IDsFehltenOderSindDoppelt { get { return ResourceManager.GetString("IDsFehltenOderSindDoppelt", resourceCulture); } }
        public static string InstanzenDesProgIDSendenKeineEMails { get { return ResourceManager.GetString("InstanzenDesProgIDSendenKeineEMails", resourceCulture); } }
        public static string Kids { get { return ResourceManager.GetString("Kids", resourceCulture); } }
        public static string Komma { get { return ResourceManager.GetString("Komma", resourceCulture); } }
        public static string LeerLassenLoeschenNach { get { return ResourceManager.GetString("LeerLassenLoeschenNach", resourceCulture); } }
        public static string LoeschenButtonText { get { return ResourceManager.GetString("LoeschenButtonText", resourceCulture); } }
        public static string N1xAufgetreten { get { return ResourceManager.GetString("N1xAufgetreten", resourceCulture); } }
        public static string NamenFehltenOderSindDoppelt { get { return ResourceManager.GetString("NamenFehltenOderSindDoppelt", resourceCulture); } }
        public static string Names { get { return ResourceManager.GetString("Names", resourceCulture); } }
        public static string NeuHinzufuegen { get { return ResourceManager.GetString("NeuHinzufuegen", resourceCulture); } }
        public static string NeuerZaehler { get { return ResourceManager.GetString("NeuerZaehler", resourceCulture); } }
        public static string Oder { get { return ResourceManager.GetString("Oder", resourceCulture); } }
        public static string OptionsNotInitialized { get { return ResourceManager.GetString("OptionsNotInitialized", resourceCulture); } }
        public static string Original { get { return ResourceManager.GetString("Original", resourceCulture); } }
        public static string OutlookVerbindungVerlorenWirdWiederholtAusgefhrt { get { return ResourceManager.GetString("OutlookVerbindungVerlorenWirdWiederholtAusgefhrt", resourceCulture); } }
        public static string Recommended { get { return ResourceManager.GetString("Recommended", resourceCulture); } }
        public static string SammelverarbeitungNochAktiv { get { return ResourceManager.GetString("SammelverarbeitungNochAktiv", resourceCulture); } }
        public static string SammelverarbeitungVoruebergehendNichtBereit { get { return ResourceManager.GetString("SammelverarbeitungVoruebergehendNichtBereit", resourceCulture); } }
        public static string Schrittweite { get { return ResourceManager.GetString("Schrittweite", resourceCulture); } }
        public static string Seite { get { return ResourceManager.GetString("Seite", resourceCulture); } }
        public static string SeiteEinePdf { get { return ResourceManager.GetString("SeiteEinePdf", resourceCulture); } }
        public static string Seiteneinstellungen { get { return ResourceManager.GetString("Seiteneinstellungen", resourceCulture); } }
        public static string StarkerFehlerKontaktieren { get { return ResourceManager.GetString("StarkerFehlerKontaktieren", resourceCulture); } }
        public static string Startwert { get { return ResourceManager.GetString("Startwert", resourceCulture); } }
        public static string TrennzeichenKolonLeerzeichen { get { return ResourceManager.GetString("TrennzeichenKolonLeerzeichen", resourceCulture); } }
        public static string UF { get { return ResourceManager.GetString("UF", resourceCulture); } }
        public static string Und { get { return ResourceManager.GetString("Und", resourceCulture); } }
        public static string VerbindungZuOutlookNichtMglichWirdAufFolgendenFehlerUmgestellt { get { return ResourceManager.GetString("VerbindungZuOutlookNichtMglichWirdAufFolgendenFehlerUmgestellt", resourceCulture); } }
        public static string Verbindungstest { get { return ResourceManager.GetString("Verbindungstest", resourceCulture); } }
        public static string ZaehlerverwaltungTitle { get { return ResourceManager.GetString("ZaehlerverwaltungTitle", resourceCulture); } }
        public static string Zeilenumbruch { get { return ResourceManager.GetString("Zeilenumbruch", resourceCulture); } }
        public static string shortDateTimeFormat { get { return ResourceManager.GetString("shortDateTimeFormat", resourceCulture); } }
        public static string OCRÄnderungenWerdenÜberschrieben { get { return ResourceManager.GetString("OCRÄnderungenWerdenÜberschrieben", resourceCulture); } }
    }
}
