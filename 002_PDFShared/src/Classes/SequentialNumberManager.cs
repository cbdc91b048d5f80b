using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace PDFShared.Classes
{
    /// <summary>
    /// Verwaltet fortlaufende Nummern für Backup-Regeln
    /// Nummern werden persistent in AppData gespeichert
    /// Thread-sicher über lock-Objekt
    /// </summary>
    public class SequentialNumberManager
    {
        /// <summary>
        /// Every mutation sets this right before SaveNumbers, and SaveNumbers does nothing while it
        /// is false. It is cleared only after a successful write, so a failed save leaves it set.
        /// </summary>
        private bool _isDirty = false;
        
        private Dictionary<string, SequentialNumberEntry> _numbers = new Dictionary<string, SequentialNumberEntry>();
        private readonly object _lockObject = new object();
        /// <summary>
        /// DateTime.MinValue means nothing has been loaded yet, so any existing file counts as
        /// newer and gets reloaded by EnsureCurrentFile.
        /// </summary>
        private DateTime _lastKnownFileTimestamp = DateTime.MinValue;
        
        private SequentialNumberManager()
        {
            // Load errors are swallowed here, so the singleton always starts with at least an
            // empty dictionary.
            LoadNumbers();
        }
        
        /// <summary>
        /// Singleton-Instanz
        /// </summary>
        public static readonly SequentialNumberManager Instance = new SequentialNumberManager();
        
        /// <summary>
        /// Gibt die nächste fortlaufende Nummer für eine Regel zurück
        /// </summary>
        /// <param name="profileId">ID des Export-Profils</param>
        /// <param name="ruleId">ID der Backup-Regel</param>
        /// <param name="startValue">Startnummer (wird beim ersten Mal verwendet)</param>
        /// <param name="increment">Inkrement (Standard: 1)</param>
        /// <param name="deleteAfterDays">Tage bis zur automatischen Löschung (null = nie)</param>
        /// <returns>Die nächste fortlaufende Nummer</returns>
        public long GetNextValue(int profileId, int ruleId, long startValue = 1, int increment = 1, int? deleteAfterDays = null)
        {
            lock (_lockObject)
            {
                // Reload first if another process wrote the file, so the increment builds on the
                // latest stored value and not on a stale copy.
                EnsureCurrentFile();
                var key = GetKey(profileId, ruleId);
                
                // The first call returns startValue itself and later calls add increment to it.
                // With startValue 100 and increment 5 the results are 100, 105, 110.
                if (!_numbers.TryGetValue(key, out var entry))
                {
                    // Erste Nutzung - verwende Startwert
                    entry = new SequentialNumberEntry
                    {
                        CurrentValue = startValue,
                        LastUsedDate = DateTime.UtcNow,
                        DeleteAfterDays = deleteAfterDays
                    };
                    _numbers[key] = entry;
                    _isDirty = true;
                    SaveNumbers();
                    return startValue;
                }
                
                // Inkrementiere
                entry.CurrentValue += increment;
                entry.LastUsedDate = DateTime.UtcNow;
                
                // Aktualisiere Löschfrist falls angegeben
                if (deleteAfterDays.HasValue)
                {
                    // A null deleteAfterDays keeps the stored period. A null argument never clears
                    // it.
                    entry.DeleteAfterDays = deleteAfterDays;
                }
                
                _isDirty = true;
                SaveNumbers();
                return entry.CurrentValue;
            }
        }
        
        /// <summary>
        /// Gibt den aktuellen Wert ohne Inkrement zurück
        /// </summary>
        public long? GetCurrentValue(int profileId, int ruleId)
        {
            lock (_lockObject)
            {
                EnsureCurrentFile();
                var key = GetKey(profileId, ruleId);
                // Null means the key was never used or has been removed. It does not mean zero.
                return _numbers.TryGetValue(key, out var entry) ? entry.CurrentValue : null;
            }
        }

        /// <summary>
        /// Gibt die nächste Nummer für einen freien Zähler (counterId) zurück.
        /// Freie Zähler (counterId &lt; 0) teilen einen globalen Namensraum und werden einmalig
        /// per "Zählerstand in Aktionen" initialisiert - danach kann keine Aktion sie versehentlich
        /// mit einem falschen Basiswert neu anlegen.
        /// </summary>
        public long GetNextValueForCounter(int counterId, long startValue = 1, int increment = 1, int? deleteAfterDays = null)
        {
            // Counter keys start with "counter:" and rule keys start with the profile number, so
            // the two namespaces never collide. ResetAllForProfile never removes counters.
            return GetNextValueForKey(GetCounterKey(counterId), startValue, increment, deleteAfterDays);
        }

        /// <summary>
        /// Gibt den aktuellen Wert eines Zählers (counterId) zurück, ohne zu inkrementieren.
        /// </summary>
        public long? GetCurrentValueForCounter(int counterId)
        {
            lock (_lockObject)
            {
                EnsureCurrentFile();
                var key = GetCounterKey(counterId);
                return _numbers.TryGetValue(key, out var entry) ? entry.CurrentValue : null;
            }
        }

        /// <summary>
        /// Setzt den Zähler eines Counter-Eintrags zurück (löscht den Eintrag).
        /// Beim nächsten GetNextValueForCounter wird er mit startValue neu angelegt.
        /// </summary>
        public void ResetCounter(int counterId)
        {
            lock (_lockObject)
            {
                EnsureCurrentFile();
                var key = GetCounterKey(counterId);
                // Remove returns false for an unknown key, and then nothing is written.
                if (_numbers.Remove(key))
                {
                    _isDirty = true;
                    SaveNumbers();
                }
            }
        }

        /// <summary>
        /// Setzt den Zähler eines Counter-Eintrags auf einen bestimmten Wert (legt den Eintrag neu an,
        /// falls er noch nicht existiert). Erlaubt das Einfügen einer Nummer mitten in eine bestehende
        /// Nummernreihe, ohne danach einen Reset-Schritt ausführen zu müssen.
        /// </summary>
        public void SetValueForCounter(int counterId, long value, int? deleteAfterDays = null)
        {
            lock (_lockObject)
            {
                EnsureCurrentFile();
                var key = GetCounterKey(counterId);
                // The stored value is the last one handed out, so the next GetNextValueForCounter
                // returns value + increment. Setting 50 with increment 1 yields 51 next.
                if (!_numbers.TryGetValue(key, out var entry))
                {
                    entry = new SequentialNumberEntry();
                    _numbers[key] = entry;
                }

                entry.CurrentValue = value;
                entry.LastUsedDate = DateTime.UtcNow;
                if (deleteAfterDays.HasValue)
                {
                    entry.DeleteAfterDays = deleteAfterDays;
                }

                _isDirty = true;
                SaveNumbers();
            }
        }

        /// <summary>
        /// Übernimmt den Zählerstand einer nummern-tragenden Aktion (altes Format: profileId + ruleId
        /// = actionId) für den neuen freien Zähler (counterId), falls der neue Zähler noch nicht
        /// existiert. Liefert false, wenn der neue Zähler bereits in Benutzung ist - die Übernahme
        /// ist dann ausgeschlossen (z.B. weil der neue Zähler von einer Aktion eines anderen
        /// Profils geteilt wird).
        /// </summary>
        public bool TransferLegacyStateToCounter(int profileId, int legacyRuleId, int counterId)
        {
            lock (_lockObject)
            {
                EnsureCurrentFile();
                var counterKey = GetCounterKey(counterId);
                // An existing counter always wins and is never overwritten by legacy state.
                if (_numbers.ContainsKey(counterKey))
                    return false; // Zähler ist bereits in Benutzung - blockieren

                var legacyKey = GetKey(profileId, legacyRuleId);
                if (!_numbers.TryGetValue(legacyKey, out var legacy))
                    return false; // Alter Eintrag nicht vorhanden - nichts zu übernehmen

                // This is a new entry with copied fields. The legacy entry stays in place and
                // later changes to either one don't affect the other.
                _numbers[counterKey] = new SequentialNumberEntry
                {
                    CurrentValue = legacy.CurrentValue,
                    LastUsedDate = legacy.LastUsedDate,
                    DeleteAfterDays = legacy.DeleteAfterDays
                };

                _isDirty = true;
                SaveNumbers();
                return true;
            }
        }

        /// <summary>
        /// Same rules as GetNextValue, keyed by a ready-made string. Monitor locks are reentrant,
        /// so public callers may already hold _lockObject.
        /// </summary>
        private long GetNextValueForKey(string key, long startValue, int increment, int? deleteAfterDays)
        {
            lock (_lockObject)
            {
                EnsureCurrentFile();
                
                if (!_numbers.TryGetValue(key, out var entry))
                {
                    // Erste Nutzung - verwende Startwert
                    entry = new SequentialNumberEntry
                    {
                        CurrentValue = startValue,
                        LastUsedDate = DateTime.UtcNow,
                        DeleteAfterDays = deleteAfterDays
                    };
                    _numbers[key] = entry;
                    _isDirty = true;
                    SaveNumbers();
                    return startValue;
                }
                
                entry.CurrentValue += increment;
                entry.LastUsedDate = DateTime.UtcNow;
                
                if (deleteAfterDays.HasValue)
                {
                    entry.DeleteAfterDays = deleteAfterDays;
                }
                
                _isDirty = true;
                SaveNumbers();
                return entry.CurrentValue;
            }
        }

        private static string GetCounterKey(int counterId)
        {
            return $"counter:{counterId}";
        }

        /// <summary>
        /// Setzt den Zähler einer Backup-Regel auf einen bestimmten Wert
        /// Nützlich für Import von Backups auf anderen Rechnern
        /// </summary>
        public void SetValue(int profileId, int ruleId, long value, int? deleteAfterDays = null)
        {
            lock (_lockObject)
            {
                EnsureCurrentFile();
                var key = GetKey(profileId, ruleId);
                
                if (!_numbers.TryGetValue(key, out var entry))
                {
                    entry = new SequentialNumberEntry();
                    _numbers[key] = entry;
                }
                
                entry.CurrentValue = value;
                entry.LastUsedDate = DateTime.UtcNow;
                
                if (deleteAfterDays.HasValue)
                {
                    entry.DeleteAfterDays = deleteAfterDays;
                }
                
                _isDirty = true;
                SaveNumbers();
            }
        }
        
        /// <summary>
        /// Setzt den Zähler einer Regel zurück
        /// </summary>
        public void Reset(int profileId, int ruleId)
        {
            lock (_lockObject)
            {
                EnsureCurrentFile();
                var key = GetKey(profileId, ruleId);
                if (_numbers.Remove(key))
                {
                    _isDirty = true;
                    SaveNumbers();
                }
            }
        }
        
        /// <summary>
        /// Setzt alle Zähler eines Profils zurück
        /// </summary>
        public void ResetAllForProfile(int profileId)
        {
            lock (_lockObject)
            {
                EnsureCurrentFile();
                var keysToRemove = new List<string>();
                // The trailing colon keeps profile 1 from matching keys of profile 12.
                var prefix = $"{profileId}:";
                
                foreach (var key in _numbers.Keys)
                {
                    if (key.StartsWith(prefix))
                    {
                        keysToRemove.Add(key);
                    }
                }
                
                // Keys are removed after the enumeration because changing a Dictionary while
                // enumerating it throws.
                foreach (var key in keysToRemove)
                {
                    _numbers.Remove(key);
                }
                
                if (keysToRemove.Count > 0)
                {
                    _isDirty = true;
                    SaveNumbers();
                }
            }
        }
        
        /// <summary>
        /// Bereinigt alte Einträge basierend auf DeleteAfterDays
        /// </summary>
        public void PerformCleanup()
        {
            lock (_lockObject)
            {
                EnsureCurrentFile();
                var keysToRemove = new List<string>();
                var now = DateTime.UtcNow;
                
                foreach (var kvp in _numbers)
                {
                    var entry = kvp.Value;
                    // A null or non-positive DeleteAfterDays means the entry never expires. With
                    // LastUsedDate day 1 10:00 UTC and 30 days, it is removed on the first cleanup
                    // after day 31 10:00 UTC.
                    if (entry.DeleteAfterDays.HasValue && entry.DeleteAfterDays.Value > 0)
                    {
                        var expirationDate = entry.LastUsedDate.AddDays(entry.DeleteAfterDays.Value);
                        if (now > expirationDate)
                        {
                            keysToRemove.Add(kvp.Key);
                        }
                    }
                }
                
                foreach (var key in keysToRemove)
                {
                    _numbers.Remove(key);
                }
                
                if (keysToRemove.Count > 0)
                {
                    _isDirty = true;
                    SaveNumbers();
                }
            }
        }
        
        private void LoadNumbers()
        {
            try
            {
                var filePath = GetNumbersFilePath();
                // A missing file leaves the in-memory dictionary and the timestamp unchanged.
                if (File.Exists(filePath))
                {
                    var json = File.ReadAllText(filePath);
                    // A file containing the JSON literal null deserializes to null, so it becomes
                    // an empty dictionary.
                    _numbers = JsonConvert.DeserializeObject<Dictionary<string, SequentialNumberEntry>>(json) ?? new Dictionary<string, SequentialNumberEntry>();
                    // If reading fails, the timestamp is not advanced, so the next
                    // EnsureCurrentFile tries to load again.
                    _lastKnownFileTimestamp = File.GetLastWriteTimeUtc(filePath);
                }
            }
            catch
            {
                // Bei Fehler bisherigen Stand behalten (initial leeres Dictionary)
                _numbers = _numbers ?? new Dictionary<string, SequentialNumberEntry>();
            }
        }

        /// <summary>
        /// Prüft, ob die Datei auf der Festplatte von einem anderen Prozess (z.B. einer anderen Profilinstanz) geändert wurde.
        /// Falls ja, wird der aktuelle Zustand neu geladen und als Basis für Inkrement/Prüfmethoden genutzt.
        /// </summary>
        private void EnsureCurrentFile()
        {
            try
            {
                var filePath = GetNumbersFilePath();
                if (File.Exists(filePath))
                {
                    var currentTimestamp = File.GetLastWriteTimeUtc(filePath);
                    // Only a strictly newer write time triggers a reload. A reload replaces the
                    // whole dictionary, including entries that were changed in memory but not yet
                    // written.
                    if (currentTimestamp > _lastKnownFileTimestamp)
                    {
                        LoadNumbers();
                    }
                }
            }
            catch
            {
                // Tolerant
            }
        }
        
        private void SaveNumbers()
        {
            if (!_isDirty) return;
            
            try
            {
                var filePath = GetNumbersFilePath();
                var directory = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                
                var json = JsonConvert.SerializeObject(_numbers, Formatting.Indented);
                // The file is overwritten in place, with no temp file or backup copy.
                File.WriteAllText(filePath, json);
                // This records the write time of our own write, so EnsureCurrentFile does not
                // reload what this instance just wrote.
                _lastKnownFileTimestamp = File.GetLastWriteTimeUtc(filePath);
                _isDirty = false;
            }
            catch
            {
                // Tolerant beim Speichern
            }
        }
        
        private string GetNumbersFilePath()
        {
            var appDataDir = AppData.GetAppDataDirectory();
            return Path.Combine(appDataDir, "sequential_numbers.json");
        }
        
        private static string GetKey(int profileId, int ruleId)
        {
            return $"{profileId}:{ruleId}";
        }
    }
}
