partial class LogRetentionPanel
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label retentionLabel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Label hintLabel;
    private System.Windows.Forms.NumericUpDown retentionDaysUpDown;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogRetentionPanel));
        this.retentionLabel = new System.Windows.Forms.Label();
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.retentionDaysUpDown = new System.Windows.Forms.NumericUpDown();
        this.hintLabel = new System.Windows.Forms.Label();
        this.tableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.retentionDaysUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // retentionLabel
        // 
        resources.ApplyResources(this.retentionLabel, "dje_z7EA77LTR_ejd");
        this.retentionLabel.Name = "dje_z7EA77LTR_ejd";
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, "dje_z9V9XT8XM5SKL8W2_ejd");
        this.tableLayoutPanel.Controls.Add(this.retentionDaysUpDown, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.retentionLabel, 0, 0);
        this.tableLayoutPanel.Name = "dje_z9V9XT8XM5SKL8W2_ejd";
        // 
        // retentionDaysUpDown
        // 
        resources.ApplyResources(this.retentionDaysUpDown, "dje_z3WRX6EALKXV3F4Z_ejd");
        this.retentionDaysUpDown.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.retentionDaysUpDown.Minimum = new decimal(new int[] {
        30,
        0,
        0,
        0});
        this.retentionDaysUpDown.Name = "dje_z3WRX6EALKXV3F4Z_ejd";
        this.retentionDaysUpDown.Value = new decimal(new int[] {
        30,
        0,
        0,
        0});
        // 
        // hintLabel
        // 
        this.hintLabel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        resources.ApplyResources(this.hintLabel, "dje_zY35JV29HFGQ78WZ_ejd");
        this.hintLabel.ForeColor = System.Drawing.Color.DimGray;
        this.hintLabel.Name = "dje_zY35JV29HFGQ78WZ_ejd";
        // 
        // LogRetentionPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel);
        this.Controls.Add(this.hintLabel);
        this.Name = "dje_zF67BL6EAWG73LMXGCXEYJEYUNVS5NZYZD2CQYCBDGKZUYKQ_ejd";
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.retentionDaysUpDown)).EndInit();
        this.ResumeLayout(false);

    }
}
