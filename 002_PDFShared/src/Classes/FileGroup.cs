/*
 * Holds a profile's file grouping options: waiting time, allowed creation date deviation,
 * individual processing, inclusion of known files and the secondary subgroups. Two instance
 * helpers combine these flags into derived answers. A static helper maps the deviation mode to its
 * display text.
 */
using PDFShared.Classes._Service;

namespace PDFShared.Classes
{
    public class FileGroup
    {
        private bool _primarySubgroupCanContainMultipleFiles;
        private CreationDateDeviations _creationDateDeviation;
        private bool _processFilesIndividually;
        private bool _includeAlreadyKnownFiles;
        private bool _extendTaskExecutionToPrimarySubgroup;
        private List<SecondarySubgroup> _secondarySubgroups = new List<SecondarySubgroup>();
        /// <summary>
        /// Both limits start at 20; MaxWaitingTimeInSeconds is in seconds, and the unit of
        /// MaxCreationDateDeviation is not set here.
        /// </summary>
        private int _maxWaitingTimeInSeconds = 20;
        private int _maxCreationDateDeviation = 20;
        private List<RuleInfo> _checkedRuleInfos = new List<RuleInfo>();

        public FileGroup()
        {
        }

        public List<SecondarySubgroup> SecondarySubgroups { get => _secondarySubgroups; set => _secondarySubgroups = value; }
        public bool PrimarySubgroupCanContainMultipleFiles { get => _primarySubgroupCanContainMultipleFiles; set => _primarySubgroupCanContainMultipleFiles = value; }
        public int MaxWaitingTimeInSeconds { get => _maxWaitingTimeInSeconds; set => _maxWaitingTimeInSeconds = value; }
        public CreationDateDeviations CreationDateDeviation { get => _creationDateDeviation; set => _creationDateDeviation = value; }
        public int MaxCreationDateDeviation { get => _maxCreationDateDeviation; set => _maxCreationDateDeviation = value; }
        public bool ProcessFilesIndividually { get => _processFilesIndividually; set => _processFilesIndividually = value; }
        public bool IncludeAlreadyKnownFiles { get => _includeAlreadyKnownFiles; set => _includeAlreadyKnownFiles = value; }
        public bool ExtendTaskExecutionToPrimarySubgroup { get => _extendTaskExecutionToPrimarySubgroup; set => _extendTaskExecutionToPrimarySubgroup = value; }
        public List<RuleInfo> CheckedRuleInfos { get => _checkedRuleInfos; set => _checkedRuleInfos = value; }

        /// <summary>
        /// True when the primary subgroup may hold several files or at least one secondary subgroup
        /// exists. For example, a single-file primary subgroup with an empty SecondarySubgroups
        /// list gives false. SecondarySubgroups must not be null, because Any is called on it.
        /// </summary>
        public bool GetHasSubgroups()
        {
            return PrimarySubgroupCanContainMultipleFiles || SecondarySubgroups.Any();
        }

        /// <summary>
        /// Individual processing overrides the stored flag. With ProcessFilesIndividually set, the
        /// result is false even when ExtendTaskExecutionToPrimarySubgroup is true.
        /// </summary>
        public bool GetExtendTaskExecutionToPrimarySubgroup()
        {
            if (ProcessFilesIndividually)
            {
                return false;
            }

            return ExtendTaskExecutionToPrimarySubgroup;
        }

        /// <summary>
        /// Any value other than the two enum members falls through to an empty string.
        /// </summary>
        public static string GetCreationDateDeviationDescription(CreationDateDeviations deviation)
        {
            switch (deviation)
            {
                case CreationDateDeviations.Unlimited:
                    {
                        return SharedGlobalStrings.UnbegrenztGroßGeschrieben;
                    }
                case CreationDateDeviations.Limited:
                    {
                        return SharedGlobalStrings.BegrenztAuf;
                    }
            }

            return String.Empty;
        }

        public enum CreationDateDeviations
        {
            Unlimited,
            Limited
        }
    }
}
