// The licence library the program calls (its maker's, not in the tree), written from its callers with
// only the members they use. No key can be made for it, so no key is ever accepted.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Decryption.Version3
{
    /// <summary>
    /// Reads the licence file from the folder it is given and counts the trial days. A key found in the
    /// file is rejected: keys are signed by the maker, whose key is not part of this project.
    /// </summary>
    public class LManager3
    {
        /// <summary>
        /// The licence file; the licence dialog writes the entered key into it (001 LicenseDialog,
        /// Constants.Get(25299553)).
        /// </summary>
        public static readonly string cLicenseFileName = PDFShared.HiddenStrings.Get(25299553);

        public bool Valid { get; protected set; }

        /// <summary>
        /// The key read by the last ParseFileContent; empty without one.
        /// </summary>
        protected string LicenseKey { get; private set; } = string.Empty;

        /// <summary>
        /// Beside the licence file: per product name the earliest first-use date GetDaysUsed was handed,
        /// one line "name&lt;TAB&gt;ticks". Null until a folder has been read.
        /// </summary>
        private string firstUseFile;

        /// <summary>
        /// Made empty at the first read, so its creation time marks the installation. A key in it is
        /// passed to RejectKey.
        /// </summary>
        public void ParseFileContent(string folder)
        {
            Valid = false;
            LicenseKey = string.Empty;
            string path = Path.Combine(folder, cLicenseFileName);
            firstUseFile = path + ".firstuse";
            try
            {
                if (!File.Exists(path))
                    File.WriteAllText(path, string.Empty);
            }
            catch (Exception)
            {
                // Without a writable folder there is no installation mark; the reading below decides.
            }
            if (!File.Exists(path))
                return;

            LicenseKey = File.ReadAllText(path).Trim();
            if (LicenseKey.Length > 0)
                RejectKey(LicenseKey);
            AfterFileRead(LicenseKey);
        }

        protected virtual void RejectKey(string licenseKey)
        {
        }

        protected virtual void AfterFileRead(string licenseKey)
        {
        }

        /// <summary>
        /// Whole days since firstUse: calendar days when calendarDays is set, else complete 24-hour
        /// periods. A first use in the future counts as none. The count starts at the earliest first use
        /// ever handed in for productName (kept beside the licence file), so a later date restarts no trial.
        /// </summary>
        public int GetDaysUsed(string productName, DateTime firstUse, bool calendarDays, object reserved = null)
        {
            firstUse = KeepEarliestFirstUse(productName ?? string.Empty, firstUse);
            int days = calendarDays
                ? (DateTime.Today - firstUse.Date).Days
                : (int)Math.Floor((DateTime.Now - firstUse).TotalDays);
            return Math.Max(0, days);
        }

        private DateTime KeepEarliestFirstUse(string productName, DateTime firstUse)
        {
            if (firstUseFile == null)
                return firstUse;
            try
            {
                var lines = File.Exists(firstUseFile) ? File.ReadAllLines(firstUseFile).ToList() : new List<string>();
                int index = lines.FindIndex(line => line.StartsWith(productName + "\t", StringComparison.Ordinal));
                if (index >= 0 && long.TryParse(lines[index].Substring(productName.Length + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out long ticks)
                    && ticks >= DateTime.MinValue.Ticks && ticks <= DateTime.MaxValue.Ticks && new DateTime(ticks) <= firstUse)
                    return new DateTime(ticks);
                string line = productName + "\t" + firstUse.Ticks.ToString(CultureInfo.InvariantCulture);
                if (index >= 0)
                    lines[index] = line;
                else
                    lines.Add(line);
                File.WriteAllLines(firstUseFile, lines);
            }
            catch (Exception)
            {
                // Unreadable or unwritable: the date handed in counts, as before a first record.
            }
            return firstUse;
        }
    }
}
