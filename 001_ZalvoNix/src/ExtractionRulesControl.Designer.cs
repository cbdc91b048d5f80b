partial class ExtractionRulesControl
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageFilter;
    private System.Windows.Forms.TabPage tabPageReview;
    private System.Windows.Forms.Panel pnlFilenameExtractionRules;
    private System.Windows.Forms.Label lblFilenameExtractionRules;
    private FilterRulesPanel _FilteringInclude;
    private MetadataFilterPanel _ReviewInclude;
    private System.Windows.Forms.TabPage tabPageBinding;
    private FilterResultsView _BindingInclude;
    private System.Windows.Forms.TabPage tabPageFillForms;
    private FillFormsResultsView _FillFormsInclude;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractionRulesControl));
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabPageFilter = new System.Windows.Forms.TabPage();
        this._FilteringInclude = new FilterRulesPanel();
        this.tabPageReview = new System.Windows.Forms.TabPage();
        this._ReviewInclude = new MetadataFilterPanel();
        this.tabPageBinding = new System.Windows.Forms.TabPage();
        this._BindingInclude = new FilterResultsView();
        this.tabPageFillForms = new System.Windows.Forms.TabPage();
        this._FillFormsInclude = new FillFormsResultsView();
        this.pnlFilenameExtractionRules = new System.Windows.Forms.Panel();
        this.lblFilenameExtractionRules = new System.Windows.Forms.Label();
        this.tabControl.SuspendLayout();
        this.tabPageFilter.SuspendLayout();
        this.tabPageReview.SuspendLayout();
        this.tabPageBinding.SuspendLayout();
        this.tabPageFillForms.SuspendLayout();
        this.SuspendLayout();
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPageFilter);
        this.tabControl.Controls.Add(this.tabPageReview);
        this.tabControl.Controls.Add(this.tabPageBinding);
        this.tabControl.Controls.Add(this.tabPageFillForms);
        resources.ApplyResources(this.tabControl, "tabControl");
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
        // 
        // tabPageFilter
        // 
        resources.ApplyResources(this.tabPageFilter, "tabPageFilter");
        this.tabPageFilter.Controls.Add(this._FilteringInclude);
        this.tabPageFilter.Name = "tabPageFilter";
        this.tabPageFilter.UseVisualStyleBackColor = true;
        // 
        // _FilteringInclude
        // 
        resources.ApplyResources(this._FilteringInclude, "_FilteringInclude");
        this._FilteringInclude.BackColor = System.Drawing.SystemColors.Window;
        this._FilteringInclude.Name = "_FilteringInclude";
        // 
        // tabPageReview
        // 
        resources.ApplyResources(this.tabPageReview, "tabPageReview");
        this.tabPageReview.Controls.Add(this._ReviewInclude);
        this.tabPageReview.Name = "tabPageReview";
        this.tabPageReview.UseVisualStyleBackColor = true;
        // 
        // _ReviewInclude
        // 
        resources.ApplyResources(this._ReviewInclude, "_ReviewInclude");
        this._ReviewInclude.BackColor = System.Drawing.SystemColors.Window;
        this._ReviewInclude.Name = "_ReviewInclude";
        // 
        // tabPageBinding
        // 
        resources.ApplyResources(this.tabPageBinding, "tabPageBinding");
        this.tabPageBinding.Controls.Add(this._BindingInclude);
        this.tabPageBinding.Name = "tabPageBinding";
        this.tabPageBinding.UseVisualStyleBackColor = true;
        // 
        // _BindingInclude
        // 
        resources.ApplyResources(this._BindingInclude, "_BindingInclude");
        this._BindingInclude.BackColor = System.Drawing.SystemColors.Window;
        this._BindingInclude.Name = "_BindingInclude";
        // 
        // tabPageFillForms
        // 
        resources.ApplyResources(this.tabPageFillForms, "tabPageFillForms");
        this.tabPageFillForms.Controls.Add(this._FillFormsInclude);
        this.tabPageFillForms.Name = "tabPageFillForms";
        this.tabPageFillForms.UseVisualStyleBackColor = true;
        // 
        // _FillFormsInclude
        // 
        this._FillFormsInclude.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this._FillFormsInclude, "_FillFormsInclude");
        this._FillFormsInclude.Name = "_FillFormsInclude";
        // 
        // pnlFilenameExtractionRules
        // 
        resources.ApplyResources(this.pnlFilenameExtractionRules, "pnlFilenameExtractionRules");
        this.pnlFilenameExtractionRules.Name = "pnlFilenameExtractionRules";
        // 
        // lblFilenameExtractionRules
        // 
        this.lblFilenameExtractionRules.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.lblFilenameExtractionRules, "lblFilenameExtractionRules");
        this.lblFilenameExtractionRules.ForeColor = System.Drawing.Color.DimGray;
        this.lblFilenameExtractionRules.Name = "lblFilenameExtractionRules";
        // 
        // ExtractionRulesControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.pnlFilenameExtractionRules);
        this.Controls.Add(this.lblFilenameExtractionRules);
        this.DoubleBuffered = true;
        this.Name = "ExtractionRulesControl";
        this.tabControl.ResumeLayout(false);
        this.tabPageFilter.ResumeLayout(false);
        this.tabPageFilter.PerformLayout();
        this.tabPageReview.ResumeLayout(false);
        this.tabPageReview.PerformLayout();
        this.tabPageBinding.ResumeLayout(false);
        this.tabPageBinding.PerformLayout();
        this.tabPageFillForms.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
