using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
namespace PDFShared
{
#pragma warning disable
    public partial class SharedGlobalStrings
    {

        /// <summary>
        /// Each property is looked up by its own identifier through nameof, so renaming a property
        /// silently changes the resource key. The matching entry in the resource file must be
        /// renamed along with it, or the getter returns null.
        /// </summary>
        public static string FehlerBeimLöschenDerDatei
        {
            get
            {
                // GetString returns null rather than throwing when no entry exists for this key in
                // the requested culture or any fallback culture. Callers that format or
                // concatenate the result must tolerate null.
                return ResourceManager.GetString(nameof(FehlerBeimLöschenDerDatei), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// The key contains the umlaut characters exactly as written in the identifier. The
        /// resource entry must use the same characters, since a spelling such as "ue" for "ü" is a
        /// different key.
        /// </summary>
        public static string FehlerBeimLöschenDerZuÜberschreibendenDatei
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimLöschenDerZuÜberschreibendenDatei), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSetzenDerZugriffsrechte
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSetzenDerZugriffsrechte), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// Keys in this class are compared as exact strings. A near-duplicate key like this one and
        /// FehlerBeimSpeichern each need their own resource entry.
        /// </summary>
        public static string FehlerBeimSichernDerAnwendungsdaten
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSichernDerAnwendungsdaten), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// This general save error and the more specific save errors that follow are separate keys.
        /// Each needs its own translation in every resource file.
        /// </summary>
        public static string FehlerBeimSpeichern
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichern), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDerAnhänge
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerAnhänge), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDerBearbeitetenEmails
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerBearbeitetenEmails), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDerDatei
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerDatei), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDerEinstellungen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerEinstellungen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDerEmail
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerEmail), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDerEmpfangenenEmails
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerEmpfangenenEmails), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDerInformationenZumNachholen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerInformationenZumNachholen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDerLogeinträge
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerLogeinträge), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDerOptionen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerOptionen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDerProfile
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDerProfile), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDesAnhangs
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDesAnhangs), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimSpeichernDesPostProcessProfils
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimSpeichernDesPostProcessProfils), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimStillenAbrufenDesTokens
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimStillenAbrufenDesTokens), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimUmbenennen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimUmbenennen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimVerschieben
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimVerschieben), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimVerschiebenDerDatei
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimVerschiebenDerDatei), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimVerschiebenDerKopie
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimVerschiebenDerKopie), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimVerschiebenDerNachricht
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimVerschiebenDerNachricht), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimZugriffAufDieRegistry
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimZugriffAufDieRegistry), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeimZusammenfügen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeimZusammenfügen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlerBeiVerwendungDerVorlage
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerBeiVerwendungDerVorlage), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Fehlerbericht
        {
            get
            {
                return ResourceManager.GetString(nameof(Fehlerbericht), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// Only the stored text is returned. Any placeholders in it are filled in by the caller, so
        /// the number and order of placeholders must stay the same across all translations of this
        /// key.
        /// </summary>
        public static string FehlerMitNachricht
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlerMitNachricht), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlgeschlageneAufgabe
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlgeschlageneAufgabe), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FehlgeschlageneEntschlüsselungen
        {
            get
            {
                return ResourceManager.GetString(nameof(FehlgeschlageneEntschlüsselungen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Fehlschlag
        {
            get
            {
                return ResourceManager.GetString(nameof(Fehlschlag), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FensterEndet
        {
            get
            {
                return ResourceManager.GetString(nameof(FensterEndet), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Fertig
        {
            get
            {
                return ResourceManager.GetString(nameof(Fertig), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FilterkriterienNichtErfüllt
        {
            get
            {
                return ResourceManager.GetString(nameof(FilterkriterienNichtErfüllt), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Filterüberschneidungsergebnis
        {
            get
            {
                return ResourceManager.GetString(nameof(Filterüberschneidungsergebnis), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FilterDoppelverarbeitungHinweis
        {
            get
            {
                return ResourceManager.GetString(nameof(FilterDoppelverarbeitungHinweis), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string AktuellerName
        {
            get
            {
                return ResourceManager.GetString(nameof(AktuellerName), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string ZielLaufwerkVoll
        {
            get
            {
                return ResourceManager.GetString(nameof(ZielLaufwerkVoll), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FolgendeAnhängeWurdenNichtGefunden
        {
            get
            {
                return ResourceManager.GetString(nameof(FolgendeAnhängeWurdenNichtGefunden), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FolgendeDateiIstGesperrt
        {
            get
            {
                return ResourceManager.GetString(nameof(FolgendeDateiIstGesperrt), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FolgendePDFDateiEnthältKeinenText
        {
            get
            {
                return ResourceManager.GetString(nameof(FolgendePDFDateiEnthältKeinenText), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FolgendeTeilgruppeOderDateiExistiertNicht
        {
            get
            {
                return ResourceManager.GetString(nameof(FolgendeTeilgruppeOderDateiExistiertNicht), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FolgendeZeichenAusschließen
        {
            get
            {
                return ResourceManager.GetString(nameof(FolgendeZeichenAusschließen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Formulardaten
        {
            get
            {
                return ResourceManager.GetString(nameof(Formulardaten), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FormulardatenVerwenden
        {
            get
            {
                return ResourceManager.GetString(nameof(FormulardatenVerwenden), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FormularfeldwertIstLeer
        {
            get
            {
                return ResourceManager.GetString(nameof(FormularfeldwertIstLeer), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// The X in the name is part of the key. If the stored text carries a placeholder, every
        /// translation must keep it so the caller's formatting does not fail.
        /// </summary>
        public static string FormularfeldXIstVerwaist
        {
            get
            {
                return ResourceManager.GetString(nameof(FormularfeldXIstVerwaist), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FortlaufendeNummer
        {
            get
            {
                return ResourceManager.GetString(nameof(FortlaufendeNummer), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// Zähler and FortlaufendeNummer are distinct keys even if their texts are similar. Merging
        /// them would make one of the lookups return null.
        /// </summary>
        public static string Zähler
        {
            get
            {
                return ResourceManager.GetString(nameof(Zähler), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FortlaufendeNummerVerwenden
        {
            get
            {
                return ResourceManager.GetString(nameof(FortlaufendeNummerVerwenden), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Fr
        {
            get
            {
                return ResourceManager.GetString(nameof(Fr), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// The key is spelled with "ue", unlike the umlaut keys around it. The resource entry must
        /// match this spelling exactly.
        /// </summary>
        public static string FruehesteVerarbeitung
        {
            get
            {
                return ResourceManager.GetString(nameof(FruehesteVerarbeitung), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FügeDenTextEin
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeDenTextEin), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// As with FormularfeldXIstVerwaist, the X is part of the key. Any placeholder in the text
        /// must survive translation.
        /// </summary>
        public static string FügeEinAnPositionX
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeEinAnPositionX), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FügeEinHinter
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeEinHinter), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FügeEinHinterDemRegexErgebnis
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeEinHinterDemRegexErgebnis), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FügeEinVor
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeEinVor), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string FügeEinVorDemRegexErgebnis
        {
            get
            {
                return ResourceManager.GetString(nameof(FügeEinVorDemRegexErgebnis), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Gedruckt
        {
            get
            {
                return ResourceManager.GetString(nameof(Gedruckt), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GedruckteDateien
        {
            get
            {
                return ResourceManager.GetString(nameof(GedruckteDateien), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GeglätteteDateien
        {
            get
            {
                return ResourceManager.GetString(nameof(GeglätteteDateien), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GelöschteDateien
        {
            get
            {
                return ResourceManager.GetString(nameof(GelöschteDateien), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// A long key is still an exact match. Shortening the property name requires renaming the
        /// resource entry in every language file.
        /// </summary>
        public static string GemäßDenProfileinstellungenSindKeineWeiterenVerarbeitungsversucheVorgesehen
        {
            get
            {
                return ResourceManager.GetString(nameof(GemäßDenProfileinstellungenSindKeineWeiterenVerarbeitungsversucheVorgesehen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Gerade
        {
            get
            {
                return ResourceManager.GetString(nameof(Gerade), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GeradeSeitenEntfernen
        {
            get
            {
                return ResourceManager.GetString(nameof(GeradeSeitenEntfernen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Gering
        {
            get
            {
                return ResourceManager.GetString(nameof(Gering), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GeringCPULastig
        {
            get
            {
                return ResourceManager.GetString(nameof(GeringCPULastig), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GeschwärzteDateien
        {
            get
            {
                return ResourceManager.GetString(nameof(GeschwärzteDateien), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Gesendet
        {
            get
            {
                return ResourceManager.GetString(nameof(Gesendet), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Gespeichert
        {
            get
            {
                return ResourceManager.GetString(nameof(Gespeichert), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GespeicherteAnhänge
        {
            get
            {
                return ResourceManager.GetString(nameof(GespeicherteAnhänge), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GespeicherteExtrakte
        {
            get
            {
                return ResourceManager.GetString(nameof(GespeicherteExtrakte), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GesperrteDateienBeimNachholen
        {
            get
            {
                return ResourceManager.GetString(nameof(GesperrteDateienBeimNachholen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string NichtVerarbeitbareDateienBeimNachholen
        {
            get
            {
                return ResourceManager.GetString(nameof(NichtVerarbeitbareDateienBeimNachholen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// GrundZeitueberschreitung and GrundLesefehler are separate keys and both use ASCII
        /// spellings. Their resource entries must match those spellings.
        /// </summary>
        public static string GrundZeitueberschreitung
        {
            get
            {
                return ResourceManager.GetString(nameof(GrundZeitueberschreitung), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GrundLesefehler
        {
            get
            {
                return ResourceManager.GetString(nameof(GrundLesefehler), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string DateienWerdenErneutVersucht
        {
            get
            {
                return ResourceManager.GetString(nameof(DateienWerdenErneutVersucht), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Gestern
        {
            get
            {
                return ResourceManager.GetString(nameof(Gestern), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GeteilteProfildateiEnthältKeineProfileWirklichSpeichern
        {
            get
            {
                return ResourceManager.GetString(nameof(GeteilteProfildateiEnthältKeineProfileWirklichSpeichern), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GlobaleEinstellungenVerwenden
        {
            get
            {
                return ResourceManager.GetString(nameof(GlobaleEinstellungenVerwenden), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GlobalesZeitfenster
        {
            get
            {
                return ResourceManager.GetString(nameof(GlobalesZeitfenster), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Großbuchstabe
        {
            get
            {
                return ResourceManager.GetString(nameof(Großbuchstabe), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Größe
        {
            get
            {
                return ResourceManager.GetString(nameof(Größe), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GrößeSeiten
        {
            get
            {
                return ResourceManager.GetString(nameof(GrößeSeiten), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// The underscore is part of the identifier and therefore part of the key, so the resource
        /// entry must contain it too.
        /// </summary>
        public static string GS1_128
        {
            get
            {
                return ResourceManager.GetString(nameof(GS1_128), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string GültigBis
        {
            get
            {
                return ResourceManager.GetString(nameof(GültigBis), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Heute
        {
            get
            {
                return ResourceManager.GetString(nameof(Heute), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// The key name alone does not tell what kind of text is stored here. Whatever the resource
        /// holds is returned unchanged, so any text edits belong in each language file.
        /// </summary>
        public static string HilfeStartAspx
        {
            get
            {
                return ResourceManager.GetString(nameof(HilfeStartAspx), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string HinweisLocalhostFirewall
        {
            get
            {
                return ResourceManager.GetString(nameof(HinweisLocalhostFirewall), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Hoch
        {
            get
            {
                return ResourceManager.GetString(nameof(Hoch), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string HochBisZu45GradCPULastig
        {
            get
            {
                return ResourceManager.GetString(nameof(HochBisZu45GradCPULastig), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string HochCPULastig
        {
            get
            {
                return ResourceManager.GetString(nameof(HochCPULastig), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Hochformat
        {
            get
            {
                return ResourceManager.GetString(nameof(Hochformat), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string HöheInZoll
        {
            get
            {
                return ResourceManager.GetString(nameof(HöheInZoll), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Ignorieren
        {
            get
            {
                return ResourceManager.GetString(nameof(Ignorieren), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string ImElternordnerSuchen
        {
            get
            {
                return ResourceManager.GetString(nameof(ImElternordnerSuchen), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        public static string Inaktiv
        {
            get
            {
                return ResourceManager.GetString(nameof(Inaktiv), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }


        /// <summary>
        /// The getter is static and looks the entry up again on every access rather than caching
        /// it, so a change of the culture argument takes effect on the next read.
        /// </summary>
        public static string InDenPapierkorbVerschoben
        {
            get
            {
                return ResourceManager.GetString(nameof(InDenPapierkorbVerschoben), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
    }
}
#pragma warning restore
