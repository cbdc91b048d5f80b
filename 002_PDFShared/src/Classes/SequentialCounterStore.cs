using Newtonsoft.Json;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes
{
    /// <summary>
    /// Stellt die zentrale Persistenzschicht fuer Nummernstaffelzaehler bereit.
    /// </summary>
    public class SequentialCounterStore
    {
        /// <summary>
        /// Repräsentiert die In-Memory-Datenhaltung innerhalb des zentralen Persistenzspeichers.
        /// </summary>
        List<SequentialCounter> _counters = new List<SequentialCounter>();
        /// <summary>
        /// Sperrobjekt für den synchronisierten Zugriff auf den Bestand.
        /// </summary>
        readonly object _syncRoot = new object();
        /// <summary>
        /// Verwaltet den Zeitstempel der zuletzt eingelesenen bzw. geschriebenen Datei.
        /// </summary>
        DateTime _lastWriteTimeUtc = DateTime.MinValue;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SequentialCounterStore"/> und laedt den Bestand.
        /// </summary>
        private SequentialCounterStore()
        {
            // Load runs once while the static Instance is being created. If it throws, it falls
            // back to an empty list, so type initialization never fails because of a bad file.
            Load();
        }

        /// <summary>
        /// Liefert den prozessweiten Zugriffspunkt auf den Persistenzspeicher.
        /// </summary>
        public static readonly SequentialCounterStore Instance = new SequentialCounterStore();

        /// <summary>
        /// Liefert eine Kopie aller bekannten Nummernstaffelzaehler.
        /// </summary>
        public List<SequentialCounter> GetAll()
        {
            // The reload and the read share one lock, so callers never see a list that is half
            // replaced. The clones keep callers from changing the stored entries.
            lock (_syncRoot)
            {
                ReloadIfChanged();
                return _counters
                    .Select(counter => Clone(counter))
                    .OrderBy(counter => counter.Name)
                    .ToList();
            }
        }

        /// <summary>
        /// Sucht einen Nummernstaffelzaehler anhand seiner Id.
        /// </summary>
        public SequentialCounter GetById(int id)
        {
            // Returns null when no entry has this id; otherwise it returns a copy, so changes to
            // it are not stored until Replace is called.
            lock (_syncRoot)
            {
                ReloadIfChanged();
                SequentialCounter counter = _counters.FirstOrDefault(item => item.Id == id);
                return counter == null ? null : Clone(counter);
            }
        }

        /// <summary>
        /// Ermittelt eine neue fortlaufende Id.
        /// </summary>
        public int GetNewId()
        {
            // Returns 0 for an empty store, otherwise the highest id plus one; ids 0, 3 and 7 give
            // 8. The id is not reserved, so two callers can get the same value before either one
            // saves.
            lock (_syncRoot)
            {
                ReloadIfChanged();
                return _counters.Count == 0 ? 0 : _counters.Max(counter => counter.Id) + 1;
            }
        }

        /// <summary>
        /// Ersetzt den gesamten Bestand an Nummernstaffelzaehlern.
        /// </summary>
        public void Replace(IEnumerable<SequentialCounter> counters)
        {
            lock (_syncRoot)
            {
                // A null argument clears the store. Each entry is copied, so later changes to the
                // caller's objects do not reach the stored list.
                List<SequentialCounter> previous = _counters;
                _counters = (counters ?? Enumerable.Empty<SequentialCounter>())
                    .Select(counter => Clone(counter))
                    .ToList();
                // The stored list is replaced in memory before the save. If writing fails, the
                // previous list is restored and the error is passed to the caller.
                try
                {
                    Save();
                }
                catch
                {
                    _counters = previous;
                    throw;
                }
            }
        }

        /// <summary>
        /// Laedt den Bestand aus der internen JSON-Datei.
        /// </summary>
        private void Load()
        {
            try
            {
                string filePath = GetFilePath();
                if (File.Exists(filePath))
                {
                    string json = File.ReadAllText(filePath);
                    // A JSON literal null deserializes to null, and the fallback keeps _counters
                    // from ever being null.
                    _counters = JsonConvert.DeserializeObject<List<SequentialCounter>>(json) ?? new List<SequentialCounter>();
                    // The timestamp is updated only after a successful read, so a failed read is
                    // tried again on the next access.
                    _lastWriteTimeUtc = File.GetLastWriteTimeUtc(filePath);
                }
            }
            catch
            {
                // _lastWriteTimeUtc is left unchanged here, so the same faulty file is read again
                // on every access until its timestamp changes.
                _counters = _counters ?? new List<SequentialCounter>();
            }
        }

        /// <summary>
        /// Liest den Bestand nur dann neu ein, wenn die Datei seit dem letzten Zugriff geaendert wurde.
        /// </summary>
        private void ReloadIfChanged()
        {
            try
            {
                string filePath = GetFilePath();
                // Only a strictly newer timestamp triggers a reload; a file that is deleted or
                // made older is ignored and the data in memory stays.
                if (File.Exists(filePath) && File.GetLastWriteTimeUtc(filePath) > _lastWriteTimeUtc)
                {
                    // This runs inside the caller's lock, so a reload can never overlap a read or
                    // a Replace.
                    Load();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Schreibt den aktuellen Bestand in die JSON-Datei.
        /// </summary>
        private void Save()
        {
            string filePath = GetFilePath();
            string directory = Path.GetDirectoryName(filePath);
            // GetDirectoryName can return null or empty for a root or a bare file name; the
            // check keeps CreateDirectory from being called with that value.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            string json = JsonConvert.SerializeObject(_counters, Formatting.Indented);
            File.WriteAllText(filePath, json);
            // Recording the timestamp of this process's own write stops ReloadIfChanged from
            // reading the file straight back in.
            _lastWriteTimeUtc = File.GetLastWriteTimeUtc(filePath);
        }

        /// <summary>
        /// Liefert den vollständigen Pfad zur JSON-Datei.
        /// </summary>
        private static string GetFilePath()
        {
            return Path.Combine(AppData.GetAppDataDirectory(), StringTable.Get(-839638749));
        }

        /// <summary>
        /// Erstellt eine Kopie eines Datenhaltungseintrags ohne direkte Referenzierung auf den Persistenzspeicher.
        /// </summary>
        private static SequentialCounter Clone(SequentialCounter counter)
        {
            // Only the listed properties are copied; any other property of SequentialCounter is
            // lost when an entry passes through the store.
            return new SequentialCounter()
            {
                Id = counter.Id,
                Name = counter.Name,
                StartValue = counter.StartValue,
                Increment = counter.Increment,
                Format = counter.Format,
                DeleteAfterDays = counter.DeleteAfterDays
            };
        }
    }
}
