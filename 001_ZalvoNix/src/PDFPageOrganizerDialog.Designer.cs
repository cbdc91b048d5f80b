using System;
using PDFShared.Classes._Data;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class PDFPageOrganizerDialog : Form
{
    public PDFPageOrganizerDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Gets or sets the model.
    /// </summary>
    public Data GetData() => data;
    public void SetData(Data value) => data = value;

    /// <summary>
    /// Gets or sets the event.
    /// </summary>
    public EventHandler<ExtractionResultsView.RuleSelectedEventArgs> GetDataChangedHandler() => dataChangedHandler;
    
    public void SetDataChangedHandler(EventHandler<ExtractionResultsView.RuleSelectedEventArgs> value) => dataChangedHandler = value;

    /// <summary>Prepares the results view when the dialog loads.</summary>
    private void PDFPageOrganizerDialog_Load(object sender, System.EventArgs e)
    {
        resultsView.HideApplyButton();
        resultsView.AdjustSortButtonMargin();
        resultsView.SetData(GetData());
        resultsView.SetRuleSelectedHandler(resultsView.GetRuleSelectedHandler() + GetDataChangedHandler());
    }

    /// <summary>
    /// The data model.
    /// </summary>
    private PDFShared.Classes._Data.Data data;

    /// <summary>
    /// Internal event bridge.
    /// </summary>
    private EventHandler<ExtractionResultsView.RuleSelectedEventArgs> dataChangedHandler;
    
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Button okButton;
    private ExtractionResultsView resultsView;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(PDFPageOrganizerDialog));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.okButton = new System.Windows.Forms.Button();
        resultsView = new ExtractionResultsView();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.tableLayoutPanel1, ResourceStrings2.Lookup(-734791046));
        this.tableLayoutPanel1.Controls.Add(this.okButton, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.resultsView, 0, 0);
        this.tableLayoutPanel1.Name = ResourceStrings2.Lookup(-734791046);
        // 
        // okButton
        // 

        resources.ApplyResources(this.okButton, ResourceStrings2.Lookup(-734791252));
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Name = ResourceStrings2.Lookup(-734791252);
        this.okButton.UseVisualStyleBackColor = true;
        // 
        // resultsView
        // 
        resources.ApplyResources(this.resultsView, ResourceStrings2.Lookup(-734792673));
        this.resultsView.BackColor = System.Drawing.SystemColors.Window;
        this.resultsView.Name = ResourceStrings2.Lookup(-734792673);
        this.resultsView.SetRuleSelectedHandler(null);
        this.resultsView.SetRefreshHandler(null);
        // 
        // PDFPageOrganizerDialog
        // 
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel1);
        this.MinimizeBox = false;
        this.Name = ResourceStrings2.Lookup(-734792662);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Load += new System.EventHandler(this.PDFPageOrganizerDialog_Load);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
    }
    #endregion
}
