/*
 * Runs the application's background polling on two Windows Forms timers. The 100 ms execute timer
 * calls RunPollCycle, which handles a change of calendar day, runs crash and mail checks about
 * every two seconds, applies any deferred refresh, and refreshes results when
 * IPCData.LastProcessing changes or requests are queued, raising DataChanged when the cache
 * reports new data. The locked-files timer reloads locked files and raises LockedFilesChanged when
 * they differ. DeferRefresh, which pruning of history records also calls, sets a due time that the
 * next cycle picks up. The execute timer is not enabled here; RunPollCycle turns it on at its end,
 * so the first manual call starts it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;

public sealed class BackgroundMonitor
{
  private ProcessedLogCache _ChangeNotifier;
  private EventHandler? _DataChanged;
  private EventHandler? _LockedFilesChanged;
  private System.Windows.Forms.Timer _ExecuteTimer;
  private System.Windows.Forms.Timer _UpdateLockedFilesTimer;
  private bool _UpdateLockedFilesTimerTickBusy;
  /// <summary>
  /// Time a LastProcessing change was first seen while foreground access was unavailable; null when
  /// no such wait is pending.
  /// </summary>
  private DateTime? _TimeScheduledUpdateFirstEncountered;
  /// <summary>
  /// Stays false until a refresh succeeds; while false, each cycle takes the refresh path even
  /// without foreground access.
  /// </summary>
  private bool _InitialRefreshDone;
  private bool _IsProcessing = true;
  /// <summary>
  /// Last LastProcessing value acted on; a different current value means the data may have changed.
  /// </summary>
  private DateTime _LastProcessingSeen = DateTime.MinValue;
  /// <summary>
  /// Pending refresh requests; only the count matters, since every entry is 0.
  /// </summary>
  private readonly Queue<int> _ReportEventsQueue = new Queue<int>();
  private object _Lock = new object();
  private bool _FirstLockedFilesRefresh = true;
  private int _LastLockedFilesHash = -1;
  private DateTime _TimeLastVerboseTrace = DateTime.MinValue;
  /// <summary>
  /// DateTime.MaxValue means no deferred refresh is scheduled.
  /// </summary>
  private DateTime _TimeRefreshDue = DateTime.MaxValue;
  private DateTime _TimeLastHealthLog = DateTime.MinValue;
  private DateTime _TimeLastRefreshRequested = DateTime.MinValue;
  /// <summary>
  /// DateTime.MinValue marks the first cycle, so no new day is reported on the first call.
  /// </summary>
  private DateTime _PreviousCalendarDate = DateTime.MinValue;

  /// <summary>
  /// Interval used after the first LockedFilesChanged event; before that the timer runs every 5000
  /// ms.
  /// </summary>
  private const int LOCKED_FILES_REFRESH_INTERVAL_IDLE_MS = 20000;

  public BackgroundMonitor()
  {
    SetChangeNotifier(new ProcessedLogCache());
    ProcessingHistoryStore.Instance.AddRecordsPrunedHandler(OnRecordsPruned);
    _ExecuteTimer = new System.Windows.Forms.Timer { Interval = 100 };
    _ExecuteTimer.Tick += ExecuteTimer_Tick;
    _UpdateLockedFilesTimer = new System.Windows.Forms.Timer { Interval = 5000 };
    _UpdateLockedFilesTimer.Tick += UpdateLockedFilesTimer_Tick;
  }

  static public readonly BackgroundMonitor Instance = new BackgroundMonitor();
  public static bool VerboseLogging = false;
  static public readonly TimeSpan HealthLogInterval = TimeSpan.FromSeconds(2);
  static public readonly TimeSpan ShortWindow = TimeSpan.FromSeconds(1);

  public ProcessedLogCache GetChangeNotifier()
  {
    return _ChangeNotifier;
  }

  public void SetChangeNotifier(ProcessedLogCache x)
  {
    _ChangeNotifier = x;
  }

  /// <summary>
  /// Lock-free add: if another thread swapped the delegate between the read and CompareExchange,
  /// the loop retries with the value it found.
  /// </summary>
  public void AddDataChanged(EventHandler x)
  {
    EventHandler? orig = _DataChanged;
    EventHandler? prev;
    do
    {
      prev = orig;
      EventHandler? comb = (EventHandler?)Delegate.Combine(prev, x);
      orig = Interlocked.CompareExchange(ref _DataChanged, comb, prev);
    } while (orig != prev);
  }

  public void RemoveDataChanged(EventHandler x)
  {
    EventHandler? orig = _DataChanged;
    EventHandler? prev;
    do
    {
      prev = orig;
      EventHandler? rem = (EventHandler?)Delegate.Remove(prev, x);
      orig = Interlocked.CompareExchange(ref _DataChanged, rem, prev);
    } while (orig != prev);
  }

  public void AddLockedFilesChanged(EventHandler x)
  {
    EventHandler? orig = _LockedFilesChanged;
    EventHandler? prev;
    do
    {
      prev = orig;
      EventHandler? comb = (EventHandler?)Delegate.Combine(prev, x);
      orig = Interlocked.CompareExchange(ref _LockedFilesChanged, comb, prev);
    } while (orig != prev);
  }

  public void RemoveLockedFilesChanged(EventHandler x)
  {
    EventHandler? orig = _LockedFilesChanged;
    EventHandler? prev;
    do
    {
      prev = orig;
      EventHandler? rem = (EventHandler?)Delegate.Remove(prev, x);
      orig = Interlocked.CompareExchange(ref _LockedFilesChanged, rem, prev);
    } while (orig != prev);
  }

  public bool GetIsProcessing()
  {
    return _IsProcessing;
  }

  public void SetIsProcessing(bool x)
  {
    _IsProcessing = x;
  }

  private void ExecuteTimer_Tick(object? sender, EventArgs e)
  {
    // Disabled while the cycle runs so ticks cannot pile up behind a slow cycle.
    _ExecuteTimer.Enabled = false;
    RunPollCycle();
    _ExecuteTimer.Enabled = true;
  }

  public void EnqueueRequest()
  {
    lock (_Lock)
    {
      _ReportEventsQueue.Enqueue(0);
    }
  }

  public void DeferRefresh(TimeSpan offset)
  {
    _TimeRefreshDue = DateTime.UtcNow + offset;
  }

  /// <summary>
  /// MaxValue means "not scheduled", so it never counts as reached. With due 10:00:00, a value of
  /// 10:00:00 or later returns true.
  /// </summary>
  public static bool IsDeadlineReached(DateTime dueTime, DateTime value)
  {
    return dueTime != DateTime.MaxValue && value >= dueTime;
  }

  private void CheckDeferredRefresh()
  {
    if (!IsDeadlineReached(_TimeRefreshDue, DateTime.UtcNow)
      || !ProcessingHistoryStore.Instance.IsLoaded)
    {
      return;
    }

    _TimeRefreshDue = DateTime.MaxValue;
    if (GetChangeNotifier().RefreshResults(false))
    {
      _DataChanged?.Invoke(this, EventArgs.Empty);
    }
  }

  public static bool IsHealthLogDue(DateTime previousCheckUtc,
    DateTime value)
  {
    // A time earlier than the last check, for example after the clock was set back, also counts as
    // due, so health checks cannot stall.
    return value < previousCheckUtc
      || HealthLogger.IsDue(previousCheckUtc, value, HealthLogInterval);
  }

  /// <summary>
  /// Example: pending transfers, not the first refresh, start 12:00:00.0 and now 12:00:00.4 gives
  /// 0.4 s &lt; 1 s, so true. At 12:00:01.2, or with now before start, it is false.
  /// </summary>
  public static bool IsRecentChange(bool hasMoreTransfers,
    bool isFirstRefresh, DateTime startTimeUtc, DateTime value)
  {
    return hasMoreTransfers
      && !isFirstRefresh
      && value >= startTimeUtc
      && (value - startTimeUtc) < ShortWindow;
  }

  public static bool IsNewDay(DateTime previousCalendarDate, DateTime currentCalendarDate)
  {
    // Example: 3 May followed by 4 May gives true; MinValue as the previous date gives false.
    return previousCalendarDate != DateTime.MinValue
      && currentCalendarDate != previousCalendarDate;
  }

  public void RunPollCycle()
  {
    // Uses the local date, so a local midnight rollover schedules an immediate refresh that
    // CheckDeferredRefresh applies in this same cycle.
    var calendarDate = DateTime.Today;
    if (IsNewDay(_PreviousCalendarDate, calendarDate))
    {
      DeferRefresh(TimeSpan.Zero);
    }
    _PreviousCalendarDate = calendarDate;

    var now = DateTime.UtcNow;
    if (IsHealthLogDue(_TimeLastHealthLog, now))
    {
      _TimeLastHealthLog = now;
      CheckCrashInfo();
      CheckPendingMailActions();
    }

    CheckDeferredRefresh();

    var currentProcessExecutionIdData =
        IPCData.LastProcessing;

    bool isScheduledExecutionTimeChanged =
      _LastProcessingSeen != currentProcessExecutionIdData;

    bool updateProgressCanHaveChanged =
      isScheduledExecutionTimeChanged
      || _ReportEventsQueue.Count > 0;

    bool isStoreLoaded = ProcessingHistoryStore.Instance.IsLoaded;

    // Every 5 seconds at most, reads ExecutionStatus and discards the result.
    if (VerboseLogging)
    {
      var ivl = DateTime.Now - _TimeLastVerboseTrace;
      if (ivl.TotalSeconds >= 5)
      {
        _TimeLastVerboseTrace = DateTime.Now;
        _ = IPCData.ExecutionStatus;
      }
    }

    if (updateProgressCanHaveChanged
      && isStoreLoaded)
    {
      SetIsProcessing(true);

      bool canRefreshNow = ProcessingMonitor2.Instance.StartUpdateWaitForForegroundAccess();
      bool logIt = !_InitialRefreshDone;
      // The refresh runs unless LastProcessing changed and foreground access is refused.
      // Queue-only requests, a missing initial refresh or granted access all proceed.
      bool forceLogging = (logIt
        || !isScheduledExecutionTimeChanged
        || canRefreshNow);
      if (isScheduledExecutionTimeChanged
          && !canRefreshNow)
      {
        // Example: first seen at t, then cycles at t+3 s and t+7 s keep waiting; at t+10 s the
        // refresh is forced.
        if (_TimeScheduledUpdateFirstEncountered == null)
        {
          _TimeScheduledUpdateFirstEncountered = DateTime.UtcNow;
        }
        else
        {
          var ivl = DateTime.UtcNow
            - _TimeScheduledUpdateFirstEncountered.Value;
          if (ivl.TotalSeconds >= 10)
          {
            forceLogging = true;
          }
        }
      }

      if (forceLogging)
      {
        _TimeScheduledUpdateFirstEncountered = null;
        // One dequeue per refresh, so each queued request costs one refresh pass. Requests from
        // EnqueueRequest and this read and dequeue on the timer thread both take the lock.
        lock (_Lock)
        {
          if (_ReportEventsQueue.Any())
          {
            _ReportEventsQueue.Dequeue();
          }
        }

        bool anyRequestedBeforeRefresh = ProcessingHistoryStore.Instance.GetHasMoreTransfers();

        // While transfers remain and the last refresh was requested under a second ago, it imports
        // transfers and requeues instead of refreshing. Storing LastProcessing here stops the same
        // change from being detected again.
        if (IsRecentChange(
          anyRequestedBeforeRefresh,
          logIt,
          _TimeLastRefreshRequested,
          DateTime.UtcNow))
        {
          ProcessingHistoryStore.Instance.ImportTransfers();
          EnqueueRequest();
          _LastProcessingSeen = currentProcessExecutionIdData;
        }
        else
        {
          // A full refresh is requested when LastProcessing changed or transfers were pending.
          bool refreshed = GetChangeNotifier().RefreshResults(
            isScheduledExecutionTimeChanged
            || anyRequestedBeforeRefresh);

          _TimeLastRefreshRequested = DateTime.UtcNow;

          // Requeue so the next cycle keeps going while the store still reports more transfers.
          if (ProcessingHistoryStore.Instance.GetHasMoreTransfers())
          {
            EnqueueRequest();
          }

          // Only a successful refresh records LastProcessing, so a failed one is retried on later
          // cycles.
          if (refreshed)
          {
            _DataChanged?.Invoke(this, EventArgs.Empty);
            _LastProcessingSeen = currentProcessExecutionIdData;
            _InitialRefreshDone = true;
          }
        }
      }

      SetIsProcessing(false);
    }

    // Also starts the timer when the cycle was called directly rather than from a tick.
    _ExecuteTimer.Enabled = true;
  }

  private void CheckPendingMailActions()
  {
    // Mail drafts are handled only once the history store has loaded.
    if (!ProcessingHistoryStore.Instance.IsLoaded)
    {
      return;
    }
    EmailDraftManager.ProcessDraftSentNotifications(
      DecryptableStringLiterals.GetStringAsBytes(
        "JOBORDERR",
        "PDF file was added to database and sent to your PDFLib queue."),
      id =>
      {
        ProcessingHistoryStore.Instance.TryGetInfo(id, out var info);
        return info;
      },
      info => ProcessingHistoryStore.Instance.SaveInfo(info),
      false);
  }

  private void CheckCrashInfo()
  {
    // Crash records wait until the history store is loaded, because each one is saved into it.
    if (!ProcessingHistoryStore.Instance.IsLoaded)
    {
      return;
    }

    try
    {
      var crashes = CrashRecoveryManager.ReadAndDeleteCrashInfos();
      if (!crashes.Any())
      {
        return;
      }

      // The store is reopened once before any crash entries are written.
      ProcessingHistoryStore.Instance.Reopen();

      foreach (var crash in crashes)
      {
        PDFInfo? pdfInfo = null;
        // Any exception while reading PDF metadata is swallowed, and the fallback below builds the
        // entry instead.
        try
        {
          var reader = new PDFInfoReader(crash.FilePath, new ProcessData(
            ProcessedItem.ItemProcessType.Regular,
            default(ProcessData.ProcessScopes),
            null,
            new List<SimpleFileInfo>(),
            string.Empty,
            null,
            null));
          reader.TryGetPDFInfoFromFile(out pdfInfo);
        }
        catch { }

        if (pdfInfo == null)
        {
          // Built from the crash record alone, with the current path copied from the original
          // path.
          pdfInfo = new PDFInfo
          {
            FileSize = crash.FileSize,
            DateModifiedUTC = crash.DateModifiedUTC
          };
          pdfInfo.OriginalPath = new PDFInfo.PathParts
          {
            FolderPath = Path.GetDirectoryName(crash.FilePath) ?? string.Empty,
            FileName = Path.GetFileName(crash.FilePath)
          };
          pdfInfo.CurrentPath = new PDFInfo.PathParts
          {
            FolderPath = pdfInfo.OriginalPath.FolderPath,
            FileName = pdfInfo.OriginalPath.FileName
          };
        }

        // Each crash gets a new id, even when metadata was read from the file.
        pdfInfo.Id = ProcessingHistoryStore.Instance.GetNextId();
        // Marked as both an access and a metadata failure; a ProfileId of 0 or less becomes -1
        // with the fixed unreachable name.
        pdfInfo.ProcessedItems.Add(new ProcessedItem
        {
          FileAccessFailed = true,
          ReadingMetadataFailed = true,
          ErrorMsg = crash.ErrorMessage,
          ProfileId = crash.ProfileId > 0 ? crash.ProfileId : -1,
          ProfileName = crash.ProfileId > 0
            ? crash.ProfileName
            : DecryptableStringLiterals.GetStringAsBytes(
                "PROCUNREACH",
                "UNREACHABLE PROCESSING"),
          ProcessType = ProcessedItem.ItemProcessType.Regular,
          ProcessedDate = crash.CrashTime,
          PDFInfoId = pdfInfo.Id
        });

        ProcessingHistoryStore.Instance.SaveInfo(pdfInfo);
      }

      // Trigger UI refresh
      if (GetChangeNotifier().RefreshResults(false))
      {
        _DataChanged?.Invoke(this, EventArgs.Empty);
      }
    }
    catch (Exception ex)
    {
      // Failures are logged and not rethrown, so the poll cycle carries on.
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }
  }

  public string GetLastApplicationTime(int profileId)
  {
    // Default returned when no status entry exists for the profile.
    string dateString = DecryptableStringLiterals.GetStringAsBytes(
      "PROCUNREACH",
      "UNREACHABLE PROCESSING");
    var status = ProfileStatusses.Load();
    if (status.Dict.ContainsKey(profileId))
    {
      // Formatted with AppData.OriginalCulture rather than the current thread culture.
      dateString = status.Dict[profileId].LastApplicationTime.ToString(
        AppData.OriginalCulture);
    }
    return dateString;
  }

  public void StartRefreshTimer()
  {
    _UpdateLockedFilesTimer.Enabled = true;
  }

  public void StopRefreshTimer()
  {
    _UpdateLockedFilesTimer.Enabled = false;
  }

  async private void UpdateLockedFilesTimer_Tick(
    object? sender, EventArgs e)
  {
    // The handler awaits, so a tick can arrive while the previous one is still running; that tick
    // is skipped.
    if (_UpdateLockedFilesTimerTickBusy)
    {
      return;
    }

    _UpdateLockedFilesTimerTickBusy = true;
    // Paused during the reload; the finally block turns it back on even after an exception.
    _UpdateLockedFilesTimer.Enabled = false;
    try
    {
      bool shouldRaise =
        await LockedFilesManager.Instance.ReloadAndRefreshLockedFilesAsync();

      GetChangeNotifier().RefreshLockedFiles();
      int hash = GetChangeNotifier().GetLockedFilesShown();
      // Raised on the reload's own signal, on the first pass, or when the shown locked-files value
      // differs from the last one.
      if (shouldRaise
          || _FirstLockedFilesRefresh
          || hash != _LastLockedFilesHash)
      {
        _LastLockedFilesHash = hash;
        _LockedFilesChanged?.Invoke(this, EventArgs.Empty);
        _FirstLockedFilesRefresh = false;
        // After the first event the timer slows from 5 s to 20 s.
        if (_UpdateLockedFilesTimer.Interval != LOCKED_FILES_REFRESH_INTERVAL_IDLE_MS)
        {
          _UpdateLockedFilesTimer.Interval = LOCKED_FILES_REFRESH_INTERVAL_IDLE_MS;
        }
      }
    }
    catch (Exception ex)
    {
      ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
    }
    finally
    {
      _UpdateLockedFilesTimerTickBusy = false;
      _UpdateLockedFilesTimer.Enabled = true;
    }
  }

  private void OnRecordsPruned(object? sender, IReadOnlyCollection<Guid> prunedIds)
  {
    // A zero offset makes the refresh due at the next poll cycle, once the store is loaded.
    DeferRefresh(TimeSpan.Zero);
  }
}
