/*
 * Edits one search replacement through a rule dropdown and a search-term box. LoadProfile stores
 * the profile's example files and extraction rules in _data, resolves the pair's rule, fills the
 * dropdown, then restores the selection and text. CreateReplacementPair reads the controls back
 * into a new pair. Both resolve rules against the list LoadProfile stored, so it is called first.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using static PDFShared.Classes.TemplateManager;

public sealed partial class RuleSearchPanel : UserControl
{
    private Data _data = new Data();

    public RuleSearchPanel()
    {
        InitializeComponent();
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler ActionRequested { get; set; }

    private void RuleSearchPanel_Load(object sender, EventArgs e)
    {
        AutoSize = true;
    }

    public ReplacementPair CreateReplacementPair()
    {
        var replacement = new ReplacementPair();

        // With no selection, SelectedValue is not an int and the ID becomes -1.
        replacement.RuleInfo.ID = cboRule.SelectedValue is int v ? v : -1;
        ResolveRuleInfo(replacement.RuleInfo);
        replacement.SearchTerm = txt.Text;

        return replacement;
    }

    public void LoadProfile(Profile profile, ReplacementPair replacement)
    {
        _data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
        _data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);

        // Needs _data filled above, or the lookup has no rules to search.
        ResolveRuleInfo(replacement.RuleInfo);
        SetupCbo();

        try
        {
            if (replacement.RuleInfo.ID != -1)
                cboRule.SelectedValue = replacement.RuleInfo.ID;
            else if (cboRule.Items.Count > 0)
                cboRule.SelectedIndex = 0;
        }
        catch
        {
            if (cboRule.Items.Count > 0)
                cboRule.SelectedIndex = 0;
        }

        txt.Text = replacement.SearchTerm;
    }

    private void SetupCbo()
    {
        cboRule.DisplayMember = "Label";
        cboRule.ValueMember = "Id";
        // Keeps one entry per name in the original list order: rules A(1), B(2), A(3) give A(1),
        // B(2).
        cboRule.DataSource = _data.ExtractionRules.Items
            .GroupBy(s => s.General.Name)
            .Select(s => s.First()).ToList()
            .OrderBy(s => _data.ExtractionRules.Items.Select(y => y.General.Id).ToList().IndexOf(s.General.Id)).ToList()
            .Select(s => new IdLabelPair<int, string>(s.General.Id, s.General.Name))
            .ToList();
    }

    public void ResolveRuleInfo(RuleInfo ruleInfo)
    {
        // A matching ID wins and overwrites the name; failing that, a matching name supplies the
        // ID; with neither, ruleInfo is left unchanged.
        var existing = _data.ExtractionRules.Items.FirstOrDefault(s => s.General.Id == ruleInfo.ID);
        if (existing != null)
        {
            ruleInfo.Name = existing.General.Name;
            return;
        }

        var byName = _data.ExtractionRules.Items.FirstOrDefault(s => s.General.Name == ruleInfo.Name);
        if (byName != null)
        {
            ruleInfo.ID = byName.General.Id;
            ruleInfo.Name = byName.General.Name;
        }
    }

    private void Resize()
    {
        // Fits the panel to one combo row plus padding, and makes the button square.
        Height = cboRule.Height + Padding.Top + Padding.Bottom;

        btnBrowseRule.Width = btnBrowseRule.Height;

        txt.BringToFront();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    private void Click_Event(object sender, EventArgs e)
    {
        ActionRequested?.Invoke(this, EventArgs.Empty);
    }
}
