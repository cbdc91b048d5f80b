using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed class MergeOptionsPanel : UserControl, IGroupBoxSource
{

    private IContainer components;


    public MergeOptionsPanel() => InitializeComponent();


    public void SaveSettings(PDFShared.Classes.MergeSettings settings)
    {
        settings.Items = itemsList.CollectItemTags();
        settings.AddAllPDFsFromParentFolder = addAllPdfsCheckBox.Checked;
        settings.AddAllImagesFromParentFolder = addAllImagesCheckBox.Checked;
    }


    public void LoadSettings(PDFShared.Classes.Profile profile, PDFShared.Classes.MergeSettings settings)
    {
        itemsList.LoadItems(settings.Items, profile, true, true, true);
        addAllPdfsCheckBox.Checked = settings.AddAllPDFsFromParentFolder;
        addAllImagesCheckBox.Checked = settings.AddAllImagesFromParentFolder;
    }


    public bool ValidateSettings() => itemsList.Validate();
    public string GetDisplayText(string text) => text;
    public GroupBox GetGroupBox() => mergeGroupBox;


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
        ComponentResourceManager d = new ComponentResourceManager(typeof(MergeOptionsPanel));
        mergeGroupBox = new GroupBox();
        mainLayout = new TableLayoutPanel();
        itemsList = new SubgroupListEditor();
        addAllPdfsCheckBox = new CheckBox();
        addAllImagesCheckBox = new CheckBox();
        mergeGroupBox.SuspendLayout();
        mainLayout.SuspendLayout();
        SuspendLayout();
        // 
        // mergeGroupBox
        // 
        d.ApplyResources(mergeGroupBox, "dje_zXP383Q8AGUMZ44Z_ejd");
        mergeGroupBox.Controls.Add(mainLayout);
        mergeGroupBox.ForeColor = System.Drawing.Color.Gray;
        mergeGroupBox.Name = "dje_zXP383Q8AGUMZ44Z_ejd";
        mergeGroupBox.TabStop = false;
        // 
        // mainLayout
        // 
        d.ApplyResources(mainLayout, "dje_z76F8FZH6HK88ZLZ_ejd");
        mainLayout.Controls.Add(itemsList, 0, 0);
        mainLayout.Controls.Add(addAllPdfsCheckBox, 0, 1);
        mainLayout.Controls.Add(addAllImagesCheckBox, 0, 2);
        mainLayout.ForeColor = SystemColors.ControlText;
        mainLayout.Name = "dje_z76F8FZH6HK88ZLZ_ejd";
        // 
        // itemsList
        // 
        d.ApplyResources(itemsList, "dje_z8SJ8UXEF2E8TBYA_ejd");
        itemsList.BackColor = SystemColors.Window;
        itemsList.Name = "dje_z8SJ8UXEF2E8TBYA_ejd";
        // 
        // addAllPdfsCheckBox
        // 
        d.ApplyResources(addAllPdfsCheckBox, "dje_zK86WQ8HH35FPE3AGQFGW956XU49Q_ejd");
        addAllPdfsCheckBox.Name = "dje_zK86WQ8HH35FPE3AGQFGW956XU49Q_ejd";
        addAllPdfsCheckBox.UseVisualStyleBackColor = true;
        // 
        // addAllImagesCheckBox
        // 
        d.ApplyResources(addAllImagesCheckBox, "dje_z8J89PNFMDDJCXYPNGDAS4_ejd");
        addAllImagesCheckBox.Name = "dje_z8J89PNFMDDJCXYPNGDAS4_ejd";
        addAllImagesCheckBox.UseVisualStyleBackColor = true;
        // 
        // MergeOptionsPanel
        // 
        d.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(mergeGroupBox);
        DoubleBuffered = true;
        Name = "MergeSettingsUC";
        mergeGroupBox.ResumeLayout(false);
        mergeGroupBox.PerformLayout();
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #region Fields

    private GroupBox mergeGroupBox;
    private TableLayoutPanel mainLayout;
    private SubgroupListEditor itemsList;
    private CheckBox addAllPdfsCheckBox;
    private CheckBox addAllImagesCheckBox;
    #endregion
}
