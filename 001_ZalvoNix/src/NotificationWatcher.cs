using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Monitors the <see cref="UINotificationItems"/> store and displays a popup
/// to the user whenever a new notification is posted.
///
/// HOW IT WORKS:
///   A <see cref="Timer"/> wakes every <see cref="PollIntervalMs"/> milliseconds
///   and compares the store's last-modified timestamp against the one it saw on the previous
///   tick.  If the timestamp has advanced, a fresh load is triggered and any item whose
///   composite key (timestamp + message) was not present in the previous emission set is
///   treated as "new" and a popup is shown.
/// </summary>
public sealed class NotificationWatcher
{
  private const int PollIntervalMs = 2000;

  private NotificationWatcher()
  {
    // A Forms timer raises Tick on the UI thread's message loop, so ticks never overlap each
    // other.
    _pollTimer = new System.Windows.Forms.Timer
    {
      Interval = PollIntervalMs
    };
    _pollTimer.Tick += OnPollTick;
  }

  private static readonly NotificationWatcher _instance = new NotificationWatcher();
  public static NotificationWatcher Instance() => _instance;

  private readonly System.Windows.Forms.Timer _pollTimer;
  private DateTime _lastSeenModified = DateTime.MinValue;
  private readonly HashSet<string> _emittedKeys = new HashSet<string>();

  /// <summary>
  /// Starts polling and performs an initial load so already-existing
  /// items are recorded as "seen" and never re-emitted as new popups.
  /// </summary>
  public void Start()
  {
    // Seed the emitted-key set with whatever is already stored so we don't
    // flood the user with popups for old entries on first launch.
    foreach (UINotificationItem item in UINotificationItems.Instance.GetAll())
    {
      _emittedKeys.Add(BuildKey(item));
    }

    // Read after seeding, so only changes stamped later than this trigger a reload on the first
    // tick.
    _lastSeenModified = UINotificationItems.Instance.GetLastModified();
    _pollTimer.Start();
  }

  /// <summary>Stops the polling timer.</summary>
  public void Stop()
  {
    _pollTimer.Stop();
  }

  private void OnPollTick(object? sender, EventArgs e)
  {
    DateTime currentModified = UINotificationItems.Instance.GetLastModified();

    // No new data since last check – nothing to do.
    if (currentModified <= _lastSeenModified)
    {
      return;
    }

    // Recorded before reloading, so a change stamped during this tick with the same time is not
    // picked up again later.
    _lastSeenModified = currentModified;

    // Reload so GetAll() returns fresh data.
    UINotificationItems.Instance.Reload();

    foreach (UINotificationItem item in UINotificationItems.Instance.GetAll())
    {
      string key = BuildKey(item);

      // HashSet.Add returns false for a key already present, so each (timestamp, message) pair
      // pops up at most once for the life of the process; the set is never trimmed.
      if (_emittedKeys.Add(key))
      {
        // First time we've seen this exact (timestamp, message) pair.
        EmitPopup(item);
      }
    }
  }


  private string BuildKey(UINotificationItem item)
  {
    // Round-trip "O" format keeps ticks and kind, so two posts of the same message differing by
    // even one tick get distinct keys.
    return $"{item.Timestamp:O}|{item.Message}";
  }

  private void EmitPopup(UINotificationItem notificationItem)
  {
    if (Application.OpenForms.Count > 0 && Application.OpenForms[0] != null)
    {
      try
      {
        // Invoke blocks this tick until the modal box is closed; later items in the same tick wait
        // their turn.
        Application.OpenForms[0]!.Invoke(new MethodInvoker(() =>
        {
          MessageBox.Show(
              Application.OpenForms[0],
              notificationItem.Message,
              LocalizedStrings.AlertCaption(),
              MessageBoxButtons.OK,
              MessageBoxIcon.Information);
        }));
      }
      catch
      {
        // Swallow – never throw from the poller.
      }
    }
  }
}
