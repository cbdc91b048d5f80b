namespace ZalvoNix.UserControls._Rule
{
    partial class ucRuleDeterminationByKeyword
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleDeterminationByKeyword));
            this.tpnlGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.vwExampleFileSelection = new ZalvoNix.UserControls._Rule._Other.ucExampleFileSelection();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpgGeneral = new System.Windows.Forms.TabPage();
            this.tpgPageDetermination = new System.Windows.Forms.TabPage();
            this.vwPageDetermination = new ZalvoNix.UserControls._Rule._Determination.ucPageDetermination();
            this.tpgAreaSearch = new System.Windows.Forms.TabPage();
            this.vwAreaDetermination = new ZalvoNix.UserControls._Rule.DeterminationByKeyword.ucAreaDeterminationByKeyword();
            this.tpgAreaExtension1 = new System.Windows.Forms.TabPage();
            this.vwAreaExtension1 = new ZalvoNix.UserControls._Rule.ucAreaExtensions();
            this.tpgAreaExtension2 = new System.Windows.Forms.TabPage();
            this.vwAreaExtension2 = new ZalvoNix.UserControls._Rule.ucAreaExtensions();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.rtfPreview = new System.Windows.Forms.RichTextBox();
            this.vwPDFViewer = new ucRulePDFViewer();
            this.tpnlGeneral.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpgGeneral.SuspendLayout();
            this.tpgPageDetermination.SuspendLayout();
            this.tpgAreaSearch.SuspendLayout();
            this.tpgAreaExtension1.SuspendLayout();
            this.tpgAreaExtension2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpgGeneral);
            this.tcMain.Controls.Add(this.tpgPageDetermination);
            this.tcMain.Controls.Add(this.tpgAreaSearch);
            this.tcMain.Controls.Add(this.tpgAreaExtension1);
            this.tcMain.Controls.Add(this.tpgAreaExtension2);
            resources.ApplyResources(this.tcMain, "tcMain");
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            // 
            // tpgGeneral
            // 
            this.tpgGeneral.Controls.Add(this.tpnlGeneral);
            resources.ApplyResources(this.tpgGeneral, "tpgGeneral");
            this.tpgGeneral.Name = "tpgGeneral";
            this.tpgGeneral.UseVisualStyleBackColor = true;
            // 
            // tpgPageDetermination
            // 
            this.tpgPageDetermination.Controls.Add(this.vwPageDetermination);
            resources.ApplyResources(this.tpgPageDetermination, "tpgPageDetermination");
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
            // tpgAreaSearch
            // 
            this.tpgAreaSearch.Controls.Add(this.vwAreaDetermination);
            resources.ApplyResources(this.tpgAreaSearch, "tpgAreaSearch");
            this.tpgAreaSearch.Name = "tpgAreaSearch";
            this.tpgAreaSearch.UseVisualStyleBackColor = true;
            // 
            // vwAreaDetermination
            // 
            resources.ApplyResources(this.vwAreaDetermination, "vwAreaDetermination");
            this.vwAreaDetermination.BackColor = System.Drawing.SystemColors.Window;
            this.vwAreaDetermination.Name = "vwAreaDetermination";
            this.vwAreaDetermination.OnChange = null;
            // 
            // tpgAreaExtension1
            // 
            this.tpgAreaExtension1.Controls.Add(this.vwAreaExtension1);
            resources.ApplyResources(this.tpgAreaExtension1, "tpgAreaExtension1");
            this.tpgAreaExtension1.Name = "tpgAreaExtension1";
            this.tpgAreaExtension1.UseVisualStyleBackColor = true;
            // 
            // vwAreaExtension1
            // 
            resources.ApplyResources(this.vwAreaExtension1, "vwAreaExtension1");
            this.vwAreaExtension1.BackColor = System.Drawing.SystemColors.Window;
            this.vwAreaExtension1.Name = "vwAreaExtension1";
            this.vwAreaExtension1.OnChange = null;
            // 
            // tpgAreaExtension2
            // 
            this.tpgAreaExtension2.Controls.Add(this.vwAreaExtension2);
            resources.ApplyResources(this.tpgAreaExtension2, "tpgAreaExtension2");
            this.tpgAreaExtension2.Name = "tpgAreaExtension2";
            this.tpgAreaExtension2.UseVisualStyleBackColor = true;
            // 
            // vwAreaExtension2
            // 
            resources.ApplyResources(this.vwAreaExtension2, "vwAreaExtension2");
            this.vwAreaExtension2.BackColor = System.Drawing.SystemColors.Window;
            this.vwAreaExtension2.Name = "vwAreaExtension2";
            this.vwAreaExtension2.OnChange = null;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.rtfPreview, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // rtfPreview
            // 
            this.rtfPreview.BackColor = System.Drawing.SystemColors.Window;
            this.rtfPreview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtfPreview, "rtfPreview");
            this.rtfPreview.Name = "rtfPreview";
            this.rtfPreview.ReadOnly = true;
            // 
            // vwPDFViewer
            // 
            resources.ApplyResources(this.vwPDFViewer, "vwPDFViewer");
            this.vwPDFViewer.Name = "vwPDFViewer";
            this.vwPDFViewer.OnTextChanged = null;
            // 
            // ucRuleDeterminationByKeyword
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.vwPDFViewer);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tcMain);
            this.DoubleBuffered = true;
            this.Name = "ucRuleDeterminationByKeyword";
            this.Load += new System.EventHandler(this.ucRuleDeterminationByKeyword_Load);
            this.tpnlGeneral.ResumeLayout(false);
            this.tpnlGeneral.PerformLayout();
            this.tcMain.ResumeLayout(false);
            this.tpgGeneral.ResumeLayout(false);
            this.tpgGeneral.PerformLayout();
            this.tpgPageDetermination.ResumeLayout(false);
            this.tpgPageDetermination.PerformLayout();
            this.tpgAreaSearch.ResumeLayout(false);
            this.tpgAreaSearch.PerformLayout();
            this.tpgAreaExtension1.ResumeLayout(false);
            this.tpgAreaExtension1.PerformLayout();
            this.tpgAreaExtension2.ResumeLayout(false);
            this.tpgAreaExtension2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tpnlGeneral;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpgAreaSearch;
        private System.Windows.Forms.TabPage tpgAreaExtension1;
        private System.Windows.Forms.TabPage tpgGeneral;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private ucRulePDFViewer vwPDFViewer;
        private ZalvoNix.UserControls._Rule.ucAreaExtensions vwAreaExtension1;
        private ZalvoNix.UserControls._Rule.DeterminationByKeyword.ucAreaDeterminationByKeyword vwAreaDetermination;
        private System.Windows.Forms.TabPage tpgPageDetermination;
        private ZalvoNix.UserControls._Rule._Determination.ucPageDetermination vwPageDetermination;
        private System.Windows.Forms.TabPage tpgAreaExtension2;
        private ZalvoNix.UserControls._Rule.ucAreaExtensions vwAreaExtension2;
        private System.Windows.Forms.RichTextBox rtfPreview;
        private ZalvoNix.UserControls._Rule._Other.ucExampleFileSelection vwExampleFileSelection;
    }
}
