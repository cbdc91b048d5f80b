sealed partial class RuleSettingsForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RuleSettingsForm));
        this.splitContainer = new System.Windows.Forms.SplitContainer();
        this.dataExtractionRuleListPanel = new DataExtractionRulesPanel();
        this.dataExtractionRuleEditingPanel = new RuleEditorControl();
        this.overallTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.pictureBoxManual = new System.Windows.Forms.PictureBox();
        this.flowLayoutPanelStatus = new System.Windows.Forms.FlowLayoutPanel();
        this.labelStatusTitle = new System.Windows.Forms.Label();
        this.statusLabel = new System.Windows.Forms.Label();
        this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
        this.buttonOk = new System.Windows.Forms.Button();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.buttonApply = new System.Windows.Forms.Button();
        this.selectFormFieldsGroupBox = new System.Windows.Forms.GroupBox();
        this.timer = new System.Windows.Forms.Timer(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.overallTableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxManual)).BeginInit();
        this.flowLayoutPanelStatus.SuspendLayout();
        this.flowLayoutPanelButtons.SuspendLayout();
        this.selectFormFieldsGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // splitContainer
        // 
        resources.ApplyResources(this.splitContainer, "splitContainer");
        this.splitContainer.Name = "splitContainer";
        // 
        // splitContainer.Panel1
        // 
        resources.ApplyResources(this.splitContainer.Panel1, "splitContainer.Panel1");
        this.splitContainer.Panel1.Controls.Add(this.dataExtractionRuleListPanel);
        // 
        // splitContainer.Panel2
        // 
        resources.ApplyResources(this.splitContainer.Panel2, "splitContainer.Panel2");
        this.splitContainer.Panel2.Controls.Add(this.dataExtractionRuleEditingPanel);
        // 
        // dataExtractionRuleListPanel
        // 
        resources.ApplyResources(this.dataExtractionRuleListPanel, "dataExtractionRuleListPanel");
        this.dataExtractionRuleListPanel.BackColor = System.Drawing.SystemColors.Window;
        this.dataExtractionRuleListPanel.SetData(null);
        this.dataExtractionRuleListPanel.Name = "dataExtractionRuleListPanel";
        this.dataExtractionRuleListPanel.SetRulesChanged(null);
        this.dataExtractionRuleListPanel.SetRuleSelected(null);
        // 
        // dataExtractionRuleEditingPanel
        // 
        resources.ApplyResources(this.dataExtractionRuleEditingPanel, "dataExtractionRuleEditingPanel");
        this.dataExtractionRuleEditingPanel.BackColor = System.Drawing.SystemColors.Window;
        this.dataExtractionRuleEditingPanel.SetData(null);
        this.dataExtractionRuleEditingPanel.Name = "dataExtractionRuleEditingPanel";
        this.dataExtractionRuleEditingPanel.SetGeneralRuleChanged(null);
        // 
        // overallTableLayoutPanel
        // 
        resources.ApplyResources(this.overallTableLayoutPanel, "overallTableLayoutPanel");
        this.overallTableLayoutPanel.BackColor = System.Drawing.SystemColors.Window;
        this.overallTableLayoutPanel.Controls.Add(this.pictureBoxManual, 0, 0);
        this.overallTableLayoutPanel.Controls.Add(this.flowLayoutPanelStatus, 1, 0);
        this.overallTableLayoutPanel.Controls.Add(this.flowLayoutPanelButtons, 2, 2);
        this.overallTableLayoutPanel.Controls.Add(this.selectFormFieldsGroupBox, 0, 1);
        this.overallTableLayoutPanel.Name = "overallTableLayoutPanel";
        // 
        // pictureBoxManual
        // 
        resources.ApplyResources(this.pictureBoxManual, "pictureBoxManual");
        this.pictureBoxManual.Image = ImageResources.GetBitmap22();
        this.pictureBoxManual.Name = "pictureBoxManual";
        this.pictureBoxManual.TabStop = false;
        // 
        // flowLayoutPanelStatus
        // 
        resources.ApplyResources(this.flowLayoutPanelStatus, "flowLayoutPanelStatus");
        this.flowLayoutPanelStatus.Controls.Add(this.labelStatusTitle);
        this.flowLayoutPanelStatus.Controls.Add(this.statusLabel);
        this.flowLayoutPanelStatus.Name = "flowLayoutPanelStatus";
        // 
        // labelStatusTitle
        // 
        resources.ApplyResources(this.labelStatusTitle, "labelStatusTitle");
        this.labelStatusTitle.Name = "labelStatusTitle";
        // 
        // statusLabel
        // 
        resources.ApplyResources(this.statusLabel, "statusLabel");
        this.statusLabel.ForeColor = System.Drawing.Color.DimGray;
        this.statusLabel.Name = "statusLabel";
        // 
        // flowLayoutPanelButtons
        // 
        resources.ApplyResources(this.flowLayoutPanelButtons, "flowLayoutPanelButtons");
        this.flowLayoutPanelButtons.BackColor = System.Drawing.SystemColors.Window;
        this.flowLayoutPanelButtons.Controls.Add(this.buttonOk);
        this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
        this.flowLayoutPanelButtons.Controls.Add(this.buttonApply);
        this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
        // 
        // buttonOk
        // 
        resources.ApplyResources(this.buttonOk, "buttonOk");
        this.buttonOk.Name = "buttonOk";
        this.buttonOk.UseVisualStyleBackColor = true;
        this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
        // 
        // buttonCancel
        // 
        resources.ApplyResources(this.buttonCancel, "buttonCancel");
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // buttonApply
        // 
        resources.ApplyResources(this.buttonApply, "buttonApply");
        this.buttonApply.Name = "buttonApply";
        this.buttonApply.UseVisualStyleBackColor = true;
        this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
        // 
        // selectFormFieldsGroupBox
        // 
        resources.ApplyResources(this.selectFormFieldsGroupBox, "selectFormFieldsGroupBox");
        this.selectFormFieldsGroupBox.BackColor = System.Drawing.SystemColors.Window;
        this.overallTableLayoutPanel.SetColumnSpan(this.selectFormFieldsGroupBox, 2);
        this.selectFormFieldsGroupBox.Controls.Add(this.splitContainer);
        this.selectFormFieldsGroupBox.Name = "selectFormFieldsGroupBox";
        this.selectFormFieldsGroupBox.TabStop = false;
        // 
        // timer
        // 
        this.timer.Interval = 1000;
        // 
        // RuleSettingsForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.overallTableLayoutPanel);
        this.DoubleBuffered = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "RuleSettingsForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RuleSettingsForm_FormClosed);
        this.Load += new System.EventHandler(this.RuleSettingsForm_Load);
        this.Shown += new System.EventHandler(this.RuleSettingsForm_Shown);
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
        this.splitContainer.ResumeLayout(false);
        this.overallTableLayoutPanel.ResumeLayout(false);
        this.overallTableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBoxManual)).EndInit();
        this.flowLayoutPanelStatus.ResumeLayout(false);
        this.flowLayoutPanelStatus.PerformLayout();
        this.flowLayoutPanelButtons.ResumeLayout(false);
        this.selectFormFieldsGroupBox.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.TableLayoutPanel overallTableLayoutPanel;
    private System.Windows.Forms.PictureBox pictureBoxManual;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelStatus;
    private System.Windows.Forms.Label labelStatusTitle;
    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonApply;
    private System.Windows.Forms.Timer timer;
    private System.Windows.Forms.GroupBox selectFormFieldsGroupBox;
    private System.Windows.Forms.SplitContainer splitContainer;
    private DataExtractionRulesPanel dataExtractionRuleListPanel;
    private RuleEditorControl dataExtractionRuleEditingPanel;
}
