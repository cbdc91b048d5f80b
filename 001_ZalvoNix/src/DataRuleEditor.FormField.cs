// The form-field tab of the rule dialog (DataRuleEditor.cs with its designer), class DataRuleEditor as
// ExtractionRuleTabsControl names it; the text-of-pages tab keeps ExtractionRuleEditor (ExtractionRuleEditor.cs).

using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;

/// <summary>
/// The form-field editor under the names the rule dialogs call it by: the tabs of
/// ExtractionRuleTabsControl (IExtractionRuleStore, as DataRuleEditor) and of RuleEditorControl
/// (RuleEditorBase).
/// </summary>
public sealed partial class DataRuleEditor : IExtractionRuleStore, RuleEditorBase
{
    public EventHandler<StringEventArgs> TextExtracted { get => Submitted(); set => set_Submitted(value); }
    public EventHandler<StringEventArgs> ExampleTextChanged { get => GetOnExampleFileSelected(); set => SetOnExampleFileSelected(value); }
    public EventHandler ExtractionChanged { get => GetDataChangedHandler(); set => SetDataChangedHandler(value); }

    public EventHandler<StringEventArgs> GetExampleFileChangedHandler() => GetOnExampleFileSelected();
    public void SetExampleFileChangedHandler(EventHandler<StringEventArgs> value) => SetOnExampleFileSelected(value);

    public void BindFileItems(List<string> choices) => BindFileList(choices);
    public void ReplaceText(string path) => SetFilePath(path);
    public void ShowExampleText(string text) => ShowPreviewText(text);
    public void LoadExampleFile(DataExtractionRule rule) => LoadFromExampleFile(rule);

    public void SaveRule(DataExtractionRule rule) => SetInitialData(rule);

    public void Add(DataExtractionRule rule) => AddRule(rule);
    public void Update(DataExtractionRule rule) => SetInitialData(rule);
    public bool Contains(DataExtractionRule rule) => ContainsRule(rule);
    public EventHandler GetChanged() => GetDataChangedHandler();
    public void SetChanged(EventHandler value) => SetDataChangedHandler(value);
}
