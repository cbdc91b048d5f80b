#pragma warning disable

using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class SendEmailSettingsPanel2
{
    /// <summary>
    ///     Required designer variable.
    /// </summary>
    private IContainer components;

    private TableLayoutPanel mainLayout;
    private FlowLayoutPanel chooseSetFlowLayoutPanel;
    private RadioButton cOutlook;
    private LinkLabel llChangeSetting;
    private FlowLayoutPanel customSetFlowLayoutPanel;
    private RadioButton cAdvanced;
    private LinkLabel llAdvanced;
    private CheckBox useTaskFileAsPrimaryAttachmentCheckBox;
    private CheckBox replaceSpecialCharactersInAttachmentNamesCheckBox;

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(SendEmailSettingsPanel2));
        mainLayout = new TableLayoutPanel();
        replaceSpecialCharactersInAttachmentNamesCheckBox = new CheckBox();
        customSetFlowLayoutPanel = new FlowLayoutPanel();
        cAdvanced = new RadioButton();
        llAdvanced = new LinkLabel();
        chooseSetFlowLayoutPanel = new FlowLayoutPanel();
        cOutlook = new RadioButton();
        llChangeSetting = new LinkLabel();
        useTaskFileAsPrimaryAttachmentCheckBox = new CheckBox();
        mainLayout.SuspendLayout();
        customSetFlowLayoutPanel.SuspendLayout();
        chooseSetFlowLayoutPanel.SuspendLayout();
        SuspendLayout();
        //
        // tableLayoutPanel1
        //
        resources.ApplyResources(mainLayout, "tableLayoutPanel1");
        mainLayout.Controls.Add(replaceSpecialCharactersInAttachmentNamesCheckBox, 0, 3);
        mainLayout.Controls.Add(customSetFlowLayoutPanel, 0, 1);
        mainLayout.Controls.Add(chooseSetFlowLayoutPanel, 0, 0);
        mainLayout.Controls.Add(useTaskFileAsPrimaryAttachmentCheckBox, 0, 2);
        mainLayout.Name = "tableLayoutPanel1";
        //
        // replaceSpecialCharactersInAttachmentNamesCheckBox
        //
        resources.ApplyResources(replaceSpecialCharactersInAttachmentNamesCheckBox, "replaceSpecialCharactersInAttachmentNamesCheckBox");
        replaceSpecialCharactersInAttachmentNamesCheckBox.Name = "replaceSpecialCharactersInAttachmentNamesCheckBox";
        replaceSpecialCharactersInAttachmentNamesCheckBox.UseVisualStyleBackColor = true;
        //
        // customSetFlowLayoutPanel
        //
        resources.ApplyResources(customSetFlowLayoutPanel, "customSetFlowLayoutPanel");
        customSetFlowLayoutPanel.Controls.Add(cAdvanced);
        customSetFlowLayoutPanel.Controls.Add(llAdvanced);
        customSetFlowLayoutPanel.Name = "customSetFlowLayoutPanel";
        //
        // cAdvanced
        //
        resources.ApplyResources(cAdvanced, "cAdvanced");
        cAdvanced.Name = "cAdvanced";
        cAdvanced.TabStop = true;
        cAdvanced.UseVisualStyleBackColor = true;
        cAdvanced.CheckedChanged += cAdvanced_CheckedChanged;
        //
        // llAdvanced
        //
        resources.ApplyResources(llAdvanced, "llAdvanced");
        llAdvanced.Name = "llAdvanced";
        llAdvanced.TabStop = true;
        llAdvanced.LinkClicked += llAdvanced_LinkClicked;
        //
        // chooseSetFlowLayoutPanel
        //
        resources.ApplyResources(chooseSetFlowLayoutPanel, "chooseSetFlowLayoutPanel");
        chooseSetFlowLayoutPanel.Controls.Add(cOutlook);
        chooseSetFlowLayoutPanel.Controls.Add(llChangeSetting);
        chooseSetFlowLayoutPanel.Name = "chooseSetFlowLayoutPanel";
        //
        // cOutlook
        //
        resources.ApplyResources(cOutlook, "cOutlook");
        cOutlook.Name = "cOutlook";
        cOutlook.TabStop = true;
        cOutlook.UseVisualStyleBackColor = true;
        cOutlook.CheckedChanged += cOutlook_CheckedChanged;
        //
        // llChangeSetting
        //
        resources.ApplyResources(llChangeSetting, "llChangeSetting");
        llChangeSetting.Name = "llChangeSetting";
        llChangeSetting.TabStop = true;
        llChangeSetting.LinkClicked += llChangeSetting_LinkClicked;
        //
        // useTaskFileAsPrimaryAttachmentCheckBox
        //
        resources.ApplyResources(useTaskFileAsPrimaryAttachmentCheckBox, "useTaskFileAsPrimaryAttachmentCheckBox");
        useTaskFileAsPrimaryAttachmentCheckBox.Name = "useTaskFileAsPrimaryAttachmentCheckBox";
        useTaskFileAsPrimaryAttachmentCheckBox.UseVisualStyleBackColor = true;
        //
        // EmailFaxTaskSettings
        //
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(mainLayout);
        Name = "EmailFaxTaskSettings";
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        customSetFlowLayoutPanel.ResumeLayout(false);
        customSetFlowLayoutPanel.PerformLayout();
        chooseSetFlowLayoutPanel.ResumeLayout(false);
        chooseSetFlowLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }
}
#pragma warning restore
