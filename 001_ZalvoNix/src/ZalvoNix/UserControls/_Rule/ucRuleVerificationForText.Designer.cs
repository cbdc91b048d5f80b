using ZalvoNix.UserControls._Rule._Verification;
namespace ZalvoNix.UserControls._Rule
{
    partial class ucRuleVerificationForText
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleVerificationForText));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbText = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.vwTextDoesStartWith = new ZalvoNix.UserControls.ucVerificationText();
            this.vwTextDoesNotContain = new ZalvoNix.UserControls.ucVerificationText();
            this.vwTextDoesContain = new ZalvoNix.UserControls.ucVerificationText();
            this.vwTextIsNotEqualTo = new ZalvoNix.UserControls.ucVerificationText();
            this.vwTextIsEqualTo = new ZalvoNix.UserControls.ucVerificationText();
            this.vwTextDoesNotStartWith = new ZalvoNix.UserControls.ucVerificationText();
            this.vwTextDoesEndWith = new ZalvoNix.UserControls.ucVerificationText();
            this.vwTextDoesNotEndWith = new ZalvoNix.UserControls.ucVerificationText();
            this.gbCount = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.vwVerifyNumberOfLines = new ZalvoNix.UserControls._Rule._Verification.ucVerificationCount();
            this.vwVerifyNumberOfChars = new ZalvoNix.UserControls._Rule._Verification.ucVerificationCount();
            this.gbRegex = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tbTextDoesNotMatchRegex = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbTextDoesMatchRegex = new System.Windows.Forms.TextBox();
            this.gbCharacters = new System.Windows.Forms.GroupBox();
            this.vwVerifyCharacters = new CharacterRuleList();
            this.gbStatus = new System.Windows.Forms.GroupBox();
            this.tpnlStatus = new System.Windows.Forms.TableLayoutPanel();
            this.rtfPreview = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbText.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gbCount.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbRegex.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gbCharacters.SuspendLayout();
            this.gbStatus.SuspendLayout();
            this.tpnlStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gbText, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.gbCount, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gbRegex, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.gbCharacters, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.gbStatus, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gbText
            // 
            resources.ApplyResources(this.gbText, "gbText");
            this.gbText.Controls.Add(this.tableLayoutPanel3);
            this.gbText.Name = "gbText";
            this.gbText.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.vwTextDoesStartWith, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.vwTextDoesNotContain, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.vwTextDoesContain, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.vwTextIsNotEqualTo, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.vwTextIsEqualTo, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.vwTextDoesNotStartWith, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.vwTextDoesEndWith, 0, 6);
            this.tableLayoutPanel3.Controls.Add(this.vwTextDoesNotEndWith, 0, 7);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // vwTextDoesStartWith
            // 
            resources.ApplyResources(this.vwTextDoesStartWith, "vwTextDoesStartWith");
            this.vwTextDoesStartWith.Name = "vwTextDoesStartWith";
            this.vwTextDoesStartWith.OnChange = null;
            this.vwTextDoesStartWith.TextVerification = new PDFShared.Classes._Data.TextVerification() { Text = "" };
            // 
            // vwTextDoesNotContain
            // 
            resources.ApplyResources(this.vwTextDoesNotContain, "vwTextDoesNotContain");
            this.vwTextDoesNotContain.Name = "vwTextDoesNotContain";
            this.vwTextDoesNotContain.OnChange = null;
            this.vwTextDoesNotContain.TextVerification = new PDFShared.Classes._Data.TextVerification() { Text = "" };
            // 
            // vwTextDoesContain
            // 
            resources.ApplyResources(this.vwTextDoesContain, "vwTextDoesContain");
            this.vwTextDoesContain.Name = "vwTextDoesContain";
            this.vwTextDoesContain.OnChange = null;
            this.vwTextDoesContain.TextVerification = new PDFShared.Classes._Data.TextVerification() { Text = "" };
            // 
            // vwTextIsNotEqualTo
            // 
            resources.ApplyResources(this.vwTextIsNotEqualTo, "vwTextIsNotEqualTo");
            this.vwTextIsNotEqualTo.Name = "vwTextIsNotEqualTo";
            this.vwTextIsNotEqualTo.OnChange = null;
            this.vwTextIsNotEqualTo.TextVerification = new PDFShared.Classes._Data.TextVerification() { Text = "" };
            // 
            // vwTextIsEqualTo
            // 
            resources.ApplyResources(this.vwTextIsEqualTo, "vwTextIsEqualTo");
            this.vwTextIsEqualTo.Name = "vwTextIsEqualTo";
            this.vwTextIsEqualTo.OnChange = null;
            this.vwTextIsEqualTo.TextVerification = new PDFShared.Classes._Data.TextVerification() { Text = "" };
            // 
            // vwTextDoesNotStartWith
            // 
            resources.ApplyResources(this.vwTextDoesNotStartWith, "vwTextDoesNotStartWith");
            this.vwTextDoesNotStartWith.Name = "vwTextDoesNotStartWith";
            this.vwTextDoesNotStartWith.OnChange = null;
            this.vwTextDoesNotStartWith.TextVerification = new PDFShared.Classes._Data.TextVerification() { Text = "" };
            // 
            // vwTextDoesEndWith
            // 
            resources.ApplyResources(this.vwTextDoesEndWith, "vwTextDoesEndWith");
            this.vwTextDoesEndWith.Name = "vwTextDoesEndWith";
            this.vwTextDoesEndWith.OnChange = null;
            this.vwTextDoesEndWith.TextVerification = new PDFShared.Classes._Data.TextVerification() { Text = "" };
            // 
            // vwTextDoesNotEndWith
            // 
            resources.ApplyResources(this.vwTextDoesNotEndWith, "vwTextDoesNotEndWith");
            this.vwTextDoesNotEndWith.Name = "vwTextDoesNotEndWith";
            this.vwTextDoesNotEndWith.OnChange = null;
            this.vwTextDoesNotEndWith.TextVerification = new PDFShared.Classes._Data.TextVerification() { Text = "" };
            // 
            // gbCount
            // 
            resources.ApplyResources(this.gbCount, "gbCount");
            this.gbCount.Controls.Add(this.tableLayoutPanel2);
            this.gbCount.Name = "gbCount";
            this.gbCount.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.vwVerifyNumberOfLines, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.vwVerifyNumberOfChars, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // vwVerifyNumberOfLines
            // 
            resources.ApplyResources(this.vwVerifyNumberOfLines, "vwVerifyNumberOfLines");
            this.vwVerifyNumberOfLines.BackColor = System.Drawing.SystemColors.Window;
            this.vwVerifyNumberOfLines.Name = "vwVerifyNumberOfLines";
            this.vwVerifyNumberOfLines.NumberVerification = new PDFShared.Classes._Data.NumberVerification() { Operator = PDFShared.Classes._Data.NumberVerification.ComparisonOperators.None, Value1 = 0, Value2 = 0 };
            this.vwVerifyNumberOfLines.OnChange = null;
            // 
            // vwVerifyNumberOfChars
            // 
            resources.ApplyResources(this.vwVerifyNumberOfChars, "vwVerifyNumberOfChars");
            this.vwVerifyNumberOfChars.BackColor = System.Drawing.SystemColors.Window;
            this.vwVerifyNumberOfChars.Name = "vwVerifyNumberOfChars";
            this.vwVerifyNumberOfChars.NumberVerification = new PDFShared.Classes._Data.NumberVerification() { Operator = PDFShared.Classes._Data.NumberVerification.ComparisonOperators.None, Value1 = 0, Value2 = 0 };
            this.vwVerifyNumberOfChars.OnChange = null;
            // 
            // gbRegex
            // 
            resources.ApplyResources(this.gbRegex, "gbRegex");
            this.gbRegex.Controls.Add(this.tableLayoutPanel4);
            this.gbRegex.Name = "gbRegex";
            this.gbRegex.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.tbTextDoesNotMatchRegex, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.tbTextDoesMatchRegex, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // tbTextDoesNotMatchRegex
            // 
            resources.ApplyResources(this.tbTextDoesNotMatchRegex, "tbTextDoesNotMatchRegex");
            this.tbTextDoesNotMatchRegex.Name = "tbTextDoesNotMatchRegex";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbTextDoesMatchRegex
            // 
            resources.ApplyResources(this.tbTextDoesMatchRegex, "tbTextDoesMatchRegex");
            this.tbTextDoesMatchRegex.Name = "tbTextDoesMatchRegex";
            // 
            // gbCharacters
            // 
            this.gbCharacters.Controls.Add(this.vwVerifyCharacters);
            resources.ApplyResources(this.gbCharacters, "gbCharacters");
            this.gbCharacters.Name = "gbCharacters";
            this.gbCharacters.TabStop = false;
            // 
            // vwVerifyCharacters
            // 
            this.vwVerifyCharacters.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.vwVerifyCharacters, "vwVerifyCharacters");
            this.vwVerifyCharacters.Name = "vwVerifyCharacters";
            this.vwVerifyCharacters.SetChangedHandler(null);
            // 
            // gbStatus
            // 
            resources.ApplyResources(this.gbStatus, "gbStatus");
            this.gbStatus.Controls.Add(this.tpnlStatus);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.TabStop = false;
            // 
            // tpnlStatus
            // 
            resources.ApplyResources(this.tpnlStatus, "tpnlStatus");
            this.tpnlStatus.Controls.Add(this.rtfPreview, 1, 0);
            this.tpnlStatus.Controls.Add(this.label3, 0, 0);
            this.tpnlStatus.Controls.Add(this.label4, 0, 1);
            this.tpnlStatus.Controls.Add(this.lblStatus, 1, 1);
            this.tpnlStatus.Name = "tpnlStatus";
            // 
            // rtfPreview
            // 
            this.rtfPreview.BackColor = System.Drawing.SystemColors.Window;
            this.rtfPreview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtfPreview, "rtfPreview");
            this.rtfPreview.Name = "rtfPreview";
            this.rtfPreview.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // ucRuleVerificationForText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "ucRuleVerificationForText";
            this.Load += new System.EventHandler(this.ucRuleVerification_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbText.ResumeLayout(false);
            this.gbText.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.gbCount.ResumeLayout(false);
            this.gbCount.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.gbRegex.ResumeLayout(false);
            this.gbRegex.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gbCharacters.ResumeLayout(false);
            this.gbStatus.ResumeLayout(false);
            this.gbStatus.PerformLayout();
            this.tpnlStatus.ResumeLayout(false);
            this.tpnlStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private UserControls._Rule._Verification.ucVerificationCount vwVerifyNumberOfLines;
        private UserControls._Rule._Verification.ucVerificationCount vwVerifyNumberOfChars;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private ucVerificationText vwTextIsEqualTo;
        private ucVerificationText vwTextDoesNotStartWith;
        private ucVerificationText vwTextDoesStartWith;
        private ucVerificationText vwTextDoesNotContain;
        private ucVerificationText vwTextDoesContain;
        private ucVerificationText vwTextIsNotEqualTo;
        private ucVerificationText vwTextDoesEndWith;
        private ucVerificationText vwTextDoesNotEndWith;
        private System.Windows.Forms.GroupBox gbText;
        private System.Windows.Forms.GroupBox gbCount;
        private System.Windows.Forms.GroupBox gbRegex;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TextBox tbTextDoesNotMatchRegex;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbTextDoesMatchRegex;
        private System.Windows.Forms.GroupBox gbCharacters;
        private CharacterRuleList vwVerifyCharacters;
        private System.Windows.Forms.GroupBox gbStatus;
        private System.Windows.Forms.TableLayoutPanel tpnlStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.RichTextBox rtfPreview;
    }
}
