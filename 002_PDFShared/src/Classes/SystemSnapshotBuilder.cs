/*
 * Gathers a diagnostic picture of the machine and the application into a SystemSnapshotData
 * object, then renders it as a German plain-text report. Collect runs a fixed series of probes:
 * Outlook and accounts, working directory, application and OS, the processor process, license,
 * logging mode, OCR data, profiles with their monitored folders, drive mappings, error logs, key
 * files and drive space. Each probe sits in its own try/catch, so a failing probe leaves its
 * fields at their defaults and the rest still run. Build works mainly from the filled object and
 * prints null, -1 and empty lists as "unbekannt", "-" or "(keine)". It also adds warning lines
 * derived from combinations of fields. The lists in SystemSnapshotData start out initialized, so
 * Build can walk them without null checks, and the drive section of Collect relies on
 * MonitoredFolders having been filled earlier in the same run.
 */
using Microsoft.Win32;
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;

namespace PDFShared.Classes
{
    /// <summary>
    /// Baut (und formatiert) die kompakte System-Diagnosemeldung: Processor, Lizenz,
    /// Versand/Outlook, Profile mit Überwachungs-Ordnern, Laufwerkszuordnungen,
    /// OCR-Daten, Schlüsseldateien, Laufwerke und jüngste Fehler.
    /// </summary>
    public static class SystemSnapshotBuilder
    {
        /// <summary>Dateiname der Textdatei mit dem Snapshot.</summary>
        public const string SnapshotFileName = "SystemSnapshot.txt";

        /// <summary>Erhebt den Snapshot. Jede Abfrage scheitert einzeln, nie der ganze Lauf.</summary>
        public static SystemSnapshotData Collect()
        {
            // Every field starts at its declared default, so any probe that throws leaves null,
            // false, -1 or an empty list behind, and Build renders those as unknown or absent.
            SystemSnapshotData d = new SystemSnapshotData();
            // Local time, printed as-is in the report header as the creation timestamp.
            d.CreatedAt = DateTime.Now;
            // These two collectors catch their own exceptions per query, so calling them first
            // cannot abort Collect. Session id and elevation gathered here are reused in two
            // report sections.
            CollectAccountsAndOutlook(d);
            CollectWorkingDir(d);
            try
            {
                // Both assignments share one try, so if reading the application name throws,
                // AppVersion is not read either.
                d.AppName    = AppData.AppNamePlusVersion;
                d.AppVersion = Assembly.GetExecutingAssembly().GetName().Version?.ToString(3);
            }
            catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }

            // Betriebssystem + Prozessorarchitektur
            try
            {
                // Read from the running process, so Is64BitProcess describes this process and not
                // necessarily the operating system.
                d.OSDescription        = RuntimeInformation.OSDescription;
                d.FrameworkDescription = RuntimeInformation.FrameworkDescription;
                d.Is64BitProcess       = Environment.Is64BitProcess;
            }
            catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }

