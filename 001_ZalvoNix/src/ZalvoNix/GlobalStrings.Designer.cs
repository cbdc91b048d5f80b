namespace ZalvoNix {
    using System.Reflection;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GlobalStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GlobalStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalvoNix.GlobalStrings", typeof(GlobalStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Abbrechen {
            get {
        return ResourceManager.GetString("Abbrechen", resourceCulture);
            }
        }
        
        internal static string Abfrage {
            get {
                return ResourceManager.GetString("Abfrage", resourceCulture);
            }
        }
        
        internal static string AbfragelisteDarfNichtLeerSein {
            get {
                return ResourceManager.GetString("AbfragelisteDarfNichtLeerSein", resourceCulture);
            }
        }
        
        internal static string AbfragelistentrennerDarfNichtLeerSein {
            get {
                return ResourceManager.GetString("AbfragelistentrennerDarfNichtLeerSein", resourceCulture);
            }
        }
        
        internal static string Abschlussfilter {
            get {
                return ResourceManager.GetString("Abschlussfilter", resourceCulture);
            }
        }
        
        internal static string Abschlussverifizierung {
            get {
                return ResourceManager.GetString("Abschlussverifizierung", resourceCulture);
            }
        }
        
        internal static string Aktiv {
            get {
                return ResourceManager.GetString("Aktiv", resourceCulture);
            }
        }
        
        internal static string aktivKleinGeschrieben {
            get {
                return ResourceManager.GetString("aktivKleinGeschrieben", resourceCulture);
            }
        }
        
        internal static string AktualisiereOrdnerStatus {
            get {
                return ResourceManager.GetString("AktualisiereOrdnerStatus", resourceCulture);
            }
        }
        
        internal static string AktuellerDateiname {
            get {
                return ResourceManager.GetString("AktuellerDateiname", resourceCulture);
            }
        }

        internal static string AktuellerPfad {
            get {
                return ResourceManager.GetString("AktuellerPfad", resourceCulture);
            }
        }
        
        internal static string AktuellesDatum {
            get {
        return ResourceManager.GetString("AktuellesDatum", resourceCulture);
            }
        }
        
        internal static string AlleEreignisseAnzeigen {
            get {
                return ResourceManager.GetString("AlleEreignisseAnzeigen", resourceCulture);
            }
        }

        internal static string AlleLeerzeilenAusDemErgebnisEntfernen {
            get {
                return ResourceManager.GetString("AlleLeerzeilenAusDemErgebnisEntfernen", resourceCulture);
            }
        }
        
        internal static string AlleProfileNachträglichAnwenden {
            get {
                return ResourceManager.GetString("AlleProfileNachträglichAnwenden", resourceCulture);
            }
        }
        
        internal static string AlleVorkommen {
            get {
        return ResourceManager.GetString("AlleVorkommen", resourceCulture);
            }
        }
        
        internal static string AlleZeilenumbrücheErsetzen {
            get {
                return ResourceManager.GetString("AlleZeilenumbrücheErsetzen", resourceCulture);
            }
        }
        
        internal static string Allgemein {
            get {
                return ResourceManager.GetString("Allgemein", resourceCulture);
            }
        }
        
        internal static string Änderungsdatum {
            get {
        return ResourceManager.GetString("Änderungsdatum", resourceCulture);
            }
        }
        
        internal static string AnhaengeSpeichern {
            get {
                return ResourceManager.GetString("AnhaengeSpeichern", resourceCulture);
            }
        }
        
        internal static string AnleitungenAspx {
            get {
                return ResourceManager.GetString("AnleitungenAspx", resourceCulture);
            }
        }
        
        internal static string APPStandardKonto {
            get {
                return ResourceManager.GetString("APPStandardKonto", resourceCulture);
            }
        }
        
        internal static string APPUrlPrefix {
            get {
                return ResourceManager.GetString("APPUrlPrefix", resourceCulture);
            }
        }
        
        internal static string Aufgabe {
            get {
                return ResourceManager.GetString("Aufgabe", resourceCulture);
            }
        }
        
        internal static string Aufgaben {
            get {
                return ResourceManager.GetString("Aufgaben", resourceCulture);
            }
        }
        
        internal static string Aufgabentyp {
            get {
                return ResourceManager.GetString("Aufgabentyp", resourceCulture);
            }
        }
        
        internal static string Aufgabenverwaltung {
            get {
                return ResourceManager.GetString("Aufgabenverwaltung", resourceCulture);
            }
        }

        internal static string Aufteilungsdaten {
            get {
                return ResourceManager.GetString("Aufteilungsdaten", resourceCulture);
            }
        }

        internal static string AusdruckNrX {
            get {
                return ResourceManager.GetString("AusdruckNrX", resourceCulture);
            }
        }
        
        internal static string AusgewählteProfileLöschen {
            get {
                return ResourceManager.GetString("AusgewählteProfileLöschen", resourceCulture);
            }
        }
        
        internal static string AusgewählteProfileNachträglichAnwenden {
            get {
                return ResourceManager.GetString("AusgewählteProfileNachträglichAnwenden", resourceCulture);
            }
        }
        
        internal static string AuswahlmenüAnzeigen {
            get {
                return ResourceManager.GetString("AuswahlmenüAnzeigen", resourceCulture);
            }
        }
        
        internal static string AutomatischeAntworten {
            get {
                return ResourceManager.GetString("AutomatischeAntworten", resourceCulture);
            }
        }
        
        internal static string Autor {
            get {
                return ResourceManager.GetString("Autor", resourceCulture);
            }
        }
        
        internal static string BasisverzeichnisDarfKeinePlatzhalter {
            get {
                return ResourceManager.GetString("BasisverzeichnisDarfKeinePlatzhalter", resourceCulture);
            }
        }
        
        internal static string Bearbeitung {
            get {
                return ResourceManager.GetString("Bearbeitung", resourceCulture);
            }
        }
        
        internal static string Bearbeitungsdatum {
            get {
                return ResourceManager.GetString("Bearbeitungsdatum", resourceCulture);
            }
        }
        
        internal static string Bearbeitungsstatus {
            get {
                return ResourceManager.GetString("Bearbeitungsstatus", resourceCulture);
            }
        }
        
        internal static string Bearbeitungstyp {
            get {
                return ResourceManager.GetString("Bearbeitungstyp", resourceCulture);
            }
        }
        
        internal static string BeginntMit {
            get {
                return ResourceManager.GetString("BeginntMit", resourceCulture);
            }
        }
        
        internal static string BeginntNichtMit {
            get {
                return ResourceManager.GetString("BeginntNichtMit", resourceCulture);
            }
        }
        
        internal static string Beide {
            get {
                return ResourceManager.GetString("Beide", resourceCulture);
            }
        }
        
        internal static string Beispieldateien {
            get {
                return ResourceManager.GetString("Beispieldateien", resourceCulture);
            }
        }

        internal static string BeispieldateiExistiertNichtMehr {
            get {
                return ResourceManager.GetString("BeispieldateiExistiertNichtMehr", resourceCulture);
            }
        }
        
        internal static string BeispieldateiFürVorschau {
            get {
                return ResourceManager.GetString("BeispieldateiFürVorschau", resourceCulture);
            }
        }
        
        internal static string Benachrichtigungen {
            get {
                return ResourceManager.GetString("Benachrichtigungen", resourceCulture);
            }
        }
        
        internal static string Benennung {
            get {
        return ResourceManager.GetString("Benennung", resourceCulture);
            }
        }
        
        internal static string BenutzerdefiniertesPapierformat {
            get {
                return ResourceManager.GetString("BenutzerdefiniertesPapierformat", resourceCulture);
            }
        }
        
        internal static string BereinigterText {
            get {
                return ResourceManager.GetString("BereinigterText", resourceCulture);
            }
        }
        
        internal static string Bereinigung {
            get {
                return ResourceManager.GetString("Bereinigung", resourceCulture);
            }
        }
        
        internal static string Bestätigen {
            get {
                return ResourceManager.GetString("Bestätigen", resourceCulture);
            }
        }
        
        internal static string BestellenAspx {
            get {
                return ResourceManager.GetString("BestellenAspx", resourceCulture);
            }
        }
        
        internal static string Betreff {
            get {
                return ResourceManager.GetString("Betreff", resourceCulture);
            }
        }
        
        internal static string BetreffPräfixDarfNichtLeerSein {
            get {
                return ResourceManager.GetString("BetreffPräfixDarfNichtLeerSein", resourceCulture);
            }
        }
        
        internal static string BisSeiteNr {
            get {
                return ResourceManager.GetString("BisSeiteNr", resourceCulture);
            }
        }

        internal static string BisZeichenNr {
            get {
                return ResourceManager.GetString("BisZeichenNr", resourceCulture);
            }
        }
        
        internal static string BisZeileNr {
            get {
                return ResourceManager.GetString("BisZeileNr", resourceCulture);
            }
        }
        
        internal static string BitteWählen {
            get {
                return ResourceManager.GetString("BitteWählen", resourceCulture);
            }
        }
        
        internal static string CSVTrennzeichenWurdeNichtAngegeben {
            get {
                return ResourceManager.GetString("CSVTrennzeichenWurdeNichtAngegeben", resourceCulture);
            }
        }
        
        internal static string DasArbeitsverzeichnisWurdeNochNicht {
            get {
                return ResourceManager.GetString("DasArbeitsverzeichnisWurdeNochNicht", resourceCulture);
            }
        }
        
        internal static string DasEndeDesZuErsetzendenPfadteils {
            get {
                return ResourceManager.GetString("DasEndeDesZuErsetzendenPfadteils", resourceCulture);
            }
        }
        
        internal static string Dateieigenschaften {
            get {
                return ResourceManager.GetString("Dateieigenschaften", resourceCulture);
            }
        }
        
        internal static string DateienWerdenNurDannErneutVerarbeitet {
            get {
                return ResourceManager.GetString("DateienWerdenNurDannErneutVerarbeitet", resourceCulture);
            }
        }
        
        internal static string Dateifilter {
            get {
                return ResourceManager.GetString("Dateifilter", resourceCulture);
            }
        }
        
        internal static string Dateiname {
            get {
                return ResourceManager.GetString("Dateiname", resourceCulture);
            }
        }
        
        internal static string DateinameDarfNichtLeerSein {
            get {
                return ResourceManager.GetString("DateinameDarfNichtLeerSein", resourceCulture);
            }
        }
        
        internal static string Dateityp {
            get {
                return ResourceManager.GetString("Dateityp", resourceCulture);
            }
        }
        
        internal static string DatenbereichErweitern {
            get {
                return ResourceManager.GetString("DatenbereichErweitern", resourceCulture);
            }
        }
        
        internal static string DatenbereichserweiterungAnpassen {
            get {
                return ResourceManager.GetString("DatenbereichserweiterungAnpassen", resourceCulture);
            }
        }
        
        internal static string DatenermittlungTypAbfrage {
            get {
                return ResourceManager.GetString("DatenermittlungTypAbfrage", resourceCulture);
            }
        }
        
        internal static string DatenermittlungTypPosition {
            get {
                return ResourceManager.GetString("DatenermittlungTypPosition", resourceCulture);
            }
        }
        
        internal static string DatenermittlungTypSchlüsselwort {
            get {
                return ResourceManager.GetString("DatenermittlungTypSchlüsselwort", resourceCulture);
            }
        }
        
        internal static string Datenextrahierung {
            get {
                return ResourceManager.GetString("Datenextrahierung", resourceCulture);
            }
        }
        
        internal static string Datenquelle {
            get {
                return ResourceManager.GetString("Datenquelle", resourceCulture);
            }
        }
        
        internal static string Datum {
            get {
                return ResourceManager.GetString("Datum", resourceCulture);
            }
        }
        
        internal static string DebugMeldung {
            get {
                return ResourceManager.GetString("DebugMeldung", resourceCulture);
            }
        }
        
        internal static string DenExportpfadAlsZentralVerwalteteProfildateiÜbernehmen {
            get {
                return ResourceManager.GetString("DenExportpfadAlsZentralVerwalteteProfildateiÜbernehmen", resourceCulture);
            }
        }
        
        internal static string DenTextAllerErgebniszeilenTrimmen {
            get {
                return ResourceManager.GetString("DenTextAllerErgebniszeilenTrimmen", resourceCulture);
            }
        }
        
        internal static string DerPfadEinesListenplatzhaltersDarfNichtLeerSein {
            get {
                return ResourceManager.GetString("DerPfadEinesListenplatzhaltersDarfNichtLeerSein", resourceCulture);
            }
        }
        
        internal static string DerTestzeitraumIstAbgelaufenFürDen {
            get {
                return ResourceManager.GetString("DerTestzeitraumIstAbgelaufenFürDen", resourceCulture);
            }
        }
        
        internal static string DialogFilterZIPDateien {
            get {
                return ResourceManager.GetString("DialogFilterZIPDateien", resourceCulture);
            }
        }
        
        internal static string DieÄnderungDerFernsteuerungsart {
            get {
                return ResourceManager.GetString("DieÄnderungDerFernsteuerungsart", resourceCulture);
            }
        }
        
        internal static string DieÄnderungDerSpracheErfordertEinenNeustartDesProgramms {
            get {
                return ResourceManager.GetString("DieÄnderungDerSpracheErfordertEinenNeustartDesProgramms", resourceCulture);
            }
        }
        
        internal static string DieAnwendungsdatenDerVersion1 {
            get {
                return ResourceManager.GetString("DieAnwendungsdatenDerVersion1", resourceCulture);
            }
        }
        
        internal static string DieBeidenAufgabenUmbenennenUndVerschieben {
            get {
                return ResourceManager.GetString("DieBeidenAufgabenUmbenennenUndVerschieben", resourceCulture);
            }
        }
        
        internal static string DieDateiWurdeNichtGefunden {
            get {
                return ResourceManager.GetString("DieDateiWurdeNichtGefunden", resourceCulture);
            }
        }
        
        internal static string DieDemoVersionIstBeschränktAuf {
            get {
                return ResourceManager.GetString("DieDemoVersionIstBeschränktAuf", resourceCulture);
            }
        }
        
        internal static string DieListeDerBeispieldateien {
            get {
                return ResourceManager.GetString("DieListeDerBeispieldateien", resourceCulture);
            }
        }
        
        internal static string DieListeDerBenachrichtigungsempfängerDarf {
            get {
                return ResourceManager.GetString("DieListeDerBenachrichtigungsempfängerDarf", resourceCulture);
            }
        }
        
        internal static string DieListeDerÜberwachten {
            get {
                return ResourceManager.GetString("DieListeDerÜberwachten", resourceCulture);
            }
        }
        
        internal static string DieListeDerZuErmittelndenWerte {
            get {
                return ResourceManager.GetString("DieListeDerZuErmittelndenWerte", resourceCulture);
            }
        }
        
        internal static string DieNamenDerListenplatzhalterDürfenNichtDoppeltVorkommen {
            get {
                return ResourceManager.GetString("DieNamenDerListenplatzhalterDürfenNichtDoppeltVorkommen", resourceCulture);
            }
        }
        
        internal static string DieSeitennummerIstHöher {
            get {
                return ResourceManager.GetString("DieSeitennummerIstHöher", resourceCulture);
            }
        }
        
        internal static string Druckeinstellungen {
            get {
                return ResourceManager.GetString("Druckeinstellungen", resourceCulture);
            }
        }
        
        internal static string Drucken {
            get {
                return ResourceManager.GetString("Drucken", resourceCulture);
            }
        }
        
        internal static string EigenenVorschaudateinamenFestlegen {
            get {
                return ResourceManager.GetString("EigenenVorschaudateinamenFestlegen", resourceCulture);
            }
        }
        
        internal static string EingabeErforderlich {
            get {
                return ResourceManager.GetString("EingabeErforderlich", resourceCulture);
            }
        }
        
        internal static string Eingangsdatum {
            get {
                return ResourceManager.GetString("Eingangsdatum", resourceCulture);
            }
        }
        
        internal static string EinigeDerAusgewähltenProfile {
            get {
                return ResourceManager.GetString("EinigeDerAusgewähltenProfile", resourceCulture);
            }
        }
        
        internal static string EMailAdresseAusCSVZuordnung {
            get {
                return ResourceManager.GetString("EMailAdresseAusCSVZuordnung", resourceCulture);
            }
        }
        
        internal static string EMailAdresseAusPlatzhalter {
            get {
                return ResourceManager.GetString("EMailAdresseAusPlatzhalter", resourceCulture);
            }
        }
        
        internal static string EMailAdresseDesEmpfängers {
            get {
                return ResourceManager.GetString("EMailAdresseDesEmpfängers", resourceCulture);
            }
        }
        
        internal static string EMailKontoZumSenden {
            get {
                return ResourceManager.GetString("EMailKontoZumSenden", resourceCulture);
            }
        }
        
        internal static string EmailOperationen {
            get {
                return ResourceManager.GetString("EmailOperationen", resourceCulture);
            }
        }
        
        internal static string EMailOrdner {
            get {
                return ResourceManager.GetString("EMailOrdner", resourceCulture);
            }
        }
        
        internal static string EndetMit {
            get {
                return ResourceManager.GetString("EndetMit", resourceCulture);
            }
        }
        
        internal static string EndetNichtMit {
            get {
                return ResourceManager.GetString("EndetNichtMit", resourceCulture);
            }
        }
        
        internal static string Endung {
            get {
                return ResourceManager.GetString("Endung", resourceCulture);
            }
        }
        
        internal static string Enthält {
            get {
        return ResourceManager.GetString("Enthält", resourceCulture);
            }
        }
        
        internal static string EnthaltenerSuchbegriff {
            get {
                return ResourceManager.GetString("EnthaltenerSuchbegriff", resourceCulture);
            }
        }
        
        internal static string EnthältKeinListentrennzeichen {
            get {
                return ResourceManager.GetString("EnthältKeinListentrennzeichen", resourceCulture);
            }
        }
        
        internal static string EnthältNicht {
            get {
        return ResourceManager.GetString("EnthältNicht", resourceCulture);
            }
        }
        
        internal static string Entspricht {
            get {
        return ResourceManager.GetString("Entspricht", resourceCulture);
            }
        }
        
        internal static string EntsprichtNicht {
            get {
        return ResourceManager.GetString("EntsprichtNicht", resourceCulture);
            }
        }
        
        internal static string Erfolg {
            get {
                return ResourceManager.GetString("Erfolg", resourceCulture);
            }
        }
        
        internal static string ErfolgreicheVerarbeitung {
            get {
                return ResourceManager.GetString("ErfolgreicheVerarbeitung", resourceCulture);
            }
        }
        
        internal static string ErfolgreichGespeichert {
            get {
                return ResourceManager.GetString("ErfolgreichGespeichert", resourceCulture);
            }
        }
        
        internal static string Ermittlungstyp {
            get {
                return ResourceManager.GetString("Ermittlungstyp", resourceCulture);
            }
        }
        
        internal static string Erstelldatum {
            get {
                return ResourceManager.GetString("Erstelldatum", resourceCulture);
            }
        }
        
        internal static string ErstelleBericht {
            get {
                return ResourceManager.GetString("ErstelleBericht", resourceCulture);
            }
        }
        
        internal static string ErstelleSicherung {
            get {
                return ResourceManager.GetString("ErstelleSicherung", resourceCulture);
            }
        }
        
        internal static string ErstelltMit {
            get {
                return ResourceManager.GetString("ErstelltMit", resourceCulture);
            }
        }
        
        internal static string EsMussZumindestEineAufgabeAktiviertSein {
            get {
                return ResourceManager.GetString("EsMussZumindestEineAufgabeAktiviertSein", resourceCulture);
            }
        }
        
        internal static string EsVerbleibenNochTageZumTesten {
            get {
                return ResourceManager.GetString("EsVerbleibenNochTageZumTesten", resourceCulture);
            }
        }
        
        internal static string EsWurdeKeineAudiodatei {
            get {
                return ResourceManager.GetString("EsWurdeKeineAudiodatei", resourceCulture);
            }
        }

        internal static string EsWurdenNochKeineBeispieldateienAngegeben {
            get {
                return ResourceManager.GetString("EsWurdenNochKeineBeispieldateienAngegeben", resourceCulture);
            }
        }

        internal static string EulaAspx {
            get {
                return ResourceManager.GetString("EulaAspx", resourceCulture);
            }
        }

        internal static string ExcelBericht {
            get {
                return ResourceManager.GetString("ExcelBericht", resourceCulture);
            }
        }
        
        internal static string ExcelBerichtPerEmail {
            get {
                return ResourceManager.GetString("ExcelBerichtPerEmail", resourceCulture);
            }
        }
        
        internal static string ExtrahierteDateiMarkieren {
            get {
                return ResourceManager.GetString("ExtrahierteDateiMarkieren", resourceCulture);
            }
        }
        
        internal static string ExtrahierteDateiÖffnen {
            get {
                return ResourceManager.GetString("ExtrahierteDateiÖffnen", resourceCulture);
            }
        }
        
        internal static string ExtrahierteDateiWiederherstellen {
            get {
                return ResourceManager.GetString("ExtrahierteDateiWiederherstellen", resourceCulture);
            }
        }
        
        internal static string ExtrahierteDaten {
            get {
                return ResourceManager.GetString("ExtrahierteDaten", resourceCulture);
            }
        }
        
        internal static string ExtrahierterText {
            get {
                return ResourceManager.GetString("ExtrahierterText", resourceCulture);
            }
        }
        
        internal static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        internal static string FehlerBei {
            get {
                return ResourceManager.GetString("FehlerBei", resourceCulture);
            }
        }
        
        internal static string FehlerBeimErzeugenDesVerzeichnisses {
            get {
                return ResourceManager.GetString("FehlerBeimErzeugenDesVerzeichnisses", resourceCulture);
            }
        }
        
        internal static string FehlerBeimKopierenDerProfile {
            get {
                return ResourceManager.GetString("FehlerBeimKopierenDerProfile", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLadenDerEinstellungen {
            get {
                return ResourceManager.GetString("FehlerBeimLadenDerEinstellungen", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLadenDerEMailKennnummern {
            get {
                return ResourceManager.GetString("FehlerBeimLadenDerEMailKennnummern", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLadenDerEntryDatei {
            get {
                return ResourceManager.GetString("FehlerBeimLadenDerEntryDatei", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLadenDerLogDatei {
            get {
                return ResourceManager.GetString("FehlerBeimLadenDerLogDatei", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLadenDerLogeinträge {
            get {
                return ResourceManager.GetString("FehlerBeimLadenDerLogeinträge", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLadenDerLogFilterEinstellungen {
            get {
                return ResourceManager.GetString("FehlerBeimLadenDerLogFilterEinstellungen", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLadenDerOptionen {
            get {
                return ResourceManager.GetString("FehlerBeimLadenDerOptionen", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLadenDerProfile {
            get {
                return ResourceManager.GetString("FehlerBeimLadenDerProfile", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLadenVonLogDaten {
            get {
                return ResourceManager.GetString("FehlerBeimLadenVonLogDaten", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLesenDerCsvDatei {
            get {
                return ResourceManager.GetString("FehlerBeimLesenDerCsvDatei", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLesenDerDatei {
            get {
                return ResourceManager.GetString("FehlerBeimLesenDerDatei", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLesenDerLizenzdatei {
            get {
                return ResourceManager.GetString("FehlerBeimLesenDerLizenzdatei", resourceCulture);
            }
        }
        
        internal static string FehlerBeimLöschenDerZuÜberschreibendenDatei {
            get {
                return ResourceManager.GetString("FehlerBeimLöschenDerZuÜberschreibendenDatei", resourceCulture);
            }
        }
        
        internal static string FehlerBeimÖffnenDerAusgewähltenDatei {
            get {
                return ResourceManager.GetString("FehlerBeimÖffnenDerAusgewähltenDatei", resourceCulture);
            }
        }
        
        internal static string FehlerBeimSichernDerAnwendungsdaten {
            get {
                return ResourceManager.GetString("FehlerBeimSichernDerAnwendungsdaten", resourceCulture);
            }
        }
        
        internal static string FehlerBeimSpeichernDerEinstellungen {
            get {
                return ResourceManager.GetString("FehlerBeimSpeichernDerEinstellungen", resourceCulture);
            }
        }

        internal static string FehlerBeimSpeichernDerLogeinträge {
            get {
                return ResourceManager.GetString("FehlerBeimSpeichernDerLogeinträge", resourceCulture);
            }
        }

        internal static string FehlerBeimSpeichernDerLogFilterEinstellungen {
            get {
                return ResourceManager.GetString("FehlerBeimSpeichernDerLogFilterEinstellungen", resourceCulture);
            }
        }
        
        internal static string FehlerBeimSpeichernDerOptionen {
            get {
                return ResourceManager.GetString("FehlerBeimSpeichernDerOptionen", resourceCulture);
            }
        }
        
        internal static string FehlerBeimSpeichernDerProfile {
            get {
                return ResourceManager.GetString("FehlerBeimSpeichernDerProfile", resourceCulture);
            }
        }
        
        internal static string FehlerBeimSpeichernDesAnhangs {
            get {
                return ResourceManager.GetString("FehlerBeimSpeichernDesAnhangs", resourceCulture);
            }
        }
        
        internal static string FehlerBeimStartenDesProzesses {
            get {
                return ResourceManager.GetString("FehlerBeimStartenDesProzesses", resourceCulture);
            }
        }

        internal static string FehlerBeimWiederherstellenDerAnwendungsdaten {
            get {
                return ResourceManager.GetString("FehlerBeimWiederherstellenDerAnwendungsdaten", resourceCulture);
            }
        }
        
        internal static string FehlerBeimZugriffAufDieRegistry {
            get {
                return ResourceManager.GetString("FehlerBeimZugriffAufDieRegistry", resourceCulture);
            }
        }
        
        internal static string Fehlerbericht {
            get {
                return ResourceManager.GetString("Fehlerbericht", resourceCulture);
            }
        }
        
        internal static string FehlerberichteGeleert {
            get {
                return ResourceManager.GetString("FehlerberichteGeleert", resourceCulture);
            }
        }
        
        internal static string FehlerberichteNichtGeleert {
            get {
                return ResourceManager.GetString("FehlerberichteNichtGeleert", resourceCulture);
            }
        }
        
        internal static string FehlerberichtWurdeErzeugt {
            get {
                return ResourceManager.GetString("FehlerberichtWurdeErzeugt", resourceCulture);
            }
        }
        
        internal static string FehlerMehrzahl {
            get {
                return ResourceManager.GetString("FehlerMehrzahl", resourceCulture);
            }
        }
        
        internal static string Fehlgeschlagen {
            get {
                return ResourceManager.GetString("Fehlgeschlagen", resourceCulture);
            }
        }
        
        internal static string Fertig {
            get {
                return ResourceManager.GetString("Fertig", resourceCulture);
            }
        }
        
        internal static string FesteEMailAdresse {
            get {
                return ResourceManager.GetString("FesteEMailAdresse", resourceCulture);
            }
        }
        
        internal static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }
        
        internal static string FilterCSVDateien {
            get {
                return ResourceManager.GetString("FilterCSVDateien", resourceCulture);
            }
        }
        
        internal static string FolgendeAlsAnhangVorgeseheneDateien {
            get {
                return ResourceManager.GetString("FolgendeAlsAnhangVorgeseheneDateien", resourceCulture);
            }
        }
        
        internal static string FolgendeListenplatzhalterpfadeSindVerwaist {
            get {
                return ResourceManager.GetString("FolgendeListenplatzhalterpfadeSindVerwaist", resourceCulture);
            }
        }

        internal static string FolgendePlatzhalterSindVerwaist {
            get {
                return ResourceManager.GetString("FolgendePlatzhalterSindVerwaist", resourceCulture);
            }
        }
        
        internal static string FolgendeSeitenAusschließen {
            get {
                return ResourceManager.GetString("FolgendeSeitenAusschließen", resourceCulture);
            }
        }
        
        internal static string FolgendeZeichenDürfenImRegelnamen {
            get {
                return ResourceManager.GetString("FolgendeZeichenDürfenImRegelnamen", resourceCulture);
            }
        }
        
        internal static string FormatierterText {
            get {
                return ResourceManager.GetString("FormatierterText", resourceCulture);
            }
        }
        
        internal static string Formatierung {
            get {
                return ResourceManager.GetString("Formatierung", resourceCulture);
            }
        }
        
        internal static string Frage {
            get {
                return ResourceManager.GetString("Frage", resourceCulture);
            }
        }
        
        internal static string FürDieWiederherstellung {
            get {
                return ResourceManager.GetString("FürDieWiederherstellung", resourceCulture);
            }
        }
        
        internal static string Gesamt {
            get {
                return ResourceManager.GetString("Gesamt", resourceCulture);
            }
        }
        
        internal static string GewählterDrucker {
            get {
                return ResourceManager.GetString("GewählterDrucker", resourceCulture);
            }
        }
        
        internal static string GroßKleinschreibung {
            get {
                return ResourceManager.GetString("GroßKleinschreibung", resourceCulture);
            }
        }
        
        internal static string GSUrlPrefix {
            get {
                return ResourceManager.GetString("GSUrlPrefix", resourceCulture);
            }
        }
        
        internal static string gültig {
            get {
                return ResourceManager.GetString("gültig", resourceCulture);
            }
        }
        
        internal static string Heute {
            get {
                return ResourceManager.GetString("Heute", resourceCulture);
            }
        }
        
        internal static string Hinweis {
            get {
                return ResourceManager.GetString("Hinweis", resourceCulture);
            }
        }
        
        internal static string ImAnschluss {
            get {
                return ResourceManager.GetString("ImAnschluss", resourceCulture);
            }
        }
        
        internal static string ImTextDerSeiteSuchen {
            get {
                return ResourceManager.GetString("ImTextDerSeiteSuchen", resourceCulture);
            }
        }
        
        internal static string Inaktiv {
            get {
                return ResourceManager.GetString("Inaktiv", resourceCulture);
            }
        }
        
        internal static string InDenSeitenanmerkungenSuchen {
            get {
                return ResourceManager.GetString("InDenSeitenanmerkungenSuchen", resourceCulture);
            }
        }
        
        internal static string InDerDemoVersionWerdenNurDieErsten {
            get {
                return ResourceManager.GetString("InDerDemoVersionWerdenNurDieErsten", resourceCulture);
            }
        }
        
        internal static string InFolgendenSeitenSuchen {
            get {
                return ResourceManager.GetString("InFolgendenSeitenSuchen", resourceCulture);
            }
        }
        
        internal static string Initialisiere {
            get {
                return ResourceManager.GetString("Initialisiere", resourceCulture);
            }
        }
        
        internal static string IstÄlterAls {
            get {
        return ResourceManager.GetString("IstÄlterAls", resourceCulture);
            }
        }
        
        internal static string IstInnerhalbDerLetzten {
            get {
                return ResourceManager.GetString("IstInnerhalbDerLetzten", resourceCulture);
            }
        }
        
        internal static string IstZwischen {
            get {
                return ResourceManager.GetString("IstZwischen", resourceCulture);
            }
        }
        
        internal static string Ja {
            get {
                return ResourceManager.GetString("Ja", resourceCulture);
            }
        }
        
        internal static string Jahre {
            get {
                return ResourceManager.GetString("Jahre", resourceCulture);
            }
        }
        
        internal static string JSONDateien {
            get {
                return ResourceManager.GetString("JSONDateien", resourceCulture);
            }
        }
        
        internal static string KeinAnhangsnameErfülltDieFilterkriterien {
            get {
                return ResourceManager.GetString("KeinAnhangsnameErfülltDieFilterkriterien", resourceCulture);
            }
        }
        
        internal static string KeineGültigeSeite {
            get {
                return ResourceManager.GetString("KeineGültigeSeite", resourceCulture);
            }
        }
        
        internal static string KeineÜberschneidungenFestgestellt {
            get {
                return ResourceManager.GetString("KeineÜberschneidungenFestgestellt", resourceCulture);
            }
        }
        
        internal static string KeinGültigesSchlüsselwort {
            get {
                return ResourceManager.GetString("KeinGültigesSchlüsselwort", resourceCulture);
            }
        }
        
        internal static string KeinText {
            get {
                return ResourceManager.GetString("KeinText", resourceCulture);
            }
        }
        
        internal static string KeinTreffer {
            get {
                return ResourceManager.GetString("KeinTreffer", resourceCulture);
            }
        }
        
        internal static string komplettePrüfung {
            get {
                return ResourceManager.GetString("komplettePrüfung", resourceCulture);
            }
        }
        
        internal static string ListeLeeren {
            get {
                return ResourceManager.GetString("ListeLeeren", resourceCulture);
            }
        }
        
        internal static string ListenFürAbfragen {
            get {
                return ResourceManager.GetString("ListenFürAbfragen", resourceCulture);
            }
        }
        
        internal static string ListenVerwalten {
            get {
                return ResourceManager.GetString("ListenVerwalten", resourceCulture);
            }
        }
        
        internal static string Log {
            get {
                return ResourceManager.GetString("Log", resourceCulture);
            }
        }
        
        internal static string LogbereichMinimieren {
            get {
                return ResourceManager.GetString("LogbereichMinimieren", resourceCulture);
            }
        }
        
        internal static string LogbereichWiederherstellen {
            get {
                return ResourceManager.GetString("LogbereichWiederherstellen", resourceCulture);
            }
        }
        
        internal static string LogEinträge {
            get {
                return ResourceManager.GetString("LogEinträge", resourceCulture);
            }
        }
        
        internal static string LogFilter {
            get {
                return ResourceManager.GetString("LogFilter", resourceCulture);
            }
        }
        
        internal static string Monate {
            get {
                return ResourceManager.GetString("Monate", resourceCulture);
            }
        }
        
        internal static string Nachgeholt {
            get {
                return ResourceManager.GetString("Nachgeholt", resourceCulture);
            }
        }
        
        internal static string Nachholen {
            get {
                return ResourceManager.GetString("Nachholen", resourceCulture);
            }
        }
        
        internal static string NächstePrüfungIn {
            get {
                return ResourceManager.GetString("NächstePrüfungIn", resourceCulture);
            }
        }
        
        internal static string Nein {
            get {
        return ResourceManager.GetString("Nein", resourceCulture);
            }
        }
        
        internal static string NeueRegel {
            get {
                return ResourceManager.GetString("NeueRegel", resourceCulture);
            }
        }
        
        internal static string NeuesProfil {
            get {
                return ResourceManager.GetString("NeuesProfil", resourceCulture);
            }
        }
        
        internal static string NichtÜberschrieben {
            get {
                return ResourceManager.GetString("NichtÜberschrieben", resourceCulture);
            }
        }
        
        internal static string NochKeinEmpfängerEingetragen {
            get {
                return ResourceManager.GetString("NochKeinEmpfängerEingetragen", resourceCulture);
            }
        }
        
        internal static string NochKeinPlatzhalterFürEmpfängerVergeben {
            get {
                return ResourceManager.GetString("NochKeinPlatzhalterFürEmpfängerVergeben", resourceCulture);
            }
        }
        
        internal static string NummerierungAnfügen {
            get {
                return ResourceManager.GetString("NummerierungAnfügen", resourceCulture);
            }
        }
        
        internal static string NurExtrahierungsereignisseAnzeigen {
            get {
                return ResourceManager.GetString("NurExtrahierungsereignisseAnzeigen", resourceCulture);
            }
        }
        
        internal static string NurFehlerAnzeigen {
            get {
                return ResourceManager.GetString("NurFehlerAnzeigen", resourceCulture);
            }
        }
        
        internal static string NurProgrammstatusereignisseAnzeigen {
            get {
                return ResourceManager.GetString("NurProgrammstatusereignisseAnzeigen", resourceCulture);
            }
        }
        
        internal static string ODER {
            get {
                return ResourceManager.GetString("ODER", resourceCulture);
            }
        }
        
        internal static string OnlineHelpAspx {
            get {
                return ResourceManager.GetString("OnlineHelpAspx", resourceCulture);
            }
        }
        
        internal static string OrdnerWirdVonMehrerenProfilenÜberwacht {
            get {
                return ResourceManager.GetString("OrdnerWirdVonMehrerenProfilenÜberwacht", resourceCulture);
            }
        }
        
        internal static string OtherProductsUrl {
            get {
                return ResourceManager.GetString("OtherProductsUrl", resourceCulture);
            }
        }
        
        internal static string OutlookStandardKonto {
            get {
                return ResourceManager.GetString("OutlookStandardKonto", resourceCulture);
            }
        }
        
        internal static string PausiereNachEMailVersand {
            get {
                return ResourceManager.GetString("PausiereNachEMailVersand", resourceCulture);
            }
        }
        
        internal static string PDFDateien {
            get {
                return ResourceManager.GetString("PDFDateien", resourceCulture);
            }
        }
        
        internal static string PDFDaten {
            get {
                return ResourceManager.GetString("PDFDaten", resourceCulture);
            }
        }
        
        internal static string PDFEigenschaften {
            get {
                return ResourceManager.GetString("PDFEigenschaften", resourceCulture);
            }
        }
        
        internal static string PDFMetadatenfilter {
            get {
                return ResourceManager.GetString("PDFMetadatenfilter", resourceCulture);
            }
        }
        
        internal static string PDFPasswort {
            get {
                return ResourceManager.GetString("PDFPasswort", resourceCulture);
            }
        }
        
        internal static string PfadeAnpassen {
            get {
                return ResourceManager.GetString("PfadeAnpassen", resourceCulture);
            }
        }
        internal static string Pfadtrennzeichen {
            get {
                return ResourceManager.GetString("Pfadtrennzeichen", resourceCulture);
            }
        }
        
        internal static string PlatzhalterFürListen {
            get {
                return ResourceManager.GetString("PlatzhalterFürListen", resourceCulture);
            }
        }

        internal static string PlatzhalterRegex {
            get {
                return ResourceManager.GetString("PlatzhalterRegex", resourceCulture);
            }
        }
        
        internal static string PlatzhalterWerdenNichtUnterstützt {
            get {
                return ResourceManager.GetString("PlatzhalterWerdenNichtUnterstützt", resourceCulture);
            }
        }
        
        internal static string PositionÄndern {
            get {
                return ResourceManager.GetString("PositionÄndern", resourceCulture);
            }
        }
        
        internal static string PositionFixieren {
            get {
                return ResourceManager.GetString("PositionFixieren", resourceCulture);
            }
        }

        internal static string PositionNr {
            get {
                return ResourceManager.GetString("PositionNr", resourceCulture);
            }
        }
        
        internal static string ProfilAngewandtExtrahierungErfolgreich {
            get {
                return ResourceManager.GetString("ProfilAngewandtExtrahierungErfolgreich", resourceCulture);
            }
        }
        
        internal static string ProfilAngewandtExtrahierungErfolgreichProgrammausführungFehlgeschlagen {
            get {
                return ResourceManager.GetString("ProfilAngewandtExtrahierungErfolgreichProgrammausführungFehlgeschlagen", resourceCulture);
            }
        }
        
        internal static string ProfilAngewandtExtrahierungFehlgeschlagen {
            get {
                return ResourceManager.GetString("ProfilAngewandtExtrahierungFehlgeschlagen", resourceCulture);
            }
        }
        
        internal static string ProfilAngewandtExtrahierungUndProgrammausführungErfolgreich {
            get {
                return ResourceManager.GetString("ProfilAngewandtExtrahierungUndProgrammausführungErfolgreich", resourceCulture);
            }
        }
        
        internal static string Profildateifilter {
            get {
                return ResourceManager.GetString("Profildateifilter", resourceCulture);
            }
        }
        
        internal static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }
        
        internal static string ProfileNachträglichAnwenden {
            get {
                return ResourceManager.GetString("ProfileNachträglichAnwenden", resourceCulture);
            }
        }
        
        internal static string Profilname {
            get {
                return ResourceManager.GetString("Profilname", resourceCulture);
            }
        }

        internal static string Profilvoreinstellungen {
            get {
                return ResourceManager.GetString("Profilvoreinstellungen", resourceCulture);
            }
        }
        
        internal static string ProgrammBeendet {
            get {
                return ResourceManager.GetString("ProgrammBeendet", resourceCulture);
            }
        }
        
        internal static string ProgrammGestartet {
            get {
                return ResourceManager.GetString("ProgrammGestartet", resourceCulture);
            }
        }
        
        internal static string Programmname {
            get {
                return ResourceManager.GetString("Programmname", resourceCulture);
            }
        }
        
        internal static string ProgrammWurdeBereitsGestartet {
            get {
                return ResourceManager.GetString("ProgrammWurdeBereitsGestartet", resourceCulture);
            }
        }
        
        internal static string PrüfeAufNeueDateien {
            get {
                return ResourceManager.GetString("PrüfeAufNeueDateien", resourceCulture);
            }
        }
        
        internal static string RegelnMitGleichenNamenMüssenDenGleichenDatentypHaben {
            get {
                return ResourceManager.GetString("RegelnMitGleichenNamenMüssenDenGleichenDatentypHaben", resourceCulture);
            }
        }
        
        internal static string RegexUndEinfacherText {
            get {
                return ResourceManager.GetString("RegexUndEinfacherText", resourceCulture);
            }
        }
        
        internal static string RegisterkarteÜberschneidungenAusblenden {
            get {
                return ResourceManager.GetString("RegisterkarteÜberschneidungenAusblenden", resourceCulture);
            }
        }
        
        internal static string RegisterkarteÜberschneidungenZeigen {
            get {
                return ResourceManager.GetString("RegisterkarteÜberschneidungenZeigen", resourceCulture);
            }
        }
        
        internal static string Registriert {
            get {
                return ResourceManager.GetString("Registriert", resourceCulture);
            }
        }
        
        internal static string RegistrierungErfolgreich {
            get {
                return ResourceManager.GetString("RegistrierungErfolgreich", resourceCulture);
            }
        }
        
        internal static string RegistrierungFehlgeschlagen {
            get {
                return ResourceManager.GetString("RegistrierungFehlgeschlagen", resourceCulture);
            }
        }
        
        internal static string RegistrierungTeilweiseErfolgreich {
            get {
                return ResourceManager.GetString("RegistrierungTeilweiseErfolgreich", resourceCulture);
            }
        }
        
        internal static string Regulaer {
            get {
                return ResourceManager.GetString("Regulaer", resourceCulture);
            }
        }

        internal static string RegulaerBearbeitet {
            get {
                return ResourceManager.GetString("RegulaerBearbeitet", resourceCulture);
            }
        }
        
        internal static string RelativZumAnfang {
            get {
                return ResourceManager.GetString("RelativZumAnfang", resourceCulture);
            }
        }
        
        internal static string RelativZumEnde {
            get {
                return ResourceManager.GetString("RelativZumEnde", resourceCulture);
            }
        }
        
        internal static string SammlerdateiOhneDateiname {
            get {
                return ResourceManager.GetString("SammlerdateiOhneDateiname", resourceCulture);
            }
        }

        internal static string schnellePrüfung {
            get {
                return ResourceManager.GetString("schnellePrüfung", resourceCulture);
            }
        }
        
        internal static string Seitenformat {
            get {
                return ResourceManager.GetString("Seitenformat", resourceCulture);
            }
        }
        
        internal static string SeiteNr {
            get {
                return ResourceManager.GetString("SeiteNr", resourceCulture);
            }
        }
        
        internal static string Sekunden {
            get {
                return ResourceManager.GetString("Sekunden", resourceCulture);
            }
        }
        
        internal static string Sicherungen {
            get {
                return ResourceManager.GetString("Sicherungen", resourceCulture);
            }
        }
        
        internal static string SMTP {
            get {
                return ResourceManager.GetString("SMTP", resourceCulture);
            }
        }
        
        internal static string Sonstiges {
            get {
                return ResourceManager.GetString("Sonstiges", resourceCulture);
            }
        }
        
        internal static string Spalte {
            get {
                return ResourceManager.GetString("Spalte", resourceCulture);
            }
        }
        
        internal static string Speicherort {
            get {
                return ResourceManager.GetString("Speicherort", resourceCulture);
            }
        }

        internal static string SpeicherortNrX {
            get {
                return ResourceManager.GetString("SpeicherortNrX", resourceCulture);
            }
        }

        internal static string Stichwörter {
            get {
                return ResourceManager.GetString("Stichwörter", resourceCulture);
            }
        }
        
        internal static string SuchbegriffNichtEnthalten {
            get {
                return ResourceManager.GetString("SuchbegriffNichtEnthalten", resourceCulture);
            }
        }
        
        internal static string SupportAspx {
            get {
                return ResourceManager.GetString("SupportAspx", resourceCulture);
            }
        }
        
        internal static string Tage {
            get {
                return ResourceManager.GetString("Tage", resourceCulture);
            }
        }

        internal static string TestModusAktiv {
            get {
                return ResourceManager.GetString("TestModusAktiv", resourceCulture);
            }
        }
        
        internal static string TestModusInaktiv {
            get {
                return ResourceManager.GetString("TestModusInaktiv", resourceCulture);
            }
        }

        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        internal static string Thema {
            get {
                return ResourceManager.GetString("Thema", resourceCulture);
            }
        }
        
        internal static string Titel {
            get {
                return ResourceManager.GetString("Titel", resourceCulture);
            }
        }
        
        internal static string ÜbermittlungNrX {
            get {
                return ResourceManager.GetString("ÜbermittlungNrX", resourceCulture);
            }
        }
        
        internal static string ÜberprüfungErfolgreich {
            get {
                return ResourceManager.GetString("ÜberprüfungErfolgreich", resourceCulture);
            }
        }
        
        internal static string ÜberprüfungFehlgeschlagen {
            get {
                return ResourceManager.GetString("ÜberprüfungFehlgeschlagen", resourceCulture);
            }
        }
        
        internal static string Überschreiben {
            get {
                return ResourceManager.GetString("Überschreiben", resourceCulture);
            }
        }
        
        internal static string ÜberwachteOrdner {
            get {
                return ResourceManager.GetString("ÜberwachteOrdner", resourceCulture);
            }
        }
        
        internal static string UND {
            get {
                return ResourceManager.GetString("UND", resourceCulture);
            }
        }
        
        internal static string UnerwarteterFehler {
            get {
                return ResourceManager.GetString("UnerwarteterFehler", resourceCulture);
            }
        }
        
        internal static string ungültig {
            get {
                return ResourceManager.GetString("ungültig", resourceCulture);
            }
        }
        
        internal static string UngültigeZeichenImPfad {
            get {
                return ResourceManager.GetString("UngültigeZeichenImPfad", resourceCulture);
            }
        }
        
        internal static string Unregistriert {
            get {
                return ResourceManager.GetString("Unregistriert", resourceCulture);
            }
        }
        
        internal static string UrsprünglicherDateiname {
            get {
                return ResourceManager.GetString("UrsprünglicherDateiname", resourceCulture);
            }
        }
        
        internal static string UrsprünglicherPfad {
            get {
                return ResourceManager.GetString("UrsprünglicherPfad", resourceCulture);
            }
        }
        
        internal static string VerarbeiteNeueDateien {
            get {
                return ResourceManager.GetString("VerarbeiteNeueDateien", resourceCulture);
            }
        }
        
        internal static string VerarbeitetXDateien {
            get {
                return ResourceManager.GetString("VerarbeitetXDateien", resourceCulture);
            }
        }
        
        internal static string Verarbeitung {
            get {
                return ResourceManager.GetString("Verarbeitung", resourceCulture);
            }
        }
        
        internal static string VerarbeitungsdatumAnfügen {
            get {
                return ResourceManager.GetString("VerarbeitungsdatumAnfügen", resourceCulture);
            }
        }
        
        internal static string VerarbeitungsuhrzeitAnfügen {
            get {
                return ResourceManager.GetString("VerarbeitungsuhrzeitAnfügen", resourceCulture);
            }
        }
        
        internal static string VerbindungstestErfolgreich {
            get {
                return ResourceManager.GetString("VerbindungstestErfolgreich", resourceCulture);
            }
        }
        
        internal static string VerbindungstestFehlgeschlagen {
            get {
                return ResourceManager.GetString("VerbindungstestFehlgeschlagen", resourceCulture);
            }
        }
        
        internal static string Verifizierung {
            get {
                return ResourceManager.GetString("Verifizierung", resourceCulture);
            }
        }
        
        internal static string VerzeichnisDarfNichtLeerSein {
            get {
                return ResourceManager.GetString("VerzeichnisDarfNichtLeerSein", resourceCulture);
            }
        }
        
        internal static string VollversionErneutRegistrieren {
            get {
                return ResourceManager.GetString("VollversionErneutRegistrieren", resourceCulture);
            }
        }
        
        internal static string VollversionRegistrieren {
            get {
                return ResourceManager.GetString("VollversionRegistrieren", resourceCulture);
            }
        }
        
        internal static string VonSeiteNr {
            get {
                return ResourceManager.GetString("VonSeiteNr", resourceCulture);
            }
        }
        
        internal static string VonZeichenNr {
            get {
                return ResourceManager.GetString("VonZeichenNr", resourceCulture);
            }
        }
        
        internal static string VonZeileNr {
            get {
                return ResourceManager.GetString("VonZeileNr", resourceCulture);
            }
        }
        
        internal static string VorgabeAusProgrammoptionen {
            get {
                return ResourceManager.GetString("VorgabeAusProgrammoptionen", resourceCulture);
            }
        }
        
        internal static string Vorgaben {
            get {
                return ResourceManager.GetString("Vorgaben", resourceCulture);
            }
        }
        
        internal static string VorgangAbbrechen {
            get {
                return ResourceManager.GetString("VorgangAbbrechen", resourceCulture);
            }
        }
        
        internal static string VorkommenNr {
            get {
                return ResourceManager.GetString("VorkommenNr", resourceCulture);
            }
        }
        
        internal static string Vorschau {
            get {
                return ResourceManager.GetString("Vorschau", resourceCulture);
            }
        }
        internal static string Vorschaudateiname {
            get {
                return ResourceManager.GetString("Vorschaudateiname", resourceCulture);
            }
        }
        
        internal static string VorschauNichtMöglich {
            get {
                return ResourceManager.GetString("VorschauNichtMöglich", resourceCulture);
            }
        }
        
        internal static string WaveDateien {
            get {
                return ResourceManager.GetString("WaveDateien", resourceCulture);
            }
        }
        
        internal static string Weiter {
            get {
                return ResourceManager.GetString("Weiter", resourceCulture);
            }
        }
        
        internal static string Weiterverarbeitung {
            get {
                return ResourceManager.GetString("Weiterverarbeitung", resourceCulture);
            }
        }
        
        internal static string WirklichAlleProfileLöschen {
            get {
                return ResourceManager.GetString("WirklichAlleProfileLöschen", resourceCulture);
            }
        }
        
        internal static string Wochen {
            get {
                return ResourceManager.GetString("Wochen", resourceCulture);
            }
        }
        
        internal static string Zahl {
            get {
                return ResourceManager.GetString("Zahl", resourceCulture);
            }
        }
        
        internal static string ZeichenNr {
            get {
                return ResourceManager.GetString("ZeichenNr", resourceCulture);
            }
        }
        
        internal static string ZeileNr {
            get {
                return ResourceManager.GetString("ZeileNr", resourceCulture);
            }
        }
        
        internal static string ZipArchive {
            get {
                return ResourceManager.GetString("ZipArchive", resourceCulture);
            }
        }
    }
}
