using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class OptionalFilesMissingForm : Form
{
	private IContainer components;

	private TableLayoutPanel mainLayout;

	private TableLayoutPanel buttonLayout;

	private Button okButton;

	private Button cancelButton;

	private Label hintLabel;

	private Label questionLabel;

	private RadioButton waitRadioButton;

	private RadioButton processAnywayRadioButton;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionalFilesMissingForm));
		mainLayout = new TableLayoutPanel();
		buttonLayout = new TableLayoutPanel();
		okButton = new Button();
		cancelButton = new Button();
		hintLabel = new Label();
		questionLabel = new Label();
		waitRadioButton = new RadioButton();
		processAnywayRadioButton = new RadioButton();
		mainLayout.SuspendLayout();
		buttonLayout.SuspendLayout();
		SuspendLayout();
		resources.ApplyResources(mainLayout, StringTable.Get(25356024));
		mainLayout.Controls.Add(buttonLayout, 0, 4);
		mainLayout.Controls.Add(hintLabel, 0, 0);
		mainLayout.Controls.Add(questionLabel, 0, 1);
		mainLayout.Controls.Add(waitRadioButton, 0, 2);
		mainLayout.Controls.Add(processAnywayRadioButton, 0, 3);
		mainLayout.Name = StringTable.Get(25356024);
		resources.ApplyResources(buttonLayout, StringTable.Get(25356197));
		buttonLayout.Controls.Add(okButton, 1, 0);
		buttonLayout.Controls.Add(cancelButton, 2, 0);
		buttonLayout.Name = StringTable.Get(25356197);
		resources.ApplyResources(okButton, StringTable.Get(25356086));
		okButton.DialogResult = DialogResult.OK;
		okButton.Name = StringTable.Get(25356086);
		okButton.UseVisualStyleBackColor = true;
		resources.ApplyResources(cancelButton, StringTable.Get(25354319));
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Name = StringTable.Get(25354319);
		cancelButton.UseVisualStyleBackColor = true;
		resources.ApplyResources(hintLabel, StringTable.Get(25356138));
		hintLabel.ForeColor = Color.DimGray;
		hintLabel.Name = StringTable.Get(25356138);
		resources.ApplyResources(questionLabel, StringTable.Get(25356110));
		questionLabel.Name = StringTable.Get(25356110);
		resources.ApplyResources(waitRadioButton, StringTable.Get(25174574));
		waitRadioButton.Name = StringTable.Get(25174574);
		waitRadioButton.TabStop = true;
		waitRadioButton.UseVisualStyleBackColor = true;
		resources.ApplyResources(processAnywayRadioButton, StringTable.Get(25174546));
		processAnywayRadioButton.Name = StringTable.Get(25174546);
		processAnywayRadioButton.TabStop = true;
		processAnywayRadioButton.UseVisualStyleBackColor = true;
		resources.ApplyResources(this, StringTable.Get(25354493));
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(mainLayout);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringTable.Get(25174647);
		ShowIcon = false;
		ShowInTaskbar = false;
		FormClosed += OptionalFilesMissingForm_FormClosed;
		Load += OptionalFilesMissingForm_Load;
		mainLayout.ResumeLayout(false);
		mainLayout.PerformLayout();
		buttonLayout.ResumeLayout(false);
		ResumeLayout(false);
	}
}