            // Processor-Prozess
            try
            {
                // Processes are matched by name only, with no path check, so any process with this
                // name counts as running.
                Process[] processes = Process.GetProcessesByName("PDFEmailProcessor");
                try
                {
                    // ProcessorRunning is set before any per-process read, so it stays true even
                    // when StartTime or MainModule cannot be read for the process found.
                    d.ProcessorRunning = processes.Length != 0;
                    // With several matching processes, each iteration overwrites uptime and
                    // version, so the values from the last process whose reads succeed remain.
                    foreach (Process process in processes)
                    {
                        try
                        {
                            // The uptime is measured against local now. If StartTime throws, the
                            // version read after it in the same try is skipped too.
                            d.ProcessorUptime  = DateTime.Now - process.StartTime;
                            // Reading MainModule of another process can throw, for example across
                            // bitness or rights; the inner catch then keeps the values from any
                            // earlier process.
                            d.ProcessorVersion = process.MainModule?.FileVersionInfo?.FileVersion;
                        }
                        catch { /* scheitert einzeln */ }
                    }
                }
                finally
                {
                    // The finally disposes every Process returned, even when the loop above
                    // throws.
                    foreach (Process process in processes)
                        process.Dispose();
                }
            }
            catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }

            // Lizenz
            try
            {
                // A fresh manager reads the license files from the application data directory, so
                // the snapshot reflects what is on disk at collection time.
                PDFLManager lm = new PDFLManager();
                lm.ReadLicenseFiles(AppData.GetAppDataDirectory(), false);
                d.LicenseValid   = lm.Valid;
                // When FullLInfo is null, LicenseType stays null and LicenseQuantity falls back to
                // 0.
                d.LicenseType    = lm.FullLInfo?.LType.ToString();
                d.LicenseQuantity = lm.FullLInfo?.Quantity ?? 0;
                d.LicenseMaxDate = lm.MaxDate;
            }
            catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }

            // Protokolltiefe
            try
            {
                // If the options cannot be read, the field keeps its enum default, and Build then
                // prints mode "normal" unless that default is Verbose.
                d.DiagnosticLoggingMode = Options.Instance.Other.DiagnosticLoggingMode;
            }
            catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }

            // OCR-Datenordner
            try
            {
                // OcrDataFolderExists gates the three inner probes. When the folder is missing,
                // completeness, size and packs keep their defaults of null, -1 and an empty list.
                string ocrDataPath = OCRLanguageHelper.GetOcrDataPath();
                d.OcrDataFolderExists = Directory.Exists(ocrDataPath);
                if (d.OcrDataFolderExists)
                {
                    try
                    {
                        // Each inner probe has its own catch, so a failing completeness check does
                        // not hide the size or the language packs.
                        d.OcrDataComplete = OCRLanguageHelper.GetOcrDataIsComplete(ocrDataPath);
                    }
                    catch { /* scheitert einzeln */ }
                    try
                    {
                        // Sums the lengths of all files in all subfolders. If enumeration fails
                        // partway, the sum is discarded and the size stays at -1 (unknown).
                        d.OcrDataSizeBytes = new DirectoryInfo(ocrDataPath)
                            .EnumerateFiles("*", SearchOption.AllDirectories)
                            .Sum(f => f.Length);
                    }
                    catch { /* scheitert einzeln */ }
                    try
                    {
                        // These four folder names are excluded from the listing, and the match
                        // ignores case.
                        HashSet<string> ocrRequested = new HashSet<string>(
                            new[] { "deu", "eng", "fra", "ita" }, StringComparer.OrdinalIgnoreCase);
                        // Lists only immediate subfolder names outside the excluded set, sorted
                        // case-insensitively. For example, folders "ENG", "spa" and "ara" yield
                        // ["ara", "spa"].
                        d.OcrLanguagePacks = new DirectoryInfo(ocrDataPath)
                            .EnumerateDirectories()
                            .Select(dir => dir.Name)
                            .Where(n => !ocrRequested.Contains(n))
                            .OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                            .ToList();
                    }
                    catch { /* scheitert einzeln */ }
                }
            }
            catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }

            // Profile + Überwachungs-Ordner mit Erreichbarkeitstest
            try
            {
                // Profiles are loaded from storage here. CollectDriveMappings loads them again
                // separately, so the two sections can see different states if the store changes in
                // between.
                Profiles profiles = Profiles.Load();
                d.ActiveProfileCount   = profiles.List.Count(p => p.General.Active);
                d.InactiveProfileCount = profiles.List.Count(p => !p.General.Active);

                // Keys are folder paths compared case-insensitively, so "C:\In" and "c:\in" from
                // different profiles merge into one entry.
                Dictionary<string, SortedSet<string>> folders = new Dictionary<string, SortedSet<string>>(StringComparer.OrdinalIgnoreCase);
                // Only active profiles contribute folders; inactive ones are only counted.
                foreach (Profile p in profiles.List.Where(p => p.General.Active))
                {
                    // A profile with null MonitoredFolders or Paths contributes nothing instead of
                    // throwing.
                    foreach (string path in p.MonitoredFolders?.Paths ?? new List<string>())
                    {
                        // Blank paths are skipped, so they never appear as a folder or a drive
                        // root.
                        if (string.IsNullOrWhiteSpace(path)) continue;
                        // The first time a path is seen, its name set is created. The set is
                        // sorted and case-insensitive, so a profile named twice collapses to one
                        // entry.
                        if (!folders.TryGetValue(path, out SortedSet<string> names))
                            folders[path] = names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
                        // Example: profiles "B" and "A" both watching "\\srv\in" give one entry
                        // whose names join to "A, B".
                        names.Add(p.General.Name);
                    }
                }
                // Folders are emitted in case-insensitive path order, so the report order does not
                // depend on profile order.
                foreach (KeyValuePair<string, SortedSet<string>> kv in folders.OrderBy(f => f.Key, StringComparer.OrdinalIgnoreCase))
                {
                    string resolved;
                    // A resolver failure falls back to the configured path, and reachability is
                    // then tested on that path unchanged.
                    try   { resolved = DriveMappingResolver.Instance.Resolve(kv.Key); }
                    catch { resolved = kv.Key; }
                    bool reachable;
                    // Any exception while testing counts as unreachable, shown as "!!" in the
                    // report.
                    try   { reachable = Directory.Exists(resolved); }
                    catch { reachable = false; }
                    // When resolving changes the path, both forms are shown. For example, "X:\in"
                    // resolved to "\\srv\in" displays "X:\in -> \\srv\in". When the two are equal
                    // ignoring case, only the configured path is shown.
                    string display = string.Equals(resolved, kv.Key, StringComparison.OrdinalIgnoreCase)
                        ? kv.Key
                        : kv.Key + " -> " + resolved;
                    // The display string, not the resolved path, is stored in Path, and the drive
                    // section later derives roots from it.
                    d.MonitoredFolders.Add(new MonitoredFolderStatus
                    {
                        Path        = display,
                        Reachable   = reachable,
                        ProfileNames = string.Join(", ", kv.Value)
                    });
                }
            }
            catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }

            //-----------------------------------
            // Drive-Mapping-Zustände, laufendes Konto und Processor-Dienst
            CollectDriveMappings(d);

            //-----------------------------------
            // Fehlerspeicher (Processor + Hauptanwendung), ergänzt um Einträge aus der Datei
            try
            {
                // Collects entries from both applications; grouping later merges identical
                // messages across them.
                List<ErrorLogItem> entries = new List<ErrorLogItem>();
                // Processor is handled before Main. This order only matters for which timestamp
                // ends up as ErrorLogClearedAt when both qualify, and the later value always wins
                // there.
                foreach (ErrorLog.ApplicationNames app in new[] {
                    ErrorLog.ApplicationNames.Processor, ErrorLog.ApplicationNames.Main })
                {
                    // A null log or null item list becomes an empty list, and null items are
                    // dropped so the lambdas below can dereference freely.
                    List<ErrorLogItem> variant = (ErrorLog.Load(app)?.Items ?? new List<ErrorLogItem>())
                        .Where(i => i != null)
                        .ToList();
                    entries.AddRange(variant);
                    // File entries are kept only if no loaded entry has both the same
                    // OccurrenceTime and the same ExceptionMessage. An entry matching on only one
                    // of the two is still added, so near-duplicates can be counted twice.
                    List<ErrorLogItem> backups = LoadErrorLog(app)
                        .Where(i => variant.All(v =>
                        i.OccurrenceTime != v.OccurrenceTime || i.ExceptionMessage != v.ExceptionMessage))
                        .ToList();
                    // Setting ErrorsFromBackupCopies only when extra entries were found lets the
                    // report mark that some lines come from the file rather than the loaded store.
                    if (backups.Count > 0)
                    {
                        entries.AddRange(backups);
                        // This flag is only ever set to true, so one application with extra
                        // entries marks the whole section.
                        d.ErrorsFromBackupCopies = true;
                        // Aktueller Bestand leer: Zeitpunkt der letzten Änderung als Leerungszeitpunkt merken.
                        if (variant.Count == 0)
                        {
                            // Reached only when the loaded store is empty but the file still holds
                            // entries. The file's last write time then stands in for when the
                            // store was emptied.
                            try
                            {
                                // The file name has the same form as the one LoadErrorLog reads,
                                // so the timestamp belongs to the file the extra entries came
                                // from.
                                DateTime ts = File.GetLastWriteTime(AppData.GetAppDataPath($"{app}_ErrorLog.dat"));
                                // Across both applications the later timestamp is kept. For
                                // example, Processor at 09:00 and Main at 10:30 gives 10:30.
                                if (!d.ErrorLogClearedAt.HasValue || ts > d.ErrorLogClearedAt.Value)
                                    d.ErrorLogClearedAt = ts;
                            }
                            catch { }
                        }
                    }
                }
                //-----------------------------------
                DateTime threshold = DateTime.Now.AddDays(-7);
                // Window of seven days back from now, compared against the last occurrence. For
                // example, with now at day 10 12:00, an entry last seen on day 3 11:59 is dropped.
                List<ErrorLogItem> recent = entries.Where(e => e != null && LastOccurrenceOf(e) >= threshold).ToList();
                if (recent.Count > 0)
                    d.NewestErrorTime = recent.Max(e => LastOccurrenceOf(e));
                // Groups by the first trimmed line of the message. Each entry counts at least 1,
                // so counts 0 and 3 in one group sum to 4. Groups are sorted by count, then
                // newest, and capped at 20.
                d.RecentErrors = recent
                    .GroupBy(e => Compact(e.ExceptionMessage))
                    .Select(g => new ErrorSummaryLine
                    {
                        Message = g.Key, Count = g.Sum(e => Math.Max(1, e.OccurrenceCount)),
                        LastTime = g.Max(e => LastOccurrenceOf(e))
                    })
                    .OrderByDescending(x => x.Count).ThenByDescending(x => x.LastTime)
                    .Take(20)
                    .ToList();
            }
            catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }

            //-----------------------------------
            // Schlüsseldateien + jüngste Protokolldatei
            try
            {
                // Each of these five names always yields a FileActivity. A missing file or an
                // error while reading it leaves Exists false, and Build prints "nicht vorhanden".
                foreach (string name in new[] {
                    "Options.dat", "Profiles.dat", "DriveMappings.dat", "Processor_ErrorLog.dat", "Main_ErrorLog.dat" })
                {
                    // Created before the try, so even a failing lookup adds a line with the name.
                    FileActivity activity = new FileActivity { Name = name };
                    try
                    {
                        FileInfo fi = new FileInfo(AppData.GetAppDataPath(name));
                        // Time and size are filled only for existing files, which keeps Build from
                        // printing defaults as real values.
                        if (fi.Exists)
                        {
                            activity.Exists        = true;
                            activity.LastWriteTime = fi.LastWriteTime;
                            activity.SizeBytes     = fi.Length;
                        }
                    }
                    catch { /* scheitert einzeln */ }
                    d.KeyFileActivity.Add(activity);
                }
                try
                {
                    // The Logs line is added only when the folder exists. An existing folder with
                    // no *.log files gives the name "Logs\(keine)" with Exists false.
                    string logDir = Path.Combine(AppData.GetAppDataDirectory(), "Logs");
                    if (Directory.Exists(logDir))
                    {
                        // Only the top folder is searched, and the newest file is chosen by last
                        // write time.
                        FileInfo newest = new DirectoryInfo(logDir)
                            .GetFiles("*.log")
                            .OrderByDescending(f => f.LastWriteTime)
                            .FirstOrDefault();
                        // The name is prefixed with "Logs\" so it aligns with the other key file
                        // names in the padded column.
                        FileActivity logActivity = new FileActivity
                        {
                            Name = @"Logs\" + (newest != null ? newest.Name : "(keine)")
                        };
                        if (newest != null)
                        {
                            logActivity.Exists        = true;
                            logActivity.LastWriteTime = newest.LastWriteTime;
                            logActivity.SizeBytes     = newest.Length;
                        }
                        // Has its own catch, so a failure here does not discard the five key file
                        // entries added above.
                        d.KeyFileActivity.Add(logActivity);
                    }
                }
                catch { /* scheitert einzeln */ }
            }
            catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }

            //-----------------------------------
            // Laufwerke
            try
            {
                // Case-insensitive, so "C:\" and "c:\" collapse into one drive line.
                HashSet<string> roots = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                try
                {
                    // The application data drive is always considered, even when there are no
                    // monitored folders.
                    roots.Add(Path.GetPathRoot(AppData.GetAppDataDirectory()));
                }
                catch { /* scheitert einzeln */ }
                // Depends on MonitoredFolders having been filled earlier in Collect; if that
                // section failed, only the application data drive remains.
                foreach (MonitoredFolderStatus folder in d.MonitoredFolders)
                {
                    try
                    {
                        // The root is taken from the display string, whose leading part is the
                        // configured path, so a mapped letter yields its own root.
                        string folderRoot = Path.GetPathRoot(folder.Path);
                        if (!string.IsNullOrEmpty(folderRoot))
                            roots.Add(folderRoot);
                    }
                    catch { /* scheitert einzeln */ }
                }
                // Null or empty roots are dropped here; Path.GetPathRoot can return either.
                foreach (string root in roots.Where(s => !string.IsNullOrEmpty(s)))
                {
                    try
                    {
                        // UNC roots are skipped, so network shares never get a space line.
                        if (root.StartsWith(@"\\", StringComparison.Ordinal))
                            continue;
                        // Drives that are not ready are silently omitted, and each failure affects
                        // only its own root.
                        DriveInfo di = new DriveInfo(root);
                        if (di.IsReady)
                            d.Drives.Add(new DriveStatus
                            {
                                Name      = di.Name,
                                FreeBytes = di.AvailableFreeSpace,
                                TotalBytes = di.TotalSize
                            });
                    }
                    catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }
                }
            }
            catch { /* Abfragen scheitern einzeln, nicht gemeinsam */ }

            // Always returns the object, however many probes failed.
            return d;
        }
        //-----------------------------------

        /// <summary>Gelernte Laufwerkszuordnungen, sichtbare Laufwerke, laufendes Konto,
        /// Processor-Dienst und vom Dienst nicht auflösbare Laufwerksbuchstaben.</summary>
        private static void CollectDriveMappings(SystemSnapshotData d)
        {
            // Each resolver call has its own catch, so a failing table read does not hide the
            // visible drives.
            try
            {
                // The stored mappings feed Build's mapping list, and Build sorts them by key.
                d.DriveMappingsStored = DriveMappingResolver.Instance.GetMappingsSnapshot();
            }
            catch { }
            try
            {
                // Null means no table was ever stored. Build then says "Keine gespeicherten
                // Zuordnungen" even if DriveMappingsStored holds entries.
                d.DriveMappingsFileTimeUtc = DriveMappingResolver.Instance.GetStoredTableTimeUtc();
            }
            catch { }
            try
            {
                d.VisibleDrives = DriveMappingResolver.Instance.QueryVisibleDrives();
            }
            catch { }
            try
            {
                // Must run before the service probe below, which compares the service account with
                // this value; if it failed, null is passed to the comparison.
                d.CurrentAccount = ServiceDriveLetters.GetCurrentAccountName();
            }
            catch { }
            try
            {
                // A null result leaves ProcessorServiceName null, which Build reports as "nicht
                // installiert".
                ProcessorServiceInfo service = ServiceDriveLetters.FindProcessorService();
                if (service != null)
                {
                    d.ProcessorServiceName        = service.ServiceName;
                    d.ProcessorServiceAccount     = service.Account;
                    // The machine name is passed along to AccountsEqual together with both account
                    // names.
                    d.ProcessorServiceSameAccount = ServiceDriveLetters.AccountsEqual(service.Account, d.CurrentAccount, Environment.MachineName);
                }
            }
            catch { }
            try
            {
                // Every finding is stored as "profile name: path", so the report shows which
                // profile each unresolvable letter belongs to.
                foreach (Profile profile in Profiles.Load().List.Where(p => p.General.Active))
                {
                    foreach (ServiceDriveLetters.Finding finding in ServiceDriveLetters.FindAllUnresolvable(profile))
                        d.ServiceDriveFindings.Add(profile.General.Name + ": " + finding.Path);
                }
            }
            catch { }
        }

        /// <summary>Versandkonten, Sitzung/Rechte des laufenden Prozesses und Outlook-Zustand
        /// (Registrierung, TypeLib, Profile, laufende Prozesse). Reine Lesezugriffe.</summary>
        private static void CollectAccountsAndOutlook(SystemSnapshotData d)
        {
            // The account types are stored as their display descriptions, and IsOutlookAccount
            // later compares against these strings.
            try
            {
                d.SendAccountTypeTransmissions = SendSettings.GetAccountTypeDescription(Options.Instance.Transmissions.AccountType);
                d.SendAccountTypeNotifications = SendSettings.GetAccountTypeDescription(Options.Instance.Notifications.AccountType);
                d.ExternalProcessorMode        = Options.Instance.Processing.ExternalProcessorMode;
            }
            catch { }
            try
            {
                // The Process handle is disposed right away. On failure the session id stays -1,
                // printed as "unbekannt".
                using (Process current = Process.GetCurrentProcess())
                    d.CurrentSessionId = current.SessionId;
            }
            catch { }
            try
            {
                // Left null on failure, which Build prints as "unbekannt" rather than "nein".
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    d.CurrentProcessElevated = new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch { }
            try
            {
                // The out flag reports the registration, and the returned path is checked
                // separately below.
                string exePath = OutlookTypeLibSelfHeal.GetRegisteredOutlookExePath(out bool registered);
                d.ClassicOutlookRegistered = registered;
                // An empty path leaves path, version and bitness unset while keeping the
                // registration flag as returned.
                if (!string.IsNullOrEmpty(exePath))
                {
                    d.ClassicOutlookPath = exePath;
                    // Version and bitness are read only from an existing file.
                    if (File.Exists(exePath))
                    {
                        d.ClassicOutlookVersion = FileVersionInfo.GetVersionInfo(exePath).FileVersion;
                        d.ClassicOutlookBitness = GetPeBitness(exePath);
                    }
                    else
                    {
                        // A registered path whose file is missing is reported as not registered,
                        // which triggers the "nicht registriert" warning in Build.
                        d.ClassicOutlookRegistered = false;
                    }
                }
            }
            catch { }

            // Outlook-TypeLib: maschinenweite Registrierung + benutzerbezogene Überschreibung
            try
            {
                // Machine-wide registration under HKCR. A missing key leaves the entries empty and
                // OutlookTypeLibBroken null.
                using (RegistryKey typeLib = Registry.ClassesRoot.OpenSubKey(@"TypeLib\{00062FFF-0000-0000-C000-000000000046}"))
                {
                    if (typeLib != null)
                    {
                        // Becomes true if any listed file is missing.
                        bool broken = false;
                        // Every version subkey is checked for both win32 and win64 under locale
                        // "0".
                        foreach (string version in typeLib.GetSubKeyNames())
                        {
                            foreach (string arch in new[] { "win32", "win64" })
                            {
                                // Reads the default value of the key. Missing keys or non-string
                                // values give null and are skipped.
                                string raw = typeLib.OpenSubKey(version + @"\0\" + arch)?.GetValue(string.Empty) as string;
                                if (string.IsNullOrWhiteSpace(raw)) continue;
                                // Surrounding whitespace is removed first, then quotes, so "
                                // \"C:\x.olb\" " becomes C:\x.olb.
                                string file = raw.Trim().Trim('"');
                                bool exists = File.Exists(file);
                                // The |= keeps broken true once any file is missing.
                                broken |= !exists;
                                d.OutlookTypeLibEntries.Add($"{version} {arch}: {(exists ? "OK" : "FEHLT")} ({file})");
                            }
                        }
                        // With no entries the state is unknown (null) rather than "not broken",
                        // and Build's warning treats null as false.
                        d.OutlookTypeLibBroken = d.OutlookTypeLibEntries.Count > 0 ? broken : (bool?)null;
                    }
                    // Sits inside the outer using but outside the null check, so the per-user
                    // override is examined even when the machine-wide key is absent.
                    using (RegistryKey userTypeLib = Registry.CurrentUser.OpenSubKey(@"Software\Classes\TypeLib\{00062FFF-0000-0000-C000-000000000046}"))
                    {
                        // The key's presence alone marks an override, even when it holds no valid
                        // entries.
                        d.OutlookTypeLibUserOverride = userTypeLib != null;
                        if (userTypeLib != null)
                        {
                            foreach (string version in userTypeLib.GetSubKeyNames())
                            {
                                using (RegistryKey versionKey = userTypeLib.OpenSubKey(version))
                                {
                                    // A version counts as self-healed when a value named
                                    // "SelfHeal" exists, whatever its content.
                                    bool bySelfHeal = versionKey?.GetValue("SelfHeal") != null;
                                    d.OutlookTypeLibUserOverrideBySelfHeal |= bySelfHeal;
                                    foreach (string arch in new[] { "win32", "win64" })
                                    {
                                        // Same default-value lookup as above. The null-conditional
                                        // handles version subkeys that cannot be opened.
                                        string raw = versionKey?.OpenSubKey(@"0\" + arch)?.GetValue(string.Empty) as string;
                                        if (string.IsNullOrWhiteSpace(raw)) continue;
                                        string file = raw.Trim().Trim('"');
                                        bool exists = File.Exists(file);
                                        // Once set, the flag stays true, and it feeds the same
                                        // warning as the machine-wide state.
                                        d.OutlookTypeLibUserOverrideBroken |= !exists;
                                        d.OutlookTypeLibUserEntries.Add(
                                            $"{version} {arch}: {(exists ? "OK" : "FEHLT")} ({file}){(bySelfHeal ? " [Selbstheilung]" : string.Empty)}");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            // Das neue Outlook
            try
            {
                // Checks one fixed per-user location only, so an installation elsewhere reads as
                // not installed.
                string olkPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "Microsoft", "WindowsApps", "olk.exe");
                // On an exception this stays null, which Build shows as "unbekannt".
                d.NewOutlookInstalled = File.Exists(olkPath);
            }
            catch { }
            try
            {
                // Read from the per-user Office 16.0 preferences key.
                object preferred = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\16.0\Outlook\Preferences")?.GetValue("UseNewOutlook");
                // Only a DWORD (int) value is interpreted, nonzero meaning yes. An absent key, a
                // missing value or another value type gives null.
                d.NewOutlookPreferred = preferred is int preferredValue ? preferredValue != 0 : (bool?)null;
            }
            catch { }

            // Outlook-Profile (nur Namen)
            try
            {
                // Only profile key names are read, never their contents.
                using (RegistryKey profilesKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\16.0\Outlook\Profiles"))
                {
                    if (profilesKey != null)
                        d.OutlookProfiles.AddRange(profilesKey.GetSubKeyNames());
                    // Runs even when the Profiles key is missing, and a non-string value gives
                    // null.
                    d.OutlookDefaultProfile = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\16.0\Outlook")?.GetValue("DefaultProfile") as string;
                    object prompt = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Exchange\Client\Options")?.GetValue("PickLogonProfile");
                    // Same int-only rule as above; a missing value leaves the prompt state
                    // unknown.
                    d.OutlookPromptForProfile = prompt is int promptValue ? promptValue != 0 : (bool?)null;
                }
            }
            catch { }

            // Laufende Outlook-Prozesse
            try
            {
                // Counts processes by name; no processes and an exception both end as false, since
                // these fields are not nullable.
                d.ClassicOutlookRunning = AppData.GetProcessCount("OUTLOOK") > 0;
                d.NewOutlookRunning     = AppData.GetProcessCount("olk") > 0;
            }
            catch { }
        }

        /// <summary>Konfiguriertes Arbeitsverzeichnis und dessen Erreichbarkeit (per CreateDirectory)
        /// sowie das tatsächlich verwendete Verzeichnis.</summary>
        private static void CollectWorkingDir(SystemSnapshotData d)
        {
            // Null General or null WorkingDir leaves the configured directory null, and
            // WorkingDirReachable stays null.
            try
            {
                d.WorkingDirConfigured = Options.Instance.General?.WorkingDir;
                // Blank means not configured, so no reachability test is made.
                if (!string.IsNullOrWhiteSpace(d.WorkingDirConfigured))
                {
                    try
                    {
                        // CreateDirectory succeeds on an existing directory and creates a missing
                        // one, so success means the path is usable from this process's account.
                        Directory.CreateDirectory(d.WorkingDirConfigured);
                        d.WorkingDirReachable = true;
                    }
                    catch
                    {
                        // Any exception marks the directory unreachable, and Build then adds a
                        // warning.
                        d.WorkingDirReachable = false;
                    }
                }
            }
            catch { }
            try
            {
                // Probed independently of the configured value and shown alongside it as the
                // directory actually used.
                d.WorkingDirEffective = AppData.GetTempDirectory();
            }
            catch { }
        }

        /// <summary>Architektur einer EXE aus dem Machine-Feld des PE-Kopfs.</summary>
        private static string GetPeBitness(string path)
        {
            // Any I/O failure or short file ends in "unbekannt".
            try
            {
                // FileShare.ReadWrite allows opening the file while another process holds it open
                // for writing.
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Offset 60 in the DOS header holds the 32-bit offset of the PE header.
                    stream.Seek(60L, SeekOrigin.Begin);
                    int peOffset = reader.ReadInt32();
                    // The 4 bytes skipped are the PE signature; the Machine field follows
                    // immediately.
                    stream.Seek(peOffset + 4, SeekOrigin.Begin);
                    ushort machine = reader.ReadUInt16();
                    // Only three machine values are recognised; anything else, including an
                    // unreadable field, is "unbekannt".
                    switch (machine)
                    {
                        case 0x8664: return "64 Bit";
                        case 0x014C: return "32 Bit";
                        case 0xAA64: return "ARM64";
                        default:     return "unbekannt";
                    }
                }
            }
            catch
            {
                // Matches the result of an unrecognised machine value, so callers cannot tell the
                // two apart.
                return "unbekannt";
            }
        }

        /// <summary>
        /// Turns a tri-state flag into report text, with null meaning the probe failed or did not
        /// apply.
        /// </summary>
        private static string YesNoUnknown(bool? value)
        {
            if (!value.HasValue)
                return "unbekannt";
            return value.Value ? "ja" : "nein";
        }

        /// <summary>
        /// Describes one visible drive for the mapping section, pairing its drive type with any
        /// stored UNC path.
        /// </summary>
        private static string DescribeVisibleDrive(DriveMappingResolver.VisibleDrive drive)
        {
            // Removable, fixed, CD and RAM drives share one text, and a stored UNC is added when
            // present.
            switch (drive.Type)
            {
                case DriveType.Removable:
                case DriveType.Fixed:
                case DriveType.CDRom:
                case DriveType.Ram:
                    // A local drive that still has a stored UNC shows both facts, for example
                    // "lokal, gespeichert: \\srv\share".
                    return drive.Unc != null ? "lokal, gespeichert: " + drive.Unc : "lokal";
                case DriveType.Network:
                    return drive.Unc != null ? "Netzlaufwerk " + drive.Unc : "Netzlaufwerk (ohne UNC)";
                case DriveType.NoRootDirectory:
                    // Here the UNC is appended without a null check; string concatenation renders
                    // null as empty.
                    return "nicht verbunden, gespeichert: " + drive.Unc;
                default:
                    // Any other drive type shows the UNC when one is known, otherwise "unbekannt".
                    return drive.Unc != null ? "sonstiges " + drive.Unc : "unbekannt";
            }
        }

        /// <summary>Formatiert den Snapshot als Text.</summary>
        public static string Build(SystemSnapshotData d)
        {
            // Fails fast on null, since every section below dereferences d.
            if (d == null)
                throw new ArgumentNullException(nameof(d));

            StringBuilder sb = new StringBuilder();
            // Falls back to the live application name when the snapshot has none.
            sb.AppendLine($"{d.AppName ?? AppData.AppNamePlusVersion} - System-Snapshot");
            sb.AppendLine($"Erstellt: {d.CreatedAt:yyyy-MM-dd HH:mm:ss}");
            sb.AppendLine();
            sb.AppendLine("Dieser Bericht enthält keine Kennwörter und keine Mailinhalte.");
            sb.AppendLine("Er dient ausschließlich der Diagnose durch den Support.");
            sb.AppendLine();

            sb.AppendLine("== Anwendung ==");
            sb.AppendLine($"  Version:             {OrUnknown(d.AppVersion)}");
            sb.AppendLine($"  Processor läuft:     {(d.ProcessorRunning ? "ja" : "nein")}");
            sb.AppendLine($"  Processor-Laufzeit:  {(d.ProcessorUptime.HasValue ? FormatUptime(d.ProcessorUptime.Value) : "-")}");
            sb.AppendLine($"  Processor-Version:   {OrUnknown(d.ProcessorVersion)}");
            sb.AppendLine($"  Betriebssystem:      {OrUnknown(d.OSDescription)}");
            sb.AppendLine($"  .NET-Runtime:        {OrUnknown(d.FrameworkDescription)}");
            sb.AppendLine($"  Prozess:             {(d.Is64BitProcess ? "64 Bit" : "32 Bit")}");
            // A blank configured value prints only the effective directory, and no reachability is
            // shown.
            if (string.IsNullOrWhiteSpace(d.WorkingDirConfigured))
            {
                sb.AppendLine($"  Arbeitsverzeichnis:  (nicht konfiguriert, verwendet: {OrUnknown(d.WorkingDirEffective)})");
            }
            else
            {
                sb.AppendLine($"  Arbeitsverzeichnis:  {d.WorkingDirConfigured} (erreichbar: {YesNoUnknown(d.WorkingDirReachable)}, verwendet: {OrUnknown(d.WorkingDirEffective)})");
                // Compares against false explicitly, so an unknown (null) state gives no warning.
                if (d.WorkingDirReachable == false)
                    sb.AppendLine("  WARNUNG: Das konfigurierte Arbeitsverzeichnis ist aus diesem Prozess nicht erreichbar.");
            }
            sb.AppendLine();

            sb.AppendLine("== Lizenz ==");
            // A null LicenseValid means the license probe failed, printed as "unbekannt".
            sb.AppendLine($"  Gültig:    {(d.LicenseValid.HasValue ? (d.LicenseValid.Value ? "ja" : "nein") : "unbekannt")}");
            sb.AppendLine($"  Typ:       {OrUnknown(d.LicenseType)}");
            sb.AppendLine($"  Anzahl:    {d.LicenseQuantity}");
            // DateTime.MinValue is treated like a missing expiry and printed as "-".
            sb.AppendLine($"  Ablauf:    {(d.LicenseMaxDate.HasValue && d.LicenseMaxDate.Value > DateTime.MinValue ? d.LicenseMaxDate.Value.ToString("yyyy-MM-dd") : "-")}");
            sb.AppendLine();

            sb.AppendLine("== Diagnoseprotokoll ==");
            // Any mode other than Verbose prints "normal" plus the instructions for enabling
            // verbose logging.
            if (d.DiagnosticLoggingMode == OptionsOther.DiagnosticLogModes.Verbose)
            {
                sb.AppendLine("  Modus: ausführlich");
            }
            else
            {
                sb.AppendLine("  Modus: normal");
                sb.AppendLine("  Für eine genauere Analyse bitte das ausführliche Protokoll");
                sb.AppendLine("  in den Einstellungen aktivieren, den Fehler nachstellen");
                sb.AppendLine("  und den Bericht danach erneut erstellen.");
            }
            sb.AppendLine();

            sb.AppendLine("== Versand / Outlook ==");
            sb.AppendLine($"  Konto Übertragungen:          {OrUnknown(d.SendAccountTypeTransmissions)}");
            sb.AppendLine($"  Konto Benachrichtigungen:     {OrUnknown(d.SendAccountTypeNotifications)}");
            sb.AppendLine($"  Externer Processor:           {(d.ExternalProcessorMode ? "ja" : "nein")}");
            // Session -1 is the unread default and prints "unbekannt".
            sb.AppendLine($"  Sitzung:                      {(d.CurrentSessionId >= 0 ? d.CurrentSessionId.ToString() : "unbekannt")}, erhöht: {YesNoUnknown(d.CurrentProcessElevated)}");
            // Version and bitness are added only when the registration is known to be true.
            sb.AppendLine("  Klassisches Outlook:          " + YesNoUnknown(d.ClassicOutlookRegistered)
                + (d.ClassicOutlookRegistered.GetValueOrDefault()
                    ? $" (Version {OrUnknown(d.ClassicOutlookVersion)}, {OrUnknown(d.ClassicOutlookBitness)})"
                    : string.Empty));
            // The path is printed whenever one was read, even if the file was missing and the
            // registration was therefore set to false.
            if (!string.IsNullOrEmpty(d.ClassicOutlookPath))
                sb.AppendLine($"  Pfad klassisches Outlook:     {d.ClassicOutlookPath}");
            sb.AppendLine($"  Neues Outlook installiert:    {YesNoUnknown(d.NewOutlookInstalled)}, bevorzugt: {YesNoUnknown(d.NewOutlookPreferred)}");
            sb.AppendLine("  Outlook-Profile:              "
                + (d.OutlookProfiles.Count == 0 ? "(keine)" : string.Join(", ", d.OutlookProfiles))
                + (string.IsNullOrEmpty(d.OutlookDefaultProfile) ? string.Empty : " (Standard: " + d.OutlookDefaultProfile + ")"));
            sb.AppendLine($"  Profilabfrage beim Start:     {YesNoUnknown(d.OutlookPromptForProfile)}");
            sb.AppendLine($"  Klassisches Outlook läuft:    {(d.ClassicOutlookRunning ? "ja" : "nein")}, neues Outlook läuft: {(d.NewOutlookRunning ? "ja" : "nein")}");
            // The header line stays blank after the label when entries follow on their own
            // indented lines.
            sb.AppendLine($"  Outlook-TypeLib:              {(d.OutlookTypeLibEntries.Count == 0 ? "(keine Einträge)" : string.Empty)}");
            foreach (string entry in d.OutlookTypeLibEntries)
                sb.AppendLine($"    {entry}");
            // The per-user entries are printed only when the override key exists, with deeper
            // indentation than the machine-wide ones.
            if (d.OutlookTypeLibUserOverride)
            {
                sb.AppendLine("  Benutzerbezogene TypeLib-Überschreibung vorhanden"
                    + (d.OutlookTypeLibUserOverrideBySelfHeal ? " (durch Selbstheilung)" : string.Empty));
                foreach (string entry in d.OutlookTypeLibUserEntries)
                    sb.AppendLine($"      {entry}");
            }
            // A null machine-wide state counts as not broken.
            if (d.OutlookTypeLibBroken.GetValueOrDefault() || d.OutlookTypeLibUserOverrideBroken)
                sb.AppendLine("  WARNUNG: Eine Outlook-TypeLib-Registrierung verweist auf eine fehlende Datei.");
            // Warns only when external processor mode is on and at least one send account is
            // Outlook.
            if (d.ExternalProcessorMode
                && (IsOutlookAccount(d.SendAccountTypeTransmissions) || IsOutlookAccount(d.SendAccountTypeNotifications)))
                sb.AppendLine("  WARNUNG: Externer Processor mit Versand über Outlook.");
            // Explicit false check, so an unknown registration gives no warning.
            if (d.ClassicOutlookRegistered == false)
                sb.AppendLine("  WARNUNG: Klassisches Outlook ist nicht registriert.");
            // A null prompt state is treated as no prompt.
            if (d.OutlookPromptForProfile.GetValueOrDefault())
                sb.AppendLine("  WARNUNG: Outlook fragt beim Start nach dem Profil.");
            sb.AppendLine();

            sb.AppendLine("== Profile ==");
            sb.AppendLine($"  Aktive Profile:    {d.ActiveProfileCount}");
            sb.AppendLine($"  Inaktive Profile:  {d.InactiveProfileCount}");
            // MonitoredFolders holds only folders of active profiles, so inactive profiles never
            // produce lines here.
            if (d.MonitoredFolders.Count == 0)
            {
                sb.AppendLine("  Keine überwachten Ordner.");
            }
            else
            {
                foreach (MonitoredFolderStatus folder in d.MonitoredFolders)
                {
                    // Unreachable folders are marked "!!" so they stand out in the list.
                    sb.AppendLine($"  [{(folder.Reachable ? "OK" : "!!")}] {folder.Path}");
                    sb.AppendLine($"        Profile: {OrUnknown(folder.ProfileNames)}");
                }
            }
            sb.AppendLine();

            sb.AppendLine("== Laufwerkszuordnungen ==");
            // Three cases: no table ever stored, table stored but empty, or entries listed. The
            // stored time is UTC and converted to local time for display.
            if (!d.DriveMappingsFileTimeUtc.HasValue)
            {
                sb.AppendLine("  Keine gespeicherten Zuordnungen.");
            }
            else if (d.DriveMappingsStored.Count == 0)
            {
                // For example, a UTC time of 08:00 shows as 10:00 on a machine two hours ahead.
                sb.AppendLine($"  Zuordnungstabelle leer (zuletzt geschrieben {d.DriveMappingsFileTimeUtc.Value.ToLocalTime():yyyy-MM-dd HH:mm}).");
            }
            else
            {
                // Prints the count first, then each mapping in case-insensitive key order.
                sb.AppendLine($"  {d.DriveMappingsStored.Count} gespeicherte Zuordnungen (zuletzt geschrieben {d.DriveMappingsFileTimeUtc.Value.ToLocalTime():yyyy-MM-dd HH:mm}).");
                // Sorted here because the stored dictionary has no defined order.
                foreach (KeyValuePair<string, string> mapping in d.DriveMappingsStored.OrderBy(m => m.Key, StringComparer.OrdinalIgnoreCase))
                    sb.AppendLine($"    {mapping.Key} -> {mapping.Value}");
            }
            // Repeats session and elevation next to the account, because drive visibility depends
            // on both.
            sb.AppendLine($"  Konto: {OrUnknown(d.CurrentAccount)}, Sitzung {(d.CurrentSessionId >= 0 ? d.CurrentSessionId.ToString() : "unbekannt")}, erhöht: {YesNoUnknown(d.CurrentProcessElevated)}; sichtbare Laufwerke:");
            // The "(keine)" line is printed only when there are no visible drives; otherwise the
            // loop lists them.
            if (d.VisibleDrives.Count == 0)
                sb.AppendLine("    (keine)");
            foreach (DriveMappingResolver.VisibleDrive drive in d.VisibleDrives)
                sb.AppendLine($"    {drive.Drive} {DescribeVisibleDrive(drive)}");
            // A null service name, whether from no service found or a failed probe, reads as
            // "nicht installiert".
            if (d.ProcessorServiceName == null)
            {
                sb.AppendLine("  Processor-Dienst: nicht installiert");
            }
            else
            {
                sb.AppendLine($"  Processor-Dienst: {d.ProcessorServiceName}, Konto {OrUnknown(d.ProcessorServiceAccount)} (gleiches Konto: {YesNoUnknown(d.ProcessorServiceSameAccount)})");
            }
            // Warns only in external mode, and only when the account comparison is known to be
            // false.
            if (d.ExternalProcessorMode && d.ProcessorServiceSameAccount == false)
                sb.AppendLine("  WARNUNG: Der Processor-Dienst läuft unter einem anderen Konto.");
            // Each finding is already formatted as "profile: path" by CollectDriveMappings.
            if (d.ServiceDriveFindings.Count > 0)
            {
                sb.AppendLine("  WARNUNG: Vom Dienst nicht auflösbare Laufwerksbuchstaben:");
                foreach (string finding in d.ServiceDriveFindings)
                    sb.AppendLine($"    {finding}");
            }
            sb.AppendLine();

            sb.AppendLine("== OCR-Daten ==");
            // When the folder is missing, none of the detail lines are printed.
            if (!d.OcrDataFolderExists)
            {
                sb.AppendLine("  OCR-Datenordner fehlt.");
            }
            else
            {
                // A null completeness means the check threw and prints "unbekannt".
                sb.AppendLine($"  Vollständig:        {(d.OcrDataComplete.HasValue ? (d.OcrDataComplete.Value ? "ja" : "nein") : "unbekannt")}");
                // Size -1 is the unknown default; 0 bytes is printed as a real value.
                sb.AppendLine($"  Größe:              {(d.OcrDataSizeBytes >= 0L ? FormatBytes(d.OcrDataSizeBytes) : "unbekannt")}");
                sb.AppendLine($"  Sprachpakete:       {(d.OcrLanguagePacks.Count == 0 ? "(keine)" : string.Join(", ", d.OcrLanguagePacks))}");
            }
            sb.AppendLine();

            sb.AppendLine("== Schlüsseldateien ==");
            foreach (FileActivity file in d.KeyFileActivity)
            {
                // Missing files keep their name in the list, so the absence is visible.
                if (file.Exists)
                    sb.AppendLine($"  {file.Name.PadRight(26)} {file.LastWriteTime:yyyy-MM-dd HH:mm:ss}  ({FormatBytes(file.SizeBytes)})");
                else
                    sb.AppendLine($"  {file.Name.PadRight(26)} nicht vorhanden");
            }
            sb.AppendLine();

            sb.AppendLine("== Laufwerke ==");
            // An empty list can mean every drive was UNC, not ready or failing.
            if (d.Drives.Count == 0)
            {
                sb.AppendLine("  Keine Laufwerksinformationen.");
            }
            else
            {
                foreach (DriveStatus drive in d.Drives)
                    sb.AppendLine($"  {drive.Name.PadRight(6)} frei {FormatBytes(drive.FreeBytes)} von {FormatBytes(drive.TotalBytes)}");
            }
            sb.AppendLine();

            sb.AppendLine("== Fehler (letzte 7 Tage) ==");
            // Printed only when the loaded store was empty but the file still held entries.
            if (d.ErrorLogClearedAt.HasValue)
                sb.AppendLine($"  Fehlerspeicher wurde geleert am {d.ErrorLogClearedAt.Value:yyyy-MM-dd HH:mm:ss}.");
            // Tells the reader that some lines come from the file rather than the loaded store.
            if (d.ErrorsFromBackupCopies)
                sb.AppendLine("  Hinweis: Einträge stammen teilweise aus Sicherungskopien.");
            // The newest time is taken from the seven-day window before the cap of 20 lines, so it
            // can belong to a group that is not listed.
            if (d.NewestErrorTime.HasValue)
                sb.AppendLine($"  Neuester Fehler: {d.NewestErrorTime.Value:yyyy-MM-dd HH:mm:ss}");
            // Shows "Keine Fehler." only when no grouped line exists within the seven-day window.
            if (d.RecentErrors.Count == 0)
            {
                sb.AppendLine("  Keine Fehler.");
            }
            else
            {
                foreach (ErrorSummaryLine line in d.RecentErrors)
                    sb.AppendLine($"  ({line.Count}x) {line.Message} - zuletzt {line.LastTime:yyyy-MM-dd HH:mm:ss})");
            }
            // The returned text uses Environment.NewLine line endings from AppendLine.
            return sb.ToString();
        }

        /// <summary>Liest den Fehlerspeicher direkt aus der Datei; liefert nie null.</summary>
        private static List<ErrorLogItem> LoadErrorLog(ErrorLog.ApplicationNames app)
        {
            // Every failure path ends in the empty list below, so callers never need a null check.
            try
            {
                // Builds the same file name that Collect uses for the cleared-at timestamp.
                string path = AppData.GetAppDataPath($"{app}_ErrorLog.dat");
                // Loads only when the file exists and the serializer reports success.
                if (File.Exists(path) && new Serializer(path).Load(out ErrorLog log))
                {
                    // A log without items falls through to the empty list, and null items are
                    // dropped.
                    if (log?.Items != null)
                        return log.Items.Where(i => i != null).ToList();
                }
            }
            catch { }
            // Reached when the file is missing, loading fails, the item list is null, or an
            // exception occurs.
            return new List<ErrorLogItem>();
        }

        /// <summary>Erste Zeile einer Fehlermeldung, getrimmt.</summary>
        private static string Compact(string message)
        {
            // Null and empty messages share one group key, "(keine Meldung)".
            if (string.IsNullOrEmpty(message))
                return "(keine Meldung)";
            // CR is turned into LF first, so CRLF, CR and LF all split alike. For example,
            // "Timeout\r\nat X" becomes "Timeout". A message starting with a line break gives an
            // empty key.
            return message.Replace('\r', '\n').Split('\n')[0].Trim();
        }

        /// <summary>
        /// Whitespace-only counts as unknown too, not just null or empty.
        /// </summary>
        private static string OrUnknown(string value) =>
            !string.IsNullOrWhiteSpace(value) ? value : "unbekannt";

        /// <summary>
        /// Compares ordinally with the Outlook account type's description, since the snapshot
        /// stores descriptions rather than enum values.
        /// </summary>
        private static bool IsOutlookAccount(string description) =>
            !string.IsNullOrEmpty(description)
            && description.Equals(SendSettings.GetAccountTypeDescription(SendSettings.AccountTypes.Outlook), StringComparison.Ordinal);

        /// <summary>
        /// Whole units only, with the larger parts truncated rather than rounded.
        /// </summary>
        private static string FormatUptime(TimeSpan uptime)
        {
            // For example, 1 day 2 h 5 min gives "1d 2h 5min".
            if (uptime.TotalDays >= 1d)
                return $"{(int)uptime.TotalDays}d {uptime.Hours}h {uptime.Minutes}min";
            // For example, 90 minutes gives "1h 30min".
            if (uptime.TotalHours >= 1d)
                return $"{(int)uptime.TotalHours}h {uptime.Minutes}min";
            // Under one hour only minutes are shown; 45 s gives "0min".
            return $"{(int)uptime.TotalMinutes}min";
        }

        /// <summary>
        /// Divides by 1024 per step and stops at TB.
        /// </summary>
        private static string FormatBytes(long bytes)
        {
            // Negative values, such as the unknown size -1, print as "-".
            if (bytes < 0L)
                return "-";
            // The order of the units must match the step count: index 0 is bytes, each further
            // index is one more division by 1024.
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double value = bytes;
            int unit = 0;
            // For example, 1536 gives 1.5 after one step, so "1.5 KB", with the decimal separator
            // depending on the current culture.
            while (value >= 1024d && unit < units.Length - 1)
            {
                value /= 1024d;
                unit++;
            }
            // Scaled values get one decimal place.
            if (unit != 0)
                return $"{value:0.0} {units[unit]}";
            // Values below 1024 print as whole bytes, for example "1023 B".
            return $"{bytes} B";
        }

        /// <summary>Zeitpunkt eines Eintrags: <see cref="ErrorLogItem.LastOccurrenceTime"/>, wenn
        /// gesetzt, sonst der Zeitpunkt des ersten Auftretens.</summary>
        internal static DateTime LastOccurrenceOf(ErrorLogItem entry) =>
            entry.LastOccurrenceTime > DateTime.MinValue ? entry.LastOccurrenceTime : entry.OccurrenceTime;

        /// <summary>
        /// One ready local drive, with free space as available to the current user and total size
        /// in bytes.
        /// </summary>
        public sealed class DriveStatus
        {
            public string Name;
            public long FreeBytes;
            public long TotalBytes;
        }

        /// <summary>
        /// One grouped error line: a summed occurrence count, the first message line and the newest
        /// occurrence time.
        /// </summary>
        public sealed class ErrorSummaryLine
        {
            public int Count;
            public string Message;
            public DateTime LastTime;
        }

        /// <summary>
        /// File presence and metadata. LastWriteTime and SizeBytes are meaningful only when Exists
        /// is true.
        /// </summary>
        public sealed class FileActivity
        {
            public string Name;
            public DateTime LastWriteTime;
            public long SizeBytes;
            public bool Exists;
        }

        /// <summary>
        /// One monitored folder. Path is the display form, possibly "configured -&gt; resolved",
        /// and ProfileNames is a sorted, comma-separated list.
        /// </summary>
        public sealed class MonitoredFolderStatus
        {
            public string Path;
            public bool Reachable;
            public string ProfileNames;
        }

        /// <summary>Minimal-Informationsset zur Diagnose eines Systems.</summary>
        public sealed class SystemSnapshotData
        {
            /// <summary>Zeitpunkt der Erhebung (Lokalzeit).</summary>
            public DateTime CreatedAt;
            public string AppName;
            public string AppVersion;
            /// <summary>Dateiversion des laufenden Processor-Prozesses, sonst null.</summary>
            public string ProcessorVersion;
            public bool ProcessorRunning;
            public TimeSpan? ProcessorUptime;
            public string OSDescription;
            public string FrameworkDescription;
            public bool Is64BitProcess;
            /// <summary>Konfiguriertes Arbeitsverzeichnis, null wenn keines konfiguriert ist.</summary>
            public string WorkingDirConfigured;
            /// <summary>Ergebnis von CreateDirectory auf dem konfigurierten Verzeichnis; null ohne Konfiguration.</summary>
            public bool? WorkingDirReachable;
            public string WorkingDirEffective;
            public bool? LicenseValid;
            public string LicenseType;
            /// <summary>
            /// Stays 0 when no license info was read.
            /// </summary>
            public int LicenseQuantity;
            public DateTime? LicenseMaxDate;
            /// <summary>
            /// Defaults to the enum's zero value when the options cannot be read.
            /// </summary>
            public OptionsOther.DiagnosticLogModes DiagnosticLoggingMode;
            public bool OcrDataFolderExists;
            /// <summary>
            /// Null when the folder is missing or the completeness check threw.
            /// </summary>
            public bool? OcrDataComplete;
            public int ActiveProfileCount;
            public int InactiveProfileCount;
            /// <summary>Zeitstempel (UTC) der gespeicherten Laufwerkszuordnungen; null wenn nie gespeichert.</summary>
            public DateTime? DriveMappingsFileTimeUtc;
            public string CurrentAccount;
            public string ProcessorServiceName;
            public string ProcessorServiceAccount;
            /// <summary>
            /// Null when no service was found or the comparison threw; only a known false triggers
            /// the service warning.
            /// </summary>
            public bool? ProcessorServiceSameAccount;
            public DateTime? NewestErrorTime;
            /// <summary>
            /// Set only when the current store was empty but the file still held entries; holds the
            /// latest such file time.
            /// </summary>
            public DateTime? ErrorLogClearedAt;
            public bool ErrorsFromBackupCopies;
            public string SendAccountTypeTransmissions;
            public string SendAccountTypeNotifications;
            public bool ExternalProcessorMode;
            /// <summary>
            /// Null when the Outlook probe threw; false also when the registered exe file is
            /// missing.
            /// </summary>
            public bool? ClassicOutlookRegistered;
            public string ClassicOutlookPath;
            public string ClassicOutlookVersion;
            public string ClassicOutlookBitness;
            public bool? NewOutlookInstalled;
            public bool? NewOutlookPreferred;
            public string OutlookDefaultProfile;
            public bool? OutlookPromptForProfile;
            public bool ClassicOutlookRunning;
            public bool NewOutlookRunning;
            public bool? CurrentProcessElevated;
            /// <summary>
            /// Null when no machine-wide entries were found, which Build treats as not broken.
            /// </summary>
            public bool? OutlookTypeLibBroken;
            public bool OutlookTypeLibUserOverride;
            public bool OutlookTypeLibUserOverrideBroken;
            public bool OutlookTypeLibUserOverrideBySelfHeal;
            /// <summary>Gesamtgröße der OCR-Datendateien in Bytes (-1 = unbekannt).</summary>
            public long OcrDataSizeBytes = -1L;
            /// <summary>
            /// Extra OCR subfolders beyond the four excluded names, sorted case-insensitively.
            /// </summary>
            public List<string> OcrLanguagePacks = new List<string>();
            public List<MonitoredFolderStatus> MonitoredFolders = new List<MonitoredFolderStatus>();
            /// <summary>
            /// Case-insensitive keys. Overwritten as a whole by the resolver's snapshot when that
            /// call succeeds.
            /// </summary>
            public Dictionary<string, string> DriveMappingsStored = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public List<DriveMappingResolver.VisibleDrive> VisibleDrives = new List<DriveMappingResolver.VisibleDrive>();
            public List<string> ServiceDriveFindings = new List<string>();
            /// <summary>
            /// At most 20 lines, ordered by count, then by latest time.
            /// </summary>
            public List<ErrorSummaryLine> RecentErrors = new List<ErrorSummaryLine>();
            /// <summary>
            /// The five fixed key files in a fixed order, plus at most one Logs entry.
            /// </summary>
            public List<FileActivity> KeyFileActivity = new List<FileActivity>();
            public List<DriveStatus> Drives = new List<DriveStatus>();
            public List<string> OutlookProfiles = new List<string>();
            public List<string> OutlookTypeLibEntries = new List<string>();
            public List<string> OutlookTypeLibUserEntries = new List<string>();
            /// <summary>Session-Id des Prozesses; -1 wenn nicht lesbar.</summary>
            public int CurrentSessionId = -1;
        }
    }
}
