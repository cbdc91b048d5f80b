using System;

namespace PDFShared
{
    /// <summary>
    /// Locate which (if any) Windows service the Processor runs as, so the UI can offer the right
    /// options (e.g. restart it after a software update for existing processors).
    /// The pure matching helpers are public for unit tests.
    /// </summary>
    public static class ProcessorServiceLocator
    {
        /// <summary>
        /// Find the service whose binary is the given processor executable, or null.
        /// </summary>
        public static ProcessorServiceInfo Find(string processorExePath)
        {
            if (string.IsNullOrWhiteSpace(processorExePath)) return null;
            if (!OperatingSystem.IsWindows()) return null;

            try
            {
                // The registry enumeration is lazy, so registry access errors surface inside
                // Match. The catch here turns them into "no service".
                return WithDelayedAutoStart(Match(EnumerateInstalledServices(), processorExePath));
            }
            catch { return null; } //access / unexpected error => "no service found"
        }

        /// <summary>
        /// Like Find, but if no service runs exactly processorExePath, also returns a service whose binary lies
        /// in the same folder. Its ConfigState is then WrongExecutable so callers can offer to reconfigure it.
        /// </summary>
        public static ProcessorServiceInfo FindIncludingMisconfigured(string processorExePath)
        {
            if (string.IsNullOrWhiteSpace(processorExePath)) return null;
            if (!OperatingSystem.IsWindows()) return null;

            try
            {
                return WithDelayedAutoStart(MatchIncludingMisconfigured(EnumerateInstalledServices(), processorExePath));
            }
            catch { return null; } //access / unexpected error => "no service found"
        }

        /// <summary>
        /// All services whose binary lies in the folder of processorExePath: ConfigState Ok for the exact executable,
        /// WrongExecutable for any other binary in that folder.
        /// </summary>
        public static System.Collections.Generic.List<ProcessorServiceInfo> FindAllForInstallation(string processorExePath)
        {
            if (string.IsNullOrWhiteSpace(processorExePath)) return new System.Collections.Generic.List<ProcessorServiceInfo>();
            if (!OperatingSystem.IsWindows()) return new System.Collections.Generic.List<ProcessorServiceInfo>();

            try
            {
                return MatchAllForInstallation(EnumerateInstalledServices(), processorExePath);
            }
            catch { return new System.Collections.Generic.List<ProcessorServiceInfo>(); } //access / unexpected error => "no service found"
        }

        /// <summary>Pure matching for FindAllForInstallation: binaries in exactly processorExePath's folder, with ConfigState
        /// Ok for the configured executable and WrongExecutable otherwise. Other folders or unextractable binaries never match.
        /// Exposed for unit tests.</summary>
        public static System.Collections.Generic.List<ProcessorServiceInfo> MatchAllForInstallation(System.Collections.Generic.IEnumerable<(string Name, string ImagePath, int StartType)> services, string processorExePath)
        {
            System.Collections.Generic.List<ProcessorServiceInfo> matches = new System.Collections.Generic.List<ProcessorServiceInfo>();
            if (services == null || string.IsNullOrWhiteSpace(processorExePath)) return matches;

            string configuredNormalized = NormalizePath(processorExePath);
            string directory;
            try { directory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(processorExePath.Trim())); }
            catch { return matches; }
            if (string.IsNullOrEmpty(directory)) return matches;
            // A trailing backslash is trimmed on both sides so that a root folder such as "C:\"
            // compares equal to "C:".
            directory = directory.TrimEnd('\\');

            foreach ((string name, string imagePath, int startType) in services)
            {
                if (string.IsNullOrWhiteSpace(imagePath)) continue;
                string exe = NormalizePath(ExtractExePath(imagePath));
                if (exe.Length == 0) continue;

                string exeDirectory;
                try { exeDirectory = System.IO.Path.GetDirectoryName(exe); }
                catch { continue; }
                if (string.IsNullOrEmpty(exeDirectory)) continue;
                if (!string.Equals(exeDirectory.TrimEnd('\\'), directory, StringComparison.OrdinalIgnoreCase)) continue;

                matches.Add(new ProcessorServiceInfo()
                {
                    ServiceName = name,
                    StartMode = ParseStartMode(startType),
                    ImagePath = imagePath,
                    ConfigState = string.Equals(exe, configuredNormalized, StringComparison.OrdinalIgnoreCase) ? ProcessorServiceConfigState.Ok : ProcessorServiceConfigState.WrongExecutable
                });
            }

