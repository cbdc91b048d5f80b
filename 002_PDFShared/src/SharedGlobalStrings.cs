/*
 * Exposes interface texts as static, read-only string properties of SharedGlobalStrings. Each
 * property fetches its text through the ResourceManager member, passing the shared resourceCulture
 * value. Each getter passes a string literal that equals its own property name as the resource
 * key, so the property name and the resource entry name have to be kept equal by hand. No text is
 * stored in the class: the value comes from the lookup at the moment the property is read.
 * ResourceManager and resourceCulture are the only state, and every property below reads both.
 */
using System.CodeDom.Compiler;
using System.Text;
using System.Resources;

namespace PDFShared
{
    public partial class SharedGlobalStrings
    {
        /// <summary>
        /// Each property here reads its text anew on every access, so a change of the culture held
        /// in resourceCulture shows up on the next read without any cache to clear.
        /// </summary>
        public static string Enthält_klein
        {
            // The getter is the only accessor, so callers can read the text but never assign it.
            // What comes back is whatever the lookup yields for this key under the value
            // resourceCulture holds at that instant.
            get
            {
                // The umlaut and the underscore suffix are both part of the key. An entry spelled
                // with ae, or without _klein, would be a different name and would not be found by
                // this literal.
                return ResourceManager.GetString("Enthält_klein", resourceCulture);
            }
        }

        /// <summary>
        /// EnthaltenJN is spelled without an umlaut, while its neighbours Enthält_klein and
        /// EnthältNicht use one. Each key must stay exactly as written, because the lookup treats
        /// them as unrelated names.
        /// </summary>
        public static string EnthaltenJN
        {
            get
            {
                return ResourceManager.GetString("EnthaltenJN", resourceCulture);
            }
        }

        public static string EnthältNicht
        {
            get
            {
                return ResourceManager.GetString("EnthältNicht", resourceCulture);
            }
        }

        public static string Entschlüsselung
        {
            get
            {
                // The compiler does not check that the key exists, since it is an ordinary string.
                // A typo in this literal only shows up when the lookup runs.
                return ResourceManager.GetString("Entschlüsselung", resourceCulture);
            }
        }

        /// <summary>
        /// Entspricht_klein and EntsprichtNicht_klein are two separate keys. The getter returns
        /// only its own entry, so choosing between the positive and the negative wording is left to
        /// the caller.
        /// </summary>
        public static string Entspricht_klein
        {
            get
            {
                return ResourceManager.GetString("Entspricht_klein", resourceCulture);
            }
        }

        public static string EntsprichtNicht_klein
        {
            get
            {
                return ResourceManager.GetString("EntsprichtNicht_klein", resourceCulture);
            }
        }

        public static string EntwurfGespeichertFür
        {
            get
            {
                return ResourceManager.GetString("EntwurfGespeichertFür", resourceCulture);
            }
        }

        /// <summary>
        /// This key uses the spellings ue and Fuer rather than ü and Für, unlike most keys in the
        /// class. Changing it to the umlaut form would point the property at a different resource
        /// entry.
        /// </summary>
        public static string EntwurfsVersandNichtUnterstuetztFuerOutlook
        {
            get
            {
                return ResourceManager.GetString("EntwurfsVersandNichtUnterstuetztFuerOutlook", resourceCulture);
            }
        }

        public static string Erfolg
        {
            get
            {
                return ResourceManager.GetString("Erfolg", resourceCulture);
            }
        }

        public static string ErfolgloseWiederholungen
        {
            get
            {
                return ResourceManager.GetString("ErfolgloseWiederholungen", resourceCulture);
            }
        }

        public static string Erfolgreich
        {
            get
            {
                // Nothing is cached. Reading this inside a loop over 500 files performs 500
                // lookups. Copying it into a local before the loop does one lookup, but the loop
                // then keeps the old text if resourceCulture changes meanwhile.
                return ResourceManager.GetString("Erfolgreich", resourceCulture);
            }
        }

        /// <summary>
        /// Erfolg, Erfolgreich, ErfolgreicheVerarbeitung and ErfolgreicheVerarbeitungen are four
        /// distinct keys. The last two differ by one trailing letter, so picking one for a count of
        /// 1 or of 2 is done by the caller.
        /// </summary>
        public static string ErfolgreicheVerarbeitung
        {
            get
            {
                return ResourceManager.GetString("ErfolgreicheVerarbeitung", resourceCulture);
            }
        }

        public static string ErfolgreicheVerarbeitungen
        {
            get
            {
                return ResourceManager.GetString("ErfolgreicheVerarbeitungen", resourceCulture);
            }
        }

        public static string Erkannt
        {
            get
            {
                return ResourceManager.GetString("Erkannt", resourceCulture);
            }
        }

