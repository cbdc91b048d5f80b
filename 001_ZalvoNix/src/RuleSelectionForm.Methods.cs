partial class RuleSelectionForm
{
    /// <summary>
    /// Benötigte Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(RuleSelectionForm));
		this.tblMain = new System.Windows.Forms.TableLayoutPanel();
		this.lstExtractionRules = new System.Windows.Forms.ListView();
		this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
		this.tblBottom = new System.Windows.Forms.TableLayoutPanel();
		this.btnSelectAll = new System.Windows.Forms.Button();
		this.btnOk = new System.Windows.Forms.Button();
		this.tblSelection = new System.Windows.Forms.TableLayoutPanel();
		this.lblName = new System.Windows.Forms.Label();
		this.txtNameAfter = new System.Windows.Forms.TextBox();
		this.lblAfter = new System.Windows.Forms.Label();
		this.lblBefore = new System.Windows.Forms.Label();
		this.txtNameBefore = new System.Windows.Forms.TextBox();
		this.lblTemplate = new System.Windows.Forms.Label();
		this.btnInvertSelect = new ScalableToolStrip();
		this.lblProfile = new System.Windows.Forms.ToolStripLabel();
		this.cmbProfile = new System.Windows.Forms.ToolStripComboBox();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.tsbItemSelectAll = new System.Windows.Forms.ToolStripButton();
		this.tsbItemSelectNone = new System.Windows.Forms.ToolStripButton();
		this.tsbItemInvertSelection = new System.Windows.Forms.ToolStripButton();
		this.tblMain.SuspendLayout();
		this.tblBottom.SuspendLayout();
		this.tblSelection.SuspendLayout();
		this.btnInvertSelect.SuspendLayout();
		this.SuspendLayout();
		// 
		// tblMain
		// 
		resources.ApplyResources(this.tblMain, "tblMain");
		this.tblMain.Controls.Add(this.lstExtractionRules, 0, 0);
		this.tblMain.Controls.Add(this.tblBottom, 0, 2);
		this.tblMain.Controls.Add(this.tblSelection, 0, 1);
		this.tblMain.Name = "tblMain";
		// 
		// lstExtractionRules
		// 
		this.lstExtractionRules.CheckBoxes = true;
		this.lstExtractionRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1});
		resources.ApplyResources(this.lstExtractionRules, "lstExtractionRules");
		this.lstExtractionRules.FullRowSelect = true;
		this.lstExtractionRules.HideSelection = false;
		this.lstExtractionRules.Name = "lstExtractionRules";
		this.lstExtractionRules.UseCompatibleStateImageBehavior = false;
		this.lstExtractionRules.View = System.Windows.Forms.View.Details;
		// 
		// columnHeader1
		// 
		resources.ApplyResources(this.columnHeader1, "columnHeader1");
		// 
		// tblBottom
		// 
		resources.ApplyResources(this.tblBottom, "tblBottom");
		this.tblBottom.Controls.Add(this.btnSelectAll, 1, 0);
		this.tblBottom.Controls.Add(this.btnOk, 2, 0);
		this.tblBottom.Name = "tblBottom";
		// 
		// btnSelectAll
		// 
		resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
		this.btnSelectAll.Name = "btnSelectAll";
		this.btnSelectAll.UseVisualStyleBackColor = true;
		this.btnSelectAll.Click += new System.EventHandler(this.BtnOk_Click);
		// 
		// btnOk
		// 
		resources.ApplyResources(this.btnOk, "btnOk");
		this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnOk.Name = "btnOk";
		this.btnOk.UseVisualStyleBackColor = true;
		// 
		// tblSelection
		// 
		resources.ApplyResources(this.tblSelection, "tblSelection");
		this.tblSelection.Controls.Add(this.lblName, 1, 0);
		this.tblSelection.Controls.Add(this.txtNameAfter, 0, 1);
		this.tblSelection.Controls.Add(this.lblAfter, 2, 0);
		this.tblSelection.Controls.Add(this.lblBefore, 0, 0);
		this.tblSelection.Controls.Add(this.txtNameBefore, 2, 1);
		this.tblSelection.Controls.Add(this.lblTemplate, 1, 1);
		this.tblSelection.Name = "tblSelection";
		// 
		// lblName
		// 
		resources.ApplyResources(this.lblName, "lblName");
		this.lblName.Name = "lblName";
		// 
		// txtNameAfter
		// 
		resources.ApplyResources(this.txtNameAfter, "txtNameAfter");
		this.txtNameAfter.Name = "txtNameAfter";
		// 
		// lblAfter
		// 
		resources.ApplyResources(this.lblAfter, "lblAfter");
		this.lblAfter.Name = "lblAfter";
		// 
		// lblBefore
		// 
		resources.ApplyResources(this.lblBefore, "lblBefore");
		this.lblBefore.Name = "lblBefore";
		// 
		// txtNameBefore
		// 
		resources.ApplyResources(this.txtNameBefore, "txtNameBefore");
		this.txtNameBefore.Name = "txtNameBefore";
		// 
		// lblTemplate
		// 
		resources.ApplyResources(this.lblTemplate, "lblTemplate");
		this.lblTemplate.Name = "lblTemplate";
		// 
		// btnInvertSelect
		// 
		this.btnInvertSelect.SetClickActivation(true);
		this.btnInvertSelect.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.btnInvertSelect.ImageScalingSize = new System.Drawing.Size(32, 32);
		this.btnInvertSelect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.lblProfile,
        this.cmbProfile,
        this.toolStripSeparator1,
        this.tsbItemSelectAll,
        this.tsbItemSelectNone,
        this.tsbItemInvertSelection});
		resources.ApplyResources(this.btnInvertSelect, "btnInvertSelect");
		this.btnInvertSelect.Name = "btnInvertSelect";
		// 
		// lblProfile
		// 
		this.lblProfile.Name = "lblProfile";
		resources.ApplyResources(this.lblProfile, "lblProfile");
		// 
		// cmbProfile
		// 
		this.cmbProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		resources.ApplyResources(this.cmbProfile, "cmbProfile");
		this.cmbProfile.Name = "cmbProfile";
		this.cmbProfile.SelectedIndexChanged += new System.EventHandler(this.CmbProfile_SelectedIndexChanged);
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(7, 0, 5, 0);
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
		// 
		// tsbItemSelectAll
		// 
		this.tsbItemSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tsbItemSelectAll.Image = ImageResources.GetBitmap25398267();
		resources.ApplyResources(this.tsbItemSelectAll, "tsbItemSelectAll");
		this.tsbItemSelectAll.Name = "tsbItemSelectAll";
		this.tsbItemSelectAll.Click += new System.EventHandler(this.BtnSelectAll_Click);
		// 
		// tsbItemSelectNone
		// 
		this.tsbItemSelectNone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tsbItemSelectNone.Image = ImageResources.GetBitmap25398250();
		resources.ApplyResources(this.tsbItemSelectNone, "tsbItemSelectNone");
		this.tsbItemSelectNone.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
		this.tsbItemSelectNone.Name = "tsbItemSelectNone";
		this.tsbItemSelectNone.Click += new System.EventHandler(this.BtnSelectNone_Click);
		// 
		// tsbItemInvertSelection
		// 
		this.tsbItemInvertSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tsbItemInvertSelection.Image = ImageResources.GetBitmap25397950();
		resources.ApplyResources(this.tsbItemInvertSelection, "tsbItemInvertSelection");
		this.tsbItemInvertSelection.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
		this.tsbItemInvertSelection.Name = "tsbItemInvertSelection";
		this.tsbItemInvertSelection.Click += new System.EventHandler(this.BtnInvertSelect_Click);
		// 
		// RuleSelectionForm
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.tblMain);
		this.Controls.Add(this.btnInvertSelect);
		this.DoubleBuffered = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "DataExtractionAddRule";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.Load += new System.EventHandler(this.DataExtractionAddRules_Load);
		this.Shown += new System.EventHandler(this.DataExtractionAddRules_Shown);
		this.tblMain.ResumeLayout(false);
		this.tblMain.PerformLayout();
		this.tblBottom.ResumeLayout(false);
		this.tblSelection.ResumeLayout(false);
		this.tblSelection.PerformLayout();
		this.btnInvertSelect.ResumeLayout(false);
		this.btnInvertSelect.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

    }

    private System.Windows.Forms.TableLayoutPanel tblMain;
    /// <summary>
    /// Details view with checkboxes; CmbProfile_SelectedIndexChanged fills it with one checked item
    /// per rule of the chosen profile and stores the rule in the item's Tag.
    /// </summary>
    private System.Windows.Forms.ListView lstExtractionRules;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    /// <summary>
    /// Tool strip holding the profile label and combo, a separator and the three buttons that check
    /// all items, check none, or check the selected items.
    /// </summary>
    private ScalableToolStrip btnInvertSelect;
    private System.Windows.Forms.ToolStripLabel lblProfile;
    private System.Windows.Forms.ToolStripComboBox cmbProfile;
    private System.Windows.Forms.TableLayoutPanel tblBottom;
    /// <summary>
    /// Its Click runs BtnOk_Click, which collects and renames the checked rules.
    /// </summary>
    private System.Windows.Forms.Button btnSelectAll;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.ToolStripButton tsbItemSelectAll;
    private System.Windows.Forms.ToolStripButton tsbItemSelectNone;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.TableLayoutPanel tblSelection;
    /// <summary>
    /// Its text is put in front of each chosen rule name, while the text of txtNameBefore goes
    /// after it.
    /// </summary>
    private System.Windows.Forms.TextBox txtNameAfter;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label lblAfter;
    private System.Windows.Forms.Label lblTemplate;
    private System.Windows.Forms.TextBox txtNameBefore;
    private System.Windows.Forms.Label lblBefore;
    private System.Windows.Forms.ToolStripButton tsbItemInvertSelection;
}
