/*
 * Collects miscellaneous switches with their defaults. The monitored-folder overlap check and hang
 * dumps start off. The stop-profiles hint, the trim function for new rules and the simplified
 * printer check start on. Diagnostic logging starts at Standard, and the folder list starts empty.
 * All members are plain get/set properties with no validation.
 */
using System.Collections.Generic;

namespace PDFShared.Classes._Options
{
    public class OptionsOther
    {
        public OptionsOther()
        {
        }

        private bool _CheckMonitoredFoldersForOverlappingWhenSaving;
        private bool _ShowEarlierStopProfilesHintWhenSaving = true;
        private bool _AddTrimFunctionToNewRules = true;
        /// <summary>
        /// This field is not initialized, so it holds the enum's zero value, Standard.
        /// </summary>
        private DiagnosticLogModes _DiagnosticLoggingMode;
        private bool _CreateHangDumps;
        private bool _SimplifiedPrinterAvailabilityCheck = true;
        /// <summary>
        /// A new list is created for each instance, so two OptionsOther objects never share the
        /// default list. The setter replaces it with whatever is given, null included.
        /// </summary>
        private List<string> _FoldersToProcessEncryptedFilesWithoutPW = new List<string>();
        

        /// <summary>
        /// Standard is listed first, so it is the zero value that an unset field of this type
        /// holds.
        /// </summary>
        public enum DiagnosticLogModes
        {
            Standard, Verbose
        }


        public bool CheckMonitoredFoldersForOverlappingWhenSaving
        {
            get
            {
                return _CheckMonitoredFoldersForOverlappingWhenSaving;
            }
            set
            {
                _CheckMonitoredFoldersForOverlappingWhenSaving = value;
            }
        }

        public bool ShowEarlierStopProfilesHintWhenSaving
        {
            get
            {
                return _ShowEarlierStopProfilesHintWhenSaving;
            }
            set
            {
                _ShowEarlierStopProfilesHintWhenSaving = value;
            }
        }

        public bool AddTrimFunctionToNewRules
        {
            get
            {
                return _AddTrimFunctionToNewRules;
            }
            set
            {
                _AddTrimFunctionToNewRules = value;
            }
        }

        public bool SimplifiedPrinterAvailabilityCheck
        {
            get
            {
                return _SimplifiedPrinterAvailabilityCheck;
            }
            set
            {
                _SimplifiedPrinterAvailabilityCheck = value;
            }
        }
        public DiagnosticLogModes DiagnosticLoggingMode
        {
            get
            {
                return _DiagnosticLoggingMode;
            }
            set
            {
                _DiagnosticLoggingMode = value;
            }
        }

        public bool CreateHangDumps
        {
            get
            {
                return _CreateHangDumps;
            }
            set
            {
                _CreateHangDumps = value;
            }
        }

        /// <summary>
        /// Returns the stored list itself, so callers that add or remove entries change these
        /// options directly.
        /// </summary>
        public List<string> FoldersToProcessEncryptedFilesWithoutPW
        {
            get
            {
                return _FoldersToProcessEncryptedFilesWithoutPW;
            }
            set
            {
                _FoldersToProcessEncryptedFilesWithoutPW = value;
            }
        }
    }
}
