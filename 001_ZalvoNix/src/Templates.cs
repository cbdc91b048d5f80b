/*
 * Hosts an editable, stacked list of replacement rules, one ExtractionRuleSelector per
 * TemplateManager.ReplacementPair, inside a panel. ApplyProfileValues rebuilds the panel from a
 * manager's items, and GetReplacementSetFromUI reads the rows back out. SetProfileValuesFromUI
 * only checks them. The add button appends a blank row, and each row's handler removes that row.
 * The profile kept from ApplyProfileValues is passed to rows created later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class Templates : UserControl
{
    private Profile profile;
    private IContainer components;
    private Panel pnlReplacementSets;
    private ActionToolStrip tsActions;
    private ToolStripButton btnAddOption;

    public Templates()
    {
        InitializeComponent();
    }

    private void Templates_Load(object sender, EventArgs e)
    {
        AutoSize = true;
    }

    #region Input Methods

    public void SetFactoryDefaults(TemplateManager templateManager)
    {
        // Writes whatever rows are currently on screen into the manager, replacing its items.
        templateManager.Items = GetReplacementSetFromUI();
    }

    public void ApplyProfileValues(Profile profile, TemplateManager templateManager)
    {
        this.profile = profile;

        // Copies the items so that Reverse does not reorder templateManager.Items itself.
        var replacementSets = new List<TemplateManager.ReplacementPair>(templateManager.Items);
        // Rows are added in reverse here and reversed again when read, so reading back gives the
        // original item order.
        replacementSets.Reverse();
        pnlReplacementSets.Controls.Clear();
        pnlReplacementSets.SuspendLayout();

        foreach (var replacementSet in replacementSets)
        {
            LoadReplacementSet(replacementSet);
        }

        pnlReplacementSets.ResumeLayout();
    }

    #endregion

    #region Output Methods

    /// <summary>
    /// Returns false after a message if any row has a blank SearchTerm; with no rows, All is true.
    /// </summary>
    public bool SetProfileValuesFromUI()
    {
        if (
            GetReplacementSetFromUI()
                .All(r => !string.IsNullOrWhiteSpace(r.SearchTerm)))
            return true;

        MessageBox.Show(ResourceStrings.PleaseFillInOrRemove(), ResourceStrings.ProgramTitle(), MessageBoxButtons.OK,
            MessageBoxIcon.Asterisk);
        return false;
    }

    private List<TemplateManager.ReplacementPair> GetReplacementSetFromUI()
    {
        // Cast throws if the panel ever holds a control that is not an ExtractionRuleSelector.
        return pnlReplacementSets.Controls.Cast<ExtractionRuleSelector>().Reverse().Select(c => c.BuildReplacementPair())
            .ToList();
    }

    #endregion

    #region UI Events

    private void btnAddOption_Click(object sender, EventArgs e)
    {
        LoadReplacementSet(new TemplateManager.ReplacementPair());
    }

    private void ucReplacementSet1_OnRemoveClick(object sender, EventArgs e)
    {
        RemoveReplacementSet((ExtractionRuleSelector)sender);
    }

    #endregion

    #region Methods

    private void LoadReplacementSet(TemplateManager.ReplacementPair replacementSet)
    {
        var ucReplacementSet = new ExtractionRuleSelector();
        pnlReplacementSets.Controls.Add(ucReplacementSet);
        ucReplacementSet.Parent = pnlReplacementSets;
        ucReplacementSet.Dock = DockStyle.Top;
        ucReplacementSet.Tag = replacementSet;
        // Uses the profile from the last ApplyProfileValues, or null before that call.
        ucReplacementSet.ShowProfile(profile, replacementSet);
        // The handler given here removes this row from the panel.
        ucReplacementSet.SetSelectionChangedHandler(new EventHandler(ucReplacementSet1_OnRemoveClick));
    }

    private void RemoveReplacementSet(ExtractionRuleSelector ucReplacementSet)
    {
        pnlReplacementSets.Controls.Remove(ucReplacementSet);
    }

    #endregion

    #region Designer

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(Templates));
        pnlReplacementSets = new Panel();
        tsActions = new ActionToolStrip();
        btnAddOption = new ToolStripButton();
        tsActions.SuspendLayout();
        SuspendLayout();

        resources.ApplyResources(pnlReplacementSets, ResourceStrings2.Lookup(-734805412));
        pnlReplacementSets.Name = ResourceStrings2.Lookup(-734805412);

        resources.ApplyResources(tsActions, ResourceStrings2.Lookup(-734791381));
        tsActions.ApplyStyle(true);
        tsActions.GripStyle = ToolStripGripStyle.Hidden;
        tsActions.ImageScalingSize = new Size(32, 32);
        tsActions.Items.AddRange(new ToolStripItem[] { btnAddOption });
        tsActions.Name = ResourceStrings2.Lookup(-734791381);

        resources.ApplyResources(btnAddOption, ResourceStrings2.Lookup(-734805399));
        btnAddOption.Image = ImageResources.GetBitmap01();
        btnAddOption.Name = ResourceStrings2.Lookup(-734805399);
        btnAddOption.Click += new EventHandler(btnAddOption_Click);

        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(pnlReplacementSets);
        Controls.Add(tsActions);
        Name = ResourceStrings2.Lookup(-734809305);
        Load += new EventHandler(Templates_Load);
        tsActions.ResumeLayout(false);
        tsActions.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
