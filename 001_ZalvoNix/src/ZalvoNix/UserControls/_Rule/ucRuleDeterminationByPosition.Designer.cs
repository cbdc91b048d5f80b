namespace ZalvoNix.UserControls._Rule
{
    partial class ucRuleDeterminationByPosition
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleDeterminationByPosition));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.rtfPreview = new System.Windows.Forms.RichTextBox();
            this.chkEditing = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpgGeneral = new System.Windows.Forms.TabPage();
            this.tpnlGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.vwExampleFileSelection = new ZalvoNix.UserControls._Rule._Other.ucExampleFileSelection();
            this.tpgPageDetermination = new System.Windows.Forms.TabPage();
            this.vwPageDetermination = new ZalvoNix.UserControls._Rule._Determination.ucPageDetermination();
            this.vwPDFSelector = new ucRulePDFSelector();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpgGeneral.SuspendLayout();
            this.tpnlGeneral.SuspendLayout();
            this.tpgPageDetermination.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.rtfPreview, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkEditing, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            // 
            // rtfPreview
            // 
            resources.ApplyResources(this.rtfPreview, "rtfPreview");
            this.rtfPreview.BackColor = System.Drawing.SystemColors.Window;
            this.rtfPreview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfPreview.Name = "rtfPreview";
            this.rtfPreview.ReadOnly = true;
            // 
            // chkEditing
            // 
            resources.ApplyResources(this.chkEditing, "chkEditing");
            this.chkEditing.Image = global::ZalvoNix.Properties.Resources.security_unlock;
            this.chkEditing.Name = "chkEditing";
            this.chkEditing.UseVisualStyleBackColor = true;
            this.chkEditing.CheckedChanged += new System.EventHandler(this.chkEditing_CheckedChanged);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tpgGeneral);
            this.tabControl1.Controls.Add(this.tpgPageDetermination);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tpgGeneral
            // 
            resources.ApplyResources(this.tpgGeneral, "tpgGeneral");
            this.tpgGeneral.Controls.Add(this.tpnlGeneral);
            this.tpgGeneral.Name = "tpgGeneral";
            this.tpgGeneral.UseVisualStyleBackColor = true;
            // 
            // tpnlGeneral
            // 
            resources.ApplyResources(this.tpnlGeneral, "tpnlGeneral");
            this.tpnlGeneral.Controls.Add(this.vwExampleFileSelection, 0, 0);
            this.tpnlGeneral.Name = "tpnlGeneral";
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
            // tpgPageDetermination
            // 
            resources.ApplyResources(this.tpgPageDetermination, "tpgPageDetermination");
            this.tpgPageDetermination.Controls.Add(this.vwPageDetermination);
            this.tpgPageDetermination.Name = "tpgPageDetermination";
            this.tpgPageDetermination.UseVisualStyleBackColor = true;
            // 
            // vwPageDetermination
            // 
            resources.ApplyResources(this.vwPageDetermination, "vwPageDetermination");
            this.vwPageDetermination.BackColor = System.Drawing.SystemColors.Window;
            this.vwPageDetermination.Name = "vwPageDetermination";
            this.vwPageDetermination.OnChange = null;
            this.vwPageDetermination.TextDetermination = PDFShared.Classes._Data.DataDetermination.TextDeterminations.Keyword;
            // 
            // vwPDFSelector
            // 
            resources.ApplyResources(this.vwPDFSelector, "vwPDFSelector");
            this.vwPDFSelector.AllowEditing = false;
            this.vwPDFSelector.HasEdited = false;
            this.vwPDFSelector.Name = "vwPDFSelector";
            this.vwPDFSelector.OnTextChanged = null;
            this.vwPDFSelector.PreviewText = "";
            // 
            // ucRuleDeterminationByPosition
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.vwPDFSelector);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Name = "ucRuleDeterminationByPosition";
            this.Load += new System.EventHandler(this.ucRuleDeterminationByPosition_Load);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpgGeneral.ResumeLayout(false);
            this.tpgGeneral.PerformLayout();
            this.tpnlGeneral.ResumeLayout(false);
            this.tpnlGeneral.PerformLayout();
            this.tpgPageDetermination.ResumeLayout(false);
            this.tpgPageDetermination.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private ucRulePDFSelector vwPDFSelector;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpgGeneral;
        private System.Windows.Forms.TableLayoutPanel tpnlGeneral;
        private System.Windows.Forms.TabPage tpgPageDetermination;
        private ZalvoNix.UserControls._Rule._Determination.ucPageDetermination vwPageDetermination;
        private System.Windows.Forms.RichTextBox rtfPreview;
        private ZalvoNix.UserControls._Rule._Other.ucExampleFileSelection vwExampleFileSelection;
        private System.Windows.Forms.CheckBox chkEditing;
    }
}
