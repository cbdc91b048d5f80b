using System;

namespace PDFShared.Classes._Service {
  /// <summary>
  /// Adds capability to stop waiting when application is shut down
  /// </summary>
  public class SleepHelper {

    public static readonly SleepHelper Instance = new SleepHelper();

    public SleepHelper() {
      ShutdownWatcher.Instance.OnShuttingDown += Instance_OnShuttingDown;
    }

    private bool m_bShuttingDown = false;
    private static bool m_RequireMainApplication = true;


    /// <summary>
    /// Sleeps the specified number of milliseconds unless either application closes, or operation canceled.
    /// </summary>
    public void Sleep(int ms) {
      const int interval = 100;
      // Sleeps in 100 ms steps, so ms is rounded up: 250 gives three steps (300 ms), and zero or a
      // negative value returns at once.
      for(int i = 0; i < ms; i += interval) {
        // Checked before each step, so a stop is noticed within about 100 ms.
        if(!GetCanSleep()) {
          return;
        }
        System.Threading.Thread.Sleep(interval);
      }
    }

    public static bool RequireMainApplication {
      get { return m_RequireMainApplication; }
      set { m_RequireMainApplication = value; }
    }

    public bool GetCanSleep() {
      return !m_bShuttingDown
          && !IPCData.ShutDownProcesses
          && (!RequireMainApplication || AppData.GetProcessCount(ApplicationProcessName.MainApp) > 0);
    }

    private void Instance_OnShuttingDown(object? sender, EventArgs e) {
      m_bShuttingDown = true;
    }
  }
}