            return matches;
        }
        private static ProcessorServiceInfo WithDelayedAutoStart(ProcessorServiceInfo serviceInfo)
        {
            if (serviceInfo == null) return null;

            //read Account/DelayedAutostart

            string account = null;
            bool delayedAutoStart = false;
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceInfo.ServiceName))
                {
                    account = key?.GetValue("ObjectName") as string;
                    // DelayedAutostart only counts when the start mode is Automatic (Start = 2). A
                    // leftover flag on a manual or disabled service is ignored. A missing value,
                    // or one not stored as a DWORD, counts as 0.
                    delayedAutoStart = serviceInfo.StartMode == ProcessorServiceStartMode.Automatic && ((key?.GetValue("DelayedAutostart") as int?) ?? 0) == 1;
                }
            }
            catch { } //account and delayed start are optional

            // A new instance is returned, so the object built by Match is never changed. Account
            // stays null if the key cannot be read.
            return new ProcessorServiceInfo() { ServiceName = serviceInfo.ServiceName, StartMode = serviceInfo.StartMode, ImagePath = serviceInfo.ImagePath, ConfigState = serviceInfo.ConfigState, Account = account, IsDelayedAutoStart = delayedAutoStart };
        }

        /// <summary>
        /// The configured StartType of a service by its service name, or Unknown if it cannot be
        /// read (service does not exist, denied, non Windows ...).
        /// </summary>
        public static ProcessorServiceStartMode GetStartMode(string serviceName)
        {
            if (string.IsNullOrWhiteSpace(serviceName)) return ProcessorServiceStartMode.Unknown;
            if (!OperatingSystem.IsWindows()) return ProcessorServiceStartMode.Unknown;

            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName))
                {
                    int? startType = key?.GetValue("Start") as int?;
                    // A missing Start value, or one not stored as a DWORD, becomes -1 and then
                    // Unknown.
                    return ParseStartMode(startType ?? -1);
                }
            }
            catch { return ProcessorServiceStartMode.Unknown; }
        }

        /// <summary>
        /// The configured service account (ObjectName) by its service name, or null if it cannot be
        /// read (service does not exist, denied, non Windows ...).
        /// </summary>
        public static string GetAccount(string serviceName)
        {
            if (string.IsNullOrWhiteSpace(serviceName)) return null;
            if (!OperatingSystem.IsWindows()) return null;

            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName))
                    return key?.GetValue("ObjectName") as string;
            }
            catch { return null; }
        }

        /// <summary>True if the service is configured to start automatically AND with delayed startup, i.e. it comes up
        /// shortly after boot but after key other services.</summary>
        public static bool GetIsDelayedAutoStart(string serviceName)
        {
            if (string.IsNullOrWhiteSpace(serviceName)) return false;
            if (!OperatingSystem.IsWindows()) return false;

            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName))
                    return ((key?.GetValue("Start") as int?) ?? -1) == 2 && ((key?.GetValue("DelayedAutostart") as int?) ?? 0) == 1;
            }
            catch { return false; }
        }

        /// <summary>
        /// Pure matching used by Find and by the unit tests.
        /// </summary>
        public static ProcessorServiceInfo Match(System.Collections.Generic.IEnumerable<(string Name, string ImagePath, int StartType)> services, string processorExePath)
        {
            if (services == null || string.IsNullOrWhiteSpace(processorExePath)) return null;

            string normalized = NormalizePath(processorExePath);
            if (normalized.Length == 0) return null;

            foreach ((string name, string imagePath, int startType) in services)
            {
                if (string.IsNullOrWhiteSpace(imagePath)) continue;

                string exe = NormalizePath(ExtractExePath(imagePath));
                if (exe.Length == 0) continue;

                if (string.Equals(exe, normalized, StringComparison.OrdinalIgnoreCase))
                {
                    return new ProcessorServiceInfo()
                    {
                        ServiceName = name,
                        StartMode = ParseStartMode(startType),
                        ImagePath = imagePath,
                        ConfigState = ProcessorServiceConfigState.Ok
                    };
                }
            }

            return null;
        }

        /// <summary>
        /// Pure matching: an exact match (see Match) always wins. Otherwise the first service whose binary lies in
        /// the folder of processorExePath is returned with ConfigState WrongExecutable.
        /// </summary>
        public static ProcessorServiceInfo MatchIncludingMisconfigured(System.Collections.Generic.IEnumerable<(string Name, string ImagePath, int StartType)> services, string processorExePath)
        {
            if (services == null || string.IsNullOrWhiteSpace(processorExePath)) return null;

            // The services are copied into a list because they are walked twice. The registry
            // enumeration is a lazy iterator and would otherwise read the registry a second time.
            System.Collections.Generic.List<(string Name, string ImagePath, int StartType)> serviceList = new System.Collections.Generic.List<(string Name, string ImagePath, int StartType)>(services);

            // An exact match wins even when a same-folder service appears earlier in the
            // enumeration.
            ProcessorServiceInfo match = Match(serviceList, processorExePath);
            if (match != null) return match;

            string configuredDirectory;
            try { configuredDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(processorExePath.Trim())); }
            catch { return null; }
            if (string.IsNullOrEmpty(configuredDirectory)) return null;
            configuredDirectory = configuredDirectory.TrimEnd('\\');

            // Only the first same-folder service is returned, in registry subkey order.
            // FindAllForInstallation reports all of them.
            foreach ((string name, string imagePath, int startType) in serviceList)
            {
                if (string.IsNullOrWhiteSpace(imagePath)) continue;
                string exe = NormalizePath(ExtractExePath(imagePath));
                if (exe.Length == 0) continue;

                string exeDirectory;
                try { exeDirectory = System.IO.Path.GetDirectoryName(exe); }
                catch { continue; }
                if (string.IsNullOrEmpty(exeDirectory)) continue;
                if (!string.Equals(exeDirectory.TrimEnd('\\'), configuredDirectory, StringComparison.OrdinalIgnoreCase)) continue;

                return new ProcessorServiceInfo()
                {
                    ServiceName = name,
                    StartMode = ParseStartMode(startType),
                    ImagePath = imagePath,
                    ConfigState = ProcessorServiceConfigState.WrongExecutable
                };
            }

            return null;
        }

        /// <summary>
        /// Get the exe path from the service image path
        /// </summary>
        public static string ExtractExePath(string imagePath)
        {
            if (string.IsNullOrWhiteSpace(imagePath)) return string.Empty;

            string value = imagePath.Trim();
            // A quoted path ends at the next quote, so spaces inside the quotes stay part of the
            // path. If there is no closing quote, everything after the opening quote is taken.
            if (value.Length > 0 && value[0] == '"')
            {
                int posEnd = value.IndexOf('"', 1);
                return posEnd > 0 ? value.Substring(1, posEnd - 1) : value.Substring(1);
            }

            // The first ".exe" ends an unquoted path even if it contains spaces: "C:\Program
            // Files\P\proc.exe -svc" yields "C:\Program Files\P\proc.exe". The search ignores
            // case, so a folder named like "x.exe.d" cuts the path early.
            int posExtension = value.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            if (posExtension >= 0) return value.Substring(0, posExtension + 4);

            // With no ".exe", the first blank ends the path. A blank at position 0 cannot happen
            // after Trim, so the whole value is returned only when there is no blank at all.
            int posBlank = value.IndexOf(' ');
            return posBlank > 0 ? value.Substring(0, posBlank) : value;
        }

        private static ProcessorServiceStartMode ParseStartMode(int startType)
        {
            switch (startType)
            {
                case 2: return ProcessorServiceStartMode.Automatic;
                case 3: return ProcessorServiceStartMode.Manual;
                case 4: return ProcessorServiceStartMode.Disabled;
                // Only 2, 3 and 4 are service start types. Anything else maps to Unknown.
                default: return ProcessorServiceStartMode.Unknown; //0 = Boot, 1 = System (driver start types), or any unknown value
            }
        }

        private static string NormalizePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return string.Empty;

            try
            {
                // GetFullPath resolves relative paths against the current directory of this
                // process. If it throws on invalid characters, the trimmed raw text is compared
                // instead.
                return System.IO.Path.GetFullPath(path.Trim()).TrimEnd('\\');
            }
            catch
            {
                return path.Trim().TrimEnd('\\');
            }
        }

        private static System.Collections.Generic.IEnumerable<(string Name, string ImagePath, int StartType)> EnumerateInstalledServices()
        {
            using (Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services"))
            {
                // A missing Services key yields an empty sequence rather than an error.
                if (root == null) yield break;

                string[] subKeyNames = root.GetSubKeyNames();

                for (int i = 0; i < subKeyNames.Length; i = i + 1)
                {
                    string name = subKeyNames[i];
                    string imagePath = null;
                    int startType = -1;

                    try
                    {
                        using (Microsoft.Win32.RegistryKey key = root.OpenSubKey(name))
                        {
                            // The continue statements inside the using block still dispose the
                            // subkey before moving on to the next name.
                            if (key == null) continue;

                            int? type = key.GetValue("Type") as int?;
                            // A Type of 1 marks a kernel driver, which is skipped. A missing Type
                            // counts as 0 and is kept.
                            if ((type ?? 0) == 1) continue; //Kernel device driver

                            imagePath = key.GetValue("ImagePath") as string;
                            if (string.IsNullOrWhiteSpace(imagePath)) continue;

                            startType = (key.GetValue("Start") as int?) ?? -1;
                        }
                    }
                    catch
                    {
                        // A single unreadable subkey is skipped so it does not abort the whole
                        // enumeration. GetSubKeyNames itself is outside this catch, so an error
                        // there does propagate.
                        continue;
                    }

                    yield return (name, imagePath, startType);
                }
            }
        }
    }
}
