/*
 * Copies two options between this page's controls and a CopyAdditionalFilesSettings object:
 * LoadFromSettings fills the checkbox and the waiting-time box, and SaveToSettings writes them
 * back. The waiting time is limited to 100000 seconds by the control's Maximum.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class CopyAdditionalFilesPage : UserControl
{
	private IContainer components;
	private GroupBox groupBox;
	private TableLayoutPanel mainLayout;
	private CheckBox copyRemainingFilesCheckBox;
	private TableLayoutPanel waitingTimeLayout;
	private Label waitingTimeLabel;
	private NumericUpDown waitingTimeNumericUpDown;
	private Label secondsLabel;

	public CopyAdditionalFilesPage()
	{
		InitializeComponent();
	}

	public void SaveToSettings(CopyAdditionalFilesSettings settings)
	{
		settings.CopyRemainingFiles = copyRemainingFilesCheckBox.Checked;
		// The cast drops any fractional part, and the 100000 maximum keeps the value well inside
		// int range.
		settings.WaitingTimeInSeconds = (int)waitingTimeNumericUpDown.Value;
	}

	public void LoadFromSettings(CopyAdditionalFilesSettings settings)
	{
		copyRemainingFilesCheckBox.Checked = settings.CopyRemainingFiles;
		// NumericUpDown throws ArgumentOutOfRangeException if the stored value lies outside the
		// control's Minimum–Maximum range.
		waitingTimeNumericUpDown.Value = settings.WaitingTimeInSeconds;
	}

	protected override void Dispose(bool Dispose2)
	{
		if (Dispose2 && components != null)
		{
			components.Dispose();
		}
		base.Dispose(Dispose2);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(CopyAdditionalFilesPage));
		groupBox = new GroupBox();
		mainLayout = new TableLayoutPanel();
		copyRemainingFilesCheckBox = new CheckBox();
		waitingTimeLayout = new TableLayoutPanel();
		waitingTimeLabel = new Label();
		waitingTimeNumericUpDown = new NumericUpDown();
		secondsLabel = new Label();
		groupBox.SuspendLayout();
		mainLayout.SuspendLayout();
		waitingTimeLayout.SuspendLayout();
		((ISupportInitialize)waitingTimeNumericUpDown).BeginInit();
		SuspendLayout();
		resources.ApplyResources(groupBox, ResourceStrings2.Lookup(-734790660));
		groupBox.Controls.Add(mainLayout);
		groupBox.ForeColor = Color.Gray;
		groupBox.Name = ResourceStrings2.Lookup(-734790660);
		groupBox.TabStop = false;
		resources.ApplyResources(mainLayout, ResourceStrings2.Lookup(-734791197));
		mainLayout.Controls.Add(copyRemainingFilesCheckBox, 0, 0);
		mainLayout.Controls.Add(waitingTimeLayout, 0, 1);
		mainLayout.ForeColor = SystemColors.ControlText;
		mainLayout.Name = ResourceStrings2.Lookup(-734791197);
		resources.ApplyResources(copyRemainingFilesCheckBox, ResourceStrings2.Lookup(-734811116));
		copyRemainingFilesCheckBox.Name = ResourceStrings2.Lookup(-734811116);
		copyRemainingFilesCheckBox.UseVisualStyleBackColor = true;
		resources.ApplyResources(waitingTimeLayout, ResourceStrings2.Lookup(-734811096));
		waitingTimeLayout.Controls.Add(waitingTimeLabel, 0, 0);
		waitingTimeLayout.Controls.Add(waitingTimeNumericUpDown, 1, 0);
		waitingTimeLayout.Controls.Add(secondsLabel, 2, 0);
		waitingTimeLayout.Name = ResourceStrings2.Lookup(-734811096);
		resources.ApplyResources(waitingTimeLabel, ResourceStrings2.Lookup(-734791424));
		waitingTimeLabel.Name = ResourceStrings2.Lookup(-734791424);
		resources.ApplyResources(waitingTimeNumericUpDown, ResourceStrings2.Lookup(-734810685));
		waitingTimeNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
		waitingTimeNumericUpDown.Name = ResourceStrings2.Lookup(-734810685);
		resources.ApplyResources(secondsLabel, ResourceStrings2.Lookup(-734791388));
		secondsLabel.Name = ResourceStrings2.Lookup(-734791388);
		resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.Window;
		Controls.Add(groupBox);
		Name = ResourceStrings2.Lookup(-734810650);
		groupBox.ResumeLayout(false);
		groupBox.PerformLayout();
		mainLayout.ResumeLayout(false);
		mainLayout.PerformLayout();
		waitingTimeLayout.ResumeLayout(false);
		waitingTimeLayout.PerformLayout();
		((ISupportInitialize)waitingTimeNumericUpDown).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
