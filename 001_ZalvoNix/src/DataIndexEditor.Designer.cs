partial class DataIndexEditor {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    void InitializeComponent() {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(DataIndexEditor));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.ComboBoxOccurrence = new System.Windows.Forms.ComboBox();
        this.ComboBoxRelation = new System.Windows.Forms.ComboBox();
        this.NumericUpDownIndex = new System.Windows.Forms.NumericUpDown();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIndex)).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.ComboBoxOccurrence, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.ComboBoxRelation, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.NumericUpDownIndex, 1, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // ComboBoxOccurrence
        // 
        resources.ApplyResources(this.ComboBoxOccurrence, "ComboBoxOccurrence");
        this.ComboBoxOccurrence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxOccurrence.FormattingEnabled = true;
        this.ComboBoxOccurrence.Name = "ComboBoxOccurrence";
        this.ComboBoxOccurrence.SelectedIndexChanged += this.OccurrenceChange;
        // 
        // ComboBoxRelation
        // 
        resources.ApplyResources(this.ComboBoxRelation, "ComboBoxRelation");
        this.ComboBoxRelation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxRelation.FormattingEnabled = true;
        this.ComboBoxRelation.Name = "ComboBoxRelation";
        this.ComboBoxRelation.SelectedIndexChanged += this.RelationChanged;
        // 
        // NumericUpDownIndex
        // 
        resources.ApplyResources(this.NumericUpDownIndex, "NumericUpDownIndex");
        this.NumericUpDownIndex.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
        this.NumericUpDownIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.NumericUpDownIndex.Name = "NumericUpDownIndex";
        this.NumericUpDownIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.NumericUpDownIndex.ValueChanged += this.IndexChanged;
        // 
        // DataIndexEditor
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel1);
        this.DoubleBuffered = true;
        this.Name = "DataIndexControl";
        this.tableLayoutPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIndex)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.ComboBox ComboBoxRelation;
    private System.Windows.Forms.NumericUpDown NumericUpDownIndex;
    private System.Windows.Forms.ComboBox ComboBoxOccurrence;
}
