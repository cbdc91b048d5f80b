partial class ExtractionSettingsForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private PDFShared.Classes._Data.Data DataExtractionRules { get; } = new();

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

    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractionSettingsForm));
            this.m_tlpDialogLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_linkDataExtractionRules = new System.Windows.Forms.LinkLabel();
            this.m_btnSearchForBookmark = new System.Windows.Forms.Button();
            this.m_lblBookmarkName = new System.Windows.Forms.Label();
            this.m_lblSearchTerm = new System.Windows.Forms.Label();
            this.m_txtSearchTerm = new System.Windows.Forms.TextBox();
            this.m_flpCancelAndSubmit = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_txtBookmarkPath = new System.Windows.Forms.TextBox();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_tlpDialogLayout.SuspendLayout();
            this.m_flpCancelAndSubmit.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tlpDialogLayout
            // 
            resources.ApplyResources(this.m_tlpDialogLayout, "m_tlpDialogLayout");
            this.m_tlpDialogLayout.Controls.Add(this.m_linkDataExtractionRules, 1, 0);
            this.m_tlpDialogLayout.Controls.Add(this.m_btnSearchForBookmark, 2, 1);
            this.m_tlpDialogLayout.Controls.Add(this.m_lblBookmarkName, 0, 1);
            this.m_tlpDialogLayout.Controls.Add(this.m_lblSearchTerm, 0, 2);
            this.m_tlpDialogLayout.Controls.Add(this.m_txtSearchTerm, 1, 2);
            this.m_tlpDialogLayout.Controls.Add(this.m_flpCancelAndSubmit, 0, 3);
            this.m_tlpDialogLayout.Controls.Add(this.m_txtBookmarkPath, 1, 1);
            this.m_tlpDialogLayout.Name = "m_tlpDialogLayout";
            // 
            // m_linkDataExtractionRules
            // 
            resources.ApplyResources(this.m_linkDataExtractionRules, "m_linkDataExtractionRules");
            this.m_linkDataExtractionRules.Name = "m_linkDataExtractionRules";
            this.m_linkDataExtractionRules.TabStop = true;
            this.m_linkDataExtractionRules.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkDataExtractionRules_LinkClicked);
            // 
            // m_btnSearchForBookmark
            // 
            resources.ApplyResources(this.m_btnSearchForBookmark, "m_btnSearchForBookmark");
            this.m_btnSearchForBookmark.Name = "m_btnSearchForBookmark";
            this.m_btnSearchForBookmark.UseVisualStyleBackColor = true;
            this.m_btnSearchForBookmark.Click += new System.EventHandler(this.m_btnSearchForBookmark_Click);
            // 
            // m_lblBookmarkName
            // 
            resources.ApplyResources(this.m_lblBookmarkName, "m_lblBookmarkName");
            this.m_lblBookmarkName.Name = "m_lblBookmarkName";
            // 
            // m_lblSearchTerm
            // 
            resources.ApplyResources(this.m_lblSearchTerm, "m_lblSearchTerm");
            this.m_lblSearchTerm.Name = "m_lblSearchTerm";
            // 
            // m_txtSearchTerm
            // 
            resources.ApplyResources(this.m_txtSearchTerm, "m_txtSearchTerm");
            this.m_txtSearchTerm.Name = "m_txtSearchTerm";
            // 
            // m_flpCancelAndSubmit
            // 
            resources.ApplyResources(this.m_flpCancelAndSubmit, "m_flpCancelAndSubmit");
            this.m_tlpDialogLayout.SetColumnSpan(this.m_flpCancelAndSubmit, 3);
            this.m_flpCancelAndSubmit.Controls.Add(this.m_btnCancel);
            this.m_flpCancelAndSubmit.Controls.Add(this.m_btnOk);
            this.m_flpCancelAndSubmit.Name = "m_flpCancelAndSubmit";
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnOk
            // 
            resources.ApplyResources(this.m_btnOk, "m_btnOk");
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_txtBookmarkPath
            // 
            resources.ApplyResources(this.m_txtBookmarkPath, "m_txtBookmarkPath");
            this.m_txtBookmarkPath.Name = "m_txtBookmarkPath";
            // 
            // contextMenu
            // 
            resources.ApplyResources(this.contextMenu, "m_contextMenuStrip");
            this.contextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.contextMenu.Name = "m_contextMenuStrip";
            // 
            // ExtractionSettingsForm
            // 
            this.AcceptButton = this.m_btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_tlpDialogLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataExtractionOptionsForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ExtractionSettingsForm_Load);
            this.m_tlpDialogLayout.ResumeLayout(false);
            this.m_tlpDialogLayout.PerformLayout();
            this.m_flpCancelAndSubmit.ResumeLayout(false);
            this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.ContextMenuStrip contextMenu;
    private System.Windows.Forms.TableLayoutPanel m_tlpDialogLayout;
    private System.Windows.Forms.Label m_lblBookmarkName;
    private System.Windows.Forms.TextBox m_txtSearchTerm;
    private System.Windows.Forms.Button m_btnSearchForBookmark;
    private System.Windows.Forms.Label m_lblSearchTerm;
    private System.Windows.Forms.Button m_btnCancel;
    private System.Windows.Forms.LinkLabel m_linkDataExtractionRules;
    private System.Windows.Forms.FlowLayoutPanel m_flpCancelAndSubmit;
    private System.Windows.Forms.Button m_btnOk;
    private System.Windows.Forms.TextBox m_txtBookmarkPath;
}
