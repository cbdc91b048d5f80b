/*
 * Lets the user pick a data extraction rule from a drop-down and enter a search tag, turning the
 * pair into and out of a TemplateManager.ReplacementPair. ShowProfile must run first: it fills the
 * private rule data from a profile, which LoadRules binds to the combo box and ResolveRuleInfo
 * searches. The edit button only forwards its click to the handler stored through
 * SetSelectionChangedHandler.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed partial class ExtractionRuleSelector : UserControl
{
    #region "Fields"
    /// <summary>
    /// Handler stored by SetSelectionChangedHandler and invoked on edit-button clicks; it may be
    /// null, in which case the click does nothing.
    /// </summary>
    private EventHandler GoEvent;
    #endregion

    #region "Data"
    /// <summary>
    /// Rules and example files from the last ShowProfile call; until then the list and lookups work
    /// on an empty Data.
    /// </summary>
    private Data __oData = new Data();
    #endregion

    #region "Methods"
    public ExtractionRuleSelector()
    {
        InitializeComponent();
    }

    public EventHandler GetSelectionChangedHandler()
    {
        return GoEvent;
    }

    public void SetSelectionChangedHandler(EventHandler value)
    {
        GoEvent = value;
    }

    private void Control_Load(object sender, EventArgs e)
    {
        AutoSize = true;
    }

    public TemplateManager.ReplacementPair BuildReplacementPair()
    {
        TemplateManager.ReplacementPair oRP = new TemplateManager.ReplacementPair();

        // SelectedValue is the bound item's Key; when nothing is selected it is not an int, so the
        // ID becomes -1.
        oRP.RuleInfo.ID = cboDataExtractionRule.SelectedValue is int ? (int)cboDataExtractionRule.SelectedValue : -1;

        // Fills in the rule name for the chosen ID from the current rules.
        ResolveRuleInfo(oRP.RuleInfo);

        oRP.SearchTerm = txtSystemTag.Text;

        return (oRP);
    }

    public void ShowProfile(Profile oProfile, TemplateManager.ReplacementPair oRP)
    {
        __oData.ExampleFiles = Serializer.GetObjectCopy(oProfile.ExampleFiles);
        __oData.ExtractionRules = Serializer.GetObjectCopy(oProfile.ExtractionRules);

        // Resolved before selecting, so an ID that no longer exists can be recovered by name; an
        // unmatched pair keeps its ID, which the selection below still tries.
        ResolveRuleInfo(oRP.RuleInfo);

        LoadRules();

        // If assigning the value throws, the first rule is selected instead; with an empty list
        // nothing is selected.
        try
        {
            if (oRP.RuleInfo.ID != -1)
            {
                cboDataExtractionRule.SelectedValue = oRP.RuleInfo.ID;
            }
            else if (cboDataExtractionRule.Items.Count > 0)
            {
                cboDataExtractionRule.SelectedIndex = 0;
            }
        }
        catch
        {
            if (cboDataExtractionRule.Items.Count > 0)
            {
                cboDataExtractionRule.SelectedIndex = 0;
            }
        }

        txtSystemTag.Text = oRP.SearchTerm;
    }

    private void LoadRules()
    {
        cboDataExtractionRule.DisplayMember = "Value";
        cboDataExtractionRule.ValueMember = "Key";
        // Keeps one entry per rule name, the first in list order, then sorts by the position of
        // its Id in the rule list. E.g. rules (5,"X"), (7,"Y"), (9,"X") give entries 5/X and 7/Y.
        cboDataExtractionRule.DataSource = __oData.ExtractionRules.Items.GroupBy(oItem => oItem.General.Name).Select(oX => oX.First()).ToList().OrderBy(oItem => __oData.ExtractionRules.Items.Select(oX => oX.General.Id).ToList().IndexOf(oItem.General.Id)).ToList().Select(oX => new { Key = oX.General.Id, Value = oX.General.Name }).ToList();
    }

    public void ResolveRuleInfo(RuleInfo oRuleInfo)
    {
        // Match by ID first; if that fails, match by name and adopt that rule's ID. E.g. ID 12
        // missing and name "Invoice" held by rule 4 gives ID 4. With no match the info is left
        // unchanged.
        DataExtractionRule oDataExtractionRule = __oData.ExtractionRules.Items.FirstOrDefault(oS => oS.General.Id == oRuleInfo.ID);

        if (oDataExtractionRule != null)
        {
            oRuleInfo.Name = oDataExtractionRule.General.Name;
        }
        else
        {
            DataExtractionRule oDataExtractionRule2 = __oData.ExtractionRules.Items.FirstOrDefault(oS => oS.General.Name == oRuleInfo.Name);

            if (oDataExtractionRule2 != null)
            {
                oRuleInfo.ID = oDataExtractionRule2.General.Id;
                oRuleInfo.Name = oDataExtractionRule2.General.Name;
            }
        }
    }

    private void OnResize()
    {
        Height = cboDataExtractionRule.Height + Padding.Top + Padding.Bottom;
        cmdEditDataExtractionRule.Width = cmdEditDataExtractionRule.Height;
        txtSystemTag.BringToFront();
    }

    private void Do_EditDataExtractionRule(object sender, EventArgs e)
    {
        GetSelectionChangedHandler()?.Invoke(this, EventArgs.Empty);
    }
    #endregion
}
