namespace ZalvoNix.Forms.DataExtractionTab
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class RuleSettingsForm
    {
        private IContainer components;
        private TableLayoutPanel mainLayout;
        private PictureBox headerPictureBox;
        private FlowLayoutPanel headerFlowPanel;
        private Label titleLabel;
        private Label ruleNameLabel;
        private FlowLayoutPanel buttonsPanel;
        private Button applyButton;
        private Button cancelButton;
        private Button okButton;
        private System.Windows.Forms.Timer timer;
        private GroupBox rulesGroupBox;
        private SplitContainer splitContainer;
        private ExtractionRulesPanel2 rulesPanel;
        private RuleDetailPanel ruleDetailPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RuleSettingsForm));
            splitContainer = new SplitContainer();
            rulesPanel = new ExtractionRulesPanel2();
            ruleDetailPanel = new RuleDetailPanel();
            mainLayout = new TableLayoutPanel();
            headerPictureBox = new PictureBox();
            headerFlowPanel = new FlowLayoutPanel();
            titleLabel = new Label();
            ruleNameLabel = new Label();
            buttonsPanel = new FlowLayoutPanel();
            applyButton = new Button();
            cancelButton = new Button();
            okButton = new Button();
            rulesGroupBox = new GroupBox();
            timer = new System.Windows.Forms.Timer(components);
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            mainLayout.SuspendLayout();
            ((ISupportInitialize)headerPictureBox).BeginInit();
            headerFlowPanel.SuspendLayout();
            buttonsPanel.SuspendLayout();
            rulesGroupBox.SuspendLayout();
            SuspendLayout();
            // splitContainer
            resources.ApplyResources(splitContainer, StringTable.Get(25182491));
            splitContainer.Name = StringTable.Get(25182491);
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(rulesPanel);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(ruleDetailPanel);
            // 
            // rulesPanel
            // 
            rulesPanel.BackColor = SystemColors.Window;
            resources.ApplyResources(rulesPanel, StringTable.Get(25182469));
            rulesPanel.Name = StringTable.Get(25182469);
            // 
            // ruleDetailPanel
            // 
            ruleDetailPanel.BackColor = SystemColors.Window;
            resources.ApplyResources(ruleDetailPanel, StringTable.Get(25182580));
            ruleDetailPanel.Name = StringTable.Get(25182580);
            // 
            // mainLayout
            // 
            resources.ApplyResources(mainLayout, StringTable.Get(25356024));
            mainLayout.BackColor = SystemColors.Window;
            mainLayout.Controls.Add(headerPictureBox, 0, 0);
            mainLayout.Controls.Add(headerFlowPanel, 1, 0);
            mainLayout.Controls.Add(buttonsPanel, 3, 2);
            mainLayout.Controls.Add(rulesGroupBox, 0, 1);
            mainLayout.Name = StringTable.Get(25356024);
            // 
            // headerPictureBox
            // 
            resources.ApplyResources(headerPictureBox, StringTable.Get(25366664));
            headerPictureBox.Image = ImageResources.GetBitmap25397356();
            headerPictureBox.Name = StringTable.Get(25366664);
            headerPictureBox.TabStop = false;
            // 
            // headerFlowPanel
            // 
            resources.ApplyResources(headerFlowPanel, StringTable.Get(25414818));
            mainLayout.SetColumnSpan(headerFlowPanel, 2);
            headerFlowPanel.Controls.Add(titleLabel);
            headerFlowPanel.Controls.Add(ruleNameLabel);
            headerFlowPanel.Name = StringTable.Get(25414818);
            // 
            // titleLabel
            // 
            resources.ApplyResources(titleLabel, StringTable.Get(25171861));
            titleLabel.Name = StringTable.Get(25171861);
            // 
            // ruleNameLabel
            // 
            resources.ApplyResources(ruleNameLabel, StringTable.Get(25185171));
            ruleNameLabel.ForeColor = Color.DimGray;
            ruleNameLabel.Name = StringTable.Get(25185171);
            // 
            // buttonsPanel
            // 
            resources.ApplyResources(buttonsPanel, StringTable.Get(25369011));
            buttonsPanel.BackColor = SystemColors.Window;
            buttonsPanel.Controls.Add(applyButton);
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Controls.Add(okButton);
            buttonsPanel.Name = StringTable.Get(25369011);
            // 
            // applyButton
            // 
            resources.ApplyResources(applyButton, StringTable.Get(25184660));
            applyButton.Name = StringTable.Get(25184660);
            applyButton.UseVisualStyleBackColor = true;
            applyButton.Click += ApplyButton_Click;
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, StringTable.Get(25354319));
            cancelButton.Name = StringTable.Get(25354319);
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += CancelButton_Click;
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, StringTable.Get(25356086));
            okButton.Name = StringTable.Get(25356086);
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButton_Click;
            // 
            // rulesGroupBox
            // 
            rulesGroupBox.BackColor = SystemColors.Window;
            mainLayout.SetColumnSpan(rulesGroupBox, 3);
            rulesGroupBox.Controls.Add(splitContainer);
            resources.ApplyResources(rulesGroupBox, StringTable.Get(25185278));
            rulesGroupBox.Name = StringTable.Get(25185278);
            rulesGroupBox.TabStop = false;
            // 
            // timer
            // 
            timer.Interval = 1000;
            // 
            // RuleSettingsForm
            // 
            resources.ApplyResources(this, StringTable.Get(25354493));
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(mainLayout);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.Get(25345514);
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosed += RuleSettingsForm_FormClosed;
            Load += RuleSettingsForm_Load;
            Shown += RuleSettingsForm_Shown;
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            mainLayout.ResumeLayout(false);
            mainLayout.PerformLayout();
            ((ISupportInitialize)headerPictureBox).EndInit();
            headerFlowPanel.ResumeLayout(false);
            headerFlowPanel.PerformLayout();
            buttonsPanel.ResumeLayout(false);
            rulesGroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
