namespace ZalvoNix.UserControls._Rule._Other
{
    partial class ucRuleDataTypeQuery
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tpnlQuery;
        private System.Windows.Forms.TextBox tbResultIfNotContainsQuery;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbResultIfContainsQuery;
        private System.Windows.Forms.Label label9;
        private ZalvoNix.UserControls.ucFilterGroupText vwQueryFilter;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRuleDataTypeQuery));
            this.tpnlQuery = new System.Windows.Forms.TableLayoutPanel();
            this.chkAllowEmptyQueryResult = new System.Windows.Forms.CheckBox();
            this.tbResultIfNotContainsQuery = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbResultIfContainsQuery = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.vwQueryFilter = new ZalvoNix.UserControls.ucFilterGroupText();
            this.tpnlQuery.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlQuery
            // 
            resources.ApplyResources(this.tpnlQuery, "tpnlQuery");
            this.tpnlQuery.Controls.Add(this.chkAllowEmptyQueryResult, 0, 5);
            this.tpnlQuery.Controls.Add(this.tbResultIfNotContainsQuery, 0, 4);
            this.tpnlQuery.Controls.Add(this.label10, 0, 3);
            this.tpnlQuery.Controls.Add(this.tbResultIfContainsQuery, 0, 2);
            this.tpnlQuery.Controls.Add(this.label9, 0, 1);
            this.tpnlQuery.Controls.Add(this.vwQueryFilter, 0, 0);
            this.tpnlQuery.Name = "tpnlQuery";
            // 
            // chkAllowEmptyQueryResult
            // 
            resources.ApplyResources(this.chkAllowEmptyQueryResult, "chkAllowEmptyQueryResult");
            this.chkAllowEmptyQueryResult.Name = "chkAllowEmptyQueryResult";
            this.chkAllowEmptyQueryResult.UseVisualStyleBackColor = true;
            this.chkAllowEmptyQueryResult.CheckedChanged += new System.EventHandler(this.chkAllowEmptyQueryResult_CheckedChanged);
            // 
            // tbResultIfNotContainsQuery
            // 
            this.tbResultIfNotContainsQuery.AcceptsReturn = true;
            this.tbResultIfNotContainsQuery.AcceptsTab = true;
            resources.ApplyResources(this.tbResultIfNotContainsQuery, "tbResultIfNotContainsQuery");
            this.tbResultIfNotContainsQuery.Name = "tbResultIfNotContainsQuery";
            this.tbResultIfNotContainsQuery.TextChanged += new System.EventHandler(this.tbResultIfNotContainsQuery_TextChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbResultIfContainsQuery
            // 
            this.tbResultIfContainsQuery.AcceptsReturn = true;
            this.tbResultIfContainsQuery.AcceptsTab = true;
            resources.ApplyResources(this.tbResultIfContainsQuery, "tbResultIfContainsQuery");
            this.tbResultIfContainsQuery.Name = "tbResultIfContainsQuery";
            this.tbResultIfContainsQuery.TextChanged += new System.EventHandler(this.tbResultIfContainsQuery_TextChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // vwQueryFilter
            // 
            resources.ApplyResources(this.vwQueryFilter, "vwQueryFilter");
            this.vwQueryFilter.FilterTextC = "";
            this.vwQueryFilter.FilterTextDNC = "";
            this.vwQueryFilter.Name = "vwQueryFilter";
            this.vwQueryFilter.OnChange = null;
            // 
            // ucRuleDataTypeQuery
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlQuery);
            this.DoubleBuffered = true;
            this.Name = "ucRuleDataTypeQuery";
            this.tpnlQuery.ResumeLayout(false);
            this.tpnlQuery.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
