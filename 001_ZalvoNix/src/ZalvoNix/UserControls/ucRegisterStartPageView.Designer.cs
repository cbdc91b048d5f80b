namespace ZalvoNix.UserControls
{
	partial class ucRegisterStartPageView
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRegisterStartPageView));
			this.rbtnFullVersion = new System.Windows.Forms.RadioButton();
			this.rbtnUpgrade = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// rbtnFullVersion
			// 
			resources.ApplyResources(this.rbtnFullVersion, "rbtnFullVersion");
			this.rbtnFullVersion.Name = "rbtnFullVersion";
			this.rbtnFullVersion.TabStop = true;
			this.rbtnFullVersion.UseVisualStyleBackColor = true;
			// 
			// rbtnUpgrade
			// 
			resources.ApplyResources(this.rbtnUpgrade, "rbtnUpgrade");
			this.rbtnUpgrade.Name = "rbtnUpgrade";
			this.rbtnUpgrade.TabStop = true;
			this.rbtnUpgrade.UseVisualStyleBackColor = true;
			// 
			// ucRegisterStartPageView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.rbtnUpgrade);
			this.Controls.Add(this.rbtnFullVersion);
			this.Name = "ucRegisterStartPageView";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.RadioButton rbtnFullVersion;
		private System.Windows.Forms.RadioButton rbtnUpgrade;
	}
}
