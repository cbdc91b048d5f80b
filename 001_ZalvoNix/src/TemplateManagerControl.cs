/*
 * Edits a template manager's list of replacement pairs as a stack of RuleSearchPanel rows.
 * LoadTemplates stores the profile and builds one row per pair, the toolbar button adds blank
 * rows, and each row's ActionRequested removes that row. ValidatePairs and ApplyChanges read the
 * rows back as pairs, so LoadTemplates is expected to run first.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class TemplateManagerControl : UserControl {
    private Profile TargetProfile;

    public TemplateManagerControl() => this.InitializeComponent();

    private void TemplateManager_Load(object sender, EventArgs e) => this.AutoSize = true;

    public void ApplyChanges(TemplateManager TargetTemplateManager) => TargetTemplateManager.Items = this.GetTemplates();

    public void LoadTemplates(Profile targetProfile, TemplateManager TargetTemplateManager) {
      this.TargetProfile = targetProfile;
      // Reversed here and again in GetTemplates, so the two cancel: items [A,B,C] are added as
      // C,B,A and read back as A,B,C.
      List<TemplateManager.ReplacementPair> list = new List<TemplateManager.ReplacementPair>(TargetTemplateManager.Items);
      list.Reverse();
      this.pnlItems.Controls.Clear();
      this.pnlItems.SuspendLayout();
      foreach (TemplateManager.ReplacementPair data in list)
        this.AddTemplateItem(data);
      this.pnlItems.ResumeLayout();
    }

    public bool ValidatePairs() {
      // Shows a message and returns false if any row's search term is null or whitespace; an empty
      // panel passes.
      if (!this.GetTemplates().All(pair => !string.IsNullOrWhiteSpace(pair.SearchTerm))) {
        MessageBox.Show(LocalizedStrings.SearchTermBlank(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Builds new pairs from the rows rather than reusing the Tag objects; rows added by the button
    /// sit last in Controls and so come first here.
    /// </summary>
    private List<TemplateManager.ReplacementPair> GetTemplates() => this.pnlItems.Controls.Cast<RuleSearchPanel>().Reverse().Select(ctrl => ctrl.CreateReplacementPair()).ToList();

    private void tsbNewTemplate_Click(object sender, EventArgs e) => this.AddTemplateItem(new TemplateManager.ReplacementPair());

    private void AddTemplateItem(TemplateManager.ReplacementPair TargetItemDat) {
      RuleSearchPanel control = new RuleSearchPanel();
      this.pnlItems.Controls.Add(control);
      control.Parent = this.pnlItems;
      control.Dock = DockStyle.Top;
      control.Tag = TargetItemDat;
      control.LoadProfile(this.TargetProfile, TargetItemDat);
      control.ActionRequested = new EventHandler(this.TemplateItem_ActionRequested);
    }

    private void RemoveTemplateItem(RuleSearchPanel TargetItem) => this.pnlItems.Controls.Remove(TargetItem);

    protected override void Dispose(bool disposing) {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void TemplateItem_ActionRequested(object sender, EventArgs e) => this.RemoveTemplateItem((RuleSearchPanel) sender);
}
