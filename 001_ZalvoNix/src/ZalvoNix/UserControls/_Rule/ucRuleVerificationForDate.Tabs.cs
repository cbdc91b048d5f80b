using PDFShared.Classes._Data;
using System;

namespace ZalvoNix.UserControls._Rule
{
    /// <summary>
    /// The date verification tab under the names the rule editor's tabs use (DateRuleEditor there):
    /// the found text is checked at once, a change is OnChange, and as a store of the tabs Add shows
    /// a rule and Update writes the tab's settings into it.
    /// </summary>
    public partial class ucRuleVerificationForDate : IExtractionRuleStore
    {
        public EventHandler RuleChanged
        {
            get => OnChange;
            set => OnChange = value;
        }

        public void EvaluateText(string text, DataExtractionRule rule) => UpdatePreviewText(text, rule.General.DataType);

        public string Translate(string caption) => GetFormattedCaption(caption);

        public void Add(DataExtractionRule dataExtractionRule) => SetControlValues(dataExtractionRule);

        public void Update(DataExtractionRule dataExtractionRule) => GetControlValues(dataExtractionRule);

        public bool Contains(DataExtractionRule dataExtractionRule) => IsValid(dataExtractionRule);

        public EventHandler GetChanged() => OnChange;

        public void SetChanged(EventHandler value) => OnChange = value;
    }
}
