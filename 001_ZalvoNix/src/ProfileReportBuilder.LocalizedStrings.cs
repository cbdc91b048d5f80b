/*
 * Wraps localized resource text in named accessors and yields the document-permission settings as
 * labelled pairs. It also supplies two small helpers: a directory-existence probe and a set of
 * predicate methods with static delegate slots. The LocalizedStrings accessors return a resource
 * string as is, or pass it to string.Format with their arguments as the placeholder values. The
 * permission enumerator acts as both sequence and cursor. It reads each setting from the
 * FileProtectionManager copied from Source when enumeration begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public static partial class ProfileReportBuilder
{
    public static partial class LocalizedStrings
    {
        /// <summary>
        /// Each accessor reads the global resource on every call and caches nothing, so a culture
        /// change shows up on the next call.
        /// </summary>
        public static string DefaultTitle() {
            return global::LocalizedStrings.LocalizedString16();
        }

        public static string DefaultDescription() {
            return global::LocalizedStrings.DefaultDescriptionText();
        }

        /// <summary>
        /// Arguments fill placeholders {0}, {1} and {2} in that order; if the resource text refers
        /// to an index beyond the supplied arguments, string.Format throws FormatException.
        /// </summary>
        public static string FormatPartMessage(string name, int part, string detail) {
            return string.Format(global::LocalizedStrings.LocalizedString18(), name, part, detail);
        }

        public static string FormatNameMessage(string name) {
            return string.Format(global::LocalizedStrings.LocalizedString21(), name);
        }

        public static string SearchLabel() {
            return global::LocalizedStrings.SearchLabelText();
        }

        public static string ConfirmCaption() {
            return global::LocalizedStrings.LocalizedString23();
        }

        /// <summary>
        /// No format provider is passed, so the count is formatted with the current culture.
        /// </summary>
        public static string FormatCountMessage(int count) {
            return string.Format(global::LocalizedStrings.LocalizedString24(), count);
        }

        public static string HelpText() {
            return global::LocalizedStrings.LocalizedString25();
        }

        public static string CloseCaption() {
            return global::LocalizedStrings.LocalizedString26();
        }

        public static string FormatFileMessage(string fileName) {
            return string.Format(global::LocalizedStrings.FileMessageText(), fileName);
        }

        public static string FormatImportErrorMessage(string fileName, string error) {
            return string.Format(global::LocalizedStrings.LocalizedString28(), fileName, error);
        }

        public static string FormatAssignMessage(string fileName, string error) {
            return string.Format(global::LocalizedStrings.AssignMessageText(), fileName, error);
        }

        public static string FormatSeparatorMessage(string message, string detail) {
            return string.Format(global::LocalizedStrings.LocalizedString30(), message, detail);
        }

        public static string FormatIndexMessage(int index) {
            return string.Format(global::LocalizedStrings.IndexMessageText(), index);
        }

        public static string SaveCaption() {
            return global::LocalizedStrings.LocalizedString33();
        }

        public static string FormatPageMessage(int count) {
            return string.Format(global::LocalizedStrings.LocalizedString32(), count);
        }

        /// <summary>
        /// The index fills {0}, the old value {1} and the new value {2}, so the resource text
        /// decides where each value appears.
        /// </summary>
        public static string FormatChangeDetailMessage(int index, string oldValue, string newValue) {
            return string.Format(global::LocalizedStrings.ChangeDetailMessageText(), index, oldValue, newValue);
        }

        public static string FormatRangeDetailMessage(int index, string fromValue, string toValue) {
            return string.Format(global::LocalizedStrings.LocalizedString34(), index, fromValue, toValue);
        }

        public static string FormatSizeMessage(int count) {
            return string.Format(global::LocalizedStrings.LocalizedString36(), count);
        }

        public static string FormatPatternMessage(int value) {
            return string.Format(global::LocalizedStrings.LocalizedString37(), value);
        }

        public static string FormatErrorCodeMessage(int code) {
            return string.Format(global::LocalizedStrings.LocalizedString38(), code);
        }

        public static string OpenCaption() {
            return global::LocalizedStrings.LocalizedString39();
        }

        public static string ApplyCaption() {
            return global::LocalizedStrings.LocalizedString40();
        }

        public static string BackCaption() {
            return global::LocalizedStrings.BackCaptionText();
        }

        public static string NextCaption() {
            return global::LocalizedStrings.NextCaptionText();
        }

        public static string ResetCaption() {
            return global::LocalizedStrings.ResetCaptionText();
        }

        public static string WebsiteCaption() {
            return global::LocalizedStrings.WebsiteCaptionText();
        }

        public static string DeletionNotice() {
            return global::LocalizedStrings.DeletionNoticeText();
        }

        public static string SummaryLabel() {
            return global::LocalizedStrings.SummaryLabelText();
        }

        public static string NoteLabel() {
            return global::LocalizedStrings.NoteLabelText();
        }

        public static string WarningLabel() {
            return global::LocalizedStrings.WarningLabelText();
        }

        public static string FormatDualMessage(string first, string second) {
            return string.Format(global::LocalizedStrings.DualMessageText(), first, second);
        }

        public static string FormatQuantityMessage(int count) {
            return string.Format(global::LocalizedStrings.LocalizedString44(), count);
        }

        public static string HintLabel() {
            return global::LocalizedStrings.LocalizedString45();
        }

        public static string FormatEditMessage(int value) {
            // Same single-argument pattern as the other Format accessors; the value fills
            // placeholder {0}.
            return string.Format(global::LocalizedStrings.EditMessageText(), value);
        }
    }

    /// <summary>
    /// Hand-written iterator yielding eight (label, permission) pairs in a fixed order, from
    /// low-quality printing through document assembly. The object serves as its own enumerator when
    /// first enumerated on the creating thread.
    /// </summary>
    private sealed class PermissionAdjustmentEnumerator :
        IEnumerable<(string, FileProtectionManager.PermissionAdjustments)>,
        IEnumerator<(string, FileProtectionManager.PermissionAdjustments)>
    {
        /// <summary>
        /// Values 0 to 7 give the next pair to yield, 8 means all eight were yielded, -1 means
        /// finished or mid-step, and -2 means not yet handed out as an enumerator.
        /// </summary>
        private int state;
        private (string, FileProtectionManager.PermissionAdjustments) current;
        /// <summary>
        /// Recorded so that GetEnumerator reuses this object only on the thread that created it.
        /// </summary>
        private readonly int initialThreadId;
        /// <summary>
        /// Working copy read by MoveNext; Source is the public input, and GetEnumerator copies it
        /// here so each enumerator keeps its own reference.
        /// </summary>
        private FileProtectionManager protectionManager;
        public FileProtectionManager Source;

        public PermissionAdjustmentEnumerator(int state)
        {
            this.state = state;
            initialThreadId = Environment.CurrentManagedThreadId;
        }

        void IDisposable.Dispose()
        {
            // Puts the object back in the -2 state, so a later GetEnumerator on the same thread
            // can reuse it.
            state = -2;
        }

        bool IEnumerator.MoveNext()
        {
            // After the eighth pair the state is 8; this call ends the sequence and drops to -1,
            // so every later call also returns false.
            if (state == 8)
            {
                state = -1;
                return false;
            }
            // Rejects -1, -2 and any unexpected value; this is why the switch's default arm below
            // only ever sees index 7.
            if (state < 0 || state > 7)
            {
                return false;
            }

            int index = state;
            // State is set to -1 before the permission property is read, so if that read throws,
            // the enumerator stays finished rather than repeating the step.
            state = -1;
            // Labels are fetched by numeric resource id. For example, state 0 yields the
            // low-quality print pair and leaves state at 1.
            current = index switch
            {
                0 => (StringResources.Get(25299089), protectionManager.PermitPrintInLowQuality),
                1 => (StringResources.Get(25299184), protectionManager.PermitPrintInFullQuality),
                2 => (StringResources.Get(25299150), protectionManager.PermitModifyDocument),
                3 => (StringResources.Get(25298992), protectionManager.PermitExtractContent),
                4 => (StringResources.Get(25298962), protectionManager.PermitAccessibilityExtractContent),
                5 => (StringResources.Get(25299047), protectionManager.PermitAnnotations),
                6 => (StringResources.Get(25299020), protectionManager.PermitFormsFill),
                _ => (StringResources.Get(25299379), protectionManager.PermitAssembleDocument),
            };
            // Moves to the next index; after index 7 this sets 8, which the next call turns into
            // false.
            state = index + 1;
            return true;
        }

        (string, FileProtectionManager.PermissionAdjustments) IEnumerator<(string, FileProtectionManager.PermissionAdjustments)>.Current
        {
            get { return current; }
        }

        void IEnumerator.Reset()
        {
            // Restarting is not supported; call GetEnumerator again for a fresh pass.
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            get { return current; }
        }

        IEnumerator<(string, FileProtectionManager.PermissionAdjustments)> IEnumerable<(string, FileProtectionManager.PermissionAdjustments)>.GetEnumerator()
        {
            PermissionAdjustmentEnumerator enumerator;
            // Reuse is allowed only while the object is still in its -2 state and on the creating
            // thread. Any other call gets a new instance, so parallel or repeated enumerations do
            // not share a cursor.
            if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId)
            {
                state = 0;
                enumerator = this;
            }
            else
            {
                enumerator = new PermissionAdjustmentEnumerator(0);
            }
            // Source is read here, when enumeration starts, not when the object is built.
            enumerator.protectionManager = Source;
            return enumerator;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<(string, FileProtectionManager.PermissionAdjustments)>)this).GetEnumerator();
        }
    }

    /// <summary>
    /// Holds a path in a field so the existence check can run later through a delegate or closure.
    /// </summary>
    private sealed class DirectoryProbe
    {
        public string Path;

        internal bool DirectoryExists()
        {
            // Directory.Exists returns false instead of throwing for null, empty or malformed
            // paths and for missing permissions.
            return Directory.Exists(Path);
        }
    }

    [Serializable]
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// The static delegate fields start as null. Each filter or selector is meant to be filled
        /// from an instance method on Instance, so it is built once and reused.
        /// </summary>
        public static Func<Profile, bool> ProfileFilter;
        public static Func<ItemTag, bool> TaskFilter;
        public static Func<Profile, bool> ActiveProfileFilter;
        public static Func<string, bool> PathFilter;
        public static Func<FolderTaskSpec, bool> InvalidItemFilter;
        public static Func<string, bool> ExistingFileFilter;
        public static Func<ExtractionResultFilterItem, bool> ResultItemFilter;
        public static Func<SourceFile.FileCheck, bool> EnabledEntryFilter;
        public static Func<SourceFile.FileCheck, bool> DisabledEntryFilter;
        public static Func<Profile, string> ProfileNameSelector;
        public static Func<Profile, string> ProfileKeySelector;
        public static Func<string, bool> NonEmptyFilter;
        public static Func<DataExtractionResult, bool> ExtractionResultFilter;
        public static Func<SourceFile, bool> EntryFilter;
        public static Func<SourceFile, bool> EntryAcceptFilter;
        public static Func<TaskSettings, bool> TaskSettingsFilter;
        public static Func<TaskSettings, bool> TaskSettingsAcceptFilter;
        public static Func<SourceFile, bool> EntryRejectFilter;
        public static Func<string, bool> DirectoryPathFilter;
        public static Func<string, bool> FileNameFilter;
        public static Func<SplitPart, bool> SplitPartFilter;
        public static Func<DataExtractionRule, bool> ExtractionRuleFilter;
        public static Func<string, string> PathSelector;

        /// <summary>
        /// Single shared receiver for the predicate methods below.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

        internal bool IsProfileSet(Profile profile)
        {
            // Identical to HasProfile below; both accept any non-null profile.
            return profile is not null;
        }

        internal bool IsStatusTwo(ItemTag item)
        {
            // Matches only items whose group equals EntryKind.Group.
            return item.GetGroup() == EntryKind.Group;
        }

        internal bool HasProfile(Profile profile)
        {
            return profile is not null;
        }

        internal bool IsExistingFile(string path)
        {
            // The blank check runs first, so File.Exists is not called for empty or whitespace
            // paths.
            return !string.IsNullOrWhiteSpace(path) && File.Exists(path);
        }

        internal bool IsNotValid(FolderTaskSpec spec)
        {
            // Returns the inverse of IsInactiveState; spec must be non-null.
            return !spec.IsInactiveState();
        }

        internal bool IsNotBlank(string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        internal bool IsItemActive(ExtractionResultFilterItem item)
        {
            return item.GetIsActive();
        }

        internal bool IsEntryEnabled(SourceFile.FileCheck check)
        {
            // IsEntryDisabled below is the exact inverse, so the two split a set of checks into
            // disjoint groups.
            return check.GetIsValid2();
        }

        internal bool IsEntryDisabled(SourceFile.FileCheck check)
        {
            return !check.GetIsValid2();
        }

        internal string GetProfileName(Profile profile)
        {
            // Requires profile and its General section to be non-null; otherwise a
            // NullReferenceException is thrown.
            return profile.General.Name;
        }
    }
}
