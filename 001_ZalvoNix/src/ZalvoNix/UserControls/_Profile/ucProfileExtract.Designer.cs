namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileExtract
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfileExtract));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.cbFileFormats = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.cbCodePages = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tpnlCSV = new System.Windows.Forms.TableLayoutPanel();
            this.chkCSVCollectiveFile = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbCSVDelimiter = new System.Windows.Forms.TextBox();
            this.chkCSVColumnHeader = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbEncodings = new System.Windows.Forms.ComboBox();
            this.lblCodepage = new System.Windows.Forms.Label();
            this.tsRules = new ToolStripEx();
            this.btnActivateAll = new System.Windows.Forms.ToolStripButton();
            this.btnDeactivateAll = new System.Windows.Forms.ToolStripButton();
            this.btnActivateSelection = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.lvRules = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.gbMain.SuspendLayout();
            this.tpnlMain.SuspendLayout();
            this.tpnlCSV.SuspendLayout();
            this.tsRules.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            resources.ApplyResources(this.gbMain, "gbMain");
            this.gbMain.Controls.Add(this.tpnlMain);
            this.gbMain.ForeColor = System.Drawing.Color.Gray;
            this.gbMain.Name = "gbMain";
            this.gbMain.TabStop = false;
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.cbFileFormats, 0, 1);
            this.tpnlMain.Controls.Add(this.label29, 0, 0);
            this.tpnlMain.Controls.Add(this.cbCodePages, 0, 9);
            this.tpnlMain.Controls.Add(this.label6, 0, 2);
            this.tpnlMain.Controls.Add(this.tpnlCSV, 0, 5);
            this.tpnlMain.Controls.Add(this.label2, 0, 6);
            this.tpnlMain.Controls.Add(this.cbEncodings, 0, 7);
            this.tpnlMain.Controls.Add(this.lblCodepage, 0, 8);
            this.tpnlMain.Controls.Add(this.tsRules, 0, 3);
            this.tpnlMain.Controls.Add(this.lvRules, 0, 4);
            this.tpnlMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tpnlMain.Name = "tpnlMain";
            // 
            // cbFileFormats
            // 
            this.cbFileFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFileFormats.FormattingEnabled = true;
            resources.ApplyResources(this.cbFileFormats, "cbFileFormats");
            this.cbFileFormats.Name = "cbFileFormats";
            this.cbFileFormats.SelectedIndexChanged += new System.EventHandler(this.cbFileFormats_SelectedIndexChanged);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // cbCodePages
            // 
            this.cbCodePages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCodePages.FormattingEnabled = true;
            resources.ApplyResources(this.cbCodePages, "cbCodePages");
            this.cbCodePages.Name = "cbCodePages";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tpnlCSV
            // 
            resources.ApplyResources(this.tpnlCSV, "tpnlCSV");
            this.tpnlCSV.Controls.Add(this.chkCSVCollectiveFile, 0, 3);
            this.tpnlCSV.Controls.Add(this.label1, 0, 0);
            this.tpnlCSV.Controls.Add(this.tbCSVDelimiter, 0, 1);
            this.tpnlCSV.Controls.Add(this.chkCSVColumnHeader, 0, 2);
            this.tpnlCSV.Name = "tpnlCSV";
            // 
            // chkCSVCollectiveFile
            // 
            resources.ApplyResources(this.chkCSVCollectiveFile, "chkCSVCollectiveFile");
            this.chkCSVCollectiveFile.Name = "chkCSVCollectiveFile";
            this.chkCSVCollectiveFile.UseVisualStyleBackColor = true;
            this.chkCSVCollectiveFile.CheckedChanged += new System.EventHandler(this.chkCSVCollectiveFile_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbCSVDelimiter
            // 
            resources.ApplyResources(this.tbCSVDelimiter, "tbCSVDelimiter");
            this.tbCSVDelimiter.Name = "tbCSVDelimiter";
            // 
            // chkCSVColumnHeader
            // 
            resources.ApplyResources(this.chkCSVColumnHeader, "chkCSVColumnHeader");
            this.chkCSVColumnHeader.Name = "chkCSVColumnHeader";
            this.chkCSVColumnHeader.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbEncodings
            // 
            this.cbEncodings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEncodings.FormattingEnabled = true;
            resources.ApplyResources(this.cbEncodings, "cbEncodings");
            this.cbEncodings.Name = "cbEncodings";
            this.cbEncodings.SelectedIndexChanged += new System.EventHandler(this.cbEncodings_SelectedIndexChanged);
            // 
            // lblCodepage
            // 
            resources.ApplyResources(this.lblCodepage, "lblCodepage");
            this.lblCodepage.Name = "lblCodepage";
            // 
            // tsRules
            // 
            this.tsRules.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsRules.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnActivateAll,
            this.btnDeactivateAll,
            this.btnActivateSelection,
            this.toolStripSeparator1,
            this.btnMoveUp,
            this.btnMoveDown});
            resources.ApplyResources(this.tsRules, "tsRules");
            this.tsRules.Name = "tsRules";
            // 
            // btnActivateAll
            // 
            this.btnActivateAll.Image = global::ZalvoNix.Properties.Resources.select_all;
            resources.ApplyResources(this.btnActivateAll, "btnActivateAll");
            this.btnActivateAll.Name = "btnActivateAll";
            this.btnActivateAll.Click += new System.EventHandler(this.btnActivateAll_Click);
            // 
            // btnDeactivateAll
            // 
            this.btnDeactivateAll.Image = global::ZalvoNix.Properties.Resources.select_none;
            resources.ApplyResources(this.btnDeactivateAll, "btnDeactivateAll");
            this.btnDeactivateAll.Name = "btnDeactivateAll";
            this.btnDeactivateAll.Click += new System.EventHandler(this.btnDeactivateAll_Click);
            // 
            // btnActivateSelection
            // 
            this.btnActivateSelection.Image = global::ZalvoNix.Properties.Resources.invert_activation;
            resources.ApplyResources(this.btnActivateSelection, "btnActivateSelection");
            this.btnActivateSelection.Name = "btnActivateSelection";
            this.btnActivateSelection.Click += new System.EventHandler(this.btnActivateSelection_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveUp.Image = global::ZalvoNix.Properties.Resources.arrow_up;
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveDown.Image = global::ZalvoNix.Properties.Resources.arrow_down;
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // lvRules
            // 
            this.lvRules.CheckBoxes = true;
            this.lvRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            resources.ApplyResources(this.lvRules, "lvRules");
            this.lvRules.FullRowSelect = true;
            this.lvRules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvRules.HideSelection = false;
            this.lvRules.Name = "lvRules";
            this.lvRules.UseCompatibleStateImageBehavior = false;
            this.lvRules.View = System.Windows.Forms.View.Details;
            this.lvRules.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvRules_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // ucProfileExtract
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gbMain);
            this.DoubleBuffered = true;
            this.Name = "ucProfileExtract";
            this.gbMain.ResumeLayout(false);
            this.gbMain.PerformLayout();
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.tpnlCSV.ResumeLayout(false);
            this.tpnlCSV.PerformLayout();
            this.tsRules.ResumeLayout(false);
            this.tsRules.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.TableLayoutPanel tpnlCSV;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbCSVDelimiter;
        private System.Windows.Forms.CheckBox chkCSVColumnHeader;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbEncodings;
        private System.Windows.Forms.Label lblCodepage;
        private System.Windows.Forms.Label label6;
        private ToolStripEx tsRules;
        private System.Windows.Forms.ListView lvRules;
        private System.Windows.Forms.ToolStripButton btnActivateSelection;
        private System.Windows.Forms.ToolStripButton btnActivateAll;
        private System.Windows.Forms.ToolStripButton btnDeactivateAll;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ComboBox cbCodePages;
        private System.Windows.Forms.ComboBox cbFileFormats;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnMoveUp;
        private System.Windows.Forms.ToolStripButton btnMoveDown;
        private System.Windows.Forms.CheckBox chkCSVCollectiveFile;
    }
}
