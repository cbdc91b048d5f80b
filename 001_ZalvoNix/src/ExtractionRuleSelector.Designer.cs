partial class ExtractionRuleSelector
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region "Component Designer generated code"

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractionRuleSelector));
        this.cboDataExtractionRule = new System.Windows.Forms.ComboBox();
        this.cmdEditDataExtractionRule = new System.Windows.Forms.Button();
        this.txtSystemTag = new System.Windows.Forms.TextBox();
        this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.Label1 = new System.Windows.Forms.Label();
        this.Label2 = new System.Windows.Forms.Label();
        this.TableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // cboDataExtractionRule
        // 
        resources.ApplyResources(this.cboDataExtractionRule, "cboDataExtractionRule");
        this.cboDataExtractionRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboDataExtractionRule.FormattingEnabled = true;
        this.cboDataExtractionRule.Name = "cboDataExtractionRule";
        // 
        // cmdEditDataExtractionRule
        // 
        resources.ApplyResources(this.cmdEditDataExtractionRule, "cmdEditDataExtractionRule");
        this.cmdEditDataExtractionRule.Image = (System.Drawing.Image)ImageResources.GetBitmap21();
        this.cmdEditDataExtractionRule.Name = "cmdEditDataExtractionRule";
        this.cmdEditDataExtractionRule.UseVisualStyleBackColor = true;
        this.cmdEditDataExtractionRule.Click += new System.EventHandler(this.Do_EditDataExtractionRule);
        // 
        // txtSystemTag
        // 
        resources.ApplyResources(this.txtSystemTag, "txtSystemTag");
        this.txtSystemTag.Name = "txtSystemTag";
        // 
        // TableLayoutPanel1
        // 
        resources.ApplyResources(this.TableLayoutPanel1, "TableLayoutPanel1");
        this.TableLayoutPanel1.Controls.Add(this.cmdEditDataExtractionRule, 2, 1);
        this.TableLayoutPanel1.Controls.Add(this.txtSystemTag, 1, 1);
        this.TableLayoutPanel1.Controls.Add(this.cboDataExtractionRule, 0, 1);
        this.TableLayoutPanel1.Controls.Add(this.Label1, 0, 0);
        this.TableLayoutPanel1.Controls.Add(this.Label2, 1, 0);
        this.TableLayoutPanel1.Name = "TableLayoutPanel1";
        // 
        // Label1
        // 
        resources.ApplyResources(this.Label1, "Label1");
        this.Label1.Name = "Label1";
        // 
        // Label2
        // 
        resources.ApplyResources(this.Label2, "Label2");
        this.Label2.Name = "Label2";
        // 
        // ExtractionRuleSelector
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.Controls.Add(this.TableLayoutPanel1);
        this.Name = "DataExtractionRuleSelectionControl";
        this.Load += new System.EventHandler(this.Control_Load);
        this.TableLayoutPanel1.ResumeLayout(false);
        this.TableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ComboBox cboDataExtractionRule;
    private System.Windows.Forms.Button cmdEditDataExtractionRule;
    private System.Windows.Forms.TextBox txtSystemTag;
    private System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Label Label2;
}
