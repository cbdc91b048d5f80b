using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;

/// <summary>
/// Starts, stops and removes the processor's Windows service and reports how it went.
/// </summary>
public static class ProcessLauncher
{
    public enum LaunchOutcome
    {
        Success,
        AccessDenied,
        CredentialsRequired,
        InvalidCredentials,
        Failed
    }

    public enum WaitOutcome
    {
        Success,
        Forced,
        Failed
    }

    private static readonly TimeSpan ServiceTimeout = TimeSpan.FromSeconds(30);
    private const int ErrorAccessDenied = 5;
    private const int ErrorServiceLogonFailed = 1069;

    public static bool IsProcessRunning(string serviceName)
    {
        try
        {
            using (var service = new ServiceController(serviceName))
                return service.Status == ServiceControllerStatus.Running;
        }
        catch (Exception)
        {
            // not installed, or no service control manager
            return false;
        }
    }

    public static LaunchOutcome StartService(string serviceName)
    {
        return LaunchProcessAndWait(serviceName, out _);
    }

    /// <summary>
    /// Starts the service and waits until it runs.
    /// </summary>
    public static LaunchOutcome LaunchProcessAndWait(string serviceName, out string output)
    {
        output = string.Empty;
        try
        {
            using (var service = new ServiceController(serviceName))
            {
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, ServiceTimeout);
            }
            return LaunchOutcome.Success;
        }
        catch (Exception ex)
        {
            output = ex.Message;
            var code = (ex as Win32Exception ?? ex.InnerException as Win32Exception)?.NativeErrorCode;
            return code == ErrorAccessDenied ? LaunchOutcome.AccessDenied
                : code == ErrorServiceLogonFailed ? LaunchOutcome.InvalidCredentials
                : LaunchOutcome.Failed;
        }
    }

    /// <summary>
    /// Stops the service and waits until it has stopped; Forced when it did not stop in time.
    /// </summary>
    public static WaitOutcome WaitForProcessExit(string serviceName, out string output)
    {
        output = string.Empty;
        try
        {
            using (var service = new ServiceController(serviceName))
            {
                if (service.Status != ServiceControllerStatus.Stopped)
                    service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, ServiceTimeout);
            }
            return WaitOutcome.Success;
        }
        catch (System.ServiceProcess.TimeoutException ex)
        {
            output = ex.Message;
            return WaitOutcome.Forced;
        }
        catch (Exception ex)
        {
            output = ex.Message;
            return WaitOutcome.Failed;
        }
    }

    /// <summary>
    /// Removes the service through the system's service control tool.
    /// </summary>
    public static LaunchOutcome LaunchServiceOperation(string serviceName, out string errorMessage)
    {
        errorMessage = string.Empty;
        try
        {
            var startInfo = new ProcessStartInfo("sc.exe", "delete \"" + serviceName + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(startInfo))
            {
                errorMessage = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode == 0 ? LaunchOutcome.Success
                    : process.ExitCode == ErrorAccessDenied ? LaunchOutcome.AccessDenied
                    : LaunchOutcome.Failed;
            }
        }
        catch (Exception ex)
        {
            errorMessage = ex.Message;
            return LaunchOutcome.Failed;
        }
    }
}
