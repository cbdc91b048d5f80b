/*
 * Works out which Windows version the program treats as current and whether it meets the minimum
 * for native components; text recognition is refused below that minimum. Current checks a settable
 * static override first, then an environment variable, then the version the operating system
 * reports. SupportsNativeComponents and EnsureTextRecognitionAvailable both read Current, so
 * setting OverrideForTesting changes their answers for the whole process until it is set back to
 * null.
 */
using System;

namespace PDFShared.Classes
{
    public static class WindowsVersionSupport
    {
        /// <summary>
        /// This is static, so one value is shared by every caller; null means no override.
        /// </summary>
        private static Version _overrideForTesting;

        public const string cVersionOverrideEnvVar = "APP2_WINDOWS_VERSION_OVERRIDE";

        /// <summary>
        /// 6.2 is Windows 8.
        /// </summary>
        public static readonly Version MinimumForNativeComponents = new Version(6, 2);

        public static Version OverrideForTesting
        {
            get { return _overrideForTesting; }
            set { _overrideForTesting = value; }
        }

        public static Version Current
        {
            get
            {
                if (OverrideForTesting is not null)
                {
                    return OverrideForTesting;
                }

                string env = Environment.GetEnvironmentVariable(StringTable.Get(-839644504));
                // The text is trimmed before parsing. A value that fails Version.TryParse, such as
                // a bare "10" with no minor part, is ignored and the OS version is used instead.
                if (!string.IsNullOrWhiteSpace(env) && Version.TryParse(env.Trim(), out Version parsed))
                {
                    return parsed;
                }

                return Environment.OSVersion.Version;
            }
        }

        public static bool SupportsNativeComponents => SupportsNativeComponents_(Current);

        public static bool SupportsNativeComponents_(Version windowsVersion)
        {
            // Null gives false. For example, 6.2.9200 passes because the minimum has no build,
            // which compares lower than any build, while 6.1.7601 fails.
            return windowsVersion is not null && windowsVersion >= MinimumForNativeComponents;
        }

        public static string GetDisplayName(Version windowsVersion)
        {
            if (windowsVersion is null)
            {
                return StringTable.Get(-839644348);
            }

            if (windowsVersion.Major == 6 && windowsVersion.Minor == 0)
            {
                return StringTable.Get(-839644330);
            }
            if (windowsVersion.Major == 6 && windowsVersion.Minor == 1)
            {
                return StringTable.Get(-839644318);
            }
            if (windowsVersion.Major == 6 && windowsVersion.Minor == 2)
            {
                return StringTable.Get(-839644302);
            }
            if (windowsVersion.Major == 6 && windowsVersion.Minor == 3)
            {
                return StringTable.Get(-839644414);
            }
            // This test must stay before the plain Major 10 test. 10.0.22631 stops here, while
            // 10.0.19045 falls through to the next branch, as does a version with no build, whose
            // Build is -1.
            if (windowsVersion.Major == 10 && windowsVersion.Build >= 22000)
            {
                return StringTable.Get(-839644400);
            }
            if (windowsVersion.Major == 10)
            {
                return StringTable.Get(-839644353);
            }

            // Any other major and minor, for example 5.1, gives a prefix, then the major, a
            // separator and the minor.
            return StringTable.Get(-839644210) + windowsVersion.Major + StringTable.Get(-839587665) + windowsVersion.Minor;
        }

        public static string GetTextRecognitionUnavailableMessage()
        {
            return string.Format(SharedGlobalStrings.TexterkennungAufDiesemWindowsNichtVerfügbarX, GetDisplayName(Current));
        }

        public static void EnsureTextRecognitionAvailable()
        {
            // This throws PlatformNotSupportedException with the formatted message instead of
            // returning false, so a caller can call it first and let the exception stop the
            // operation.
            if (!SupportsNativeComponents)
            {
                throw new PlatformNotSupportedException(GetTextRecognitionUnavailableMessage());
            }
        }
    }
}
