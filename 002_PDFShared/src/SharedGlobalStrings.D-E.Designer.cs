namespace PDFShared {
    using System;


    public partial class SharedGlobalStrings {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei nicht gefunden ähnelt.
        /// </summary>
        public static string DateiNichtGefunden {
            get {
                return ResourceManager.GetString("DateiNichtGefunden", resourceCulture);
            }
        }
        
        public static string DateischutzÄndern {
            get {
                return ResourceManager.GetString("DateischutzÄndern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateischutzänderungen ähnelt.
        /// </summary>
        public static string Dateischutzänderungen {
            get {
                return ResourceManager.GetString("Dateischutzänderungen", resourceCulture);
            }
        }
        
        public static string DateischutzGeändert {
            get {
                return ResourceManager.GetString("DateischutzGeändert", resourceCulture);
            }
        }
        
        public static string DateiÜberprüfen {
            get {
                return ResourceManager.GetString("DateiÜberprüfen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei umbenannt in ähnelt.
        /// </summary>
        public static string DateiUmbenanntIn {
            get {
                return ResourceManager.GetString("DateiUmbenanntIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei umbenennen ähnelt.
        /// </summary>
        public static string DateiUmbenennen {
            get {
                return ResourceManager.GetString("DateiUmbenennen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei verschieben ähnelt.
        /// </summary>
        public static string DateiVerschieben {
            get {
                return ResourceManager.GetString("DateiVerschieben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei verschoben ähnelt.
        /// </summary>
        public static string DateiVerschoben {
            get {
                return ResourceManager.GetString("DateiVerschoben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei versenden ähnelt.
        /// </summary>
        public static string DateiVersenden {
            get {
                return ResourceManager.GetString("DateiVersenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei gesendet an ähnelt.
        /// </summary>
        public static string DateiVersendetAn {
            get {
                return ResourceManager.GetString("DateiVersendetAn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateiversendungen ähnelt.
        /// </summary>
        public static string Dateiversendungen {
            get {
                return ResourceManager.GetString("Dateiversendungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei weiterverarbeitet ähnelt.
        /// </summary>
        public static string DateiWeiterverarbeitet {
            get {
                return ResourceManager.GetString("DateiWeiterverarbeitet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei wurde ignoriert ähnelt.
        /// </summary>
        public static string DateiWurdeIgnoriert {
            get {
                return ResourceManager.GetString("DateiWurdeIgnoriert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten aus Dokumententext ermitteln ähnelt.
        /// </summary>
        public static string DatenAusDokumententextErmitteln {
            get {
                return ResourceManager.GetString("DatenAusDokumententextErmitteln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten aus QR- oder Barcode ermitteln ähnelt.
        /// </summary>
        public static string DatenAusQROderBarcodeErmitteln {
            get {
                return ResourceManager.GetString("DatenAusQROderBarcodeErmitteln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenbereich ist ungültig ähnelt.
        /// </summary>
        public static string DatenbereichIstUngueltig {
            get {
                return ResourceManager.GetString("DatenbereichIstUngueltig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum ähnelt.
        /// </summary>
        public static string Datum {
            get {
                return ResourceManager.GetString("Datum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum kann nicht konvertiert werden ähnelt.
        /// </summary>
        public static string DatumKannNichtKonvertiertWerden {
            get {
                return ResourceManager.GetString("DatumKannNichtKonvertiertWerden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum liegt nicht zwischen ähnelt.
        /// </summary>
        public static string DatumLiegtNichtZwischen {
            get {
                return ResourceManager.GetString("DatumLiegtNichtZwischen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer ähnelt.
        /// </summary>
        public static string Dauer {
            get {
                return ResourceManager.GetString("Dauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Debugmeldung ähnelt.
        /// </summary>
        public static string DebugMeldung {
            get {
                return ResourceManager.GetString("DebugMeldung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die den Text ähnelt.
        /// </summary>
        public static string denText {
            get {
                return ResourceManager.GetString("denText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Testzeitraum ist abgelaufen für den ähnelt.
        /// </summary>
        public static string DerTestzeitraumIstAbgelaufenFürDen {
            get {
                return ResourceManager.GetString("DerTestzeitraumIstAbgelaufenFürDen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Woche ähnelt.
        /// </summary>
        public static string DerWoche {
            get {
                return ResourceManager.GetString("DerWoche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Des Jahres ähnelt.
        /// </summary>
        public static string DesJahres {
            get {
                return ResourceManager.GetString("DesJahres", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Des Monats ähnelt.
        /// </summary>
        public static string DesMonats {
            get {
                return ResourceManager.GetString("DesMonats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Details ähnelt.
        /// </summary>
        public static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        
        public static string Di {
            get {
                return ResourceManager.GetString("Di", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Änderung der Sprache erfordert einen Neustart des Programms ähnelt.
        /// </summary>
        public static string DieÄnderungDerSpracheErfordertEinenNeustartDesProgramms {
            get {
                return ResourceManager.GetString("DieÄnderungDerSpracheErfordertEinenNeustartDesProgramms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Demo-Version ist auf drei abgelaufen ähnelt.
        /// </summary>
        public static string DieDemoVersionIstAufDrei {
            get {
                return ResourceManager.GetString("DieDemoVersionIstAufDrei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Fortsetzung des Dienstes steht aus ähnelt.
        /// </summary>
        public static string DieFortsetzungDesDienstesStehtAus {
            get {
                return ResourceManager.GetString("DieFortsetzungDesDienstesStehtAus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Gruppe enthält keine sekundären Dateien ähnelt.
        /// </summary>
        public static string DieGruppeEnthältKeineSekundärenDateien {
            get {
                return ResourceManager.GetString("DieGruppeEnthältKeineSekundärenDateien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die letzten X Tage ähnelt.
        /// </summary>
        public static string DieLetztenXTage {
            get {
                return ResourceManager.GetString("DieLetztenXTage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die primäre Datei erfüllt nicht die Filterkriterien ähnelt.
        /// </summary>
        public static string DiePrimäreDateiErfülltNichtDieFilterkriterien {
            get {
                return ResourceManager.GetString("DiePrimäreDateiErfülltNichtDieFilterkriterien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Digitale Signatur beibehalten ähnelt.
        /// </summary>
        public static string DigitaleSignaturBeibehalten {
            get {
                return ResourceManager.GetString("DigitaleSignaturBeibehalten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Do ähnelt.
        /// </summary>
        public static string Do {
            get {
                return ResourceManager.GetString("Do", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokument darf keinen Barcode enthalten ähnelt.
        /// </summary>
        public static string DokumentDarfKeinenBarcodeEnthalten {
            get {
                return ResourceManager.GetString("DokumentDarfKeinenBarcodeEnthalten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokumententext ähnelt.
        /// </summary>
        public static string Dokumententext {
            get {
                return ResourceManager.GetString("Dokumententext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokumententextabfrage ähnelt.
        /// </summary>
        public static string DokumententextAbfrage {
            get {
                return ResourceManager.GetString("DokumententextAbfrage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokumententext lesen ähnelt.
        /// </summary>
        public static string DokumententextLesen {
            get {
                return ResourceManager.GetString("DokumententextLesen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokumententextposition ähnelt.
        /// </summary>
        public static string DokumententextPosition {
            get {
                return ResourceManager.GetString("DokumententextPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokumententextschlüsselwort ähnelt.
        /// </summary>
        public static string DokumententextSchlüsselwort {
            get {
                return ResourceManager.GetString("DokumententextSchlüsselwort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokumententextseitentext ähnelt.
        /// </summary>
        public static string DokumententextSeitentext {
            get {
                return ResourceManager.GetString("DokumententextSeitentext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokumentenext enthält keinen Text ähnelt.
        /// </summary>
        public static string DokumentEnthältKeinenText {
            get {
                return ResourceManager.GetString("DokumentEnthältKeinenText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Dokument ist unverändert ähnelt.
        /// </summary>
        public static string DokumentIstUnverändert {
            get {
                return ResourceManager.GetString("DokumentIstUnverändert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokument ist unverändert- Schlüsselwpord nicht enthalten ähnelt.
        /// </summary>
        public static string DokumentIstUnverändertSchlüsselwortNichtEnthalten {
            get {
                return ResourceManager.GetString("DokumentIstUnverändertSchlüsselwortNichtEnthalten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Dokument konnte nicht zum Drucken geöffnet werden ähnelt.
        /// </summary>
        public static string DokumentKonnteNichtZumDruckenGeöffnetWerden {
            get {
                return ResourceManager.GetString("DokumentKonnteNichtZumDruckenGeöffnetWerden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Dokument konnte nicht zum Extrahieren der Anlagen geöffnet werden ähnelt.
        /// </summary>
        public static string DokumentKonnteNichtZumExtrahierenDerAnhängeGeöffnetWerden {
            get {
                return ResourceManager.GetString("DokumentKonnteNichtZumExtrahierenDerAnhängeGeöffnetWerden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Dokument konnte nicht zum Verschlüsseln geöffnet werden ähnelt.
        /// </summary>
        public static string DokumentKonnteNichtZumVerschlüsselnGeöffnetWerden {
            get {
                return ResourceManager.GetString("DokumentKonnteNichtZumVerschlüsselnGeöffnetWerden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokumentenext enthält keinen Text oder Barcode ähnelt.
        /// </summary>
        public static string DokumentMussEinenBarcodeEnthalten {
            get {
                return ResourceManager.GetString("DokumentMussEinenBarcodeEnthalten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Doppelklick zeigt Details ähnelt.
        /// </summary>
        public static string DoppelklickZeigtDetails {
            get {
                return ResourceManager.GetString("DoppelklickZeigtDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die -Druck ähnelt.
        /// </summary>
        public static string DruckDateiSuffix {
            get {
                return ResourceManager.GetString("DruckDateiSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drucken ähnelt.
        /// </summary>
        public static string Drucken {
            get {
                return ResourceManager.GetString("Drucken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drucker ähnelt.
        /// </summary>
        public static string Drucker {
            get {
                return ResourceManager.GetString("Drucker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die durch das Regex Ergebnis ähnelt.
        /// </summary>
        public static string durchDasRegexErgebnis {
            get {
                return ResourceManager.GetString("durchDasRegexErgebnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die durch den Text ähnelt.
        /// </summary>
        public static string durchDenText {
            get {
                return ResourceManager.GetString("durchDenText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchsuchbar gemachte Dateien ähnelt.
        /// </summary>
        public static string DurchsuchbarGemachteDateien {
            get {
                return ResourceManager.GetString("DurchsuchbarGemachteDateien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dynamische Anhänge ähnelt.
        /// </summary>
        public static string DynamischeAnhänge {
            get {
                return ResourceManager.GetString("DynamischeAnhänge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EAN13 ähnelt.
        /// </summary>
        public static string EAN13 {
            get {
                return ResourceManager.GetString("EAN13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EAN8 ähnelt.
        /// </summary>
        public static string EAN8 {
            get {
                return ResourceManager.GetString("EAN8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigenen Vorschaudateinamen festlegen ähnelt.
        /// </summary>
        public static string EigenenVorschaudateinamenFestlegen {
            get {
                return ResourceManager.GetString("EigenenVorschaudateinamenFestlegen", resourceCulture);
            }
        }
        
        public static string EineGruppierungMussEntwederMehrerePrimäreOderZumindestEineSekundäre {
            get {
                return ResourceManager.GetString("EineGruppierungMussEntwederMehrerePrimäreOderZumindestEineSekundäre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eine Liste mit dem angegebenen Namen existiert nicht mehr ähnelt.
        /// </summary>
        public static string EineListeMitDemAngegebenenNamenExististiertNicht {
            get {
                return ResourceManager.GetString("EineListeMitDemAngegebenenNamenExististiertNicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingebettete Anhänge ähnelt.
        /// </summary>
        public static string EingebetteteAnhänge {
            get {
                return ResourceManager.GetString("EingebetteteAnhänge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingefügte Barcodes ähnelt.
        /// </summary>
        public static string EingefügteBarcodes {
            get {
                return ResourceManager.GetString("EingefügteBarcodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Elternordnernameebene ähnelt.
        /// </summary>
        public static string ElternordnernameEbene {
            get {
                return ResourceManager.GetString("ElternordnernameEbene", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Elternverzeichnis ähnelt.
        /// </summary>
        public static string Elternverzeichnis {
            get {
                return ResourceManager.GetString("Elternverzeichnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail ähnelt.
        /// </summary>
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Details ähnelt.
        /// </summary>
        public static string EmailDaten {
            get {
                return ResourceManager.GetString("EmailDaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Empfänger ähnelt.
        /// </summary>
        public static string EmailEmpfänger {
            get {
                return ResourceManager.GetString("EmailEmpfänger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail existiert nicht mehr ähnelt.
        /// </summary>
        public static string EmailExistiertNichtMehr {
            get {
                return ResourceManager.GetString("EmailExistiertNichtMehr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Informationen konnten nicht zugeordnet werden ähnelt.
        /// </summary>
        public static string EmailInformationenKonntenNichtZugeordnetWerden {
            get {
                return ResourceManager.GetString("EmailInformationenKonntenNichtZugeordnetWerden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail ist digital signiert ähnelt.
        /// </summary>
        public static string EmailIstDigitalSigniert {
            get {
                return ResourceManager.GetString("EmailIstDigitalSigniert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mails beantwortet - Erfolgreiche Verarbeitung ähnelt.
        /// </summary>
        public static string EMailsBeantwortetErfolgreicheVerarbeitung {
            get {
                return ResourceManager.GetString("EMailsBeantwortetErfolgreicheVerarbeitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mails beantwortet - Fehlender Anhang ähnelt.
        /// </summary>
        public static string EmailsBeantwortetFehlenderAnhang {
            get {
                return ResourceManager.GetString("EmailsBeantwortetFehlenderAnhang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mails weitergeleitet ähnelt.
        /// </summary>
        public static string EMailsWeitergeleitet {
            get {
                return ResourceManager.GetString("EMailsWeitergeleitet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende ähnelt.
        /// </summary>
        public static string Ende {
            get {
                return ResourceManager.GetString("Ende", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Endet mit (klein) ähnelt.
        /// </summary>
        public static string EndetMit_klein {
            get {
                return ResourceManager.GetString("EndetMit_klein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Endung ähnelt.
        /// </summary>
        public static string Endung {
            get {
                return ResourceManager.GetString("Endung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  bis ein Regex Muster erreicht wird ähnelt.
        /// </summary>
        public static string EntferneAbschließendeZeilenBisRegexErfülltWird {
            get {
                return ResourceManager.GetString("EntferneAbschließendeZeilenBisRegexErfülltWird", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  bis ein Regex Muster nicht mehr übereinstimmt ähnelt.
        /// </summary>
        public static string EntferneAbschließendeZeilenBisRegexNichtErfülltWird {
            get {
                return ResourceManager.GetString("EntferneAbschließendeZeilenBisRegexNichtErfülltWird", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne das Regex Ergebnis ähnelt.
        /// </summary>
        public static string EntferneDasRegexErgebnis {
            get {
                return ResourceManager.GetString("EntferneDasRegexErgebnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne  den Text ähnelt.
        /// </summary>
        public static string EntferneDenText {
            get {
                return ResourceManager.GetString("EntferneDenText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne den Text ab ähnelt.
        /// </summary>
        public static string EntferneDenTextAb {
            get {
                return ResourceManager.GetString("EntferneDenTextAb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne den Text bis ähnelt.
        /// </summary>
        public static string EntferneDenTextBis {
            get {
                return ResourceManager.GetString("EntferneDenTextBis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne den Text hinter ähnelt.
        /// </summary>
        public static string EntferneDenTextHinter {
            get {
                return ResourceManager.GetString("EntferneDenTextHinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne den Text vor ähnelt.
        /// </summary>
        public static string EntferneDenTextVor {
            get {
                return ResourceManager.GetString("EntferneDenTextVor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne die ersten / letzten X Zeichen ähnelt.
        /// </summary>
        public static string EntferneDieErstenLetztenXZeichen {
            get {
                return ResourceManager.GetString("EntferneDieErstenLetztenXZeichen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  bis ein Regex Muster erreicht wird ähnelt.
        /// </summary>
        public static string EntferneFührendeZeilenBisRegexErfülltWird {
            get {
                return ResourceManager.GetString("EntferneFührendeZeilenBisRegexErfülltWird", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  bis ein Regex Muster nicht mehr übereinstimmt ähnelt.
        /// </summary>
        public static string EntferneFührendeZeilenBisRegexNichtErfülltWird {
            get {
                return ResourceManager.GetString("EntferneFührendeZeilenBisRegexNichtErfülltWird", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne Zeilen, die das Regex Muster erfüllen ähnelt.
        /// </summary>
        public static string EntferneZeilenDieDenRegexErfüllen {
            get {
                return ResourceManager.GetString("EntferneZeilenDieDenRegexErfüllen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne Zeilen, die das Regex Muster nicht erfüllen ähnelt.
        /// </summary>
        public static string EntferneZeilenDieDenRegexNichtErfüllen {
            get {
                return ResourceManager.GetString("EntferneZeilenDieDenRegexNichtErfüllen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne Zeilen, die den Text enthalten ähnelt.
        /// </summary>
        public static string EntferneZeilenDieDenTextEnthalten {
            get {
                return ResourceManager.GetString("EntferneZeilenDieDenTextEnthalten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne Zeilen, die den Text nicht enthalten ähnelt.
        /// </summary>
        public static string EntferneZeilenDieDenTextNichtEnthalten {
            get {
                return ResourceManager.GetString("EntferneZeilenDieDenTextNichtEnthalten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne Zeilen, die nur Leerzeichen enthalten ähnelt.
        /// </summary>
        public static string EntferneZeilenOhneText {
            get {
                return ResourceManager.GetString("EntferneZeilenOhneText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entferne Zeile Nr: X ähnelt.
        /// </summary>
        public static string EntferneZeileNrX {
            get {
                return ResourceManager.GetString("EntferneZeileNrX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entfernungskriterien ähnelt.
        /// </summary>
        public static string Entfernungskriterien {
            get {
                return ResourceManager.GetString("Entfernungskriterien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enthält ähnelt.
        /// </summary>
        public static string Enthält {
            get {
                return ResourceManager.GetString("Enthält", resourceCulture);
            }
        }
    }
}
