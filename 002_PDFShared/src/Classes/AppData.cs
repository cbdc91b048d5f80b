/*
 * Central place for the application's per-user paths, registry key names, version text and a few
 * process helpers. A static constructor builds the versioned application name once and derives the
 * current-user and machine registry key names from it. The app-data subfolder getters all hang off
 * GetAppDataDirectory, which an environment variable can override. Temporary files go to a
 * configured working directory or to a local fallback. The V1 helpers build the same names with
 * version 1 in place of cVersion. Of the public directory getters, only GetTempDirectory creates
 * the folder it returns.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using PDFShared.Classes._Options;

namespace PDFShared.Classes
{
    public static class AppData
    {
        /// <summary>
        /// Stays null until set. Until then the OriginalCulture getter falls back to the live
        /// current culture.
        /// </summary>
        private static CultureInfo _originalCulture;
        public const string cAppName = "DalraNex Processor";
        public const int cVersion = 2;
        /// <summary>
        /// Assembled once in the static constructor from two table texts followed by cVersion, so
        /// with cVersion 2 it ends in "2". Both registry key names, the default app-data folder and
        /// the backup file names are derived from it.
        /// </summary>
        private static readonly string _appNamePlusVersion;
        public static string RegistryKeyName;
        public static string SystemRegistryKeyName;
        public const string cDraftsFolderName = "Drafts";
        public const string cAppDataDirOverrideEnvVar = "APP2_APPDATA_DIR";

        /// <summary>
        /// Order matters: _appNamePlusVersion is assigned first because the two registry names read
        /// it through AppNamePlusVersion. Reversing the lines would build the keys without the
        /// versioned name. Both key names begin with the hive's root name, the full-path form that
        /// Registry.GetValue expects.
        /// </summary>
        static AppData()
        {
            _appNamePlusVersion = $"{StringTable.Get(-839589204)}{StringTable.Get(-839589042)}{cVersion}";
            RegistryKeyName = Registry.CurrentUser.Name + @"\" + StringTable.Get(-839589050) + AppNamePlusVersion;
            SystemRegistryKeyName = Registry.LocalMachine.Name + @"\" + StringTable.Get(-839589105) + AppNamePlusVersion;
        }

        /// <summary>
        /// Culture at application startup.
        /// </summary>
        public static CultureInfo OriginalCulture
        {
            get => _originalCulture ?? CultureInfo.CurrentCulture;
            set => _originalCulture = value;
        }

        public static string AppNamePlusVersion => _appNamePlusVersion;

        public static string ProductVersionNumeric => GetVersionWithoutMetadata(System.Windows.Forms.Application.ProductVersion);

        /// <summary>
        /// Cuts at the first '+' or '-', so "2.5.1+build7" and "2.5.1-beta" both give "2.5.1". Null
        /// becomes an empty string, and text without either character is returned unchanged.
        /// </summary>
        public static string GetVersionWithoutMetadata(string version)
        {
            version = version ?? string.Empty;
            var metadataStart = version.IndexOfAny(new[] { '+', '-' });
            return metadataStart < 0 ? version : version.Substring(0, metadataStart);
        }

        /// <summary>
        /// Used to find version V1 settings
        /// </summary>
        public static string GetRegistryKeyNameV1()
        {
            var _ = StringTable.Get(-839589050);

            return _ + $"{StringTable.Get(-839589204)}{StringTable.Get(-839589042)}{1}";
        }

        /// <summary>
        /// Same folder layout as GetAppDataDirectory, but with version 1 and without the
        /// environment override.
        /// </summary>
        public static string GetAppDataDirectoryV1()
        {
            string appDataPath;

            appDataPath = $"{StringTable.Get(-839589204)}{StringTable.Get(-839589042)}{1}";

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appDataPath);
        }

        /// <summary>
        /// A non-blank environment variable wins and is returned as-is, neither combined nor
        /// created; whitespace-only values are ignored. The variable is read on every call, so all
        /// derived directories follow a change at once. Otherwise the folder sits under the roaming
        /// application data folder.
        /// </summary>
        public static string GetAppDataDirectory()
        {
            var appDataDirOverride = Environment.GetEnvironmentVariable(StringTable.Get(-839589065));

            if (!string.IsNullOrWhiteSpace(appDataDirOverride))
            {
                return appDataDirOverride;
            }

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppNamePlusVersion);
        }

        // Texts looked up by key reach the hidden-string table.
        public static string Localized(string key) => HiddenStrings.Token(key);

        /// <summary>
        /// This and the subfolder getters below only combine paths; nothing is created on disk.
        /// </summary>
        public static string GetAppDataPath(string fileName)
        {
            return Path.Combine(GetAppDataDirectory(), fileName);
        }

        public static string GetRetryInfoDirectory()
        {
            return Path.Combine(GetAppDataDirectory(), StringTable.Get(-839588928));
        }

        public static string GetReprocessDirectory()
        {
            return Path.Combine(GetAppDataDirectory(), StringTable.Get(-839588881));
        }

        public static string GetTimeWindowWaitDirectory()
        {
            return Path.Combine(GetAppDataDirectory(), StringTable.Get(-839588865));
        }
        public static string GetDeferredProcessingDirectory()
        {
            return Path.Combine(GetAppDataDirectory(), StringTable.Get(-839588987));
        }

        public static string GetCatchUpQueueDirectory()
        {
            return Path.Combine(GetAppDataDirectory(), StringTable.Get(-839588948));
        }

        public static string GetDraftsDirectory()
        {
            return Path.Combine(GetAppDataDirectory(), StringTable.Get(-839588935));
        }

        public static string GetDraftSentNotificationsDirectory()
        {
            return Path.Combine(GetAppDataDirectory(), StringTable.Get(-839589812));
        }

        private static string GetDefaultTempDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), StringTable.Get(-839589777));
        }

        /// <summary>
        /// Tries the configured working directory first and creates it on each call. If creation
        /// fails, a throttled warning is logged and the default under the local application data
        /// folder is used instead.
        /// </summary>
        public static string GetTempDirectory()
        {
            // The outer catch silently swallows anything thrown while reading the options, so an
            // unavailable settings object also leads to the fallback.
            try
            {
                var configuredWorkingDir = Options.Instance?.General?.WorkingDir;
                if (!string.IsNullOrWhiteSpace(configuredWorkingDir))
                {
                    try
                    {
                        Directory.CreateDirectory(configuredWorkingDir);
                        return configuredWorkingDir;
                    }
                    catch (Exception ex)
                    {
                        HealthLogger.WarnThrottled(
                            StringTable.Get(-839589771),
                            $"{StringTable.Get(-839589863)}{configuredWorkingDir}{StringTable.Get(-839589672)}{ex.Message}{StringTable.Get(-839589649)}{StringTable.Get(-839589660)}");
                    }
                }
            }
            catch
            {
            }

            var path = GetDefaultTempDirectory();

            // A failure to create the fallback is logged, yet the path is still returned, so
            // callers may receive a directory that does not exist.
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            return path;
        }

        public static string GetTempPath(string fileName)
        {
            return Path.Combine(GetTempDirectory(), fileName);
        }

        /// <summary>
        /// Returns a guaranteed unique temporary file name.
        /// </summary>
        public static string GetTempFileName()
        {
            // Only a name is produced; the file itself is not created.
            return Path.Combine(GetTempDirectory(), Guid.NewGuid().ToString() + StringTable.Get(-839589507));
        }

        /// <summary>
        /// Counts processes with the given name in the same session as this one, including this
        /// process when its name matches. Every Process object is disposed in the finally block,
        /// even if counting throws.
        /// </summary>
        public static int GetProcessCount(string applicationName)
        {
            using var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            var processes = System.Diagnostics.Process.GetProcessesByName(applicationName);
            try
            {
                return processes.Count(_ => _.SessionId == currentProcess.SessionId);
            }
            finally
            {
                foreach (var process in processes)
                {
                    process.Dispose();
                }
            }
        }

        public static void KillProcess(string applicationName)
        {
            using var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // Each same-session match is killed and awaited for up to 5000 ms. A failure on one
            // process is logged and the loop moves on, and every Process object is disposed.
            foreach (var process in System.Diagnostics.Process.GetProcessesByName(applicationName))
            {
                try
                {
                    if (process.SessionId == currentProcess.SessionId)
                    {
                        process.Kill();
                        process.WaitForExit(5000);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
                finally
                {
                    process.Dispose();
                }
            }
        }

        /// <summary>
        /// Missing or unparsable values fall back to true. Registry.GetValue yields the given
        /// default when the value name is absent and null when the key is absent, and TryParse
        /// fails on null or on text like "no". Only "true" or "false", in any casing, set the
        /// result.
        /// </summary>
        public static bool GetShouldIncludeOutlook()
        {
            var includeOutlook = true;
            try
            {
                includeOutlook = bool.TryParse((string)Registry.GetValue(RegistryKeyName, StringTable.Get(-839589518), StringTable.Get(-839589631)), out includeOutlook) ? includeOutlook : true;
            }
            catch (Exception ex)
            {
                // A non-string registry value makes the cast throw. Errors are logged and reported
                // using the inner exception when present, then rethrown with the original stack.
                var e = ex.InnerException ?? ex;
                ErrorLog.Instance.Add(new ErrorLogItem(e, string.Empty));
                Notification.ReportGeneralError(SharedGlobalStrings.FehlerBeimZugriffAufDieRegistry + StringTable.Get(-839589610) + Environment.NewLine + Environment.NewLine + e.Message, out bool _);
                throw;
            }
            return includeOutlook;
        }

    }
}
