// Names under which files of this part call RuleSelectorControl; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The checked rule list of the extract-data options (ExtractOptionsPanel) reads and fills it under these names.
global using CheckedRuleListView = RuleSelectorControl;

using System.Collections.Generic;
using PDFShared.Classes;
using PDFShared.Classes._Data;

partial class RuleSelectorControl
{
	public List<RuleInfo> GetCheckedRuleInfos() => GetCheckedRules();

	public void LoadOptions(List<RuleInfo> checkedRules, DataExtractionRules rules) => LoadRules(checkedRules, rules);
}
