// RuleEditorPanel implements this contract under the name IRuleEditor.
global using IRuleEditor = RuleEditorBase;
// NumberVerificationSettingsControl implements it under the name IFieldVerificationControl.
global using IFieldVerificationControl = RuleEditorBase;

using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The tabs of the rule editor: each reads a rule into its controls (AddRule), writes them back
/// (SaveRule) and says whether the rule is valid for it (ContainsRule).
/// </summary>
public interface RuleEditorBase
{
    void AddRule(DataExtractionRule rule);
    void SaveRule(DataExtractionRule rule);
    bool ContainsRule(DataExtractionRule rule);
    string Translate(string text);
    EventHandler GetDataChangedHandler();
    void SetDataChangedHandler(EventHandler handler);
}
