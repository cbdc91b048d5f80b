using System;
using System.Windows.Forms;

public sealed partial class InputForm : Form {
		private System.ComponentModel.IContainer components;
		System.Windows.Forms.TableLayoutPanel mainLayout;
		System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		System.Windows.Forms.Button btnOk;
		System.Windows.Forms.Button btnCancel;
		System.Windows.Forms.Label lbFilename;
		System.Windows.Forms.Label lbPassword;
		System.Windows.Forms.TextBox tbFilename;
		System.Windows.Forms.TextBox tbPassword;
		public InputForm() { InitializeComponent(); }
		public string GetValue() { return tbPassword.Text.Trim(); }
		public void SetValue(string filename) { tbFilename.Text = filename; tbPassword.Text = filename; }
		void btnOk_EnabledChanged(object sender, EventArgs e) { btnOk.Enabled = !string.IsNullOrEmpty(tbPassword.Text); }
		void PasswordRequestForm_Shown(object sender, EventArgs e) { tbPassword.Focus(); tbPassword.SelectAll(); }
		void tbPassword_KeyUp(object sender, KeyEventArgs e) { if((e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) && !string.IsNullOrEmpty(tbPassword.Text)) DialogResult = DialogResult.OK; }
		protected override void Dispose(bool disposing) { if(disposing && (components != null)) components.Dispose(); base.Dispose(disposing); }
		#region Windows Forms Designer generated code
		private void InitializeComponent() { System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputForm)); this.mainLayout = new System.Windows.Forms.TableLayoutPanel(); this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel(); this.btnOk = new System.Windows.Forms.Button(); this.btnCancel = new System.Windows.Forms.Button(); this.lbFilename = new System.Windows.Forms.Label(); this.lbPassword = new System.Windows.Forms.Label(); this.tbFilename = new System.Windows.Forms.TextBox(); this.tbPassword = new System.Windows.Forms.TextBox(); this.mainLayout.SuspendLayout(); this.tableLayoutPanel2.SuspendLayout(); this.SuspendLayout(); resources.ApplyResources(this.mainLayout, "tableLayoutPanel1"); this.mainLayout.Controls.Add(this.tableLayoutPanel2, 0, 5); this.mainLayout.Controls.Add(this.lbFilename, 0, 0); this.mainLayout.Controls.Add(this.lbPassword, 0, 3); this.mainLayout.Controls.Add(this.tbFilename, 0, 2); this.mainLayout.Controls.Add(this.tbPassword, 0, 4); this.mainLayout.Name = "tableLayoutPanel1"; resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2"); this.mainLayout.SetColumnSpan(this.tableLayoutPanel2, 2); this.tableLayoutPanel2.Controls.Add(this.btnOk, 1, 0); this.tableLayoutPanel2.Controls.Add(this.btnCancel, 2, 0); this.tableLayoutPanel2.Name = "tableLayoutPanel2"; resources.ApplyResources(this.btnOk, "btnOk"); this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK; this.btnOk.Name = "btnOk"; this.btnOk.UseVisualStyleBackColor = true; resources.ApplyResources(this.btnCancel, "btnCancel"); this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel; this.btnCancel.Name = "btnCancel"; this.btnCancel.UseVisualStyleBackColor = true; resources.ApplyResources(this.lbFilename, "lbFilename"); this.lbFilename.Name = "lbFilename"; resources.ApplyResources(this.lbPassword, "lbPassword"); this.lbPassword.Name = "lbPassword"; resources.ApplyResources(this.tbFilename, "tbFilename"); this.tbFilename.Name = "tbFilename"; this.tbFilename.ReadOnly = true; resources.ApplyResources(this.tbPassword, "tbPassword"); this.tbPassword.Name = "tbPassword"; this.tbPassword.TextChanged += new System.EventHandler(this.btnOk_EnabledChanged); this.tbPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbPassword_KeyUp); resources.ApplyResources(this, "$this"); this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; this.Controls.Add(this.mainLayout); this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow; this.Name = "PasswordRequestForm"; this.Shown += new System.EventHandler(this.PasswordRequestForm_Shown); this.mainLayout.ResumeLayout(false); this.mainLayout.PerformLayout(); this.tableLayoutPanel2.ResumeLayout(false); this.ResumeLayout(false); }
		#endregion
}
