namespace ZalvoNix.UserControls._Rule
{
    partial class ucRuleSettings
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleSettings));
            this.tcSettings = new System.Windows.Forms.TabControl();
            this.tpgGeneral = new System.Windows.Forms.TabPage();
            this.vwGeneral = new ucRuleGeneral();
            this.tpgDeterminationByPosition = new System.Windows.Forms.TabPage();
            this.vwDeterminationByPosition = new ZalvoNix.UserControls._Rule.ucRuleDeterminationByPosition();
            this.tpgDeterminationByKeyword = new System.Windows.Forms.TabPage();
            this.vwDeterminationByKeyword = new ZalvoNix.UserControls._Rule.ucRuleDeterminationByKeyword();
            this.tpgCleanUp = new System.Windows.Forms.TabPage();
            this.vwCleanUp = new ZalvoNix.UserControls._Rule.ucRuleEditing();
            this.tpgVerificationForText = new System.Windows.Forms.TabPage();
            this.vwVerificationForText = new ZalvoNix.UserControls._Rule.ucRuleVerificationForText();
            this.tpgVerificationForDate = new System.Windows.Forms.TabPage();
            this.vwVerificationForDate = new ZalvoNix.UserControls._Rule.ucRuleVerificationForDate();
            this.tpgVerificationForNumber = new System.Windows.Forms.TabPage();
            this.vwVerificationForNumber = new ZalvoNix.UserControls._Rule.ucRuleVerificationForNumber();
            this.tpgVerificationForQuery = new System.Windows.Forms.TabPage();
            this.vwVerificationForQuery = new ZalvoNix.UserControls._Rule.ucRuleVerificationForQuery();
            this.tpgFormat = new System.Windows.Forms.TabPage();
            this.vwFormat = new ZalvoNix.UserControls._Rule.ucRuleEditing();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.tpgDeterminationByQuery = new System.Windows.Forms.TabPage();
            this.vwDeterminationByQuery = new ZalvoNix.UserControls._Rule.ucRuleDeterminationByKeyword();
            this.tcSettings.SuspendLayout();
            this.tpgGeneral.SuspendLayout();
            this.tpgDeterminationByPosition.SuspendLayout();
            this.tpgDeterminationByKeyword.SuspendLayout();
            this.tpgCleanUp.SuspendLayout();
            this.tpgVerificationForText.SuspendLayout();
            this.tpgVerificationForDate.SuspendLayout();
            this.tpgVerificationForNumber.SuspendLayout();
            this.tpgVerificationForQuery.SuspendLayout();
            this.tpgFormat.SuspendLayout();
            this.tpgDeterminationByQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcSettings
            // 
            this.tcSettings.Controls.Add(this.tpgGeneral);
            this.tcSettings.Controls.Add(this.tpgDeterminationByPosition);
            this.tcSettings.Controls.Add(this.tpgDeterminationByKeyword);
            this.tcSettings.Controls.Add(this.tpgDeterminationByQuery);
            this.tcSettings.Controls.Add(this.tpgCleanUp);
            this.tcSettings.Controls.Add(this.tpgVerificationForText);
            this.tcSettings.Controls.Add(this.tpgVerificationForDate);
            this.tcSettings.Controls.Add(this.tpgVerificationForNumber);
            this.tcSettings.Controls.Add(this.tpgVerificationForQuery);
            this.tcSettings.Controls.Add(this.tpgFormat);
            resources.ApplyResources(this.tcSettings, "tcSettings");
            this.tcSettings.Name = "tcSettings";
            this.tcSettings.SelectedIndex = 0;
            this.tcSettings.SelectedIndexChanged += new System.EventHandler(this.tcSettings_SelectedIndexChanged);
            // 
            // tpgGeneral
            // 
            this.tpgGeneral.Controls.Add(this.vwGeneral);
            resources.ApplyResources(this.tpgGeneral, "tpgGeneral");
            this.tpgGeneral.Name = "tpgGeneral";
            this.tpgGeneral.UseVisualStyleBackColor = true;
            // 
            // vwGeneral
            // 
            resources.ApplyResources(this.vwGeneral, "vwGeneral");
            this.vwGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.vwGeneral.ExampleFiles = null;
            this.vwGeneral.Name = "vwGeneral";
            this.vwGeneral.OnChange = null;
            this.vwGeneral.OnDataTypeChanged = null;
            this.vwGeneral.OnDeterminationTypeChanged = null;
            this.vwGeneral.OnNameChanged = null;
            this.vwGeneral.OnSelectedExampleFileChanged = null;
            this.vwGeneral.PasswordManager = null;
            // 
            // tpgDeterminationByPosition
            // 
            this.tpgDeterminationByPosition.Controls.Add(this.vwDeterminationByPosition);
            resources.ApplyResources(this.tpgDeterminationByPosition, "tpgDeterminationByPosition");
            this.tpgDeterminationByPosition.Name = "tpgDeterminationByPosition";
            this.tpgDeterminationByPosition.UseVisualStyleBackColor = true;
            // 
            // vwDeterminationByPosition
            // 
            this.vwDeterminationByPosition.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.vwDeterminationByPosition, "vwDeterminationByPosition");
            this.vwDeterminationByPosition.Name = "vwDeterminationByPosition";
            this.vwDeterminationByPosition.OnChange = null;
            this.vwDeterminationByPosition.OnPreviewTextChanged = null;
            this.vwDeterminationByPosition.PasswordManager = null;
            // 
            // tpgDeterminationByKeyword
            // 
            this.tpgDeterminationByKeyword.Controls.Add(this.vwDeterminationByKeyword);
            resources.ApplyResources(this.tpgDeterminationByKeyword, "tpgDeterminationByKeyword");
            this.tpgDeterminationByKeyword.Name = "tpgDeterminationByKeyword";
            this.tpgDeterminationByKeyword.UseVisualStyleBackColor = true;
            // 
            // vwDeterminationByKeyword
            // 
            this.vwDeterminationByKeyword.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.vwDeterminationByKeyword, "vwDeterminationByKeyword");
            this.vwDeterminationByKeyword.Name = "vwDeterminationByKeyword";
            this.vwDeterminationByKeyword.OnChange = null;
            this.vwDeterminationByKeyword.OnPreviewTextChanged = null;
            this.vwDeterminationByKeyword.PasswordManager = null;
            // 
            // tpgCleanUp
            // 
            this.tpgCleanUp.Controls.Add(this.vwCleanUp);
            resources.ApplyResources(this.tpgCleanUp, "tpgCleanUp");
            this.tpgCleanUp.Name = "tpgCleanUp";
            this.tpgCleanUp.UseVisualStyleBackColor = true;
            // 
            // vwCleanUp
            // 
            this.vwCleanUp.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.vwCleanUp, "vwCleanUp");
            this.vwCleanUp.Name = "vwCleanUp";
            this.vwCleanUp.OnChange = null;
            this.vwCleanUp.Page = ZalvoNix.Classes.RuleSettings.Pages.General;
            // 
            // tpgVerificationForText
            // 
            this.tpgVerificationForText.Controls.Add(this.vwVerificationForText);
            resources.ApplyResources(this.tpgVerificationForText, "tpgVerificationForText");
            this.tpgVerificationForText.Name = "tpgVerificationForText";
            this.tpgVerificationForText.UseVisualStyleBackColor = true;
            // 
            // vwVerificationForText
            // 
            resources.ApplyResources(this.vwVerificationForText, "vwVerificationForText");
            this.vwVerificationForText.BackColor = System.Drawing.SystemColors.Window;
            this.vwVerificationForText.Name = "vwVerificationForText";
            this.vwVerificationForText.OnChange = null;
            // 
            // tpgVerificationForDate
            // 
            this.tpgVerificationForDate.Controls.Add(this.vwVerificationForDate);
            resources.ApplyResources(this.tpgVerificationForDate, "tpgVerificationForDate");
            this.tpgVerificationForDate.Name = "tpgVerificationForDate";
            this.tpgVerificationForDate.UseVisualStyleBackColor = true;
            // 
            // vwVerificationForDate
            // 
            resources.ApplyResources(this.vwVerificationForDate, "vwVerificationForDate");
            this.vwVerificationForDate.BackColor = System.Drawing.SystemColors.Window;
            this.vwVerificationForDate.Name = "vwVerificationForDate";
            this.vwVerificationForDate.OnChange = null;
            // 
            // tpgVerificationForNumber
            // 
            this.tpgVerificationForNumber.Controls.Add(this.vwVerificationForNumber);
            resources.ApplyResources(this.tpgVerificationForNumber, "tpgVerificationForNumber");
            this.tpgVerificationForNumber.Name = "tpgVerificationForNumber";
            this.tpgVerificationForNumber.UseVisualStyleBackColor = true;
            // 
            // vwVerificationForNumber
            // 
            resources.ApplyResources(this.vwVerificationForNumber, "vwVerificationForNumber");
            this.vwVerificationForNumber.BackColor = System.Drawing.SystemColors.Window;
            this.vwVerificationForNumber.Name = "vwVerificationForNumber";
            this.vwVerificationForNumber.OnChange = null;
            // 
            // tpgVerificationForQuery
            // 
            this.tpgVerificationForQuery.Controls.Add(this.vwVerificationForQuery);
            resources.ApplyResources(this.tpgVerificationForQuery, "tpgVerificationForQuery");
            this.tpgVerificationForQuery.Name = "tpgVerificationForQuery";
            this.tpgVerificationForQuery.UseVisualStyleBackColor = true;
            // 
            // vwVerificationForQuery
            // 
            resources.ApplyResources(this.vwVerificationForQuery, "vwVerificationForQuery");
            this.vwVerificationForQuery.BackColor = System.Drawing.SystemColors.Window;
            this.vwVerificationForQuery.Name = "vwVerificationForQuery";
            this.vwVerificationForQuery.OnChange = null;
            // 
            // tpgFormat
            // 
            this.tpgFormat.Controls.Add(this.vwFormat);
            resources.ApplyResources(this.tpgFormat, "tpgFormat");
            this.tpgFormat.Name = "tpgFormat";
            this.tpgFormat.UseVisualStyleBackColor = true;
            // 
            // vwFormat
            // 
            this.vwFormat.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.vwFormat, "vwFormat");
            this.vwFormat.Name = "vwFormat";
            this.vwFormat.OnChange = null;
            this.vwFormat.Page = ZalvoNix.Classes.RuleSettings.Pages.General;
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 1000;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // tpgDeterminationByQuery
            // 
            this.tpgDeterminationByQuery.Controls.Add(this.vwDeterminationByQuery);
            resources.ApplyResources(this.tpgDeterminationByQuery, "tpgDeterminationByQuery");
            this.tpgDeterminationByQuery.Name = "tpgDeterminationByQuery";
            this.tpgDeterminationByQuery.UseVisualStyleBackColor = true;
            // 
            // vwDeterminationByQuery
            // 
            this.vwDeterminationByQuery.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.vwDeterminationByQuery, "vwDeterminationByQuery");
            this.vwDeterminationByQuery.Name = "vwDeterminationByQuery";
            this.vwDeterminationByQuery.OnChange = null;
            this.vwDeterminationByQuery.OnPreviewTextChanged = null;
            this.vwDeterminationByQuery.PasswordManager = null;
            // 
            // ucRuleSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tcSettings);
            this.DoubleBuffered = true;
            this.Name = "ucRuleSettings";
            this.Load += new System.EventHandler(this.ucRulesManagement_Load);
            this.tcSettings.ResumeLayout(false);
            this.tpgGeneral.ResumeLayout(false);
            this.tpgDeterminationByPosition.ResumeLayout(false);
            this.tpgDeterminationByKeyword.ResumeLayout(false);
            this.tpgCleanUp.ResumeLayout(false);
            this.tpgVerificationForText.ResumeLayout(false);
            this.tpgVerificationForDate.ResumeLayout(false);
            this.tpgVerificationForNumber.ResumeLayout(false);
            this.tpgVerificationForQuery.ResumeLayout(false);
            this.tpgFormat.ResumeLayout(false);
            this.tpgDeterminationByQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tcSettings;
        private System.Windows.Forms.TabPage tpgGeneral;
        private System.Windows.Forms.TabPage tpgDeterminationByPosition;
        private System.Windows.Forms.TabPage tpgDeterminationByKeyword;
        private System.Windows.Forms.TabPage tpgCleanUp;
        private System.Windows.Forms.TabPage tpgVerificationForText;
        private System.Windows.Forms.TabPage tpgFormat;
        private ucRuleGeneral vwGeneral;
        private ucRuleDeterminationByPosition vwDeterminationByPosition;
        private ucRuleDeterminationByKeyword vwDeterminationByKeyword;
        private System.Windows.Forms.Timer tmrUpdate;
        private ucRuleEditing vwCleanUp;
        private ucRuleVerificationForText vwVerificationForText;
        private ucRuleEditing vwFormat;
        private System.Windows.Forms.TabPage tpgVerificationForDate;
        private ucRuleVerificationForDate vwVerificationForDate;
        private System.Windows.Forms.TabPage tpgVerificationForNumber;
        private ucRuleVerificationForNumber vwVerificationForNumber;
        private System.Windows.Forms.TabPage tpgVerificationForQuery;
        private ucRuleVerificationForQuery vwVerificationForQuery;
        private System.Windows.Forms.TabPage tpgDeterminationByQuery;
        private ucRuleDeterminationByKeyword vwDeterminationByQuery;
    }
}
