/*
 * Detects a stalled UI thread: a background thread posts a ping to the owner control's message
 * queue and times how long the UI thread takes to run it. Attach creates one process-wide instance
 * bound to a control, starts its loop, and stops it when the control is disposed. The watch loop
 * sends a new ping whenever the previous one has been answered. If a ping stays pending past the
 * threshold, the loop logs the blockage once and WriteDump tries to capture a minidump, subject to
 * an option, a limit of two dumps and a free-space check.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using PDFShared.Classes;
using PDFShared.Classes._Options;

public sealed class HangWatchdog : IDisposable
{
  /// <summary>
  /// Process-wide instance set by Attach, which checks it so that only the first call creates a
  /// watchdog.
  /// </summary>
  private static HangWatchdog? _current;
  private readonly Control _owner;
  private readonly TimeSpan _threshold;
  private readonly string _dumpDirectory;
  private readonly uint _dumpType;
  private readonly int _pollIntervalMs;
  private readonly long _minFreeBytes;
  private readonly Func<bool> _isDumpEnabled;
  private Thread? _thread;
  private volatile bool _stopRequested;
  /// <summary>
  /// 1 while a ping is queued on the UI thread and has not yet run, 0 otherwise; both threads write
  /// it, so it is accessed through Interlocked and Volatile.
  /// </summary>
  private int _pingPending;
  private DateTime _pingSentUtc;
  /// <summary>
  /// Set once the pending ping passes the threshold, so each hang gets one warning and one dump
  /// attempt until the UI answers.
  /// </summary>
  private bool _isHung;
  private int _dumpCount;

  public HangWatchdog(
    Control owner,
    TimeSpan threshold,
    string dumpDirectory,
    uint dumpType = 6693,
    int pollIntervalMs = 500,
    long minFreeBytes = 2147483648,
    Func<bool>? isDumpEnabled = null)
  {
    _owner = owner;
    _threshold = threshold;
    _dumpDirectory = dumpDirectory;
    _dumpType = dumpType;
    _pollIntervalMs = pollIntervalMs;
    _minFreeBytes = minFreeBytes;
    // Without a callback, the option is read at each dump attempt, so changing it takes effect
    // without a restart.
    _isDumpEnabled = isDumpEnabled ?? (() => Options.Instance.Other.CreateHangDumps);
  }

  public static HangWatchdog? GetCurrent() => _current;

  private static void SetCurrent(HangWatchdog? watchdog) => _current = watchdog;

  public static void Attach(Control owner)
  {
    if (GetCurrent() != null)
      return;

    SetCurrent(new HangWatchdog(
      owner,
      TimeSpan.FromSeconds(10),
      System.IO.Path.Combine(AppData.GetAppDataDirectory(), "HangDumps")));
    GetCurrent()!.Start();
    // Stops the watcher when the control goes away, because pings can no longer be delivered to
    // it.
    owner.Disposed += (_, _) => GetCurrent()?.Stop();
  }

  public void Start()
  {
    if (_thread != null)
      return;

    _thread = new Thread(WatchLoop)
    {
      IsBackground = true,
      Name = "Hang Dump Watchdog",
      Priority = ThreadPriority.AboveNormal
    };
    _thread.Start();
  }

  public void Stop()
  {
    // The loop checks this flag only between sleeps, so Join waits up to three poll intervals (1.5
    // s by default); being a background thread, the watcher won't keep the process alive if it
    // outlasts that wait.
    _stopRequested = true;
    try
    {
      _thread?.Join(_pollIntervalMs * 3);
    }
    catch
    {
    }
  }

  public void Dispose() => Stop();

  private void WatchLoop()
  {
    while (!_stopRequested)
    {
      try
      {
        // With a 10 s threshold and a 500 ms poll, a ping sent at t=0 to a blocked UI is flagged
        // on the first poll at or after t=10 s; once the UI answers, the next poll logs the
        // recovery time and sends a new ping.
        if (Volatile.Read(ref _pingPending) == 0)
        {
          if (_isHung)
          {
            int num = (int)(DateTime.UtcNow - _pingSentUtc).TotalSeconds;
            HealthLogger.Warn($"UI thread responsive again after {num}s");
            _isHung = false;
          }
          SendPing();
        }
        else if (!_isHung && DateTime.UtcNow - _pingSentUtc >= _threshold)
        {
          int num = (int)(DateTime.UtcNow - _pingSentUtc).TotalSeconds;
          HealthLogger.Warn($"UI thread blocked for {num}s{StatusReporter.GetStatus()}");
          _isHung = true;
          WriteDump();
        }
      }
      catch
      {
      }
      Thread.Sleep(_pollIntervalMs);
    }
  }

  private void SendPing()
  {
    // The flag is raised before BeginInvoke, so an acknowledgment that runs at once on the UI
    // thread can't be overwritten afterwards and mistaken for a hang.
    Interlocked.Exchange(ref _pingPending, 1);
    _pingSentUtc = DateTime.UtcNow;
    try
    {
      // With no handle or a disposed control nothing can be posted, so the flag is cleared and the
      // next poll tries again.
      if (_owner.IsHandleCreated && !_owner.IsDisposed)
        _owner.BeginInvoke(new Action(OnPingAcknowledged));
      else
        Interlocked.Exchange(ref _pingPending, 0);
    }
    catch (ObjectDisposedException)
    {
      Interlocked.Exchange(ref _pingPending, 0);
    }
    catch (InvalidOperationException)
    {
      Interlocked.Exchange(ref _pingPending, 0);
    }
  }

  private void WriteDump()
  {
    try
    {
      if (!_isDumpEnabled())
      {
        HealthLogger.Warn("Hang dump skipped (disabled by option or registry)");
      }
      else if (_dumpCount >= 2)
      {
        HealthLogger.Warn("Hang dump skipped (two dumps already captured this session)");
      }
      else
      {
        System.IO.Directory.CreateDirectory(_dumpDirectory);
        // The directory is created first, then the free space on its volume is compared with the
        // minimum (2 GiB by default).
        if (new System.IO.DriveInfo(System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(_dumpDirectory))).AvailableFreeSpace < _minFreeBytes)
        {
          HealthLogger.Warn("Hang dump skipped (insufficient disk space)");
        }
        else
        {
          foreach (string path in System.IO.Directory.GetFiles(_dumpDirectory, "ZalvoNix-*.dmp").OrderByDescending(p => System.IO.File.GetCreationTimeUtc(p)).Skip(0))
          {
            try
            {
              System.IO.File.Delete(path);
            }
            catch
            {
            }
          }
          // The name uses local time to the second, and FileMode.Create overwrites an existing
          // file with the same name.
          string dumpPath = System.IO.Path.Combine(_dumpDirectory, $"ZalvoNix-{DateTime.Now:yyyyMMdd-HHmmss}.dmp");
          using (System.IO.FileStream fileStream = new System.IO.FileStream(dumpPath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
          {
            using (Process currentProcess = Process.GetCurrentProcess())
            {
              // SetLastError on the import lets GetLastWin32Error report this call's failure code;
              // the throw lands in the catch below and is logged.
              if (!MiniDumpWriteDump(currentProcess.Handle, (uint)currentProcess.Id, fileStream.SafeFileHandle, _dumpType, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero))
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
          }
          // Counted only after a successful write, so failed attempts don't use up the two-dump
          // limit.
          ++_dumpCount;
          long sizeMb = new System.IO.FileInfo(dumpPath).Length / 1048576L;
          HealthLogger.Warn($"Hang dump written ({sizeMb} MB) to {dumpPath}");
        }
      }
    }
    catch (Exception ex)
    {
      // Errors while logging are swallowed too, so WriteDump never throws into the watch loop.
      try
      {
        HealthLogger.Warn("Hang dump failed: " + (ex.InnerException ?? ex).Message);
      }
      catch
      {
      }
    }
  }

  /// <summary>
  /// Runs on the UI thread when it processes the posted call; clearing the flag lets the next poll
  /// send a fresh ping.
  /// </summary>
  private void OnPingAcknowledged() => Interlocked.Exchange(ref _pingPending, 0);

  [DllImport("dbghelp.dll", EntryPoint = "MiniDumpWriteDump", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
  private static extern bool MiniDumpWriteDump(
    IntPtr processHandle,
    uint processId,
    SafeFileHandle fileHandle,
    uint dumpType,
    IntPtr exceptionParam,
    IntPtr userStreamParam,
    IntPtr callbackParam);
}
