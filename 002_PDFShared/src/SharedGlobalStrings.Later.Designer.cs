namespace PDFShared {
    public partial class SharedGlobalStrings {
        
        public static string SicherungUnvollständig {
            get {
                return ResourceManager.GetString("SicherungUnvollständig", resourceCulture);
            }
        }
        
        public static string SicherungMitÜbersprungenenDateien {
            get {
                return ResourceManager.GetString("SicherungMitÜbersprungenenDateien", resourceCulture);
            }
        }
        
        public static string DateienMitTextebene {
            get {
                return ResourceManager.GetString("DateienMitTextebene", resourceCulture);
            }
        }
        
        public static string TextebeneUnverändertVerwenden {
            get {
                return ResourceManager.GetString("TextebeneUnverändertVerwenden", resourceCulture);
            }
        }
        
        public static string TextVollständigNeuErkennen {
            get {
                return ResourceManager.GetString("TextVollständigNeuErkennen", resourceCulture);
            }
        }
        
        public static string TextebeneUnverändertVerwendenHinweis {
            get {
                return ResourceManager.GetString("TextebeneUnverändertVerwendenHinweis", resourceCulture);
            }
        }
        
        public static string TextInBildernZusätzlichErkennenHinweis {
            get {
                return ResourceManager.GetString("TextInBildernZusätzlichErkennenHinweis", resourceCulture);
            }
        }
        
        public static string TextVollständigNeuErkennenHinweis {
            get {
                return ResourceManager.GetString("TextVollständigNeuErkennenHinweis", resourceCulture);
            }
        }
        
        public static string DateienMitKaumTextVerarbeiten {
            get {
                return ResourceManager.GetString("DateienMitKaumTextVerarbeiten", resourceCulture);
            }
        }
        
        public static string ScanKaumTextHinweis {
            get {
                return ResourceManager.GetString("ScanKaumTextHinweis", resourceCulture);
            }
        }
        
        public static string ExcelAbfragelisteNichtLesbar {
            get {
                return ResourceManager.GetString("ExcelAbfragelisteNichtLesbar", resourceCulture);
            }
        }
        
        public static string HinweisExchangeOnlinePostfachNichtZugaenglich {
            get {
                return ResourceManager.GetString("HinweisExchangeOnlinePostfachNichtZugaenglich", resourceCulture);
            }
        }
        
        public static string HinweisExchangeOnlineAuthentifiziertesSmtpAus {
            get {
                return ResourceManager.GetString("HinweisExchangeOnlineAuthentifiziertesSmtpAus", resourceCulture);
            }
        }
        
        public static string HinweisExchangeOnlineSendenAls {
            get {
                return ResourceManager.GetString("HinweisExchangeOnlineSendenAls", resourceCulture);
            }
        }
        
        public static string AnmeldungVerworfenKeineTestnachricht {
            get {
                return ResourceManager.GetString("AnmeldungVerworfenKeineTestnachricht", resourceCulture);
            }
        }
        
        public static string HinweisSmtpPortPasstNichtZuSslSofort {
            get {
                return ResourceManager.GetString("HinweisSmtpPortPasstNichtZuSslSofort", resourceCulture);
            }
        }
        
        public static string HinweisSmtpPort465OhneSslSofort {
            get {
                return ResourceManager.GetString("HinweisSmtpPort465OhneSslSofort", resourceCulture);
            }
        }
        
        public static string HinweisSmtpServernameUnbekannt {
            get {
                return ResourceManager.GetString("HinweisSmtpServernameUnbekannt", resourceCulture);
            }
        }
        
        public static string HinweisSmtpVerbindungAbgelehnt {
            get {
                return ResourceManager.GetString("HinweisSmtpVerbindungAbgelehnt", resourceCulture);
            }
        }
        
        public static string HinweisSmtpServerNichtErreichbar {
            get {
                return ResourceManager.GetString("HinweisSmtpServerNichtErreichbar", resourceCulture);
            }
        }
        
        public static string HinweisSmtpZertifikatNichtGeprueft {
            get {
                return ResourceManager.GetString("HinweisSmtpZertifikatNichtGeprueft", resourceCulture);
            }
        }
        
        public static string HinweisSmtpAnmeldungAbgelehnt {
            get {
                return ResourceManager.GetString("HinweisSmtpAnmeldungAbgelehnt", resourceCulture);
            }
        }
        
        public static string HinweisSmtpMicrosoft365KontotypExchangeOnline {
            get {
                return ResourceManager.GetString("HinweisSmtpMicrosoft365KontotypExchangeOnline", resourceCulture);
            }
        }
        
        public static string HinweisSmtpAbsenderAbgelehnt {
            get {
                return ResourceManager.GetString("HinweisSmtpAbsenderAbgelehnt", resourceCulture);
            }
        }
        
        public static string HinweisSmtpAnmeldungErforderlich {
            get {
                return ResourceManager.GetString("HinweisSmtpAnmeldungErforderlich", resourceCulture);
            }
        }
        
        public static string HinweisSmtpVerschluesselungErforderlich {
            get {
                return ResourceManager.GetString("HinweisSmtpVerschluesselungErforderlich", resourceCulture);
            }
        }
        
        public static string HinweisSmtpKeineAnmeldungAufPort {
            get {
                return ResourceManager.GetString("HinweisSmtpKeineAnmeldungAufPort", resourceCulture);
            }
        }
        
        public static string HinweisSmtpStarttlsNichtVerfuegbar {
            get {
                return ResourceManager.GetString("HinweisSmtpStarttlsNichtVerfuegbar", resourceCulture);
            }
        }
        
        public static string HinweisSmtpNachrichtZuGross {
            get {
                return ResourceManager.GetString("HinweisSmtpNachrichtZuGross", resourceCulture);
            }
        }
        
        public static string HinweisSmtpEmpfaengerAbgelehnt {
            get {
                return ResourceManager.GetString("HinweisSmtpEmpfaengerAbgelehnt", resourceCulture);
            }
        }
        
        public static string VerarbeitungGestoppt {
            get {
                return ResourceManager.GetString("VerarbeitungGestoppt", resourceCulture);
            }
        }
        
        public static string NachfolgendesProfilNichtGeprueft {
            get {
                return ResourceManager.GetString("NachfolgendesProfilNichtGeprueft", resourceCulture);
            }
        }
        
        public static string NachfolgendeProfileNichtGeprueft {
            get {
                return ResourceManager.GetString("NachfolgendeProfileNichtGeprueft", resourceCulture);
            }
        }
        
        public static string UndNWeitere {
            get {
                return ResourceManager.GetString("NundWeitere", resourceCulture);
            }
        }
        
        public static string Trennwert {
            get {
                return ResourceManager.GetString("Trennwert", resourceCulture);
            }
        }
        
        public static string Beispielwert {
            get {
                return ResourceManager.GetString("Beispielwert", resourceCulture);
            }
        }
        
        public static string DateiGesperrtVonProgramm {
            get {
                return ResourceManager.GetString("DateiGesperrtVonProgramm", resourceCulture);
            }
        }
        
        public static string DateiGesperrtNachWartezeit {
            get {
                return ResourceManager.GetString("DateiGesperrtNachWartezeit", resourceCulture);
            }
        }
        
        public static string PapierkorbLoeschenFehlgeschlagen {
            get {
                return ResourceManager.GetString("PapierkorbLoeschenFehlgeschlagen", resourceCulture);
            }
        }
        
        public static string EinVersuch {
            get {
                return ResourceManager.GetString("EinVersuch", resourceCulture);
            }
        }
        
        public static string DruckerNichtVerfuegbar {
            get {
                return ResourceManager.GetString("DruckerNichtVerfuegbar", resourceCulture);
            }
        }
        
        public static string DruckerWindowsMeldung {
            get {
                return ResourceManager.GetString("DruckerWindowsMeldung", resourceCulture);
            }
        }
        
        public static string EingebetteteDateienNichtÜbernommen {
            get {
                return ResourceManager.GetString("EingebetteteDateienNichtÜbernommen", resourceCulture);
            }
        }
        
        public static string HinweisSignaturUngültig {
            get {
                return ResourceManager.GetString("HinweisSignaturUngültig", resourceCulture);
            }
        }
        
        public static string HinweisSchutzEntfernt {
            get {
                return ResourceManager.GetString("HinweisSchutzEntfernt", resourceCulture);
            }
        }
        
        public static string SignierteDateiNichtVerändert {
            get {
                return ResourceManager.GetString("SignierteDateiNichtVerändert", resourceCulture);
            }
        }
        
        public static string HinweisPdfANichtErhalten {
            get {
                return ResourceManager.GetString("HinweisPdfANichtErhalten", resourceCulture);
            }
        }
        
        public static string PdfAUmwandlungGescheitert {
            get {
                return ResourceManager.GetString("PdfAUmwandlungGescheitert", resourceCulture);
            }
        }
        
        public static string HinweisPdfAUmwandlung {
            get {
                return ResourceManager.GetString("HinweisPdfAUmwandlung", resourceCulture);
            }
        }
        
        public static string HinweisPdfA3WegenAnlagen {
            get {
                return ResourceManager.GetString("HinweisPdfA3WegenAnlagen", resourceCulture);
            }
        }
        
        public static string HinweisPdfATransparenzEntfernt {
            get {
                return ResourceManager.GetString("HinweisPdfATransparenzEntfernt", resourceCulture);
            }
        }
        
        public static string AnlagenNichtEingebettet {
            get {
                return ResourceManager.GetString("AnlagenNichtEingebettet", resourceCulture);
            }
        }
        
        public static string HinweisPdfADateischutz {
            get {
                return ResourceManager.GetString("HinweisPdfADateischutz", resourceCulture);
            }
        }
        
        public static string PdfAUmwandlungInhaltFehlt {
            get {
                return ResourceManager.GetString("PdfAUmwandlungInhaltFehlt", resourceCulture);
            }
        }
        
        public static string HinweisPdfAStufeWiederhergestellt {
            get {
                return ResourceManager.GetString("HinweisPdfAStufeWiederhergestellt", resourceCulture);
            }
        }
        
        public static string PdfAFarbenOhneFarbprofil {
            get {
                return ResourceManager.GetString("PdfAFarbenOhneFarbprofil", resourceCulture);
            }
        }
    }
}
