namespace ZalvoNix.UserControls._Rule._Other
{
    partial class ucRuleDataTypeQueryList
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tpnlQueryWithList;
        private System.Windows.Forms.Label label28;
        private ToolStripEx toolStrip1;
        private System.Windows.Forms.ToolStripLabel lblSeparator;
        private System.Windows.Forms.ToolStripTextBox tbQueryListSeparator;
        private System.Windows.Forms.TextBox tbQueryList;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tbQueryListNoMatch;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox cbListTypes;
        private System.Windows.Forms.ToolStripLabel lblAvailableLists;
        private System.Windows.Forms.ToolStripComboBox cbAvailableLists;
        private System.Windows.Forms.ToolStripButton btnOpenFile;
        private System.Windows.Forms.ToolStripButton btnManageLists;
        private System.Windows.Forms.ToolStripButton btnUpdatePreview;
        private System.Windows.Forms.ToolStripDropDownButton tmiOperators;
        private System.Windows.Forms.ContextMenuStrip cmsLogOperators;
        private System.Windows.Forms.ToolStripMenuItem platzhalterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tmiRegex;
        private System.Windows.Forms.ToolStripMenuItem tmiNumberRange;
        private System.Windows.Forms.ToolStripMenuItem tmiList;
        private System.Windows.Forms.ToolStripMenuItem logischeOperatorenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tmiLogOperatorsAnd;
        private System.Windows.Forms.ToolStripMenuItem tmiLogOperatorsOr;
        private System.Windows.Forms.CheckBox chkAllowEmptyQueryResult;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleDataTypeQueryList));
            this.tpnlQueryWithList = new System.Windows.Forms.TableLayoutPanel();
            this.label28 = new System.Windows.Forms.Label();
            this.toolStrip1 = new ToolStripEx();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cbListTypes = new System.Windows.Forms.ToolStripComboBox();
            this.lblSeparator = new System.Windows.Forms.ToolStripLabel();
            this.tbQueryListSeparator = new System.Windows.Forms.ToolStripTextBox();
            this.tmiOperators = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmsLogOperators = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.platzhalterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiRegex = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiNumberRange = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiList = new System.Windows.Forms.ToolStripMenuItem();
            this.logischeOperatorenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiLogOperatorsAnd = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiLogOperatorsOr = new System.Windows.Forms.ToolStripMenuItem();
            this.lblAvailableLists = new System.Windows.Forms.ToolStripLabel();
            this.cbAvailableLists = new System.Windows.Forms.ToolStripComboBox();
            this.btnManageLists = new System.Windows.Forms.ToolStripButton();
            this.btnOpenFile = new System.Windows.Forms.ToolStripButton();
            this.btnUpdatePreview = new System.Windows.Forms.ToolStripButton();
            this.tbQueryList = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tbQueryListNoMatch = new System.Windows.Forms.TextBox();
            this.chkAllowEmptyQueryResult = new System.Windows.Forms.CheckBox();
            this.tpnlQueryWithList.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.cmsLogOperators.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlQueryWithList
            // 
            resources.ApplyResources(this.tpnlQueryWithList, "tpnlQueryWithList");
            this.tpnlQueryWithList.Controls.Add(this.label28, 0, 3);
            this.tpnlQueryWithList.Controls.Add(this.toolStrip1, 0, 1);
            this.tpnlQueryWithList.Controls.Add(this.tbQueryList, 0, 2);
            this.tpnlQueryWithList.Controls.Add(this.label27, 0, 0);
            this.tpnlQueryWithList.Controls.Add(this.tbQueryListNoMatch, 0, 4);
            this.tpnlQueryWithList.Controls.Add(this.chkAllowEmptyQueryResult, 0, 5);
            this.tpnlQueryWithList.Name = "tpnlQueryWithList";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // toolStrip1
            // 
            this.toolStrip1.SetClickThrough(true);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.cbListTypes,
            this.lblSeparator,
            this.tbQueryListSeparator,
            this.tmiOperators,
            this.lblAvailableLists,
            this.cbAvailableLists,
            this.btnManageLists,
            this.btnOpenFile,
            this.btnUpdatePreview});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // cbListTypes
            // 
            this.cbListTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbListTypes, "cbListTypes");
            this.cbListTypes.Name = "cbListTypes";
            this.cbListTypes.SelectedIndexChanged += new System.EventHandler(this.cbListTypes_SelectedIndexChanged);
            // 
            // lblSeparator
            // 
            resources.ApplyResources(this.lblSeparator, "lblSeparator");
            this.lblSeparator.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            // 
            // tbQueryListSeparator
            // 
            this.tbQueryListSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbQueryListSeparator, "tbQueryListSeparator");
            this.tbQueryListSeparator.Name = "tbQueryListSeparator";
            this.tbQueryListSeparator.TextChanged += new System.EventHandler(this.tbQueryListSeparator_TextChanged);
            // 
            // tmiOperators
            // 
            this.tmiOperators.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tmiOperators.DropDown = this.cmsLogOperators;
            resources.ApplyResources(this.tmiOperators, "tmiOperators");
            this.tmiOperators.Margin = new System.Windows.Forms.Padding(7, 1, 0, 2);
            this.tmiOperators.Name = "tmiOperators";
            // 
            // cmsLogOperators
            // 
            this.cmsLogOperators.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.cmsLogOperators.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.platzhalterToolStripMenuItem,
            this.logischeOperatorenToolStripMenuItem});
            this.cmsLogOperators.Name = "cmsExecution";
            this.cmsLogOperators.OwnerItem = this.tmiOperators;
            resources.ApplyResources(this.cmsLogOperators, "cmsLogOperators");
            this.cmsLogOperators.Opening += new System.ComponentModel.CancelEventHandler(this.cmsLogOperators_Opening);
            // 
            // platzhalterToolStripMenuItem
            // 
            this.platzhalterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiRegex,
            this.tmiNumberRange,
            this.tmiList});
            this.platzhalterToolStripMenuItem.Name = "platzhalterToolStripMenuItem";
            resources.ApplyResources(this.platzhalterToolStripMenuItem, "platzhalterToolStripMenuItem");
            // 
            // tmiRegex
            // 
            this.tmiRegex.Name = "tmiRegex";
            resources.ApplyResources(this.tmiRegex, "tmiRegex");
            this.tmiRegex.Click += new System.EventHandler(this.tmiRegex_Click);
            // 
            // tmiNumberRange
            // 
            this.tmiNumberRange.Name = "tmiNumberRange";
            resources.ApplyResources(this.tmiNumberRange, "tmiNumberRange");
            this.tmiNumberRange.Click += new System.EventHandler(this.tmiNumberRange_Click);
            // 
            // tmiList
            // 
            this.tmiList.Name = "tmiList";
            resources.ApplyResources(this.tmiList, "tmiList");
            // 
            // logischeOperatorenToolStripMenuItem
            // 
            this.logischeOperatorenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiLogOperatorsAnd,
            this.tmiLogOperatorsOr});
            this.logischeOperatorenToolStripMenuItem.Name = "logischeOperatorenToolStripMenuItem";
            resources.ApplyResources(this.logischeOperatorenToolStripMenuItem, "logischeOperatorenToolStripMenuItem");
            // 
            // tmiLogOperatorsAnd
            // 
            this.tmiLogOperatorsAnd.Name = "tmiLogOperatorsAnd";
            resources.ApplyResources(this.tmiLogOperatorsAnd, "tmiLogOperatorsAnd");
            this.tmiLogOperatorsAnd.Click += new System.EventHandler(this.tmiLogOperatorsAnd_Click);
            // 
            // tmiLogOperatorsOr
            // 
            this.tmiLogOperatorsOr.Name = "tmiLogOperatorsOr";
            resources.ApplyResources(this.tmiLogOperatorsOr, "tmiLogOperatorsOr");
            this.tmiLogOperatorsOr.Click += new System.EventHandler(this.tmiLogOperatorsOr_Click);
            // 
            // lblAvailableLists
            // 
            this.lblAvailableLists.Margin = new System.Windows.Forms.Padding(7, 1, 0, 2);
            this.lblAvailableLists.Name = "lblAvailableLists";
            resources.ApplyResources(this.lblAvailableLists, "lblAvailableLists");
            // 
            // cbAvailableLists
            // 
            this.cbAvailableLists.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAvailableLists, "cbAvailableLists");
            this.cbAvailableLists.Name = "cbAvailableLists";
            this.cbAvailableLists.SelectedIndexChanged += new System.EventHandler(this.cbAvailableLists_SelectedIndexChanged);
            // 
            // btnManageLists
            // 
            this.btnManageLists.Image = global::ZalvoNix.Properties.Resources.tools;
            resources.ApplyResources(this.btnManageLists, "btnManageLists");
            this.btnManageLists.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.btnManageLists.Name = "btnManageLists";
            this.btnManageLists.Click += new System.EventHandler(this.btnManageLists_Click);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Image = global::ZalvoNix.Properties.Resources.column_one_edit;
            resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
            this.btnOpenFile.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // btnUpdatePreview
            // 
            this.btnUpdatePreview.Image = global::ZalvoNix.Properties.Resources.refresh_update;
            resources.ApplyResources(this.btnUpdatePreview, "btnUpdatePreview");
            this.btnUpdatePreview.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.btnUpdatePreview.Name = "btnUpdatePreview";
            this.btnUpdatePreview.Click += new System.EventHandler(this.btnUpdatePreview_Click);
            // 
            // tbQueryList
            // 
            resources.ApplyResources(this.tbQueryList, "tbQueryList");
            this.tbQueryList.Name = "tbQueryList";
            this.tbQueryList.TextChanged += new System.EventHandler(this.tbQueryList_TextChanged);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.ForeColor = System.Drawing.Color.DimGray;
            this.label27.Name = "label27";
            // 
            // tbQueryListNoMatch
            // 
            resources.ApplyResources(this.tbQueryListNoMatch, "tbQueryListNoMatch");
            this.tbQueryListNoMatch.Name = "tbQueryListNoMatch";
            this.tbQueryListNoMatch.TextChanged += new System.EventHandler(this.tbQueryListNoMatch_TextChanged);
            // 
            // chkAllowEmptyQueryResult
            // 
            resources.ApplyResources(this.chkAllowEmptyQueryResult, "chkAllowEmptyQueryResult");
            this.chkAllowEmptyQueryResult.Name = "chkAllowEmptyQueryResult";
            this.chkAllowEmptyQueryResult.UseVisualStyleBackColor = true;
            this.chkAllowEmptyQueryResult.CheckedChanged += new System.EventHandler(this.chkAllowEmptyQueryResult_CheckedChanged);
            // 
            // ucRuleDataTypeQueryList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlQueryWithList);
            this.DoubleBuffered = true;
            this.Name = "ucRuleDataTypeQueryList";
            this.tpnlQueryWithList.ResumeLayout(false);
            this.tpnlQueryWithList.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cmsLogOperators.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
