namespace PDFShared {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufÃ¼gen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class SharedGlobalStrings {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Bibliothek "Outlook_abc.dll" konnte nicht gefunden werden, weshalb E-Mails nicht exportiert werden können. ähnelt.
        /// </summary>
        public static string OutlookHinweisAllgemein {
            get {
                return ResourceManager.GetString("OutlookHinweisAllgemein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Outlook-Bibliothek 'Outlook_abc.dll' setzt die Typbibliothek '{0}' voraus. Versuchen Sie Outlook zu aktualisieren oder installieren Sie es neu.ähnelt.
        /// </summary>
        public static string OutlookHinweisTypbibliothek {
            get {
                return ResourceManager.GetString("OutlookHinweisTypbibliothek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle ähnelt.
        /// </summary>
        public static string PageSelectorSettings_AllPages {
            get {
                return ResourceManager.GetString("PageSelectorSettings.AllPages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erste Seite ähnelt.
        /// </summary>
        public static string PageSelectorSettings_FirstPage {
            get {
                return ResourceManager.GetString("PageSelectorSettings.FirstPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letzte Seite ähnelt.
        /// </summary>
        public static string PageSelectorSettings_LastPage {
            get {
                return ResourceManager.GetString("PageSelectorSettings.LastPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seitenbereich ähnelt.
        /// </summary>
        public static string PageSelectorSettings_PageRange {
            get {
                return ResourceManager.GetString("PageSelectorSettings.PageRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Example: 1,3,5-12 ähnelt.
        /// </summary>
        public static string PageSelectorSettings_PageRangeHint {
            get {
                return ResourceManager.GetString("PageSelectorSettings.PageRangeHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seiten mit Textverwenden: ähnelt.
        /// </summary>
        public static string PageSelectorSettings_PagesContainingText {
            get {
                return ResourceManager.GetString("PageSelectorSettings.PagesContainingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seiten ohne Textverwenden: ähnelt.
        /// </summary>
        public static string PageSelectorSettings_PagesNotContainingText {
            get {
                return ResourceManager.GetString("PageSelectorSettings.PagesNotContainingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Passende Datei (PDF-Datei mit übereinstimmendem Präfix ohne weitere Zeichen; kann mit - oder _ anfangen und muss nicht auf .pdf enden)ähnelt.
        /// </summary>
        public static string PassendeDatei {
            get {
                return ResourceManager.GetString("PassendeDatei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Passende Dateien (PDF-Dateien mit übereinstimmendem Präfix ohne weitere Zeichenach; kann mit - oder _ anfangen und muss nicht auf .pdf enden ähnelt.
        /// </summary>
        public static string PassendeDateien {
            get {
                return ResourceManager.GetString("PassendeDateien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Passwort ähnelt.
        /// </summary>
        public static string Passwort {
            get {
                return ResourceManager.GetString("Passwort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Passwort änderenähnelt.
        /// </summary>
        public static string PasswortÄndern {
            get {
                return ResourceManager.GetString("PasswortÄndern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Interne Passwortänderung (z.B. notwendig zum Setzen einer Signatur) ähnelt.
        /// </summary>
        public static string Passwortänderungen {
            get {
                return ResourceManager.GetString("Passwortänderungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Interne Passwortentfernung (z.B. notwendig zum Setzen einer Signatur) ähnelt.
        /// </summary>
        public static string PasswortEntfernen {
            get {
                return ResourceManager.GetString("PasswortEntfernen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schutz vom Dokument entfernt ähnelt.
        /// </summary>
        public static string PasswortEntfernt {
            get {
                return ResourceManager.GetString("PasswortEntfernt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schutz vom Dokument entfernen ähnelt.
        /// </summary>
        public static string PasswortGeändert {
            get {
                return ResourceManager.GetString("PasswortGeändert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokument schützen ähnelt.
        /// </summary>
        public static string PasswortGesetzt {
            get {
                return ResourceManager.GetString("PasswortGesetzt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF417 ähnelt.
        /// </summary>
        public static string PDF417 {
            get {
                return ResourceManager.GetString("PDF417", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzlich zu Unicode: Beibehalten der Semantik und strukturelle Informationen, die im Original behalten werden ähnelt.
        /// </summary>
        public static string PdfA1aDescription {
            get {
                return ResourceManager.GetString("PdfA1aDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicherstellung des visuellen Erscheinungsbildes ähnelt.
        /// </summary>
        public static string PdfA1bDescription {
            get {
                return ResourceManager.GetString("PdfA1bDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basierend auf 1a. Unterstützung der Transparenz und Schichtung ähnelt.
        /// </summary>
        public static string PdfA2aDescription {
            get {
                return ResourceManager.GetString("PdfA2aDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basierend auf 1b. Unterstützung der Transparenz und Schichtung ähnelt.
        /// </summary>
        public static string PdfA2bDescription {
            get {
                return ResourceManager.GetString("PdfA2bDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basierend auf 2b. Hinzufügen der Mindesterfordernuisse, um die korrekte Anzeigung oder das Drucken in der Zieldarstellung sicherzustellen ähnelt.
        /// </summary>
        public static string PdfA2uDescription {
            get {
                return ResourceManager.GetString("PdfA2uDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basierend auf 2a. Hinzufügen der Mindesterfordernuisse, um die korrekte Anzeigung oder das Drucken in der Zieldarstellung sicherzustellen ähnelt.
        /// </summary>
        public static string PdfA3aDescription {
            get {
                return ResourceManager.GetString("PdfA3aDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basierend auf 2b. Unterstützt alle Dateinhalte ähnelt.
        /// </summary>
        public static string PdfA3bDescription {
            get {
                return ResourceManager.GetString("PdfA3bDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Basierend auf 2a. Unterstützt alle Dateinhalte ähnelt.
        /// </summary>
        public static string PdfA3uDescription {
            get {
                return ResourceManager.GetString("PdfA3uDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF/A-Dateien ähnelt.
        /// </summary>
        public static string PdfADateien {
            get {
                return ResourceManager.GetString("PdfADateien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF/A-Konvertierungen ähnelt.
        /// </summary>
        public static string PdfAKonvertierungen {
            get {
                return ResourceManager.GetString("PdfAKonvertierungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF-Änderungsdatum ähnelt.
        /// </summary>
        public static string PDFÄnderungsdatum {
            get {
                return ResourceManager.GetString("PDFÄnderungsdatum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das PDF-Änderungsdatum ist zwar angegeben, doch deren Format nicht erkannt geworden ähnelt.
        /// </summary>
        public static string PDFÄnderungsdatumUngültig {
            get {
                return ResourceManager.GetString("PDFÄnderungsdatumUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der PDF-Anhangsname ist nicht deckungsgleich mit dem Platzhalter-Name ähnelt.
        /// </summary>
        public static string PDFAnhangsnameDNCUngültig {
            get {
                return ResourceManager.GetString("PDFAnhangsnameDNCUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der PDF-Anhangsname fehlt ähnelt.
        /// </summary>
        public static string PDFAnhangsnameUngültig {
            get {
                return ResourceManager.GetString("PDFAnhangsnameUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die PDF-Anwendung ist nicht deckungsgleich mit dem Platzhalter-Name ähnelt.
        /// </summary>
        public static string PDFAnwendungDNCUngültig {
            get {
                return ResourceManager.GetString("PDFAnwendungDNCUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die PDF-Anwendung fehlt ähnelt.
        /// </summary>
        public static string PDFAnwendungUngültig {
            get {
                return ResourceManager.GetString("PDFAnwendungUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF/A-Version ähnelt.
        /// </summary>
        public static string PdfAVersion {
            get {
                return ResourceManager.GetString("PdfAVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das PDF-Betreff ist nicht deckungsgleich mit dem Platzhalter-Name ähnelt.
        /// </summary>
        public static string PDFBetreffDNCUngültig {
            get {
                return ResourceManager.GetString("PDFBetreffDNCUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das PDF-Betreff fehlt ähnelt.
        /// </summary>
        public static string PDFBetreffUngültig {
            get {
                return ResourceManager.GetString("PDFBetreffUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF-Datei enthält keinen Text ähnelt.
        /// </summary>
        public static string PDFDateiEnthältKeinenText {
            get {
                return ResourceManager.GetString("PDFDateiEnthältKeinenText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF-Datei enthält keinen Text ähnelt.
        /// </summary>
        public static string PDFDateiOhneText {
            get {
                return ResourceManager.GetString("PDFDateiOhneText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF-Daten ähnelt.
        /// </summary>
        public static string PDFDaten {
            get {
                return ResourceManager.GetString("PDFDaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF-Dokument ist NULL ähnelt.
        /// </summary>
        public static string PDFDokumentIstNull {
            get {
                return ResourceManager.GetString("PDFDokumentIstNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF-Erstelldatum ähnelt.
        /// </summary>
        public static string PDFErstelldatum {
            get {
                return ResourceManager.GetString("PDFErstelldatum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das PDF-Erstellt-mit ist nicht deckungsgleich mit dem Platzhalter-Name ähnelt.
        /// </summary>
        public static string PDFErstelltMitDNCUngültig {
            get {
                return ResourceManager.GetString("PDFErstelltMitDNCUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das PDF-Erstellt-mit fehlt ähnelt.
        /// </summary>
        public static string PDFErstelltMitUngültig {
            get {
                return ResourceManager.GetString("PDFErstelltMitUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das PDF-Erstell-datum ist zwar angegeben, doch deren Format nicht erkannt geworden ähnelt.
        /// </summary>
        public static string PDFErstellungsdatumUngültig {
            get {
                return ResourceManager.GetString("PDFErstellungsdatumUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDF konnte nicht geladen werden ähnelt.
        /// </summary>
        public static string PDFKonnteNichtGeladenWerden {
            get {
                return ResourceManager.GetString("PDFKonnteNichtGeladenWerden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde kein Pfad zur PDF-Datei angegeben ähnelt.
        /// </summary>
        public static string PDFPfadIstLeer {
            get {
                return ResourceManager.GetString("PDFPfadIstLeer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die PDF-Stichwörter sind nicht deckungsgleich mit dem Platzhalter-Name ähnelt.
        /// </summary>
        public static string PDFStichwörterDNCUngültig {
            get {
                return ResourceManager.GetString("PDFStichwörterDNCUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die PDF-Stichwörter fehlen ähnelt.
        /// </summary>
        public static string PDFStichwörterUngültig {
            get {
                return ResourceManager.GetString("PDFStichwörterUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der PDF-Text ist nicht deckungsgleich mit dem Platzhalter-Name ähnelt.
        /// </summary>
        public static string PDFTextDNCUngültig {
            get {
                return ResourceManager.GetString("PDFTextDNCUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der PDF-Text fehlt ähnelt.
        /// </summary>
        public static string PDFTextUngültig {
            get {
                return ResourceManager.GetString("PDFTextUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der PDF-Titel ist nicht deckungsgleich mit dem Platzhalter-Name ähnelt.
        /// </summary>
        public static string PDFTitelDNCUngültig {
            get {
                return ResourceManager.GetString("PDFTitelDNCUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der PDF-Titel fehlt ähnelt.
        /// </summary>
        public static string PDFTitelUngültig {
            get {
                return ResourceManager.GetString("PDFTitelUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der PDF-Verfasser ist nicht deckungsgleich mit dem Platzhalter-Name ähnelt.
        /// </summary>
        public static string PDFVerfasserDNCUngültig {
            get {
                return ResourceManager.GetString("PDFVerfasserDNCUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der PDF-Verfasser fehlt ähnelt.
        /// </summary>
        public static string PDFVerfasserUngültig {
            get {
                return ResourceManager.GetString("PDFVerfasserUngültig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pfad ähnelt.
        /// </summary>
        public static string Pfad {
            get {
                return ResourceManager.GetString("Pfad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pfad des Elternordners ähnelt.
        /// </summary>
        public static string PfadDesElternordners {
            get {
                return ResourceManager.GetString("PfadDesElternordners", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pfad inkl. Dateiname ähnelt.
        /// </summary>
        public static string PfadInklDateiname {
            get {
                return ResourceManager.GetString("PfadInklDateiname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pfad inklusive Dateiname ähnelt.
        /// </summary>
        public static string PfadInklusiveDateiname {
            get {
                return ResourceManager.GetString("PfadInklusiveDateiname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pfadtrennzeichen ähnelt.
        /// </summary>
        public static string Pfadtrennzeichen {
            get {
                return ResourceManager.GetString("Pfadtrennzeichen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PharmaCode ähnelt.
        /// </summary>
        public static string PharmaCode {
            get {
                return ResourceManager.GetString("PharmaCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Platzhalter-Änderung des Wertes ähnelt.
        /// </summary>
        public static string PlatzhalterÄnderungesDesWertes {
            get {
                return ResourceManager.GetString("PlatzhalterÄnderungesDesWertes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schutzpasswort ähnelt.
        /// </summary>
        public static string PlatzhalterFürPDFVerschlüsselungIstVerwaist {
            get {
                return ResourceManager.GetString("PlatzhalterFürPDFVerschlüsselungIstVerwaist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WERT_1 ist verwaist. ähnelt.
        /// </summary>
        public static string PlatzhalterXIstVerwaist {
            get {
                return ResourceManager.GetString("PlatzhalterXIstVerwaist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WERT_1 liefert kein gültiges Ergebnis. ähnelt.
        /// </summary>
        public static string PlatzhalterXLiefertKeinGültigesErgebnis {
            get {
                return ResourceManager.GetString("PlatzhalterXLiefertKeinGültigesErgebnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Plessey ähnelt.
        /// </summary>
        public static string Plessey {
            get {
                return ResourceManager.GetString("Plessey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Point ähnelt.
        /// </summary>
        public static string Point {
            get {
                return ResourceManager.GetString("Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Potentielle Dateien ähnelt.
        /// </summary>
        public static string PotentielleDateien {
            get {
                return ResourceManager.GetString("PotentielleDateien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die URL-Präfix ähnelt.
        /// </summary>
        public static string PrefixUrl {
            get {
                return ResourceManager.GetString("PrefixUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Primärprofil ähnelt.
        /// </summary>
        public static string Primärprofil {
            get {
                return ResourceManager.GetString("Primärprofil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Dateien konnten nicht ermittelt werden; Grund: ähnelt.
        /// </summary>
        public static string ProblemBeimErmittelnDerDateien {
            get {
                return ResourceManager.GetString("ProblemBeimErmittelnDerDateien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Problem beim Ermitteln der Platzhalter. Platzhalterfehler: ähnelt.
        /// </summary>
        public static string ProblemBeimErmittelnDerPlatzhalter {
            get {
                return ResourceManager.GetString("ProblemBeimErmittelnDerPlatzhalter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Problem beim Initialisierenen der PPf-DLL ähnelt.
        /// </summary>
        public static string ProblemBeimInitialisierenenDerPpfDLL {
            get {
                return ResourceManager.GetString("ProblemBeimInitialisierenenDerPpfDLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil ähnelt.
        /// </summary>
        public static string Profil {
            get {
                return ResourceManager.GetString("Profil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Profil wurde angewandt; die Extrahierung ist erfolgreich ähnelt.
        /// </summary>
        public static string ProfilAngewandtExtrahierungErfolgreich {
            get {
                return ResourceManager.GetString("ProfilAngewandtExtrahierungErfolgreich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil wurde angewandt; Extrahierung ist erfolgreich; Programmausführung ist fehlgeschlagen ähnelt.
        /// </summary>
        public static string ProfilAngewandtExtrahierungErfolgreichProgrammausführungFehlgeschlagen {
            get {
                return ResourceManager.GetString("ProfilAngewandtExtrahierungErfolgreichProgrammausführungFehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Profil wurde angewandt; die Extrahierung ist fehlgeschlagen. Überprüfen Sie die Bedingungen der Extrahierungsregeln in diesem Profil. ähnelt.
        /// </summary>
        public static string ProfilAngewandtExtrahierungFehlgeschlagen {
            get {
                return ResourceManager.GetString("ProfilAngewandtExtrahierungFehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil wurde angewandt; Extrahierung und Programmausführung ist erfolgreich ähnelt.
        /// </summary>
        public static string ProfilAngewandtExtrahierungUndProgrammausführungErfolgreich {
            get {
                return ResourceManager.GetString("ProfilAngewandtExtrahierungUndProgrammausführungErfolgreich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profildetails ähnelt.
        /// </summary>
        public static string ProfilDetails {
            get {
                return ResourceManager.GetString("ProfilDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profile mit Verzögerungen ignorieren (z.B. Sofort speichern) ähnelt.
        /// </summary>
        public static string ProfileMitVerzoegerungenIgnorieren {
            get {
                return ResourceManager.GetString("ProfileMitVerzoegerungenIgnorieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profile nachträglich anwenden ähnelt.
        /// </summary>
        public static string ProfileNachträglichAnwenden {
            get {
                return ResourceManager.GetString("ProfileNachträglichAnwenden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Profilliste ist nach Anwendung dieser Regel leer. Die Regel wird dann nicht übernommen. ähnelt.
        /// </summary>
        public static string ProfillisteLeerNachSpeichern {
            get {
                return ResourceManager.GetString("ProfillisteLeerNachSpeichern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilname ähnelt.
        /// </summary>
        public static string Profilname {
            get {
                return ResourceManager.GetString("Profilname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilspezifische Verarbeitungszeiten ähnelt.
        /// </summary>
        public static string ProfilspezifischeVerarbeitungszeiten {
            get {
                return ResourceManager.GetString("ProfilspezifischeVerarbeitungszeiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Programm einmalig nach Aufteilung aufrufen ähnelt.
        /// </summary>
        public static string ProgrammAufrufEinmaligNachErfolgterAufteilung {
            get {
                return ResourceManager.GetString("ProgrammAufrufEinmaligNachErfolgterAufteilung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Programmaufruf nach jedem neuen Teildokument ähnelt.
        /// </summary>
        public static string ProgrammaufrufNachJedemNeuenTeildokument {
            get {
                return ResourceManager.GetString("ProgrammaufrufNachJedemNeuenTeildokument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Programm wurde beendet ähnelt.
        /// </summary>
        public static string ProgrammBeendet {
            get {
                return ResourceManager.GetString("ProgrammBeendet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Programm wurde gestartet ähnelt.
        /// </summary>
        public static string ProgrammGestartet {
            get {
                return ResourceManager.GetString("ProgrammGestartet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Programmname ähnelt.
        /// </summary>
        public static string Programmname {
            get {
                return ResourceManager.GetString("Programmname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Teilprozess gestartet ähnelt.
        /// </summary>
        public static string ProzessNeuGestartet {
            get {
                return ResourceManager.GetString("ProzessNeuGestartet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Teilprozess startet bei Verarbeitung von: {0} ähnelt.
        /// </summary>
        public static string ProzessNeuGestartetBeiVerarbeitungVon {
            get {
                return ResourceManager.GetString("ProzessNeuGestartetBeiVerarbeitungVon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QR-Code ähnelt.
        /// </summary>
        public static string QRCode {
            get {
                return ResourceManager.GetString("QRCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quellordner ähnelt.
        /// </summary>
        public static string Quellordner {
            get {
                return ResourceManager.GetString("Quellordner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Querformat ähnelt.
        /// </summary>
        public static string Querformat {
            get {
                return ResourceManager.GetString("Querformat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechts ähnelt.
        /// </summary>
        public static string Rechts {
            get {
                return ResourceManager.GetString("Rechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechts daneben ähnelt.
        /// </summary>
        public static string RechtsDaneben {
            get {
                return ResourceManager.GetString("RechtsDaneben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regel ist NULL ähnelt.
        /// </summary>
        public static string RegelIstNull {
            get {
                return ResourceManager.GetString("RegelIstNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regel mit der x-Id wurde nicht gefunden ähnelt.
        /// </summary>
        public static string RegelMitIdNichtGefunden {
            get {
                return ResourceManager.GetString("RegelMitIdNichtGefunden", resourceCulture);
            }
        }
    }
}
