using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes;

partial class FileGroupEditor
{
    #region Designer generated code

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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileGroupEditor));
        this.labelTitleFormText = new System.Windows.Forms.Label();
        this.tabcontrolSubGroup = new System.Windows.Forms.TabControl();
        this.tabpageGeneral = new System.Windows.Forms.TabPage();
        this.toolstripSubGroup = new ScalableToolStrip();
        this.toolbuttonAddSubgroup = new System.Windows.Forms.ToolStripButton();
        this.tablelayoutpanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.labelUserDefined = new System.Windows.Forms.Label();
        this.labelSubgroupCount = new System.Windows.Forms.Label();
        this.labelSubgroup = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.groupboxGlobalGroup = new System.Windows.Forms.GroupBox();
        this.tablelayoutChallengeSettings = new System.Windows.Forms.TableLayoutPanel();
        this.checkboxPrimaryGroupCanContainMultipleFiles = new System.Windows.Forms.CheckBox();
        this.panelGlobalGroup = new System.Windows.Forms.TableLayoutPanel();
        this.tablelayoutpanelWaitForCompletion = new System.Windows.Forms.TableLayoutPanel();
        this.comboboxCreationDateDeviation = new System.Windows.Forms.ComboBox();
        this.labelCreationDateDeviation = new System.Windows.Forms.Label();
        this.numericupdownCreationDateMaxDeviation = new System.Windows.Forms.NumericUpDown();
        this.tablelayoutpanelCreationDateDeviation = new System.Windows.Forms.TableLayoutPanel();
        this.labelWaitingTimeText = new System.Windows.Forms.Label();
        this.labelSeconds2 = new System.Windows.Forms.Label();
        this.numericupdownWaitForCompletion = new System.Windows.Forms.NumericUpDown();
        this.labelMaxAbweichung = new System.Windows.Forms.Label();
        this.checkboxSecondariesFilesIndividually = new System.Windows.Forms.CheckBox();
        this.checkboxExtendTaskExecutionToPrimarySubgroup = new System.Windows.Forms.CheckBox();
        this.labelPrimaryGroup = new System.Windows.Forms.Label();
        this.dataextractionrulesRules = new RuleSelectorControl();
        this.checkboxIncludeAlreadyKnownFiles = new System.Windows.Forms.CheckBox();
        this.insightsTesterTabPage = new System.Windows.Forms.TabPage();
        this.insightTrackerTest = new FileGroupPreview();
        this.panelOutputLocations = new System.Windows.Forms.Panel();
        this.tabcontrolSubGroup.SuspendLayout();
        this.tabpageGeneral.SuspendLayout();
        this.toolstripSubGroup.SuspendLayout();
        this.tablelayoutpanelMain.SuspendLayout();
        this.groupboxGlobalGroup.SuspendLayout();
        this.tablelayoutChallengeSettings.SuspendLayout();
        this.panelGlobalGroup.SuspendLayout();
        this.tablelayoutpanelWaitForCompletion.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericupdownCreationDateMaxDeviation)).BeginInit();
        this.tablelayoutpanelCreationDateDeviation.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericupdownWaitForCompletion)).BeginInit();
        this.insightsTesterTabPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // labelTitleFormText
        // 
        this.labelTitleFormText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.labelTitleFormText, "labelTitleFormText");
        this.labelTitleFormText.ForeColor = System.Drawing.Color.DimGray;
        this.labelTitleFormText.Name = "labelTitleFormText";
        // 
        // tabcontrolSubGroup
        // 
        this.tabcontrolSubGroup.Controls.Add(this.tabpageGeneral);
        this.tabcontrolSubGroup.Controls.Add(this.insightsTesterTabPage);
        resources.ApplyResources(this.tabcontrolSubGroup, "tabcontrolSubGroup");
        this.tabcontrolSubGroup.Name = "tabcontrolSubGroup";
        this.tabcontrolSubGroup.SelectedIndex = 0;
        this.tabcontrolSubGroup.SelectedIndexChanged += new System.EventHandler(this.tabcontrolSubGroup_SelectedIndexChanged);
        // 
        // tabpageGeneral
        // 
        this.tabpageGeneral.BackColor = System.Drawing.SystemColors.Window;
        this.tabpageGeneral.Controls.Add(this.tablelayoutpanelMain);
        this.tabpageGeneral.Controls.Add(this.toolstripSubGroup);
        resources.ApplyResources(this.tabpageGeneral, "tabpageGeneral");
        this.tabpageGeneral.Name = "tabpageGeneral";
        // 
        // toolstripSubGroup
        // 
        this.toolstripSubGroup.SetClickActivation(true);
        this.toolstripSubGroup.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolstripSubGroup.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.toolstripSubGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolbuttonAddSubgroup});
        resources.ApplyResources(this.toolstripSubGroup, "toolstripSubGroup");
        this.toolstripSubGroup.Name = "toolstripSubGroup";
        // 
        // toolbuttonAddSubgroup
        // 
        this.toolbuttonAddSubgroup.Image = ImageResources.GetBitmap25401231();
        resources.ApplyResources(this.toolbuttonAddSubgroup, "toolbuttonAddSubgroup");
        this.toolbuttonAddSubgroup.Name = "toolbuttonAddSubgroup";
        this.toolbuttonAddSubgroup.Click += new System.EventHandler(this.buttonAddSubgroup_Click);
        // 
        // tablelayoutpanelMain
        // 
        resources.ApplyResources(this.tablelayoutpanelMain, "tablelayoutpanelMain");
        this.tablelayoutpanelMain.Controls.Add(this.labelUserDefined, 0, 4);
        this.tablelayoutpanelMain.Controls.Add(this.labelSubgroupCount, 0, 3);
        this.tablelayoutpanelMain.Controls.Add(this.labelSubgroup, 0, 2);
        this.tablelayoutpanelMain.Controls.Add(this.label3, 0, 5);
        this.tablelayoutpanelMain.Controls.Add(this.groupboxGlobalGroup, 0, 1);
        this.tablelayoutpanelMain.Name = "tablelayoutpanelMain";
        // 
        // labelUserDefined
        // 
        resources.ApplyResources(this.labelUserDefined, "labelUserDefined");
        this.labelUserDefined.ForeColor = System.Drawing.Color.DimGray;
        this.labelUserDefined.Name = "labelUserDefined";
        // 
        // labelSubgroupCount
        // 
        resources.ApplyResources(this.labelSubgroupCount, "labelSubgroupCount");
        this.labelSubgroupCount.ForeColor = System.Drawing.Color.DimGray;
        this.labelSubgroupCount.Name = "labelSubgroupCount";
        // 
        // labelSubgroup
        // 
        resources.ApplyResources(this.labelSubgroup, "labelSubgroup");
        this.labelSubgroup.ForeColor = System.Drawing.Color.DimGray;
        this.labelSubgroup.Name = "labelSubgroup";
        // 
        // label3
        // 
        resources.ApplyResources(this.label3, "label3");
        this.label3.ForeColor = System.Drawing.Color.DimGray;
        this.label3.Name = "label3";
        // 
        // groupboxGlobalGroup
        // 
        resources.ApplyResources(this.groupboxGlobalGroup, "groupboxGlobalGroup");
        this.groupboxGlobalGroup.Controls.Add(this.tablelayoutChallengeSettings);
        this.groupboxGlobalGroup.Name = "groupboxGlobalGroup";
        this.groupboxGlobalGroup.TabStop = false;
        // 
        // tablelayoutChallengeSettings
        // 
        resources.ApplyResources(this.tablelayoutChallengeSettings, "tablelayoutChallengeSettings");
        this.tablelayoutChallengeSettings.Controls.Add(this.checkboxPrimaryGroupCanContainMultipleFiles, 0, 0);
        this.tablelayoutChallengeSettings.Controls.Add(this.panelGlobalGroup, 0, 1);
        this.tablelayoutChallengeSettings.Name = "tablelayoutChallengeSettings";
        // 
        // checkboxPrimaryGroupCanContainMultipleFiles
        // 
        resources.ApplyResources(this.checkboxPrimaryGroupCanContainMultipleFiles, "checkboxPrimaryGroupCanContainMultipleFiles");
        this.checkboxPrimaryGroupCanContainMultipleFiles.Name = "checkboxPrimaryGroupCanContainMultipleFiles";
        this.checkboxPrimaryGroupCanContainMultipleFiles.UseVisualStyleBackColor = true;
        this.checkboxPrimaryGroupCanContainMultipleFiles.CheckedChanged += new System.EventHandler(this.checkboxPrimaryGroupCanContainMultipleFiles_CheckedChanged);
        // 
        // panelGlobalGroup
        // 
        resources.ApplyResources(this.panelGlobalGroup, "panelGlobalGroup");
        this.panelGlobalGroup.Controls.Add(this.tablelayoutpanelWaitForCompletion, 0, 4);
        this.panelGlobalGroup.Controls.Add(this.tablelayoutpanelCreationDateDeviation, 0, 2);
        this.panelGlobalGroup.Controls.Add(this.labelMaxAbweichung, 0, 3);
        this.panelGlobalGroup.Controls.Add(this.checkboxSecondariesFilesIndividually, 0, 5);
        this.panelGlobalGroup.Controls.Add(this.checkboxExtendTaskExecutionToPrimarySubgroup, 0, 7);
        this.panelGlobalGroup.Controls.Add(this.labelPrimaryGroup, 0, 0);
        this.panelGlobalGroup.Controls.Add(this.dataextractionrulesRules, 0, 1);
        this.panelGlobalGroup.Controls.Add(this.checkboxIncludeAlreadyKnownFiles, 0, 6);
        this.panelGlobalGroup.Name = "panelGlobalGroup";
        // 
        // tablelayoutpanelWaitForCompletion
        // 
        resources.ApplyResources(this.tablelayoutpanelWaitForCompletion, "tablelayoutpanelWaitForCompletion");
        this.tablelayoutpanelWaitForCompletion.Controls.Add(this.comboboxCreationDateDeviation, 0, 0);
        this.tablelayoutpanelWaitForCompletion.Controls.Add(this.labelCreationDateDeviation, 2, 0);
        this.tablelayoutpanelWaitForCompletion.Controls.Add(this.numericupdownCreationDateMaxDeviation, 1, 0);
        this.tablelayoutpanelWaitForCompletion.Name = "tablelayoutpanelWaitForCompletion";
        // 
        // comboboxCreationDateDeviation
        // 
        this.comboboxCreationDateDeviation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboboxCreationDateDeviation.FormattingEnabled = true;
        resources.ApplyResources(this.comboboxCreationDateDeviation, "comboboxCreationDateDeviation");
        this.comboboxCreationDateDeviation.Name = "comboboxCreationDateDeviation";
        this.comboboxCreationDateDeviation.SelectedIndexChanged += new System.EventHandler(this.comboboxCreationDateDeviation_SelectedIndexChanged);
        // 
        // labelCreationDateDeviation
        // 
        resources.ApplyResources(this.labelCreationDateDeviation, "labelCreationDateDeviation");
        this.labelCreationDateDeviation.Name = "labelCreationDateDeviation";
        // 
        // numericupdownCreationDateMaxDeviation
        // 
        resources.ApplyResources(this.numericupdownCreationDateMaxDeviation, "numericupdownCreationDateMaxDeviation");
        this.numericupdownCreationDateMaxDeviation.Maximum = new decimal(new int[] {
        1000000,
        0,
        0,
        0});
        this.numericupdownCreationDateMaxDeviation.Name = "numericupdownCreationDateMaxDeviation";
        // 
        // tablelayoutpanelCreationDateDeviation
        // 
        resources.ApplyResources(this.tablelayoutpanelCreationDateDeviation, "tablelayoutpanelCreationDateDeviation");
        this.tablelayoutpanelCreationDateDeviation.Controls.Add(this.labelWaitingTimeText, 0, 0);
        this.tablelayoutpanelCreationDateDeviation.Controls.Add(this.labelSeconds2, 2, 0);
        this.tablelayoutpanelCreationDateDeviation.Controls.Add(this.numericupdownWaitForCompletion, 1, 0);
        this.tablelayoutpanelCreationDateDeviation.Name = "tablelayoutpanelCreationDateDeviation";
        // 
        // labelWaitingTimeText
        // 
        resources.ApplyResources(this.labelWaitingTimeText, "labelWaitingTimeText");
        this.labelWaitingTimeText.Name = "labelWaitingTimeText";
        // 
        // labelSeconds2
        // 
        resources.ApplyResources(this.labelSeconds2, "labelSeconds2");
        this.labelSeconds2.Name = "labelSeconds2";
        // 
        // numericupdownWaitForCompletion
        // 
        resources.ApplyResources(this.numericupdownWaitForCompletion, "numericupdownWaitForCompletion");
        this.numericupdownWaitForCompletion.Maximum = new decimal(new int[] {
        100000,
        0,
        0,
        0});
        this.numericupdownWaitForCompletion.Name = "numericupdownWaitForCompletion";
        // 
        // labelMaxAbweichung
        // 
        resources.ApplyResources(this.labelMaxAbweichung, "labelMaxAbweichung");
        this.labelMaxAbweichung.Name = "labelMaxAbweichung";
        // 
        // checkboxSecondariesFilesIndividually
        // 
        resources.ApplyResources(this.checkboxSecondariesFilesIndividually, "checkboxSecondariesFilesIndividually");
        this.checkboxSecondariesFilesIndividually.Name = "checkboxSecondariesFilesIndividually";
        this.checkboxSecondariesFilesIndividually.UseVisualStyleBackColor = true;
        this.checkboxSecondariesFilesIndividually.CheckedChanged += new System.EventHandler(this.checkboxSecondariesFilesIndividually_CheckedChanged);
        // 
        // checkboxExtendTaskExecutionToPrimarySubgroup
        // 
        resources.ApplyResources(this.checkboxExtendTaskExecutionToPrimarySubgroup, "checkboxExtendTaskExecutionToPrimarySubgroup");
        this.checkboxExtendTaskExecutionToPrimarySubgroup.Name = "checkboxExtendTaskExecutionToPrimarySubgroup";
        this.checkboxExtendTaskExecutionToPrimarySubgroup.UseVisualStyleBackColor = true;
        // 
        // labelPrimaryGroup
        // 
        resources.ApplyResources(this.labelPrimaryGroup, "labelPrimaryGroup");
        this.labelPrimaryGroup.Name = "labelPrimaryGroup";
        // 
        // dataextractionrulesRules
        // 
        resources.ApplyResources(this.dataextractionrulesRules, "dataextractionrulesRules");
        this.dataextractionrulesRules.BackColor = System.Drawing.SystemColors.Window;
        this.dataextractionrulesRules.Name = "dataextractionrulesRules";
        // 
        // checkboxIncludeAlreadyKnownFiles
        // 
        resources.ApplyResources(this.checkboxIncludeAlreadyKnownFiles, "checkboxIncludeAlreadyKnownFiles");
        this.checkboxIncludeAlreadyKnownFiles.Name = "checkboxIncludeAlreadyKnownFiles";
        this.checkboxIncludeAlreadyKnownFiles.UseVisualStyleBackColor = true;
        // 
        // insightsTesterTabPage
        // 
        this.insightsTesterTabPage.Controls.Add(this.insightTrackerTest);
        resources.ApplyResources(this.insightsTesterTabPage, "insightsTesterTabPage");
        this.insightsTesterTabPage.Name = "insightsTesterTabPage";
        this.insightsTesterTabPage.UseVisualStyleBackColor = true;
        // 
        // insightTrackerTest
        // 
        this.insightTrackerTest.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(this.insightTrackerTest, "insightTrackerTest");
        this.insightTrackerTest.Name = "insightTrackerTest";
        // 
        // panelOutputLocations
        // 
        resources.ApplyResources(this.panelOutputLocations, "panelOutputLocations");
        this.panelOutputLocations.Name = "panelOutputLocations";
        // 
        // FileGroupEditor
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tabcontrolSubGroup);
        this.Controls.Add(this.panelOutputLocations);
        this.Controls.Add(this.labelTitleFormText);
        this.Name = "FileGroupEditor";
        this.tabcontrolSubGroup.ResumeLayout(false);
        this.tabpageGeneral.ResumeLayout(false);
        this.tabpageGeneral.PerformLayout();
        this.toolstripSubGroup.ResumeLayout(false);
        this.toolstripSubGroup.PerformLayout();
        this.tablelayoutpanelMain.ResumeLayout(false);
        this.tablelayoutpanelMain.PerformLayout();
        this.groupboxGlobalGroup.ResumeLayout(false);
        this.groupboxGlobalGroup.PerformLayout();
        this.tablelayoutChallengeSettings.ResumeLayout(false);
        this.tablelayoutChallengeSettings.PerformLayout();
        this.panelGlobalGroup.ResumeLayout(false);
        this.panelGlobalGroup.PerformLayout();
        this.tablelayoutpanelWaitForCompletion.ResumeLayout(false);
        this.tablelayoutpanelWaitForCompletion.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericupdownCreationDateMaxDeviation)).EndInit();
        this.tablelayoutpanelCreationDateDeviation.ResumeLayout(false);
        this.tablelayoutpanelCreationDateDeviation.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericupdownWaitForCompletion)).EndInit();
        this.insightsTesterTabPage.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label labelTitleFormText;
    private System.Windows.Forms.TabControl tabcontrolSubGroup;
    private System.Windows.Forms.TabPage tabpageGeneral;
    private ScalableToolStrip toolstripSubGroup;
    private System.Windows.Forms.ToolStripButton toolbuttonAddSubgroup;
    private System.Windows.Forms.TableLayoutPanel tablelayoutpanelMain;
    private System.Windows.Forms.Label labelUserDefined;
    private System.Windows.Forms.Label labelSubgroupCount;
    private System.Windows.Forms.Label labelSubgroup;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.GroupBox groupboxGlobalGroup;
    private System.Windows.Forms.TableLayoutPanel tablelayoutChallengeSettings;
    private System.Windows.Forms.CheckBox checkboxPrimaryGroupCanContainMultipleFiles;
    private System.Windows.Forms.TableLayoutPanel panelGlobalGroup;
    private System.Windows.Forms.TableLayoutPanel tablelayoutpanelWaitForCompletion;
    private System.Windows.Forms.ComboBox comboboxCreationDateDeviation;
    private System.Windows.Forms.Label labelCreationDateDeviation;
    private System.Windows.Forms.NumericUpDown numericupdownCreationDateMaxDeviation;
    private System.Windows.Forms.TableLayoutPanel tablelayoutpanelCreationDateDeviation;
    private System.Windows.Forms.Label labelWaitingTimeText;
    private System.Windows.Forms.NumericUpDown numericupdownWaitForCompletion;
    private System.Windows.Forms.Label labelMaxAbweichung;
    private System.Windows.Forms.CheckBox checkboxSecondariesFilesIndividually;
    private System.Windows.Forms.CheckBox checkboxExtendTaskExecutionToPrimarySubgroup;
    private System.Windows.Forms.Label labelPrimaryGroup;
    private RuleSelectorControl dataextractionrulesRules;
    private System.Windows.Forms.CheckBox checkboxIncludeAlreadyKnownFiles;
    private System.Windows.Forms.TabPage insightsTesterTabPage;
    private FileGroupPreview insightTrackerTest;
    private System.Windows.Forms.Label labelSeconds2;
    private System.Windows.Forms.Panel panelOutputLocations;
}
