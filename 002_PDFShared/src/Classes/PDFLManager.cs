/*
 * Configures the LManager4 license base class for this application. The constructor fills the
 * product-id table from LicenseStrings, sets a release date, and hooks license-file reads. The
 * static constructor sends server-call failures to the error log. After a license file is read,
 * OnLicenseFileRead checks the key against a list of encrypted blocked prefixes and marks the
 * license invalid on a match. IsPurchased and GetIsValidOrInTrialPeriod combine the validity state
 * with the license type, or with a 30-day trial counted from the license file's creation time.
 */
using Decryption.Version4;
using Lib_Globals;
using Lib_Utils;
using System;
using System.IO;
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class PDFLManager : LManager4
    {
        public const int cTrialDays = 30;

        /// <summary>
        /// Runs once before the class is first used; OnServerCallFailed is static on the base, so
        /// the handler applies to every instance.
        /// </summary>
        static PDFLManager()
        {
            OnServerCallFailed = (x, y) =>
            {
				// The logging call has its own try/catch, so a failure inside the error log cannot
				// escape the callback.
				try { ErrorLog.Instance.Add(new ErrorLogItem(x, "PDFLManager.OnServerCallFailed: " + y)); } catch { }
            };
        }

        public PDFLManager()
        {
            // Each product-id slot gets a one-element collection holding that product's id string
            // from LicenseStrings.
            FullIdInfo.PID_Demo_30_Days = [LicenseStrings.PidDemo30Days];
            FullIdInfo.PID_Users1_Years1 = [LicenseStrings.PidUsers1Years1];
            FullIdInfo.PID_Users1_Years3 = [LicenseStrings.PidUsers1Years3];
            FullIdInfo.PID_Users_1_Lifetime = [LicenseStrings.PidUsers1Lifetime];
            FullIdInfo.PID_Users5_Years1 = [LicenseStrings.PidUsers5Years1];
            FullIdInfo.PID_Users5_Years3 = [LicenseStrings.PidUsers5Years3];
            FullIdInfo.PID_Users_5_Lifetime = [LicenseStrings.PidUsers5Lifetime];
            FullIdInfo.PID_Users10_Years1 = [LicenseStrings.PidUsers10Years1];
            FullIdInfo.PID_Users10_Years3 = [LicenseStrings.PidUsers10Years3];
            FullIdInfo.PID_Users_10_Lifetime = [LicenseStrings.PidUsers10Lifetime];
            FullIdInfo.PID_Users25_Years1 = [LicenseStrings.PidUsers25Years1];
            FullIdInfo.PID_Users25_Years3 = [LicenseStrings.PidUsers25Years3];
            FullIdInfo.PID_Users_25_Lifetime = [LicenseStrings.PidUsers25Lifetime];
            FullIdInfo.PID_Users100_Years1 = [LicenseStrings.PidUsers100Years1];
            FullIdInfo.PID_Users100_Years3 = [LicenseStrings.PidUsers100Years3];
            FullIdInfo.PID_Users_100_Lifetime = [LicenseStrings.PidUsers100Lifetime];
            FullIdInfo.PID_Site_Years1 = [LicenseStrings.PidSiteYears1];
            FullIdInfo.PID_Site_Years3 = [LicenseStrings.PidSiteYears3];
            FullIdInfo.PID_Site_Lifetime = [LicenseStrings.PidSiteLifetime];
            FullIdInfo.PID_Enterprise_Years1 = [LicenseStrings.PidEnterpriseYears1];
            FullIdInfo.PID_Enterprise_Years3 = [LicenseStrings.PidEnterpriseYears3];
            FullIdInfo.PID_Enterprise_Lifetime = [LicenseStrings.PidEnterpriseLifetime];
            FullIdInfo.PID_UsersC_Years1 = [LicenseStrings.PidUsersCYears1];
            FullIdInfo.PID_UsersC_Years3 = [LicenseStrings.PidUsersCYears3];
            FullIdInfo.PID_UsersC_Lifetime = [LicenseStrings.PidUsersCLifetime];

            ReleaseDate = new DateTime(2020, 10, 27);
            // The base raises this handler when it reads the license file, so blocked keys are
            // rejected at that point.
            OnFileRead = OnLicenseFileRead;
        }

        public bool IsPurchased
        {
            get
            {
                // The decision is left to DemoProfileLimit; when FullLInfo is null, the license
                // type passed is null.
                return DemoProfileLimit.IsPurchased(Valid, FullLInfo?.LType);
            }
        }

        protected override string GetClientUsageIdentifier()
        {
            return ClientUsageIdentifier.GetOrCreate(AppData.AppNamePlusVersion);
        }

        /// <summary>
        /// Returns true when the license is valid or fewer than cTrialDays days have been used.
        /// </summary>
        public bool GetIsValidOrInTrialPeriod()
        {
            // The start date falls back to the current time when no license file exists or its
            // creation time cannot be read.
            var installationDate = DateTime.Now;
            var filePath = AppData.GetAppDataPath(cLicenseFileName);
            if (File.Exists(filePath))
            {
                try
                {
                    installationDate = File.GetCreationTime(filePath);
                }
                catch
                {
                }
            }
            var days = GetDaysUsed(AppData.AppNamePlusVersion, installationDate, true, null);
            // Example: 29 days used is still within the trial (29 < 30), while 30 days fails the
            // check unless Valid is true.
            var isValidOrInTrialPeriod = Valid || (days < cTrialDays);
            return isValidOrInTrialPeriod;
        }

        /// <summary>
        /// Only a license that is currently valid is checked; an invalid one is left as it is.
        /// </summary>
        private void RejectBlockedKey(string licenseKey)
        {
            if (!Valid)
                return;

            string decryptionKey = LicenseStrings.BlockedKeyPassword;
            // Each entry is hex text, decrypted with the shared password to give a key prefix. The
            // first prefix the key starts with invalidates the license and ends the loop.
            foreach (var id in new List<string>
            {
                LicenseStrings.BlockedKeyPrefix01,
                LicenseStrings.BlockedKeyPrefix02,
                LicenseStrings.BlockedKeyPrefix03,
                LicenseStrings.BlockedKeyPrefix04,
                LicenseStrings.BlockedKeyPrefix05,
                LicenseStrings.BlockedKeyPrefix06,
                LicenseStrings.BlockedKeyPrefix07,
                LicenseStrings.BlockedKeyPrefix08,
                LicenseStrings.BlockedKeyPrefix09,
                LicenseStrings.BlockedKeyPrefix10,
                LicenseStrings.BlockedKeyPrefix11,
                LicenseStrings.BlockedKeyPrefix12,
                LicenseStrings.BlockedKeyPrefix13,
                LicenseStrings.BlockedKeyPrefix14,
                LicenseStrings.BlockedKeyPrefix15,
                LicenseStrings.BlockedKeyPrefix16,
                LicenseStrings.BlockedKeyPrefix17,
                LicenseStrings.BlockedKeyPrefix18,
                LicenseStrings.BlockedKeyPrefix19,
                LicenseStrings.BlockedKeyPrefix20,
                LicenseStrings.BlockedKeyPrefix21,
                LicenseStrings.BlockedKeyPrefix22,
                LicenseStrings.BlockedKeyPrefix23,
                LicenseStrings.BlockedKeyPrefix24,
                LicenseStrings.BlockedKeyPrefix25,
                LicenseStrings.BlockedKeyPrefix26,
                LicenseStrings.BlockedKeyPrefix27,
                LicenseStrings.BlockedKeyPrefix28,
                LicenseStrings.BlockedKeyPrefix29,
                LicenseStrings.BlockedKeyPrefix30,
                LicenseStrings.BlockedKeyPrefix31
            })
                if (licenseKey.StartsWith(Decryption.Cryptography.DecryptFromByteArray(Decryption.Cryptography.GetBytesFromHexString(id), decryptionKey)))
                {
                    Valid = false;
                    // The rejection reason is recorded so callers can tell a blocked key apart
                    // from other failures.
                    LastRejectReason = LicenseRejectReason.TidakCocok;
                    return;
                }
        }

        private void OnLicenseFileRead(object sender, Lib_Utils.StringEventArgs e)
        {
            RejectBlockedKey(e.Key);
        }
    }
}
