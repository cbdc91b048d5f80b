using System;
using System.IO;
using Newtonsoft.Json;
using PDFShared.Classes._Service;

namespace PDFShared.Classes
{
    /// <summary>
    /// What is needed to merge profile changes that could not be written to the central profile
    /// file yet: the central file, the time and process of the first unsynced change, and the
    /// stamp and content of the central file at the last sync. Kept in one file in the app data
    /// folder until the changes are synced.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class CentralFileChangeSnapshot
    {
        private const string FileName = "ProfilesChangeSnapshot.json";

        /// <summary>
        /// New for every start of a process, so a snapshot tells whether it was written in this
        /// session.
        /// </summary>
        private static readonly Guid currentProcessGuid = Guid.NewGuid();

        [JsonProperty]
        private string centralFile = string.Empty;

        [JsonProperty]
        private DateTime timestamp;

        [JsonProperty]
        private Guid processGuid;

        [JsonProperty]
        private DateTime? stampLastWriteTimeUtc;

        [JsonProperty]
        private long stampLength;

        [JsonProperty]
        private string baseJson;

        public string GetCentralFile() => centralFile;

        public void SetCentralFile(string value) => centralFile = value ?? string.Empty;

        public DateTime GetTimestamp() => timestamp;

        public void SetTimestamp(DateTime value) => timestamp = value;

        public Guid GetProcessGuid() => processGuid;

        public void SetProcessGuid(Guid value) => processGuid = value;

        public string GetBaseJson() => baseJson;

        public void SetBaseJson(string value) => baseJson = value;

        /// <summary>
        /// Null when the snapshot was written without a stamp.
        /// </summary>
        internal FileSignature GetStamp()
        {
            return stampLastWriteTimeUtc.HasValue ? new FileSignature(stampLastWriteTimeUtc.Value, stampLength) : null;
        }

        internal void SetStamp(FileSignature value)
        {
            stampLastWriteTimeUtc = value?.GetLastWriteTimeUtc();
            stampLength = value?.GetLength() ?? 0;
        }

        public static Guid GetCurrentProcessGuid() => currentProcessGuid;

        public static string GetFilePath() => AppData.GetAppDataPath(FileName);

        /// <summary>
        /// The stored snapshot, or null when there is none or it cannot be read.
        /// </summary>
        public static CentralFileChangeSnapshot LoadIfExists()
        {
            try
            {
                var path = GetFilePath();
                return File.Exists(path) ? JsonConvert.DeserializeObject<CentralFileChangeSnapshot>(File.ReadAllText(path)) : null;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                return null;
            }
        }

        public static void Save(CentralFileChangeSnapshot snapshot)
        {
            try
            {
                Directory.CreateDirectory(AppData.GetAppDataDirectory());
                FileHelper.WriteAllTextAtomically(GetFilePath(), JsonConvert.SerializeObject(snapshot));
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }

        public static void Delete()
        {
            FileHelper.TryDeleteFile(GetFilePath());
        }
    }
}
