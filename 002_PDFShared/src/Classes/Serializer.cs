/*
 * Loads and saves one JSON file with a retry loop, a fallback to a "~"-prefixed backup copy in the
 * same folder, and Newtonsoft type names for polymorphic members. Reading retries the main file,
 * makes one more logged attempt, and only then reads the backup copy. Saving serializes once,
 * writes and checks a temp file, and hands it to FileHelper, which replaces the target and gets a
 * backup path when the current target looks like JSON. Errors for paths containing \PDFDATA\ are
 * never written to ErrorLog. A few static helpers copy an object or render it as JSON.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace PDFShared.Classes
{
    public class Serializer
    {
        string _filePath;

        public Serializer(string fullPath)
        {
            // Only the path is stored; the file itself is touched first by Load, CanDeserialize or
            // TrySave.
            _filePath = fullPath;
            try
            {
                // Creates the application data directory, not the folder of fullPath; any failure
                // is ignored here and shows up later in TrySave's directory check.
                Directory.CreateDirectory(AppData.GetAppDataDirectory());
            }
            catch { }
        }

        public static bool GetIsValidJSON(string json)
        {
            var result = false;
            // Only the first and last characters are checked, so "{abc}" counts as valid, while
            // null, empty or whitespace-only text counts as invalid.
            if (!string.IsNullOrWhiteSpace(json))
            {
                json = json.Trim();
                var isObject = json.StartsWith("{") && json.EndsWith("}");
                var isArray = json.StartsWith("[") && json.EndsWith("]");
                result = isObject || isArray;
            }
            return result;
        }

        /// <summary>
        /// Prüft, ob die auf diesem Serializer konfigurierte JSON-Datei zur Deserialisierung
        /// in den gegebenen Zieltyp taugt: das erste Nicht-Leerzeichen muss zum erwarteten
        /// JSON-Startzeichen des Ziels passen - '[' für Listen (System.Collections.IEnumerable),
        /// '{' für Objekte. Leere Dateien oder ein falsches Startzeichen deuten auf eine
        /// durch Lesezeitpunkt (Teilbeschreibung) oder falschen Zieltyp beschädigte Datei hin.
        /// Ohne diese Prüfung wird die Fehlermeldung "Unexpected end of JSON input" in ein
        /// JsonSerializationException für die verwendete Eigenschaft/Klasse verpackt, was im
        /// Konfigurationsdialog sehr verwirrend wirkt.
        /// </summary>
        public bool CanDeserialize<T>()
        {
            try
            {
                using (var reader = new StreamReader(_filePath))
                {
                    int ch;
                    while ((ch = reader.Read()) != -1)
                    {
                        if (char.IsWhiteSpace((char)ch))
                            continue;
                        // string is excluded because it implements IEnumerable but serializes as a
                        // JSON string, not an array. A missing, empty or whitespace-only file, or
                        // any read error, ends in the false below.
                        return typeof(System.Collections.IEnumerable).IsAssignableFrom(typeof(T))
                            && typeof(T) != typeof(string)
                                ? ch == '['
                                : ch == '{';
                    }
                }
            }
            catch { }
            return false;
        }

        public bool Load<T>(out T jsonObject) where T : class
        {
            bool dummy;
            // The flag telling whether the main file was used is discarded.
            return Load(out jsonObject, out dummy);
        }

        public bool Load<T>(out T jsonObject, out bool loadedFromMainFile) where T : class
        {
            jsonObject = default(T);
            var isLoaded = false;
            // Each failed read sleeps 50 ms, and the loop allows 21 reads because counter is
            // tested after the increment, so a locked or half-written file gets about one second
            // to settle.
            var counter = 0;
            if (File.Exists(_filePath))
            {
                do
                {
                    counter++;
                    isLoaded = GetObjectFromFile(_filePath, false, out jsonObject);
                    if (isLoaded == false)
                    {
                        System.Threading.Thread.Sleep(50);
                        
                    }

                }
                while (isLoaded == false && counter <= 20);
            }
            // Hauptdatei fehlt (noch nie gespeichert) oder ist zwar vorhanden aber leer/ohne gültiges Schema.
            // In beiden Fällen ein letzter Versuch mit Fehlerprotokollierung.
            if (isLoaded == false)
            {
                // This extra attempt also runs when the file does not exist, and it is the only
                // read of the main file that logs an exception.
                isLoaded = GetObjectFromFile(_filePath, true, out jsonObject);
            }

            // False here means the result, if any, came from the backup copy.
            loadedFromMainFile = isLoaded;

            if (isLoaded == false)
            {
                // Letzte Rettung.
                GetObjectFromFile(GetBackupFilePath(), true, out jsonObject);
            }

            // Success is judged by the object, so the result is true when either the main file or
            // the backup produced one.
            return jsonObject != null;
        }

        private bool GetObjectFromFile<T>(string filePath, bool showExceptionMessage, out T loadedObject) where T : class
        {
            loadedObject = default(T);
            try
            {
                if (File.Exists(filePath))
                {
                    var json = File.ReadAllText(filePath, Encoding.UTF8);
                    // Text failing the bracket check returns false without an exception and is
                    // never logged.
                    if (GetIsValidJSON(json))
                    {
                        loadedObject = JsonConvert.DeserializeObject<T>(
                            json,
                            new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
                    }
                }
            }
            catch (Exception e)
            {
                loadedObject = null;
                if (showExceptionMessage)
                {
                    // The check looks at the configured _filePath, not filePath, so reads of the
                    // backup and temp files follow the same logging rule.
                    if (_filePath.Contains(@"\PDFDATA\") == false)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                    }
                }
            }
            return (loadedObject != null);
        }

        public bool TrySave<T>(T objectToSerialize, out string errorMessage, bool createBackup = true) where T : class
        {
            errorMessage = string.Empty;
            // Wraps the quoted path in blank lines for use in the user-facing error messages
            // below.
            var directoryPath = Environment.NewLine + Environment.NewLine + "'" + _filePath + "'" + Environment.NewLine + Environment.NewLine;
            if (Directory.Exists(AppData.GetAppDataDirectory()) == false)
            {
                errorMessage = SharedGlobalStrings.AnwendungsdatenverzeichnisNichtVorhanden + directoryPath;
                return false;
            }
            var result = false;
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                Formatting = Formatting.Indented
            };
            // Serialization runs outside the try blocks, so an exception from it reaches the
            // caller instead of becoming errorMessage.
            var serializedObject = JsonConvert.SerializeObject(objectToSerialize, settings);
            var data = Encoding.UTF8.GetBytes(serializedObject);

            try
            {
                var counter = 0;
                // The loop allows up to 21 attempts; each attempt uses a fresh temp path, and the
                // finally below deletes it unless ownership passed to FileHelper.
                do
                {
                    string tempFilePath = null;
                    try
                    {
                        counter++;
                        tempFilePath = FileHelper.GetTempPathBesideTarget(_filePath);
                        // Inhalt zuerst in die Temp-Datei schreiben und per Flush(true) auf die Platte
                        // bringen, bevor wir die Zieldatei anfassen. Jetzt erst die Zieldatei ersetzen
                        // plus die bisherige Version in die Historie legen.
                        using (var fileStream = new FileStream(tempFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write, FileShare.None))
                        {
                            fileStream.Write(data, 0, data.Length);
                            // Flush(true) asks the OS to push the bytes to disk, so the check
                            // below reads what is actually stored.
                            fileStream.Flush(true);
                        }

                        // Selbstverifikation, bevor die Zieldatei angefasst wird.
                        if (GetObjectFromFile(tempFilePath, false, out T stillValid))
                        {
                            // Called only after the temp file has been read back as a T, so the
                            // target is never replaced with content that fails the check.
                            FileHelper.ReplaceFileAtomically(tempFilePath, _filePath, GetBackupPathOrNull(createBackup));
                            // Setting null keeps the finally block from deleting a file FileHelper
                            // now owns.
                            tempFilePath = null; // von FileHelper konsumiert
                            result = true;
                        }
                        else
                        {
                            // Win10-Flake - ein späterer Retry um 100 ms reicht.
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                    catch (Exception e)
                    {
                        // Die ersten Retries sind oft transiente Flakes (Defender-Scan auf der
                        // frisch geschriebenen Datei, Explorerthumbnail). Mit den Retries geht
                        // das Signal-zu-Rauschen runter, redundante Messages gehen in der
                        // ErrorLog-Rauschspur unter. Erst Fehlermeldung setzen + ins Log,
                        // wenn alle innerhalb ein paar Sekunden fehlschlagen.
                        if (counter > 10)
                        {
                            if (!_filePath.Contains(@"\PDFDATA\"))
                            {
                                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                            }
                            errorMessage = SharedGlobalStrings.FehlerBeimSpeichernDerDatei + directoryPath + (e.InnerException ?? e).Message;
                            break;
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                    finally
                    {
                        // Temp-Datei in jedem Fall aufräumen (im Verify-Reject- wie auch im Exception-Pfad).
                        if (tempFilePath != null)
                        {
                            FileHelper.TryDeleteFile(tempFilePath, out _);
                        }
                    }
                }
                while (result == false && counter <= 20);

                // Reached when all attempts failed the read-back check without an exception, so a
                // generic message is built and logged with its own tag.
                if (!result && string.IsNullOrEmpty(errorMessage))
                {
                    errorMessage = SharedGlobalStrings.FehlerBeimSpeichernDerDatei + directoryPath;
                    if (!_filePath.Contains(@"\PDFDATA\"))
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(new Exception(errorMessage), "ValidationIsAlwaysTrue"));
                    }
                }
            }
            catch (Exception e)
            {
                // Catches what escapes the loop, such as an exception from the temp-file cleanup
                // in the finally block.
                if (!_filePath.Contains(@"\PDFDATA\"))
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                }
                errorMessage = SharedGlobalStrings.FehlerBeimSpeichernDerDatei + directoryPath + (e.InnerException ?? e).Message;
            }
            return result;
        }

        /// <summary>
        /// Ermittelt den Dateipfad für die Historien-Kopie.
        /// </summary>
        private string GetBackupPathOrNull(bool createBackup)
        {
            if (!createBackup)
                return null;
            var backupPath = GetBackupFilePath();
            if (string.IsNullOrEmpty(backupPath))
                return null;
            // A backup path is given when the target is missing, but not when the target exists
            // without a JSON envelope, so a damaged main file is not offered for the backup copy.
            if (File.Exists(_filePath) && !HasJsonEnvelope(_filePath))
                return null;
            return backupPath;
        }

        /// <summary>
        /// Prüft ohne vollständiges Einlesen, ob die Datei mit '{' bzw. '[' beginnt und
        /// mit '}' bzw. ']' endet.
        /// </summary>
        private static bool HasJsonEnvelope(string filePath)
        {
            try
            {
                using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Both ends are read from the same stream, so a large file is never loaded
                    // into memory.
                    var first = ReadFirstNonWhitespaceByte(stream);
                    var last = ReadLastNonWhitespaceByte(stream);
                    return (first == '{' && last == '}') || (first == '[' && last == ']');
                }
            }
            catch
            {
                return false;
            }
        }

        private static bool IsJsonWhitespace(int value)
        {
            // Only the four JSON whitespace characters count; other Unicode spaces mark a non-JSON
            // file.
            return value == ' ' || value == '\t' || value == '\r' || value == '\n';
        }

        private static int ReadFirstNonWhitespaceByte(FileStream stream)
        {
            stream.Position = 0;
            var buffer = new byte[3];
            var read = stream.Read(buffer, 0, 3);
            // UTF-8-BOM überspringen
            var start = (read == 3 && buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF) ? 3 : 0;
            for (var i = start; i < read; i++)
            {
                if (!IsJsonWhitespace(buffer[i]))
                    return buffer[i];
            }
            int value;
            // The stream continues after the three bytes already checked, so no byte is read
            // twice.
            while ((value = stream.ReadByte()) >= 0)
            {
                if (!IsJsonWhitespace(value))
                    return value;
            }
            return -1;
        }

        private static int ReadLastNonWhitespaceByte(FileStream stream)
        {
            // Walks backward one byte at a time from the end. An empty file skips the loop and
            // returns -1, which HasJsonEnvelope treats as not JSON.
            for (var position = stream.Length - 1; position >= 0; position--)
            {
                stream.Position = position;
                var value = stream.ReadByte();
                if (value < 0)
                    return -1;
                if (!IsJsonWhitespace(value))
                    return value;
            }
            return -1;
        }

        private string GetBackupFilePath()
        {
            // Null here also stops Load from reading a backup and makes GetBackupPathOrNull return
            // null.
            if (!Directory.Exists(AppData.GetAppDataDirectory()))
                return null;
            var path = Path.GetDirectoryName(_filePath);
            // For a file named settings.json the backup path is ~settings.json in the same folder.
            return Path.Combine(path, "~" + Path.GetFileName(_filePath));
        }

        public static T GetObjectCopy<T>(T objectToSerialize) where T : class
        {
            // Deep copy by a JSON round trip: only members the serializer writes survive, and
            // TypeNameHandling.Auto keeps derived types wherever the declared type differs.
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, Formatting = Formatting.Indented };
            var serializedObject = JsonConvert.SerializeObject(objectToSerialize, settings);
            return JsonConvert.DeserializeObject<T>(
                serializedObject,
                new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
        }

        public static string GetAsJSON<T>(T objectToSerialize) where T : class
        {
            // Enums are written as names and no type names are added, so this output is meant for
            // display and differs from what TrySave writes.
            return Newtonsoft.Json.JsonConvert.SerializeObject(objectToSerialize, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.Converters.StringEnumConverter());
        }
    }
}
