public sealed partial class PasswordOptionsControl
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordOptionsControl));
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.passwordLabel = new System.Windows.Forms.Label();
        this.passwordTextBox = new System.Windows.Forms.TextBox();
        this.hintLabel = new System.Windows.Forms.Label();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.tableLayoutPanel, "dje_z9V9XT8XM5SKL8W2_ejd");
        this.tableLayoutPanel.Controls.Add(this.passwordLabel, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.passwordTextBox, 0, 1);
        this.tableLayoutPanel.Name = "dje_z9V9XT8XM5SKL8W2_ejd";
        // 
        // passwordLabel
        // 
        resources.ApplyResources(this.passwordLabel, "dje_z7EA77LTR_ejd");
        this.passwordLabel.Name = "dje_z7EA77LTR_ejd";
        // 
        // passwordTextBox
        // 
        resources.ApplyResources(this.passwordTextBox, "dje_zGPX7DDDBZ6T37EQ_ejd");
        this.passwordTextBox.Name = "dje_zGPX7DDDBZ6T37EQ_ejd";
        // 
        // hintLabel
        // 
        this.hintLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.hintLabel, "dje_zY35JV29HFGQ78WZ_ejd");
        this.hintLabel.ForeColor = System.Drawing.Color.DimGray;
        this.hintLabel.Name = "dje_zY35JV29HFGQ78WZ_ejd";
        // 
        // PasswordOptionsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.hintLabel);
        this.Controls.Add(this.tableLayoutPanel);
        this.Name = "dje_zYLF6RRK5T4F9PA6UPFAQZESJEXGPXX5HHRDE48XE3P32XSZ_ejd";
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Label hintLabel;
    private System.Windows.Forms.Label passwordLabel;
    private System.Windows.Forms.TextBox passwordTextBox;
}
