/*
 * Holds the defaults applied to presets. Stopping processing after applying and auto-rotating
 * pages are on, while recurring-file handling, reprocessing and auto-centering are off.
 * Reprocessing is set to 3 iterations, scaling to 100 percent, and the print size mode to its
 * enum's zero value. No property checks its range.
 */
namespace PDFShared.Classes._Options
{
    public class OptionsPresets
    {
        public OptionsPresets()
        {

        }

        private bool _StopProcessingAfterApplying = true;
        private bool _TreatRecurringFilesAsNew;
        private bool _ReprocessFile;
        /// <summary>
        /// This stays at 3 even while ReprocessFile is false, since this class does not link the
        /// two.
        /// </summary>
        private int _ReprocessIterationCount = 3;
        private bool _AutoRotatePages = true;
        private bool _AutoCenterContent;
        /// <summary>
        /// Left uninitialized, so it starts as whichever PrintSizeModeOptions member has the value
        /// zero.
        /// </summary>
        private PagePrintSettings.PrintSizeModeOptions _PrintSizeMode;
        private int _ScalingInPercent = 100;

        public bool StopProcessingAfterApplying
        {
            get { return _StopProcessingAfterApplying; }
            set { _StopProcessingAfterApplying = value; }
        }

        public bool TreatRecurringFilesAsNew
        {
            get
            {
                return _TreatRecurringFilesAsNew;
            }
            set
            {
                _TreatRecurringFilesAsNew = value;
            }
        }

        public bool ReprocessFile
        {
            get
            {
                return _ReprocessFile;
            }
            set
            {
                _ReprocessFile = value;
            }
        }

        /// <summary>
        /// Zero or negative counts are stored unchanged.
        /// </summary>
        public int ReprocessIterationCount
        {
            get
            {
                return _ReprocessIterationCount;
            }
            set
            {
                _ReprocessIterationCount = value;
            }
        }

        public bool AutoRotatePages
        {
            get
            {
                return _AutoRotatePages;
            }
            set
            {
                _AutoRotatePages = value;
            }
        }

        public bool AutoCenterContent
        {
            get
            {
                return _AutoCenterContent;
            }
            set
            {
                _AutoCenterContent = value;
            }
        }

        public PagePrintSettings.PrintSizeModeOptions PrintSizeMode
        {
            get
            {
                return _PrintSizeMode;
            }
            set
            {
                _PrintSizeMode = value;
            }
        }

        /// <summary>
        /// Stored as given with no lower or upper bound, so values such as 0 or 250 are accepted.
        /// </summary>
        public int ScalingInPercent
        {
            get
            {
                return _ScalingInPercent;
            }
            set
            {
                _ScalingInPercent = value;
            }
        }
    }
}
