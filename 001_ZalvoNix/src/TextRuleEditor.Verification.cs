using System;
using PDFShared.Classes._Data;

/// <summary>
/// The names under which the rule editor's tabs use the text verification tab: the sample text is
/// verified at once, and a change of the verification settings is the editor's data change. As a
/// store of the tabs, Add shows a rule, Update writes the tab's settings into it.
/// </summary>
public sealed partial class TextRuleEditor : IExtractionRuleStore
{
	public void Add(DataExtractionRule dataExtractionRule) => AddRule(dataExtractionRule);

	public void Update(DataExtractionRule dataExtractionRule) => SaveRule(dataExtractionRule);

	public bool Contains(DataExtractionRule dataExtractionRule) => ContainsRule(dataExtractionRule);

	public EventHandler GetChanged() => GetDataChangedHandler();

	public void SetChanged(EventHandler value) => SetDataChangedHandler(value);

	public void SetSampleText(string text, DataExtractionRule rule) => VerifyText(text, rule);

	public EventHandler VerificationChanged
	{
		get => GetDataChangedHandler();
		set => SetDataChangedHandler(value);
	}
}
