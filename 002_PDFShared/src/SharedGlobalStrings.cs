using System.CodeDom.Compiler;
using System.Text;
using System.Resources;

namespace PDFShared
{
    public partial class SharedGlobalStrings
    {
        /// <summary>
        /// Each property here reads its text anew on every access, so a change of the culture held
        /// in dje_zMYVJ7YENLVADE3Z_ejd shows up on the next read without any cache to clear.
        /// </summary>
        public static string Enthält_klein
        {
            get
            {
                // The key string must match the resource name exactly, including the umlaut.
                // Renaming the property alone leaves this lookup unchanged; renaming only the key
                // makes GetString return null for that entry.
                return ResourceManager.GetString("Enthält_klein", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// The key has no umlaut while its neighbours do, so keep its spelling as it stands when
        /// editing the resource files.
        /// </summary>
        public static string EnthaltenJN
        {
            get
            {
                return ResourceManager.GetString("EnthaltenJN", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// ResourceManager falls back to the neutral resources when the requested culture lacks
        /// this key. Callers get null only if no resource set defines it.
        /// </summary>
        public static string EnthältNicht
        {
            get
            {
                return ResourceManager.GetString("EnthältNicht", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// The key contains "ü", so the resource files and this literal must be saved in the same
        /// Unicode form. A precomposed letter and a decomposed one do not compare equal.
        /// </summary>
        public static string Entschlüsselung
        {
            get
            {
                return ResourceManager.GetString("Entschlüsselung", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Entspricht_klein
        {
            get
            {
                return ResourceManager.GetString("Entspricht_klein", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// This key differs from the one above only by the "Nicht" part. Both must exist as
        /// separate entries, because the lookup does no prefix or partial matching.
        /// </summary>
        public static string EntsprichtNicht_klein
        {
            get
            {
                return ResourceManager.GetString("EntsprichtNicht_klein", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string EntwurfGespeichertFür
        {
            get
            {
                return ResourceManager.GetString("EntwurfGespeichertFür", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string EntwurfsVersandNichtUnterstuetztFuerOutlook
        {
            get
            {
                return ResourceManager.GetString("EntwurfsVersandNichtUnterstuetztFuerOutlook", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Erfolg
        {
            get
            {
                return ResourceManager.GetString("Erfolg", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErfolgloseWiederholungen
        {
            get
            {
                return ResourceManager.GetString("ErfolgloseWiederholungen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Erfolgreich
        {
            get
            {
                return ResourceManager.GetString("Erfolgreich", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErfolgreicheVerarbeitung
        {
            get
            {
                return ResourceManager.GetString("ErfolgreicheVerarbeitung", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// The singular and plural forms are separate keys. The lookup never derives one from the
        /// other, so both must be translated in every culture.
        /// </summary>
        public static string ErfolgreicheVerarbeitungen
        {
            get
            {
                return ResourceManager.GetString("ErfolgreicheVerarbeitungen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Erkannt
        {
            get
            {
                return ResourceManager.GetString("Erkannt", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Erlauben
        {
            get
            {
                return ResourceManager.GetString("Erlauben", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErmittelterDatenbereichsIstUngültig
        {
            get
            {
                return ResourceManager.GetString("ErmittelterDatenbereichsIstUngültig", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeDasRegexErgebnis
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDasRegexErgebnis", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeDenText
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDenText", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeDenTextAb
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDenTextAb", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeDenTextBis
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDenTextBis", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeDenTextHinter
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDenTextHinter", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeDenTextVor
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDenTextVor", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeDieErstenLetztenXZeichen
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDieErstenLetztenXZeichen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeDurchDasRegexErgebnis
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDurchDasRegexErgebnis", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeDurchDenText
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDurchDenText", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeGesamtenText
        {
            get
            {
                return ResourceManager.GetString("ErsetzeGesamtenText", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzeMitHilfeEinerExcelDatei
        {
            get
            {
                return ResourceManager.GetString("ErsetzeMitHilfeEinerExcelDatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// Umlaut in the key; the same spelling rule as for the other keys with "ü" applies.
        /// </summary>
        public static string ErsetzeZeilenumbrüche
        {
            get
            {
                return ResourceManager.GetString("ErsetzeZeilenumbrüche", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzteAnhänge
        {
            get
            {
                return ResourceManager.GetString("ErsetzteAnhänge", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsetzteInhalte
        {
            get
            {
                return ResourceManager.GetString("ErsetzteInhalte", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Erstelldatum
        {
            get
            {
                return ResourceManager.GetString("Erstelldatum", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErstelleBericht
        {
            get
            {
                return ResourceManager.GetString("ErstelleBericht", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErstelleSicherung
        {
            get
            {
                return ResourceManager.GetString("ErstelleSicherung", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErstellteKopien
        {
            get
            {
                return ResourceManager.GetString("ErstellteKopien", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErstelltMit
        {
            get
            {
                return ResourceManager.GetString("ErstelltMit", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErsteSeite
        {
            get
            {
                return ResourceManager.GetString("ErsteSeite", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ErstesZeichen
        {
            get
            {
                return ResourceManager.GetString("ErstesZeichen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// The value is returned unformatted. Any placeholders in the text are filled by the
        /// caller, so a translation must keep the same placeholders in the same order.
        /// </summary>
        public static string ErmittleDateienXGefunden
        {
            get
            {
                return ResourceManager.GetString("ErmittleDateienXGefunden", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// Same as above. The text is returned as stored, and the caller supplies the values.
        /// </summary>
        public static string ErmittleDateienXGeprüftYImZeitraum
        {
            get
            {
                return ResourceManager.GetString("ErmittleDateienXGeprüftYImZeitraum", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string EsVerbleibenNochTageZumTesten
        {
            get
            {
                return ResourceManager.GetString("EsVerbleibenNochTageZumTesten", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string EsWurdenKeineOutlookKontenGefunden
        {
            get
            {
                return ResourceManager.GetString("EsWurdenKeineOutlookKontenGefunden", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// Like every entry, the value is whatever text the resource holds for the culture. Nothing
        /// here checks its form or content.
        /// </summary>
        public static string EulaAspx
        {
            get
            {
                return ResourceManager.GetString("EulaAspx", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// The text is returned unformatted, so a translation must keep every placeholder the
        /// caller fills.
        /// </summary>
        public static string ExtrahiereZeilenNrXBisY
        {
            get
            {
                return ResourceManager.GetString("ExtrahiereZeilenNrXBisY", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ExtraktGespeichert
        {
            get
            {
                return ResourceManager.GetString("ExtraktGespeichert", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string ExtraktSpeichern
        {
            get
            {
                return ResourceManager.GetString("ExtraktSpeichern", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FalschesPasswortFürPDFDatei
        {
            get
            {
                return ResourceManager.GetString("FalschesPasswortFürPDFDatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlendeDatei
        {
            get
            {
                return ResourceManager.GetString("FehlendeDatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string Fehler
        {
            get
            {
                return ResourceManager.GetString("Fehler", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBei
        {
            get
            {
                return ResourceManager.GetString("FehlerBei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeiDerPrüfungDerFilter
        {
            get
            {
                return ResourceManager.GetString("FehlerBeiDerPrüfungDerFilter", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimAbrufenDesTokens
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimAbrufenDesTokens", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimAktualisierenDerWiederholungsdatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimAktualisierenDerWiederholungsdatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// The key begins with "Ä", and lookups are case-sensitive unless the manager's IgnoreCase
        /// is set. The capital umlaut must stay as written.
        /// </summary>
        public static string FehlerBeimÄndernDesDateischutzes
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimÄndernDesDateischutzes", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimÄndernDesPassworts
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimÄndernDesPassworts", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimAnlegenDerWiederholungsdatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimAnlegenDerWiederholungsdatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimAufteilen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimAufteilen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimAusführenDesProgramms
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimAusführenDesProgramms", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimDrucken
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimDrucken", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimDuplizierenDesProfils
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimDuplizierenDesProfils", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimDurchsuchbarMachen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimDurchsuchbarMachen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimErmittelnDerOutlookKonten
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDerOutlookKonten", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimErmittelnDerSeitennummer
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDerSeitennummer", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimErmittelnDesBarcodes
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesBarcodes", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimErmittelnDesEmailKontosFür
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesEmailKontosFür", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimErmittelnDesKopiezielordners
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesKopiezielordners", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimErmittelnDesOutlookEmailKontos
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesOutlookEmailKontos", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimErmittelnDesOutlookStandardKontos
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesOutlookStandardKontos", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimErmittelnDesZielordners
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesZielordners", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimErzeugenDerKopie
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErzeugenDerKopie", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimErzeugenDesVerzeichnisses
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErzeugenDesVerzeichnisses", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimKopieren
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimKopieren", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimKopierenDerDatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimKopierenDerDatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDerBearbeitetenEmails
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerBearbeitetenEmails", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDerEinstellungen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerEinstellungen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDerEMailKennnummern
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerEMailKennnummern", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDerEmpfangenenEmails
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerEmpfangenenEmails", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDerEntryDatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerEntryDatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDerInformationenZumNachholen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerInformationenZumNachholen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDerLogDatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerLogDatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDerLogeinträge
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerLogeinträge", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDerOptionen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerOptionen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// The key mixes case inside a word ("Ppf", "DLL"). That exact casing must be kept in every
        /// resource file.
        /// </summary>
        public static string FehlerBeimLadenDerPpfDLL
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerPpfDLL", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDerProfile
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerProfile", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDesPDFRenderers
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDesPDFRenderers", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenDesPostProcessProfils
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDesPostProcessProfils", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLadenVonLogDaten
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenVonLogDaten", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLesenDerDatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerDatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLesenDerErfülltenAnforderungen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerErfülltenAnforderungen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// This is the longest key in the file. Resource names have no length limit that matters
        /// here, but the key must still be copied verbatim into each culture's file.
        /// </summary>
        public static string FehlerBeimLesenDerExistierendenSprachdateienAusDemInstallationsverzeichnis
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerExistierendenSprachdateienAusDemInstallationsverzeichnis", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLesenDerFormulardaten
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerFormulardaten", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLesenDerLizenzdatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerLizenzdatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLesenDerMetadaten
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerMetadaten", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// The text is returned as stored. Any page number shown with it is added by the caller.
        /// </summary>
        public static string FehlerBeimLesenDerSeiteNr
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerSeiteNr", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLesenDesDokumententextes
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDesDokumententextes", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLesenEinerDatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenEinerDatei", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        public static string FehlerBeimLesenEinesOrdners
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenEinesOrdners", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }

        /// <summary>
        /// The key ends in an umlaut. The same exact-match rule as for the other keys applies.
        /// </summary>
        public static string FehlerBeimLöschen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLöschen", dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
    }
}
