public static partial class ScreenshotCapture
{
    /// <summary>
    /// Decides which of each getter's two string IDs is used. It is true only when the screenshot
    /// manager exists and its ScreenshotLanguage equals the string that StringTable returns for ID
    /// 25329974, compared with C# string ==, which is ordinal and case-sensitive. Because of the
    /// null-conditional, a missing manager compares null to that string and yields false, so every
    /// getter built on this helper falls back to its first ID instead of throwing.
    /// </summary>
    static bool IsTargetLanguage() => PDFShared.Classes._Screenshot.ScreenshotManager.Instance?.ScreenshotLanguage == StringTable.Get(25329974);

    /// <summary>
    /// This is the only public member here. The other getters have no access modifier, so they are
    /// private to the partial class. The first ID is the fallback, used when the language does not
    /// match or no manager is set, and the second is the matched-language text.
    /// </summary>
    public static string GetCaption()
    {
        if (!IsTargetLanguage())
        {
            return StringTable.Get(25329960);
        }
        else
        {
            return StringTable.Get(25329923);
        }
    }
    /// <summary>
    /// Chooses PrimaryNames when the language matches and FallbackNames otherwise, then looks the
    /// task type up only in that one table. It repeats the language comparison inline instead of
    /// calling IsTargetLanguage, so it reads Instance without a null check and throws
    /// NullReferenceException when no manager is set.
    /// </summary>
    static string? GetTaskName(PDFShared.Classes.TaskSettings.Types taskType)
    {
        var names = PDFShared.Classes._Screenshot.ScreenshotManager.Instance.ScreenshotLanguage == StringTable.Get(25329974) ? PrimaryNames : FallbackNames;
        // A task type missing from the selected table returns null even if the other table holds
        // it, so callers must be ready for a null name.
        if (names.TryGetValue(taskType, out var name))
            return name;
        else
            return null;
    }
    /// <summary>
    /// Uses the same inline comparison as GetTaskName and needs the same non-null manager. Here the
    /// matching branch comes first, so 25329996 is the matched-language text and 25330019 is the
    /// fallback, the reverse of the layout in the getters around it.
    /// </summary>
    static string GetHeading()
    {
        if (PDFShared.Classes._Screenshot.ScreenshotManager.Instance.ScreenshotLanguage == StringTable.Get(25329974))
        {
            return StringTable.Get(25329996);
        }
        return StringTable.Get(25330019);
    }
    /// <summary>
    /// The getters from here down share one shape: the first ID is used when the language test
    /// fails or no manager exists, and the second when it matches. For example, with a matching
    /// language GetSubtitle returns StringTable.Get(25330322), and otherwise
    /// StringTable.Get(25330360).
    /// </summary>
    static string GetSubtitle()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330360); }
        else {
            return StringTable.Get(25330322); } }
    static string GetDescription()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330413); }
        else {
            return StringTable.Get(25330397); } }
    static string GetPrompt()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25300565); }
        else {
            return StringTable.Get(25300550); } }
    static string GetMessage()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330225); }
        else {
            return StringTable.Get(25330185); } }
    static string GetWarning()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330278); }
        else {
            return StringTable.Get(25330256); } }
    static string GetErrorText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330620); }
        else {
            return StringTable.Get(25330599); } }
    static string GetConfirmText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330581); }
        else {
            return StringTable.Get(25330565); } }
    /// <summary>
    /// These cancel IDs, 25330678 and 25330649, are also used by GetDismissText, so an edit to
    /// either StringTable entry changes both buttons.
    /// </summary>
    static string GetCancelText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330678); }
        else {
            return StringTable.Get(25330649); } }
    static string GetOkText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330626); }
        else {
            return StringTable.Get(25330448); } }
    static string GetSaveText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330529); }
        else {
            return StringTable.Get(25330501); } }
    static string GetOpenText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330854); }
        else {
            return StringTable.Get(25330835); } }
    static string GetCloseText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330817); }
        else {
            return StringTable.Get(25330887); } }
    static string GetBrowseText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330702); }
        else {
            return StringTable.Get(25330783); } }
    static string GetFolderLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331120); }
        else {
            return StringTable.Get(25331196); } }
    static string GetFileLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331145); }
        else {
            return StringTable.Get(25330997); } }
    static string GetSizeLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330978); }
        else {
            return StringTable.Get(25331389); } }
    static string GetPathLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331442); }
        else {
            return StringTable.Get(25331423); } }
    /// <summary>
    /// Both branches pass 25331404, so the name label reads the same whichever language is set.
    /// Making it differ for one language means giving that branch its own ID.
    /// </summary>
    static string GetNameLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331404); }
        else {
            return StringTable.Get(25331404); } }
    static string GetDateLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331260); }
        else {
            return StringTable.Get(25331242); } }
    static string GetTimeLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331223); }
        else {
            return StringTable.Get(25331203); } }
    /// <summary>
    /// Both branches pass 25331313, so the count label does not vary with language.
    /// </summary>
    static string GetCountLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331313); }
        else {
            return StringTable.Get(25331313); } }
    static string GetTypeLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331300); }
        else {
            return StringTable.Get(25331287); } }
    static string GetStatusLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331274); }
        else {
            return StringTable.Get(25331635); } }
    static string GetProgressLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331621); }
        else {
            return StringTable.Get(25331602); } }
    static string GetPageLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331584); }
        else {
            return StringTable.Get(25331695); } }
    static string GetResultLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331673); }
        else {
            return StringTable.Get(25331656); } }
    static string GetDetailLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331513); }
        else {
            return StringTable.Get(25331495); } }
    static string GetSourceLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331480); }
        else {
            return StringTable.Get(25331460); } }
    static string GetTargetLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331570); }
        else {
            return StringTable.Get(25331556); } }
    static string GetOptionLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25331543); }
        else {
            return StringTable.Get(25331521); } }
    /// <summary>
    /// Both branches pass 25344180, so the version label is the same for every language.
    /// </summary>
    static string GetVersionLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344180); }
        else {
            return StringTable.Get(25344180); } }
    static string GetModeLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344170); }
        else {
            return StringTable.Get(25344151); } }
    static string GetLicenseLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344133); }
        else {
            return StringTable.Get(25344243); } }
    static string GetLanguageLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344226); }
        else {
            return StringTable.Get(25344207); } }
    /// <summary>
    /// Both branches pass 25344057, so the comment label ignores the language setting.
    /// </summary>
    static string GetCommentLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344057); }
        else {
            return StringTable.Get(25344057); } }
    /// <summary>
    /// Both branches pass 25344043, so the tag label is the same for both languages.
    /// </summary>
    static string GetTagLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344043); }
        else {
            return StringTable.Get(25344043); } }
    static string GetGroupLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344031); }
        else {
            return StringTable.Get(25344015); } }
    static string GetCategoryLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344001); }
        else {
            return StringTable.Get(25344112); } }
    static string GetSectionLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344098); }
        else {
            return StringTable.Get(25344081); } }
    static string GetRangeLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344447); }
        else {
            return StringTable.Get(25344428); } }
    static string GetLimitLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344411); }
        else {
            return StringTable.Get(25344395); } }
    static string GetTitleLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344507); }
        else {
            return StringTable.Get(25344493); } }
    static string GetFormatLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344479); }
        else {
            return StringTable.Get(25344462); } }
    static string GetNoteLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344319); }
        else {
            return StringTable.Get(25344292); } }
    static string GetInfoLabel()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344265); }
        else {
            return StringTable.Get(25344367); } }
    /// <summary>
    /// Uses exactly the ID pair of GetCancelText. Dismiss and cancel therefore always show
    /// identical text, and giving dismiss its own wording requires new IDs here, not an edit to the
    /// shared entries.
    /// </summary>
    static string GetDismissText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25330678); }
        else {
            return StringTable.Get(25330649); } }
    static string GetRetryText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344345); }
        else {
            return StringTable.Get(25344701); } }
    static string GetSkipText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344679); }
        else {
            return StringTable.Get(25344649); } }
    static string GetApplyText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344756); }
        else {
            return StringTable.Get(25344717); } }
    static string GetResetText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344559); }
        else {
            return StringTable.Get(25344526); } }
    static string GetEnableText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344632); }
        else {
            return StringTable.Get(25344594); } }
    static string GetDisableText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344945); }
        else {
            return StringTable.Get(25344917); } }
    static string GetDeleteText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25345018); }
        else {
            return StringTable.Get(25344989); } }
    /// <summary>
    /// Like every getter in this class, each call does a fresh StringTable lookup for both the
    /// language key and the chosen text. Nothing is cached, so a language change takes effect on
    /// the next call.
    /// </summary>
    static string GetHelpText()
    {
        if (!IsTargetLanguage()) {
            return StringTable.Get(25344969); }
        else {
            return StringTable.Get(25344813); } }
}
