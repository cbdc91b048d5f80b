/*
 * A user control that builds one FilterEditorControl per distinct rule name from a profile's
 * extraction rules, fills each from the profile's saved extraction-result filter items, and writes
 * the active filters back. ApplyProfile has to run first. It rebuilds itemControls and caches the
 * leading/trailing-space flag, and ResetProfile, IsProfileValid, FormatLabel and CountActiveRows
 * all read that state. If no rule names remain after filtering, an empty-state label is shown in
 * place of the editors.
 */
using PDFShared;
using PDFShared.Classes;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed class ExtractionRuleListControl : UserControl, IProfileProcessor
{
    public ExtractionRuleListControl()
    {
        DoubleBuffered = true;
        BackColor = SystemColors.Window;

        panelMain = new Panel
        {
            Dock = DockStyle.Fill,
            AutoScroll = true,
            Padding = new Padding(
                DpiScaling.LogicalToDeviceUnits(this, 3),
                DpiScaling.LogicalToDeviceUnits(this, 8),
                DpiScaling.LogicalToDeviceUnits(this, 3),
                DpiScaling.LogicalToDeviceUnits(this, 8))
        };

        this.Controls.Add(panelMain);

        // Created once but not added here; ApplyProfile adds it only when there are no rule names
        // to show.
        labelEmptyDataExtractionRules = new Label
        {
            Text = SharedGlobalStrings.KeineExtrahierungsregelnDefiniert,
            AutoSize = false,
            Dock = DockStyle.Top,
            Height = DpiScaling.LogicalToDeviceUnits(this, 60),
            Padding = new Padding(
                DpiScaling.LogicalToDeviceUnits(this, 3),
                DpiScaling.LogicalToDeviceUnits(this, 8),
                DpiScaling.LogicalToDeviceUnits(this, 3),
                0),
            Visible = false
        };
    }

    private Panel panelMain;
    private Label labelEmptyDataExtractionRules;

    /// <summary>
    /// Cached by ApplyProfile, so IsProfileValid validates against the last applied profile's
    /// setting, not the profile passed to it.
    /// </summary>
    private bool bindPDF_EvaluateLeadingAndTrailingSpaces;

    /// <summary>
    /// Kept in display order, top to bottom, matching the order of the rules in the profile.
    /// </summary>
    private readonly System.Collections.Generic.List<FilterEditorControl> itemControls = [];


    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;

            // Double-Buffering soft WS_EX_COMPOSITED
            cp.ExStyle |= 0x02000000;

            return cp;
        }
    }


    public void ApplyProfile(Profile profile)
    {
        // A profile with no ExtractionRules gives an empty list, which leads to the empty-state
        // label.
        List<PDFShared.Classes._Data.DataExtractionRule> rules = profile.ExtractionRules?.Items ?? [];

        this.bindPDF_EvaluateLeadingAndTrailingSpaces = profile.Filter.PDF_EvaluateLeadingAndTrailingSpaces;

        this.panelMain.SuspendLayout();

        // Editors from a previous apply are removed and disposed before rebuilding, so repeated
        // calls do not pile up controls.
        foreach (FilterEditorControl itemControl in itemControls)
        {
            this.panelMain.Controls.Remove(itemControl);
            itemControl.Dispose();
        }
        itemControls.Clear();

        // Removed every time so the label is never added twice; it is re-added below only if still
        // needed.
        this.panelMain.Controls.Remove(this.labelEmptyDataExtractionRules);

        // Keeps the first rule per name in the original order, then drops names the manager
        // reports true for. For example, rules A(id 1), B, A(id 3) become A(id 1), B.
        var generalDefinitions = rules
            .GroupBy(g => g.General.Name)
            .Select(g => g.First())
            .Where(w => !PDFShared.Classes._Service.DataExtractionManager.GetGroupReferencesSequentialNumber(
                rules,
                w.General.Name))
            .ToList();

        if (!generalDefinitions.Any())
        {
            this.panelMain.Controls.Add(this.labelEmptyDataExtractionRules);
            this.labelEmptyDataExtractionRules.Visible = true;
        }
        else
        {
            // Maps each rule name to the first filter item whose RuleId matches any rule of that
            // name. A filter saved against id 3 therefore loads into the editor built for id 1.
            // Items with unknown RuleIds are skipped.
            Dictionary<string, ExtractionResultFilterItem> items = new();
            foreach (ExtractionResultFilterItem filterItem in profile.Filter.PDF_ExtractionResult.Items)
            {
                PDFShared.Classes._Data.DataExtractionRule rule = rules.FirstOrDefault(r => r.General.Id == filterItem.RuleId);
                if (rule is not null && !items.ContainsKey(rule.General.Name))
                {
                    items[rule.General.Name] = filterItem;
                }
            }

            // Dock=Top places later-added controls above earlier ones, so adding in reverse puts
            // the first rule at the top. For A, B, C: C is added, then B, then A, and A ends up on
            // top. Insert(0) restores itemControls to [A, B, C].
            foreach (PDFShared.Classes._Data.DataExtractionRule definitionItem in generalDefinitions.AsEnumerable().Reverse())
            {
                FilterEditorControl itemControl = new(
                    definitionItem.General.Id,
                    definitionItem.General.Name,
                    definitionItem.General.DataType.Type)
                {
                    Dock = DockStyle.Top,
                };

                if (items.TryGetValue(definitionItem.General.Name, out var filterResult))
                {
                    itemControl.LoadFilterItem(filterResult);
                }

                this.panelMain.Controls.Add(itemControl);
                this.itemControls.Insert(0, itemControl);
            }
        }

        this.panelMain.ResumeLayout(true);
    }

    public void ResetProfile(Profile profile)
    {
        // Replaces the saved list with only the active filters, in editor order; inactive editors
        // are dropped.
        profile.Filter.PDF_ExtractionResult.Items = this.itemControls.Select(
                s => s.BuildFilterItem())
            .Where(w => w.GetIsActive())
            .ToList();
    }

    public bool IsProfileValid(Profile profile)
    {
        // Every editor must pass. With no editors, All returns true.
        return this.itemControls.All(a =>
            a.ValidatePlaceholders(this.bindPDF_EvaluateLeadingAndTrailingSpaces));
    }

    public string FormatLabel(string displayName)
    {
        int count = this.CountActiveRows();
        if (count <= 0)
        {
            return displayName;
        }

        // The localized text is appended to displayName and the whole string is used as the format
        // string, with count as argument {0}.
        return string.Format(displayName + LanguageProvider.Get(25404420), count);
    }

    public int CountActiveRows()
    {
        // A fresh filter item is built from each editor on every call; nothing is cached.
        return this.itemControls.Count(a => a.BuildFilterItem().GetIsActive());
    }
}
