// Names under which files of this part call TextRuleEditor; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The text verification tab of the rule editor.
global using TextVerificationControl = TextRuleEditor;

// The older rule editor (RuleEditorControl) holds the tab among its editors (RuleEditorBase, whose members it has).
partial class TextRuleEditor : RuleEditorBase
{
}
