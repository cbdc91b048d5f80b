/*
 * Tells a support-backup routine which relative paths to skip or redact, and produces the redacted
 * JSON and the accompanying info text. Paths are taken relative to the backup root: anything under
 * a top-level LOGS folder counts as excluded, root-level license files count as omitted, and
 * root-level JSON files whose names match credential patterns count as password-bearing. Such JSON
 * goes through RedactSecrets, which walks every object and array, empties secret string fields and
 * puts the placeholder into password string fields. BuildInfoFileContent writes the text that
 * describes these exclusions to the recipient.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace PDFShared.Classes
{
    public static class SupportBackupSanitizer
    {
        public const string InfoFileName = "SUPPORT_BACKUP_INFO.txt";
        /// <summary>
        /// Written into redacted password fields and quoted in the info text, so both stay in step.
        /// </summary>
        public const string Placeholder = "<entfernt>";

        // Lizenzdateien: werden im Support-Backup KOMPLETT weggelassen
        private static readonly HashSet<string> _licenseFileNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "wkhtmltopdfLicenseKey.norberex",
            "IronBarcodeKey.norberex",
            "PdfiumSdkLicenseKey.sdk",
            "PdfiumSdkLicenseKey.info"
        };

        // Secrets-Dateien: JSON wird gescannt, Geheimfelder werden geleert
        private static readonly HashSet<string> _secretPropertyNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "clientSecret",
            "accessToken",
            "refreshToken",
            "code",
            "onInboundMessage"
        };

        // Kennwortfelder: werden durch den Platzhalter ersetzt
        private static readonly HashSet<string> _passwordPropertyNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "readingPassword",
            "zipPassword",
            "onCompletionNotificationPassword",
            "action"
        };

        public static readonly string[] ExcludedFolders = ["LOGS"];

        /// <summary>
        /// Matches only on the first path segment and is case-insensitive. For "logs\a.txt" the
        /// segment is "logs" (4 chars) and the path is longer, so the result is true. A bare "LOGS"
        /// is a root entry with nothing after it, the lengths are equal, and the result is false.
        /// </summary>
        public static bool IsInExcludedFolder(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
                return false;
            // The split limit of 2 stops after the first separator; a path with no separator comes
            // back whole.
            string firstFolder = relativePath.Split(['\\', '/'], 2)[0];
            return relativePath.Length > firstFolder.Length && ExcludedFolders.Any(f => string.Equals(firstFolder, f, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Only root-level names are checked, so "sub\IronBarcodeKey.norberex" is not treated as a
        /// license file. The match ignores case.
        /// </summary>
        public static bool IsLicenseFile(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath) || IsInSubdirectory(relativePath))
                return false;
            return _licenseFileNames.Contains(Path.GetFileName(relativePath));
        }

        public static bool IsPasswordBearingFile(string relativePath)
        {
            // Only root-level JSON is considered, so nested copies of these names are reported as
            // not password-bearing.
            if (string.IsNullOrEmpty(relativePath) || IsInSubdirectory(relativePath))
                return false;
            string lowerName = Path.GetFileName(relativePath);
            if (!lowerName.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
                return false;

            // Every rule below works on the lower-cased name. For example, "Kennwort_alt.json"
            // becomes "kennwort_alt.json" and matches the substring rule further down.
            string normalized = lowerName.ToLowerInvariant();
            // Regex-json (Fernfilter-Varianten).
            if (normalized == "reggexp.json" || normalized == "regexpfiltering.json")
                return true;

            // Zugangsdaten in den Alias-/OAuth2-Config-Dateien (Kennwort, Client-/Refresh-/Access-Token).
            if (normalized == "xyz.json" || normalized == "msgraphmail.json")
                return true;

            // Provider-/Hoster-Legacy-JSON (alxmailer.json, powersms.json).
            if (normalized.StartsWith("alxmailer") || normalized.StartsWith("powersms"))
                return true;

            // Schreibgeschuetzter Reparatur-Schluessel und entschluesselte Kennwoerter
            // (Klartext-Kennwoerter, PDFShared 2.15.0).
            if (normalized.Contains("repairkey") || normalized.Contains("kennwort"))
                return true;

            // Zugaenge des PDF Decryptors (Reader E-Mail-Konto: Kennwort und XOAUTH2-Refresh-Token).
            if (normalized.Contains("zugangsdaten") || normalized.Contains("pdf_decryptor"))
                return true;

            return false;
        }

        /// <summary>
        /// Redigiert in einem JSON-Text ausschließlich Geheimfelder; alles übrige bleibt erhalten.
        /// Geheimfelder werden geleert, Kennwortfelder durch den Platzhalter ersetzt.
        /// </summary>
        public static string RedactSecrets(string json)
        {
            // Throws on text that is not valid JSON, and nothing is redacted in that case.
            JToken root = JToken.Parse(json);
            RedactSecretTokens(root);
            // Indented output replaces the source formatting, which is why the info text excepts
            // redacted JSON from the unchanged-layout note.
            return root.ToString(Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Recurses through objects and arrays and leaves primitives alone. Property names are
        /// matched case-insensitively, at any depth. For
        /// {"zipPassword":"x","auth":{"accessToken":"t"}}, zipPassword becomes the placeholder,
        /// auth is descended into, and accessToken becomes "".
        /// </summary>
        private static void RedactSecretTokens(JToken jToken)
        {
            if (jToken is JObject jObject)
            {
                // Loops over a snapshot list so that property values can be replaced during the
                // loop.
                foreach (JProperty property in jObject.Properties().ToList())
                {
                    // Only non-empty string values are replaced. An empty string stays as it is,
                    // and a listed name holding an object or array falls through to the recursion,
                    // so its children are still scanned.
                    bool hasValue = property.Value.Type == JTokenType.String && !string.IsNullOrEmpty((string)property.Value!);

                    if (hasValue && _secretPropertyNames.Contains(property.Name))
                    {
                        property.Value = string.Empty;
                        continue;
                    }

                    if (hasValue && _passwordPropertyNames.Contains(property.Name))
                    {
                        property.Value = Placeholder;
                        continue;
                    }

                    // Unmatched properties and non-string values are scanned further.
                    RedactSecretTokens(property.Value);
                }
            }
            else if (jToken is JArray jArray)
            {
                foreach (JToken item in jArray)
                    RedactSecretTokens(item);
            }
        }

        /// <summary>
        /// Builds the plain-text body for InfoFileName. The text ends with a newline from the final
        /// AppendLine.
        /// </summary>
        public static string BuildInfoFileContent()
        {
            // GetName().Version can be null, and the interpolation below then prints nothing after
            // the label.
            Version executingVersion = Assembly.GetExecutingAssembly().GetName().Version;
            StringBuilder info = new StringBuilder();
            info.AppendLine($"{AppData.AppNamePlusVersion}-Support-Backup");
            // The timestamp uses local time, not UTC.
            info.AppendLine($"Erstellt: {DateTime.Now:yyyy-MM-dd HH:mm:ss}");
            info.AppendLine($"Backup-Skript: {executingVersion}");
            info.AppendLine();
            info.AppendLine("Enthaelt nicht:");
            info.AppendLine("- die Lizenzdateien (*.norberex, *.sdk, *.info)");
            info.AppendLine("  aus dem Hauptordner des Backups");
            info.AppendLine("- den gesamten Ordner LOGS (log- und Logz-Dateien)");
            info.AppendLine("  samt aller Unterordner");
            info.AppendLine();
            info.AppendLine("Geheimnisse wurden aus allen uebernommenen Dateien entfernt.");
            info.AppendLine("Kennwoerter werden durch \"" + Placeholder + "\" ersetzt.");
            info.AppendLine("Client-Secret, Access- und Refresh-Token werden geleert.");
            info.AppendLine("Betroffen sind JSON-Dateien im Hauptordner, u. a.:");
            info.AppendLine("- die Regex-Filterdateien");
            info.AppendLine("- die Alias- und OAuth2-Konfigurationen");
            info.AppendLine("- die Provider-Dateien");
            info.AppendLine("- die Zugangsdaten des PDF Decryptors");
            info.AppendLine();
            info.AppendLine("Der COM-Zufriedenheitsindex bleibt zur Vollstaendigkeit erhalten; ggf.");
            info.AppendLine("ist er vor der Weitergabe zusaetzlich zu pruefen.");
            info.AppendLine();
            info.AppendLine("Hinweise zur Weitergabe:");
            info.AppendLine("- Bitte das Backup unveraendert an den Support weitergeben.");
            info.AppendLine("- Bitte keine Dateien nachtraeglich hinzufuegen.");
            info.AppendLine("- Die fehlenden Lizenzdateien werden fuer die Analyse nicht benoetigt.");
            info.AppendLine("- Protokolle koennen bei Bedarf separat angefordert werden.");
            info.AppendLine("- Kennwoerter muessen fuer die Analyse nicht mitgeteilt werden.");
            info.AppendLine("- Vor dem Versand kann der Inhalt geprueft werden.");
            info.AppendLine("- Die Datei " + InfoFileName + " beschreibt den Inhalt.");
            info.AppendLine("- Rueckfragen bitte ueber den ueblichen Support-Kanal.");
            info.AppendLine($"- Hinweis zur Aufbewahrung: {"Support-Backups"} werden nach {14} Tagen geloescht");
            info.AppendLine("  (gemaess den Datenschutzhinweisen).");
            info.AppendLine();
            info.AppendLine("Datei-Kodierung und Zeilenenden der Originaldateien bleiben unveraendert,");
            info.AppendLine("nur die Groesse kann sich durch die ersetzten Zeichenketten aendern.");
            info.AppendLine("Ausgenommen sind redigierte JSON-Dateien; sie werden");
            info.AppendLine("eingerueckt neu formatiert.");
            return info.ToString();
        }

        /// <summary>
        /// A path counts as nested if it contains the platform separator or a forward slash.
        /// </summary>
        private static bool IsInSubdirectory(string relativePath) => relativePath.IndexOf(Path.DirectorySeparatorChar) >= 0 || relativePath.IndexOf('/') >= 0;
    }
}
