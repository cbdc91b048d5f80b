using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class EmailAttachmentsPanel : UserControl
{
	private IContainer components;

	private TableLayoutPanel mainLayout;

	private Label hintLabel;

	private Panel selectorPanel;

	private SubgroupSelectorControl subgroupSelector;

	public EmailAttachmentsPanel()
	{
		InitializeComponent();
	}

	public void SaveToTask(PDFShared.Classes.TaskSettingsSendEmail task)
	{
		task.FileGroupAttachments = subgroupSelector.GetCheckedIds();
	}

	public void LoadFromProfile(PDFShared.Classes.Profile profile, PDFShared.Classes.TaskSettingsSendEmail task)
	{
		subgroupSelector.LoadSubgroups(task.FileGroupAttachments, profile, false);
	}

	public bool IsValid()
	{
		return true;
	}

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
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EmailAttachmentsPanel));
		mainLayout = new TableLayoutPanel();
		hintLabel = new Label();
		selectorPanel = new Panel();
		subgroupSelector = new SubgroupSelectorControl();
		mainLayout.SuspendLayout();
		selectorPanel.SuspendLayout();
		SuspendLayout();
		componentResourceManager.ApplyResources(mainLayout, StringTable.Get(25356024));
		mainLayout.Controls.Add(hintLabel, 0, 0);
		mainLayout.Controls.Add(selectorPanel, 0, 1);
		mainLayout.Name = StringTable.Get(25356024);
		componentResourceManager.ApplyResources(hintLabel, StringTable.Get(25354358));
		hintLabel.ForeColor = Color.Gray;
		hintLabel.Name = StringTable.Get(25354358);
		componentResourceManager.ApplyResources(selectorPanel, StringTable.Get(25368975));
		selectorPanel.Controls.Add(subgroupSelector);
		selectorPanel.Name = StringTable.Get(25368975);
		subgroupSelector.BackColor = SystemColors.Window;
		componentResourceManager.ApplyResources(subgroupSelector, StringTable.Get(25419263));
		subgroupSelector.Name = StringTable.Get(25419263);
		componentResourceManager.ApplyResources(this, StringTable.Get(25354493));
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.Window;
		Controls.Add(mainLayout);
		Name = StringTable.Get(25419237);
		mainLayout.ResumeLayout(false);
		mainLayout.PerformLayout();
		selectorPanel.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}
}
