using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    /// <summary>
    /// Detects installed ODBC driver names and configured ODBC data source names.
    /// </summary>
    public static class OdbcDriverCatalog
    {
        // Preferred order: newest SQL Server drivers first, the legacy "SQL Server" driver last as fallback.
        private static readonly String[] _preferredSqlServerDrivers = { "ODBC Driver 18 for SQL Server", "ODBC Driver 17 for SQL Server", "ODBC Driver 13.1 for SQL Server", "ODBC Driver 13 for SQL Server", "ODBC Driver 11 for SQL Server", "SQL Server" };

        private static IReadOnlyList<String>? _installedDriversOverride;

        /// <summary>
        /// Optional set of ODBC driver names the catalog treats as installed instead of
        /// reading them from the Windows registry. Set to an empty list to simulate a
        /// machine with no driver installed, or to <c>null</c> to use the registry again.
        /// </summary>
        public static IReadOnlyList<String>? InstalledDriversOverride
        {
            get
            {
                return _installedDriversOverride;
            }

            set
            {
                _installedDriversOverride = value;
            }
        }

        /// <summary>
        /// Gets the names of all ODBC drivers currently installed on the machine,
        /// read from the classic Windows ODBC driver registry key.
        /// Always returns a list (sorted), empty when none could be read.
        /// </summary>
        public static List<String> GetInstalledDrivers()
        {
            if (InstalledDriversOverride != null)
            {
                // Returns a copy, so callers may modify the result without touching the override;
                // it is returned in its given order, not sorted.
                return InstalledDriversOverride.ToList();
            }
            List<String> drivers = new List<String>();
            try
            {
                using RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                using RegistryKey? Key = baseKey.OpenSubKey("SOFTWARE\\ODBC\\ODBCINST.INI\\ODBC Drivers");
                if (Key != null)
                {
                    foreach (String valueName in Key.GetValueNames())
                    {
                        // Only values marked "Installed", in any letter case, count; other entries
                        // under this key are skipped.
                        if (string.Equals(Key.GetValue(valueName) as String, "Installed", StringComparison.OrdinalIgnoreCase))
                        {
                            drivers.Add(valueName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Registry failures are logged and swallowed, so callers get whatever was
                // collected before the failure, possibly an empty list.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
            }
            return drivers.OrderBy(driver => driver).ToList();
        }

        /// <summary>
        /// Gets the installed SQL Server ODBC drivers in order of preference.
        /// </summary>
        public static List<String> GetInstalledSqlServerDrivers()
        {
            List<String> installedDrivers = GetInstalledDrivers();
            // The result follows the preference order of the array, not the sorted order of
            // installed drivers.
            return _preferredSqlServerDrivers.Where(driver => installedDrivers.Contains(driver, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>
        /// Returns the best available SQL Server ODBC driver name, or the legacy fallback.
        /// </summary>
        public static String GetBestSqlServerDriver()
        {
            List<String> installedDrivers = GetInstalledDrivers();
            // When no listed driver is found, the last array entry is returned even if it is not
            // installed, so the result is never null.
            return _preferredSqlServerDrivers.FirstOrDefault(driver => installedDrivers.Contains(driver, StringComparer.OrdinalIgnoreCase)) ?? _preferredSqlServerDrivers.Last();
        }

        /// <summary>
        /// True when the driver name denotes a SQL Server ODBC driver other than the legacy one.
        /// </summary>
        public static Boolean IsModernSqlServerDriver(String driver)
        {
            // Null or empty names are false rather than throwing.
            return !String.IsNullOrEmpty(driver) && driver.StartsWith("ODBC Driver", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the driver name denotes a SQL Server ODBC driver with version >= 18
        /// </summary>
        public static Boolean IsSqlServerDriver18OrNewer(String driver)
        {
            if (!IsModernSqlServerDriver(driver))
            {
                return false;
            }
            String[] parts = driver.Split(' ');
            // Relies on the name shape "ODBC Driver <version> ...": the third word must be a whole
            // number, so "13.1" fails to parse and yields false.
            return parts.Length > 2 && Int32.TryParse(parts[2], out Int32 version) && version >= 18;
        }

        /// <summary>
        /// Lists system and user defined data source names (DSNs).
        /// Result items: (name, driver), the driver being empty when not set.
        /// </summary>
        public static List<(String Name, String Driver)> GetDataSourceNames()
        {
            List<(String Name, String Driver)> dataSources = new List<(String Name, String Driver)>();
            // Machine-wide sources are read first, so on a name clash the machine entry wins over
            // the user one.
            RegistryHive[] hives = new RegistryHive[2]
            {
                RegistryHive.LocalMachine,
                RegistryHive.CurrentUser
            };
            foreach (RegistryHive hive in hives)
            {
                try
                {
                    using RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
                    using RegistryKey? sourcesKey = baseKey.OpenSubKey("Software\\ODBC\\ODBC.INI\\ODBC Data Sources");
                    if (sourcesKey == null)
                    {
                        // A missing key in one hive only skips that hive; the other is still read.
                        continue;
                    }
                    String[] valueNames = sourcesKey.GetValueNames();
                    for (Int32 index = 0; index < valueNames.Length; index++)
                    {
                        string name = valueNames[index];
                        // Names are compared without case so a DSN defined in both hives is listed
                        // once.
                        if (!dataSources.Any(dataSource => dataSource.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
                        {
                            // A value that is not a string gives an empty driver rather than null.
                            dataSources.Add((Name: name, Driver: (sourcesKey.GetValue(name) as String) ?? string.Empty));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Caught per hive, so a failure reading one hive still leaves the other's
                    // sources in the result.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, String.Empty));
                }
            }
            return dataSources.OrderBy(dataSource => dataSource.Name).ToList();
        }
    }
}
