using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PDFShared.Classes._Data;

/// <summary>
/// Represents controls for search options i.e. phrase, case sensitive, occurrence, etc.
/// </summary>
public sealed partial class SearchOptionsPanel : UserControl
{ 
    /// <summary>
    /// Cleans up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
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
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchOptionsPanel));
        PDFShared.Classes._Data.DataIndex dataIndex3 = new PDFShared.Classes._Data.DataIndex();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.m_chkSearchAnnotations = new System.Windows.Forms.CheckBox();
        this.m_chkSearchText = new System.Windows.Forms.CheckBox();
        this.m_panelParent = new System.Windows.Forms.Panel();
        this.m_txtPhrase = new System.Windows.Forms.TextBox();
        this.m_chkCaseSensitive = new System.Windows.Forms.CheckBox();
        this.m_panelOccurrence = new System.Windows.Forms.Panel();
        this.m_dtrOccurrence = new DataIndexEditor2();
        this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        this.m_linkWildcard = new System.Windows.Forms.LinkLabel();
        this.m_lblIsoDescription = new System.Windows.Forms.Label();
        this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.tableLayoutPanel1.SuspendLayout();
        this.m_panelOccurrence.SuspendLayout();
        this.tableLayoutPanel3.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.m_chkSearchAnnotations, 3, 1);
        this.tableLayoutPanel1.Controls.Add(this.m_chkSearchText, 2, 1);
        this.tableLayoutPanel1.Controls.Add(this.m_panelParent, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.m_txtPhrase, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.m_chkCaseSensitive, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this.m_panelOccurrence, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // m_chkSearchAnnotations
        // 
        resources.ApplyResources(this.m_chkSearchAnnotations, "m_chkSearchAnnotations");
        this.m_chkSearchAnnotations.Image = ImageResources.GetBitmap20();
        this.m_chkSearchAnnotations.Name = "m_chkSearchAnnotations";
        this.m_chkSearchAnnotations.UseVisualStyleBackColor = true;
        this.m_chkSearchAnnotations.CheckedChanged += new System.EventHandler(this.m_chkSearchAnnotations_CheckedChanged);
        // 
        // m_chkSearchText
        // 
        resources.ApplyResources(this.m_chkSearchText, "m_chkSearchText");
        this.m_chkSearchText.Image = ImageResources.GetBitmap24();
        this.m_chkSearchText.Name = "m_chkSearchText";
        this.m_chkSearchText.UseVisualStyleBackColor = true;
        this.m_chkSearchText.CheckedChanged += new System.EventHandler(this.m_chkSearchText_CheckedChanged);
        // 
        // m_panelParent
        // 
        resources.ApplyResources(this.m_panelParent, "m_panelParent");
        this.m_panelParent.Name = "m_panelParent";
        this.tableLayoutPanel1.SetRowSpan(this.m_panelParent, 3);
        // 
        // m_txtPhrase
        // 
        resources.ApplyResources(this.m_txtPhrase, "m_txtPhrase");
        this.m_txtPhrase.Name = "m_txtPhrase";
        this.m_txtPhrase.TextChanged += new System.EventHandler(this.m_txtPhrase_TextChanged);
        // 
        // m_chkCaseSensitive
        // 
        resources.ApplyResources(this.m_chkCaseSensitive, "m_chkCaseSensitive");
        this.m_chkCaseSensitive.Image = ImageResources.GetBitmap13();
        this.m_chkCaseSensitive.Name = "m_chkCaseSensitive";
        this.m_chkCaseSensitive.UseVisualStyleBackColor = true;
        this.m_chkCaseSensitive.CheckedChanged += new System.EventHandler(this.m_chkCaseSensitive_CheckedChanged);
        // 
        // m_panelOccurrence
        // 
        resources.ApplyResources(this.m_panelOccurrence, "m_panelOccurrence");
        this.m_panelOccurrence.Controls.Add(this.m_dtrOccurrence);
        this.m_panelOccurrence.Name = "m_panelOccurrence";
        // 
        // m_dtrOccurrence
        // 
        resources.ApplyResources(this.m_dtrOccurrence, "m_dtrOccurrence");
        this.m_dtrOccurrence.BackColor = System.Drawing.SystemColors.Window;
        dataIndex3.Number = 1;
        dataIndex3.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        dataIndex3.UseOccurrence = true;
        this.m_dtrOccurrence.SetDataIndex(dataIndex3);
        this.m_dtrOccurrence.SetDisplayText(ResourceStrings2.Lookup(-734823204));
        this.m_dtrOccurrence.Name = "m_dtrOccurrence";
        this.m_dtrOccurrence.SetDataChangedHandler(null);
        // 
        // tableLayoutPanel3
        // 
        resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
        this.tableLayoutPanel3.Controls.Add(this.m_linkWildcard, 1, 0);
        this.tableLayoutPanel3.Controls.Add(this.m_lblIsoDescription, 0, 0);
        this.tableLayoutPanel3.Name = "tableLayoutPanel3";
        // 
        // m_linkWildcard
        // 
        resources.ApplyResources(this.m_linkWildcard, "m_linkWildcard");
        this.m_linkWildcard.LinkColor = System.Drawing.Color.SteelBlue;
        this.m_linkWildcard.Name = "m_linkWildcard";
        this.m_linkWildcard.TabStop = true;
        this.m_linkWildcard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkWildcard_LinkClicked);
        // 
        // m_lblIsoDescription
        // 
        resources.ApplyResources(this.m_lblIsoDescription, "m_lblIsoDescription");
        this.m_lblIsoDescription.Name = "m_lblIsoDescription";
        // 
        // SearchOptions
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel1);
        this.DoubleBuffered = true;
        this.Name = "SearchOptions";
        this.Load += new System.EventHandler(this.SearchOptions_Load);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.m_panelOccurrence.ResumeLayout(false);
        this.m_panelOccurrence.PerformLayout();
        this.tableLayoutPanel3.ResumeLayout(false);
        this.tableLayoutPanel3.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label m_lblIsoDescription;
    private System.Windows.Forms.TextBox m_txtPhrase;
    private DataIndexEditor2 m_dtrOccurrence;
    private System.Windows.Forms.CheckBox m_chkCaseSensitive;
    private System.Windows.Forms.Panel m_panelOccurrence;
    private System.Windows.Forms.Panel m_panelParent;
    private System.Windows.Forms.ToolTip m_toolTip;
    private System.Windows.Forms.CheckBox m_chkSearchAnnotations;
    private System.Windows.Forms.CheckBox m_chkSearchText;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.LinkLabel m_linkWildcard;
}
