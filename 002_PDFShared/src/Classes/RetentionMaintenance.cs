using System;
using System.Collections.Concurrent;

namespace PDFShared.Classes;

/// <summary>
/// Runs the disk maintenance pass (PDF info, transfer files, processing log, file hashes, retry
/// quarantine, locked files list and stale temp files) on behalf of a caller that checks it
/// regularly.
///
/// Everything comes back through <see cref="RunIfDue"/>, which is cheap: without maintenance due it
/// is a timestamp comparison inside the caller's loop.
/// </summary>
public sealed class RetentionMaintenance
{
    /// <summary>How often maintenance is due.</summary>
    public static readonly TimeSpan Interval = TimeSpan.FromHours(24);

    /// <summary>First maintenance run lands this long after start.</summary>
    public static readonly TimeSpan FirstRunDelay = TimeSpan.FromMinutes(5);

    private readonly Dependencies _mDependencies;

    /// <summary>
    /// Starts one interval minus FirstRunDelay behind now, so the first run lands FirstRunDelay
    /// after start.
    /// </summary>
    private DateTime _mLastRun;

    internal RetentionMaintenance(Dependencies dependencies)
    {
        _mDependencies = dependencies;
        // With the 24-hour Interval and 5-minute FirstRunDelay, a start at 12:00 sets the last run
        // to 12:05 the previous day, so the first pass is due at 12:05 today.
        _mLastRun = dependencies.GetUtcNow() - Interval + FirstRunDelay;
    }

    /// <summary>
    /// The service's composition root.
    /// </summary>
    public static RetentionMaintenance CreateForProcessor()
    {
        // Each delegate reads current options when it runs, not when this object is built, so
        // option changes take effect at the next pass.
        return new RetentionMaintenance(new Dependencies
        {
            GetUtcNow = () => DateTime.UtcNow
            ,
            CleanupPdfInfo = () =>
                PDFInfos.Instance.CleanupOldEntries(null)
            ,
            CleanupProcessingLog = () =>
                new ProcessingLogWriter().CleanupOldFiles()
            ,
            CleanupCsvInfo = () =>
                PDFInfosTransferReader.Instance.DiscardExpiredTransferFiles(_Options.Options.Instance.Log.RetentionPeriod)
            ,
            CleanupFileHashes = () =>
                {
                    var processing = _Options.Options.Instance.Processing;
                    // With hash tracking switched off the step does nothing and still counts as
                    // completed.
                    if (processing.EnableFileHashTracking)
                        FileHashes.Instance.RemoveEntriesOlderThan(processing.FileHashRetentionDays);
                }
            ,
            CleanupRetryQuarantine = () =>
                _Retry.RetryInfoFileCache.CleanupQuarantine(DateTime.UtcNow)
            ,
            ReloadLockedFilesList = () =>
                LockedFilesManager.Instance.ReloadAndRefreshLockedFiles()
            ,
            CleanupExportTempFiles = () =>
                {
                    // Only temp files older than 6 hours are removed, so work still in progress
                    // keeps its files.
                    PDFDataProvider.CleanupStaleLargeFileCopies(6);
                    // Each cleaner is called in turn inside one step; an exception from one skips
                    // the cleaners after it until the next pass.
                    TempOCRProvider.CleanupStaleTempFiles(6);
                    DocumentSplitter.CleanupStaleTempFiles(6);
                    _Service.EmailHelper.CleanupStaleTempFiles(6);
                }
            ,
            Log = message => HealthLogger.Info(message)
            ,
            OnError = exception => ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty))
        });
    }

    /// <summary>
    /// Runs every maintenance step if Interval has elapsed since the last run, resetting the
    /// last-run timestamp to now.
    /// </summary>
    /// <returns>true when the maintenance pass ran.</returns>
    public bool RunIfDue()
    {
        DateTime utcNow;
        try
        {
            utcNow = _mDependencies.GetUtcNow();
        }
        catch
        {
            // The one failure that cannot be contained per step happens before any step runs: the
            // pass is skipped, not failed, and the next check retries.
            return false;
        }

        // A clock stepped backwards leaves the last run stranded in the future, which would idle
        // maintenance until the clock caught back up; rebasing keeps due-ness relative to now.
        if (utcNow < _mLastRun)
            _mLastRun = utcNow;

        // The check is "less than", so a gap of exactly Interval counts as due.
        if (utcNow - _mLastRun < Interval)
            return false;

        // The timestamp moves before any step runs, so a pass whose steps all fail still waits a
        // full Interval before the next attempt.
        _mLastRun = utcNow;

        // Steps run in this fixed order, one after another on the caller's thread; a failing step
        // is reported and the next one still runs.
        RunStep(nameof(Dependencies.CleanupPdfInfo), _mDependencies.CleanupPdfInfo);
        RunStep(nameof(Dependencies.CleanupCsvInfo), _mDependencies.CleanupCsvInfo);
        RunStep(nameof(Dependencies.CleanupProcessingLog), _mDependencies.CleanupProcessingLog);
        RunStep(nameof(Dependencies.CleanupFileHashes), _mDependencies.CleanupFileHashes);
        RunStep(nameof(Dependencies.CleanupRetryQuarantine), _mDependencies.CleanupRetryQuarantine);
        RunStep(nameof(Dependencies.ReloadLockedFilesList), _mDependencies.ReloadLockedFilesList);
        RunStep(nameof(Dependencies.CleanupExportTempFiles), _mDependencies.CleanupExportTempFiles);
        // Reaching this line means every step was attempted, not that every step succeeded.
        try { _mDependencies.Log?.Invoke("Disk maintenance completed."); }
        catch { /* logging failure never unwinds the pass */ }

        return true;
    }

    /// <summary>
    /// A failure inside any single step is contained and reported, never propagated to the caller,
    /// so one bad step cannot cost the rest of the batch.
    /// </summary>
    private void RunStep(string message, Action step)
    {
        try
        {
            // A null delegate is skipped quietly, so a Dependencies built without some steps still
            // completes the pass.
            step?.Invoke();
        }
        catch (Exception e)
        {
            // Error delivery comes first, so the exception reaches OnError even when the log call
            // then fails.
            try { _mDependencies.OnError?.Invoke(e); }
            catch { /* error delivery failure never unwinds the pass */ }

            // Mirrored to the Health log so a failed maintenance step is visible there too.
            try { _mDependencies.Log?.Invoke("Disk maintenance - " + message + " - " + e.Message); }
            catch { /* logging failure never unwinds the pass */ }
        }
    }

    /// <summary>
    /// Every dependency the maintenance pass touches, captured as delegates.
    /// </summary>
    internal sealed class Dependencies
    {
        /// <summary>
        /// GetUtcNow is the only member whose absence or failure stops the whole pass; every other
        /// member may be null.
        /// </summary>
        public Func<DateTime> GetUtcNow;
        public Action CleanupPdfInfo;
        public Action CleanupProcessingLog;
        public Action CleanupCsvInfo;
        public Action CleanupFileHashes;
        public Action CleanupRetryQuarantine;
        public Action ReloadLockedFilesList;
        public Action CleanupExportTempFiles;
        public Action<string> Log;
        public Action<Exception> OnError;
    }
}
