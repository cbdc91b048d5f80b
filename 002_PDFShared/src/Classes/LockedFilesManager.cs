/*
 * Keeps a list of file-path entries that is persisted through a serializer to an app-data location
 * named after the class, and a static instance is loaded from it when the type is first used.
 * Adding and removing match paths case-insensitively, and they save only when the list actually
 * changes. The refresh methods drop entries whose file no longer exists or is no longer reported
 * locked by FileHelper, then save. All mutations run under one static lock, and Save takes the
 * same lock again, which is allowed because C# locks are re-entrant on the same thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PDFShared.Classes;

public class LockedFilesManager
    {
        public LockedFilesManager()
        { 
        }

        /// <summary>
        /// Give me this Object in SingleTone (should be only one in whole project)
        /// </summary>
        public static readonly LockedFilesManager Instance = Load();

        /// <summary>
        /// Locker for Safety
        /// </summary>
        private static readonly object _lock = new object();


        /// <summary>
        /// The list is used in place, so callers that read Items outside the lock can see it change
        /// or be replaced by a refresh.
        /// </summary>
        private List<LockedFileInfo> _items = [];

        public List<LockedFileInfo> Items
        {
            get => _items;
            set => _items = value;
        }

        #region Public

        /// <summary>
        /// Any exception from reading or deserializing is swallowed, and a null result becomes an
        /// empty manager, so a missing or corrupt store starts empty.
        /// </summary>
        public static LockedFilesManager Load()
        {
            var instance = new LockedFilesManager();
            try
            {
                new Serializer(AppData.GetAppDataPath(nameof(LockedFilesManager))).Load(out instance);
            }
            catch
            {
                // ignored
            }
            return instance ?? new LockedFilesManager();
        }
        
        public void Save()
        {
            lock (_lock)
            {
                if (!new Serializer(AppData.GetAppDataPath(nameof(LockedFilesManager)))
                        .TrySave(this, out var errorMsg, true))
                    ErrorLog.Instance.Add(new ErrorLogItem(new Exception(errorMsg), nameof(Load)));

            }
            
        }

        /// <summary>
        /// Null or empty paths are ignored, and a path that is already present in any letter case
        /// is not added twice or saved again.
        /// </summary>
        public void AddLockedFile(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            lock (_lock)
            {
                if (!Items.Any(x => string.Equals(x.Path, path, StringComparison.OrdinalIgnoreCase)))
                {
                    Items.Add(new LockedFileInfo(path));
                    Save();
                }
            }
        }


        public void RemoveLockedFile(string path)
        {
            if (string.IsNullOrEmpty(path))
                return; 

            lock (_lock)
            {
                // RemoveAll returns how many entries matched, so an unknown path leaves the stored
                // file untouched.
                var removed = Items.RemoveAll(x =>
                    string.Equals(x.Path, path, StringComparison.OrdinalIgnoreCase));

                if (removed > 0)
                {
                    Save();
                }
            }
        }
        public void RefreshLockedFiles()
        {
            lock (_lock)
            {
                if (Items.Count == 0)
                    return;

                // An entry survives only if its file exists and is still locked. For example, with
                // three entries where one file was deleted, two remain, Items is replaced and the
                // store is saved.
                var alive = Items
                    .Where(x => System.IO.File.Exists(x.Path) && FileHelper.GetIsFileLocked(x.Path))
                    .ToList();

                if (alive.Count != Items.Count)
                {
                    Items = alive;
                    Save();
                }
            }
        }
        public bool ReloadAndRefreshLockedFiles()
        {
            lock (_lock)
            {
                // The old list reference is kept so it can be compared with the freshly loaded
                // entries, which replace any in-memory changes not yet saved.
                var oldItems = Items;

                
                Items = Load().Items;

                // so sánh list trước và sau
                bool changed = !IsSameList(oldItems, Items);

                if (Items.Count > 0)
                {
                    var alive = Items
                        .Where(x => System.IO.File.Exists(x.Path) && FileHelper.GetIsFileLocked(x.Path))
                        .ToList();

                    if (alive.Count != Items.Count)
                    {
                        Items = alive;
                        Save();
                        changed = true;
                    }
                }

                // This is true if the stored list differed from memory or if any entry was pruned.
                return changed;
            }
        }
        /// <summary>
        /// This does the same work as RefreshLockedFiles on a thread-pool thread, and it returns
        /// whether any entry was pruned.
        /// </summary>
        public Task<bool> RefreshLockedFilesAsync()
        {
            return Task.Run(() =>
            {
                lock (_lock)
                {
                    if (Items.Count == 0)
                        return false;

                    var oldCount = Items.Count;

                    var alive = Items
                        .Where(x => System.IO.File.Exists(x.Path) && FileHelper.GetIsFileLocked(x.Path))
                        .ToList();

                    if (alive.Count != oldCount)
                    {
                        Items = alive;
                        Save();
                        return true;
                    }

                    return false;
                }
            });
        }
        public Task<bool> ReloadAndRefreshLockedFilesAsync()
        {
            return Task.Run(() => ReloadAndRefreshLockedFiles());
        }


        /// <summary>
        /// Lists are the same when their counts match and every path in list1 appears in list2,
        /// ignoring case and treating a null path as empty. For example, "A.pdf" and "b.pdf" match
        /// "B.PDF" and "a.pdf".
        /// </summary>
        private static bool IsSameList(List<LockedFileInfo> list1, List<LockedFileInfo> list2)
        {
            if (list1.Count != list2.Count)
                return false;

            var paths1 = new HashSet<string>(list2.Select(x => x.Path ?? string.Empty), StringComparer.OrdinalIgnoreCase);

            return list1.All(x => paths1.Contains(x.Path ?? string.Empty));
        }
        #endregion
    }
