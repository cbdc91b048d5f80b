// The licence library the program calls (its maker's, not in the tree), written from its callers with
// only the members they use. No key can be made for it, so no key is ever accepted; online activation
// goes to LicenseServer, a stand-in that always refuses.
using System;
using Decryption.Version3;
using Lib_Utils;

namespace Decryption.Version4
{
    public enum LicenseRejectReason
    {
        None,
        Compony,
        Expired,
        Globle,
        Message,
        Version,
        Environment,
        MachineCode,
        LicenseOutOfDate,
        TidakCocok
    }

    public enum PIDType
    {
        Free,
        Normal,
        FullValid,
        [Obsolete]
        FULL
    }

    /// <summary>
    /// The product ids of each licence kind (filled in by the program) and the licence read from a key.
    /// </summary>
    public class FullIdInfo
    {
        public static string[] PID_Demo_30_Days, PID_Users1_Years1, PID_Users1_Years3, PID_Users_1_Lifetime;
        public static string[] PID_Users5_Years1, PID_Users5_Years3, PID_Users_5_Lifetime;
        public static string[] PID_Users10_Years1, PID_Users10_Years3, PID_Users_10_Lifetime;
        public static string[] PID_Users25_Years1, PID_Users25_Years3, PID_Users_25_Lifetime;
        public static string[] PID_Users100_Years1, PID_Users100_Years3, PID_Users_100_Lifetime;
        public static string[] PID_Site_Years1, PID_Site_Years3, PID_Site_Lifetime;
        public static string[] PID_Enterprise_Years1, PID_Enterprise_Years3, PID_Enterprise_Lifetime;
        public static string[] PID_UsersC_Years1, PID_UsersC_Years3, PID_UsersC_Lifetime;

        public PIDType LType { get; }

        public int Quantity { get; }
    }

    /// <summary>
    /// Stand-in for the maker's licence server: it refuses every activation (HTTP 403).
    /// </summary>
    internal static class LicenseServer
    {
        public const int cRefused = 403;

        public static int Activate(string licenseKey, string clientId)
        {
            return cRefused;
        }
    }

    public class LManager4 : LManager3
    {
        /// <summary>
        /// Told of every server call that fails (the exception and what was being done).
        /// </summary>
        public static Action<Exception, string> OnServerCallFailed;

        /// <summary>
        /// Raised after each licence file read, with the key it holds.
        /// </summary>
        protected EventHandler<StringEventArgs> OnFileRead;

        public LicenseRejectReason LastRejectReason { get; protected set; }

        /// <summary>
        /// The date a rejection names; DateTime.MinValue when it names none.
        /// </summary>
        public DateTime LastRejectDate { get; protected set; } = DateTime.MinValue;

        public int LastServerStatusCode { get; private set; }

        /// <summary>
        /// The licence read from a valid key; null without one.
        /// </summary>
        public FullIdInfo FullLInfo { get; private set; }

        public DateTime MaxDate { get; private set; } = DateTime.MinValue;

        protected DateTime ReleaseDate { get; set; }

        /// <summary>
        /// Reads the licence file in folder; online also asks the licence server to activate the key.
        /// </summary>
        public void ReadLicenseFiles(string folder, bool online = false)
        {
            LastRejectReason = LicenseRejectReason.None;
            LastRejectDate = DateTime.MinValue;
            LastServerStatusCode = 0;
            FullLInfo = null;
            MaxDate = DateTime.MinValue;
            ParseFileContent(folder);

            if (online && LicenseKey.Length > 0)
            {
                try
                {
                    LastServerStatusCode = LicenseServer.Activate(LicenseKey, GetClientUsageIdentifier());
                }
                catch (Exception ex)
                {
                    OnServerCallFailed?.Invoke(ex, ex.Message);
                }
            }
        }

        /// <summary>
        /// A key is valid only with the maker's signature, checked against the maker's public key. That
        /// key is not part of this project and no key can be made for it, so every key is rejected.
        /// </summary>
        protected override void RejectKey(string licenseKey)
        {
            Valid = false;
            LastRejectReason = LicenseRejectReason.TidakCocok;
        }

        protected override void AfterFileRead(string licenseKey)
        {
            OnFileRead?.Invoke(this, new StringEventArgs(licenseKey));
        }

        protected virtual string GetClientUsageIdentifier()
        {
            return Environment.MachineName;
        }
    }
}
