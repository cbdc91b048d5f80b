// Shims for the .NET Core-only APIs that no served package covers on net48 (Polyfill and the
// System.* packages supply the rest). C# 14 extension members, so the calling files stay as they are.
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.Windows.Forms
{
    // .NET Core 3.0+ enum; on net48 DPI awareness comes from app.config, and Mono ignores it.
    internal enum HighDpiMode { DpiUnaware, SystemAware, PerMonitor, PerMonitorV2, DpiUnawareGdiScaled }

    internal static class NetCoreWinFormsShims
    {
        extension(Application)
        {
            public static bool SetHighDpiMode(HighDpiMode mode) => true;
        }

        static readonly ConditionalWeakTable<TextBox, string> placeholders = new();
        extension(TextBox textBox)
        {
            // The text is kept, not drawn.
            public string PlaceholderText
            {
                get => placeholders.TryGetValue(textBox, out var s) ? s : string.Empty;
                set { placeholders.Remove(textBox); placeholders.Add(textBox, value ?? string.Empty); }
            }
        }
    }
}

namespace System
{
    internal static class NetCoreBclShims
    {
        extension(Environment)
        {
            public static long TickCount64 => (long)(Stopwatch.GetTimestamp() / (Stopwatch.Frequency / 1000.0));
        }

        extension<TKey, TValue>(ConditionalWeakTable<TKey, TValue> table) where TKey : class where TValue : class
        {
            public void AddOrUpdate(TKey key, TValue value) { lock (table) { table.Remove(key); table.Add(key, value); } }
            public void Clear() => typeof(ConditionalWeakTable<TKey, TValue>)
                .GetMethod("Clear", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null)
                .Invoke(table, null);
        }

        extension(HttpRequestException exception)
        {
            public HttpStatusCode? StatusCode => exception.Data["StatusCode"] as HttpStatusCode?;
        }
    }

    internal static class HttpRequestExceptionCompat
    {
        // For `new HttpRequestException(message, inner, statusCode)`: C# has no extension constructors.
        public static HttpRequestException Create(string message, Exception inner, HttpStatusCode? statusCode)
        {
            var e = new HttpRequestException(message, inner);
            e.Data["StatusCode"] = statusCode;
            return e;
        }
    }
}

namespace System.Text
{
    // Mono has no GetCPInfoExW, which CodePagesEncodingProvider calls for code page 0 (the system's
    // default code page, asked for by the zip code under the spreadsheet files). Registered before it,
    // this provider answers code page 0 with the runtime's default encoding.
    internal sealed class DefaultCodePageProvider : EncodingProvider
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register() => Encoding.RegisterProvider(new DefaultCodePageProvider());

        public override Encoding GetEncoding(int codepage) => codepage == 0 ? Encoding.Default : null;

        public override Encoding GetEncoding(string name) => null;
    }
}
