partial class RuleValueControl {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RuleValueControl));
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.groupBoxValue = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelValue = new System.Windows.Forms.TableLayoutPanel();
        this.labelValueCaption = new System.Windows.Forms.Label();
        this.richTextBoxValue = new System.Windows.Forms.RichTextBox();
        this.labelStatusCaption = new System.Windows.Forms.Label();
        this.labelStatus = new System.Windows.Forms.Label();
        this.tableLayoutPanelMain.SuspendLayout();
        this.groupBoxValue.SuspendLayout();
        this.tableLayoutPanelValue.SuspendLayout();
        this.SuspendLayout();

        resources.ApplyResources(this.tableLayoutPanelMain, "dje_zGHZ2L8GQ2MV2Z2Q_ejd");
        this.tableLayoutPanelMain.Controls.Add(this.groupBoxValue, 0, 0);
        this.tableLayoutPanelMain.Name = "dje_zGHZ2L8GQ2MV2Z2Q_ejd";

        resources.ApplyResources(this.groupBoxValue, "dje_z58LDASS4_ejd");
        this.groupBoxValue.Controls.Add(this.tableLayoutPanelValue);
        this.groupBoxValue.Name = "dje_z58LDASS4_ejd";
        this.groupBoxValue.TabStop = false;

        resources.ApplyResources(this.tableLayoutPanelValue, "dje_zAUJHNQ745XGABMQ_ejd");
        this.tableLayoutPanelValue.Controls.Add(this.labelValueCaption, 0, 0);
        this.tableLayoutPanelValue.Controls.Add(this.richTextBoxValue, 1, 0);
        this.tableLayoutPanelValue.Controls.Add(this.labelStatusCaption, 0, 1);
        this.tableLayoutPanelValue.Controls.Add(this.labelStatus, 1, 1);
        this.tableLayoutPanelValue.Name = "dje_zAUJHNQ745XGABMQ_ejd";

        resources.ApplyResources(this.labelValueCaption, "dje_zJVHFAHW8_ejd");
        this.labelValueCaption.Name = "dje_zJVHFAHW8_ejd";

        this.richTextBoxValue.BackColor = System.Drawing.SystemColors.Window;
        this.richTextBoxValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(this.richTextBoxValue, "dje_zMVX2RK99NE6D7W2_ejd");
        this.richTextBoxValue.Name = "dje_zMVX2RK99NE6D7W2_ejd";
        this.richTextBoxValue.ReadOnly = true;

        resources.ApplyResources(this.labelStatusCaption, "dje_zWEUMTWNX_ejd");
        this.labelStatusCaption.Name = "dje_zWEUMTWNX_ejd";

        resources.ApplyResources(this.labelStatus, "dje_zR7R4E2D4_ejd");
        this.labelStatus.Name = "dje_zR7R4E2D4_ejd";

        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.DoubleBuffered = true;
        this.Name = "dje_zP6NLH7R46P376H4XW8F8WVCQWFZ3F2LAJXY85EV98XXNNJQ_ejd";
        this.Load += new System.EventHandler(this.RuleValueControl_Load);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.groupBoxValue.ResumeLayout(false);
        this.groupBoxValue.PerformLayout();
        this.tableLayoutPanelValue.ResumeLayout(false);
        this.tableLayoutPanelValue.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.GroupBox groupBoxValue;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelValue;
    private System.Windows.Forms.Label labelStatusCaption;
    private System.Windows.Forms.Label labelStatus;
    private System.Windows.Forms.RichTextBox richTextBoxValue;
    private System.Windows.Forms.Label labelValueCaption;
}
