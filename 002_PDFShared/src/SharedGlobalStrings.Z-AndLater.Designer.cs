namespace PDFShared {
    public partial class SharedGlobalStrings {
        
        public static string ZahlLiegtNichtZwischen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559485), resourceCulture);
            }
        }
        
        public static string Zeichen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559450), resourceCulture);
            }
        }
        
        public static string Zeichenanzahl {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559432), resourceCulture);
            }
        }
        
        public static string Zeile {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559548), resourceCulture);
            }
        }
        
        public static string Zeilen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559528), resourceCulture);
            }
        }
        
        public static string Zeit {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559509), resourceCulture);
            }
        }
        
        public static string ZeitfensterAktiv {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559520), resourceCulture);
            }
        }
        
        public static string ZeitlimitFürDateiverarbeitungÜberschrittenXSekunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559351), resourceCulture);
            }
        }
        
        public static string Zeitplan {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559409), resourceCulture);
            }
        }
        
        public static string Zeitraum {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559424), resourceCulture);
            }
        }
        
        public static string ZeitslotEntfernen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559407), resourceCulture);
            }
        }
        
        public static string Zentriert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559367), resourceCulture);
            }
        }
        
        public static string Zertifikat {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559223), resourceCulture);
            }
        }
        
        public static string ZertifikatAbgelaufen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527426), resourceCulture);
            }
        }
        
        public static string ZertifikatAuswählen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559208), resourceCulture);
            }
        }
        
        public static string ZertifikatdateiNichtAngegeben {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527584), resourceCulture);
            }
        }
        
        public static string ZertifikatDateiPFX {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559170), resourceCulture);
            }
        }
        
        public static string ZertifikatGültig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559291), resourceCulture);
            }
        }
        
        public static string ZertifikatNichtAusgewählt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527746), resourceCulture);
            }
        }
        
        public static string ZertifikatNichtGefunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527586), resourceCulture);
            }
        }
        
        public static string ZertifikatOhnePrivatenSchlüssel {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527484), resourceCulture);
            }
        }
        
        public static string ZertifikatPasswort {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559250), resourceCulture);
            }
        }
        
        public static string ZertifikatPasswortFalsch {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527645), resourceCulture);
            }
        }
        
        public static string ZertifikatQuelle {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559243), resourceCulture);
            }
        }
        
        public static string ZertifikatTesten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560098), resourceCulture);
            }
        }
        
        public static string Ziffer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560089), resourceCulture);
            }
        }
        
        public static string ZuDruckendeSeitenAußerhalb {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560070), resourceCulture);
            }
        }
        
        public static string ZUGFeRDDateien {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560167), resourceCulture);
            }
        }
        
        public static string ZUGFeRDDateiErzeugen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560156), resourceCulture);
            }
        }
        
        public static string ZUGFeRDDateiErzeugt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559991), resourceCulture);
            }
        }
        
        public static string ZUGFeRDVersion {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559953), resourceCulture);
            }
        }
        
        public static string ZuPDFA3bKonvertiert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559942), resourceCulture);
            }
        }
        
        public static string ZusaetzlicherDurchlauf {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560064), resourceCulture);
            }
        }
        
        public static string Zusammenfassung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560029), resourceCulture);
            }
        }
        
        public static string ZusammengefügteDateien {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559859), resourceCulture);
            }
        }
        
        public static string zwischen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559856), resourceCulture);
            }
        }
        
        public static string AnwendungsdatenverzeichnisNichtVorhanden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559839), resourceCulture);
            }
        }
        
        public static string OptionenNeuLadenFehlgeschlagen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559918), resourceCulture);
            }
        }
        
        public static string SchreibpauseNichtBestaetigt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559731), resourceCulture);
            }
        }
        
        public static string KeineZahlImTextGefunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559701), resourceCulture);
            }
        }
        
        public static string VieleGleicheZielnamenWarnung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559795), resourceCulture);
            }
        }
        
        public static string WeitereGleichartigeMeldungenUnterdrückt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559766), resourceCulture);
            }
        }
        
        public static string InDatenbankSpeichern {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558564), resourceCulture);
            }
        }
        
        public static string InDatenbankGespeichert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558559), resourceCulture);
            }
        }
        
        public static string DatenbankEinträge {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558652), resourceCulture);
            }
        }
        
        public static string DatenbankVerbindungNichtKonfiguriert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558612), resourceCulture);
            }
        }
        
        public static string DatenbankTabelleNichtAngegeben {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558463), resourceCulture);
            }
        }
        
        public static string DatenbankKeineSpaltenZugeordnet {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558404), resourceCulture);
            }
        }
        
        public static string DatenbankBefehlLeer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558506), resourceCulture);
            }
        }
        
        public static string Spalte {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558468), resourceCulture);
            }
        }
        
        public static string Spalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558321), resourceCulture);
            }
        }
        
        public static string DatenbankNichtVorhandenOderKeinZugriff {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558335), resourceCulture);
            }
        }
        
        public static string DatenbankAnmeldungFehlgeschlagen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558284), resourceCulture);
            }
        }
        
        public static string DatenbankSchluesselspalteFehlt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558355), resourceCulture);
            }
        }
        
        public static string DatenbankSchluesselwertLeer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558200), resourceCulture);
            }
        }
        
        public static string DatenbankDatensatzUebersprungen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558170), resourceCulture);
            }
        }
        
        public static string DatenbankDatensatzAktualisiert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558272), resourceCulture);
            }
        }
        
        public static string KeinEintragFürWertInCSVDatei {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558213), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungBetreff {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559080), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungMeldung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559052), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungNochNie {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559152), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungLetzteVerarbeitung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558964), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungBetreffMehrere {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558915), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungMeldungMehrere {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559022), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungZeile {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558841), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungWeitere {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558811), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungEingangNachgeholt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558911), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungNachholHinweis {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558861), resourceCulture);
            }
        }
        
        public static string ProfilOhneVerarbeitungHinweis {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558680), resourceCulture);
            }
        }
        
        public static string KeinProfilZugeordnet {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558780), resourceCulture);
            }
        }
        
        public static string ZentraleProfildateiInVersion2Gespeichert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558743), resourceCulture);
            }
        }
        
        public static string ZentralVerwalteteProfildatei {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557542), resourceCulture);
            }
        }
        
        public static string TextInBildernZusätzlichErkennen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557513), resourceCulture);
            }
        }
        
        public static string OcrSpracheNichtVerfuegbar {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557615), resourceCulture);
            }
        }
        
        public static string OcrSpracheNichtUnterstuetzt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557583), resourceCulture);
            }
        }
        
        public static string OcrSprachpaketUngueltig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557393), resourceCulture);
            }
        }
        
        public static string OcrSprachpaketUnvollstaendig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557391), resourceCulture);
            }
        }
        
        public static string OcrSprachpaketZeitueberschreitung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557458), resourceCulture);
            }
        }
        
        public static string OcrSprachpaketServerFehler {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557306), resourceCulture);
            }
        }
        
        public static string OcrSprachpaketKeineVerbindung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557275), resourceCulture);
            }
        }
        
        public static string OcrSprachpaketInstallationLaeuft {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557375), resourceCulture);
            }
        }
        
        public static string OutlookVerbindungBeimSendenAbgebrochen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557318), resourceCulture);
            }
        }
        
        public static string OutlookNachVerbindungsabbruchGesendet {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557139), resourceCulture);
            }
        }
        
        public static string OutlookNachVerbindungsabbruchBereitsUebergeben {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557247), resourceCulture);
            }
        }
        
        public static string OutlookNachVerbindungsabbruchNichtMehrInEntwuerfen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558068), resourceCulture);
            }
        }
        
        public static string OutlookNachVerbindungsabbruchInGesendeteElemente {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558029), resourceCulture);
            }
        }
        
        public static string OutlookVerbindungAbgebrochenNachrichtNichtGefunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558084), resourceCulture);
            }
        }
        
        public static string DienstSiehtLaufwerkNicht {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557917), resourceCulture);
            }
        }
        
        public static string ZentraleProfildateiAenderungenVorgemerkt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558012), resourceCulture);
            }
        }
        
        public static string ZentraleProfildateiAenderungenNachgeholt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557963), resourceCulture);
            }
        }
        
        public static string ZentraleProfildateiAnderswoGeaendertUebernommen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557786), resourceCulture);
            }
        }
        
        public static string KennwortNichtImWindowsTresor {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557872), resourceCulture);
            }
        }
        
        public static string KennwortEMailKontoBenachrichtigungen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557683), resourceCulture);
            }
        }
        
        public static string KennwortEMailKontoDateiversand {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557662), resourceCulture);
            }
        }
        
        public static string KennwortSMIMEBenachrichtigungen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557731), resourceCulture);
            }
        }
        
        public static string KennwortSMIMEDateiversand {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557705), resourceCulture);
            }
        }
        
        public static string KennwortGlobalePasswortliste {
            get {
                return ResourceManager.GetString(StringTable.Get(-839572905), resourceCulture);
            }
        }
    }
}
