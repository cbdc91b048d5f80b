using System.ComponentModel;

partial class RuleSearchPanel
{
    private IContainer components = null;
    private System.Windows.Forms.ComboBox cboRule;
    private System.Windows.Forms.Button btnBrowseRule;
    private System.Windows.Forms.TextBox txt;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Label Label2;

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(RuleSearchPanel));
        cboRule = new System.Windows.Forms.ComboBox();
        btnBrowseRule = new System.Windows.Forms.Button();
        txt = new System.Windows.Forms.TextBox();
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        Label1 = new System.Windows.Forms.Label();
        Label2 = new System.Windows.Forms.Label();
        mainLayout.SuspendLayout();
        SuspendLayout();
        // 
        // cboRule
        // 
        resources.ApplyResources(cboRule, "cboRule");
        cboRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cboRule.FormattingEnabled = true;
        cboRule.Name = "cboRule";
        // 
        // btnBrowseRule
        // 
        resources.ApplyResources(btnBrowseRule, "btnBrowseRule");
        btnBrowseRule.Image = ImageResources.GetBitmap25397369();
        btnBrowseRule.Name = "btnBrowseRule";
        btnBrowseRule.UseVisualStyleBackColor = true;
        btnBrowseRule.Click += Click_Event;
        // 
        // txt
        // 
        resources.ApplyResources(txt, "txt");
        txt.Name = "txt";
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "TableLayoutPanel1");
        mainLayout.Controls.Add(btnBrowseRule, 2, 1);
        mainLayout.Controls.Add(txt, 1, 1);
        mainLayout.Controls.Add(cboRule, 0, 1);
        mainLayout.Controls.Add(Label1, 0, 0);
        mainLayout.Controls.Add(Label2, 1, 0);
        mainLayout.Name = "TableLayoutPanel1";
        // 
        // Label1
        // 
        resources.ApplyResources(Label1, "Label1");
        Label1.Name = "Label1";
        // 
        // Label2
        // 
        resources.ApplyResources(Label2, "Label2");
        Label2.Name = "Label2";
        // 
        // RuleSearchPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Control;
        Controls.Add(mainLayout);
        Name = "subRuleName";
        Load += RuleSearchPanel_Load;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
