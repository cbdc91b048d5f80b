namespace ZalvoNix.UserControls._Rule
{
    partial class ucRuleDetermination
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleDetermination));
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.tpnlCustomData = new System.Windows.Forms.TableLayoutPanel();
            this.tbCustomData = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tpnlFileProperties = new System.Windows.Forms.TableLayoutPanel();
            this.pnlContainerFileInfo = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.cbFileProperties = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tpnlPDFProperties = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.cbPDFProperties = new System.Windows.Forms.ComboBox();
            this.pnlContainerMetadata = new System.Windows.Forms.Panel();
            this.vwExampleFileSelection = new ZalvoNix.UserControls._Rule._Other.ucExampleFileSelection();
            this.tpnlTextDeterminations = new System.Windows.Forms.TableLayoutPanel();
            this.rbtnKeyword = new System.Windows.Forms.RadioButton();
            this.rbtnPosition = new System.Windows.Forms.RadioButton();
            this.cbSources = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpnlMain.SuspendLayout();
            this.tpnlCustomData.SuspendLayout();
            this.tpnlFileProperties.SuspendLayout();
            this.tpnlPDFProperties.SuspendLayout();
            this.pnlContainerMetadata.SuspendLayout();
            this.tpnlTextDeterminations.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.tpnlCustomData, 0, 9);
            this.tpnlMain.Controls.Add(this.label5, 0, 8);
            this.tpnlMain.Controls.Add(this.tpnlFileProperties, 0, 7);
            this.tpnlMain.Controls.Add(this.label4, 0, 6);
            this.tpnlMain.Controls.Add(this.label3, 0, 4);
            this.tpnlMain.Controls.Add(this.label2, 0, 2);
            this.tpnlMain.Controls.Add(this.tpnlPDFProperties, 0, 5);
            this.tpnlMain.Controls.Add(this.tpnlTextDeterminations, 0, 3);
            this.tpnlMain.Controls.Add(this.cbSources, 0, 1);
            this.tpnlMain.Controls.Add(this.label1, 0, 0);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // tpnlCustomData
            // 
            resources.ApplyResources(this.tpnlCustomData, "tpnlCustomData");
            this.tpnlCustomData.Controls.Add(this.tbCustomData, 0, 0);
            this.tpnlCustomData.Name = "tpnlCustomData";
            // 
            // tbCustomData
            // 
            this.tbCustomData.AcceptsReturn = true;
            resources.ApplyResources(this.tbCustomData, "tbCustomData");
            this.tbCustomData.Name = "tbCustomData";
            this.tbCustomData.TextChanged += new System.EventHandler(this.tbCustomData_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tpnlFileProperties
            // 
            resources.ApplyResources(this.tpnlFileProperties, "tpnlFileProperties");
            this.tpnlFileProperties.Controls.Add(this.pnlContainerFileInfo, 1, 0);
            this.tpnlFileProperties.Controls.Add(this.label7, 0, 0);
            this.tpnlFileProperties.Controls.Add(this.cbFileProperties, 0, 1);
            this.tpnlFileProperties.Name = "tpnlFileProperties";
            // 
            // pnlContainerFileInfo
            // 
            resources.ApplyResources(this.pnlContainerFileInfo, "pnlContainerFileInfo");
            this.pnlContainerFileInfo.Name = "pnlContainerFileInfo";
            this.tpnlFileProperties.SetRowSpan(this.pnlContainerFileInfo, 2);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Name = "label7";
            // 
            // cbFileProperties
            // 
            this.cbFileProperties.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFileProperties.FormattingEnabled = true;
            resources.ApplyResources(this.cbFileProperties, "cbFileProperties");
            this.cbFileProperties.Name = "cbFileProperties";
            this.cbFileProperties.SelectedIndexChanged += new System.EventHandler(this.cbFileProperties_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tpnlPDFProperties
            // 
            resources.ApplyResources(this.tpnlPDFProperties, "tpnlPDFProperties");
            this.tpnlPDFProperties.Controls.Add(this.label8, 0, 0);
            this.tpnlPDFProperties.Controls.Add(this.cbPDFProperties, 0, 1);
            this.tpnlPDFProperties.Controls.Add(this.pnlContainerMetadata, 1, 0);
            this.tpnlPDFProperties.Name = "tpnlPDFProperties";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Name = "label8";
            // 
            // cbPDFProperties
            // 
            this.cbPDFProperties.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPDFProperties.FormattingEnabled = true;
            resources.ApplyResources(this.cbPDFProperties, "cbPDFProperties");
            this.cbPDFProperties.Name = "cbPDFProperties";
            this.cbPDFProperties.SelectedIndexChanged += new System.EventHandler(this.cbPDFProperties_SelectedIndexChanged);
            // 
            // pnlContainerMetadata
            // 
            this.pnlContainerMetadata.Controls.Add(this.vwExampleFileSelection);
            resources.ApplyResources(this.pnlContainerMetadata, "pnlContainerMetadata");
            this.pnlContainerMetadata.Name = "pnlContainerMetadata";
            this.tpnlPDFProperties.SetRowSpan(this.pnlContainerMetadata, 2);
            // 
            // vwExampleFileSelection
            // 
            resources.ApplyResources(this.vwExampleFileSelection, "vwExampleFileSelection");
            this.vwExampleFileSelection.BackColor = System.Drawing.SystemColors.Window;
            this.vwExampleFileSelection.ExampleFiles = ((System.Collections.Generic.List<string>)(resources.GetObject("vwExampleFileSelection.ExampleFiles")));
            this.vwExampleFileSelection.LabelText = "Beispieldatei für Vorschau:";
            this.vwExampleFileSelection.Name = "vwExampleFileSelection";
            this.vwExampleFileSelection.OnSelectedExampleFileChanged = null;
            this.vwExampleFileSelection.SelectedExampleFile = "";
            // 
            // tpnlTextDeterminations
            // 
            resources.ApplyResources(this.tpnlTextDeterminations, "tpnlTextDeterminations");
            this.tpnlTextDeterminations.Controls.Add(this.rbtnKeyword, 0, 0);
            this.tpnlTextDeterminations.Controls.Add(this.rbtnPosition, 0, 1);
            this.tpnlTextDeterminations.Name = "tpnlTextDeterminations";
            // 
            // rbtnKeyword
            // 
            resources.ApplyResources(this.rbtnKeyword, "rbtnKeyword");
            this.rbtnKeyword.Name = "rbtnKeyword";
            this.rbtnKeyword.UseVisualStyleBackColor = true;
            this.rbtnKeyword.CheckedChanged += new System.EventHandler(this.rbtnKeyword_CheckedChanged);
            // 
            // rbtnPosition
            // 
            resources.ApplyResources(this.rbtnPosition, "rbtnPosition");
            this.rbtnPosition.Name = "rbtnPosition";
            this.rbtnPosition.UseVisualStyleBackColor = true;
            this.rbtnPosition.CheckedChanged += new System.EventHandler(this.rbtnPosition_CheckedChanged);
            // 
            // cbSources
            // 
            this.cbSources.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSources.FormattingEnabled = true;
            resources.ApplyResources(this.cbSources, "cbSources");
            this.cbSources.Name = "cbSources";
            this.cbSources.SelectedIndexChanged += new System.EventHandler(this.cbSources_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucRuleDetermination
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.DoubleBuffered = true;
            this.Name = "ucRuleDetermination";
            this.Load += new System.EventHandler(this.ucRuleDetermination_Load);
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.tpnlCustomData.ResumeLayout(false);
            this.tpnlCustomData.PerformLayout();
            this.tpnlFileProperties.ResumeLayout(false);
            this.tpnlFileProperties.PerformLayout();
            this.tpnlPDFProperties.ResumeLayout(false);
            this.tpnlPDFProperties.PerformLayout();
            this.pnlContainerMetadata.ResumeLayout(false);
            this.pnlContainerMetadata.PerformLayout();
            this.tpnlTextDeterminations.ResumeLayout(false);
            this.tpnlTextDeterminations.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.TableLayoutPanel tpnlPDFProperties;
        private System.Windows.Forms.ComboBox cbPDFProperties;
        private System.Windows.Forms.TableLayoutPanel tpnlTextDeterminations;
        private System.Windows.Forms.RadioButton rbtnKeyword;
        private System.Windows.Forms.RadioButton rbtnPosition;
        private System.Windows.Forms.ComboBox cbSources;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tpnlFileProperties;
        private System.Windows.Forms.ComboBox cbFileProperties;
        private System.Windows.Forms.TableLayoutPanel tpnlCustomData;
        private System.Windows.Forms.TextBox tbCustomData;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private ZalvoNix.UserControls._Rule._Other.ucExampleFileSelection vwExampleFileSelection;
        private System.Windows.Forms.Panel pnlContainerFileInfo;
        private System.Windows.Forms.Panel pnlContainerMetadata;
    }
}
