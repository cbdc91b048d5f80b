using System;
using System.ComponentModel;
using System.Windows.Forms;
using PDFShared.Classes._Data;


// ReSharper disable All
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#pragma warning disable CS0649 // Field is never assigned to, and will always have its default value null

public sealed class QueryPanel : UserControl
{
    private EventHandler _DataChangedEventHandler;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.TextBox txbDefaultAltStartTerms;
    private System.Windows.Forms.Label lblDefaultAltStartTermsExplanation;
    private System.Windows.Forms.TextBox txbDefaultStartTerms;
    private System.Windows.Forms.Label lblDefaultStartTermsExplanation;
    private EmailFilterControl searchTermsCtrl;
    private System.Windows.Forms.CheckBox chkAllowEmptyQueryResult;
    private System.Windows.Forms.CheckBox chkSearchWholeWordsOnly;
    private bool _IsUpdating = true;

    public QueryPanel()
    {
        InitializeComponent();
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public QueryData Query
    {
        get
        {
            if (DesignMode)
                return new QueryData();

            return new QueryData()
            {
                SearchTermDC = searchTermsCtrl.SearchTermDC,
                SearchTermDNC = searchTermsCtrl.SearchTermDNC,
                ValueDC = txbDefaultStartTerms.Text,
                ValueDNC = txbDefaultAltStartTerms.Text,
                AllowEmptyQueryResult = chkAllowEmptyQueryResult.Checked,
                SearchWholeWords = chkSearchWholeWordsOnly.Checked,
            };
        }
        set
        {
            _IsUpdating = true;

            searchTermsCtrl.SearchTermDC = value.SearchTermDC;
            searchTermsCtrl.SearchTermDNC = value.SearchTermDNC;
            txbDefaultStartTerms.Text = value.ValueDC;
            txbDefaultAltStartTerms.Text = value.ValueDNC;
            chkAllowEmptyQueryResult.Checked = value.AllowEmptyQueryResult;
            chkSearchWholeWordsOnly.Checked = value.SearchWholeWords;
            if (this.searchTermsCtrl.DataChangedSubscribers == null)
                this.searchTermsCtrl.DataChangedSubscribers += (s, e) => { this.SearchTermsCtrl_DataChanged(s, e); };

            _IsUpdating = false;
        }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler QueryChanged
    {
        get { return _DataChangedEventHandler; }
        set { _DataChangedEventHandler = value; }
    }

    public void SetFilterSource(DataDetermination.Sources source)
    {
        switch (source)
        {
            case DataDetermination.Sources.Cover:
                searchTermsCtrl.FilterDescription = LocalizedStrings.CoverSearchDescription();
                return;
            case DataDetermination.Sources.AddressBlockLeft:
                searchTermsCtrl.FilterDescription = LocalizedStrings.AddressBlockLeftSearchDescription();
                return;
            case DataDetermination.Sources.AddressBlockRight:
                searchTermsCtrl.FilterDescription = LocalizedStrings.AddressBlockRightSearchDescription();
                return;
            case DataDetermination.Sources.EDIFACT:
                searchTermsCtrl.FilterDescription = LocalizedStrings.EdifactSearchDescription();
                return;
            case DataDetermination.Sources.Filename:
                searchTermsCtrl.FilterDescription = LocalizedStrings.FilenameSearchDescription();
                return;
            case DataDetermination.Sources.FilenameOrCover:
                searchTermsCtrl.FilterDescription = LocalizedStrings.FilenameOrCoverSearchDescription();
                return;
            case DataDetermination.Sources.AddressBlockRightTag:
                searchTermsCtrl.FilterDescription = LocalizedStrings.AddressBlockRightTagSearchDescription();
                return;
        }
    }

    private void SearchTermsCtrl_DataChanged(object sender, EventArgs e)
    {
        OnDataChanged();
    }

    private void fldFilter_Leave(object sender, EventArgs e)
    {
        OnDataChanged();
    }

    private void fldFilter_TextChanged(object sender, EventArgs e)
    {
        OnDataChanged();
    }

    private void OnDataChanged()
    {
        if (!_IsUpdating)
        {
            EventHandler handler = _DataChangedEventHandler;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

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

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryPanel));
        this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        this.chkAllowEmptyQueryResult = new System.Windows.Forms.CheckBox();
        this.txbDefaultAltStartTerms = new System.Windows.Forms.TextBox();
        this.lblDefaultAltStartTermsExplanation = new System.Windows.Forms.Label();
        this.txbDefaultStartTerms = new System.Windows.Forms.TextBox();
        this.lblDefaultStartTermsExplanation = new System.Windows.Forms.Label();
        this.searchTermsCtrl = new EmailFilterControl();
        this.chkSearchWholeWordsOnly = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanel3.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel3
        // 
        resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
        this.tableLayoutPanel3.Controls.Add(this.chkAllowEmptyQueryResult, 0, 6);
        this.tableLayoutPanel3.Controls.Add(this.txbDefaultAltStartTerms, 0, 4);
        this.tableLayoutPanel3.Controls.Add(this.lblDefaultAltStartTermsExplanation, 0, 3);
        this.tableLayoutPanel3.Controls.Add(this.txbDefaultStartTerms, 0, 2);
        this.tableLayoutPanel3.Controls.Add(this.lblDefaultStartTermsExplanation, 0, 1);
        this.tableLayoutPanel3.Controls.Add(this.searchTermsCtrl, 0, 0);
        this.tableLayoutPanel3.Controls.Add(this.chkSearchWholeWordsOnly, 0, 5);
        this.tableLayoutPanel3.Name = "tableLayoutPanel3";
        // 
        // chkAllowEmptyQueryResult
        // 
        resources.ApplyResources(this.chkAllowEmptyQueryResult, "chkAllowEmptyQueryResult");
        this.chkAllowEmptyQueryResult.Name = "chkAllowEmptyQueryResult";
        this.chkAllowEmptyQueryResult.UseVisualStyleBackColor = true;
        this.chkAllowEmptyQueryResult.CheckedChanged += new System.EventHandler(this.fldFilter_Leave);
        // 
        // txbDefaultAltStartTerms
        // 
        this.txbDefaultAltStartTerms.AcceptsReturn = true;
        this.txbDefaultAltStartTerms.AcceptsTab = true;
        resources.ApplyResources(this.txbDefaultAltStartTerms, "txbDefaultAltStartTerms");
        this.txbDefaultAltStartTerms.Name = "txbDefaultAltStartTerms";
        this.txbDefaultAltStartTerms.TextChanged += new System.EventHandler(this.fldFilter_TextChanged);
        // 
        // lblDefaultAltStartTermsExplanation
        // 
        resources.ApplyResources(this.lblDefaultAltStartTermsExplanation, "lblDefaultAltStartTermsExplanation");
        this.lblDefaultAltStartTermsExplanation.Name = "lblDefaultAltStartTermsExplanation";
        // 
        // txbDefaultStartTerms
        // 
        this.txbDefaultStartTerms.AcceptsReturn = true;
        this.txbDefaultStartTerms.AcceptsTab = true;
        resources.ApplyResources(this.txbDefaultStartTerms, "txbDefaultStartTerms");
        this.txbDefaultStartTerms.Name = "txbDefaultStartTerms";
        this.txbDefaultStartTerms.TextChanged += new System.EventHandler(this.fldFilter_TextChanged);
        // 
        // lblDefaultStartTermsExplanation
        // 
        resources.ApplyResources(this.lblDefaultStartTermsExplanation, "lblDefaultStartTermsExplanation");
        this.lblDefaultStartTermsExplanation.Name = "lblDefaultStartTermsExplanation";
        // 
        // searchTermsCtrl
        // 
        resources.ApplyResources(this.searchTermsCtrl, "searchTermsCtrl");
        this.searchTermsCtrl.SearchTermDC = "";
        this.searchTermsCtrl.SearchTermDNC = "";
        this.searchTermsCtrl.Name = "searchTermsCtrl";
        this.searchTermsCtrl.DataChangedSubscribers = null;
        // 
        // chkSearchWholeWordsOnly
        // 
        resources.ApplyResources(this.chkSearchWholeWordsOnly, "chkSearchWholeWordsOnly");
        this.chkSearchWholeWordsOnly.Name = "chkSearchWholeWordsOnly";
        this.chkSearchWholeWordsOnly.UseVisualStyleBackColor = true;
        this.chkSearchWholeWordsOnly.CheckedChanged += new System.EventHandler(this.fldFilter_TextChanged);
        // 
        // QueryPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel3);
        this.DoubleBuffered = true;
        this.Name = "LegacySearchTermsCtrl";
        this.tableLayoutPanel3.ResumeLayout(false);
        this.tableLayoutPanel3.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
