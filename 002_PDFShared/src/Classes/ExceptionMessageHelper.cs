using System;
using System.IO;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    /// <summary>
    /// Builds user-facing error text for task failures. Adds a hint when an IO error refers to a drive letter that
    /// the service process cannot see (a service has no per-user drive mappings).
    /// </summary>
    public static class ExceptionMessageHelper
    {
        private static readonly int[] ServiceDriveRelatedHResults = new[]
        {
            unchecked((int) 0x80070002), // ERROR_FILE_NOT_FOUND
            unchecked((int) 0x80070003), // ERROR_PATH_NOT_FOUND
            unchecked((int) 0x8007000F), // ERROR_INVALID_DRIVE
            unchecked((int) 0x80070035), // ERROR_BAD_NETPATH
            unchecked((int) 0x80070043)  // ERROR_BAD_NET_NAME
        };

        /// <summary>
        /// Matches the first drive-letter path such as "d:\" anywhere in a message; the letter is
        /// normalised to upper case later.
        /// </summary>
        private static readonly Regex ServiceDriveLetterRegex = new Regex(@"([A-Za-z]):\\", RegexOptions.CultureInvariant);

        /// <summary>
        /// Both delegates are internal and assignable, so they can be replaced to simulate a
        /// service or an unreachable drive.
        /// </summary>
        internal static Func<bool> IsServiceProcess = () => !Environment.UserInteractive;

        internal static Func<string, bool> DriveIsAccessible = driveLetterWithSeparator =>
        {
            try
            {
                // Any exception from probing counts as an inaccessible drive.
                return Directory.Exists(driveLetterWithSeparator);
            }
            catch
            {
                return false;
            }
        };

        /// <summary>
        /// Use for all exception-derived error messages stored on tasks (single code path, service-safe).
        /// </summary>
        public static string GetTaskErrorMessage(Exception exception)
        {
            if (exception == null)
            {
                return string.Empty;
            }

            // Disk-full is checked first and replaces the whole message with the localized text.
            if (GetIsDiskFull(exception))
            {
                return SharedGlobalStrings.ZielLaufwerkVoll;
            }

            // UserMessageException text is shown as is; for other exceptions the direct inner
            // exception's message is preferred when one exists.
            string message = (exception is UserMessageException) ? exception.Message : (exception.InnerException ?? exception).Message;
            string? driveHint = GetServiceDriveHint(exception);
            if (driveHint != null)
            {
                message += @" " + driveHint;
            }

            return message;
        }

        /// <summary>
        /// Returns a hint mentioning the drive letter when the exception implies drive or file access and the drive
        /// is not visible to the service process. Only for drive-related failures.
        /// </summary>
        public static string? GetServiceDriveHint(Exception exception)
        {
            try
            {
                // The hint is added only for not-found or bad-path failures, so an unrelated
                // message that merely contains a path gets no hint.
                if (exception == null || !ExceptionImpliesDriveOrFileAccess(exception))
                {
                    return null;
                }

                // Walks the chain and uses the first message that names a drive letter.
                for (Exception? current = exception; current != null; current = current.InnerException)
                {
                    Match match = ServiceDriveLetterRegex.Match(current.Message ?? string.Empty);
                    if (match.Success)
                    {
                        return CreateDriveHint(match.Groups[1].Value.ToUpperInvariant() + @":\");
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Same hint logic for an explicit drive path.
        /// </summary>
        public static string? GetServiceDriveHintForPath(string? path)
        {
            try
            {
                string? driveLetter = ServiceDriveLetters.GetDriveLetter(path);
                if (driveLetter == null)
                {
                    return null;
                }

                // When the resolver maps the path to something else, no hint is produced.
                if (!string.Equals(DriveMappingResolver.Instance.Resolve(path), path, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                return CreateDriveHint(driveLetter);
            }
            catch
            {
            }

            return null;
        }

        private static string? CreateDriveHint(string driveLetterWithSeparator)
        {
            // Interactive processes never get the hint; a service gets it only when the drive is
            // not visible to it.
            if (!IsServiceProcess() || DriveIsAccessible(driveLetterWithSeparator))
            {
                return null;
            }

            return string.Format(SharedGlobalStrings.DienstSiehtLaufwerkNicht, driveLetterWithSeparator);
        }

        private static bool ExceptionImpliesDriveOrFileAccess(Exception exception)
        {
            for (Exception? current = exception; current != null; current = current.InnerException)
            {
                // The HResult list also covers exceptions of other types that wrap the same Win32
                // not-found codes.
                if (current is DirectoryNotFoundException ||
                    current is FileNotFoundException ||
                    current is DriveNotFoundException ||
                    Array.IndexOf(ServiceDriveRelatedHResults, current.HResult) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool GetIsDiskFull(Exception exception)
        {
            // Any exception in the chain carrying either disk-full code counts, not only the
            // outermost.
            for (Exception? current = exception; current != null; current = current.InnerException)
            {
                if (current.HResult == unchecked((int) 0x80070070) || // ERROR_DISK_FULL
                    current.HResult == unchecked((int) 0x80070027))    // ERROR_HANDLE_DISK_FULL
                {
                    return true;
                }
            }

            return false;
        }
    }
}
