using System;
using PDFShared.Classes;
using PDFShared.Classes._Data;

/// <summary>
/// The names under which the rule dialog (RuleSettingsForm) uses the rule list: its data, its two
/// change notifications as events, and its selection helpers.
/// </summary>
public sealed partial class DataExtractionRulesPanel
{
	public Data ExtractionData
	{
		get => GetData();
		set => SetData(value);
	}

	public event EventHandler<RuleSelectedEventArgs> RuleSelected
	{
		add => SetRuleSelected(GetRuleSelected() + value);
		remove => SetRuleSelected(GetRuleSelected() - value);
	}

	public event EventHandler RulesChanged
	{
		add => SetRulesChanged(GetRulesChanged() + value);
		remove => SetRulesChanged(GetRulesChanged() - value);
	}

	/// <summary>
	/// Goes back to the rule selected before, when the new one cannot be shown.
	/// </summary>
	public void RemoveLastRule() => UndoLastSelection();

	public void SetSelectedText(string text) => RenameSelectedRule(text);

	public void OnFormFieldsSelected(object sender, MultipleFormFieldsSelectionEventArgs e) => FormFieldsSelectionHandler(sender, e);
}
