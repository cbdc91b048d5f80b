/*
 * Reads per-user variables from the current user's volatile environment registry key and uses them
 * to expand %NAME% placeholders in text and in the monitored folder paths of profiles.
 * GetVolatileEnvironmentVariables takes the registry reader as a delegate, and the parameterless
 * overload passes ReadVolatileEnvironmentRegistryKeys. The registry values are the only source
 * unless they yield nothing; only then is the process environment copied instead. Both replace
 * methods fetch the variables once per call and then apply every entry as a literal string
 * replacement.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    public class EnvironmentVariablesHelper
    {
        /// <summary>
        /// Subkey name opened under HKEY_CURRENT_USER by ReadVolatileEnvironmentRegistryKeys.
        /// </summary>
        private const string RegistryEnvironmentKey = @"Volatile Environment";

        public EnvironmentVariablesHelper() { }

        public static Dictionary<string, string> GetVolatileEnvironmentVariables()
        {
            return GetVolatileEnvironmentVariables(ReadVolatileEnvironmentRegistryKeys);
        }

        /// <summary>
        /// Returns an empty dictionary when the subkey does not exist; the finally block disposes
        /// the key handle even if reading a value throws.
        /// </summary>
        private static Dictionary<string, string> ReadVolatileEnvironmentRegistryKeys()
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            RegistryKey? key = Registry.CurrentUser.OpenSubKey(RegistryEnvironmentKey);
            try
            {
                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        // The key's unnamed default value has an empty name and is not treated as
                        // a variable.
                        if (string.IsNullOrEmpty(name))
                        {
                            continue;
                        }

                        // Non-string values such as DWORDs fail the as cast and are stored as
                        // empty strings.
                        result[name] = key.GetValue(name, string.Empty) as string ?? string.Empty;
                    }
                }
            }
            finally
            {
                key?.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Reads volatile environment variables. Registry first — this raw dictionary is the source of truth for
        /// %NAME% expansion and must not be polluted with process-only variables (USERPROFILE, APPDATA, …). Falls back
        /// to the process environment only when the registry is empty.
        /// </summary>
        public static Dictionary<string, string> GetVolatileEnvironmentVariables(Func<Dictionary<string, string>> readRegistry)
        {
            // Case-insensitive keys mean names differing only in case collapse to one entry, with
            // the last one copied winning.
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                // A null delegate or a null result counts as an empty registry, which triggers the
                // process-environment fallback below.
                Dictionary<string, string>? registryVariables = readRegistry != null ? readRegistry() : null;
                if (registryVariables == null)
                {
                    registryVariables = new Dictionary<string, string>();
                }

                foreach (KeyValuePair<string, string> pair in registryVariables)
                {
                    if (!string.IsNullOrEmpty(pair.Key))
                    {
                        result[pair.Key] = pair.Value ?? string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // A throwing reader is logged, not rethrown; pairs copied before the failure are
                // kept, and the fallback runs only if none were.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }

            if (result.Count == 0)
            {
                try
                {
                    foreach (System.Collections.DictionaryEntry item in Environment.GetEnvironmentVariables())
                    {
                        string? key = item.Key as string;
                        if (key != null && !string.IsNullOrEmpty(key))
                        {
                            result[key] = item.Value as string ?? string.Empty;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces every %KEY% in <paramref name="text"/> using the volatile variables, leaving unknown
        /// placeholders unchanged.
        /// </summary>
        public static string GetWithPlaceHoldersReplaced(string text)
        {
            return GetWithPlaceHoldersReplaced(text, GetVolatileEnvironmentVariables());
        }

        public static string GetWithPlaceHoldersReplaced(string? text, IReadOnlyDictionary<string, string>? variables)
        {
            // Null text becomes empty, and text without any % is returned as is, without looping
            // over the variables.
            string result = text ?? string.Empty;
            if (variables == null || result.IndexOf(@"%", StringComparison.Ordinal) < 0)
            {
                return result;
            }

            foreach (KeyValuePair<string, string> keyValuePair in variables)
            {
                // Keys are upper-cased and Replace compares by case, so a key "Temp" with value
                // "C:\T" turns "%TEMP%\a" into "C:\T\a" but leaves "%Temp%\a" alone; a substituted
                // value that contains %OTHER% can still be expanded by a later key.
                result = result.Replace(@"%" + keyValuePair.Key.ToUpper() + @"%", keyValuePair.Value ?? string.Empty);
            }

            return result;
        }

        public static void ReplaceInMonitoredFolderPaths(IEnumerable<Profile>? profiles)
        {
            if (profiles == null)
            {
                return;
            }

            // Read once and shared by all profiles; an empty set means there is nothing to
            // substitute, so every path is left untouched.
            Dictionary<string, string> variables = GetVolatileEnvironmentVariables();
            if (variables.Count == 0)
            {
                return;
            }

            foreach (Profile? profile in profiles)
            {
                if (profile?.MonitoredFolders?.Paths == null)
                {
                    continue;
                }

                // Only lists containing a % are rebuilt; the rebuilt list is a new List in which
                // null entries come back as empty strings.
                if (profile.MonitoredFolders.Paths.Any(p => (p ?? string.Empty).Contains('%')))
                {
                    profile.MonitoredFolders.Paths = profile.MonitoredFolders.Paths
                        .Select(path => GetWithPlaceHoldersReplaced(path, variables))
                        .ToList();
                }
            }
        }
    }
}
