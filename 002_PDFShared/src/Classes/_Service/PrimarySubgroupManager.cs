using PDFShared.Classes._CustomExceptions;
using PDFShared.Classes._Data;
using PDFShared.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;

namespace PDFShared.Classes._Service;

public class PrimarySubgroupManager
{
    private Profile _profile;
    private PDFInfo _primaryPDFInfo;
    private ProcessData _processData;
    private TempOCRProvider? _sharedTempOcrProvider;
    private FileGroupCandidateCache? _localFileGroupCandidateCache;

    // Zeit bei Start des Prozesses
    private readonly DateTime _startTimeUtc = DateTime.UtcNow;

    // Erstellungsdatum der Primärdatei, um dessen evtl. Abweichungen zu prüfen (falls gesetzt)
    private readonly DateTime _primaryFileCreationTimeUtc = DateTime.MinValue;

    // Dictionary mit den Ordnerpfaden als Schlüssel und den jeweils enthaltenen Dateien als Wert (Änderungsdatum und Länge dienen als zusätzliche eindeutige Merkmale neben dem Dateipfad)
    // Die Liste der jeweils enthaltenen Dateien wird beim ersten Aufruf mit allen enthaltenen Dateien gefüllt und beim zweiten Aufruf erneut abgefragt um zu prüfen ob zwischenzeitlich Dateien hinzugefügt wurden.
    // Sub-Ordner werden dabei je nach Profileinstellung berücksichtigt
    private readonly Dictionary<(string Key, SearchOption Value), HashSet<(string Key, DateTime Value1, long Value2)>> _filesByMonitoredFolder = [];

    // Liste der Dateipfade der Dateien die zur Untergruppe gehören
    private readonly HashSet<string> _matchingFilePaths = new(StringComparer.OrdinalIgnoreCase);

    // Dictionary mit den Regelinformationen der Dokumenttrennungsregeln als Schlüssel und den Inhalten der jeweiligen Primärdatei als Wert, um diese mit den Inhalten der zu vergleichenden Dateien abzugleichen und nur passende Dateien abzuspeichern
    private readonly Dictionary<RuleInfo, string> _primaryRuleValues = [];

