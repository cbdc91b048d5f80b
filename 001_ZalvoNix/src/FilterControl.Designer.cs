partial class FilterControl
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
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterControl));
		this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		this.expressionTextBox = new System.Windows.Forms.TextBox();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.placeholdersLinkLabel = new System.Windows.Forms.LinkLabel();
		this.scopeLabel = new System.Windows.Forms.Label();
		this.scopeComboBox = new System.Windows.Forms.ComboBox();
		this.placeholdersContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.placeholdersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.firstPlaceholderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.secondPlaceholderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.queryListsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.fieldsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.firstFieldMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.secondFieldMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.tableLayoutPanel.SuspendLayout();
		this.placeholdersContextMenu.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanel
		// 
		resources.ApplyResources(this.tableLayoutPanel, "dje_zGHZ2L8GQ2MV2Z2Q_ejd");
		this.tableLayoutPanel.Controls.Add(this.expressionTextBox, 0, 1);
		this.tableLayoutPanel.Controls.Add(this.descriptionLabel, 0, 0);
		this.tableLayoutPanel.Controls.Add(this.placeholdersLinkLabel, 1, 0);
		this.tableLayoutPanel.Controls.Add(this.scopeLabel, 2, 0);
		this.tableLayoutPanel.Controls.Add(this.scopeComboBox, 2, 1);
		this.tableLayoutPanel.Name = "dje_zGHZ2L8GQ2MV2Z2Q_ejd";
		// 
		// expressionTextBox
		// 
		resources.ApplyResources(this.expressionTextBox, "dje_zN3R9HVN4KT9N3HA_ejd");
		this.tableLayoutPanel.SetColumnSpan(this.expressionTextBox, 2);
		this.expressionTextBox.Name = "dje_zN3R9HVN4KT9N3HA_ejd";
		this.expressionTextBox.TextChanged += new System.EventHandler(expressionTextBox_TextChanged);
		// 
		// descriptionLabel
		// 
		resources.ApplyResources(this.descriptionLabel, "dje_zTWJ4E355Z5DX2DQ_ejd");
		this.descriptionLabel.Name = "dje_zTWJ4E355Z5DX2DQ_ejd";
		// 
		// placeholdersLinkLabel
		// 
		resources.ApplyResources(this.placeholdersLinkLabel, "dje_zL88BSZWZUCQTV9A_ejd");
		this.placeholdersLinkLabel.Name = "dje_zL88BSZWZUCQTV9A_ejd";
		this.placeholdersLinkLabel.TabStop = true;
		this.placeholdersLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(placeholdersLinkLabel_LinkClicked);
		this.placeholdersLinkLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(placeholdersLinkLabel_MouseUp);
		// 
		// scopeLabel
		// 
		resources.ApplyResources(this.scopeLabel, "dje_zJVHFAHW8_ejd");
		this.scopeLabel.Name = "dje_zJVHFAHW8_ejd";
		// 
		// scopeComboBox
		// 
		this.scopeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.scopeComboBox.FormattingEnabled = true;
		resources.ApplyResources(this.scopeComboBox, "dje_zJB7HY827Y8QFR82_ejd");
		this.scopeComboBox.Name = "dje_zJB7HY827Y8QFR82_ejd";
		this.scopeComboBox.SelectedIndexChanged += new System.EventHandler(scopeComboBox_SelectedIndexChanged);
		// 
		// placeholdersContextMenu
		// 
		this.placeholdersContextMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
		this.placeholdersContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.placeholdersMenuItem,
		this.fieldsMenuItem});
		this.placeholdersContextMenu.Name = "dje_zSPR6YVKMJ73NTAQ_ejd";
		resources.ApplyResources(this.placeholdersContextMenu, "dje_zSPR6YVKMJ73NTAQ_ejd");
		this.placeholdersContextMenu.Opening += new System.ComponentModel.CancelEventHandler(placeholdersContextMenu_Opening);
		// 
		// placeholdersMenuItem
		// 
		this.placeholdersMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.firstPlaceholderMenuItem,
		this.secondPlaceholderMenuItem,
		this.queryListsMenuItem});
		this.placeholdersMenuItem.Name = "dje_zD9T45KYZA7MP4R4Q5WYBUWKHSG3U6Q2C6X_ejd";
		resources.ApplyResources(this.placeholdersMenuItem, "dje_zD9T45KYZA7MP4R4Q5WYBUWKHSG3U6Q2C6X_ejd");
		// 
		// firstPlaceholderMenuItem
		// 
		this.firstPlaceholderMenuItem.Name = "dje_zR5U4VZHETYU83V2_ejd";
		resources.ApplyResources(this.firstPlaceholderMenuItem, "dje_zR5U4VZHETYU83V2_ejd");
		this.firstPlaceholderMenuItem.Click += new System.EventHandler(firstPlaceholderMenuItem_Click);
		// 
		// secondPlaceholderMenuItem
		// 
		this.secondPlaceholderMenuItem.Name = "dje_z3PPML75UEKD32D2_ejd";
		resources.ApplyResources(this.secondPlaceholderMenuItem, "dje_z3PPML75UEKD32D2_ejd");
		this.secondPlaceholderMenuItem.Click += new System.EventHandler(secondPlaceholderMenuItem_Click);
		// 
		// queryListsMenuItem
		// 
		this.queryListsMenuItem.Name = "dje_z9JBELDU2_ejd";
		resources.ApplyResources(this.queryListsMenuItem, "dje_z9JBELDU2_ejd");
		// 
		// fieldsMenuItem
		// 
		this.fieldsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
		this.firstFieldMenuItem,
		this.secondFieldMenuItem});
		this.fieldsMenuItem.Name = "dje_zMP4ZSJ5C68LR9NUGTKP3E48WXMTGMPQESHVGFPRV43Z9SJQ_ejd";
		resources.ApplyResources(this.fieldsMenuItem, "dje_zMP4ZSJ5C68LR9NUGTKP3E48WXMTGMPQESHVGFPRV43Z9SJQ_ejd");
		// 
		// firstFieldMenuItem
		// 
		this.firstFieldMenuItem.Name = "dje_zDPB7PEZECKXXJ8Z_ejd";
		resources.ApplyResources(this.firstFieldMenuItem, "dje_zDPB7PEZECKXXJ8Z_ejd");
		this.firstFieldMenuItem.Click += new System.EventHandler(firstFieldMenuItem_Click);
		// 
		// secondFieldMenuItem
		// 
		this.secondFieldMenuItem.Name = "dje_zHDJNFT8BWYNZ5L2_ejd";
		resources.ApplyResources(this.secondFieldMenuItem, "dje_zHDJNFT8BWYNZ5L2_ejd");
		this.secondFieldMenuItem.Click += new System.EventHandler(secondFieldMenuItem_Click);
		// 
		// FilterControl
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tableLayoutPanel);
		this.DoubleBuffered = true;
		this.Name = "FilterControl";
		this.tableLayoutPanel.ResumeLayout(false);
		this.tableLayoutPanel.PerformLayout();
		this.placeholdersContextMenu.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	#endregion

	private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
	private System.Windows.Forms.Label descriptionLabel;
	private System.Windows.Forms.ContextMenuStrip placeholdersContextMenu;
	private System.Windows.Forms.LinkLabel placeholdersLinkLabel;
	private System.Windows.Forms.TextBox expressionTextBox;
	private System.Windows.Forms.ToolStripMenuItem placeholdersMenuItem;
	private System.Windows.Forms.ToolStripMenuItem fieldsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem firstFieldMenuItem;
	private System.Windows.Forms.ToolStripMenuItem secondFieldMenuItem;
	private System.Windows.Forms.ToolStripMenuItem firstPlaceholderMenuItem;
	private System.Windows.Forms.ToolStripMenuItem secondPlaceholderMenuItem;
	private System.Windows.Forms.ToolStripMenuItem queryListsMenuItem;
	private System.Windows.Forms.Label scopeLabel;
	private System.Windows.Forms.ComboBox scopeComboBox;
}
