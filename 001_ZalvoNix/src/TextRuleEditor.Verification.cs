using System;
using PDFShared.Classes._Data;

/// <summary>
/// The names under which the rule editor's tabs use the text verification tab: the sample text is
/// verified at once, and a change of the verification settings is the editor's data change.
/// </summary>
public sealed partial class TextRuleEditor
{
	public void SetSampleText(string text, DataExtractionRule rule) => VerifyText(text, rule);

	public EventHandler VerificationChanged
	{
		get => GetDataChangedHandler();
		set => SetDataChangedHandler(value);
	}
}
