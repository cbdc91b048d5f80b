namespace PDFShared {
    public partial class SharedGlobalStrings {
        
        public static string mitBOM {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839541251), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string MitOutlook {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839541264), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string MitOutlookStandardKontoVerwenden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839541345), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Mittel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839541320), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string MittelBisZu30GradCPULastig {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556533), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string MittelCPULastig {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556502), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string MittelEmpfohlen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556492), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Mo {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556578), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string MoFr {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556587), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Monat {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556566), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Monate {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556546), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Monatsname {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556559), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string MonatsnameAbgekürzt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556416), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string MoSa {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556378), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string MSI {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556357), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string MustermannDe {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556367), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string nach {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556450), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Nachgeholt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556461), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NachholenInnerhalb {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556446), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NachholenInnerhalbVon {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556279), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NachLinks {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556243), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NachOben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556227), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NachRechts {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556338), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Nachricht {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556323), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NachrichtEnthältKeineAnhänge {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556307), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NachrichtKonnteNichtEntschlüsseltWerden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556150), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NachrichtSpeichern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556100), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NachrichtWeitergeleitet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556221), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NächsterVersuch {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556187), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NächsterWertIstStartwertX {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839557041), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NachUnten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839557009), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NaechstesZeitfenster {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556993), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839588498), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NameDesElternordners {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839557116), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Nein {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839557079), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NeinAbgekürzt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839557058), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NeueDateikonfiguration {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556918), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NeueListe {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556883), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NeueRegel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556867), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NeuerZeitslot {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556979), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NeuesProfil {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556967), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NeuesSekundäresProfil {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556953), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NichtAufDateigruppenWarten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556789), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NichtAusgewertet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556758), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ExtrahierteDaten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556749), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string MussEinenWertLiefern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556836), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string DarfKeinenWertLiefern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556831), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FilterExtraktionOhneKontext {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556667), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FilterRegelNichtGefunden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556637), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FilterRegelFortlaufendeNummerUnzulässig {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556732), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FilterVerweistAufGelöschteRegel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556682), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string und {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839596175), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Extrahierung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555504), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Wert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555459), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeiDerTemporärenTexterkennung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555470), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OcrUnterstützung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555544), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string TemporäreTexterkennungAktivieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555535), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OcrUnterstützungBeschreibung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555350), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string PrimäreSpracheDoppelpunkt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555449), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string SekundäreSpracheVerwendenDoppelpunkt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555417), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string TexterkennungBegrenzenAufDieErsten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555236), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OcrUnterstützungNochNichtAktiviertFrage {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555213), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OcrVorschauStatus {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555291), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OcrVorschauStatusMitSeiten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555123), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ScanOhneTextebeneHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555092), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string SeitenPlusLetzteSeite {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555187), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string KeineExtrahierungsregelnDefiniert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555183), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NichtErlauben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556023), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NichtGelaufen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556011), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NichtGestartet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555999), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NichtÜberschrieben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556084), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NiedrigBisZu10Grad {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556077), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NochNieVerarbeitet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556038), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Nummer {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555903), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NummerAbgekürztMitPunkt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555884), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NummerierungAnfügen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555850), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NummerMitFührendenNullen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555940), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NurEinmalImZeitfensterVerarbeiten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555907), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NurExtrahierungsereignisseAnzeigen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555755), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NurFehlerAnzeigen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555828), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NurFolgendeZeichenErlauben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555820), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NurInDasZielverzeichnisKopieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555789), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string NurProgrammstatusereignisseAnzeigen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555603), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Oberhalb {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555709), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OCRSeitenanzahlWeichtAb {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555692), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ODER {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555658), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Ohne {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554485), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OhneDigitaleSignaturEinbetten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554496), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Ordner {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554436), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Ordnername {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554545), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OrdnerWeiterverarbeitet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554530), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OtherProductsUrl {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554528), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OutlookInstanzKonnteNichtErzeugtWerden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554359), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OutlookIstAufDiesemPCNichtInstalliertDieProgrammausführungWirdJetztBeendet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554308), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OutlookKonnteNichtInstanziiertWerden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554229), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OutlookHinweisDienstbetrieb {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554208), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OutlookHinweisZeitueberschreitung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554274), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OutlookHinweisNichtRegistriert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554250), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OutlookHinweisRechte {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554095), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string OutlookHinweisFehlercode {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554058), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
    }
}
