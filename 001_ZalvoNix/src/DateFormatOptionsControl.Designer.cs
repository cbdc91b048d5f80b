using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class DateFormatOptionsControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="Dispose2">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool Dispose2)
    {
        if (Dispose2 && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(Dispose2);
    }

    // <summary> Required method for Designer support - do not modify the contents of this method with the code editor. </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(DateFormatOptionsControl));
        this.mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
        this.searchForCustomsCheckBox = new System.Windows.Forms.CheckBox();
        this.customFormatsTableLayout = new System.Windows.Forms.TableLayoutPanel();
        this.regexTextBox = new System.Windows.Forms.RichTextBox();
        this.fileFormatsLabel = new System.Windows.Forms.Label();
        this.dateFilesLabel = new System.Windows.Forms.Label();
        this.fileFormatsSelectionTableLayout = new System.Windows.Forms.TableLayoutPanel();
        this.dateFormatFilesComboBox = new System.Windows.Forms.ComboBox();
        this.editDatesButton = new System.Windows.Forms.Button();
        this.searchForAnyDateCheckBox = new System.Windows.Forms.CheckBox();
        this.searchForLocaleCheckBox = new System.Windows.Forms.CheckBox();
        this.relevantDatesLabel = new System.Windows.Forms.Label();
        this.equalDatesLabel = new System.Windows.Forms.Label();
        this.regexPanel = new System.Windows.Forms.Panel();
        this.mainTableLayout.SuspendLayout();
        this.customFormatsTableLayout.SuspendLayout();
        this.fileFormatsSelectionTableLayout.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainTableLayout
        // 
        resources.ApplyResources(this.mainTableLayout, "mainTableLayout");
        this.mainTableLayout.Controls.Add(this.searchForCustomsCheckBox, 0, 3);
        this.mainTableLayout.Controls.Add(this.customFormatsTableLayout, 0, 4);
        this.mainTableLayout.Controls.Add(this.searchForAnyDateCheckBox, 0, 2);
        this.mainTableLayout.Controls.Add(this.searchForLocaleCheckBox, 0, 1);
        this.mainTableLayout.Controls.Add(this.relevantDatesLabel, 0, 0);
        this.mainTableLayout.Controls.Add(this.equalDatesLabel, 2, 0);
        this.mainTableLayout.Controls.Add(this.regexPanel, 1, 0);
        this.mainTableLayout.Name = "mainTableLayout";
        // 
        // searchForCustomsCheckBox
        // 
        resources.ApplyResources(this.searchForCustomsCheckBox, "searchForCustomsCheckBox");
        this.searchForCustomsCheckBox.Name = "searchForCustomsCheckBox";
        this.searchForCustomsCheckBox.UseVisualStyleBackColor = true;
        this.searchForCustomsCheckBox.CheckedChanged += new System.EventHandler(this.searchForCustomsCheckBox_CheckedChanged);
        // 
        // customFormatsTableLayout
        // 
        resources.ApplyResources(this.customFormatsTableLayout, "customFormatsTableLayout");
        this.customFormatsTableLayout.Controls.Add(this.regexTextBox, 0, 3);
        this.customFormatsTableLayout.Controls.Add(this.fileFormatsLabel, 0, 2);
        this.customFormatsTableLayout.Controls.Add(this.dateFilesLabel, 0, 0);
        this.customFormatsTableLayout.Controls.Add(this.fileFormatsSelectionTableLayout, 0, 1);
        this.customFormatsTableLayout.Name = "customFormatsTableLayout";
        // 
        // regexTextBox
        // 
        this.regexTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.regexTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        resources.ApplyResources(this.regexTextBox, "regexTextBox");
        this.regexTextBox.ForeColor = System.Drawing.Color.DimGray;
        this.regexTextBox.Name = "regexTextBox";
        this.regexTextBox.ReadOnly = true;
        // 
        // fileFormatsLabel
        // 
        resources.ApplyResources(this.fileFormatsLabel, "fileFormatsLabel");
        this.fileFormatsLabel.Name = "fileFormatsLabel";
        // 
        // dateFilesLabel
        // 
        resources.ApplyResources(this.dateFilesLabel, "dateFilesLabel");
        this.dateFilesLabel.Name = "dateFilesLabel";
        // 
        // fileFormatsSelectionTableLayout
        // 
        resources.ApplyResources(this.fileFormatsSelectionTableLayout, "fileFormatsSelectionTableLayout");
        this.fileFormatsSelectionTableLayout.Controls.Add(this.dateFormatFilesComboBox, 0, 0);
        this.fileFormatsSelectionTableLayout.Controls.Add(this.editDatesButton, 1, 0);
        this.fileFormatsSelectionTableLayout.Name = "fileFormatsSelectionTableLayout";
        // 
        // dateFormatFilesComboBox
        // 
        this.dateFormatFilesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.dateFormatFilesComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.dateFormatFilesComboBox, "dateFormatFilesComboBox");
        this.dateFormatFilesComboBox.Name = "dateFormatFilesComboBox";
        this.dateFormatFilesComboBox.SelectedIndexChanged += new System.EventHandler(this.dateFormatFilesComboBox_SelectedIndexChanged);
        // 
        // editDatesButton
        // 
        resources.ApplyResources(this.editDatesButton, "editDatesButton");
        this.editDatesButton.Name = "editDatesButton";
        this.editDatesButton.UseVisualStyleBackColor = true;
        this.editDatesButton.Click += new System.EventHandler(this.editDatesButton_Click);
        // 
        // searchForAnyDateCheckBox
        // 
        resources.ApplyResources(this.searchForAnyDateCheckBox, "searchForAnyDateCheckBox");
        this.searchForAnyDateCheckBox.Name = "searchForAnyDateCheckBox";
        this.searchForAnyDateCheckBox.UseVisualStyleBackColor = true;
        this.searchForAnyDateCheckBox.CheckedChanged += new System.EventHandler(this.searchForAnyDateCheckBox_CheckedChanged);
        // 
        // searchForLocaleCheckBox
        // 
        resources.ApplyResources(this.searchForLocaleCheckBox, "searchForLocaleCheckBox");
        this.searchForLocaleCheckBox.Name = "searchForLocaleCheckBox";
        this.searchForLocaleCheckBox.UseVisualStyleBackColor = true;
        this.searchForLocaleCheckBox.CheckedChanged += new System.EventHandler(this.searchForLocaleCheckBox_CheckedChanged);
        // 
        // relevantDatesLabel
        // 
        resources.ApplyResources(this.relevantDatesLabel, "relevantDatesLabel");
        this.relevantDatesLabel.ForeColor = System.Drawing.Color.DimGray;
        this.relevantDatesLabel.Name = "relevantDatesLabel";
        // 
        // equalDatesLabel
        // 
        resources.ApplyResources(this.equalDatesLabel, "equalDatesLabel");
        this.equalDatesLabel.ForeColor = System.Drawing.Color.DimGray;
        this.equalDatesLabel.Name = "equalDatesLabel";
        this.mainTableLayout.SetRowSpan(this.equalDatesLabel, 5);
        // 
        // regexPanel
        // 
        this.regexPanel.BackColor = System.Drawing.Color.Gainsboro;
        resources.ApplyResources(this.regexPanel, "regexPanel");
        this.regexPanel.Name = "regexPanel";
        this.mainTableLayout.SetRowSpan(this.regexPanel, 5);
        // 
        // DateFormatOptionsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainTableLayout);
        this.Name = "DateFormatSelector";
        this.mainTableLayout.ResumeLayout(false);
        this.mainTableLayout.PerformLayout();
        this.customFormatsTableLayout.ResumeLayout(false);
        this.customFormatsTableLayout.PerformLayout();
        this.fileFormatsSelectionTableLayout.ResumeLayout(false);
        this.fileFormatsSelectionTableLayout.PerformLayout();
        this.ResumeLayout(false);

    }

    private TableLayoutPanel mainTableLayout;
    private CheckBox searchForCustomsCheckBox;
    private TableLayoutPanel customFormatsTableLayout;
    private RichTextBox regexTextBox;
    private Label fileFormatsLabel;
    private Label dateFilesLabel;
    private TableLayoutPanel fileFormatsSelectionTableLayout;
    private ComboBox dateFormatFilesComboBox;
    private Button editDatesButton;
    private CheckBox searchForAnyDateCheckBox;
    private CheckBox searchForLocaleCheckBox;
    private Label relevantDatesLabel;
    private Label equalDatesLabel;
    private Panel regexPanel;
}
