namespace PDFShared {
    public partial class SharedGlobalStrings {
        
        public static string mitBOM {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839541251), resourceCulture);
            }
        }
        
        public static string MitOutlook {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839541264), resourceCulture);
            }
        }

        public static string MitOutlookStandardKontoVerwenden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839541345), resourceCulture);
            }
        }

        public static string Mittel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839541320), resourceCulture);
            }
        }

        public static string MittelBisZu30GradCPULastig {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556533), resourceCulture);
            }
        }

        public static string MittelCPULastig {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556502), resourceCulture);
            }
        }

        public static string MittelEmpfohlen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556492), resourceCulture);
            }
        }

        public static string Mo {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556578), resourceCulture);
            }
        }

        public static string MoFr {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556587), resourceCulture);
            }
        }

        public static string Monat {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556566), resourceCulture);
            }
        }

        public static string Monate {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556546), resourceCulture);
            }
        }

        public static string Monatsname {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556559), resourceCulture);
            }
        }

        public static string MonatsnameAbgekürzt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556416), resourceCulture);
            }
        }

        public static string MoSa {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556378), resourceCulture);
            }
        }

        public static string MSI {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556357), resourceCulture);
            }
        }

        public static string MustermannDe {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556367), resourceCulture);
            }
        }

        public static string nach {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556450), resourceCulture);
            }
        }

        public static string Nachgeholt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556461), resourceCulture);
            }
        }

        public static string NachholenInnerhalb {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556446), resourceCulture);
            }
        }

        public static string NachholenInnerhalbVon {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556279), resourceCulture);
            }
        }

        public static string NachLinks {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556243), resourceCulture);
            }
        }

        public static string NachOben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556227), resourceCulture);
            }
        }

        public static string NachRechts {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556338), resourceCulture);
            }
        }

        public static string Nachricht {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556323), resourceCulture);
            }
        }

        public static string NachrichtEnthältKeineAnhänge {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556307), resourceCulture);
            }
        }

        public static string NachrichtKonnteNichtEntschlüsseltWerden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556150), resourceCulture);
            }
        }

        public static string NachrichtSpeichern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556100), resourceCulture);
            }
        }

        public static string NachrichtWeitergeleitet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556221), resourceCulture);
            }
        }

        public static string NächsterVersuch {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556187), resourceCulture);
            }
        }

        public static string NächsterWertIstStartwertX {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839557041), resourceCulture);
            }
        }

        public static string NachUnten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839557009), resourceCulture);
            }
        }

        public static string NaechstesZeitfenster {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556993), resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839588498), resourceCulture);
            }
        }

        public static string NameDesElternordners {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839557116), resourceCulture);
            }
        }

        public static string Nein {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839557079), resourceCulture);
            }
        }

        public static string NeinAbgekürzt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839557058), resourceCulture);
            }
        }

        public static string NeueDateikonfiguration {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556918), resourceCulture);
            }
        }

        public static string NeueListe {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556883), resourceCulture);
            }
        }

        public static string NeueRegel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556867), resourceCulture);
            }
        }

        public static string NeuerZeitslot {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556979), resourceCulture);
            }
        }

        public static string NeuesProfil {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556967), resourceCulture);
            }
        }

        public static string NeuesSekundäresProfil {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556953), resourceCulture);
            }
        }

        public static string NichtAufDateigruppenWarten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556789), resourceCulture);
            }
        }

        public static string NichtAusgewertet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556758), resourceCulture);
            }
        }

        public static string ExtrahierteDaten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556749), resourceCulture);
            }
        }

        public static string MussEinenWertLiefern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556836), resourceCulture);
            }
        }

        public static string DarfKeinenWertLiefern {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556831), resourceCulture);
            }
        }

        public static string FilterExtraktionOhneKontext {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556667), resourceCulture);
            }
        }

        public static string FilterRegelNichtGefunden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556637), resourceCulture);
            }
        }

        public static string FilterRegelFortlaufendeNummerUnzulässig {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556732), resourceCulture);
            }
        }

        public static string FilterVerweistAufGelöschteRegel {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556682), resourceCulture);
            }
        }

        public static string und {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839596175), resourceCulture);
            }
        }

        public static string Extrahierung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555504), resourceCulture);
            }
        }

        public static string Wert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555459), resourceCulture);
            }
        }

        public static string FehlerBeiDerTemporärenTexterkennung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555470), resourceCulture);
            }
        }

        public static string OcrUnterstützung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555544), resourceCulture);
            }
        }

        public static string TemporäreTexterkennungAktivieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555535), resourceCulture);
            }
        }

        public static string OcrUnterstützungBeschreibung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555350), resourceCulture);
            }
        }

        public static string PrimäreSpracheDoppelpunkt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555449), resourceCulture);
            }
        }

        public static string SekundäreSpracheVerwendenDoppelpunkt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555417), resourceCulture);
            }
        }

        public static string TexterkennungBegrenzenAufDieErsten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555236), resourceCulture);
            }
        }

        public static string OcrUnterstützungNochNichtAktiviertFrage {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555213), resourceCulture);
            }
        }

        public static string OcrVorschauStatus {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555291), resourceCulture);
            }
        }

        public static string OcrVorschauStatusMitSeiten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555123), resourceCulture);
            }
        }

        public static string ScanOhneTextebeneHinweis {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555092), resourceCulture);
            }
        }

        public static string SeitenPlusLetzteSeite {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555187), resourceCulture);
            }
        }

        public static string KeineExtrahierungsregelnDefiniert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555183), resourceCulture);
            }
        }

        public static string NichtErlauben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556023), resourceCulture);
            }
        }

        public static string NichtGelaufen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556011), resourceCulture);
            }
        }

        public static string NichtGestartet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555999), resourceCulture);
            }
        }

        public static string NichtÜberschrieben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556084), resourceCulture);
            }
        }

        public static string NiedrigBisZu10Grad {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556077), resourceCulture);
            }
        }

        public static string NochNieVerarbeitet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839556038), resourceCulture);
            }
        }

        public static string Nummer {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555903), resourceCulture);
            }
        }

        public static string NummerAbgekürztMitPunkt {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555884), resourceCulture);
            }
        }

        public static string NummerierungAnfügen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555850), resourceCulture);
            }
        }

        public static string NummerMitFührendenNullen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555940), resourceCulture);
            }
        }

        public static string NurEinmalImZeitfensterVerarbeiten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555907), resourceCulture);
            }
        }

        public static string NurExtrahierungsereignisseAnzeigen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555755), resourceCulture);
            }
        }

        public static string NurFehlerAnzeigen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555828), resourceCulture);
            }
        }

        public static string NurFolgendeZeichenErlauben {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555820), resourceCulture);
            }
        }

        public static string NurInDasZielverzeichnisKopieren {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555789), resourceCulture);
            }
        }

        public static string NurProgrammstatusereignisseAnzeigen {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555603), resourceCulture);
            }
        }

        public static string Oberhalb {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555709), resourceCulture);
            }
        }

        public static string OCRSeitenanzahlWeichtAb {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555692), resourceCulture);
            }
        }

        public static string ODER {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839555658), resourceCulture);
            }
        }

        public static string Ohne {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554485), resourceCulture);
            }
        }

        public static string OhneDigitaleSignaturEinbetten {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554496), resourceCulture);
            }
        }

        public static string Ordner {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554436), resourceCulture);
            }
        }

        public static string Ordnername {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554545), resourceCulture);
            }
        }

        public static string OrdnerWeiterverarbeitet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554530), resourceCulture);
            }
        }

        public static string OtherProductsUrl {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554528), resourceCulture);
            }
        }

        public static string OutlookInstanzKonnteNichtErzeugtWerden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554359), resourceCulture);
            }
        }

        public static string OutlookIstAufDiesemPCNichtInstalliertDieProgrammausführungWirdJetztBeendet {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554308), resourceCulture);
            }
        }

        public static string OutlookKonnteNichtInstanziiertWerden {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554229), resourceCulture);
            }
        }

        public static string OutlookHinweisDienstbetrieb {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554208), resourceCulture);
            }
        }

        public static string OutlookHinweisZeitueberschreitung {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554274), resourceCulture);
            }
        }

        public static string OutlookHinweisNichtRegistriert {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554250), resourceCulture);
            }
        }

        public static string OutlookHinweisRechte {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554095), resourceCulture);
            }
        }

        public static string OutlookHinweisFehlercode {
            get {
                return ResourceManager.GetString(StringDecryptor.Decrypt(-839554058), resourceCulture);
            }
        }
    }
}
