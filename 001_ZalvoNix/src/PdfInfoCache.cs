using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Isam.Esent.Collections.Generic;
using Newtonsoft.Json;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;

/// <summary>
/// Manages log previous processed and captured messages.
/// </summary>
public sealed class PdfInfoCache
{
    /// <summary>
    /// Not actually a singleton but using the standard setup.
    /// </summary>
    public static readonly PdfInfoCache Instance = new PdfInfoCache();
    /// <summary>
    /// Flags whether cache is active.
    /// </summary>
    public bool IsLoaded;
    private readonly Dictionary<int, PDFInfo> _cache = new Dictionary<int, PDFInfo>();
    private readonly object _syncRoot = new object();

    /// <summary>
    /// Loads the cache from the log db and clears the standalone cache on the file system.
    /// </summary>
    public void Initialize()
    {
        try
        {
            // If the application is currently running, then we want to
            // shut it down so that we can work on the cache files
            if (AppData.GetProcessCount(ResourceStrings2.Lookup(-734790475)) > 0)
            {
                // Stops the running copy so it releases the store files before they are opened
                // here.
                AppData.KillProcess(ResourceStrings2.Lookup(-734790475));
                if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath(ResourceStrings2.Lookup(-734790645))))
                {
                    bool fileAvailable;
                    FileHelper.WaitUntilFileIsAvailable(
                        Path.Combine(
                            AppData.GetAppDataPath(ResourceStrings2.Lookup(-734790645)), 
                            ResourceStrings2.Lookup(-734789928)
                                ),
                        out fileAvailable,
                        10
                        );
                }
            }