        public static string Erlauben
        {
            get
            {
                return ResourceManager.GetString("Erlauben", resourceCulture);
            }
        }

        public static string ErmittelterDatenbereichsIstUngültig
        {
            get
            {
                return ResourceManager.GetString("ErmittelterDatenbereichsIstUngültig", resourceCulture);
            }
        }

        public static string ErsetzeDasRegexErgebnis
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDasRegexErgebnis", resourceCulture);
            }
        }

        /// <summary>
        /// ErsetzeDenText is the common start of four longer keys ending in Ab, Bis, Hinter and
        /// Vor. The lookup uses the whole literal, so this property never returns one of those
        /// longer entries.
        /// </summary>
        public static string ErsetzeDenText
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDenText", resourceCulture);
            }
        }

        public static string ErsetzeDenTextAb
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDenTextAb", resourceCulture);
            }
        }

        public static string ErsetzeDenTextBis
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDenTextBis", resourceCulture);
            }
        }

        public static string ErsetzeDenTextHinter
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDenTextHinter", resourceCulture);
            }
        }

        public static string ErsetzeDenTextVor
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDenTextVor", resourceCulture);
            }
        }

        public static string ErsetzeDieErstenLetztenXZeichen
        {
            get
            {
                // The text is returned exactly as the lookup delivers it. If it holds places for
                // values, the code reading this property has to fill them, because nothing is
                // substituted here.
                return ResourceManager.GetString("ErsetzeDieErstenLetztenXZeichen", resourceCulture);
            }
        }

        public static string ErsetzeDurchDasRegexErgebnis
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDurchDasRegexErgebnis", resourceCulture);
            }
        }

        /// <summary>
        /// ErsetzeDurchDenText differs from ErsetzeDenText only by the word Durch, and
        /// ErsetzeDurchDasRegexErgebnis mirrors ErsetzeDasRegexErgebnis in the same way. Each pair
        /// is looked up independently, so both members need their own entry.
        /// </summary>
        public static string ErsetzeDurchDenText
        {
            get
            {
                return ResourceManager.GetString("ErsetzeDurchDenText", resourceCulture);
            }
        }

        public static string ErsetzeGesamtenText
        {
            get
            {
                return ResourceManager.GetString("ErsetzeGesamtenText", resourceCulture);
            }
        }

        public static string ErsetzeMitHilfeEinerExcelDatei
        {
            get
            {
                return ResourceManager.GetString("ErsetzeMitHilfeEinerExcelDatei", resourceCulture);
            }
        }

        public static string ErsetzeZeilenumbrüche
        {
            get
            {
                return ResourceManager.GetString("ErsetzeZeilenumbrüche", resourceCulture);
            }
        }

        public static string ErsetzteAnhänge
        {
            get
            {
                return ResourceManager.GetString("ErsetzteAnhänge", resourceCulture);
            }
        }

        /// <summary>
        /// ErsetzteAnhänge and ErsetzteInhalte share the prefix Ersetzte. Each still resolves
        /// through its full literal, so renaming one leaves the other untouched.
        /// </summary>
        public static string ErsetzteInhalte
        {
            get
            {
                return ResourceManager.GetString("ErsetzteInhalte", resourceCulture);
            }
        }

        public static string Erstelldatum
        {
            get
            {
                return ResourceManager.GetString("Erstelldatum", resourceCulture);
            }
        }

        public static string ErstelleBericht
        {
            get
            {
                return ResourceManager.GetString("ErstelleBericht", resourceCulture);
            }
        }

        /// <summary>
        /// ErstelleBericht and ErstelleSicherung follow the same pattern. The property name and the
        /// key literal are identical, and both have to change together when either is renamed.
        /// </summary>
        public static string ErstelleSicherung
        {
            get
            {
                return ResourceManager.GetString("ErstelleSicherung", resourceCulture);
            }
        }

        public static string ErstellteKopien
        {
            get
            {
                return ResourceManager.GetString("ErstellteKopien", resourceCulture);
            }
        }

        public static string ErstelltMit
        {
            get
            {
                return ResourceManager.GetString("ErstelltMit", resourceCulture);
            }
        }

        public static string ErsteSeite
        {
            get
            {
                return ResourceManager.GetString("ErsteSeite", resourceCulture);
            }
        }

        public static string ErstesZeichen
        {
            get
            {
                return ResourceManager.GetString("ErstesZeichen", resourceCulture);
            }
        }

        /// <summary>
        /// These two Ermittle keys sit after ErstesZeichen rather than in sorted order. The
        /// position of a property within the class has no effect on which entry it reads.
        /// </summary>
        public static string ErmittleDateienXGefunden
        {
            get
            {
                return ResourceManager.GetString("ErmittleDateienXGefunden", resourceCulture);
            }
        }

        public static string ErmittleDateienXGeprüftYImZeitraum
        {
            get
            {
                // Reading this property twice with a change of resourceCulture in between performs
                // two separate lookups. Each result matches the culture that was set when it was
                // read.
                return ResourceManager.GetString("ErmittleDateienXGeprüftYImZeitraum", resourceCulture);
            }
        }

        public static string EsVerbleibenNochTageZumTesten
        {
            get
            {
                return ResourceManager.GetString("EsVerbleibenNochTageZumTesten", resourceCulture);
            }
        }

        public static string EsWurdenKeineOutlookKontenGefunden
        {
            get
            {
                return ResourceManager.GetString("EsWurdenKeineOutlookKontenGefunden", resourceCulture);
            }
        }

        public static string EulaAspx
        {
            get
            {
                // EulaAspx goes through the same lookup as the message texts. Whatever it is used
                // for, the caller receives the raw entry for the current culture.
                return ResourceManager.GetString("EulaAspx", resourceCulture);
            }
        }

        public static string ExtrahiereZeilenNrXBisY
        {
            get
            {
                return ResourceManager.GetString("ExtrahiereZeilenNrXBisY", resourceCulture);
            }
        }

        public static string ExtraktGespeichert
        {
            get
            {
                return ResourceManager.GetString("ExtraktGespeichert", resourceCulture);
            }
        }

        public static string ExtraktSpeichern
        {
            get
            {
                return ResourceManager.GetString("ExtraktSpeichern", resourceCulture);
            }
        }

        public static string FalschesPasswortFürPDFDatei
        {
            get
            {
                // The key contains ü inside the word Für. The source file and the resource entry
                // must agree on these characters for the lookup to match.
                return ResourceManager.GetString("FalschesPasswortFürPDFDatei", resourceCulture);
            }
        }

        public static string FehlendeDatei
        {
            get
            {
                return ResourceManager.GetString("FehlendeDatei", resourceCulture);
            }
        }

        public static string Fehler
        {
            get
            {
                // Fehler, FehlerBei and the many FehlerBeim keys are separate entries. A longer
                // message is never built from a shorter key here, so each combined text must exist
                // as its own resource entry.
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }

        public static string FehlerBei
        {
            get
            {
                return ResourceManager.GetString("FehlerBei", resourceCulture);
            }
        }

        public static string FehlerBeiDerPrüfungDerFilter
        {
            get
            {
                return ResourceManager.GetString("FehlerBeiDerPrüfungDerFilter", resourceCulture);
            }
        }

        public static string FehlerBeimAbrufenDesTokens
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimAbrufenDesTokens", resourceCulture);
            }
        }

        public static string FehlerBeimAktualisierenDerWiederholungsdatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimAktualisierenDerWiederholungsdatei", resourceCulture);
            }
        }

        public static string FehlerBeimÄndernDesDateischutzes
        {
            get
            {
                // The key contains a capital Ä straight after FehlerBeim. It must match the
                // resource name character for character, and a string that looks the same but is
                // composed from A plus a combining mark is a different string.
                return ResourceManager.GetString("FehlerBeimÄndernDesDateischutzes", resourceCulture);
            }
        }

        public static string FehlerBeimÄndernDesPassworts
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimÄndernDesPassworts", resourceCulture);
            }
        }

        public static string FehlerBeimAnlegenDerWiederholungsdatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimAnlegenDerWiederholungsdatei", resourceCulture);
            }
        }

        /// <summary>
        /// Like every getter in this class, this one takes no parameters. The only inputs that
        /// decide its result are the fixed key and the current resourceCulture.
        /// </summary>
        public static string FehlerBeimAufteilen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimAufteilen", resourceCulture);
            }
        }

        public static string FehlerBeimAusführenDesProgramms
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimAusführenDesProgramms", resourceCulture);
            }
        }

        public static string FehlerBeimDrucken
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimDrucken", resourceCulture);
            }
        }

        public static string FehlerBeimDuplizierenDesProfils
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimDuplizierenDesProfils", resourceCulture);
            }
        }

        public static string FehlerBeimDurchsuchbarMachen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimDurchsuchbarMachen", resourceCulture);
            }
        }

        public static string FehlerBeimErmittelnDerOutlookKonten
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDerOutlookKonten", resourceCulture);
            }
        }

        public static string FehlerBeimErmittelnDerSeitennummer
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDerSeitennummer", resourceCulture);
            }
        }

        public static string FehlerBeimErmittelnDesBarcodes
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesBarcodes", resourceCulture);
            }
        }

        public static string FehlerBeimErmittelnDesEmailKontosFür
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesEmailKontosFür", resourceCulture);
            }
        }

        public static string FehlerBeimErmittelnDesKopiezielordners
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesKopiezielordners", resourceCulture);
            }
        }

        public static string FehlerBeimErmittelnDesOutlookEmailKontos
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesOutlookEmailKontos", resourceCulture);
            }
        }

        public static string FehlerBeimErmittelnDesOutlookStandardKontos
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesOutlookStandardKontos", resourceCulture);
            }
        }

        public static string FehlerBeimErmittelnDesZielordners
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErmittelnDesZielordners", resourceCulture);
            }
        }

        public static string FehlerBeimErzeugenDerKopie
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErzeugenDerKopie", resourceCulture);
            }
        }

        public static string FehlerBeimErzeugenDesVerzeichnisses
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimErzeugenDesVerzeichnisses", resourceCulture);
            }
        }

        public static string FehlerBeimKopieren
        {
            get
            {
                // FehlerBeimKopieren and FehlerBeimKopierenDerDatei are two entries. Code that
                // reports a copy failure picks one of them by reading the matching property;
                // neither falls back to the other.
                return ResourceManager.GetString("FehlerBeimKopieren", resourceCulture);
            }
        }

        public static string FehlerBeimKopierenDerDatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimKopierenDerDatei", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDerBearbeitetenEmails
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerBearbeitetenEmails", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDerEinstellungen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerEinstellungen", resourceCulture);
            }
        }

        /// <summary>
        /// Casing inside keys varies: Emails in the neighbouring properties, EMail here. Each
        /// literal matches its own property name, so that casing has to be kept when either is
        /// edited.
        /// </summary>
        public static string FehlerBeimLadenDerEMailKennnummern
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerEMailKennnummern", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDerEmpfangenenEmails
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerEmpfangenenEmails", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDerEntryDatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerEntryDatei", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDerInformationenZumNachholen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerInformationenZumNachholen", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDerLogDatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerLogDatei", resourceCulture);
            }
        }

        /// <summary>
        /// FehlerBeimLadenDerLogDatei, FehlerBeimLadenDerLogeinträge and FehlerBeimLadenVonLogDaten
        /// are three distinct keys with similar wording. Each resolves only through its full
        /// literal.
        /// </summary>
        public static string FehlerBeimLadenDerLogeinträge
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerLogeinträge", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDerOptionen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerOptionen", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDerPpfDLL
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerPpfDLL", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDerProfile
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDerProfile", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDesPDFRenderers
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDesPDFRenderers", resourceCulture);
            }
        }

        public static string FehlerBeimLadenDesPostProcessProfils
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenDesPostProcessProfils", resourceCulture);
            }
        }

        public static string FehlerBeimLadenVonLogDaten
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLadenVonLogDaten", resourceCulture);
            }
        }

        public static string FehlerBeimLesenDerDatei
        {
            get
            {
                // FehlerBeimLesenDerDatei and FehlerBeimLesenEinerDatei differ only in the
                // article. They remain separate lookups and separate entries.
                return ResourceManager.GetString("FehlerBeimLesenDerDatei", resourceCulture);
            }
        }

        public static string FehlerBeimLesenDerErfülltenAnforderungen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerErfülltenAnforderungen", resourceCulture);
            }
        }

        public static string FehlerBeimLesenDerExistierendenSprachdateienAusDemInstallationsverzeichnis
        {
            get
            {
                // This is the longest key in the class. Length makes no difference to the lookup,
                // but any edit to the property name needs the same edit in this literal to keep
                // the two equal.
                return ResourceManager.GetString("FehlerBeimLesenDerExistierendenSprachdateienAusDemInstallationsverzeichnis", resourceCulture);
            }
        }

        public static string FehlerBeimLesenDerFormulardaten
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerFormulardaten", resourceCulture);
            }
        }

        public static string FehlerBeimLesenDerLizenzdatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerLizenzdatei", resourceCulture);
            }
        }

        public static string FehlerBeimLesenDerMetadaten
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDerMetadaten", resourceCulture);
            }
        }

        public static string FehlerBeimLesenDerSeiteNr
        {
            get
            {
                // The key ends in Nr without a separator. The property gives back only the stored
                // text and contains no page number itself.
                return ResourceManager.GetString("FehlerBeimLesenDerSeiteNr", resourceCulture);
            }
        }

        public static string FehlerBeimLesenDesDokumententextes
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenDesDokumententextes", resourceCulture);
            }
        }

        public static string FehlerBeimLesenEinerDatei
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenEinerDatei", resourceCulture);
            }
        }

        public static string FehlerBeimLesenEinesOrdners
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLesenEinesOrdners", resourceCulture);
            }
        }

        /// <summary>
        /// The last property repeats the pattern shared by all the others. A new text needs a
        /// property whose name equals its key literal, plus a matching entry in the resource data.
        /// </summary>
        public static string FehlerBeimLöschen
        {
            get
            {
                return ResourceManager.GetString("FehlerBeimLöschen", resourceCulture);
            }
        }
    }
}
