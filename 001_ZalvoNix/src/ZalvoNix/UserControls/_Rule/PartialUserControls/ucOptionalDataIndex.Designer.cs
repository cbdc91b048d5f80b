namespace ZalvoNix.UserControls._Rule.PartialUserControls {
  partial class ucOptionalDataIndex {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucOptionalDataIndex));
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.cbOccurrences = new System.Windows.Forms.ComboBox();
            this.cbRelations = new System.Windows.Forms.ComboBox();
            this.udOccurrenceNumber = new System.Windows.Forms.NumericUpDown();
            this.tpnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udOccurrenceNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.cbOccurrences, 0, 0);
            this.tpnlMain.Controls.Add(this.cbRelations, 2, 0);
            this.tpnlMain.Controls.Add(this.udOccurrenceNumber, 1, 0);
            this.tpnlMain.Name = "tpnlMain";
            // 
            // cbOccurrences
            // 
            resources.ApplyResources(this.cbOccurrences, "cbOccurrences");
            this.cbOccurrences.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOccurrences.FormattingEnabled = true;
            this.cbOccurrences.Name = "cbOccurrences";
            this.cbOccurrences.SelectedIndexChanged += new System.EventHandler(this.cbOccurrences_SelectedIndexChanged);
            // 
            // cbRelations
            // 
            resources.ApplyResources(this.cbRelations, "cbRelations");
            this.cbRelations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRelations.FormattingEnabled = true;
            this.cbRelations.Name = "cbRelations";
            this.cbRelations.SelectedIndexChanged += new System.EventHandler(this.cbRelations_SelectedIndexChanged);
            // 
            // udOccurrenceNumber
            // 
            resources.ApplyResources(this.udOccurrenceNumber, "udOccurrenceNumber");
            this.udOccurrenceNumber.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udOccurrenceNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udOccurrenceNumber.Name = "udOccurrenceNumber";
            this.udOccurrenceNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udOccurrenceNumber.ValueChanged += new System.EventHandler(this.udOccurrenceNumber_ValueChanged);
            // 
            // ucOptionalDataIndex
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlMain);
            this.DoubleBuffered = true;
            this.Name = "ucOptionalDataIndex";
            this.tpnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udOccurrenceNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tpnlMain;
    private System.Windows.Forms.ComboBox cbRelations;
    private System.Windows.Forms.NumericUpDown udOccurrenceNumber;
    private System.Windows.Forms.ComboBox cbOccurrences;
  }
}
