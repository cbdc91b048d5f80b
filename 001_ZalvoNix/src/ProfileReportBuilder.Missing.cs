using System;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;

// Members the pieces of the profile report call and no piece declares, written from their callers.
public static partial class ProfileReportBuilder
{
	// The example file's character count, read as the OCR recommendation reads it; -1 when unknown.
	private static int GetCharacterCount(this ProcessPdfFileResult exampleFile)
	{
		return OcrRecommendationHelper.TryGetOcrRecommendation(exampleFile.GetSourcePath(), out var characterCount, out _) ? characterCount : -1;
	}

	// The time of day as the processing window shows it elsewhere (ProcessingScheduleValidator).
	private static class FormatHelper
	{
		public const string TimeSpanShortFormat = "HH:mm";
	}

	// The head and error lines of the printed overview (CreatePreview), from the separators the
	// report lines use.
	private static class AdvancedPasswordManagementDataExportStrings
	{
		public static string SettingsOverviewSeparator => StringResources.Get(25305035);
		public static string SettingsOverviewFrom => StringResources.Get(25303781);
		public static string ClosingParenthesis => StringResources.Get(25303772);
		public static string DateTimeStringFormat => StringResources.Get(25301464);
		public static string ErrorIndentMarker => "*";
	}
}
