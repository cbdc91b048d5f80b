namespace PDFShared {
	using System.Text;


	/// <summary>
	///   Eine stark typisierte Ressourcenklasse zum Nachschlagen lokalisierter Zeichenfolgen usw.
	/// </summary>
	// Von der StronglyTypedResourceBuilder-Klasse
	// über ein Tool wie ResGen oder Visual Studio automatisch generiert.
	// Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
	// mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
	public partial class SharedGlobalStrings {

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie InDemoVersion... ähnelt.
		/// </summary>
		public static string InDerDemoVersionWerdenNurDieErsten {
			get {
				// The key is not written out as a literal. It is computed by
				// StringTable.Get from the integer
				// argument. Each property passes its own integer, so copying a getter without
				// changing the number would return another property's text. The second argument is
				// passed to ResourceManager.GetString as the culture. When it is null, the current
				// UI culture of the calling thread decides the language. If no resource matches
				// the computed key, GetString returns null rather than throwing, so callers get
				// null instead of a text.
				return ResourceManager.GetString(StringTable.Get(-839543786), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Hinweis zur IronSoftware Deployment suchen ähnelt.
		/// </summary>
		public static string InfoZuIronSoftwareDeployment {
			get {
				// Nothing is cached here. Every read of this property repeats the key computation
				// and the resource lookup, so a culture change made between reads is picked up on
				// the next read.
				return ResourceManager.GetString(StringTable.Get(-839543603), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Hinweis zu den Machine Learning DLLs ähnelt.
		/// </summary>
		public static string InfoZuMachineLearningDLLs {
			get {
				// The integers passed to StringTable.Get are all negative and differ from one
				// property to the next. Keep that uniqueness when adding a member.
				return ResourceManager.GetString(StringTable.Get(-839543574), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Inhalt ähnelt.
		/// </summary>
		public static string Inhalt {
			get {
				// Same lookup pattern as the other properties. Only the integer argument
				// distinguishes this text from the rest.
				return ResourceManager.GetString(StringTable.Get(-839543670), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Inhalt automatisch zentrieren ähnelt.
		/// </summary>
		public static string InhaltAutomatischZentrieren {
			get {
				return ResourceManager.GetString(StringTable.Get(-839543651), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Inhalt ersetzen ähnelt.
		/// </summary>
		public static string InhaltErsetzen {
			get {
				return ResourceManager.GetString(StringTable.Get(-839543621), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Inhalt ersetzt für {0} - ersetze {2} URI durch {1} ähnelt.
		/// </summary>
		public static string InhaltErsetzt {
			get {
				// The summary shows placeholders {0}, {1} and {2}, with {2} placed before {1}. The
				// index, not the position in the text, selects the argument. A caller using
				// string.Format must pass at least three arguments. Otherwise string.Format throws
				// FormatException for the highest index.
				return ResourceManager.GetString(StringTable.Get(-839543482), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Initialisiere... ähnelt.
		/// </summary>
		public static string Initialisiere {
			get {
				// The summary text ends in an ellipsis. The returned string is used as it stands,
				// and nothing here appends to it.
				return ResourceManager.GetString(StringTable.Get(-839543470), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie inkl. ähnelt.
		/// </summary>
		public static string inkl {
			get {
				return ResourceManager.GetString(StringTable.Get(-839543426), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie In Kürze ähnelt.
		/// </summary>
		public static string InKürze {
			get {
				return ResourceManager.GetString(StringTable.Get(-839543437), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie In PDF/A umgewandelt ähnelt.
		/// </summary>
		public static string InPdfAUmgewandelt {
			get {
				return ResourceManager.GetString(StringTable.Get(-839543547), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie In PDF/A umwandeln ähnelt.
		/// </summary>
		public static string InPdfAUmwandeln {
			get {
				return ResourceManager.GetString(StringTable.Get(-839543507), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Installationsverzeichnis nicht gefunden {0} ähnelt.
		/// </summary>
		public static string InstallationsverzeichnisNichtGefunden {
			get {
				// The summary shows a {0} placeholder. Formatting with string.Format and no
				// argument throws FormatException, so callers must pass one value.
				return ResourceManager.GetString(StringTable.Get(-839543497), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Intelligent Mail ähnelt.
		/// </summary>
		public static string IntelligentMail {
			get {
				return ResourceManager.GetString(StringTable.Get(-839543317), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie ist älter als ähnelt.
		/// </summary>
		public static string istÄlterAls {
			get {
				// This text and istNeuerAls start with a lower-case "ist" in the summary, unlike
				// IstGleich or IstUngleich. Names and casing must stay as they are, because
				// callers bind to the exact property names.
				return ResourceManager.GetString(StringTable.Get(-839543307), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ist eines der folgenden Zeichen ähnelt.
		/// </summary>
		public static string IstEinesDerFolgendenZeichen {
			get {
				return ResourceManager.GetString(StringTable.Get(-839543421), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ist genau ähnelt.
		/// </summary>
		public static string IstGenau {
			get {
				return ResourceManager.GetString(StringTable.Get(-839543391), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ist gleich ähnelt.
		/// </summary>
		public static string IstGleich {
			get {
				return ResourceManager.GetString(StringTable.Get(-839543374), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie ist größer als ähnelt.
		/// </summary>
		public static string IstGrößerAls {
			get {
				// The properties in this file are not in strict alphabetical order by name, and
				// their integers are not sorted either. The numbers carry no ordering meaning that
				// code may rely on.
				return ResourceManager.GetString(StringTable.Get(-839542206), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ist keines der folgenden Zeichen ähnelt.
		/// </summary>
		public static string IstKeinesDerFolgendenZeichen {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542161), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie ist kleiner als ähnelt.
		/// </summary>
		public static string IstKleinerAls {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542260), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie ist neuer als ähnelt.
		/// </summary>
		public static string istNeuerAls {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542248), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ist nicht vom Typ ähnelt.
		/// </summary>
		public static string IstNichtVomTyp {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542234), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ist ungleich ähnelt.
		/// </summary>
		public static string IstUngleich {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542223), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ist vom Typ ähnelt.
		/// </summary>
		public static string IstVomTyp {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542049), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie ITF ähnelt.
		/// </summary>
		public static string ITF {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542033), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ja ähnelt.
		/// </summary>
		public static string Ja {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542043), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ja (abgekürzt) ähnelt.
		/// </summary>
		public static string JaAbgekürzt {
			get {
				// Ja and JaAbgekürzt are separate resources. The short form is not derived from
				// the long one, so each must be translated on its own.
				return ResourceManager.GetString(StringTable.Get(-839542020), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Jahr ähnelt.
		/// </summary>
		public static string Jahr {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542134), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Jahr (2-stellig) ähnelt.
		/// </summary>
		public static string Jahr2stellig {
			get {
				// Jahr2stellig and Jahr4stellig return display labels only. The number of digits
				// is not enforced by this code.
				return ResourceManager.GetString(StringTable.Get(-839542113), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Jahr (4-stellig) ähnelt.
		/// </summary>
		public static string Jahr4stellig {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542100), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Jahre ähnelt.
		/// </summary>
		public static string Jahre {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542087), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ja, mit Empfangsbestätigung ähnelt.
		/// </summary>
		public static string JaMitEmpfangsbestätigung {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541939), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Ja, ohne Empfangsbestätigung ähnelt.
		/// </summary>
		public static string JaOhneEmpfangsbestätigung {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541906), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Jeden X. ähnelt.
		/// </summary>
		public static string Jeden {
			get {
				// The summary contains a literal "X" rather than a format placeholder. No
				// string.Format argument is consumed by this text.
				return ResourceManager.GetString(StringTable.Get(-839542002), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Jeden ersten 'o. ähnelt.
		/// </summary>
		public static string JedenErsten {
			get {
				// The summary contains an apostrophe followed by "o.". It is returned verbatim,
				// and no escaping is applied here.
				return ResourceManager.GetString(StringTable.Get(-839542014), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Jeden letzten 'o. ähnelt.
		/// </summary>
		public static string JedenLetzten {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542000), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Jeden X. letzten ähnelt.
		/// </summary>
		public static string JedenXLetzten {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541955), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Jeden X'ten ähnelt.
		/// </summary>
		public static string JedenXten {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541815), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie keine ähnelt.
		/// </summary>
		public static string Keine {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541799), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Anhänge ähnelt.
		/// </summary>
		public static string KeineAnhänge {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541779), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Bestimmung notwendig ähnelt.
		/// </summary>
		public static string KeineBestimmungNotwendig {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541766), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Einschränkung ähnelt.
		/// </summary>
		public static string KeineEinschraenkung {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541861), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Ersetzungen konfiguriert ähnelt.
		/// </summary>
		public static string KeineErsetzungenKonfiguriert {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541855), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Ersetzung konnte durchgeführt werden ähnelt.
		/// </summary>
		public static string KeineErsetzungKonnteDurchgefuehrtWerden {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542690), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Keyword-Vorkommen gefunden ähnelt.
		/// </summary>
		public static string KeineKeywordVorkommenGefunden {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542672), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine passende Datei ähnelt.
		/// </summary>
		public static string KeinePassendeDatei {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542740), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine passende Datei (wird fortgesetzt, nach Inhalt ersetzen wurde evtl. ausgeführt). ähnelt.
		/// </summary>
		public static string KeinePassendeDateiErklaerung {
			get {
				// The summary text contains parentheses and a trailing period. Both are part of
				// the resource value, so callers should not add their own period.
				return ResourceManager.GetString(StringTable.Get(-839542733), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Profile mit eigenen Zeiten ähnelt.
		/// </summary>
		public static string KeineProfileMitEigenenZeiten {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542576), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Kein Ersetzungsbereich gefunden ähnelt.
		/// </summary>
		public static string KeinErsetzungsbereichGefunden {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542643), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Schwärzungen konfiguriert ähnelt.
		/// </summary>
		public static string KeineSchwärzungenKonfiguriert {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542615), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Seite ähnelt.
		/// </summary>
		public static string KeineSeiten {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542459), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Verarbeitung ähnelt.
		/// </summary>
		public static string KeineVerarbeitung {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542445), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine Verarbeitungszeiten definiert ähnelt.
		/// </summary>
		public static string KeineVerarbeitungszeitenDefiniert {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542405), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keine wartende Dateien ähnelt.
		/// </summary>
		public static string KeineWartendeDateien {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542509), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Kein gültiges Extrahierungsergebnis ähnelt.
		/// </summary>
		public static string KeinGueltigesExtrahierungsergebnis {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542472), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Kein gültiges Extrahierungsergebnis für eine Schwärzung ähnelt.
		/// </summary>
		public static string KeinGueltigesExtrahierungsergebnisFuerSchwaerzung {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542289), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Kein Text ähnelt.
		/// </summary>
		public static string KeinText {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542377), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Kein Treffer ähnelt.
		/// </summary>
		public static string KeinTreffer {
			get {
				return ResourceManager.GetString(StringTable.Get(-839542360), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Wiederkehrende Datei übersprungen ähnelt.
		/// </summary>
		public static string WiederkehrendeDateiUebersprungen {
			get {
				// This property's name does not follow the alphabetical K-prefix neighbourhood it
				// sits in. Its position in the file has no effect on lookup.
				return ResourceManager.GetString(StringTable.Get(-839542346), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Keyword nicht gefunden ähnelt.
		/// </summary>
		public static string KeywordNichtGefunden {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541137), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Kleinbuchstabe ähnelt.
		/// </summary>
		public static string Kleinbuchstabe {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541132), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Komplett ähnelt.
		/// </summary>
		public static string Komplett {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541217), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Komplett (ohne Dateiendung) ähnelt.
		/// </summary>
		public static string KomplettOhneDateiendung {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541232), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Komprimierte Dateien ähnelt.
		/// </summary>
		public static string KomprimierteDateien {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541198), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Komprimierung übersprungen ähnelt.
		/// </summary>
		public static string KomprimierungÜbersprungen {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541032), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Konformitätsstufe ähnelt.
		/// </summary>
		public static string Konformitätsstufe {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541000), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Kopie ähnelt.
		/// </summary>
		public static string Kopie {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541120), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Kopie als Aufgabe markieren ähnelt.
		/// </summary>
		public static string KopieAlsAufgabeMarkieren {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541100), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Kopie als gelesen Markieren ähnelt.
		/// </summary>
		public static string KopieAlsGelesenMarkieren {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541067), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Kopie/Betreff-Präfix hinzufügen ähnelt.
		/// </summary>
		public static string KopieBetreffPräfixHinzufügen {
			get {
				return ResourceManager.GetString(StringTable.Get(-839540906), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie läuft ähnelt.
		/// </summary>
		public static string Laeuft {
			get {
				return ResourceManager.GetString(StringTable.Get(-839540877), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Langer Firmenname ähnelt.
		/// </summary>
		public static string LangerFirmenname {
			get {
				return ResourceManager.GetString(StringTable.Get(-839540986), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Leerseiten ähnelt.
		/// </summary>
		public static string Leerseiten {
			get {
				return ResourceManager.GetString(StringTable.Get(-839540945), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Leerzeichen ähnelt.
		/// </summary>
		public static string Leerzeichen {
			get {
				return ResourceManager.GetString(StringTable.Get(-839540930), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie -&gt; Lesezeichen auf oberster Ebene ähnelt.
		/// </summary>
		public static string LesezeichenDerOberstenEbene {
			get {
				// In the summary, "-&gt;" is XML escaping inside the doc comment. The resource
				// value itself begins with the characters "->".
				return ResourceManager.GetString(StringTable.Get(-839540788), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Lesezeichentitel ähnelt.
		/// </summary>
		public static string Lesezeichentitel {
			get {
				return ResourceManager.GetString(StringTable.Get(-839540758), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Letzte Seite ähnelt.
		/// </summary>
		public static string LetzteSeite {
			get {
				return ResourceManager.GetString(StringTable.Get(-839540749), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Letzte sieben Tage ähnelt.
		/// </summary>
		public static string LetzteSiebenTage {
			get {
				return ResourceManager.GetString(StringTable.Get(-839540863), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Letzte X Tage ähnelt.
		/// </summary>
		public static string LetzteXTage {
			get {
				return ResourceManager.GetString(StringTable.Get(-839540822), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie liegt zwischen... und ähnelt.
		/// </summary>
		public static string LiegtZwischen {
			get {
				// The summary ends in "und" with nothing after it. Callers presumably place a
				// value after this fragment, so do not trim trailing words when translating.
				return ResourceManager.GetString(StringTable.Get(-839540808), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Links ähnelt.
		/// </summary>
		public static string Links {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541692), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie links daneben ähnelt.
		/// </summary>
		public static string LinksDaneben {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541672), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Liste aus Datei ähnelt.
		/// </summary>
		public static string ListeAusDatei {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541659), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Die Lizenz ist abgelaufen ähnelt.
		/// </summary>
		public static string LizenzNichtMehrGueltig {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541647), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie MaxiCode ähnelt.
		/// </summary>
		public static string MaxiCode {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541740), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Max Mustermann ähnelt.
		/// </summary>
		public static string MaxMustermann {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541723), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Max Mustermann DE ähnelt.
		/// </summary>
		public static string MaxMustermannDe {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541711), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Es wurden mehrere Regex-Treffer gefunden, aber nur die ersten X werden ersetzt ähnelt.
		/// </summary>
		public static string MehrereRegexTreffer {
			get {
				// The summary mentions "X" as plain text, not a {0} placeholder. A count supplied
				// via string.Format would therefore not appear unless the resource value contains
				// a placeholder.
				return ResourceManager.GetString(StringTable.Get(-839541541), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Melde einen Fehler ähnelt.
		/// </summary>
		public static string MeldeEinenFehler {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541535), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Metadaten ähnelt.
		/// </summary>
		public static string Metadaten {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541622), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Metadaten des Dokuments verwenden ähnelt.
		/// </summary>
		public static string MetadatenDesDokumentsVerwenden {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541606), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Metadaten lesen ähnelt.
		/// </summary>
		public static string MetadatenLesen {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541579), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Zeitlimit ähnelt.
		/// </summary>
		public static string Zeitlimit {
			get {
				// Zeitlimit, VerarbeitungAbgebrochen and VerarbeitungAbgebrochenKeinFortschritt
				// sit outside their alphabetical position. Position does not matter, since each
				// getter carries its own key.
				return ResourceManager.GetString(StringTable.Get(-839541440), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Verarbeitung abgebrochen ähnelt.
		/// </summary>
		public static string VerarbeitungAbgebrochen {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541424), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Verarbeitung abgebrochen (kein Fortschritt) ähnelt.
		/// </summary>
		public static string VerarbeitungAbgebrochenKeinFortschritt {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541390), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Mi ähnelt.
		/// </summary>
		public static string Mi {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541467), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Millimeter ähnelt.
		/// </summary>
		public static string Millimeter {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541444), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Minute ähnelt.
		/// </summary>
		public static string Minute {
			get {
				// This integer falls far outside the range used by the neighbouring properties. It
				// is still a valid key input, and only uniqueness across properties matters.
				return ResourceManager.GetString(StringTable.Get(-839585073), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Minuten ähnelt.
		/// </summary>
		public static string Minuten {
			get {
				return ResourceManager.GetString(StringTable.Get(-839541301), resourceCulture);
			}
		}

		/// <summary>
		///   Sucht eine lokalisierte Zeichenfolge, die wie Minuten (Verarbeitungszeitplan) ähnelt.
		/// </summary>
		public static string MinutenProcessingSchedule {
			get {
				// Minuten and MinutenProcessingSchedule are distinct resources, so changing one
				// text leaves the other unchanged.
				return ResourceManager.GetString(StringTable.Get(-839541283), resourceCulture);
			}
		}
	}
}
