// The licence library the program calls (its maker's, not in the tree), written from its callers with
// only the members they use. No key can be made for it, so no key is ever accepted.
using System;
using System.IO;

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
        /// Made empty at the first read, so its creation time marks the installation. A key in it is
        /// passed to RejectKey.
        /// </summary>
        public void ParseFileContent(string folder)
        {
            Valid = false;
            LicenseKey = string.Empty;
            string path = Path.Combine(folder, cLicenseFileName);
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
        /// periods. A first use in the future counts as none. The product name and the last argument
        /// are what the callers hand in; the count rests on the date alone.
        /// </summary>
        public int GetDaysUsed(string productName, DateTime firstUse, bool calendarDays, object reserved = null)
        {
            int days = calendarDays
                ? (DateTime.Today - firstUse.Date).Days
                : (int)Math.Floor((DateTime.Now - firstUse).TotalDays);
            return Math.Max(0, days);
        }
    }
}
