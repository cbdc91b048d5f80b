/*
 * Bundles a SequentialCounter definition with its current value into one settable data object for
 * export, and holds no logic of its own.
 */
using PDFShared.Classes._Data;

namespace PDFShared.Classes
{
    /// <summary>
    /// Datenhülle für Client-Export eines Nummernstaffelzählers inkl. aktuellem Wert.
    /// </summary>
    public class SequentialCounterExport
    {
        SequentialCounter _counter;
        public SequentialCounter Counter
        {
            get { return _counter; }
            set { _counter = value; }
        }
        /// <summary>
        /// Nullable, so a value that was never set stays null rather than reading as zero.
        /// </summary>
        long? _currentValue;
        public long? CurrentValue
        {
            get { return _currentValue; }
            set { _currentValue = value; }
        }
    }
}
