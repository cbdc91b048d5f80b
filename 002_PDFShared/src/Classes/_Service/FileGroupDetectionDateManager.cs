/*
 * Remembers, per file path, the UTC time when the path was first asked about, and keeps this map
 * in an app-data file through Serializer. The single Instance is loaded when the type is first
 * used: a failed load gives an empty manager, and a good load drops entries whose files no longer
 * exist. Changes mark the map dirty and save it at most every 2 seconds; SaveIfDirty writes
 * pending changes on request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PDFShared.Classes._Data;

namespace PDFShared.Classes._Service
{
    public class FileGroupDetectionDateManager
    {
        private bool _isDirty;

        private FileGroupDetectionDateManager()
        {
            
        }

        public static readonly FileGroupDetectionDateManager Instance = Load();

        public Dictionary<string, DateTime> DetectionDateByPath { get; set; } = new Dictionary<string, DateTime>();

        /// <summary>
        /// MinValue makes the first change save at once.
        /// </summary>
        private DateTime _lastSaveUtc = DateTime.MinValue;

        /// <summary>
        /// The first call for a path stores now and returns it, and later calls return that same
        /// time. A path first asked about at 10:00 still returns 10:00 when asked again at 10:05.
        /// </summary>
        public DateTime GetStartTime(string path)
        {
            if (!DetectionDateByPath.ContainsKey(path))
            {
                DetectionDateByPath.Add(path, DateTime.UtcNow);
                MarkDirtyAndSaveIfNecessary();
            }

            return DetectionDateByPath[path];
        }

        public void Remove(string path)
        {
            if (DetectionDateByPath.Remove(path))
            {
                MarkDirtyAndSaveIfNecessary();
            }
        }

        private void MarkDirtyAndSaveIfNecessary()
        {
            _isDirty = true;

            // A change 1.5 s after the last save stays only dirty until a later change past the 2
            // s mark or an explicit SaveIfDirty.
            if ((DateTime.UtcNow - _lastSaveUtc).TotalSeconds >= 2)
            {
                SaveIfDirty();
            }
        }

        public void SaveIfDirty()
        {
            if (!_isDirty)
            {
                return;
            }

            RemoveEntriesWithDeletedFiles();

            SaveToFile();
        }

        private void RemoveEntriesWithDeletedFiles()
        {
            // ToList takes a copy of the keys first, because removing from the dictionary while
            // enumerating Keys would throw.
            DetectionDateByPath.Keys.Where(path => !File.Exists(path)).ToList().ForEach(RemoveEntry);
        }

        private void SaveToFile()
        {
            // The flag is cleared before the save is tried, so a failed save is only logged and is
            // written again only after a later change.
            _isDirty = false;
            _lastSaveUtc = DateTime.UtcNow;

            var serializer = new Serializer(AppData.GetAppDataPath("FileGroupDetectionDateManager"));

            if (!serializer.TrySave(this, out var errorMessage, true))
            {
                ErrorLog.Instance.Add(new ErrorLogItem(new Exception(errorMessage), "FileGroupDetectionDateManager.SaveToFile"));
            }
        }

        private static FileGroupDetectionDateManager Load()
        {
            var serializer = new Serializer(AppData.GetAppDataPath("FileGroupDetectionDateManager"));

            // On failure the manager is null, so a new empty one is returned.
            if (serializer.Load(out FileGroupDetectionDateManager manager))
            {
                manager.RemoveEntriesWithDeletedFiles();
            }

            return manager ?? new FileGroupDetectionDateManager();
        }

        private void RemoveEntry(string path)
        {
            DetectionDateByPath.Remove(path);
        }
    }
}
