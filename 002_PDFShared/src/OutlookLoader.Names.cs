// The Outlook application object and the reason it could not be obtained come from OutlookLoader;
// the callers name it after the versions they were written in.
global using OutlookInterop = global::OutlookLoader;
global using OutlookConnection = global::OutlookLoader;
global using OutlookApplicationHelper = global::OutlookLoader;
global using OutlookApplicationProvider = global::OutlookLoader;
global using OutlookInstanceProvider = global::OutlookLoader;

internal sealed partial class OutlookLoader
{
    public static object GetApplication() => GetOutlookApplication();

    public static object GetActiveApplication() => GetOutlookApplication();

    public static object TryGetOutlookApplication() => GetOutlookApplication();

    public static string GetOutlookError() => GetLastErrorMessage();

    public static string GetErrorMessageOutlookCanNotBeFound() => GetLastErrorMessage();

    public static string GetNotAvailableMessage() => GetLastErrorMessage();

    public static string GetUnavailableMessage() => GetLastErrorMessage();
}
