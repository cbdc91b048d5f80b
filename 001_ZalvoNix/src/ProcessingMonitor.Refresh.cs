/*
 * Polls on a WinForms timer for two things: a new processing run, seen as a change in
 * IPCData.LastProcessing, and requests queued by RequestUpdate. When either is present and the PDF
 * info cache is loaded, it refreshes the RefreshSource and raises the changed handlers.
 * _lastProcessing only advances when RefreshItems reports success, so a refresh that fails or is
 * deferred is seen again on a later tick. GetLastRunTime separately reads one profile's last
 * application time from the saved profile statuses.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PDFShared.Classes;

#endregion

public sealed partial class ProcessingMonitor {
  private RefreshSource _source;
  private EventHandler _changed; private System.Windows.Forms.Timer _timer;
  private bool _busy = true;
  private DateTime _lastProcessing = DateTime.MinValue;

  /// <summary>
  /// Only the number of entries matters, not their values. Each check that reaches the refresh step
  /// removes one entry, so several requests lead to several refreshes over successive ticks.
  /// </summary>
  private readonly Queue<int>
   _updateRequests =
    new Queue<int>(); private readonly object _updateLock = new object();

  private void InitializeRefresh() {
      SetSource(new RefreshSource());

    _timer = new System.Windows.Forms.Timer {Interval = 100};
    _timer.Tick += Timer_Tick;
  }

    public RefreshSource GetSource() { return _source; }

    public void SetSource(RefreshSource value) {
      _source = value;
    }

    /// <summary>
    /// Adds a handler that is called after the source has been refreshed
    /// </summary>
    public void AddChangedHandler(EventHandler value) {
     EventHandler
      current = _changed,
      previous;
    // Lock-free add. If another thread replaced _changed between the read and the exchange,
    // CompareExchange returns that newer value and the loop retries with it, so a concurrent
    // subscription is not lost.
    do {
      previous = current;
      var combined = (EventHandler) Delegate.Combine(previous, value);
      current =
       Interlocked.CompareExchange(ref _changed, combined,
        previous);
    }
    while (current != previous);
  }

  /// <summary>
  /// Removes a handler that is called after the source has been refreshed
  /// </summary>
  public void RemoveChangedHandler(EventHandler value) {
     EventHandler
      current = _changed,
      previous;
    // Same retry loop as AddChangedHandler, with Delegate.Remove in place of Combine.
    do {
      previous = current;
      var combined = (EventHandler) Delegate.Remove(previous, value);
      current =
       Interlocked.CompareExchange(ref _changed, combined,
        previous);
    }
    while (current != previous);
  }

  public bool GetBusy() { return _busy; }

  public void SetBusy(bool value) { _busy = value; }

  private void Timer_Tick(object sender, EventArgs e) {
    // The timer is stopped while a check runs so that ticks do not pile up behind a slow refresh.
    _timer.Enabled = false;

    CheckForUpdates();

    _timer.Enabled = true;
  }

    public void RequestUpdate() {
    lock (_updateLock) { _updateRequests.Enqueue(0); }
  }

    /// <summary>
    /// Refreshes the source and notifies the handlers when a new processing run took place or an update was requested
    /// </summary>
    public void CheckForUpdates() {
        var lastProcessing = IPCData.LastProcessing;

        bool processingChanged = _lastProcessing != lastProcessing;

        if ((processingChanged || _updateRequests.Count > 0) &&
            PdfInfoCache.Instance.IsLoaded) {
            SetBusy(true);

            // If a run is new but ProcessingService cannot refresh yet, nothing is dequeued and
            // _lastProcessing stays the same, so the same change is detected again on the next
            // tick.
            if (!processingChanged || ProcessingService.Instance.CanRefresh()) {
                if (_updateRequests.Any()) _updateRequests.Dequeue();

                if (GetSource().RefreshItems(
                    processingChanged)) {
                    _changed?.Invoke(this, EventArgs.Empty);
                    _lastProcessing = lastProcessing;
                }
            }

            SetBusy(false);
        }

        // This runs on every path, so calling the method directly also starts polling.
        _timer.Enabled = true;

    }

    public string GetLastRunTime(int profileId) {
      // This default text is returned when the profile id has no saved status.
      var result = ResourceStrings2.Lookup(-734790143);

      var statuses = ProfileStatusses.Load();
      if (statuses.Dict.ContainsKey(profileId))
        result =
         statuses.Dict[profileId].LastApplicationTime.ToString(AppData.OriginalCulture);

      return result;
    }
  }
