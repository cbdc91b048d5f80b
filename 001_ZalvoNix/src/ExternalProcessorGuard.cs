/*
 * Decides, once per application session, whether to warn the user that the external processing
 * service needed by ExternalProcessorMode cannot be used. Two paths share the static s_reported
 * latch. CheckExternalProcessor runs synchronously when paths are opened. StartCheck queues a
 * single delayed background check that marshals back to the UI thread. Each path locates the
 * service through ProcessorServiceLocator and shows at most one dialog, setting s_reported first
 * so neither path, nor a SuppressWarning call, lets a second one appear.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;

/// <summary>
/// Shows at most one popup per app session when the External Processor
/// Service required for ExternalProcessorMode is unavailable (missing,
/// misconfigured, or not running).
/// </summary>
public static class ExternalProcessorGuard
{
    /// <summary>
    /// Set when any dialog is shown or when SuppressWarning runs, and never cleared, so it holds
    /// for the rest of the process.
    /// </summary>
    private static bool s_reported;
    /// <summary>
    /// Guards StartCheck so only its first call starts the delayed check.
    /// </summary>
    private static bool s_recheckScheduled;

    internal static void SuppressWarning()
    {
        ExternalProcessorGuard.s_reported = true;
    }

    /// <summary>
    /// Entry point for opening paths. Performs the shared once-per-session
    /// latch check and, if external processing is enabled, the availability check.
    /// </summary>
    public static void CheckExternalProcessor(IWin32Window parent, bool recoverIfRecentlyAlive)
    {
        if (!Options.Instance.Processing.ExternalProcessorMode)
        {
            return;
        }

        if (ExternalProcessorGuard.s_reported)
        {
            return;
        }

        var windowTitle = LocalizedStrings.WindowTitle();

        // Misconfigured services are returned too, so a null result means no service was found for
        // the resolved processor path.
        var serviceInfo = ProcessorServiceLocator.FindIncludingMisconfigured(ExternalProcessorGuard.GetProcessorPath());

        if (serviceInfo is null)
        {
            // With recoverIfRecentlyAlive, a service that answered over IPC in the last 300
            // seconds counts as present and nothing is shown. The latch stays unset, so a later
            // call can still report.
            if (recoverIfRecentlyAlive && ExternalProcessorGuard.RecentIpcAliveWithinOneScope())
            {
                return;
            }

            ExternalProcessorGuard.s_reported = true;
            MessageBox.Show(parent,
                            LocalizedStrings.ExternalProcessorServiceMissingMessage(),
                            windowTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            return;
        }

        // A service whose configuration is not Ok goes to the account dialogs and skips the
        // running checks.
        if (serviceInfo.ConfigState != ProcessorServiceConfigState.Ok)
        {
            ExternalProcessorGuard.s_reported = true;
            ServiceAccountDialogs.HandleService(parent, serviceInfo);
            return;
        }

        var isRunning = ProcessLauncher.IsProcessRunning(serviceInfo.ServiceName);
        var isAutoStart = serviceInfo.StartMode == ProcessorServiceStartMode.Automatic;

        // Only a service that is both running and set to automatic start passes silently; a
        // running manual service, or a stopped one, falls through.
        if (isRunning && isAutoStart)
        {
            return; // ready
        }

        var tickCount = Environment.TickCount64;
        // True only for a stopped, automatic, delayed-start service while TickCount64 (time since
        // system start) is under 300000 ms. In that case the method returns without setting the
        // latch, so a later check can still report.
        if (ExternalProcessorGuard.ShouldNotify(serviceInfo, isRunning, tickCount))
        {
            return;
        }

        ExternalProcessorGuard.s_reported = true;
        ServiceAccountDialogs.ConfirmAndRemoveService(parent, serviceInfo);
    }

    /// <summary>
    /// Schedules the delayed startup check once per session.
    /// </summary>
    public static void StartCheck(Form parent)
    {
        if (ExternalProcessorGuard.s_recheckScheduled)
        {
            return;
        }

        ExternalProcessorGuard.s_recheckScheduled = true;
        ExternalProcessorGuard.RunStartupCheckAsync(parent);
    }

    /// <summary>
    /// Waits at least 90 seconds, or longer so the check lands about 300 seconds after system
    /// start. At TickCount64 60000 the wait is 240 s; at 250000 it stays 90 s. Exceptions are
    /// logged rather than rethrown, since StartCheck does not await this task.
    /// </summary>
    private static async Task RunStartupCheckAsync(Form parent)
    {
        try
        {
            var delay = TimeSpan.FromSeconds(90);
            var remainingWindow = TimeSpan.FromMilliseconds(300000) - TimeSpan.FromMilliseconds(Environment.TickCount64);

            if (remainingWindow > delay)
            {
                delay = remainingWindow;
            }

            await Task.Delay(delay).ConfigureAwait(false);

            // After the wait, the mode, the latch and the recent IPC heartbeat are checked again
            // because any of them may have changed. A missing service is never reported from this
            // path.
            if (!Options.Instance.Processing.ExternalProcessorMode)
            {
                return; // options may change during the wait
            }

            if (ExternalProcessorGuard.s_reported)
            {
                return;
            }

            if (ExternalProcessorGuard.RecentIpcAliveWithinOneScope())
            {
                return;
            }

            var serviceInfo = ProcessorServiceLocator.FindIncludingMisconfigured(ExternalProcessorGuard.GetProcessorPath());
            if (serviceInfo is null)
            {
                return;
            }

            // Unlike the synchronous check, start mode is ignored here: an Ok, running service
            // counts as ready.
            if (serviceInfo.ConfigState == ProcessorServiceConfigState.Ok &&
                ProcessLauncher.IsProcessRunning(serviceInfo.ServiceName))
            {
                return; // ready
            }

            // BeginInvoke needs a live window handle, so the check ends if the form is disposed or
            // its handle is not yet created.
            if (parent is not { IsDisposed: false, IsHandleCreated: true })
            {
                return; // window already destroyed
            }

            // Marshal to the UI thread that owns the window handle.
            parent.BeginInvoke(new Action(() =>
            {
                // Checked again on the UI thread because the form or the latch may change between
                // queuing and running.
                if (parent.IsDisposed ||
                    !parent.Visible ||
                    ExternalProcessorGuard.s_reported)
                {
                    return;
                }

                ExternalProcessorGuard.s_reported = true;
                ServiceAccountDialogs.HandleService(parent, serviceInfo);
            }));
        }
        catch (Exception ex)
        {
            // Logging failures are swallowed so nothing escapes the unobserved task.
            try
            {
                PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
            }
            catch
            {
            }
        }
    }

    public static bool ShouldNotify(ProcessorServiceInfo? info, bool needsAttention, long tickCountMs) => info != null && !needsAttention && info.StartMode == ProcessorServiceStartMode.Automatic && info.IsDelayedAutoStart && tickCountMs < 300000L;

    /// <summary>
    /// True when the service reported itself alive within the last 300 seconds.
    /// </summary>
    private static bool RecentIpcAliveWithinOneScope()
    {
        // A LastAlive of DateTime.MinValue means no heartbeat was recorded. Otherwise the gap to
        // UtcNow must be under 300 seconds.
        if (PDFShared.Classes.IPCData.LastAlive == DateTime.MinValue)
        {
            return false;
        }

        return (DateTime.UtcNow - PDFShared.Classes.IPCData.LastAlive).TotalSeconds < 300;
    }

    internal static string GetProcessorPath()
    {
        try
        {
            // Resolves the string-table name against the application base directory. If building
            // the full path throws, the unresolved name is returned.
            return System.IO.Path.GetFullPath(System.IO.Path.Combine(AppContext.BaseDirectory, StringTable.Get(25304392)));
        }
        catch
        {
            return StringTable.Get(25304392);
        }
    }
}
