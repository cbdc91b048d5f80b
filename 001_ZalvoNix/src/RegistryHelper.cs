using System;
using System.IO;
using Microsoft.Win32;

public static class RegistryHelper
        {
            /// <summary>
            /// Validates that the key exists in the Windows Registry.
            /// </summary>
            /// <param name="keyPath">The registry key path to check.</param>
            /// <param name="exists">Out param: true if the key exists, false otherwise.</param>
            /// <param name="errorMessage">Out param: if the key is invalid or an exception occurs, contains the error message.</param>
            /// <returns>True if validation was successful; false if the path was empty or there was a validation exception.</returns>
            public static bool ValidateKeyExists(string keyPath, out bool exists, out string errorMessage)
            {
                // Both out parameters must be set before any return, including the early exit for
                // an empty path.
                exists = false;
                errorMessage = null;
                if (string.IsNullOrEmpty(keyPath))
                {
                    errorMessage = StringManager.Get(25300109);
                    return false;
                }
                RegistryKey baseKey = null;
                try
                {
                    var (hive, subKey) = GetBaseKeyAndSubKey(keyPath);
                    baseKey = hive;
                    // OpenSubKey opens the key read-only and returns null rather than throwing
                    // when the key is missing, so absence is reported through exists.
                    using (RegistryKey key = baseKey.OpenSubKey(subKey))
                    {
                        exists = key != null;
                    }
                    // True only means the check completed, and exists carries the answer. A false
                    // return means exists stays false and errorMessage explains why.
                    return true;
                }
                catch (ArgumentException ex)
                {
                    errorMessage = StringManager.Get(25300191) + ex.Message;
                    return false;
                }
                catch (System.Security.SecurityException ex)
                {
                    errorMessage = StringManager.Get(25300161) + keyPath + StringManager.Get(25299997) + ex.Message;
                    return false;
                }
                catch (Exception ex)
                {
                    errorMessage = StringManager.Get(25299971) + ex.Message;
                    return false;
                }
                finally
                {
                    baseKey?.Close();
                }
            }

            /// <summary>
            /// Claims this version's registry key for the program: opens it writable, creating it
            /// when it is missing.
            /// </summary>
            /// <param name="keyPath">The key's full path (e.g., "HKEY_CURRENT_USER\\Software\\MyApp").</param>
            /// <param name="createdNew">Out param: true if the key did not exist and was created now.</param>
            /// <param name="logValue">Out param: the key and what was done, or the error, for the log.</param>
            /// <returns>True if the key could be opened or created.</returns>
            public static bool TryLockVersion4(string keyPath, out bool createdNew, out string logValue)
            {
                createdNew = false;
                RegistryKey baseKey = null;
                try
                {
                    var (hive, subKey) = GetBaseKeyAndSubKey(keyPath);
                    baseKey = hive;
                    using (RegistryKey existing = baseKey.OpenSubKey(subKey))
                    {
                        createdNew = existing == null;
                    }
                    using (RegistryKey key = baseKey.CreateSubKey(subKey, true))
                    {
                        logValue = keyPath + (createdNew ? " (created)" : " (existing)");
                        return key != null;
                    }
                }
                catch (Exception ex)
                {
                    logValue = keyPath + ": " + ex.Message;
                    return false;
                }
                finally
                {
                    baseKey?.Close();
                }
            }

            /// <summary>
            /// Clones an existing registry key to a new location recursively.
            /// </summary>
            /// <param name="sourceKeyPath">The source key full path (e.g., "HKEY_CURRENT_USER\\Software\\MyApp").</param>
            /// <param name="destKeyPath">The destination key full path (e.g., "HKEY_CURRENT_USER\\Software\\NewApp").</param>
            /// <param name="failIfMissing">Whether a missing source key raises an exception instead of being skipped.</param>
            /// <exception cref="ArgumentException">Thrown if registry paths are invalid.</exception>
            /// <exception cref="DirectoryNotFoundException">Thrown if the source key does not exist and <paramref name="failIfMissing"/> is set.</exception>
            public static void CopyRegistryKey(string sourceKeyPath, string destKeyPath, bool failIfMissing)
            {
                if (string.IsNullOrEmpty(sourceKeyPath) || string.IsNullOrEmpty(destKeyPath))
                {
                    throw new ArgumentException(StringManager.Get(25300051));
                }
                // Both paths are parsed before the try, so a malformed path throws
                // ArgumentException straight to the caller before anything is opened.
                var (sourceHive, sourceSubKee) = GetBaseKeyAndSubKey(sourceKeyPath);
                var (destHive, destSubKeyPath) = GetBaseKeyAndSubKey(destKeyPath);

                try
                {
                    using (RegistryKey sourceKey = sourceHive.OpenSubKey(sourceSubKee))
                    {
                        // With failIfMissing false, a missing source returns without creating the
                        // destination.
                        if (sourceKey == null)
                        {
                            if (failIfMissing)
                            {
                                throw new DirectoryNotFoundException(StringManager.Get(25300385) + sourceKeyPath + StringManager.Get(25300358));
                            }
                            else
                            {
                                return;
                            }
                        }

                        // CreateSubKey opens the destination writable if it already exists, so the
                        // copy merges into it. Values with matching names are overwritten and
                        // unrelated ones stay.
                        using (RegistryKey destKey = destHive.CreateSubKey(destSubKeyPath, true))
                        {
                            CopySubKeys(sourceKey, destKey);
                        }
                    }
                }
                finally
                {
                    sourceHive?.Close();
                    destHive?.Close();
                }
            }

            /// <summary>
            /// Helper method to recursively copy registry subkeys and values.
            /// </summary>
            /// <param name="source">Source registry subkey.</param>
            /// <param name="dest">Destination registry subkey.</param>
            private static void CopySubKeys(RegistryKey source, RegistryKey dest)
            {
                foreach (var valueName in source.GetValueNames())
                {
                    object value = source.GetValue(valueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                    // The kind is passed on so the copy keeps the source value type rather than
                    // one inferred from the .NET object, such as a DWord staying a DWord.
                    RegistryValueKind kind = source.GetValueKind(valueName);
                    dest.SetValue(valueName, value, kind);
                }

                // Values are written before recursing, so each key is complete before its children
                // are copied depth-first. Each subkey pair is disposed as soon as its branch
                // finishes.
                foreach (var subKeyName in source.GetSubKeyNames())
                {
                    using (RegistryKey sourceSubKey = source.OpenSubKey(subKeyName))
                    using (RegistryKey destSubKey = dest.CreateSubKey(subKeyName, true))
                    {
                        CopySubKeys(sourceSubKey, destSubKey);
                    }
                }
            }

            /// <summary>
            /// Parses a full registry path string (e.g., "HKEY_CURRENT_USER\\Software\\MyApp") into its base hive and subpath.
            /// </summary>
            /// <param name="fullKeyPath">The full registry path.</param>
            /// <returns>A tuple containing the base RegistryKey hive and the subkey path as a string.</returns>
            /// <exception cref="ArgumentException">Thrown if the registry path format is invalid or root hive unsupported.</exception>
            private static (RegistryKey hive, string subKey) GetBaseKeyAndSubKey(string fullKeyPath)
            {
                // Split with a count of 2 keeps every later backslash in the subkey, so
                // "HKEY_CURRENT_USER\\Software\\MyApp" gives the root "HKEY_CURRENT_USER" and the
                // subkey "Software\\MyApp".
                string[] segments = fullKeyPath.Split(new char[] { '\\' }, 2);
                // A path with no backslash gives one segment and is rejected, so a bare hive name
                // never resolves to a key.
                if (segments.Length < 2)
                {
                    throw new ArgumentException(StringManager.Get(25300456), StringManager.Get(25300271));
                }
                // Upper-casing with the invariant culture makes the root match case-insensitive
                // and independent of the current culture.
                string rootKey = segments[0].ToUpperInvariant();
                string subKey = segments[1];
                RegistryKey hive;
                // Each hive except the last accepts either of two spellings of the root name.
                if (rootKey == StringManager.Get(25300260) || rootKey == StringManager.Get(25300340))
                {
                    hive = Microsoft.Win32.Registry.ClassesRoot;
                }
                else if (rootKey == StringManager.Get(25300236) || rootKey == StringManager.Get(25300329))
                {
                    hive = Microsoft.Win32.Registry.CurrentUser;
                }
                else if (rootKey == StringManager.Get(25300318) || rootKey == StringManager.Get(25300307))
                {
                    hive = Microsoft.Win32.Registry.LocalMachine;
                }
                else if (rootKey == StringManager.Get(25300649) || rootKey == StringManager.Get(25300666))
                {
                    hive = Microsoft.Win32.Registry.Users;
                }
                else if (rootKey == StringManager.Get(25300639))
                {
                    hive = Microsoft.Win32.Registry.CurrentConfig;
                }
                else
                {
                    throw new ArgumentException(StringManager.Get(25300613) + rootKey, StringManager.Get(25300707));
                }
                return (hive, subKey);
            }
        }
