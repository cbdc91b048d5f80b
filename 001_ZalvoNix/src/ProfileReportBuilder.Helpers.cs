/*
 * Single-argument predicates, name formatters and resource-manager factories for the report
 * builder, plus small holder classes and structs that carry match criteria or collected values.
 * RuleFilter and SubgroupMatcher keep their criteria in public fields, so those fields must be set
 * before their match methods are called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public static partial class ProfileReportBuilder
{
	private sealed partial class DelegateCache
	{
		internal string FormatProfileLabel(Profile profile)
		{
			// The profile's general name is placed between two copies of the same encoded string.
			return EncodedStrings.Get(25302787) + profile.General.Name + EncodedStrings.Get(25302787);
		}

		internal bool IsNonBlank(string value)
		{
			return !string.IsNullOrWhiteSpace(value);
		}

		internal bool HasResultValue(DataExtractionResult result)
		{
			return !string.IsNullOrEmpty(result.Value);
		}

		internal bool IsRuleNotEnabled(RuleEntry entry)
		{
			return !entry.IsReadable();
		}

		internal bool IsRuleEnabled(RuleEntry entry)
		{
			return entry.IsReadable();
		}

		internal bool IsTaskActive(TaskSettings task)
		{
			return task.Active;
		}

		internal bool IsIndexTaskActive(TaskSettings task)
		{
			return task.Active;
		}

		internal bool IsRuleReadable(RuleEntry entry)
		{
			return entry.IsReadable();
		}

		internal bool IsNonEmpty(string text)
		{
			return !string.IsNullOrEmpty(text);
		}

		internal bool IsNonBlankText(string value)
		{
			return !string.IsNullOrWhiteSpace(value);
		}

		internal bool IsKeptSplitPart(SplitPart part)
		{
			return !part.DiscardedEntirely;
		}

		internal bool HasDataDeterminationSource(DataExtractionRule rule)
		{
			// A null General returns false before the determination source is read.
			DataExtractionRuleGeneral dataExtractionRuleGeneral = rule.General;
			if (dataExtractionRuleGeneral == null)
			{
				return false;
			}
			DataDetermination.Sources? source = dataExtractionRuleGeneral.DataDetermination?.Source;
			return source.GetValueOrDefault() == DataDetermination.Sources.FileProperty;
		}

		internal string GetFileNameOnly(string path)
		{
			return Path.GetFileName(path);
		}

		/// <summary>
		/// Each call builds a new ComponentResourceManager that reads resources tied to the
		/// ProfileOptionsEditor type; nothing is cached.
		/// </summary>
		internal ComponentResourceManager GetPrimaryResourceManager()
		{
			return new ComponentResourceManager(typeof(ProfileOptionsEditor));
		}

		internal ComponentResourceManager GetProtectionResourceManager()
		{
			return new ComponentResourceManager(typeof(ChangeFileProtectionControl));
		}
	}

	private sealed class RuleFilter
	{
		public int RuleId;

		public string RuleName;

		/// <summary>
		/// A result matches only when its Value is non-empty, and then either by rule Id or,
		/// failing that, by ordinal name. Example: RuleId 5 and RuleName "Total" against a rule
		/// with Id 7 named "Total" fails the Id test and passes the name test, so true.
		/// </summary>
		internal bool MatchesRule(DataExtractionResult result)
		{
			if (!string.IsNullOrEmpty(result.Value))
			{
				DataExtractionRule rule = result.Rule;
				int? num;
				if (rule == null)
				{
					num = null;
				}
				else
				{
					DataExtractionRuleGeneral general = rule.General;
					num = ((general != null) ? new int?(general.Id) : null);
				}
				int? num2 = num;
				int num3 = this.RuleId;
				// A missing rule or General leaves the Id null, so this is false and the name
				// comparison decides.
				bool? flag = (num2.GetValueOrDefault() == num3) & (num2 != null);
				if (!flag.GetValueOrDefault())
				{
					// An empty RuleName never matches by name, so only the Id can match then.
					return this.RuleName.Length > 0 && string.Equals(result.Rule?.General?.Name, this.RuleName, StringComparison.Ordinal);
				}
				return true;
			}
			return false;
		}
	}

	private sealed class SubgroupMatcher
	{
		public SecondarySubgroup Subgroup;

		internal bool MatchesSubgroup(SecondaryGroupState state)
		{
			// Matches when the state's secondary subgroup equals the stored Subgroup under ==.
			return state.GetSecondarySubgroup() == this.Subgroup;
		}
	}

	[StructLayout(LayoutKind.Auto)]
	private struct CriteriaSummary
	{
		public List<string> Names;
	}

	[StructLayout(LayoutKind.Auto)]
	private struct ExportState
	{
		/// <summary>
		/// Set when at least one entry is added to Entries.
		/// </summary>
		public bool AnyAdded;

		public List<ItemTag> Entries;
	}

	[StructLayout(LayoutKind.Auto)]
	private struct EncryptionSummary
	{
		public List<string> Values;
	}
}
