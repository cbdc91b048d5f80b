/*
 * Appends timestamped lines to a diagnostic log under the app data directory or an override
 * directory, and rotates the file to a single previous copy once it reaches a size cap. The cap
 * depends on Mode, which comes from a test override, an active VerboseScope, or the saved options.
 * A cached file size is shared by every caller under one lock, so the file system is not queried
 * on each write. All errors are swallowed, so logging never throws to its caller.
 */
using System;
using System.IO;
using PDFShared.Classes._Options;

namespace PDFShared.Classes
{
    public static class DiagnosticLogger
    {
        public const string cFileName = "ServiceDiagnostics.log";
        public const string cPreviousFileName = "ServiceDiagnostics_prev.log";
        private static readonly object _syncRoot = new object();
        private static long _currentFileSize = -1;
        private static int _writesSinceSizeCheck = 0;
        private static string _logDirectoryOverride = null;
        public static long? MaxBytesPerFileOverride = null;
        private static OptionsOther.DiagnosticLogModes? _modeOverride = null;

        public static string LogDirectoryOverride
        {
            get { return _logDirectoryOverride; }
            // Clearing the cached size makes the next Log re-read the size in the new directory.
            set { _logDirectoryOverride = value; lock (_syncRoot) { _currentFileSize = -1; } }
        }

        public static OptionsOther.DiagnosticLogModes Mode
        {
            get
            {
                if (_modeOverride.HasValue)
                {
                    return _modeOverride.Value;
                }

                // If reading the options throws, Standard is used.
                try
                {
                    return Options.Instance.Other.DiagnosticLoggingMode;
                }
                catch
                {
                    return OptionsOther.DiagnosticLogModes.Standard;
                }
            }
            set { _modeOverride = value; }
        }

        public static void ResetModeOverrideForTesting()
        {
            _modeOverride = null;
        }

        public static IDisposable VerboseScope()
        {
            return new VerboseModeScope();
        }

        /// <summary>
        /// Saves the prior override and restores it on Dispose, so nested scopes unwind correctly;
        /// a second Dispose does nothing.
        /// </summary>
        private sealed class VerboseModeScope : IDisposable
        {
            private readonly OptionsOther.DiagnosticLogModes? _previousMode;
            private bool _disposed;

            public VerboseModeScope()
            {
                _previousMode = DiagnosticLogger._modeOverride;
                DiagnosticLogger._modeOverride = OptionsOther.DiagnosticLogModes.Verbose;
            }

            public void Dispose()
            {
                if (_disposed) { return; }
                DiagnosticLogger._modeOverride = _previousMode;
                _disposed = true;
            }
        }

        private static string GetLogDirectory()
        {
            return LogDirectoryOverride ?? AppData.GetAppDataDirectory();
        }

        private static long GetMaxBytesPerFile()
        {
            // Verbose allows 104,857,600 bytes (100 MiB); other modes allow 5,242,880 (5 MiB).
            return MaxBytesPerFileOverride ?? ((Mode == OptionsOther.DiagnosticLogModes.Verbose) ? 100 * 1024 * 1024 : 5 * 1024 * 1024);
        }

        public static void Log(string message)
        {
            try
            {
                lock (_syncRoot)
                {
                    string directory = GetLogDirectory();
                    Directory.CreateDirectory(directory);
                    string logFilePath = Path.Combine(directory, StringTable.Get(-839584501));
                    string line = $"{StringTable.Get(-839588689)}{DateTime.Now.ToString(StringTable.Get(-839586261))}{StringTable.Get(-839584466)}{message}{Environment.NewLine}";
                    // A negative size means unknown; otherwise the size is re-read every 200th
                    // write, since the running total below counts characters, not encoded bytes.
                    if (_currentFileSize < 0 || ++_writesSinceSizeCheck >= 200)
                    {
                        _writesSinceSizeCheck = 0;
                        _currentFileSize = File.Exists(logFilePath) ? new FileInfo(logFilePath).Length : 0;
                    }
                    if (_currentFileSize >= GetMaxBytesPerFile())
                    {
                        try
                        {
                            string previousFilePath = Path.Combine(directory, StringTable.Get(-839584475));
                            if (File.Exists(previousFilePath)) { File.Delete(previousFilePath); }
                            // Any earlier previous file is deleted first because File.Move does
                            // not overwrite; a failed rotation is ignored.
                            File.Move(logFilePath, previousFilePath);
                        }
                        catch { }
                        // If the move failed, the file is still large, so rotation is tried again
                        // on the next write.
                        _currentFileSize = File.Exists(logFilePath) ? new FileInfo(logFilePath).Length : 0;
                    }
                    File.AppendAllText(logFilePath, line);
                    _currentFileSize += line.Length;
                }
            }
            catch { }
        }
    }
}
