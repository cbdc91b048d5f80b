partial class DataRuleEditor {
	/// <summary> 
	/// Erforderliche Designervariable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Verwendete Ressourcen bereinigen.
	/// </summary>
	/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	#region Vom Komponenten-Designer generierter Code

	/// <summary> 
	/// Erforderliche Methode für die Designerunterstützung.
	/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
	/// </summary>
	private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataRuleEditor));
		this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.exampleFileLocationDisplayControl1 = new ExampleFileLocationDisplayControl();
		this.panelSeparator = new System.Windows.Forms.Panel();
		this.panelOutterBorder = new System.Windows.Forms.Panel();
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.tabPage1 = new System.Windows.Forms.TabPage();
		this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
		this.exampleFileBasedParamControl1 = new ExampleFileBasedParamControl();
		this.label3 = new System.Windows.Forms.Label();
		this.richTextBox1 = new System.Windows.Forms.RichTextBox();
		this.tableLayoutPanel1.SuspendLayout();
		this.tabControl1.SuspendLayout();
		this.tabPage1.SuspendLayout();
		this.tableLayoutPanel3.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanel1
		// 
		resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
		this.tableLayoutPanel1.Controls.Add(this.exampleFileLocationDisplayControl1, 0, 0);
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		// 
		// exampleFileLocationDisplayControl1
		// 
		resources.ApplyResources(this.exampleFileLocationDisplayControl1, "exampleFileLocationDisplayControl1");
		this.exampleFileLocationDisplayControl1.BackColor = System.Drawing.SystemColors.Window;
		this.exampleFileLocationDisplayControl1.setPresetChoices((System.Collections.Generic.List<string>)(resources.GetObject("exampleFileLocationDisplayControl1.PresetChoices")));
		this.exampleFileLocationDisplayControl1.setSelectedLocation("exampleFileLocationDisplayControl1.SelectedLocation");
		this.exampleFileLocationDisplayControl1.Name = "exampleFileLocationDisplayControl1";
		this.exampleFileLocationDisplayControl1.SetOnExampleFileSelected(null);
		this.exampleFileLocationDisplayControl1.setSelectedExampleFile(string.Empty);
		// 
		// panelSeparator
		// 
		resources.ApplyResources(this.panelSeparator, "panelSeparator");
		this.panelSeparator.Name = "panelSeparator";
		// 
		// panelOutterBorder
		// 
		this.panelOutterBorder.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
		resources.ApplyResources(this.panelOutterBorder, "panelOutterBorder");
		this.panelOutterBorder.Name = "panelOutterBorder";
		// 
		// tabControl1
		// 
		this.tabControl1.Controls.Add(this.tabPage1);
		resources.ApplyResources(this.tabControl1, "tabControl1");
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		// 
		// tabPage1
		// 
		this.tabPage1.Controls.Add(this.tableLayoutPanel1);
		resources.ApplyResources(this.tabPage1, "tabPage1");
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.UseVisualStyleBackColor = true;
		// 
		// tableLayoutPanel3
		// 
		resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
		this.tableLayoutPanel3.Controls.Add(this.richTextBox1, 0, 0);
		this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
		this.tableLayoutPanel3.Name = "tableLayoutPanel3";
		// 
		// exampleFileBasedParamControl1
		// 
		resources.ApplyResources(this.exampleFileBasedParamControl1, "exampleFileBasedParamControl1");
		this.exampleFileBasedParamControl1.Name = "exampleFileBasedParamControl1";
		this.exampleFileBasedParamControl1.SetValueChanged(null);
		// 
		// label3
		// 
		resources.ApplyResources(this.label3, "label3");
		this.label3.Name = "label3";
		// 
		// richTextBox1
		// 
		this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
		this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
		resources.ApplyResources(this.richTextBox1, "richTextBox1");
		this.richTextBox1.Name = "richTextBox1";
		this.richTextBox1.ReadOnly = true;
		// 
		// ExtractionRuleEditor
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.Controls.Add(this.exampleFileBasedParamControl1);
		this.Controls.Add(this.panelSeparator);
		this.Controls.Add(this.panelOutterBorder);
		this.Controls.Add(this.tableLayoutPanel3);
		this.Controls.Add(this.tabControl1);
		this.DoubleBuffered = true;
		this.Name = "ExampleFileBasedParameter";
		this.Load += new System.EventHandler(this.BaseQuestionControl_Load);
		this.tableLayoutPanel1.ResumeLayout(false);
		this.tableLayoutPanel1.PerformLayout();
		this.tabControl1.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.tabPage1.PerformLayout();
		this.tableLayoutPanel3.ResumeLayout(false);
		this.tableLayoutPanel3.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	private ExampleFileLocationDisplayControl exampleFileLocationDisplayControl1;
	private System.Windows.Forms.TabControl tabControl1;
	private System.Windows.Forms.TabPage tabPage1;
	private System.Windows.Forms.Panel panelSeparator;
	private System.Windows.Forms.Panel panelOutterBorder;
	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.RichTextBox richTextBox1;
	private ExampleFileBasedParamControl exampleFileBasedParamControl1;
}
