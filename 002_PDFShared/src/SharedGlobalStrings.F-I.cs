using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
namespace PDFShared
{
#pragma warning disable
    public partial class SharedGlobalStrings
    {

        /// <summary>
        /// The key is the identifier exactly as written, umlaut included:
        /// nameof(FehlerBeimLöschenDerDatei) yields "FehlerBeimLöschenDerDatei", so the resource
        /// entry must use the same ö, not an oe spelling, for the lookup to match.
        /// </summary>
        public static string FehlerBeimLöschenDerDatei
        {
            // No backing field sits behind this getter, and each read calls GetString again, so
            // the returned text follows resourceCulture at the time of the read rather than at the
            // time of first access.
            get
            {
                // The compiler turns nameof into a constant holding the simple member name,
                // without a namespace or class prefix. Renaming the property therefore quietly
                // changes the lookup key, and the resource entry must be renamed with it or the
                // lookup no longer finds it.
                return ResourceManager.GetString(nameof(FehlerBeimLöschenDerDatei), resourceCulture);
            }
        }


        /// <summary>
        /// This key has a capital Ü inside the name. It is a separate entry from
        /// FehlerBeimLöschenDerDatei, even though one name begins like the other.
        /// </summary>
        public static string FehlerBeimLöschenDerZuÜberschreibendenDatei
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimLöschenDerZuÜberschreibendenDatei), resourceCulture);
            }
        }


        public static string FehlerBeimSetzenDerZugriffsrechte
        {
            get
            {
                // Every getter in this class part passes the same resourceCulture member, so one
                // assignment to it switches all of these strings to another culture together.
                return ResourceManager.GetString(nameof(FehlerBeimSetzenDerZugriffsrechte), resourceCulture);
            }
        }


        public static string FehlerBeimSichernDerAnwendungsdaten
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSichernDerAnwendungsdaten), resourceCulture);
            }
        }


        /// <summary>
        /// FehlerBeimSpeichern and the longer FehlerBeimSpeichernDer… properties below are
        /// independent keys. The shorter name is no fallback for the longer ones, because each
        /// getter sends only its own full name.
        /// </summary>
        public static string FehlerBeimSpeichern
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichern), resourceCulture);
            }
        }


        public static string FehlerBeimSpeichernDerAnhänge
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerAnhänge), resourceCulture);
            }
        }


        public static string FehlerBeimSpeichernDerBearbeitetenEmails
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerBearbeitetenEmails), resourceCulture);
            }
        }


        public static string FehlerBeimSpeichernDerDatei
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerDatei), resourceCulture);
            }
        }


        public static string FehlerBeimSpeichernDerEinstellungen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerEinstellungen), resourceCulture);
            }
        }


        public static string FehlerBeimSpeichernDerEmail
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerEmail), resourceCulture);
            }
        }


        public static string FehlerBeimSpeichernDerEmpfangenenEmails
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerEmpfangenenEmails), resourceCulture);
            }
        }


        /// <summary>
        /// This key ends in Nachholen. GesperrteDateienBeimNachholen and
        /// NichtVerarbeitbareDateienBeimNachholen further down are distinct keys despite the shared
        /// ending.
        /// </summary>
        public static string FehlerBeimSpeichernDerInformationenZumNachholen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerInformationenZumNachholen), resourceCulture);
            }
        }


        public static string FehlerBeimSpeichernDerLogeinträge
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerLogeinträge), resourceCulture);
            }
        }


        public static string FehlerBeimSpeichernDerOptionen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerOptionen), resourceCulture);
            }
        }


        public static string FehlerBeimSpeichernDerProfile
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerProfile), resourceCulture);
            }
        }


        public static string FehlerBeimSpeichernDesAnhangs
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDesAnhangs), resourceCulture);
            }
        }


        /// <summary>
        /// The mixed-case segment PostProcess is part of the key as written; nameof keeps the case,
        /// so GetString receives "FehlerBeimSpeichernDesPostProcessProfils".
        /// </summary>
        public static string FehlerBeimSpeichernDesPostProcessProfils
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDesPostProcessProfils), resourceCulture);
            }
        }


        /// <summary>
        /// This text is looked up like any other; the getter itself does no token handling and only
        /// returns the stored string.
        /// </summary>
        public static string FehlerBeimStillenAbrufenDesTokens
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimStillenAbrufenDesTokens), resourceCulture);
            }
        }


        public static string FehlerBeimUmbenennen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimUmbenennen), resourceCulture);
            }
        }


        public static string FehlerBeimVerschieben
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimVerschieben), resourceCulture);
            }
        }


        public static string FehlerBeimVerschiebenDerDatei
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimVerschiebenDerDatei), resourceCulture);
            }
        }


        public static string FehlerBeimVerschiebenDerKopie
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimVerschiebenDerKopie), resourceCulture);
            }
        }


        public static string FehlerBeimVerschiebenDerNachricht
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimVerschiebenDerNachricht), resourceCulture);
            }
        }


        public static string FehlerBeimZugriffAufDieRegistry
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimZugriffAufDieRegistry), resourceCulture);
            }
        }


        public static string FehlerBeimZusammenfügen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimZusammenfügen), resourceCulture);
            }
        }


        public static string FehlerBeiVerwendungDerVorlage
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeiVerwendungDerVorlage), resourceCulture);
            }
        }


        /// <summary>
        /// Fehlerbericht uses a lower-case b, and the key passed keeps that casing, so the resource
        /// entry name must be written the same way.
        /// </summary>
        public static string Fehlerbericht
        {
            get
            {
                return ResourceManager.GetString(nameof(Fehlerbericht), resourceCulture);
            }
        }


        public static string FehlerMitNachricht
        {
            get
            {
                // The getter applies no formatting. Whatever the stored text contains, including
                // any composite-format placeholders, reaches the caller unchanged and must be
                // filled in there.
                return ResourceManager.GetString(nameof(FehlerMitNachricht), resourceCulture);
            }
        }


        public static string FehlgeschlageneAufgabe
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlgeschlageneAufgabe), resourceCulture);
            }
        }


        public static string FehlgeschlageneEntschlüsselungen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlgeschlageneEntschlüsselungen), resourceCulture);
            }
        }


        public static string Fehlschlag
        {
            get
            {
                return ResourceManager.GetString(nameof(Fehlschlag), resourceCulture);
            }
        }


        public static string FensterEndet
        {
            get
            {
                return ResourceManager.GetString(nameof(FensterEndet), resourceCulture);
            }
        }


        public static string Fertig
        {
            get
            {
                return ResourceManager.GetString(nameof(Fertig), resourceCulture);
            }
        }


        public static string FilterkriterienNichtErfüllt
        {
            get
            {
                return ResourceManager.GetString(nameof(FilterkriterienNichtErfüllt), resourceCulture);
            }
        }


        /// <summary>
        /// The key begins with Filter and goes on with a lower-case ü, which gives
        /// "Filterüberschneidungsergebnis" as one unbroken word.
        /// </summary>
        public static string Filterüberschneidungsergebnis
        {
            get
            {
                return ResourceManager.GetString(nameof(Filterüberschneidungsergebnis), resourceCulture);
            }
        }


        public static string FilterDoppelverarbeitungHinweis
        {
            get
            {
                return ResourceManager.GetString(nameof(FilterDoppelverarbeitungHinweis), resourceCulture);
            }
        }


        /// <summary>
        /// AktuellerName sits among properties whose names start with F. Member order in a partial
        /// class has no effect on the lookup, which depends only on the key "AktuellerName".
        /// </summary>
        public static string AktuellerName
        {
            get
            {
                return ResourceManager.GetString(nameof(AktuellerName), resourceCulture);
            }
        }


        /// <summary>
        /// ZielLaufwerkVoll is also out of alphabetical order. Moving it to another declaration of
        /// SharedGlobalStrings would leave its key and result unchanged.
        /// </summary>
        public static string ZielLaufwerkVoll
        {
            get
            {
                return ResourceManager.GetString(nameof(ZielLaufwerkVoll), resourceCulture);
            }
        }


        public static string FolgendeAnhängeWurdenNichtGefunden
        {
            get
            {
                return ResourceManager.GetString(nameof(FolgendeAnhängeWurdenNichtGefunden), resourceCulture);
            }
        }


        public static string FolgendeDateiIstGesperrt
        {
            get
            {
                return ResourceManager.GetString(nameof(FolgendeDateiIstGesperrt), resourceCulture);
            }
        }


        public static string FolgendePDFDateiEnthältKeinenText
        {
            get
            {
                return ResourceManager.GetString(nameof(FolgendePDFDateiEnthältKeinenText), resourceCulture);
            }
        }


        public static string FolgendeTeilgruppeOderDateiExistiertNicht
        {
            get
            {
                return ResourceManager.GetString(nameof(FolgendeTeilgruppeOderDateiExistiertNicht), resourceCulture);
            }
        }


        public static string FolgendeZeichenAusschließen
        {
            get
            {
                return ResourceManager.GetString(nameof(FolgendeZeichenAusschließen), resourceCulture);
            }
        }


        public static string Formulardaten
        {
            get
            {
                return ResourceManager.GetString(nameof(Formulardaten), resourceCulture);
            }
        }


        public static string FormulardatenVerwenden
        {
            get
            {
                return ResourceManager.GetString(nameof(FormulardatenVerwenden), resourceCulture);
            }
        }


        public static string FormularfeldwertIstLeer
        {
            get
            {
                return ResourceManager.GetString(nameof(FormularfeldwertIstLeer), resourceCulture);
            }
        }


        /// <summary>
        /// The X in FormularfeldXIstVerwaist is part of the identifier, so it appears literally in
        /// the key; this getter substitutes nothing for it.
        /// </summary>
        public static string FormularfeldXIstVerwaist
        {
            get
            {
                return ResourceManager.GetString(nameof(FormularfeldXIstVerwaist), resourceCulture);
            }
        }


        public static string FortlaufendeNummer
        {
            get
            {
                return ResourceManager.GetString(nameof(FortlaufendeNummer), resourceCulture);
            }
        }


        /// <summary>
        /// The key "Zähler" is a separate entry from FortlaufendeNummer just above; the two getters
        /// share nothing but the lookup call.
        /// </summary>
        public static string Zähler
        {
            get
            {
                return ResourceManager.GetString(nameof(Zähler), resourceCulture);
            }
        }


        public static string FortlaufendeNummerVerwenden
        {
            get
            {
                return ResourceManager.GetString(nameof(FortlaufendeNummerVerwenden), resourceCulture);
            }
        }


        /// <summary>
        /// nameof(Fr) yields "Fr", and the resource entry must use exactly that two-letter name.
        /// </summary>
        public static string Fr
        {
            get
            {
                return ResourceManager.GetString(nameof(Fr), resourceCulture);
            }
        }


        /// <summary>
        /// This name is spelled with ue instead of ü, unlike most keys here. Because nameof copies
        /// the identifier character for character, the resource entry must use
        /// "FruehesteVerarbeitung" with the same spelling.
        /// </summary>
        public static string FruehesteVerarbeitung
        {
            get
            {
                return ResourceManager.GetString(nameof(FruehesteVerarbeitung), resourceCulture);
            }
        }


        public static string FügeDenTextEin
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeDenTextEin), resourceCulture);
            }
        }


        /// <summary>
        /// As with FormularfeldXIstVerwaist, the X in FügeEinAnPositionX is literal key text, and
        /// the key also carries the ü of Füge.
        /// </summary>
        public static string FügeEinAnPositionX
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeEinAnPositionX), resourceCulture);
            }
        }


        public static string FügeEinHinter
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeEinHinter), resourceCulture);
            }
        }


        public static string FügeEinHinterDemRegexErgebnis
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeEinHinterDemRegexErgebnis), resourceCulture);
            }
        }


        public static string FügeEinVor
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeEinVor), resourceCulture);
            }
        }


        public static string FügeEinVorDemRegexErgebnis
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeEinVorDemRegexErgebnis), resourceCulture);
            }
        }


        public static string Gedruckt
        {
            get
            {
                return ResourceManager.GetString(nameof(Gedruckt), resourceCulture);
            }
        }


        public static string GedruckteDateien
        {
            get
            {
                return ResourceManager.GetString(nameof(GedruckteDateien), resourceCulture);
            }
        }


        public static string GeglätteteDateien
        {
            get
            {
                return ResourceManager.GetString(nameof(GeglätteteDateien), resourceCulture);
            }
        }


        public static string GelöschteDateien
        {
            get
            {
                return ResourceManager.GetString(nameof(GelöschteDateien), resourceCulture);
            }
        }


        /// <summary>
        /// The whole long name is the key, so shortening this property also means renaming the
        /// resource entry to the new identifier.
        /// </summary>
        public static string GemäßDenProfileinstellungenSindKeineWeiterenVerarbeitungsversucheVorgesehen
        {
            get
            {
                return ResourceManager.GetString(nameof(GemäßDenProfileinstellungenSindKeineWeiterenVerarbeitungsversucheVorgesehen), resourceCulture);
            }
        }


        public static string Gerade
        {
            get
            {
                return ResourceManager.GetString(nameof(Gerade), resourceCulture);
            }
        }


        public static string GeradeSeitenEntfernen
        {
            get
            {
                return ResourceManager.GetString(nameof(GeradeSeitenEntfernen), resourceCulture);
            }
        }


        public static string Gering
        {
            get
            {
                return ResourceManager.GetString(nameof(Gering), resourceCulture);
            }
        }


        public static string GeringCPULastig
        {
            get
            {
                return ResourceManager.GetString(nameof(GeringCPULastig), resourceCulture);
            }
        }


        public static string GeschwärzteDateien
        {
            get
            {
                return ResourceManager.GetString(nameof(GeschwärzteDateien), resourceCulture);
            }
        }


        public static string Gesendet
        {
            get
            {
                return ResourceManager.GetString(nameof(Gesendet), resourceCulture);
            }
        }


        public static string Gespeichert
        {
            get
            {
                return ResourceManager.GetString(nameof(Gespeichert), resourceCulture);
            }
        }


        public static string GespeicherteAnhänge
        {
            get
            {
                return ResourceManager.GetString(nameof(GespeicherteAnhänge), resourceCulture);
            }
        }


        public static string GespeicherteExtrakte
        {
            get
            {
                return ResourceManager.GetString(nameof(GespeicherteExtrakte), resourceCulture);
            }
        }


        public static string GesperrteDateienBeimNachholen
        {
            get
            {
                return ResourceManager.GetString(nameof(GesperrteDateienBeimNachholen), resourceCulture);
            }
        }


        /// <summary>
        /// NichtVerarbeitbareDateienBeimNachholen and DateienWerdenErneutVersucht below break the
        /// alphabetical run of their neighbours but work exactly like them.
        /// </summary>
        public static string NichtVerarbeitbareDateienBeimNachholen
        {
            get
            {
                return ResourceManager.GetString(nameof(NichtVerarbeitbareDateienBeimNachholen), resourceCulture);
            }
        }


        /// <summary>
        /// GrundZeitueberschreitung also uses ue rather than ü, so its key is
        /// "GrundZeitueberschreitung". GrundLesefehler below is a sibling key with no special
        /// characters.
        /// </summary>
        public static string GrundZeitueberschreitung
        {
            get
            {
                return ResourceManager.GetString(nameof(GrundZeitueberschreitung), resourceCulture);
            }
        }


        public static string GrundLesefehler
        {
            get
            {
                return ResourceManager.GetString(nameof(GrundLesefehler), resourceCulture);
            }
        }


        public static string DateienWerdenErneutVersucht
        {
            get
            {
                return ResourceManager.GetString(nameof(DateienWerdenErneutVersucht), resourceCulture);
            }
        }


        public static string Gestern
        {
            get
            {
                return ResourceManager.GetString(nameof(Gestern), resourceCulture);
            }
        }


        public static string GeteilteProfildateiEnthältKeineProfileWirklichSpeichern
        {
            get
            {
                return ResourceManager.GetString(nameof(GeteilteProfildateiEnthältKeineProfileWirklichSpeichern), resourceCulture);
            }
        }


        public static string GlobaleEinstellungenVerwenden
        {
            get
            {
                return ResourceManager.GetString(nameof(GlobaleEinstellungenVerwenden), resourceCulture);
            }
        }


        public static string GlobalesZeitfenster
        {
            get
            {
                return ResourceManager.GetString(nameof(GlobalesZeitfenster), resourceCulture);
            }
        }


        /// <summary>
        /// This key holds ß, and nameof keeps it as written, so the entry must be "Großbuchstabe",
        /// not a spelling with ss.
        /// </summary>
        public static string Großbuchstabe
        {
            get
            {
                return ResourceManager.GetString(nameof(Großbuchstabe), resourceCulture);
            }
        }


        /// <summary>
        /// Größe has both ö and ß in a five-letter key, and the same exact-spelling rule applies to
        /// both characters.
        /// </summary>
        public static string Größe
        {
            get
            {
                return ResourceManager.GetString(nameof(Größe), resourceCulture);
            }
        }


        public static string GrößeSeiten
        {
            get
            {
                return ResourceManager.GetString(nameof(GrößeSeiten), resourceCulture);
            }
        }


        /// <summary>
        /// Underscores and digits are legal identifier characters and pass through nameof
        /// unchanged, so the key here is "GS1_128".
        /// </summary>
        public static string GS1_128
        {
            get
            {
                return ResourceManager.GetString(nameof(GS1_128), resourceCulture);
            }
        }


        public static string GültigBis
        {
            get
            {
                return ResourceManager.GetString(nameof(GültigBis), resourceCulture);
            }
        }


        public static string Heute
        {
            get
            {
                return ResourceManager.GetString(nameof(Heute), resourceCulture);
            }
        }


        /// <summary>
        /// HilfeStartAspx returns the stored text like every other getter; the property builds no
        /// path or address from it.
        /// </summary>
        public static string HilfeStartAspx
        {
            get
            {
                return ResourceManager.GetString(nameof(HilfeStartAspx), resourceCulture);
            }
        }


        public static string HinweisLocalhostFirewall
        {
            get
            {
                return ResourceManager.GetString(nameof(HinweisLocalhostFirewall), resourceCulture);
            }
        }


        public static string Hoch
        {
            get
            {
                return ResourceManager.GetString(nameof(Hoch), resourceCulture);
            }
        }


        /// <summary>
        /// Digits inside the identifier stay in the key: nameof(HochBisZu45GradCPULastig) gives
        /// "HochBisZu45GradCPULastig".
        /// </summary>
        public static string HochBisZu45GradCPULastig
        {
            get
            {
                return ResourceManager.GetString(nameof(HochBisZu45GradCPULastig), resourceCulture);
            }
        }


        public static string HochCPULastig
        {
            get
            {
                return ResourceManager.GetString(nameof(HochCPULastig), resourceCulture);
            }
        }


        public static string Hochformat
        {
            get
            {
                return ResourceManager.GetString(nameof(Hochformat), resourceCulture);
            }
        }


        /// <summary>
        /// HöheInZoll has an ö in its first segment. Hoch and Hochformat above are separate keys
        /// that share only the first letters.
        /// </summary>
        public static string HöheInZoll
        {
            get
            {
                return ResourceManager.GetString(nameof(HöheInZoll), resourceCulture);
            }
        }


        public static string Ignorieren
        {
            get
            {
                return ResourceManager.GetString(nameof(Ignorieren), resourceCulture);
            }
        }


        public static string ImElternordnerSuchen
        {
            get
            {
                return ResourceManager.GetString(nameof(ImElternordnerSuchen), resourceCulture);
            }
        }


        public static string Inaktiv
        {
            get
            {
                return ResourceManager.GetString(nameof(Inaktiv), resourceCulture);
            }
        }


        /// <summary>
        /// This is the last getter here. A new text needs both a property in this same shape and a
        /// resource entry whose name equals the new identifier.
        /// </summary>
        public static string InDenPapierkorbVerschoben
        {
            get
            {
                // Whatever GetString returns for this key is handed back as it is; the getter adds
                // no default value and does not wrap exceptions.
                return ResourceManager.GetString(nameof(InDenPapierkorbVerschoben), resourceCulture);
            }
        }
    }
}
#pragma warning restore
