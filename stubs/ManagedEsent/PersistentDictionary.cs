// Stand-in for ManagedEsent's PersistentDictionary and PersistentDictionaryFile, with the members
// PdfInfoCache.cs calls. ESENT is Windows only; the entries are kept instead in one JSON file of
// the dictionary's own (written by Newtonsoft.Json) in the directory given.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Microsoft.Isam.Esent.Collections.Generic
{
    public class PersistentDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IDisposable
    {
        private readonly string _file;

        public PersistentDictionary(string directory)
        {
            Directory.CreateDirectory(directory);
            _file = PersistentDictionaryFile.GetFile(directory);
            if (File.Exists(_file))
            {
                foreach (var entry in JsonConvert.DeserializeObject<List<KeyValuePair<TKey, TValue>>>(File.ReadAllText(_file)))
                    this[entry.Key] = entry.Value;
            }
        }

        public void Flush()
        {
            string temp = _file + ".tmp";
            File.WriteAllText(temp, JsonConvert.SerializeObject(new List<KeyValuePair<TKey, TValue>>(this)));
            if (File.Exists(_file))
                File.Replace(temp, _file, null);
            else
                File.Move(temp, _file);
        }

        public void Dispose()
        {
            Flush();
        }
    }

    public static class PersistentDictionaryFile
    {
        internal static string GetFile(string directory)
        {
            return Path.Combine(directory, "PersistentDictionary.json");
        }

        public static bool Exists(string directory)
        {
            return File.Exists(GetFile(directory));
        }
    }
}
