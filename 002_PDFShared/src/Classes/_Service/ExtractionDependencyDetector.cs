/*
 * Decides whether a task's settings may depend on extracted data, and answers true whenever in
 * doubt: on null settings, on any exception, or on any match in a chain of type, content and
 * serialized-text checks.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace PDFShared.Classes._Service
{
	public static class ExtractionDependencyDetector
	{
		public static bool TaskReferencesExtractedData(TaskSettings taskSettings)
		{
			if (taskSettings == null)
			{
				return true;
			}

			try
			{
				if (taskSettings is TaskSettingsSaveExtract)
				{
					return true;
				}

				var replaceContent = taskSettings as TaskSettingsReplaceContent;
				if (replaceContent?.Replacements?.Count > 0)
				{
					return true;
				}

				var redactText = taskSettings as TaskSettingsRedactText;
				if (redactText?.Items?.Count > 0)
				{
					return true;
				}

				var split = taskSettings as TaskSettingsSplit;
				if (split?.SplittingSettings?.SplittingType == SplittingSettings.SplittingTypes.PlaceholderValue)
				{
					return true;
				}

				// Reflection finds a DateManager property on any settings type without a type
				// test.
				var dateManager = taskSettings
					.GetType()
					.GetProperty("DateManager")
					?.GetValue(taskSettings) as DateManager;
				if (dateManager != null && HasUpdatingExtractedDate(dateManager))
				{
					return true;
				}

				// As a last resort, any case-insensitive "ExtractedDate" in the JSON text counts
				// as a reference, whether it appears in a name or a value.
				return JsonConvert.SerializeObject(taskSettings).IndexOf("ExtractedDate", StringComparison.OrdinalIgnoreCase) >= 0;
			}
			catch
			{
				return true;
			}
		}

		private static bool HasUpdatingExtractedDate(DateManager dateManager)
		{
			if (dateManager == null)
			{
				return false;
			}

			// Only dates set to update from an extracted value count.
			return new[] { dateManager.CreationDate, dateManager.ModificationDate }.Any(date => date != null
				&& date.UpdateDate
				&& date.DateType == DateManager.DateTypes.ExtractedDate);
		}
	}
}
