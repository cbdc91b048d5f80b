/*
 * Holds the log view settings with their defaults: a retention period of 365, at most 25000
 * entries displayed, and the current file name not shown. The properties store values without
 * range checks, so zero or negative numbers pass through unchanged.
 */
namespace PDFShared.Classes._Options
{
    public class OptionsLog
    {
        private bool _ShowCurrentFileName;
        private int _RetentionPeriod = 365;
        private int _MaxNumberOfLogEntriesDisplayed = 25000;
        public OptionsLog()
        {
        }

        public int RetentionPeriod
        {
            get { return _RetentionPeriod; }
            set { _RetentionPeriod = value; }
        }

        public int MaxNumberOfLogEntriesDisplayed
        {
            get
            {
                return _MaxNumberOfLogEntriesDisplayed;
            }
            set
            {
                _MaxNumberOfLogEntriesDisplayed = value;
            }
        }

        public bool ShowCurrentFileName
        {
            get
            {
                return _ShowCurrentFileName;
            }
            set
            {
                _ShowCurrentFileName = value;
            }
        }
    }
}
