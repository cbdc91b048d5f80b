partial class Query_UserControl {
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
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Query_UserControl));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.cmnChkAllowEmptyQueryResult = new System.Windows.Forms.CheckBox();
        this.txtDNCValue = new System.Windows.Forms.TextBox();
        this.cmnLblDNCValue = new System.Windows.Forms.Label();
        this.txtDCValue = new System.Windows.Forms.TextBox();
        this.cmnLblDCValue = new System.Windows.Forms.Label();
        this.scbTermData = new TextFilterBox();
        this.cmnChkSearchWholeWords = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.cmnChkAllowEmptyQueryResult, 0, 6);
        this.tableLayoutPanel1.Controls.Add(this.txtDNCValue, 0, 4);
        this.tableLayoutPanel1.Controls.Add(this.cmnLblDNCValue, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this.txtDCValue, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.cmnLblDCValue, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.scbTermData, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.cmnChkSearchWholeWords, 0, 5);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // cmnChkAllowEmptyQueryResult
        // 
        resources.ApplyResources(this.cmnChkAllowEmptyQueryResult, "cmnChkAllowEmptyQueryResult");
        this.cmnChkAllowEmptyQueryResult.Name = "cmnChkAllowEmptyQueryResult";
        this.cmnChkAllowEmptyQueryResult.UseVisualStyleBackColor = true;
        this.cmnChkAllowEmptyQueryResult.CheckedChanged += new System.EventHandler(this.CmnChkAllowEmptyQueryResult_CheckedChanged);
        // 
        // txtDNCValue
        // 
        this.txtDNCValue.AcceptsReturn = true;
        this.txtDNCValue.AcceptsTab = true;
        resources.ApplyResources(this.txtDNCValue, "txtDNCValue");
        this.txtDNCValue.Name = "txtDNCValue";
        this.txtDNCValue.TextChanged += new System.EventHandler(this.TxtDNCValue_TextChanged);
        // 
        // cmnLblDNCValue
        // 
        resources.ApplyResources(this.cmnLblDNCValue, "cmnLblDNCValue");
        this.cmnLblDNCValue.Name = "cmnLblDNCValue";
        // 
        // txtDCValue
        // 
        this.txtDCValue.AcceptsReturn = true;
        this.txtDCValue.AcceptsTab = true;
        resources.ApplyResources(this.txtDCValue, "txtDCValue");
        this.txtDCValue.Name = "txtDCValue";
        this.txtDCValue.TextChanged += new System.EventHandler(this.TxtDCValue_TextChanged);
        // 
        // cmnLblDCValue
        // 
        resources.ApplyResources(this.cmnLblDCValue, "cmnLblDCValue");
        this.cmnLblDCValue.Name = "cmnLblDCValue";
        // 
        // scbTermData
        // 
        resources.ApplyResources(this.scbTermData, "scbTermData");
        this.scbTermData.SetSelectedTermSourceDC(string.Empty);
        this.scbTermData.SetSelectedTermSourceDNC(string.Empty);
        this.scbTermData.Name = "scbTermData";
        this.scbTermData.SetSelectedTermChanged(null);
        // 
        // cmnChkSearchWholeWords
        // 
        resources.ApplyResources(this.cmnChkSearchWholeWords, "cmnChkSearchWholeWords");
        this.cmnChkSearchWholeWords.Name = "cmnChkSearchWholeWords";
        this.cmnChkSearchWholeWords.UseVisualStyleBackColor = true;
        this.cmnChkSearchWholeWords.CheckedChanged += new System.EventHandler(this.CmnChkSearchWholeWords_CheckedChanged);
        // 
        // Query_UserControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel1);
        this.DoubleBuffered = true;
        this.Name = "Query_UserControl";
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TextBox txtDNCValue;
    private System.Windows.Forms.Label cmnLblDNCValue;
    private System.Windows.Forms.TextBox txtDCValue;
    private System.Windows.Forms.Label cmnLblDCValue;
    private System.Windows.Forms.CheckBox cmnChkAllowEmptyQueryResult;
    private TextFilterBox scbTermData;
    private System.Windows.Forms.CheckBox cmnChkSearchWholeWords;
}
