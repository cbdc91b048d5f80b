#region Using directives

using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;

#endregion

// Obtains the Outlook application object
internal sealed partial class OutlookLoader
{
    #region Instance - Variables

    // The Outlook-instance
    static OutlookInstance outlookInstance;

    // Reentrancy guard for the self-heal attempt (at most one per process).
    static bool selfHealAttempted;

    #endregion

    #region Methods

    // Returns the Outlook application object.
    // If an error occurs, null is returned.
    public static object GetOutlookApplication()
    {
        // Wait until a previously released Outlook has exited before
        // activating a new instance.
        OutlookKeepAlive.Instance.WaitForReleasedOutlookToExit();
        object outlookApplication = CreateOutlook();
        if (outlookApplication != null)
        {
            // Record the use for the keep-alive and the anchor.
            OutlookKeepAlive.Instance.NoteUse(Processor.IsWorkerProcess);
            OutlookAnchor.Instance.NoteUse();
        }
        return outlookApplication;
    }

    static object CreateOutlook()
    {
        // Check the current Outlook instance on an STA thread
        // (Outlook objects are STA-only COM objects).
        CheckTask OleTask = new CheckTask();
        OleTask.IsRunning = true;
        Thread t = new Thread(OleTask.Run);
        t.SetApartmentState(ApartmentState.STA);
        t.Start();

        // Wait for the thread to finish.
        t.Join(20000);

        try
        {
            // If the thread is still running => throw 
            // an exception to obtain a new instance
            if (OleTask.IsRunning)
            {
                // The thrown exception only routes control to the catch. The call below also
                // throws, on a null instance or a failed session call, and lands in the same
                // place.
                throw new Exception();
            }

            // Make sure the Outlook session of the current instance responds.
            InvokeComMethod(GetComProperty(outlookInstance.OutlookApplication, StringTable.Get(-839599856)), StringTable.Get(-839598976), 6);
        }
        catch
        {
            // Obtain a new Outlook instance
            InstantiateOutlook(OleTask.IsRunning);
        }

        // This is null when instantiation released the instance.
        return outlookInstance?.OutlookApplication;
    }

    static void InstantiateOutlook(bool timedOut)
    {
        // Start a fresh diagnostics record for this activation.
        OutlookInstantiationDiagnostics.Reset();

        // Clear a stale own type-lib registration before activating.
        OutlookTypeLibSelfHeal.RemoveStaleOwnRegistration();

        try
        {
            // Create the Outlook object
            outlookInstance = new OutlookInstance();

            // Skip the initial wait when Outlook is already running in this session.
            bool isAlreadyRunning = !timedOut && IsOutlookRunningInSession();

            // Obtain the Outlook object from the running instance or start a new one.
            StartOutlook(timedOut);

            // Check if the application-object was obtained
            if (outlookInstance?.OutlookApplication == null)
            {
                ReleaseOutlook();
                return;
            }

            if (!isAlreadyRunning)
            {
                // The 500 ms pause is taken only for a freshly launched Outlook, to give it time
                // before the namespace is queried.
                Thread.Sleep(500);
            }

            // Try (very) hard to obtain the Outlook namespace (apparently sometimes it's not instantly available?)
            object outlookNameSpaceObj = null;
            int maxAttempts = 30;
            int attempt;
            // There are at most 30 attempts with 1 second pauses, so about 29 seconds in the worst
            // case. The namespace is fetched again on each attempt, so a failed partial fetch is
            // not reused.
            for (attempt = 0; attempt < maxAttempts; attempt++)
            {
                try
                {
                    if (outlookInstance == null)
                    {
                        break;
                    }
                    object application = outlookInstance.OutlookApplication;
                    outlookInstance.OutlookNameSpace = application == null ? null : GetComProperty(application, StringTable.Get(-839599856));
                    outlookNameSpaceObj = GetComProperty(outlookInstance.OutlookNameSpace, StringTable.Get(-839614070));
                    InvokeComMethod(outlookInstance.OutlookNameSpace, StringTable.Get(-839598976), 6);
                    _ = GetComProperty(outlookInstance.OutlookNameSpace, StringTable.Get(-839598793));

                    // Yes - exit the function (success)
                    break;
                }
                catch (System.Exception ex)
                {
                    // Record this attempt's exception for the diagnostics.
                    OutlookInstantiationDiagnostics.RecordFailure(ex);

                    // This known condition is not retried; it is passed on to the caller.
                    if (ex.Message.Contains(StringTable.Get(-839614055)) || (ex.InnerException ?? ex).Message.Contains(StringTable.Get(-839614055)))
                    {
                        // A bare throw keeps the stack. It leaves the loop and reaches the outer
                        // catch, which logs the error and releases the instance.
                        throw;
                    }

                    // No sleep is taken after the last attempt; that failure is only logged.
                    if (attempt < maxAttempts - 1)
                        Thread.Sleep(1000); // Wait for 1 second
                    else
                    {
                        // Don't throw, we can continue without output (most likely Outlook Application is already loaded)
                        ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    }

                    // Make sure the namespace is reset to null, so we don't try to use it in this attempt.
                    if (outlookInstance != null)
                    {
                        outlookInstance.OutlookNameSpace = null;
                    }

                    outlookNameSpaceObj = null;
                }
            }
            // Check if the namespace was obtained, otherwise release the instance.
            if (outlookInstance != null && (outlookInstance.OutlookNameSpace == null || outlookNameSpaceObj == null))
            {
                ReleaseOutlook();
            }
        }
        catch (Exception ex)
        {
            // Record the failure for the diagnostics and the error log.
            OutlookInstantiationDiagnostics.RecordFailure(ex);
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            ReleaseOutlook();
        }
    }

