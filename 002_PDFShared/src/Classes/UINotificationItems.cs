using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PDFShared.Classes
{
    // This class is used to store UI notification items in a .json file, 
    // allowing the user to see them the next time the application is opened.
    // A shared instance is available through Instance; separate instances can be created for other files.
    // The file path is set to the application data directory, and the retention days are set to 7 by default.
    // The class provides methods to clear all items, add items, retrieve all items, and get the last modified time of 
    // the file.
    public class UINotificationItems
    {
        public const int DefaultRetentionDays = 7;

        private readonly string _filePath;
        private readonly int _retentionDays;
        private readonly object _lock = new object();

        private List<UINotificationItem> items = new List<UINotificationItem>();

        private UINotificationItems()
        {
            _filePath = Path.Combine(AppData.GetAppDataDirectory(), StringTable.Get(-839645904));
            _retentionDays = 7;
            Load();
        }

        public UINotificationItems(string filePath, int retentionDays = DefaultRetentionDays)
        {
            _filePath = filePath;
            _retentionDays = retentionDays;
            Load();
        }

        /// <summary>
        /// Created on first use of the type; its constructor reads the file at that moment.
        /// </summary>
        private static readonly UINotificationItems _instance = new UINotificationItems();
        public static UINotificationItems Instance => _instance;

        public static UINotificationItems CreateForTesting(string filePath, int retentionDays = DefaultRetentionDays)
        {
            return new UINotificationItems(filePath, retentionDays);
        }

        public void Clear()
        {
            lock (_lock)
            {
                items.Clear();
                Save();
            }
        }

        /// <summary>
        ///   Gets the full path to the file where UI notification items are saved.
        /// </summary>
        public string FilePath => _filePath;

        /// <summary>
        /// Adds a new item to the list and saves it to the file.
        /// </summary>
        public void AddItem(UINotificationItem item)
        {
            lock (_lock)
            {
                items.Add(item);
                Save();
            }
        }

        /// <summary>
        /// Adds a new item to the list with just a message and saves it to the file.
        /// </summary>
        public void Add(string message)
        {
            lock (_lock)
            {
                items.Add(new UINotificationItem(message));
                Save();
            }
        }

        /// <summary>
        /// Gets all items from the list.
        /// </summary>
        public List<UINotificationItem> GetAll()
        {
            lock (_lock)
            {
                // Returns a copy so callers can enumerate without holding the lock.
                return items.ToList();
            }
        }

        /// <summary>
        /// Gets the last modified time of the json file where UINotificationItems were saved.
        /// </summary>
        public DateTime GetLastModified()
        {
            // Not under _lock; a concurrent save may make the time stale. MinValue means no file
            // or an unreadable one.
            try
            {
                if (File.Exists(_filePath))
                    return new FileInfo(_filePath).LastWriteTime;
            }
            catch
            {
                // eat the exception
            }
            
            return DateTime.MinValue;
        }

        /// <summary>
        /// Reloads notification items from the file, discarding any unsaved in-memory items.
        /// </summary>
        public void Reload()
        {
            Load();
        }

        private void Load()
        {
            lock (_lock)
            {
                try
                {
                    if (File.Exists(_filePath))
                    {
                        string json = File.ReadAllText(_filePath, Encoding.UTF8);
                        if (!string.IsNullOrWhiteSpace(json))
                        {
                            // A file holding the JSON literal null deserializes to null, so fall
                            // back to an empty list.
                            items = JsonConvert.DeserializeObject<List<UINotificationItem>>(json) ?? new List<UINotificationItem>();
                        }
                        else
                        {
                            items = new List<UINotificationItem>();
                        }
                    }
                    else
                    {
                        items = new List<UINotificationItem>();
                    }
                }
                catch
                {
                    // Any read or parse failure starts from an empty list; the broken file stays
                    // on disk until the next save overwrites it.
                    items = new List<UINotificationItem>();
                }

                // Expired entries are pruned on every load, and the file is rewritten only when
                // something was actually removed, so a plain start-up with nothing stale leaves
                // the file untouched.
                if (items.RemoveAll(item => IsExpired(item)) > 0)
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Callers hold _lock; Save writes the whole list each time, and any IO failure is
        /// swallowed, leaving memory and file out of step.
        /// </summary>
        private void Save()
        {
            try
            {
                string directory = Path.GetDirectoryName(_filePath);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // Enums are written as names, so renaming an enum member breaks reading older
                // files.
                string json = JsonConvert.SerializeObject(items, Formatting.Indented, new StringEnumConverter());
                File.WriteAllText(_filePath, json, Encoding.UTF8);
            }
            catch
            {
                // eat for now
            }
        }

        private bool IsExpired(UINotificationItem item)
        {
            // Null entries from the JSON array are treated as expired so they are removed on load.
            if (item == null)
                return true;

            // Cutoff uses local time; with 7 days at noon on the 10th, anything stamped before
            // noon on the 3rd is dropped. Zero days drops everything older than now; a negative
            // value keeps future-dated items only.
            DateTime cutoff = DateTime.Now.AddDays(-_retentionDays);
            return item.Timestamp < cutoff;
        }

    }
}