            // Building the cache may still be very expensive --
            // so only entries with processed items are kept, and the cache
            // is trimmed to the configured maximum number of entries while loading.
            if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath(ResourceStrings2.Lookup(-734790645))))
            {
                var cnt = 0;
                using (var persistentDictionary =
                    new PersistentDictionary<int, string>(AppData.GetAppDataPath(ResourceStrings2.Lookup(-734790645))))
                {
                    // Repeated calls start from an empty cache rather than merging.
                    _cache.Clear();
                    foreach (var kvp in persistentDictionary)
                    {
                        var logEntry = JsonConvert.DeserializeObject<PDFInfo>(kvp.Value);
                        // An entry that deserializes to null throws here, and the catch below ends
                        // the whole load with a partial cache and IsLoaded still false.
                        if (!logEntry.IsLegacyMessage && logEntry.ProcessedItems.Any())
                        {
                            _cache.Add(kvp.Key, logEntry);
                            // Trims at the 1st, 1001st, 2001st... added entry so memory stays
                            // bounded during a large load instead of only at the end.
                            if (cnt++%1000 == 0) 
                                CheckMaxSize();
                        }
                    }
                }

                // CheckMaxSize will only process if it is over specified amount.
                CheckMaxSize();
            }

            // Clear the standalone cache but keep the db file.
            if (PersistentDictionaryFile.Exists(AppData.GetAppDataPath(ResourceStrings2.Lookup(-734789895))))
            {
                using (var persistentDictionary =
                    new PersistentDictionary<int, string>(AppData.GetAppDataPath(ResourceStrings2.Lookup(-734789895))))
                {
                    // Only the contents are removed; the store files stay for the next Reload.
                    persistentDictionary.Clear();
                    persistentDictionary.Flush();
                }
            }

            // Must be set before Reload, which returns at once while IsLoaded is false.
            IsLoaded = true;
            Reload();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }

    /// <summary>
    /// Limits the size of the cache list for memory and performance.
    /// </summary>
    private void CheckMaxSize()
    {
        if (_cache.Count <= Options.Instance.Log.MaxNumberOfLogEntriesDisplayed)
            return;

        // Drops the entries whose newest ProcessedDate is oldest, as many as exceed the maximum.
        // With a maximum of 500 and 520 entries, the 20 oldest go. Removal goes by PDFInfo.Id, so
        // it only shrinks the cache where Id equals the dictionary key.
        var target = new HashSet<int>(_cache.Values
            .Where(i => i.ProcessedItems.Any())
            .OrderBy(m => m.ProcessedItems.Max(n => n.ProcessedDate))
            .Select(m => m.Id)
            .Take(
                _cache.Count - Options.Instance.Log.MaxNumberOfLogEntriesDisplayed
            )
        );

        // Entries with no processed items are removed too, but only when the count is over the
        // maximum; otherwise the early return leaves them in.
        target.UnionWith(
            _cache.Values
                .Where(i => !i.ProcessedItems.Any())
                .Select(m => m.Id)
        );

        foreach (var key in target)
        {
            _cache.Remove(key);
        }
    }

    /// <summary>
    /// Reads the standalone cache db into the cache and then clears it.
    /// </summary>
    public void Reload()
    {
        if (!IsLoaded || !PersistentDictionaryFile.Exists(AppData.GetAppDataPath(ResourceStrings2.Lookup(-734789895))))
            return;

        var attempts = 0;
        var success = false;
        do
        {
            try
            {
                lock (_syncRoot)
                {
                    bool fileAvailable;
                    FileHelper.WaitUntilFileIsAvailable(
                        Path.Combine(
                            AppData.GetAppDataPath(ResourceStrings2.Lookup(-734789895)), 
                            ResourceStrings2.Lookup(-734789928)
                            ),
                        out fileAvailable,
                        10
                        );
                    using (var persistentDictionary =
                        new PersistentDictionary<int, string>(AppData.GetAppDataPath(ResourceStrings2.Lookup(-734789895))))
                    {
                        var cnt = 0;
                        CheckMaxSize();
                        foreach (var kvp in persistentDictionary)
                        {
                            var logEntry = JsonConvert.DeserializeObject<PDFInfo>(kvp.Value);
                            // Staged entries overwrite cached ones with the same key and are not
                            // filtered by processed items, unlike the initial load.
                            if (_cache.ContainsKey(kvp.Key))
                                _cache[kvp.Key] = logEntry;
                            else
                                _cache.Add(kvp.Key, logEntry);

                            if (cnt++%1000 == 0) 
                                CheckMaxSize();
                        }
                        CheckMaxSize();

                        // BLOW IT AWAY
                        persistentDictionary.Clear();
                        persistentDictionary.Flush();
                        // Set only after the staging store is cleared and flushed, so any failure
                        // before that is retried.
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                // Up to 5 failed attempts, 200 ms apart; after the fifth the staging store is left
                // as it is.
                attempts++;
                Thread.Sleep(200);
            }

        } // Keep trying until we are successful, but don't try too many times.
        while (!success && attempts < 5);
    }

    /// <summary>
    /// Attempts to find an item in the cache -- very simple key/value pair.
    /// </summary>
    /// <param name="id">
    /// The key of ths dictionary which corresponds to the Id of the PDFInfo entry in our db.
    /// </param>
    /// <param name="result">
    /// Provides the outgoing item we asked for, if found.
    /// </param>
    /// <returns>
    /// Whether we found it or not.
    /// </returns>
    public bool TryGetInfo(int id, out PDFInfo result)
    {
        // A key mapped to a null value is reported as not found.
        result = null;

        lock (_syncRoot)
        {
            try
            {
                if (_cache.ContainsKey(id))
                    result = _cache[id];
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
        return result != null;
    }

    /// <summary>
    /// Just enumerates the cache
    /// </summary>
    public IEnumerable<PDFInfo> EnumerateInfos()
    {
        // The lock is taken when enumeration starts and held until the caller finishes or disposes
        // the enumerator, so a long or abandoned loop blocks Reload and TryGetInfo on other
        // threads. The same thread can still enter the lock, so changing the cache inside the loop
        // throws.
        lock (_syncRoot)
        {
            foreach (var value in _cache.Values)
            {
                yield return value;
            }
        }
    }
}