    /// <summary>True when an Outlook process runs in the current process's session.</summary>
    static bool IsOutlookRunningInSession()
    {
        Process[] processes = Process.GetProcessesByName(StringTable.Get(-839598733));
        try
        {
            int sessionId = Process.GetCurrentProcess().SessionId;
            foreach (Process process in processes)
            {
                try
                {
                    // SessionId can throw for processes that have exited or cannot be accessed.
                    // Those processes are skipped rather than ending the scan.
                    if (process.SessionId == sessionId)
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }
            return false;
        }
        catch
        {
            return false;
        }
        finally
        {
            // Every Process object returned is disposed, including on the early return from the
            // loop.
            foreach (Process process in processes) process.Dispose();
        }
    }

    static void StartOutlook(bool timedOut)
    {
        StartTask OleTask = new StartTask();
        // A timed-out check means Outlook is hung, so no start thread runs: IsRunning stays true
        // and the kill below runs a second time before the direct creation attempt.
        OleTask.IsRunning = timedOut;
        if (OleTask.IsRunning)
        {
            try
            {
                AppData.KillProcess(StringTable.Get(-839598811));
                throw new Exception(StringTable.Get(-839614046));
            }
            catch (Exception exx)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exx, string.Empty));
            }
        }
        else
        {
            // Create the application on an STA thread with a 20 second timeout
            OleTask.IsRunning = true;
            Thread t = new Thread(OleTask.Run);
            t.SetApartmentState(ApartmentState.STA);
            t.Start();

            // Wait for the thread to finish.
            t.Join(20000);
        }

        // Still running means the start thread missed its 20 second window. That thread is not
        // aborted and may still assign OutlookApplication later, after the direct attempt below.
        if (OleTask.IsRunning)
        {
            try
            {
                OutlookInstantiationDiagnostics.RecordTimeout();
                AppData.KillProcess(StringTable.Get(-839598811));
                throw new Exception(StringTable.Get(-839614046));
            }
            catch (Exception exx)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exx, string.Empty));
            }
        }

        try
        {
            // This direct attempt runs on the calling thread in every case, even when the timed
            // thread already obtained an application, and it replaces that reference.
            outlookInstance.OutlookApplication = OutlookLateBinding.CreateApplication();
        }
        catch (Exception ex)
        {
            OutlookInstantiationDiagnostics.RecordFailure(ex);
            // Failures with HRESULT 0x800401E3 are not logged.
            if (ex.HResult != -2147221021)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            // Try to repair a broken type-library registration, then retry once.
            TrySelfHealTypeLibrary(ex);
        }
    }

    // Self-heal for a broken Outlook type-library registration.
    // Repairs the registration, then retries once.
    // Runs at most once per process; a failed repair is only logged.
    static void TrySelfHealTypeLibrary(System.Exception exception)
    {
        // The repair runs only for type-library failures and at most once per process. Any other
        // failure returns immediately with a null application.
        if (selfHealAttempted || !OutlookTypeLibSelfHeal.GetIsTypeLibFailure(exception))
        {
            return;
        }

        // The flag is set before the repair, so a repair that fails or throws is still not
        // attempted again in this process.
        selfHealAttempted = true;

        string repairDetails;
        if (!OutlookTypeLibSelfHeal.TryRepair(out repairDetails))
        {
            ErrorLog.Instance.Add(new ErrorLogItem(
                new Exception(StringTable.Get(-839612863) + repairDetails),
                string.Empty));
            return;
        }

        // Repair succeeded - record it, then retry once on the same fallback path.
        ErrorLog.Instance.Add(new ErrorLogItem(
            new Exception(StringTable.Get(-839612923) + repairDetails),
            string.Empty));

        try
        {
            outlookInstance.OutlookApplication = OutlookLateBinding.CreateApplication();
            // Healed and capturable: later calls' diagnostics must not inherit this stale failure.
            OutlookInstantiationDiagnostics.Reset();
        }
        catch (Exception exRetry)
        {
            OutlookInstantiationDiagnostics.RecordFailure(exRetry);
            // Healed but still unobtainable - log, then leave the caller's
            // existing null-application handling to take over.
            ErrorLog.Instance.Add(new ErrorLogItem(
                exRetry,
                StringTable.Get(-839612718)));
        }
    }

    // Last failure reason captured while obtaining Outlook.
    // See OutlookInstantiationDiagnostics.
    public static string GetLastErrorMessage()
    {
        return OutlookInstantiationDiagnostics.GetErrorMessage();
    }

    static void ReleaseOutlook()
    {
        if (outlookInstance != null)
        {
            // Detaching the references before dropping the instance lets the forced collection
            // release the COM objects.
            outlookInstance.AssignNullToValues();
            outlookInstance = null;

            // Force the collection
            OutlookHelper.CollectIf(true);
        }
    }

    // Reads a property of a late-bound COM object.
    static object GetComProperty(object target, string name)
    {
        try
        {
            return target.GetType().InvokeMember(name, BindingFlags.GetProperty, null, target, null);
        }
        catch (TargetInvocationException ex) when (ex.InnerException != null)
        {
            // Capture(...).Throw() rethrows the COM object's own exception with its original
            // stack, so callers can inspect its message and HResult. Without it they would see
            // only the reflection wrapper. The throw below is never reached; it only satisfies the
            // compiler.
            ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            throw;
        }
    }

    // Calls a method of a late-bound COM object.
    static object InvokeComMethod(object target, string name, params object[] args)
    {
        try
        {
            return target.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, target, args);
        }
        catch (TargetInvocationException ex) when (ex.InnerException != null)
        {
            // Unwraps the reflection wrapper so callers receive the COM object's own exception
            // with its original stack. The following throw is never reached; it only satisfies the
            // compiler.
            ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            throw;
        }
    }
    #endregion

    //------------------------------------------------------

    /// <summary>
    /// Creates the Outlook application on its own thread
    /// </summary>
    sealed class StartTask
    {
        public bool IsRunning;

        internal void Run()
        {
            try
            {
                // This runs on the STA thread and writes the shared static instance directly. It
                // throws if the instance was released before the thread ran, and that case is
                // recorded as a failure.
                OutlookLoader.outlookInstance.OutlookApplication = OutlookLateBinding.CreateApplication();
                IsRunning = false;
            }
            catch (Exception ex)
            {
                OutlookInstantiationDiagnostics.RecordFailure(ex);
                // The flag is cleared on failure too, so the caller can tell a failed start from a
                // timeout.
                IsRunning = false;
            }
        }

    }

    /// <summary>
    /// Checks the current Outlook application on its own thread
    /// </summary>
    sealed class CheckTask
    {
        public bool IsRunning;

        internal void Run()
        {
            try
            {
                InvokeComMethod(GetComProperty(OutlookLoader.outlookInstance.OutlookApplication, StringTable.Get(-839599856)), StringTable.Get(-839598976), 6);
                // The flag is cleared whether the call succeeds or fails, so only a hang leaves it
                // true. A failed call is then detected again by the caller's own check.
                IsRunning = false;
            }
            catch
            {
                IsRunning = false;
            }
        }

    }
}