    public PrimarySubgroupManager(Profile profile, PDFInfo primaryPDFInfo, ProcessData processData, DateTime startTimeUtc)
    {
        _profile = profile;
        _primaryPDFInfo = primaryPDFInfo;
        _processData = processData;

        // Erstellungsdatum ermitteln, um es mit den Erstellungsdaten evtl. weiterer vorgefundener Dateien zu vergleichen
        _primaryFileCreationTimeUtc = File.GetCreationTimeUtc(_primaryPDFInfo.CurrentPath.GetFullPath());

        // Ggf. die konkrete Startzeit überschreiben
        _startTimeUtc = startTimeUtc;

        // Primärdatei gleich mit den zur Untergruppe gehörenden Dateien verknüpfen
        _matchingFilePaths.Add(_primaryPDFInfo.CurrentPath.GetFullPath());

        #region Den Inhalt der Primärdatei abfragen (dieser dient im nächsten Schritt als Vergleich, welche weiteren Dateien hinzugefügt werden dürfen und welche nicht)

        try
        {
            DataExtractionManager dataExtractionManager = new();

            dataExtractionManager.TryGetDataExtractionResults(_profile, _primaryPDFInfo, out List<DataExtractionResult> dataExtractionResults, out string failureMessage);

            // A non-empty failure message aborts construction. The catch below rewraps it with the
            // file name.
            if (!string.IsNullOrEmpty(failureMessage))
            {
                throw new FileGroupException(failureMessage);
            }

            // Ausgelesene Daten aller Regeln, die zur Dokumenttrennung ausgewählt wurden (es können mehrere sein, auch mit verschiedenen Methoden!)
            foreach (RuleInfo ruleInfo in _profile.FileGroup.CheckedRuleInfos)
            {
                // Rules are matched by ID or by name. The first result that fits either one wins.
                DataExtractionResult? dataExtractionResult = dataExtractionResults.FirstOrDefault(dar => dar.Rule.General.Id == ruleInfo.ID || dar.Rule.General.Name == ruleInfo.Name);

                if (dataExtractionResult != null)
                {
                    // A rule with no extraction result for the primary file is left out of the
                    // dictionary. Add throws if CheckedRuleInfos contains the same RuleInfo twice.
                    _primaryRuleValues.Add(ruleInfo, dataExtractionResult.Value);
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure while reading the primary file, including the FileGroupException above,
            // is reported with the primary file's name.
            throw new FileGroupException(SharedGlobalStrings.FehlerBeimLesenEinerDatei + Constants.WRAP_CHAR + Path.GetFileName(_primaryPDFInfo.CurrentPath.GetFullPath()) + Constants.WRAP_CHAR + Environment.NewLine + (ex.InnerException ?? ex).Message, ex);
        }

        #endregion
    }

    #region Properties

    /// <summary>
    /// Die TempOCRProvider-Instanz des übergeordneten Prozesses, damit dessen pdfium-Session für OCR-Profile
    /// der Evaluations wiederverwendet werden kann statt bei jeder Evaluation neue Instanzen zu erstellen. Null = kein geteilter Provider vorhanden
    /// </summary>
    public TempOCRProvider? SharedTempOcrProvider
    {
        get => _sharedTempOcrProvider;
        set => _sharedTempOcrProvider = value;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Dateiliste der Untergruppe zurückgeben
    /// </summary>
    public List<string> GetMatchingFiles()
    {
        return Sorting.GetFileListSorted(_matchingFilePaths);
    }

    /// <summary>
    /// Anzahl der Untergruppen-Dateien zurückgeben
    /// </summary>
    /// <returns></returns>
    public int GetNumberOfMatchingFiles()
    {
        return _matchingFilePaths.Count;
    }

    /// <summary>
    /// Beispieldateien hinzufügen
    /// </summary>
    /// <param name="exampleFiles"></param>
    public void AddMatchingExampleFiles(List<string> exampleFiles)
    {
        exampleFiles.ForEach(AddExampleFile);
    }

    /// <summary>
    /// Alle überwachten Ordner durchsuchen und deren Dateien einmalig als ZwischenListe hinzufügen, um diese per IsNewFile-Aufruf später abzufragen
    /// </summary>
    public void FillFilePathsByMonitoredFolder()
    {
        // Single-file subgroups never scan folders, so the set stays empty and
        // PerformInitialCheckOfFiles does nothing.
        if (!_profile.FileGroup.PrimarySubgroupCanContainMultipleFiles)
        {
            return;
        }

        SearchOption searchOption = GetSearchOption();

        foreach (string? monitoredFolderPath in _profile.MonitoredFolders.Paths)
        {
            if (!_filesByMonitoredFolder.ContainsKey((monitoredFolderPath, searchOption)))
            {
                HashSet<(string, DateTime, long)> hashSet = [];

                // The key is added before the scan, so a folder that fails to enumerate stays
                // registered with an empty or partial set.
                _filesByMonitoredFolder.Add((monitoredFolderPath, searchOption), hashSet);

                // Der überwachte Ordner kann ein Netzlaufwerk sein,
                // das im Dienst-Kontext (SYSTEM, Session 0) nicht zuverlässig
                // aufgelöst wird — Pfad zuerst ans effektive Ziel mappen.
                string fileMonitoringFolderPath = DriveMappingResolver.Instance.Resolve(monitoredFolderPath);

                try
                {
                    // This only validates the path format and surfaces the error with the folder
                    // name. Whether the folder exists is only found out when the enumeration below
                    // runs.
                    new DirectoryInfo(fileMonitoringFolderPath);
                }
                catch (Exception ex)
                {
                    throw new FileGroupException(SharedGlobalStrings.FehlerBeimLesenEinesOrdners + Constants.WRAP_CHAR + monitoredFolderPath + Constants.WRAP_CHAR + Environment.NewLine + (ex.InnerException ?? ex).Message, ex);
                }

                foreach (FileInfo fileInfo in new DirectoryInfo(fileMonitoringFolderPath).EnumerateFiles(Constants.ALL_WILDCARD, searchOption))
                {
                    if (!GetIsKnownFile(fileInfo))
                    {
                        hashSet.Add((fileInfo.FullName, fileInfo.LastWriteTimeUtc, fileInfo.Length));
                    }

                    // Stopping here leaves the folder's set partly filled, and the key is already
                    // registered, so a later call does not scan that folder again.
                    if (GetShouldStopNow())
                    {
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hinzugekommene Dateien in den überwachten Ordnern prüfen ob sie zur Untergruppe passen
    /// </summary>
    public void PerformInitialCheckOfFiles()
    {
        //Zwischenliste nach Änderungsdatum sortiert durchlaufen um die neuesten Dateien zuerst zu prüfen
        foreach ((string Key, SearchOption Value) key in _filesByMonitoredFolder.Keys)
        {
            // The newest files are checked first within each folder. Folders themselves are
            // visited in dictionary order.
            foreach ((string FilePath, DateTime Value1, long Value2) in _filesByMonitoredFolder[key].OrderByDescending(f => f.Value1))
            {
                CheckFile(FilePath, Value2, Value1);
            }
        }
    }

    /// <summary>
    /// Neue Dateien in den überwachten Ordnern prüfen ob sie zur Untergruppe passen
    /// </summary>
    public void CheckNewFiles()
    {
        // This must match the guard in FillFilePathsByMonitoredFolder, since the dictionary is
        // only filled when that guard passes.
        if (!_profile.FileGroup.PrimarySubgroupCanContainMultipleFiles)
        {
            return;
        }

        SearchOption searchOption = GetSearchOption();

        foreach (string? monitoredFolderPath in _profile.MonitoredFolders.Paths)
        {
            // FillFilePathsByMonitoredFolder must have run with the same folder list and search
            // option first; otherwise this lookup throws KeyNotFoundException.
            HashSet<(string, DateTime, long)> hashSet = _filesByMonitoredFolder[(monitoredFolderPath, searchOption)];

            // Der überwachte Ordner kann ein Netzlaufwerk sein,
            // das im Dienst-Kontext (SYSTEM, Session 0) nicht zuverlässig
            // aufgelöst wird — Pfad zuerst ans effektive Ziel mappen.
            string fileMonitoringFolderPath = DriveMappingResolver.Instance.Resolve(monitoredFolderPath);

            try
            {
                new DirectoryInfo(fileMonitoringFolderPath);
            }
            catch (Exception ex)
            {
                throw new FileGroupException(SharedGlobalStrings.FehlerBeimLesenEinesOrdners + Constants.WRAP_CHAR + monitoredFolderPath + Constants.WRAP_CHAR + Environment.NewLine + (ex.InnerException ?? ex).Message, ex);
            }

            foreach (FileInfo fileInfo in new DirectoryInfo(fileMonitoringFolderPath).EnumerateFiles(Constants.ALL_WILDCARD, searchOption))
            {
                (string FilePath, DateTime Value1, long Value2) file = (fileInfo.FullName, fileInfo.LastWriteTimeUtc, fileInfo.Length);

                // A file counts as new when its path, last write time or length differs from the
                // stored tuple, so a file rewritten in place is checked again.
                if (!hashSet.Contains(file) && !GetIsKnownFile(fileInfo))
                {
                    hashSet.Add(file);

                    CheckFile(fileInfo.FullName, fileInfo.Length, fileInfo.LastWriteTimeUtc);
                }

                if (GetShouldStopNow())
                {
                    return;
                }
            }
        }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Prüfen ob die Datei zur Untergruppe gehört und diese ggf. hinzufügen
    /// </summary>
    private void CheckFile(string filePath, long? length, DateTime? lastWriteTimeUtc)
    {
        try
        {
            // Cache bevorzugen: liegt das Ergebnis schon vor (parallel laufender FILEMON-Prozess
            // oder gleiche Datei von 2 Ordnern), die gesamte Evaluation überspringen. Fehlt es,
            // wird im Lock evaluiert (etwaige Waits für gerade startendes OCR eingerechnet)
            FileGroupCandidateCache.Entry fileGroupCandidateCacheEntry =
                length.HasValue && lastWriteTimeUtc.HasValue
                    ? GetFileGroupCandidateCache().GetOrEvaluate(_profile, filePath, length.Value, lastWriteTimeUtc.Value, () => FileGroupCandidateCache.Evaluate(_profile, filePath, SharedTempOcrProvider))
                    : GetFileGroupCandidateCache().GetOrEvaluate(_profile, filePath, () => FileGroupCandidateCache.Evaluate(_profile, filePath, SharedTempOcrProvider));

            string readErrorMsg = fileGroupCandidateCacheEntry.ReadErrorMsg;

            // Prüfung zur unterschiedlichen Erstellungszeitpunkt
            // true wenn es keine Rolle spielt oder die Anzahl der Sekunden zwischen Erstellungszeitpunkt Primärdatei und aktueller Datei kleiner bzw. gleich dem max. Wert
            bool ShouldProcessCreationDateDeviationIfSet() => _profile.FileGroup.CreationDateDeviation == FileGroup.CreationDateDeviations.Unlimited || Math.Abs((_primaryFileCreationTimeUtc - File.GetCreationTimeUtc(filePath)).TotalSeconds) <= _profile.FileGroup.MaxCreationDateDeviation;

            // The creation time check runs only after a clean read. A mismatch in time is not an
            // error, so readErrorMsg stays empty and the file is just skipped.
            if (string.IsNullOrEmpty(readErrorMsg) && ShouldProcessCreationDateDeviationIfSet())
            {
                // Each stage replaces readErrorMsg with its own message. Only the message from the
                // last stage that ran decides whether an exception is thrown.
                readErrorMsg = fileGroupCandidateCacheEntry.FilterErrorMsg;

                if (fileGroupCandidateCacheEntry.FilterIsValid)
                {
                    // Werte der zu prüfenden Regeln vergleichen (Methode und Suchparameter)
                    readErrorMsg = fileGroupCandidateCacheEntry.ExtractionErrorMsg;

                    if (fileGroupCandidateCacheEntry.ExtractionSucceeded)
                    {
                        // Alle geprüften Regeln müssen vorhanden sein und den gleichen Wert aufweisen wie die entsprechende Primärdateiregel
                        bool allDataEqual = true;

                        foreach (RuleInfo ruleInfo in _profile.FileGroup.CheckedRuleInfos)
                        {
                            DataExtractionResult? dataExtractionResult = fileGroupCandidateCacheEntry.ExtractionResults.FirstOrDefault(dar => dar.Rule.General.Id == ruleInfo.ID || dar.Rule.General.Name == ruleInfo.Name);

                            if (dataExtractionResult == null || !_primaryRuleValues.TryGetValue(ruleInfo, out string? primaryValue))
                            {
                                // A rule missing from the candidate or from the primary file's
                                // results means the file does not match.
                                allDataEqual = false;
                            }
                            else
                            {
                                allDataEqual &= primaryValue == dataExtractionResult.Value;
                            }
                        }

                        if (allDataEqual)
                        {
                            _matchingFilePaths.Add(filePath);
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(readErrorMsg))
            {
                throw new FileGroupException(readErrorMsg);
            }
        }
        catch (Exception ex)
        {
            // Every failure, including the FileGroupException thrown above, is wrapped again with
            // the file name. The message shows the inner exception's text when there is one.
            throw new FileGroupException(SharedGlobalStrings.FehlerBeimLesenEinerDatei + Constants.WRAP_CHAR + Path.GetFileName(filePath) + Constants.WRAP_CHAR + Environment.NewLine + (ex.InnerException ?? ex).Message, ex);
        }
    }

    #endregion

    #region FileGroupCandidateCache-Hilfsmethoden

    /// <summary>
    /// Den Dateigruppen-Candidate-Cache des Daten-Objekts (übergeordneter Prozess) holen.
    /// Gibt es keinen, wird ein prozesslokaler Ersatz erzeugt
    /// </summary>
    private FileGroupCandidateCache GetFileGroupCandidateCache()
    {
        // The process-wide cache is preferred so results are reused across processes. The local
        // fallback is created once and kept for this instance.
        return _processData?.FileGroupCandidateCache ?? (_localFileGroupCandidateCache ??= new FileGroupCandidateCache());
    }

    #endregion

    #region Weitere private Methoden

    /// <summary>
    /// Prüfen ob noch weiter auf Untergruppen-Dateien gewartet werden soll (Wartezeit noch nicht überschritten)
    /// </summary>
    public bool GetShouldWaitLonger()
    {
        if (!_profile.FileGroup.PrimarySubgroupCanContainMultipleFiles)
        {
            return false;
        }

        // The wait is measured from the start time passed to the constructor, not from when the
        // object was created.
        return (DateTime.UtcNow - _startTimeUtc).TotalSeconds < _profile.FileGroup.MaxWaitingTimeInSeconds;
    }

    /// <summary>
    /// Die Option welche Unterordner durchsucht werden sollen
    /// </summary>
    private SearchOption GetSearchOption()
    {
        return _profile.MonitoredFolders.IncludingSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
    }

    /// <summary>
    /// Prüfung ob die Datei bereits bekannt ist und daher ignoriert wird
    /// </summary>
    private bool GetIsKnownFile(FileInfo fileInfo)
    {
        if (_profile.FileGroup.IncludeAlreadyKnownFiles)
        {
            // With IncludeAlreadyKnownFiles set, automatic runs never treat a file as known.
            // Manual and test runs still exclude their own listed files.
            if (_processData.ProcessType == ProcessedItem.ItemProcessType.Regular || _processData.ProcessType == ProcessedItem.ItemProcessType.Retry)
            {
                //Auto oder Retry (bereits bekannte Dateien werden einbezogen)
                return false;
            }

            //Manuell oder Junit (hier prüfen wir auch noch die manuell oder JUnit hinzugefügte Dateiliste)
            return _processData.KnownPrimarySubgroupFiles.Contains(fileInfo.FullName);
        }

        if (_processData.ProcessType == ProcessedItem.ItemProcessType.Regular || _processData.ProcessType == ProcessedItem.ItemProcessType.Retry)
        {
            //Auto oder Retry (wir prüfen nur noch die bekannten Dateiliste)
            return FileHashes.Instance.GetContainsKey(fileInfo.FullName, fileInfo.Length, fileInfo.LastWriteTimeUtc);
        }

        //Manuell oder JUnit (hier prüfen wir auch noch die manuell oder JUnit hinzugefügte Dateiliste)
        return _processData.KnownPrimarySubgroupFiles.Contains(fileInfo.FullName);
    }

    private void AddExampleFile(string filePath)
    {
        // Example files skip the known-file and new-file checks and go straight to evaluation.
        CheckFile(filePath, null, null);
    }

    /// <summary>
    /// Ob der Prozess JETZT beendet werden soll (es gibt ein aktuelles Stopp-Kommando oder dieser Prozess wird für einen Neustart heruntergefahren)
    /// </summary>
    /// <returns></returns>
    private bool GetShouldStopNow()
    {
        return ShutdownWatcher.Instance.IsShuttingDown || _processData.GetPostProcessingWasCancelled();
    }

    #endregion
}
