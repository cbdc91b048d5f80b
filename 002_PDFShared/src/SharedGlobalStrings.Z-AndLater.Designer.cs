namespace PDFShared {
    public partial class SharedGlobalStrings {
        
        public static string ZahlLiegtNichtZwischen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559485), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Zeichen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559450), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Zeichenanzahl {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559432), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Zeile {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559548), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Zeilen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559528), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Zeit {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559509), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZeitfensterAktiv {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559520), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZeitlimitFürDateiverarbeitungÜberschrittenXSekunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559351), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Zeitplan {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559409), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Zeitraum {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559424), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZeitslotEntfernen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559407), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Zentriert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559367), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Zertifikat {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559223), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatAbgelaufen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527426), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatAuswählen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559208), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatdateiNichtAngegeben {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527584), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatDateiPFX {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559170), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatGültig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559291), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatNichtAusgewählt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527746), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatNichtGefunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527586), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatOhnePrivatenSchlüssel {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527484), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatPasswort {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559250), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatPasswortFalsch {
            get {
                return ResourceManager.GetString(StringTable.Get(-839527645), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatQuelle {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559243), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZertifikatTesten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560098), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Ziffer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560089), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZuDruckendeSeitenAußerhalb {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560070), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZUGFeRDDateien {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560167), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZUGFeRDDateiErzeugen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560156), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZUGFeRDDateiErzeugt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559991), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZUGFeRDVersion {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559953), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZuPDFA3bKonvertiert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559942), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZusaetzlicherDurchlauf {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560064), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Zusammenfassung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839560029), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZusammengefügteDateien {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559859), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string zwischen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559856), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string AnwendungsdatenverzeichnisNichtVorhanden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559839), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OptionenNeuLadenFehlgeschlagen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559918), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SchreibpauseNichtBestaetigt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559731), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string KeineZahlImTextGefunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559701), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string VieleGleicheZielnamenWarnung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559795), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string WeitereGleichartigeMeldungenUnterdrückt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559766), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string InDatenbankSpeichern {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558564), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string InDatenbankGespeichert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558559), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankEinträge {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558652), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankVerbindungNichtKonfiguriert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558612), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankTabelleNichtAngegeben {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558463), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankKeineSpaltenZugeordnet {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558404), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankBefehlLeer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558506), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Spalte {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558468), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Spalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558321), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankNichtVorhandenOderKeinZugriff {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558335), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankAnmeldungFehlgeschlagen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558284), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankSchluesselspalteFehlt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558355), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankSchluesselwertLeer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558200), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankDatensatzUebersprungen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558170), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DatenbankDatensatzAktualisiert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558272), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string KeinEintragFürWertInCSVDatei {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558213), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungBetreff {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559080), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungMeldung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559052), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungNochNie {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559152), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungLetzteVerarbeitung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558964), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungBetreffMehrere {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558915), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungMeldungMehrere {
            get {
                return ResourceManager.GetString(StringTable.Get(-839559022), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungZeile {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558841), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungWeitere {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558811), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungEingangNachgeholt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558911), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungNachholHinweis {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558861), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ProfilOhneVerarbeitungHinweis {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558680), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string KeinProfilZugeordnet {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558780), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZentraleProfildateiInVersion2Gespeichert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558743), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZentralVerwalteteProfildatei {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557542), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string TextInBildernZusätzlichErkennen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557513), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OcrSpracheNichtVerfuegbar {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557615), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OcrSpracheNichtUnterstuetzt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557583), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OcrSprachpaketUngueltig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557393), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OcrSprachpaketUnvollstaendig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557391), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OcrSprachpaketZeitueberschreitung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557458), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OcrSprachpaketServerFehler {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557306), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OcrSprachpaketKeineVerbindung {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557275), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OcrSprachpaketInstallationLaeuft {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557375), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OutlookVerbindungBeimSendenAbgebrochen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557318), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OutlookNachVerbindungsabbruchGesendet {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557139), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OutlookNachVerbindungsabbruchBereitsUebergeben {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557247), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OutlookNachVerbindungsabbruchNichtMehrInEntwuerfen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558068), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OutlookNachVerbindungsabbruchInGesendeteElemente {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558029), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string OutlookVerbindungAbgebrochenNachrichtNichtGefunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558084), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DienstSiehtLaufwerkNicht {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557917), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZentraleProfildateiAenderungenVorgemerkt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839558012), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZentraleProfildateiAenderungenNachgeholt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557963), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ZentraleProfildateiAnderswoGeaendertUebernommen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557786), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string KennwortNichtImWindowsTresor {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557872), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string KennwortEMailKontoBenachrichtigungen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557683), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string KennwortEMailKontoDateiversand {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557662), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string KennwortSMIMEBenachrichtigungen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557731), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string KennwortSMIMEDateiversand {
            get {
                return ResourceManager.GetString(StringTable.Get(-839557705), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string KennwortGlobalePasswortliste {
            get {
                return ResourceManager.GetString(StringTable.Get(-839572905), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
    }
}
