using System;
using PDFShared.Classes._Data;

/// <summary>
/// The clean-up and format tabs of the rule dialog (ExtractionRuleTabsControl) use this editor
/// through IExtractionRuleStore and name its mode by the dialog's categories.
/// </summary>
public sealed partial class RuleEditorPanel : IExtractionRuleStore {
    /// <summary>
    /// The category of the tab; it maps by name onto the editor's rule type (General, CleanUp,
    /// Format).
    /// </summary>
    public Enumerations.RuleCategory Mode {
        get => (Enumerations.RuleCategory)Enum.Parse(typeof(Enumerations.RuleCategory), GetMode().ToString());
        set => SetMode((ProcessingRules.RuleType)Enum.Parse(typeof(ProcessingRules.RuleType), value.ToString()));
    }

    public EventHandler Changed { get => GetDataChangedHandler(); set => SetDataChangedHandler(value); }

    public void RenderText(string text, out string adjustedText) => LayoutText(text, out adjustedText);

    public void Add(DataExtractionRule rule) => AddRule(rule);
    public void Update(DataExtractionRule rule) => SaveRule(rule);
    public bool Contains(DataExtractionRule rule) => ContainsRule(rule);
    public EventHandler GetChanged() => GetDataChangedHandler();
    public void SetChanged(EventHandler value) => SetDataChangedHandler(value);
}
