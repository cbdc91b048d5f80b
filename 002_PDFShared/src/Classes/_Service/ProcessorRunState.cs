using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Erkennung ungeregelter Beendigung der Verarbeitung. Der Office-Processor legt beim Start
    /// eine Run-State-Datei an, die er beim geregelten Beenden löscht. Findet eine spätere
    /// Ausführung die Datei vor UND ist die dort gespeicherte Prozess-ID nicht mehr am Leben,
    /// wurde der vorherige Lauf nicht geregelt beendet.
    /// </summary>
    public static class ProcessorRunState
    {
        /// <summary>Optionales Verzeichnis (Test-Override); null = <see cref="AppData"/>-Standard.</summary>
        public static string? DirectoryOverride;

        /// <summary>Optional: Aufrufer-Hook (Tests); null = Prüfung per <see cref="Process.GetProcessById"/>.
        /// true = Prozess auf diesem Host existiert.</summary>
        public static Func<int, bool>? IsProcessRunningOverride;

        private static string? GetRunStateFilePath()
        {
            return Path.Combine(DirectoryOverride ?? AppData.GetAppDataDirectory(),
                Resources.Strings.processing_active);
        }

        /// <summary>Beim Prozessstart aufrufen: prüft ggf. auf eine nicht geregelt beendete Vorgängerausführung
        /// und schreibt anschließend die aktuelle Run-State-Datei.</summary>
        public static void RegisterStart()
        {
            try
            {
                // WICHTIG: erst Vorgängerzustand prüfen (liest die alte Datei), DANN erst überschreiben —
                // sonst würde die Vorgänger-Datei beim Schreiben der Start-ID zerstört.
                if (TryDetectUncleanPreviousRun(out string warnung))
                    HealthLogger.Warn(warnung);

                RunStateInfo info = new RunStateInfo
                {
                    StartedAt = DateTime.Now,
                    ProcessId = Process.GetCurrentProcess().Id
                };
                // The file holds the start time and this process id; any earlier file is
                // overwritten.
                File.WriteAllText(GetRunStateFilePath()!, JsonConvert.SerializeObject(info));
            }
            catch { /* Run-State hat keine Auswirkung, falls das Schreiben scheitert */ }
        }

        /// <summary>Bei geregeltem Prozessende aufrufen: löscht die Run-State-Datei.</summary>
        public static void RegisterCleanExit()
        {
            try
            {
                string? path = GetRunStateFilePath();
                // A missing file is not an error; repeated clean exits are harmless.
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch { /* kein Beendigungsgrund */ }
        }

        /// <summary>Prüft, ob eine vorhandene Run-State-Datei auf eine nicht mehr laufende Prozess-ID hinweist.
        /// Bewusst nicht-destruktiv: die alte Datei wird NICHT gelöscht — erst <see cref="RegisterStart"/> überschreibt sie nach dem Aufruf.</summary>
        public static bool TryDetectUncleanPreviousRun(out string warning)
        {
            warning = string.Empty;
            try
            {
                string? path = GetRunStateFilePath();
                if (!File.Exists(path))
                    return false;

                RunStateInfo? info = JsonConvert.DeserializeObject<RunStateInfo>(File.ReadAllText(path));
                // An empty or unparsable file, or a non-positive process id, gives no usable
                // evidence and counts as clean.
                if (info == null || info.ProcessId <= 0)
                    return false;

                // A live process means the file belongs to a run still in progress, so no unclean
                // end is reported.
                if (IsProcessRunning(info.ProcessId))
                    return false; // Prozess lebt noch

                warning = $"Vorgängerausführung wurde nicht geregelt beendet (gestartet {info.StartedAt:dd.MM.yyyy HH:mm:ss}) - Ausführung fortgesetzt. " +
                          $"Mögliche Ursache: Watchdog/Konsolenabbruch, Stromausfall, Office-Crash; die Teil-Erreichbarkeit entscheidet das Transfer-Monitoring (Properties/README.md).";
                return true;
            }
            catch
            {
                // Any failure while reading or parsing yields false, so detection never stops
                // startup.
                return false; // Prüfung selbst scheitert → konservativ kein Ergebnis
            }
        }

        private static bool IsProcessRunning(int processId)
        {
            if (IsProcessRunningOverride != null)
                return IsProcessRunningOverride(processId);

            try
            {
                // The id from the file may belong to an unrelated process after reuse, hence the
                // name comparison below.
                using (Process? process = Process.GetProcessById(processId))
                {
                    // Eine von einem fremden Prozess wiederverwendete ID zählt nur als laufend, wenn der Prozessname passt.
                    return process.ProcessName.IndexOf(Resources.Strings.ProcessorProcessName, StringComparison.OrdinalIgnoreCase) >= 0;
                }
            }
            catch (ArgumentException)
            {
                // GetProcessById throws ArgumentException when no process with that id exists, so
                // the earlier run is gone.
                return false;
            }
            catch
            {
                // Other errors, such as denied access, count as running so that an unclean end is
                // not reported on uncertain evidence.
                return true;
            }
        }

        /// <summary>Inhalt der Run-State-Datei (Start-Zeitstempel, Prozess-ID).</summary>
        public class RunStateInfo
        {
            public DateTime StartedAt { get; set; }
            public int ProcessId { get; set; }
        }
    }
}
