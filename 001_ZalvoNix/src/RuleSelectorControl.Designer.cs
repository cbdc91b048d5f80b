using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class RuleSelectorControl
{
	private IContainer components;

	private ScalableToolStrip toolStrip;

	private ToolStripButton buttonCheckAll;

	private ToolStripButton buttonUncheckAll;

	private ToolStripButton buttonCheckSelected;

	private ToolStripSeparator toolStripSeparator;

	private ToolStripButton buttonMoveUp;

	private ToolStripButton buttonMoveDown;

	private ListView listViewRules;

	private ColumnHeader columnHeaderName;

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
		var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(RuleSelectorControl));
		toolStrip = new ScalableToolStrip();
		buttonCheckAll = new System.Windows.Forms.ToolStripButton();
		buttonUncheckAll = new System.Windows.Forms.ToolStripButton();
		buttonCheckSelected = new System.Windows.Forms.ToolStripButton();
		toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
		buttonMoveUp = new System.Windows.Forms.ToolStripButton();
		buttonMoveDown = new System.Windows.Forms.ToolStripButton();
		listViewRules = new System.Windows.Forms.ListView();
		columnHeaderName = new System.Windows.Forms.ColumnHeader();
		toolStrip.SuspendLayout();
		SuspendLayout();
		toolStrip.SetClickActivation(true);
		toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
		toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { buttonCheckAll, buttonUncheckAll, buttonCheckSelected, toolStripSeparator, buttonMoveUp, buttonMoveDown });
		componentResourceManager.ApplyResources(toolStrip, "toolStrip1");
		toolStrip.Name = "toolStrip1";
		buttonCheckAll.Image = ImageResources.GetBitmap25398267();
		componentResourceManager.ApplyResources(buttonCheckAll, "toolStripButton1");
		buttonCheckAll.Margin = new System.Windows.Forms.Padding(3, 2, 0, 4);
		buttonCheckAll.Name = "toolStripButton1";
		buttonCheckAll.Click += ButtonCheckAll_Click;
		buttonUncheckAll.Image = ImageResources.GetBitmap25398250();
		componentResourceManager.ApplyResources(buttonUncheckAll, "toolStripButton2");
		buttonUncheckAll.Name = "toolStripButton2";
		buttonUncheckAll.Click += ButtonUncheckAll_Click;
		buttonCheckSelected.Image = ImageResources.GetBitmap25397950();
		componentResourceManager.ApplyResources(buttonCheckSelected, "toolStripButton3");
		buttonCheckSelected.Name = "toolStripButton3";
		buttonCheckSelected.Click += ButtonCheckSelected_Click;
		toolStripSeparator.Name = "toolStripSeparator1";
		componentResourceManager.ApplyResources(toolStripSeparator, "toolStripSeparator1");
		buttonMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		buttonMoveUp.Image = ImageResources.GetBitmap25401107();
		componentResourceManager.ApplyResources(buttonMoveUp, "toolStripButton4");
		buttonMoveUp.Name = "toolStripButton4";
		buttonMoveUp.Click += ButtonMoveUp_Click;
		buttonMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		buttonMoveDown.Image = ImageResources.GetBitmap25401287();
		componentResourceManager.ApplyResources(buttonMoveDown, "toolStripButton5");
		buttonMoveDown.Name = "toolStripButton5";
		buttonMoveDown.Click += ButtonMoveDown_Click;
		listViewRules.CheckBoxes = true;
		listViewRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeaderName });
		componentResourceManager.ApplyResources(listViewRules, "listView1");
		listViewRules.FullRowSelect = true;
		listViewRules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		listViewRules.HideSelection = false;
		listViewRules.Name = "listView1";
		listViewRules.UseCompatibleStateImageBehavior = false;
		listViewRules.View = System.Windows.Forms.View.Details;
		listViewRules.ItemSelectionChanged += ListViewRules_ItemSelectionChanged;
		listViewRules.ClientSizeChanged += ListViewRules_ClientSizeChanged;
		componentResourceManager.ApplyResources(columnHeaderName, "dje_z4UZ58TGKLY32UVA_ejd");
		componentResourceManager.ApplyResources(this, "dje_zMQ9H8DAWWD54YPV6BVNAPTLXJ73J3WCYMTFVX7T32GTFCZ2_ejd");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.Window;
		Controls.Add(listViewRules);
		Controls.Add(toolStrip);
		Name = "UCDataExtractionRuleNames";
		toolStrip.ResumeLayout(false);
		toolStrip.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}
}
