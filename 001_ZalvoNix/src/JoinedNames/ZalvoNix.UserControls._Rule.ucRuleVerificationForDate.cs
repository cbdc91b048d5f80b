// Names under which files of this part call ZalvoNix.UserControls._Rule.ucRuleVerificationForDate; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The date verification tab of the rule editor.
global using DateRuleEditor = ZalvoNix.UserControls._Rule.ucRuleVerificationForDate;

namespace ZalvoNix.UserControls._Rule
{
    // The older rule editor (RuleEditorControl) holds the tab among its editors (RuleEditorBase): the same
    // store of the tab's rule as IExtractionRuleStore, under that contract's names.
    public partial class ucRuleVerificationForDate : RuleEditorBase
    {
        public void AddRule(PDFShared.Classes._Data.DataExtractionRule rule) => Add(rule);

        public void SaveRule(PDFShared.Classes._Data.DataExtractionRule rule) => Update(rule);

        public bool ContainsRule(PDFShared.Classes._Data.DataExtractionRule rule) => Contains(rule);

        public System.EventHandler GetDataChangedHandler() => GetChanged();

        public void SetDataChangedHandler(System.EventHandler handler) => SetChanged(handler);
    }
}
