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
		((Control)mainLayout).SuspendLayout();
		((Control)selectorPanel).SuspendLayout();
		((Control)this).SuspendLayout();
		componentResourceManager.ApplyResources(mainLayout, StringTable.Get(25356024));
		mainLayout.Controls.Add((Control)(object)hintLabel, 0, 0);
		mainLayout.Controls.Add((Control)(object)selectorPanel, 0, 1);
		((Control)mainLayout).Name = StringTable.Get(25356024);
		componentResourceManager.ApplyResources(hintLabel, StringTable.Get(25354358));
		((Control)hintLabel).ForeColor = Color.Gray;
		((Control)hintLabel).Name = StringTable.Get(25354358);
		componentResourceManager.ApplyResources(selectorPanel, StringTable.Get(25368975));
		((Control)selectorPanel).Controls.Add((Control)(object)subgroupSelector);
		((Control)selectorPanel).Name = StringTable.Get(25368975);
		((Control)subgroupSelector).BackColor = SystemColors.Window;
		componentResourceManager.ApplyResources(subgroupSelector, StringTable.Get(25419263));
		((Control)subgroupSelector).Name = StringTable.Get(25419263);
		componentResourceManager.ApplyResources(this, StringTable.Get(25354493));
		((UserControl)this).AutoScaleMode = AutoScaleMode.Font;
		((Control)this).BackColor = SystemColors.Window;
		((Control)this).Controls.Add((Control)(object)mainLayout);
		((Control)this).Name = StringTable.Get(25419237);
		((Control)mainLayout).ResumeLayout(false);
		((Control)mainLayout).PerformLayout();
		((Control)selectorPanel).ResumeLayout(false);
		((Control)this).ResumeLayout(false);
		((Control)this).PerformLayout();
	}
}
