public sealed partial class PathInputDialog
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

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PathInputDialog));
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.RegLbl = new System.Windows.Forms.Label();
        this.Label1 = new System.Windows.Forms.Label();
        this.BrowseFileBtn = new System.Windows.Forms.Button();
        this.BrowseFolderBtn = new System.Windows.Forms.Button();
        this.Label = new System.Windows.Forms.Label();
        this.TxtPath = new System.Windows.Forms.TextBox();
        this.Link = new System.Windows.Forms.LinkLabel();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.OkBtn = new System.Windows.Forms.Button();
        this.CancelBtn = new System.Windows.Forms.Button();
        this.FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
        this.FileBrowser = new System.Windows.Forms.OpenFileDialog();
        this.PriorLocations = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tableLayoutPanel.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(this.tableLayoutPanel, ResourceStrings2.Lookup(-734791197));
        this.tableLayoutPanel.Controls.Add(this.RegLbl, 0, 4);
        this.tableLayoutPanel.Controls.Add(this.Label1, 0, 3);
        this.tableLayoutPanel.Controls.Add(this.BrowseFileBtn, 3, 1);
        this.tableLayoutPanel.Controls.Add(this.BrowseFolderBtn, 2, 1);
        this.tableLayoutPanel.Controls.Add(this.Label, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.TxtPath, 0, 1);
        this.tableLayoutPanel.Controls.Add(this.Link, 1, 0);
        this.tableLayoutPanel.Name = ResourceStrings2.Lookup(-734791197);
        // 
        // RegLbl
        // 
        resources.ApplyResources(this.RegLbl, ResourceStrings2.Lookup(-734811224));
        this.tableLayoutPanel.SetColumnSpan(this.RegLbl, 2);
        this.RegLbl.ForeColor = System.Drawing.Color.Gray;
        this.RegLbl.Name = ResourceStrings2.Lookup(-734811224);
        // 
        // Label1
        // 
        resources.ApplyResources(this.Label1, ResourceStrings2.Lookup(-734791424));
        this.Label1.Name = ResourceStrings2.Lookup(-734791424);
        // 
        // BrowseFileBtn
        // 
        resources.ApplyResources(this.BrowseFileBtn, ResourceStrings2.Lookup(-734809788));
        this.BrowseFileBtn.Name = ResourceStrings2.Lookup(-734809788);
        this.BrowseFileBtn.UseVisualStyleBackColor = true;
        this.BrowseFileBtn.Click += new System.EventHandler(this.BrowseFileBtn_Click);
        // 
        // BrowseFolderBtn
        // 
        resources.ApplyResources(this.BrowseFolderBtn, ResourceStrings2.Lookup(-734838745));
        this.BrowseFolderBtn.Name = ResourceStrings2.Lookup(-734838745);
        this.BrowseFolderBtn.UseVisualStyleBackColor = true;
        this.BrowseFolderBtn.Click += new System.EventHandler(this.BrowseFolderBtn_Click);
        // 
        // Label
        // 
        resources.ApplyResources(this.Label, ResourceStrings2.Lookup(-734791388));
        this.Label.Name = ResourceStrings2.Lookup(-734791388);
        // 
        // TxtPath
        // 
        resources.ApplyResources(this.TxtPath, ResourceStrings2.Lookup(-734809689));
        this.tableLayoutPanel.SetColumnSpan(this.TxtPath, 2);
        this.TxtPath.Name = ResourceStrings2.Lookup(-734809689);
        this.TxtPath.TextChanged += new System.EventHandler(this.TxtPath_TextChanged);
        this.TxtPath.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
        // 
        // Link
        // 
        resources.ApplyResources(this.Link, ResourceStrings2.Lookup(-734813936));
        this.Link.Name = ResourceStrings2.Lookup(-734813936);
        this.Link.TabStop = true;
        this.Link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
        this.Link.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnPriorLocationClick);
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(this.tableLayoutPanel2, ResourceStrings2.Lookup(-734791278));
        this.tableLayoutPanel2.Controls.Add(this.OkBtn, 1, 0);
        this.tableLayoutPanel2.Controls.Add(this.CancelBtn, 2, 0);
        this.tableLayoutPanel2.Name = ResourceStrings2.Lookup(-734791278);
        // 
        // OkBtn
        // 
        resources.ApplyResources(this.OkBtn, ResourceStrings2.Lookup(-734791252));
        this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.OkBtn.Name = ResourceStrings2.Lookup(-734791252);
        this.OkBtn.UseVisualStyleBackColor = true;
        // 
        // CancelBtn
        // 
        resources.ApplyResources(this.CancelBtn, ResourceStrings2.Lookup(-734791248));
        this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.CancelBtn.Name = ResourceStrings2.Lookup(-734791248);
        this.CancelBtn.UseVisualStyleBackColor = true;
        // 
        // PriorLocations
        // 
        this.PriorLocations.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.PriorLocations.Name = ResourceStrings2.Lookup(-734838723);
        resources.ApplyResources(this.PriorLocations, ResourceStrings2.Lookup(-734838723));
        // 
        // PathInputDialog
        // 
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel);
        this.Controls.Add(this.tableLayoutPanel2);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = ResourceStrings2.Lookup(-734838317);
        this.Shown += new System.EventHandler(this.ImportForm_Shown);
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.tableLayoutPanel2.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

	}

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.Button OkBtn;
    private System.Windows.Forms.Button CancelBtn;
    private System.Windows.Forms.Label RegLbl;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.TextBox TxtPath;
    private System.Windows.Forms.Button BrowseFolderBtn;
    private System.Windows.Forms.Button BrowseFileBtn;
    private System.Windows.Forms.Label Label;
    private System.Windows.Forms.FolderBrowserDialog FolderBrowser;
    private System.Windows.Forms.OpenFileDialog FileBrowser;
    private System.Windows.Forms.LinkLabel Link;
    private System.Windows.Forms.ContextMenuStrip PriorLocations;
}
