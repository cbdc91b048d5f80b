/*
 * Relays events between the rules list panel and the rule detail panel, which the Load handler
 * subscribes, so a selection, a list change or a name edit on one side updates the other side and
 * the header label.
 */
namespace ZalvoNix.Forms.DataExtractionTab
{
    using System;
    using System.Windows.Forms;
    using PDFShared;
    using PDFShared.Classes;
    using PDFShared.Classes._Data;

    /// <summary>
    /// Represents a standalone Form for editing rules
    /// </summary>
    public sealed partial class RuleSettingsForm
    {
        #region Methods

        private void RulesPanel_RuleSelected(object sender, ExtractionRulesPanel2.RuleSelectedEventArgs e)
        {
            ApplySelectedRule(e.GetRule());
        }

        private void RulesPanel_RulesChanged(object sender, EventArgs e)
        {
            ruleDetailPanel.ResetToGeneral();
        }

        /// <summary>
        /// A name edit in the detail panel is mirrored into both the header label and the selected
        /// list entry, keeping the two in step.
        /// </summary>
        private void RuleDetailPanel_SourceChanged(object sender, GeneralSettingsControl.NameChangedEventArgs e)
        {
            ruleNameLabel.Text = e.GetText();
            rulesPanel.SetSelectedText(e.GetText());
        }

        private void RuleDetailPanel_FormFieldsSelected(object sender, MultipleFormFieldsSelectionEventArgs e)
        {
            rulesPanel.OnFormFieldsSelected(sender, e);
        }

        /// <summary>
        /// Also passed to DpiScaling in Load as the callback to run after the header image is
        /// rescaled.
        /// </summary>
        private void UpdateHeaderColumnWidth()
        {
            mainLayout.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, headerPictureBox.PreferredSize.Width + headerPictureBox.Margin.Horizontal);
        }

        #endregion Methods
    }
}
