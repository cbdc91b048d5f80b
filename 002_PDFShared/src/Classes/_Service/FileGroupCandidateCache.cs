/*
 * Caches, per profile, the outcome of checking a PDF file (read error, filter result and data
 * extraction). The key is profile id and secondary id, the lowercased path, the size and the last
 * write time, so a changed file gets a new key. GetOrEvaluate looks up the key under a lock, runs
 * the given delegate outside the lock and then stores its result. Evaluate builds such an Entry
 * directly, and Entry holds the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PDFShared.Classes._Data;

namespace PDFShared.Classes._Service
{
    public class FileGroupCandidateCache
    {
        /// <summary>
        /// When a store finds this many entries, the whole dictionary is cleared first, so it holds
        /// between 1 and 50000 entries.
        /// </summary>
        public const int cMaxEntries = 50000;

        /// <summary>
        /// Counts each delegate run made through GetOrEvaluate, whether cached or not; cache hits
        /// do not count.
        /// </summary>
        private int _EvaluationCount;
        private readonly Dictionary<(int ProfileId, Guid ProfileSecondaryId, string NormalizedPath, long Size, long LastWriteUtcTicks), Entry> _entries = new Dictionary<(int, Guid, string, long, long), Entry>();
        private readonly object _lock = new object();

        public FileGroupCandidateCache()
        {
        }

        public int EvaluationCount => _EvaluationCount;

        private void SetEvaluationCount(int value)
        {
            _EvaluationCount = value;
        }

        public int Count
        {
            get
            {
                lock (_lock)
                {
                    return _entries.Count;
                }
            }
        }

        /// <summary>
        /// Reads size and last write time from disk. If the file is missing or cannot be read, the
        /// delegate runs without caching but is still counted.
        /// </summary>
        public Entry GetOrEvaluate(Profile profile, string filePath, Func<Entry> evaluate)
        {
            if (!TryBuildKey(profile, filePath, out var key))
            {
                lock (_lock)
                {
                    var count = EvaluationCount;
                    SetEvaluationCount(count + 1);
                }
                return evaluate();
            }
            return GetOrEvaluate(key, evaluate);
        }

        /// <summary>
        /// Takes size and time from the caller, so no file access is done here.
        /// </summary>
        public Entry GetOrEvaluate(Profile profile, string filePath, long size, DateTime lastWriteUtc, Func<Entry> evaluate)
        {
            var key = BuildKey(profile, filePath, size, lastWriteUtc);
            return GetOrEvaluate(key, evaluate);
        }

        /// <summary>
        /// The delegate runs outside the lock so a slow evaluation does not block other lookups.
        /// Two threads missing the same key may both evaluate, and the later store overwrites the
        /// earlier one.
        /// </summary>
        private Entry GetOrEvaluate((int ProfileId, Guid ProfileSecondaryId, string NormalizedPath, long Size, long LastWriteUtcTicks) key, Func<Entry> evaluate)
        {
            lock (_lock)
            {
                if (_entries.TryGetValue(key, out var existing))
                {
                    return existing;
                }
            }

            var value = evaluate();

            lock (_lock)
            {
                var count = EvaluationCount;
                SetEvaluationCount(count + 1);

                if (_entries.Count >= cMaxEntries)
                {
                    _entries.Clear();
                }

                _entries[key] = value;
            }

            return value;
        }

        private static bool TryBuildKey(Profile profile, string filePath, out (int ProfileId, Guid ProfileSecondaryId, string NormalizedPath, long Size, long LastWriteUtcTicks) key)
        {
            key = default;

            try
            {
                var fileInfo = new FileInfo(filePath);

                if (!fileInfo.Exists)
                {
                    return false;
                }

                key = BuildKey(profile, filePath, fileInfo.Length, fileInfo.LastWriteTimeUtc);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A null profile or General gives id -1 and Guid.Empty, and a null path becomes an empty
        /// string; lowercasing with the invariant culture lets paths differing only in case share
        /// an entry.
        /// </summary>
        private static (int ProfileId, Guid ProfileSecondaryId, string NormalizedPath, long Size, long LastWriteUtcTicks) BuildKey(Profile profile, string filePath, long size, DateTime lastWriteUtc)
        {
            return (
                profile?.General?.Id ?? -1,
                profile?.General?.SecondaryId ?? Guid.Empty,
                (filePath ?? string.Empty).ToLowerInvariant(),
                size,
                lastWriteUtc.Ticks
            );
        }

        /// <summary>
        /// Stops at the first failure: a read error fills only ReadErrorMsg, and a failed filter
        /// skips extraction. A shared OCR provider is used when given; otherwise one is created
        /// here and disposed at the end.
        /// </summary>
        public static Entry Evaluate(Profile profile, string filePath, TempOCRProvider sharedTempOcrProvider = null)
        {
            var result = new Entry();

            var pdf = new PDFInfo(filePath, -1, out var readError, true);
            result.ReadErrorMsg = readError ?? string.Empty;

            if (!string.IsNullOrEmpty(result.ReadErrorMsg))
            {
                return result;
            }

            using (var ownTempOcrProvider = sharedTempOcrProvider == null ? new TempOCRProvider() : null)
            {
                var extractionManager = new DataExtractionManager
                {
                    TempOCRProvider = sharedTempOcrProvider ?? ownTempOcrProvider
                };

                result.FilterIsValid = profile.Filter.IsValidFile(pdf, new ExtractionFilterContext(profile, extractionManager), out var filterError, out _);
                result.FilterErrorMsg = filterError ?? string.Empty;

                if (!result.FilterIsValid)
                {
                    return result;
                }

                result.ExtractionSucceeded = extractionManager.TryGetDataExtractionResults(profile, pdf, out var extractionResults, out var extractionError);
                result.ExtractionErrorMsg = extractionError ?? string.Empty;
                // Null results are replaced by an empty list so callers can always enumerate them.
                result.ExtractionResults = extractionResults ?? new List<DataExtractionResult>();

                return result;
            }
        }

        /// <summary>
        /// Its strings start empty and its list starts empty, so an Entry returned early has no
        /// null members apart from what callers set.
        /// </summary>
        public class Entry
        {
            private bool _FilterIsValid;
            private bool _ExtractionSucceeded;
            private string _ReadErrorMsg = string.Empty;
            private string _FilterErrorMsg = string.Empty;
            private string _ExtractionErrorMsg = string.Empty;
            private List<DataExtractionResult> _ExtractionResults = new List<DataExtractionResult>();

            public Entry()
            {
            }

            public string ReadErrorMsg { get => _ReadErrorMsg; set => _ReadErrorMsg = value; }
            public bool FilterIsValid { get => _FilterIsValid; set => _FilterIsValid = value; }
            public string FilterErrorMsg { get => _FilterErrorMsg; set => _FilterErrorMsg = value; }
            public bool ExtractionSucceeded { get => _ExtractionSucceeded; set => _ExtractionSucceeded = value; }
            public string ExtractionErrorMsg { get => _ExtractionErrorMsg; set => _ExtractionErrorMsg = value; }
            public List<DataExtractionResult> ExtractionResults { get => _ExtractionResults; set => _ExtractionResults = value; }
        }
    }
}
