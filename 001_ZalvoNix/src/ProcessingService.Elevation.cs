using System.Security.Principal;

public sealed partial class ProcessingService
{
    /// <summary>
    /// Whether this process runs with administrator rights; a failed check counts as not elevated.
    /// </summary>
    internal static bool GetIsElevated()
    {
        try
        {
            using (var identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
        catch
        {
            return false;
        }
    }
}

public sealed partial class ProcessingMonitor2
{
    private static bool IsElevated() => ProcessingService.GetIsElevated();
}
