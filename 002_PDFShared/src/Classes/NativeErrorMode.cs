using System.Runtime.InteropServices;

namespace PDFShared.Classes
{
    /// <summary>
    /// P/Invoke Wrapper für Windows SetErrorMode – unterdrückt Shell-Dialogfelder für den aktuellen Prozess.
    /// </summary>
    public static class NativeErrorMode
    {
        public const uint SEM_FAILCRITICALERRORS = 0x0001u;
        public const uint SEM_NOOPENFILEERRORBOX = 0x8000u;

        [DllImport("kernel32.dll", EntryPoint = "SetErrorMode", SetLastError = true)]
        private static extern uint _SetErrorMode(uint flags);

        [DllImport("kernel32.dll", EntryPoint = "GetErrorMode")]
        private static extern uint _GetErrorMode();

        /// <summary>
        /// Ergänzt den Error-Mode um <see cref="SEM_FAILCRITICALERRORS"/> | <see cref="SEM_NOOPENFILEERRORBOX"/>.
        /// Gibt das danach gültige Flag-Wort zurück.
        /// </summary>
        public static uint Apply()
        {
            try
            {
                // OR-ing in the current mode keeps flags already set by the runtime or host
                // instead of replacing them.
                _SetErrorMode(_GetErrorMode() | SEM_FAILCRITICALERRORS | SEM_NOOPENFILEERRORBOX);
                // The mode is read back rather than taken from the SetErrorMode return value,
                // which holds the previous mode.
                return _GetErrorMode();
            }
            catch
            {
                // Zero doubles as the failure result, so it cannot be told apart from a mode with
                // no flags.
                return 0u;
            }
        }

        /// <summary>Liefert das aktuell gesetzte Error-Mode-Flag-Wort (Diagnose).</summary>
        public static uint Current
        {
            get
            {
                try
                {
                    return _GetErrorMode();
                }
                catch
                {
                    return 0u;
                }
            }
        }
    }
}
