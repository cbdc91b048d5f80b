/*
 * Holds the settings of one counter: id, name, start value, step, format string and an optional
 * day count, each property reading or writing its backing field without checks.
 */
using Newtonsoft.Json.Linq;
using PDFShared.Classes._Options;
using PDFShared.Classes;

namespace PDFShared.Classes._Data
{
    public class SequentialCounter
    {
        int id = 0;
        string name = string.Empty;
        long startValue = 1;
        int increment = 1;
        string format = SharedGlobalStrings.Format_000000;
        /// <summary>
        /// Null by default; this class never reads it itself.
        /// </summary>
        int? deleteAfterDays = null;

        public SequentialCounter()
        { }

        public int Id
        {
            get => id;
            set => id = value;
        }
        public string Name
        {
            get => name;
            set => name = value;
        }
        public long StartValue
        {
            get => startValue;
            set => startValue = value;
        }
        public int Increment
        {
            get => increment;
            set => increment = value;
        }
        public string Format
        {
            get => format;
            set => format = value;
        }
        public int? DeleteAfterDays
        {
            get => deleteAfterDays;
            set => deleteAfterDays = value;
        }
    }
}
