// Texts the profile report reads that the pieces beside it lack, keyed by their own names in the
// global LocalizedStrings resource set.
public static partial class ProfileReportBuilder
{
    public static partial class LocalizedStrings
    {
        public static string DelayBeforeProcessingFormat() => global::LocalizedStrings.GetResourceManager().GetString("DelayBeforeProcessingFormat", global::LocalizedStrings.GetCulture());
        public static string ExtendTaskExecutionText() => global::LocalizedStrings.GetResourceManager().GetString("ExtendTaskExecutionText", global::LocalizedStrings.GetCulture());
        public static string GeneralSettingsHeader() => global::LocalizedStrings.GetResourceManager().GetString("GeneralSettingsHeader", global::LocalizedStrings.GetCulture());
        public static string GroupCompleteText() => global::LocalizedStrings.GetResourceManager().GetString("GroupCompleteText", global::LocalizedStrings.GetCulture());
        public static string GroupFailedText() => global::LocalizedStrings.GetResourceManager().GetString("GroupFailedText", global::LocalizedStrings.GetCulture());
        public static string GroupIncompleteText() => global::LocalizedStrings.GetResourceManager().GetString("GroupIncompleteText", global::LocalizedStrings.GetCulture());
        public static string GroupSummaryText() => global::LocalizedStrings.GetResourceManager().GetString("GroupSummaryText", global::LocalizedStrings.GetCulture());
        public static string InactivityAlwaysText() => global::LocalizedStrings.GetResourceManager().GetString("InactivityAlwaysText", global::LocalizedStrings.GetCulture());
        public static string InactivityDaysFormat() => global::LocalizedStrings.GetResourceManager().GetString("InactivityDaysFormat", global::LocalizedStrings.GetCulture());
        public static string MoveErrorFilesFormat() => global::LocalizedStrings.GetResourceManager().GetString("MoveErrorFilesFormat", global::LocalizedStrings.GetCulture());
        public static string MoveUnmatchedFilesFormat() => global::LocalizedStrings.GetResourceManager().GetString("MoveUnmatchedFilesFormat", global::LocalizedStrings.GetCulture());
        public static string NoExampleFilesText() => global::LocalizedStrings.GetResourceManager().GetString("NoExampleFilesText", global::LocalizedStrings.GetCulture());
        public static string NoSpecialSettingsText() => global::LocalizedStrings.GetResourceManager().GetString("NoSpecialSettingsText", global::LocalizedStrings.GetCulture());
        public static string OneSecondarySubgroupText() => global::LocalizedStrings.GetResourceManager().GetString("OneSecondarySubgroupText", global::LocalizedStrings.GetCulture());
        public static string PreviewErrorFormat() => global::LocalizedStrings.GetResourceManager().GetString("PreviewErrorFormat", global::LocalizedStrings.GetCulture());
        public static string PrimaryFileFormat() => global::LocalizedStrings.GetResourceManager().GetString("PrimaryFileFormat", global::LocalizedStrings.GetCulture());
        public static string PrimaryFilesFormat() => global::LocalizedStrings.GetResourceManager().GetString("PrimaryFilesFormat", global::LocalizedStrings.GetCulture());
        public static string PrimarySubgroupMultipleFilesText() => global::LocalizedStrings.GetResourceManager().GetString("PrimarySubgroupMultipleFilesText", global::LocalizedStrings.GetCulture());
        public static string ProcessFilesIndividuallyText() => global::LocalizedStrings.GetResourceManager().GetString("ProcessFilesIndividuallyText", global::LocalizedStrings.GetCulture());
        public static string SecondarySubgroupFormat() => global::LocalizedStrings.GetResourceManager().GetString("SecondarySubgroupFormat", global::LocalizedStrings.GetCulture());
        public static string SecondarySubgroupsCountFormat() => global::LocalizedStrings.GetResourceManager().GetString("SecondarySubgroupsCountFormat", global::LocalizedStrings.GetCulture());
        public static string SubgroupsHeader() => global::LocalizedStrings.GetResourceManager().GetString("SubgroupsHeader", global::LocalizedStrings.GetCulture());
        public static string SubsequentOperationsHeader() => global::LocalizedStrings.GetResourceManager().GetString("SubsequentOperationsHeader", global::LocalizedStrings.GetCulture());
    }
}
