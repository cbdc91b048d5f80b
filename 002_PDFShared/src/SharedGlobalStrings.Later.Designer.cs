namespace PDFShared {
    public partial class SharedGlobalStrings {
        
        public static string SicherungUnvollständig {
            get {
                return ResourceManager.GetString("SicherungUnvollständig", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SicherungMitÜbersprungenenDateien {
            get {
                return ResourceManager.GetString("SicherungMitÜbersprungenenDateien", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DateienMitTextebene {
            get {
                return ResourceManager.GetString("DateienMitTextebene", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string TextebeneUnverändertVerwenden {
            get {
                return ResourceManager.GetString("TextebeneUnverändertVerwenden", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string TextVollständigNeuErkennen {
            get {
                return ResourceManager.GetString("TextVollständigNeuErkennen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string TextebeneUnverändertVerwendenHinweis {
            get {
                return ResourceManager.GetString("TextebeneUnverändertVerwendenHinweis", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string TextInBildernZusätzlichErkennenHinweis {
            get {
                return ResourceManager.GetString("TextInBildernZusätzlichErkennenHinweis", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string TextVollständigNeuErkennenHinweis {
            get {
                return ResourceManager.GetString("TextVollständigNeuErkennenHinweis", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DateienMitKaumTextVerarbeiten {
            get {
                return ResourceManager.GetString("DateienMitKaumTextVerarbeiten", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ScanKaumTextHinweis {
            get {
                return ResourceManager.GetString("ScanKaumTextHinweis", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string ExcelAbfragelisteNichtLesbar {
            get {
                return ResourceManager.GetString("ExcelAbfragelisteNichtLesbar", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisExchangeOnlinePostfachNichtZugaenglich {
            get {
                return ResourceManager.GetString("HinweisExchangeOnlinePostfachNichtZugaenglich", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisExchangeOnlineAuthentifiziertesSmtpAus {
            get {
                return ResourceManager.GetString("HinweisExchangeOnlineAuthentifiziertesSmtpAus", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisExchangeOnlineSendenAls {
            get {
                return ResourceManager.GetString("HinweisExchangeOnlineSendenAls", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string AnmeldungVerworfenKeineTestnachricht {
            get {
                return ResourceManager.GetString("AnmeldungVerworfenKeineTestnachricht", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpPortPasstNichtZuSslSofort {
            get {
                return ResourceManager.GetString("HinweisSmtpPortPasstNichtZuSslSofort", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpPort465OhneSslSofort {
            get {
                return ResourceManager.GetString("HinweisSmtpPort465OhneSslSofort", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpServernameUnbekannt {
            get {
                return ResourceManager.GetString("HinweisSmtpServernameUnbekannt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpVerbindungAbgelehnt {
            get {
                return ResourceManager.GetString("HinweisSmtpVerbindungAbgelehnt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpServerNichtErreichbar {
            get {
                return ResourceManager.GetString("HinweisSmtpServerNichtErreichbar", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpZertifikatNichtGeprueft {
            get {
                return ResourceManager.GetString("HinweisSmtpZertifikatNichtGeprueft", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpAnmeldungAbgelehnt {
            get {
                return ResourceManager.GetString("HinweisSmtpAnmeldungAbgelehnt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpMicrosoft365KontotypExchangeOnline {
            get {
                return ResourceManager.GetString("HinweisSmtpMicrosoft365KontotypExchangeOnline", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpAbsenderAbgelehnt {
            get {
                return ResourceManager.GetString("HinweisSmtpAbsenderAbgelehnt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpAnmeldungErforderlich {
            get {
                return ResourceManager.GetString("HinweisSmtpAnmeldungErforderlich", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpVerschluesselungErforderlich {
            get {
                return ResourceManager.GetString("HinweisSmtpVerschluesselungErforderlich", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpKeineAnmeldungAufPort {
            get {
                return ResourceManager.GetString("HinweisSmtpKeineAnmeldungAufPort", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpStarttlsNichtVerfuegbar {
            get {
                return ResourceManager.GetString("HinweisSmtpStarttlsNichtVerfuegbar", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpNachrichtZuGross {
            get {
                return ResourceManager.GetString("HinweisSmtpNachrichtZuGross", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSmtpEmpfaengerAbgelehnt {
            get {
                return ResourceManager.GetString("HinweisSmtpEmpfaengerAbgelehnt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string VerarbeitungGestoppt {
            get {
                return ResourceManager.GetString("VerarbeitungGestoppt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string NachfolgendesProfilNichtGeprueft {
            get {
                return ResourceManager.GetString("NachfolgendesProfilNichtGeprueft", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string NachfolgendeProfileNichtGeprueft {
            get {
                return ResourceManager.GetString("NachfolgendeProfileNichtGeprueft", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string UndNWeitere {
            get {
                return ResourceManager.GetString("NundWeitere", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Trennwert {
            get {
                return ResourceManager.GetString("Trennwert", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Beispielwert {
            get {
                return ResourceManager.GetString("Beispielwert", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DateiGesperrtVonProgramm {
            get {
                return ResourceManager.GetString("DateiGesperrtVonProgramm", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DateiGesperrtNachWartezeit {
            get {
                return ResourceManager.GetString("DateiGesperrtNachWartezeit", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string PapierkorbLoeschenFehlgeschlagen {
            get {
                return ResourceManager.GetString("PapierkorbLoeschenFehlgeschlagen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string EinVersuch {
            get {
                return ResourceManager.GetString("EinVersuch", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DruckerNichtVerfuegbar {
            get {
                return ResourceManager.GetString("DruckerNichtVerfuegbar", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string DruckerWindowsMeldung {
            get {
                return ResourceManager.GetString("DruckerWindowsMeldung", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string EingebetteteDateienNichtÜbernommen {
            get {
                return ResourceManager.GetString("EingebetteteDateienNichtÜbernommen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSignaturUngültig {
            get {
                return ResourceManager.GetString("HinweisSignaturUngültig", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisSchutzEntfernt {
            get {
                return ResourceManager.GetString("HinweisSchutzEntfernt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SignierteDateiNichtVerändert {
            get {
                return ResourceManager.GetString("SignierteDateiNichtVerändert", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisPdfANichtErhalten {
            get {
                return ResourceManager.GetString("HinweisPdfANichtErhalten", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string PdfAUmwandlungGescheitert {
            get {
                return ResourceManager.GetString("PdfAUmwandlungGescheitert", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisPdfAUmwandlung {
            get {
                return ResourceManager.GetString("HinweisPdfAUmwandlung", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisPdfA3WegenAnlagen {
            get {
                return ResourceManager.GetString("HinweisPdfA3WegenAnlagen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisPdfATransparenzEntfernt {
            get {
                return ResourceManager.GetString("HinweisPdfATransparenzEntfernt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string AnlagenNichtEingebettet {
            get {
                return ResourceManager.GetString("AnlagenNichtEingebettet", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisPdfADateischutz {
            get {
                return ResourceManager.GetString("HinweisPdfADateischutz", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string PdfAUmwandlungInhaltFehlt {
            get {
                return ResourceManager.GetString("PdfAUmwandlungInhaltFehlt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string HinweisPdfAStufeWiederhergestellt {
            get {
                return ResourceManager.GetString("HinweisPdfAStufeWiederhergestellt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string PdfAFarbenOhneFarbprofil {
            get {
                return ResourceManager.GetString("PdfAFarbenOhneFarbprofil", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
    }
}
