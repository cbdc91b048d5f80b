using System.ComponentModel;
using System.Windows.Forms;

partial class DateFormatEditor2
{
    private IContainer components = null;
    private TableLayoutPanel mainLayout;
    private CheckBox customFormatCheckBox;
    private TableLayoutPanel customFormatPanel;
    private Label previewLabel;
    private Label formatListLabel;
    private TableLayoutPanel formatListPanel;
    private ComboBox formatListComboBox;
    private Button editFormatsButton;
    private RichTextBox previewTextBox;
    private CheckBox anyFormatCheckBox;
    private CheckBox localeFormatCheckBox;
    private CheckBox monthYearCheckBox;
    private Label customFormatHintLabel;
    private Label headerLabel;
    private Label descriptionLabel;
    private Panel separatorPanel;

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
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(DateFormatEditor2));
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        customFormatCheckBox = new System.Windows.Forms.CheckBox();
        customFormatPanel = new System.Windows.Forms.TableLayoutPanel();
        previewTextBox = new System.Windows.Forms.RichTextBox();
        previewLabel = new System.Windows.Forms.Label();
        formatListLabel = new System.Windows.Forms.Label();
        formatListPanel = new System.Windows.Forms.TableLayoutPanel();
        formatListComboBox = new System.Windows.Forms.ComboBox();
        editFormatsButton = new System.Windows.Forms.Button();
        anyFormatCheckBox = new System.Windows.Forms.CheckBox();
        localeFormatCheckBox = new System.Windows.Forms.CheckBox();
        monthYearCheckBox = new System.Windows.Forms.CheckBox();
        customFormatHintLabel = new System.Windows.Forms.Label();
        headerLabel = new System.Windows.Forms.Label();
        descriptionLabel = new System.Windows.Forms.Label();
        separatorPanel = new System.Windows.Forms.Panel();
        mainLayout.SuspendLayout();
        customFormatPanel.SuspendLayout();
        formatListPanel.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, ResourceStrings.Get(25356024));
        mainLayout.Controls.Add(customFormatCheckBox, 0, 5);
        mainLayout.Controls.Add(customFormatPanel, 0, 6);
        mainLayout.Controls.Add(anyFormatCheckBox, 0, 2);
        mainLayout.Controls.Add(localeFormatCheckBox, 0, 1);
        mainLayout.Controls.Add(monthYearCheckBox, 0, 3);
        mainLayout.Controls.Add(customFormatHintLabel, 0, 4);
        mainLayout.Controls.Add(headerLabel, 0, 0);
        mainLayout.Controls.Add(descriptionLabel, 2, 0);
        mainLayout.Controls.Add(separatorPanel, 1, 0);
        mainLayout.Name = ResourceStrings.Get(25356024);
        // 
        // customFormatCheckBox
        // 
        resources.ApplyResources(customFormatCheckBox, ResourceStrings.Get(25168258));
        customFormatCheckBox.Name = ResourceStrings.Get(25168258);
        customFormatCheckBox.UseVisualStyleBackColor = true;
        customFormatCheckBox.CheckedChanged += customFormatCheckBox_CheckedChanged;
        // 
        // customFormatPanel
        // 
        resources.ApplyResources(customFormatPanel, ResourceStrings.Get(25168357));
        customFormatPanel.Controls.Add(previewTextBox, 0, 3);
        customFormatPanel.Controls.Add(previewLabel, 0, 2);
        customFormatPanel.Controls.Add(formatListLabel, 0, 0);
        customFormatPanel.Controls.Add(formatListPanel, 0, 1);
        customFormatPanel.Name = ResourceStrings.Get(25168357);
        // 
        // previewTextBox
        // 
        previewTextBox.BackColor = System.Drawing.SystemColors.Window;
        previewTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(previewTextBox, ResourceStrings.Get(25168336));
        previewTextBox.ForeColor = System.Drawing.Color.DimGray;
        previewTextBox.Name = ResourceStrings.Get(25168336);
        previewTextBox.ReadOnly = true;
        // 
        // previewLabel
        // 
        resources.ApplyResources(previewLabel, ResourceStrings.Get(25356110));
        previewLabel.Name = ResourceStrings.Get(25356110);
        // 
        // formatListLabel
        // 
        resources.ApplyResources(formatListLabel, ResourceStrings.Get(25356138));
        formatListLabel.Name = ResourceStrings.Get(25356138);
        // 
        // formatListPanel
        // 
        resources.ApplyResources(formatListPanel, ResourceStrings.Get(25168191));
        formatListPanel.Controls.Add(formatListComboBox, 0, 0);
        formatListPanel.Controls.Add(editFormatsButton, 1, 0);
        formatListPanel.Name = ResourceStrings.Get(25168191);
        // 
        // formatListComboBox
        // 
        formatListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        formatListComboBox.FormattingEnabled = true;
        resources.ApplyResources(formatListComboBox, ResourceStrings.Get(25168175));
        formatListComboBox.Name = ResourceStrings.Get(25168175);
        formatListComboBox.SelectedIndexChanged += formatListComboBox_SelectedIndexChanged;
        // 
        // editFormatsButton
        // 
        resources.ApplyResources(editFormatsButton, ResourceStrings.Get(25168161));
        editFormatsButton.Name = ResourceStrings.Get(25168161);
        editFormatsButton.UseVisualStyleBackColor = true;
        editFormatsButton.Click += editFormatsButton_Click;
        // 
        // anyFormatCheckBox
        // 
        resources.ApplyResources(anyFormatCheckBox, ResourceStrings.Get(25168140));
        anyFormatCheckBox.Name = ResourceStrings.Get(25168140);
        anyFormatCheckBox.UseVisualStyleBackColor = true;
        anyFormatCheckBox.CheckedChanged += anyFormatCheckBox_CheckedChanged;
        // 
        // localeFormatCheckBox
        // 
        resources.ApplyResources(localeFormatCheckBox, ResourceStrings.Get(25168236));
        localeFormatCheckBox.Name = ResourceStrings.Get(25168236);
        localeFormatCheckBox.UseVisualStyleBackColor = true;
        localeFormatCheckBox.CheckedChanged += localeFormatCheckBox_CheckedChanged;
        // 
        // monthYearCheckBox
        // 
        resources.ApplyResources(monthYearCheckBox, ResourceStrings.Get(25168201));
        monthYearCheckBox.Name = ResourceStrings.Get(25168201);
        monthYearCheckBox.UseVisualStyleBackColor = true;
        monthYearCheckBox.CheckedChanged += monthYearCheckBox_CheckedChanged;
        // 
        // customFormatHintLabel
        // 
        resources.ApplyResources(customFormatHintLabel, ResourceStrings.Get(25168551));
        customFormatHintLabel.ForeColor = System.Drawing.Color.DimGray;
        customFormatHintLabel.Name = ResourceStrings.Get(25168551);
        // 
        // headerLabel
        // 
        resources.ApplyResources(headerLabel, ResourceStrings.Get(25356151));
        headerLabel.ForeColor = System.Drawing.Color.DimGray;
        headerLabel.Name = ResourceStrings.Get(25356151);
        // 
        // descriptionLabel
        // 
        resources.ApplyResources(descriptionLabel, ResourceStrings.Get(25356051));
        descriptionLabel.ForeColor = System.Drawing.Color.DimGray;
        descriptionLabel.Name = ResourceStrings.Get(25356051);
        mainLayout.SetRowSpan(descriptionLabel, 7);
        // 
        // separatorPanel
        // 
        separatorPanel.BackColor = System.Drawing.Color.Gainsboro;
        resources.ApplyResources(separatorPanel, ResourceStrings.Get(25406878));
        separatorPanel.Name = ResourceStrings.Get(25406878);
        mainLayout.SetRowSpan(separatorPanel, 7);
        // 
        // DateFormatEditor2
        // 
        resources.ApplyResources(this, ResourceStrings.Get(25354493));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(mainLayout);
        Name = ResourceStrings.Get(25168528);
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        customFormatPanel.ResumeLayout(false);
        customFormatPanel.PerformLayout();
        formatListPanel.ResumeLayout(false);
        formatListPanel.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
