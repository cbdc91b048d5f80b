using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public static partial class ProfileReportBuilder
{
	public static partial class LocalizedStrings
	{
		/// <summary>
		/// Each member of this nested class forwards to the top-level LocalizedStrings class. The
		/// global:: prefix is required because, inside a nested class of the same name, an
		/// unqualified LocalizedStrings would resolve to the nested class itself.
		/// </summary>
		public static string GetHeaderText()
		{
			return global::LocalizedStrings.HeaderText();
		}

		public static string GetFooterText()
		{
			return global::LocalizedStrings.FooterText();
		}

		public static string GetSummaryText()
		{
			return global::LocalizedStrings.SummaryText();
		}

		public static string GetDetailText()
		{
			return global::LocalizedStrings.DetailText();
		}

		public static string GetNoteText()
		{
			return global::LocalizedStrings.NoteText();
		}

		public static string GetWarningText()
		{
			return global::LocalizedStrings.WarningText();
		}

		public static string GetErrorText()
		{
			return global::LocalizedStrings.ErrorText();
		}

		public static string GetStatusText()
		{
			return global::LocalizedStrings.StatusText();
		}

		public static string GetInfoText()
		{
			return global::LocalizedStrings.InfoText();
		}

		public static string GetPromptText()
		{
			return global::LocalizedStrings.PromptText();
		}

		/// <summary>
		/// The looked-up text is the format pattern and number fills its {0}. string.Format throws
		/// FormatException if the pattern refers to a placeholder index beyond the arguments
		/// supplied.
		/// </summary>
		public static string FormatNumberedText(int number)
		{
			return string.Format(global::LocalizedStrings.NumberedFormat(), number);
		}

		public static string GetTitleText()
		{
			return global::LocalizedStrings.LocalizedString50();
		}

		public static string GetSubtitleText()
		{
			return global::LocalizedStrings.LocalizedString51();
		}

		public static string GetCompletedText()
		{
			return global::LocalizedStrings.LocalizedString60();
		}

		/// <summary>
		/// A null value is formatted as an empty string in the placeholder rather than throwing.
		/// </summary>
		public static string FormatQuotedText(string value)
		{
			return string.Format(global::LocalizedStrings.LocalizedString61(), value);
		}

		public static string FormatFileText(string path)
		{
			return string.Format(global::LocalizedStrings.LocalizedString62(), path);
		}

		public static string GetCancelledText()
		{
			return global::LocalizedStrings.LocalizedString63();
		}

		public static string FormatPathText(string path)
		{
			return string.Format(global::LocalizedStrings.LocalizedString58(), path);
		}

		public static string FormatCountText(int count)
		{
			return string.Format(global::LocalizedStrings.LocalizedString66(), count);
		}

		/// <summary>
		/// value fills {0} and otherValue fills {1}, so the pattern decides their order in the
		/// output.
		/// </summary>
		public static string FormatPairText(string value, string otherValue)
		{
			return string.Format(global::LocalizedStrings.LocalizedString67(), value, otherValue);
		}

		public static string GetRetryText()
		{
			return global::LocalizedStrings.RetryText();
		}

		public static string GetOpenedText()
		{
			return global::LocalizedStrings.LocalizedString55();
		}

		public static string GetClosedText()
		{
			return global::LocalizedStrings.ClosedText();
		}

		public static string GetUnknownText()
		{
			return global::LocalizedStrings.LocalizedString57();
		}

		public static string GetPendingText()
		{
			return global::LocalizedStrings.LocalizedText66();
		}

		public static string GetDisabledText()
		{
			return global::LocalizedStrings.DisabledText();
		}

		public static string GetEnabledText()
		{
			return global::LocalizedStrings.EnabledText();
		}

		public static string GetAppliedText()
		{
			return global::LocalizedStrings.AppliedText();
		}

		public static string GetRejectedText()
		{
			return global::LocalizedStrings.RejectedText();
		}

		public static string GetAcceptedText()
		{
			return global::LocalizedStrings.AcceptedText();
		}

		public static string GetIgnoredText()
		{
			return global::LocalizedStrings.IgnoredText();
		}

		public static string FormatNameText(string name)
		{
			return string.Format(global::LocalizedStrings.NameFormat(), name);
		}

		/// <summary>
		/// value is passed before label, so value fills {0} and label fills {1}.
		/// </summary>
		public static string FormatLabeledText(string value, string label)
		{
			return string.Format(global::LocalizedStrings.LabeledFormat(), value, label);
		}

		public static string FormatMessageText(string message)
		{
			return string.Format(global::LocalizedStrings.MessageFormat(), message);
		}

		public static string FormatDetailText(string message)
		{
			return string.Format(global::LocalizedStrings.DetailFormat(), message);
		}

		public static string GetDefaultText()
		{
			return global::LocalizedStrings.DefaultText();
		}

		/// <summary>
		/// start fills {0} and end fills {1}; their order is not checked.
		/// </summary>
		public static string FormatRangeText(int start, int end)
		{
			return string.Format(global::LocalizedStrings.RangeFormat(), start, end);
		}

		public static string FormatValueText(string value)
		{
			return string.Format(global::LocalizedStrings.LocalizedString04(), value);
		}

		public static string GetNoneText()
		{
			return global::LocalizedStrings.LocalizedString05();
		}

		public static string GetHelpText()
		{
			return global::LocalizedStrings.HelpText();
		}

		public static string GetLimitText()
		{
			return global::LocalizedStrings.LocalizedString07();
		}

		public static string GetConfirmText()
		{
			return global::LocalizedStrings.LocalizedString08();
		}

		public static string GetCaptionText()
		{
			return global::LocalizedStrings.CaptionText();
		}

		public static string GetLabelText()
		{
			return global::LocalizedStrings.LocalizedString10();
		}

		public static string FormatItemText(string value)
		{
			return string.Format(global::LocalizedStrings.LocalizedString11(), value);
		}

		public static string FormatEntryText(string value)
		{
			return string.Format(global::LocalizedStrings.LocalizedString12(), value);
		}

		/// <summary>
		/// TrimEnd removes any trailing whitespace. For example, if the pattern places a space
		/// before {1} and second is empty, that leftover space is dropped.
		/// </summary>
		public static string FormatJoinedText(string first, string second)
		{
			return string.Format(global::LocalizedStrings.JoinedFormat(), first, second).TrimEnd();
		}

		/// <summary>
		/// As with FormatJoinedText, trailing whitespace is trimmed, which covers an empty rest.
		/// </summary>
		public static string FormatCombinedText(string first, string rest)
		{
			return string.Format(global::LocalizedStrings.LocalizedString20(), first, rest).TrimEnd();
		}

		public static string FormatSpanText(int from, int to)
		{
			return string.Format(global::LocalizedStrings.LocalizedString13(), from, to);
		}

		public static string FormatSizeText(int size)
		{
			return string.Format(global::LocalizedStrings.LocalizedString14(), size);
		}

		public static string FormatSourceText(string sourceName, string target)
		{
			return string.Format(global::LocalizedStrings.SourceFormat(), sourceName, target);
		}
	}

	/// <summary>
	/// File.Exists returns false instead of throwing for a null, empty or malformed FilePath, or
	/// when the caller lacks permission to see the file.
	/// </summary>
	private sealed class FilePathChecker
	{
		public string FilePath;

		internal bool FileExists()
		{
			return File.Exists(FilePath);
		}
	}

	private sealed class ResultRuleMatcher
	{
		public DataExtractionRule Rule;

		/// <summary>
		/// Rule and Rule.General must be set before this call, because they are dereferenced
		/// directly. On the result side, a missing Rule or General gives a null id, and comparing
		/// null with an int yields false.
		/// </summary>
		internal bool MatchesRule(DataExtractionResult result)
		{
			int? num = result.Rule?.General?.Id;
			int id = Rule.General.Id;
			return num == id;
		}
	}

	private sealed class ProfileFolderMatcher
	{
		public Profile ReferenceProfile;

		public string FolderPath;

		/// <summary>
		/// Returns true only for an active profile other than ReferenceProfile whose monitored
		/// folders include FolderPath. For example, with reference id 3, an active profile with id
		/// 5 that monitors the folder matches, but one with id 3 does not. A null reference General
		/// gives a null id, which counts as different from any profile id.
		/// </summary>
		internal bool MatchesOtherProfileFolder(Profile profile)
		{
			if (profile?.General != null && profile.General.Active)
			{
				int id = profile.General.Id;
				int? num = ReferenceProfile.General?.Id;
				if (id != num)
				{
					return IsPathMonitored(profile.MonitoredFolders, FolderPath);
				}
			}
			return false;
		}
	}

	private sealed class FilterItemMatcher
	{
		public ExtractionResultFilterItem FilterItem;

		/// <summary>
		/// A rule with no General yields a null id, so it never matches.
		/// </summary>
		internal bool MatchesFilterRule(DataExtractionRule rule)
		{
			int? num = rule.General?.Id;
			int ruleId = FilterItem.RuleId;
			return num == ruleId;
		}
	}

	/// <summary>
	/// Builds a database command from the document's extraction results, PDF info and processing
	/// date, then adds its preview text as a single detail line at the given level. A null build
	/// result or null preview becomes an empty string.
	/// </summary>
	private static void AppendDatabasePreview(List<ItemTag> entries, TaskSettingsSaveToDatabase settings, DocumentContext document, int level)
	{
		DatabaseCommandBuilder.Context context = new DatabaseCommandBuilder.Context
		{
			ExtractionResults = document.GetExtractionResults(),
			PDFInfo = document.GetPdfInfo(),
			ProcessedDate = document.GetProcessDate(),
			EmptyValuesAsNull = settings.EmptyValuesAsNull
		};
		string text = FlattenToSingleLine(new DatabaseCommandBuilder(context, null).Build(settings)?.GetPreviewText() ?? string.Empty);
		// The replacement is repeated until the search text no longer occurs, because a single
		// Replace pass can leave new occurrences where adjacent replacements meet.
		while (text.Contains(EncryptedStrings.Get(25299582)))
		{
			text = text.Replace(EncryptedStrings.Get(25299582), EncryptedStrings.Get(25303789));
		}
		AddDetailLine(entries, level, string.Format(global::LocalizedStrings.LocalizedString69(), text));
	}

	/// <summary>
	/// A null or empty value adds nothing. Otherwise the entry is the criterion description, a
	/// separator, then the value. summary is passed by ref so its Names list is the one the caller
	/// reads.
	/// </summary>
	private static void AppendCriterionDescription(Filter.Criteria criterion, string value, ref CriteriaSummary summary)
	{
		if (!string.IsNullOrEmpty(value))
		{
			summary.Names.Add(PDFShared.Classes.Filter.GetCriterionDescription(criterion) + EncryptedStrings.Get(25305035) + value);
		}
	}

	/// <summary>
	/// Unlike AppendCriterionDescription, this adds only the description, because the flag itself
	/// is the criterion.
	/// </summary>
	private static void AppendFlagCriterionDescription(bool enabled, Filter.Criteria criterion, ref CriteriaSummary summary)
	{
		if (enabled)
		{
			summary.Names.Add(PDFShared.Classes.Filter.GetCriterionDescription(criterion));
		}
	}

	/// <summary>
	/// A disabled option leaves state untouched. An enabled option sets AnyAdded even when its
	/// value is blank, so the caller knows a line was written.
	/// </summary>
	private static void AppendCheckedValueLine(bool enabled, string label, string value, ref ExportState state)
	{
		if (!enabled)
		{
			return;
		}
		state.AnyAdded = true;
		// Whitespace-only values count as missing. For example, " " produces a warning line, while
		// " x " produces an info line showing "x".
		if (string.IsNullOrWhiteSpace(value))
		{
			AddWarningLine(state.Entries, 1, label + EncryptedStrings.Get(25305035) + global::LocalizedStrings.SummaryText());
		}
		else
		{
			AddInfoLine(state.Entries, 1, label + EncryptedStrings.Get(25303789) + string.Format(global::LocalizedStrings.ConfiguredValueFormat(), value.Trim()));
		}
	}

	/// <summary>
	/// Nothing is added when encryptionSettings is null or Encrypt is false. Dynamic passwords add
	/// the label together with the rule name, which becomes empty when RuleInfo is null; every
	/// other password type adds the label alone.
	/// </summary>
	private static void AppendEncryptionDescription(string label, FileEncryptionSettings encryptionSettings, ref EncryptionSummary summary)
	{
		if (encryptionSettings != null && encryptionSettings.Encrypt)
		{
			summary.Values.Add((encryptionSettings.PasswordType == FileEncryptionSettings.PasswordTypes.Dynamic) ? string.Format(global::LocalizedStrings.LocalizedString28(), label, encryptionSettings.RuleInfo?.Name) : string.Format(global::LocalizedStrings.EncryptionFormat(), label));
		}
	}
}
