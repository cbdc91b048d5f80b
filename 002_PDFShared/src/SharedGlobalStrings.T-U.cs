/*
 * Exposes read-only static string properties on SharedGlobalStrings, each fetching display text
 * from ResourceManager under resourceCulture after turning a fixed int into a key through
 * StringTable.Get. No property keeps state of its own. The only shared inputs are ResourceManager,
 * resourceCulture and StringTable, so changing resourceCulture changes what every later read
 * returns. The properties are not grouped strictly by initial letter, and no call order is needed
 * beyond those shared members being ready before the first read.
 */
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;

namespace PDFShared
{
    public partial class SharedGlobalStrings
    {
        /// <summary>
        /// Every property in this class works the same way. The key is built by passing an int to
        /// StringTable.Get, and the text is then read
        /// from ResourceManager under the culture held in resourceCulture. The ints are
        /// compared only as keys, so changing one points the property at a different entry without
        /// any compile error.
        /// </summary>
        public static string Tag
        {
            get
            {
                // The getter does not cache anything, so each read repeats the lookup. If
                // resourceCulture changes between two reads of Tag, the two reads can return
                // different text.
                return ResourceManager.GetString(StringTable.Get(-839549491), resourceCulture);
            }
        }

        /// <summary>
        /// Tage and Tag differ by one letter and read keys built from -839549501 and -839549491.
        /// Using one where the other was meant still compiles, so check callers by the exact name.
        /// </summary>
        public static string Tage
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839549501), resourceCulture);
            }
        }

        /// <summary>
        /// TageProcessingSchedule and TagProcessingSchedule below repeat the one-letter split of
        /// Tage and Tag. Each has its own int, so neither reads the other's entry.
        /// </summary>
        public static string TageProcessingSchedule
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839549480), resourceCulture);
            }
        }

        public static string TagProcessingSchedule
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839549445), resourceCulture);
            }
        }

        /// <summary>
        /// TagX does not reuse Tag's text. Its getter passes its own value, -839549537, to
        /// StringTable.Get, so the two entries change independently.
        /// </summary>
        public static string TagX
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839549537), resourceCulture);
            }
        }

        /// <summary>
        /// The TaskData names share a prefix before the underscore, but that prefix plays no part
        /// in the lookup. A new member of such a group needs its own property and its own int.
        /// </summary>
        public static string TaskDataAddAnnotations_AnnotatedPages
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839549548), resourceCulture);
            }
        }

        public static string TaskDataCompress_CompressionResult
        {
            get
            {
                // The two TaskDataCompress properties use unrelated ints, -839564728 and
                // -839564673. Nothing links them beyond the shared prefix in their names.
                return ResourceManager.GetString(StringTable.Get(-839564728), resourceCulture);
            }
        }

        public static string TaskDataCompress_SkippedBecauseLarger
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564673), resourceCulture);
            }
        }

        public static string TaskDataEmbedAttachments_EmbeddedCount
        {
            get
            {
                // EmbeddedCount, OverwrittenCount and SkippedCount are three separate entries.
                // Wiring a caller to the wrong one compiles and simply shows the other entry's
                // text.
                return ResourceManager.GetString(StringTable.Get(-839564781), resourceCulture);
            }
        }

        public static string TaskDataEmbedAttachments_OverwrittenCount
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564602), resourceCulture);
            }
        }

        public static string TaskDataEmbedAttachments_SkippedCount
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564554), resourceCulture);
            }
        }

        public static string TaskDataInsertBarcode_InsertedPages
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564630), resourceCulture);
            }
        }

        /// <summary>
        /// C# accepts identifiers with umlauts and ß such as this one. Callers must use the same
        /// characters, because other names in this class spell the same sounds with ue or oe.
        /// </summary>
        public static string TatsächlicheGröße
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564480), resourceCulture);
            }
        }

        public static string TeildokumenteAufteilung
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564440), resourceCulture);
            }
        }

        public static string TeildokumenteMitLeeremDokumentBeginnen
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564534), resourceCulture);
            }
        }

        public static string TeildokumenteMitStrukturUnd
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564483), resourceCulture);
            }
        }

        /// <summary>
        /// KeinTeildokumentErzeugtAufteilung and the next few names do not start with T even though
        /// they sit among T names. Search for a member by name rather than by its position in this
        /// class.
        /// </summary>
        public static string KeinTeildokumentErzeugtAufteilung
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564325), resourceCulture);
            }
        }

        public static string AlleSeitenVerworfenKeinTeildokument
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564301), resourceCulture);
            }
        }

        public static string SeitenVerworfenXvonY
        {
            get
            {
                // SeitenVerworfenXvonY and SeitenVerworfenVorDemTrennenXvonY below read different
                // keys. Which one a caller shows depends only on which property it names.
                return ResourceManager.GetString(StringTable.Get(-839564375), resourceCulture);
            }
        }

        public static string SeitenVerworfenVorDemTrennenXvonY
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839565234), resourceCulture);
            }
        }

        public static string TeilVerworfenSeiten
        {
            get
            {
                // TeilVerworfenSeiten and TeilVerworfenSeite differ only in their last letter. No
                // code here chooses between them, so the caller decides which entry it reads.
                return ResourceManager.GetString(StringTable.Get(-839565210), resourceCulture);
            }
        }

        public static string TeilVerworfenSeite
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839565300), resourceCulture);
            }
        }

        public static string TeildokumentGespeichertAufteilung
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839565293), resourceCulture);
            }
        }

        public static string TeilRelativZumAnfang
        {
            get
            {
                // TeilRelativZumAnfang and TeilRelativZumEnde use keys -839565109 and -839565104.
                // Swapping the two properties in a caller compiles without any warning.
                return ResourceManager.GetString(StringTable.Get(-839565109), resourceCulture);
            }
        }

        public static string TeilRelativZumEnde
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839565104), resourceCulture);
            }
        }

        public static string TeilweiseVerarbeitung
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839565065), resourceCulture);
            }
        }

        /// <summary>
        /// TeilweiseVerarbeitungBeschreibung is not built from TeilweiseVerarbeitung. It reads its
        /// own entry, so editing one text leaves the other as it was.
        /// </summary>
        public static string TeilweiseVerarbeitungBeschreibung
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839565157), resourceCulture);
            }
        }

        public static string Text
        {
            get
            {
                // Text is a single entry of its own. The Text properties that follow do not derive
                // from it, and each of them performs its own lookup.
                return ResourceManager.GetString(StringTable.Get(-839565133), resourceCulture);
            }
        }

        public static string TextBeginntMit
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564984), resourceCulture);
            }
        }

        public static string TextBeginntNichtMit
        {
            get
            {
                // Most of the positive Text names here have a Nicht counterpart with a different
                // key, such as TextBeginntMit and TextBeginntNichtMit. A swap between a pair goes
                // unnoticed by the compiler.
                return ResourceManager.GetString(StringTable.Get(-839564973), resourceCulture);
            }
        }

        public static string Textblock
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564935), resourceCulture);
            }
        }

        public static string TextDesDokuments
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839565047), resourceCulture);
            }
        }

        public static string TextEndetMit
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839565038), resourceCulture);
            }
        }

        public static string TextEndetNichtMit
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564993), resourceCulture);
            }
        }

        public static string TextEnthält
        {
            get
            {
                // TextEnthält, TextEnthältKeineZeichen and TextEnthältNicht share a stem but read
                // three unrelated keys. Matching on the stem alone can pick the wrong entry.
                return ResourceManager.GetString(StringTable.Get(-839564857), resourceCulture);
            }
        }

        public static string TextEnthältKeineZeichen
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564843), resourceCulture);
            }
        }

        public static string TextEnthältNicht
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564809), resourceCulture);
            }
        }

        public static string TextGeschwärzt
        {
            get
            {
                // TextGeschwärzt and TextSchwärzen below are separate properties with separate
                // keys. Neither getter refers to the other.
                return ResourceManager.GetString(StringTable.Get(-839564928), resourceCulture);
            }
        }

        public static string TextIstGleich
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564885), resourceCulture);
            }
        }

        public static string TextIstUngleich
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564873), resourceCulture);
            }
        }

        public static string TextOfPagesNichtGeeignet
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563711), resourceCulture);
            }
        }

        public static string TextOfPagesNichtGeeignetKurz
        {
            get
            {
                // TextOfPagesNichtGeeignetKurz is its own entry, not text shortened from
                // TextOfPagesNichtGeeignet. Nothing in this getter trims or cuts a string.
                return ResourceManager.GetString(StringTable.Get(-839563678), resourceCulture);
            }
        }

        public static string TextSchwärzen
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563745), resourceCulture);
            }
        }

        public static string TextStimmtMitRegexÜberein
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563733), resourceCulture);
            }
        }

        public static string TextStimmtNichtMitRegexÜberein
        {
            get
            {
                // TextStimmtNichtMitRegexÜberein pairs with TextStimmtMitRegexÜberein above. Only
                // the int passed to StringTable.Get tells them apart at run time.
                return ResourceManager.GetString(StringTable.Get(-839563573), resourceCulture);
            }
        }

        public static string Thema
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563546), resourceCulture);
            }
        }

        public static string Thumbprint
        {
            get
            {
                // Thumbprint follows the same lookup as every other property here. It has no
                // setter, so callers cannot replace the text at run time through this member.
                return ResourceManager.GetString(StringTable.Get(-839563526), resourceCulture);
            }
        }

        public static string Titel
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563639), resourceCulture);
            }
        }

        public static string TrennseiteMitTextFürDurchsuchbareDateien
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563619), resourceCulture);
            }
        }

        public static string TrimmenZuschneiden
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563442), resourceCulture);
            }
        }

        public static string TrotzdemVerarbeiten
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563435), resourceCulture);
            }
        }

        public static string Typ
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563397), resourceCulture);
            }
        }

        public static string ÜberEinenExchangeServer
        {
            get
            {
                // The four ÜberEinen properties from here down to ÜberEinenSMTPServer each use
                // their own key. Adding another variant means adding another property with an int
                // that no other property uses.
                return ResourceManager.GetString(StringTable.Get(-839563407), resourceCulture);
            }
        }

        public static string ÜberEinenLokalenExchangeServer
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563501), resourceCulture);
            }
        }

        public static string ÜberEinenOnlineExchangeServer
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563314), resourceCulture);
            }
        }

        public static string ÜberEinenSMTPServer
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563286), resourceCulture);
            }
        }

        public static string ÜberprüfungDerEinzelnenZeichen
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563280), resourceCulture);
            }
        }

        public static string Überschreiben
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563349), resourceCulture);
            }
        }

        public static string Übersicht
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563337), resourceCulture);
            }
        }

        /// <summary>
        /// Übersicht and ÜbersichtDerVerarbeitetenDateien read keys -839563337 and -839564217. The
        /// longer name does not extend the shorter one's text.
        /// </summary>
        public static string ÜbersichtDerVerarbeitetenDateien
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564217), resourceCulture);
            }
        }

        public static string UeberspringenWennBereitsPdfA
        {
            get
            {
                // UeberspringenWennBereitsPdfA writes Ü as Ue, while the Über names above use Ü. A
                // text search for one spelling misses the other.
                return ResourceManager.GetString(StringTable.Get(-839564192), resourceCulture);
            }
        }

        public static string um
        {
            get
            {
                // um is lower case and is a different member from UmX and UmProcessingSchedule. C#
                // names are case sensitive, so um and a member named Um would be two separate
                // properties.
                return ResourceManager.GetString(StringTable.Get(-839564259), resourceCulture);
            }
        }

        public static string UmbenannteDateien
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564268), resourceCulture);
            }
        }

        public static string UmProcessingSchedule
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564228), resourceCulture);
            }
        }

        public static string UmX
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564095), resourceCulture);
            }
        }

        public static string umXZeilenNachOben
        {
            get
            {
                // umXZeilenNachOben and umXZeilenNachUnten below differ only in their last word
                // and read keys -839564073 and -839564033. Choosing between them is left to the
                // caller.
                return ResourceManager.GetString(StringTable.Get(-839564073), resourceCulture);
            }
        }

        public static string umXZeilenNachUnten
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564033), resourceCulture);
            }
        }

        public static string Unbearbeitet
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564154), resourceCulture);
            }
        }

        public static string unbegrenzt
        {
            get
            {
                // unbegrenzt and UnbegrenztGroßGeschrieben read keys -839564141 and -839564126. No
                // code here derives one from the other by changing case, so each entry must be
                // kept up to date on its own.
                return ResourceManager.GetString(StringTable.Get(-839564141), resourceCulture);
            }
        }

        public static string UnbegrenztGroßGeschrieben
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839564126), resourceCulture);
            }
        }

        public static string UnbekannterBestimmungstyp
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563966), resourceCulture);
            }
        }

        public static string UnbekannterFehler
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563934), resourceCulture);
            }
        }

        public static string UnbekanntesDatumsformat
        {
            get
            {
                // UnbekanntesDatumsformat and KeinDatumImTextGefunden below are separate entries.
                // A caller has to pick the one that fits its own failure case.
                return ResourceManager.GetString(StringTable.Get(-839564022), resourceCulture);
            }
        }

        public static string KeinDatumImTextGefunden
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563988), resourceCulture);
            }
        }

        public static string Unbenannt
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563826), resourceCulture);
            }
        }

        public static string UnbestimmterFehlerBeimLöschenDerDatei
        {
            get
            {
                // UnbestimmterFehlerBeimLöschenDerDatei and
                // UnbestimmterFehlerBeimLöschenDesOrdners below differ only in their final words.
                // Their keys are unrelated, so neither can fall back to the other.
                return ResourceManager.GetString(StringTable.Get(-839563810), resourceCulture);
            }
        }

        public static string UnbestimmterFehlerBeimLöschenDesOrdners
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563790), resourceCulture);
            }
        }

        public static string UND
        {
            get
            {
                // UND is all upper case and is a separate member from any other spelling of the
                // same letters, since C# names are case sensitive.
                return ResourceManager.GetString(StringTable.Get(-839563868), resourceCulture);
            }
        }

        public static string UnerlaubteMehrfachTreffer
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563846), resourceCulture);
            }
        }

        public static string UnerwarteterFehler
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562662), resourceCulture);
            }
        }

        public static string Ungerade
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562655), resourceCulture);
            }
        }

        public static string UngeradeSeitenEntfernen
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562638), resourceCulture);
            }
        }

        public static string UngueltigeSeitennummer
        {
            get
            {
                // UngueltigeSeitennummer writes ü as ue, while UngültigerSpaltenIndex below uses
                // ü. UngueltigeSeitennummerMitAnzahl is a separate entry, not this text with
                // anything added to it.
                return ResourceManager.GetString(StringTable.Get(-839562732), resourceCulture);
            }
        }

        public static string UngueltigeSeitennummerMitAnzahl
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562697), resourceCulture);
            }
        }

        public static string UngültigeEmpfängerEMailAdresse
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562543), resourceCulture);
            }
        }

        public static string UngültigerSpaltenIndex
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562612), resourceCulture);
            }
        }

        public static string UngültigesFormatX
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562577), resourceCulture);
            }
        }

        public static string UnmaskierterAnführungsstrichIn
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562569), resourceCulture);
            }
        }

        public static string AbfragelisteNichtGefunden
        {
            get
            {
                // AbfragelisteNichtGefunden and AbfragelisteDateiNichtErreichbar sit among U names
                // although they start with A. Their position here has no effect on the lookup.
                return ResourceManager.GetString(StringTable.Get(-839562414), resourceCulture);
            }
        }

        public static string AbfragelisteDateiNichtErreichbar
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562382), resourceCulture);
            }
        }

        public static string VerschiebenQuelleNichtEntfernbar
        {
            get
            {
                // The three Verschieben properties read three separate keys. A caller must select
                // the entry that matches its own outcome, because no code here makes that choice.
                return ResourceManager.GetString(StringTable.Get(-839562453), resourceCulture);
            }
        }

        public static string VerschiebenKopieWiederGeloescht
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562300), resourceCulture);
            }
        }

        public static string VerschiebenKopieBleibtBestehen
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562242), resourceCulture);
            }
        }

        public static string AuswertungAbgebrochen
        {
            get
            {
                // AuswertungAbgebrochen is another name out of its letter group. Like every other
                // property here, it depends only on its int, ResourceManager and resourceCulture.
                return ResourceManager.GetString(StringTable.Get(-839562343), resourceCulture);
            }
        }

        public static string UnmittelbarSSLoderTLSverwenden
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839562307), resourceCulture);
            }
        }

        public static string Unregistriert
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563176), resourceCulture);
            }
        }

        public static string Unterhalb
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563164), resourceCulture);
            }
        }

        public static string UnverändertLassen
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(-839563148), resourceCulture);
            }
        }

        public static string UPCA
        {
            get
            {
                // Order in this class does not affect any lookup, so new properties can go
                // anywhere. Each new property needs an int that no other property passes to
                // StringTable.Get, or else the two properties read the same entry.
                return ResourceManager.GetString(StringTable.Get(-839563236), resourceCulture);
            }
        }
    }
}
