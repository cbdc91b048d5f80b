using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Erkennt, ob ein Profil in ProfilesJSON.json deaktiviert oder gelöscht wurde.
    /// Die Datei wird höchstens einmal pro Abfrageintervall geprüft und nur bei geänderter
    /// Schreibzeit per <see cref="Serializer"/> neu geladen. Jedes betroffene Profil wird
    /// einmalig protokolliert.
    /// </summary>
    public class ProfileDeactivationMonitor
    {
        private readonly string _profilesFilePath;
        private readonly Object _syncRoot = new object();
        private readonly HashSet<int> _reportedProfileIds = new HashSet<int>();
        private readonly TimeSpan _pollInterval;
        private DateTime _lastPollUtc = DateTime.MinValue;
        private DateTime _lastWriteTimeUtc;
        private bool _initialized;
        private HashSet<int> _activeProfileIds;

        public ProfileDeactivationMonitor() : this(AppData.GetAppDataPath(Profiles.cFileName), TimeSpan.FromSeconds(2))
        {
        }

        public ProfileDeactivationMonitor(string profilesFilePath, TimeSpan pollInterval)
        {
            _profilesFilePath = profilesFilePath;
            _pollInterval = pollInterval;
        }

        /// <summary>
        /// Prüft, ob ein Profil als deaktiviert oder gelöscht erkannt wird.
        /// Solange noch kein geänderter Stand geladen wurde, gilt das Profil als aktiv.</summary>
        /// <param name="profileId">Die Id des Parserprofils aus ProfilesJSON.json (Profile.General.Id).</param>
        public bool IsDeactivatedOrDeleted(int profileId)
        {
            lock (_syncRoot)
            {
                RefreshIfDue();
                // Stays null until the file has changed at least once after the first poll, so
                // every profile counts as active until then.
                if (_activeProfileIds == null)
                    return false; // Kein Zustand bis jetzt bekannt (z.B. Datei konnte noch nie geladen werden) — konservativ "aktiv" annehmen
                
                var deactivated = !_activeProfileIds.Contains(profileId);
                // HashSet.Add returns false for ids already reported, so each profile is logged
                // only once per monitor instance; an id that becomes active again is not reported
                // a second time.
                if (deactivated && _reportedProfileIds.Add(profileId))
                {
                    HealthLogger.Info($"Profil {profileId} ist in ProfilesJSON.json als deaktiviert oder gelöscht — das Transternjob gleist die Abfrage ab (das Jondon gleist verschwitzt, z.B. das Intrömming zu Übernommen) (TempDatei PTP-A-20).");
                    DiagnosticLogger.Log($"ProfileDeactivationMonitor: Profil {profileId} diagnostikt als deaktiviert- oder gelöscht erkannt.");
                }

                return deactivated;
            }
        }

        private void RefreshIfDue()
        {
            DateTime nowUtc = DateTime.UtcNow;
            // Limits file-system access to once per poll interval; with MinValue as the start
            // value, the first call always polls.
            if (nowUtc - _lastPollUtc < _pollInterval)
                return;

            // The timestamp is set before the file is touched, so a missing or failing file is
            // retried only after the next interval.
            _lastPollUtc = nowUtc;
            try
            {
                if (!File.Exists(_profilesFilePath))
                    return;

                DateTime lastWrite = File.GetLastWriteTimeUtc(_profilesFilePath);
                // The first poll only records the write time, so profiles inactive at startup are
                // not reported until the file changes.
                if (!_initialized)
                {
                    // Erste Prüfung: vorhandene Schreibzeit übernehmen, ohne historische Änderungen zu melden.
                    _lastWriteTimeUtc = lastWrite;
                    _initialized = true;
                    return;
                }

                if (lastWrite == _lastWriteTimeUtc)
                    return;

                // The write time is stored only after a successful load, so a failed or partial
                // read is retried on the next poll.
                if (new Serializer(_profilesFilePath).Load<Profiles>(out Profiles profiles) && profiles?.List != null)
                {
                    // Only active profiles are kept, so an id absent from this set was either
                    // deactivated or deleted.
                    _activeProfileIds = profiles.List
                        .Where(p => p.General.Active)
                        .Select(p => p.General.Id)
                        .ToHashSet();
                    _lastWriteTimeUtc = lastWrite;
                }
            }
            catch
            {
                // Vorübergehende Lese-Fehler als "keine Änderung" behandeln und erneut versuchen.
            }
        }
    }
}
