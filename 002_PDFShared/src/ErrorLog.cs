/*
 * Keeps a per-application error log that is saved as JSON and folds repeated errors into one
 * entry. Add checks a per-thread reentrancy guard, shows one-time hints and honours the LogErrors
 * option. On its first call it seeds a signature index from the saved file, then applies clears
 * published by other processes through IPCData. Within a 15-minute window it either bumps the
 * counter on an existing entry or appends a new one, and finally requests a save that is bundled
 * under a lock and writes a snapshot. Clear empties every application's file, publishes the time
 * of the clear and resets the shared instance, and WriteErrorReport writes a text report from the
 * Main and Processor files.
 */
using Newtonsoft.Json;
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PDFShared
{
    /// <summary>
    /// Serialisierbare Liste mit ErrorLogItem.
    /// </summary>
    public class ErrorLog
    {
        /// <summary>
        /// Process-wide instance; Clear and WriteErrorReport work on this object, and Clear resets
        /// only this instance's in-memory state.
        /// </summary>
        public static readonly ErrorLog Instance = new ErrorLog();

        // lokaler Aggregat-Index; wird beim ersten Add aus den gespeicherten Items aufgebaut
        private readonly object _throttleLock = new object();
        /// <summary>
        /// Maps a throttle signature to the time its newest entry was recorded; merged repeats do
        /// not update it; read and written only under _throttleLock.
        /// </summary>
        private readonly Dictionary<string, DateTime> _throttleDict = new Dictionary<string, DateTime>();
        /// <summary>
        /// volatile so the unlocked check in Add sees a value set by another thread; the flag is
        /// checked again inside the lock before seeding.
        /// </summary>
        private volatile bool _throttleDictInitialized = false;

        // serialisiert Speichervorgänge
        private readonly object _saveLock = new object();
        /// <summary>
        /// 1 means a save is pending; it is changed only through Interlocked so that a request from
        /// a thread that cannot get _saveLock is not lost.
        /// </summary>
        private int _saveRequested = 0;

        // per-Worker-Thread Reentrancy-Guard um die Add → Save → Add Loop zu verhindern
        [ThreadStatic]
        private static bool _reentrancyGuard = false;

        /// <summary>
        /// Each name becomes part of the file name ErrorLog_{name}.json, and Clear walks every
        /// value, so a new member adds a file that Clear also empties.
        /// </summary>
        public enum ApplicationNames
        {
            Main,
            Processor,
            Service
        }

        /// <summary>
        /// Anwendung, zu der dieses Log gehört
        /// </summary>
        public ApplicationNames ApplicationName { get; set; }

        /// <summary>
        /// Replaced by the loaded list on the first Add after start or after Clear; changed only
        /// under _throttleLock once that has happened.
        /// </summary>
        public List<ErrorLogItem> Items { get; set; } = new List<ErrorLogItem>();

        /// <summary>
        /// The lazy match runs from a drive letter to the first ".exe", so a message with two paths
        /// gives two &lt;exe&gt; tokens.
        /// </summary>
        private static readonly Regex HostPathRegex = new Regex(@"[A-Za-z]:\\[^""'\r\n]+?\.exe\b", RegexOptions.Compiled);
        /// <summary>
        /// Applied after NumberRegex; a value like 0x1F is not touched by NumberRegex because the
        /// digits touch word characters, so it still becomes &lt;addr&gt;.
        /// </summary>
        private static readonly Regex AddressRegex = new Regex(@"0x[0-9A-Fa-f]+", RegexOptions.Compiled);
        /// <summary>
        /// Must run before NumberRegex, otherwise all-digit GUID groups between hyphens would turn
        /// into &lt;n&gt; and the GUID would no longer match.
        /// </summary>
        private static readonly Regex GuidRegex = new Regex(@"\b[0-9A-Fa-f]{8}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{12}\b", RegexOptions.Compiled);
        private static readonly Regex NumberRegex = new Regex(@"\b\d+\b", RegexOptions.Compiled);
        private static readonly Regex WhitespaceRegex = new Regex(@"\s+", RegexOptions.Compiled);
        /// <summary>
        /// Frames in the form "Module!Type.Method"; the first frame from one of these modules is
        /// preferred over the topmost frame.
        /// </summary>
        private static readonly string[] FirstFramePrefixes = new[] { "PDFShared!", "ManagedDocumentForDocCreation!", "AutomatedDocumentCreation!", "AnyDocumentToPDF!" };

        /// <summary>
        /// Example: frame "at PDFShared!Foo.Bar(Int32 x)" and message "File 12 at 0x1F" give
        /// "PDFShared!Foo.Bar||File &lt;n&gt; at &lt;addr&gt;", so errors that differ only in
        /// numbers share one signature.
        /// </summary>
        public static string BuildThrottleSignature(string exceptionMessage, string stackTrace) =>
            ExtractFirstApplicationFrame(stackTrace) + "||" + NormalizeExceptionMessage(exceptionMessage ?? string.Empty);

        private static string ExtractFirstApplicationFrame(string stackTrace)
        {
            if (string.IsNullOrEmpty(stackTrace))
            {
                return string.Empty;
            }

            string firstAny = string.Empty;
            // Split on '\n' only; the Trim below removes a trailing '\r' from Windows line
            // endings.
            string[] frames = stackTrace.Split('\n');
            foreach (string rawFrame in frames)
            {
                string frame = rawFrame.Trim();

                // Lines that start with neither prefix, such as inner-exception separators, are
                // skipped.
                int prefixEnd = frame.StartsWith("at ") ? 3 : frame.StartsWith("à") ? 4 : -1;
                if (prefixEnd < 0)
                {
                    continue;
                }

                string extracted = frame.Substring(prefixEnd);
                // Everything from '(' on is cut, including parameter types and any file and line
                // info, so those do not change the signature.
                int parenIndex = extracted.IndexOf('(');
                if (parenIndex >= 0)
                {
                    extracted = extracted.Substring(0, parenIndex);
                }
                extracted = extracted.Trim();
                if (extracted.Length == 0)
                {
                    continue;
                }

                // The topmost usable frame is kept as the fallback when no frame comes from the
                // listed modules.
                if (firstAny.Length == 0)
                {
                    firstAny = extracted;
                }

                bool isApplicationFrame = FirstFramePrefixes.Any(p => extracted.StartsWith(p, StringComparison.Ordinal));
                if (isApplicationFrame)
                {
                    return extracted;
                }
            }

            return firstAny;
        }

        /// <summary>
        /// Placeholders are applied in a fixed order; &lt;exe&gt; and &lt;guid&gt; must come before
        /// &lt;n&gt; so their digits are not replaced first.
        /// </summary>
        private static string NormalizeExceptionMessage(string message)
        {
            message = HostPathRegex.Replace(message, "<exe>");
            message = GuidRegex.Replace(message, "<guid>");
            message = NumberRegex.Replace(message, "<n>");
            message = AddressRegex.Replace(message, "<addr>");
            message = WhitespaceRegex.Replace(message, " ");
            return message;
        }

        /// <summary>
        /// Letzter Fehler beim Speichern in die Datei (leer, wenn das Speichern erfolgreich war)
        /// </summary>
        [JsonIgnore]
        public string LastSaveError { get; private set; } = string.Empty;

        /// <summary>
        /// Records an item, or counts it against an existing entry with the same signature, then
        /// saves; items that are null or dropped by the guard are ignored.
        /// </summary>
        public void Add(ErrorLogItem logItem)
        {
            if (logItem == null)
            {
                return;
            }

            // [ThreadStatic], so this only blocks nested calls on the same thread, for example an
            // Add triggered from inside Save; other threads go on.
            if (_reentrancyGuard)
            {
                return; // verhindert Rekursion, falls Save() wieder Add() aufruft
            }

            _reentrancyGuard = true;
            try
            {
                // Runs before the LogErrors check, so the hints appear even when logging is turned
                // off.
                CheckMessageBox(logItem);

                // Only an explicit false stops logging; if Options or Processing is null, the
                // comparison is not false and logging continues.
                if (PDFShared.Classes._Options.Options.Instance?.Processing?.LogErrors == false)
                {
                    return;
                }

                string sig = logItem.ThrottleSignature ?? string.Empty;

                if (!_throttleDictInitialized)
                {
                    // File IO happens outside the lock; if two threads race, both load, but only
                    // the first one inside the lock assigns Items.
                    ErrorLog indexSeed = Load(ApplicationName);
                    lock (_throttleLock)
                    {
                        if (!_throttleDictInitialized)
                        {
                            Items = indexSeed.Items;
                            foreach (ErrorLogItem it in Items)
                            {
                                string itSig = it.ThrottleSignature ?? string.Empty;
                                // Keeps the newest OccurrenceTime for each signature, so loaded
                                // entries still throttle for the rest of their 15-minute window.
                                if (!_throttleDict.TryGetValue(itSig, out DateTime existing) || it.OccurrenceTime > existing)
                                {
                                    _throttleDict[itSig] = it.OccurrenceTime;
                                }
                            }
                            _throttleDictInitialized = true;
                        }
                    }
                }

                // Polled outside _throttleLock; because of the 2 s limit it returns null on most
                // calls.
                DateTime? clearedUtc = TryGetClearedUtc();

                bool needsSave;
                lock (_throttleLock)
                {
                    if (clearedUtc != null)
                    {
                        InvalidateOnExternalClear(clearedUtc.Value);
                    }
                    DateTime now = DateTime.Now;

                    // Example: lastSeen 10:00 and now 10:14 gives a merge; at 10:16 a new item is
                    // added and lastSeen becomes 10:16, so a steady error makes about one item
                    // every 15 minutes.
                    bool alreadyThrottled = _throttleDict.TryGetValue(sig, out DateTime lastSeen) &&
                                            (now - lastSeen).TotalMinutes < 15;

                    if (alreadyThrottled)
                    {
                        // Returns false if no item carries the signature any more, for example
                        // after it was pruned; this occurrence is then neither stored nor saved.
                        needsSave = TryMergeIntoExistingEntry(sig, now);
                    }
                    else
                    {
                        _throttleDict[sig] = now;

                        // Entries older than one hour can no longer throttle because the window is
                        // 15 minutes; ToList is needed because the dictionary changes inside the
                        // loop.
                        foreach (string staleKey in _throttleDict.Where(kvp => (now - kvp.Value).TotalHours > 1).Select(kvp => kvp.Key).ToList())
                        {
                            _throttleDict.Remove(staleKey);
                        }

                        logItem.ApplicationName = ApplicationName;
                        Items.Add(logItem);
                        // The same 7-day retention as in Load, applied each time a new item is
                        // added.
                        Items.RemoveAll(item => (now - item.OccurrenceTime).TotalDays > 7);
                        needsSave = true;
                    }
                }

                // The save runs after _throttleLock is released, so other threads can add while
                // the file is being written.
                if (needsSave)
                {
                    RequestBackgroundSave();
                }
            }
            finally
            {
                _reentrancyGuard = false;
            }
        }

        /// <summary>
        /// Speichert die Items. Mehrere Anforderungen werden gebündelt; hält bereits ein anderer Thread
        /// den Save-Lock, übernimmt dieser das Speichern.
        /// </summary>
        private void RequestBackgroundSave()
        {
            // The flag is set first so that a thread already saving picks up this request even if
            // this thread cannot get the lock.
            Interlocked.Exchange(ref _saveRequested, 1);

            // Checks the flag again after Monitor.Exit, because another thread may have set it
            // just before the exit and then failed TryEnter.
            while (Interlocked.CompareExchange(ref _saveRequested, 0, 0) == 1)
            {
                // Does not wait: the thread holding the lock sees the flag and writes the newer
                // state itself.
                if (!Monitor.TryEnter(_saveLock))
                {
                    return;
                }

                try
                {
                    // Exchange clears the flag on each pass; a request that arrives while the file
                    // is being written causes exactly one more pass.
                    while (Interlocked.Exchange(ref _saveRequested, 0) == 1)
                    {
                        // Items unter _throttleLock kopieren, dann außerhalb des Locks speichern
                        ErrorLog snapshotForSave;
                        lock (_throttleLock)
                        {
                            // Copies the list but not the items, so Add can change Items during
                            // serialisation; counters on shared items can still change meanwhile.
                            snapshotForSave = new ErrorLog
                            {
                                ApplicationName = ApplicationName,
                                Items = new List<ErrorLogItem>(Items)
                            };
                        }

                        // LastSaveError is set only when the save fails and reports a message; a
                        // failure with an empty message clears it like a success.
                        if (!snapshotForSave.Save(ApplicationName, out string err) && !string.IsNullOrEmpty(err))
                        {
                            LastSaveError = err;
                        }
                        else
                        {
                            LastSaveError = string.Empty;
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(_saveLock);
                }
            }
        }

        /// <summary>
        /// Liest den Zeitpunkt des letzten Löschens aus den IPC-Daten, höchstens alle 2 s.
        /// Liefert sonst oder bei einem Fehler null.
        /// </summary>
        private DateTime? TryGetClearedUtc()
        {
            // Any exception while reading IPCData gives null, which counts as no new clear.
            try
            {
                DateTime now = DateTime.Now;
                lock (_clearedPollLock)
                {
                    // Uses local time in spite of the Utc names; only the gap between polls
                    // matters here.
                    if ((now - _lastClearPollUtc).TotalSeconds < 2)
                    {
                        return null;
                    }
                    _lastClearPollUtc = now;
                }
                return IPCData.ErrorLogClearedUtc;
            }
            catch
            {
                return null;
            }
        }

        // synchronisiert die Polling-Ratenbegrenzung von mehreren Worker-Threads
        private readonly object _clearedPollLock = new object();
        /// <summary>
        /// MinValue lets the first poll after start go through.
        /// </summary>
        private DateTime _lastClearPollUtc = DateTime.MinValue;
        private DateTime _knownClearedUtc = DateTime.MinValue;
        private bool _clearedInitialized = false;

        /// <summary>
        /// The first timestamp seen only becomes the baseline and removes nothing; a later
        /// timestamp removes every item whose UTC time is at or before it and empties the index, so
        /// the next identical error becomes a new item.
        /// </summary>
        private void InvalidateOnExternalClear(DateTime externalClearUtc)
        {
            if (!_clearedInitialized)
            {
                _clearedInitialized = true;
                _knownClearedUtc = externalClearUtc;
                return;
            }
            if (externalClearUtc > _knownClearedUtc)
            {
                _knownClearedUtc = externalClearUtc;
                Items.RemoveAll(item => item.OccurrenceTime.ToUniversalTime() <= externalClearUtc);
                _throttleDict.Clear();
            }
        }

        /// <summary>
        /// Verschmilzt ein wiederholtes Element in ein vorhandenes Element unter demselben Sig und gibt true zurück, um ein Save auszulösen
        /// </summary>
        private bool TryMergeIntoExistingEntry(string sig, DateTime now)
        {
            // Walks from the end to update the newest entry with this signature.
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                if (string.Equals(Items[i].ThrottleSignature, sig, StringComparison.Ordinal))
                {
                    Items[i].OccurrenceCount++;
                    Items[i].LastOccurrenceTime = now;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each hint is shown once, controlled by a flag kept in IPCData, which is then set so
        /// later matching errors do not show it again.
        /// </summary>
        private static void CheckMessageBox(ErrorLogItem logItem)
        {
            if (logItem.ExceptionMessage.Contains("Could not load file or assembly 'onnxruntime.dll'") &&
                !IPCData.MessageDisplayedMachineLearningDLLs)
            {
                UINotificationItems.Instance.Add(SharedGlobalStrings.InfoZuMachineLearningDLLs);
                IPCData.MessageDisplayedMachineLearningDLLs = true;
            }

            if (logItem.StackTrace != null && logItem.StackTrace.Contains("at IronSoftware.Drawing.AnyBitmap..cctor()") &&
                !IPCData.MessageDisplayedIronSoftwareDeployment)
            {
                UINotificationItems.Instance.Add(SharedGlobalStrings.InfoZuIronSoftwareDeployment);
                IPCData.MessageDisplayedIronSoftwareDeployment = true;
            }
        }

        /// <summary>
        /// Löscht alle Fehler aller Anwendungen
        /// 
        /// Reihenfolge: zuerst werden die Dateien aller Anwendungen geleert, dann wird der Zeitpunkt
        /// über IPC veröffentlicht und schließlich die eigene Instanz zurückgesetzt.
        /// </summary>
        /// <returns>true, wenn alle gelöscht wurden</returns>
        public static bool Clear()
        {
            // Up to 10 tries, 100 ms apart; an exception restarts everything from the first
            // application, while save errors without an exception are only collected in err and
            // return false without a retry.
            bool ret = false;
            string err = string.Empty;
            for (int i = 0; i < 10; i++) // Wiederholung, falls Dateien von anderen Prozessen gesperrt sind
            {
                try
                {
                    foreach (ErrorLog.ApplicationNames app in Enum.GetValues(typeof(ErrorLog.ApplicationNames)))
                    {
                        ErrorLog l = Load(app);
                        l.ApplicationName = app;
                        l.Items.Clear();
                        l.Save(app, out string errorMessage);
                        err += errorMessage;
                    }
                    // jetzt sind alle Dateien gelöscht; Zeitstempel an alle Prozesse veröffentlichen
                    DateTime clearedUtc = DateTime.UtcNow;
                    // A failed publish is ignored; other processes then keep their in-memory items
                    // until they save again.
                    try { IPCData.ErrorLogClearedUtc = clearedUtc; } catch { }
                    // jetzt wird der eigene Prozess gelöscht
                    lock (Instance._throttleLock)
                    {
                        Instance.Items.Clear();
                        Instance._throttleDictInitialized = false; // Index wird beim nächsten Add neu aufgebaut
                        Instance._throttleDict.Clear();
                        Instance._knownClearedUtc = clearedUtc;
                        Instance._clearedInitialized = true;
                    }
                    lock (Instance._clearedPollLock)
                    {
                        // Pushes the next IPC poll back by 2 s.
                        Instance._lastClearPollUtc = DateTime.Now; // nächste Abfrage erst nach Ablauf der Ratenbegrenzung
                    }
                    ret = string.IsNullOrEmpty(err);
                }
                catch
                {
                    System.Threading.Thread.Sleep(100);
                    continue;
                }
                break;
            }
            
            return ret;
        }

        /// <summary>
        /// Liefert den Pfad der Log-Datei der Anwendung
        /// </summary>
        /// <returns>Dateiname</returns>
        private static string GetFileName(ErrorLog.ApplicationNames applicationName) =>
            AppData.GetAppDataPath(String.Format(@"ErrorLog_{0}.json", applicationName));

        /// <summary>
        /// Never returns null: a missing or unreadable file or any exception gives an empty log;
        /// the 7-day pruning runs only after a successful load.
        /// </summary>
        public static ErrorLog Load(ErrorLog.ApplicationNames applicationName)
        {
            ErrorLog ret = new ErrorLog();
            try
            {
                if (new Classes.Serializer(GetFileName(applicationName)).Load(out ret))
                {
                    // Einträge älter als 7 Tage verwerfen
                    ret.Items.RemoveAll(item => (DateTime.Now - item.OccurrenceTime).TotalDays > 7);
                }
            }
            catch (Exception)
            {
                ret = new ErrorLog();
            }
            
            return ret ?? new ErrorLog();
        }

        /// <summary>
        /// Speichert das Log einer Anwendung
        /// </summary>
        public bool Save(ErrorLog.ApplicationNames applicationName, out string errorMessage) =>
            new Classes.Serializer(GetFileName(applicationName)).TrySave(this, out errorMessage, true);

        /// <summary>
        /// Erzeugt den Dateinamen für die Fehlermeldung
        /// </summary>
        public static string GetErrorReportFileName() => AppData.AppNamePlusVersion + "_" + SharedGlobalStrings.Fehlerbericht + ".txt";

        /// <summary>
        /// Builds one report section: the name, the repeated-error summary, the items as indented
        /// JSON and the name again.
        /// </summary>
        private static string GetOneApplicationItems(ErrorLog.ApplicationNames applicationName)
        {
            List<ErrorLogItem> items = ErrorLog.Load(applicationName).Items;

            // PadRight(23) extends the line break to 23 characters, so every JSON line after the
            // first gets the same indent.
            return $"{Environment.NewLine}{applicationName}{Environment.NewLine}" +
                   $"{Environment.NewLine}{GetRepeatedErrorsSummary(items)}" +
                   $"{JsonConvert.SerializeObject(items, Formatting.Indented).Replace(Environment.NewLine, Environment.NewLine.PadRight(23, ' ') ?? string.Empty)}{Environment.NewLine}" +
                   $"{Environment.NewLine}" +
                   $"{applicationName}{Environment.NewLine}" +
                   $"{Environment.NewLine}{Environment.NewLine}";
        }

        /// <summary>
        /// Groups by signature and counts distinct raw messages, so only signatures whose messages
        /// differ before normalisation appear. Example: "File 12" (OccurrenceCount 3) and "File 13"
        /// (1) give "x4 File 13 / 1 more" if "File 13" occurred last.
        /// </summary>
        public static string GetRepeatedErrorsSummary(List<ErrorLogItem> items)
        {
            var groups = (items ?? new List<ErrorLogItem>())
                .Where(i => i != null)
                .GroupBy(i => i.ThrottleSignature ?? string.Empty)
                .Select(g => new
                {
                    First = g.OrderByDescending(x => GetLastOccurrenceTime(x)).First().ExceptionMessage ?? string.Empty,
                    Count = g.Select(x => x.ExceptionMessage ?? string.Empty).Distinct().Count(),
                    Total = g.Sum(x => x.OccurrenceCount),
                    Min = g.Min(x => x.OccurrenceTime),
                    Max = g.Max(x => GetLastOccurrenceTime(x))
                })
                .Where(g => g.Count > 1)
                .OrderByDescending(g => g.Count)
                .ToList();

            if (groups.Count == 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder($"REPEATED ERRORS SUMMARY:{Environment.NewLine}");
            foreach (var g in groups)
            {
                string firstLine = (g.First ?? string.Empty).Replace("\r\n", "\n").Split('\n')[0].Trim();
                // Since only groups with Count > 1 remain, the " / n more" suffix always appears.
                string rest = g.Count > 1 ? $" / {g.Count - 1} more" : string.Empty;
                sb.AppendLine($"  x{g.Total} {firstLine}{rest}   [{g.Min:yyyy-MM-dd HH:mm} – {g.Max:yyyy-MM-dd HH:mm}]");
            }
            sb.AppendLine();
            return sb.ToString();
        }

        /// <summary>
        /// Zeitpunkt des letzten Auftretens; OccurrenceTime, wenn LastOccurrenceTime nicht gesetzt ist
        /// </summary>
        private static DateTime GetLastOccurrenceTime(ErrorLogItem item) =>
            item.LastOccurrenceTime > DateTime.MinValue ? item.LastOccurrenceTime : item.OccurrenceTime;

        /// <summary>
        /// ApplicationVersion aus dem letzten Processor-Eintrag mit gesetzter ApplicationVersion (null, wenn keine vorhanden ist)
        /// </summary>
        private static string GetProcessorAppVersion(List<ErrorLogItem> items)
        {
            if (items == null) return null;
            // Filters on ApplicationVersion, not on ApplicationName; the caller passes the items
            // of the Processor file.
            return items.Where(i => i != null && !string.IsNullOrEmpty(i.ApplicationVersion))
                        .OrderByDescending(i => GetLastOccurrenceTime(i))
                        .FirstOrDefault()?
                        .ApplicationVersion;
        }

        /// <summary>
        /// A given exception is first logged through Add; the save in Add runs on this thread
        /// unless another thread is already saving, and it is merged instead if it is throttled.
        /// </summary>
        public static void WriteErrorReport(Exception exception = null)
        {
            if (exception != null)
            {
                Instance.Add(new ErrorLogItem(exception, string.Empty));
            }

            string fileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), GetErrorReportFileName());
            // GetCallingAssembly names the assembly that called this method, and ToString(3)
            // prints major.minor.build.
            string callingApp = Assembly.GetCallingAssembly().GetName().Name;
            Version callingVer = Assembly.GetCallingAssembly().GetName().Version;
            // Read from disk, so the report reflects the Processor process's last save.
            string processorVer = GetProcessorAppVersion(ErrorLog.Load(ApplicationNames.Processor).Items);
            string s =
                $"{callingApp} v{callingVer.ToString(3)}{Environment.NewLine}" +
                $"Processor: v{processorVer ?? "?"}{Environment.NewLine}" +
                $"{Environment.NewLine}";
            // Only Main and Processor are included; the Service log is not part of the report.
            s += GetOneApplicationItems(ApplicationNames.Main);
            s += GetOneApplicationItems(ApplicationNames.Processor);
            s += string.Empty;
            // Overwrites any earlier report with the same name on the Desktop.
            System.IO.File.WriteAllText(fileName, s);
        }
    }
}
