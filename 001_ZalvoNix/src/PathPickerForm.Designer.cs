using System;
using System.Windows.Forms;

partial class PathPickerForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PathPickerForm));
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.txt_dynamicUserDisplay = new System.Windows.Forms.Label();
        this.txt_Env_vars_helper_label = new System.Windows.Forms.Label();
        this.btn_File = new System.Windows.Forms.Button();
        this.btn_Folder = new System.Windows.Forms.Button();
        this.btn_Label = new System.Windows.Forms.Label();
        this.pdx_Text_Enter_Data = new System.Windows.Forms.TextBox();
        this.llb_EnvVarsHelper = new System.Windows.Forms.LinkLabel();
        this.tlb_Buttons = new System.Windows.Forms.TableLayoutPanel();
        this.btn_Continue = new System.Windows.Forms.Button();
        this.btn_cancel = new System.Windows.Forms.Button();
        this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.cm_EnvVarsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.mainLayout.SuspendLayout();
        this.tlb_Buttons.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "tableLayoutPanel1");
        this.mainLayout.Controls.Add(this.txt_dynamicUserDisplay, 0, 4);
        this.mainLayout.Controls.Add(this.txt_Env_vars_helper_label, 0, 3);
        this.mainLayout.Controls.Add(this.btn_File, 3, 1);
        this.mainLayout.Controls.Add(this.btn_Folder, 2, 1);
        this.mainLayout.Controls.Add(this.btn_Label, 0, 0);
        this.mainLayout.Controls.Add(this.pdx_Text_Enter_Data, 0, 1);
        this.mainLayout.Controls.Add(this.llb_EnvVarsHelper, 1, 0);
        this.mainLayout.Name = "tableLayoutPanel1";
        // 
        // txt_dynamicUserDisplay
        // 
        resources.ApplyResources(this.txt_dynamicUserDisplay, "txt_dynamicUserDisplay");
        this.mainLayout.SetColumnSpan(this.txt_dynamicUserDisplay, 2);
        this.txt_dynamicUserDisplay.ForeColor = System.Drawing.Color.Gray;
        this.txt_dynamicUserDisplay.Name = "txt_dynamicUserDisplay";
        // 
        // txt_Env_vars_helper_label
        // 
        resources.ApplyResources(this.txt_Env_vars_helper_label, "txt_Env_vars_helper_label");
        this.txt_Env_vars_helper_label.Name = "txt_Env_vars_helper_label";
        // 
        // btn_File
        // 
        resources.ApplyResources(this.btn_File, "btn_File");
        this.btn_File.Name = "btn_File";
        this.btn_File.UseVisualStyleBackColor = true;
        this.btn_File.Click += new System.EventHandler(this.btn_browse_File_Click);
        // 
        // btn_Folder
        // 
        resources.ApplyResources(this.btn_Folder, "btn_Folder");
        this.btn_Folder.Name = "btn_Folder";
        this.btn_Folder.UseVisualStyleBackColor = true;
        this.btn_Folder.Click += new System.EventHandler(this.btn_browse_Folder_Click);
        // 
        // btn_Label
        // 
        resources.ApplyResources(this.btn_Label, "btn_Label");
        this.btn_Label.Name = "btn_Label";
        // 
        // pdx_Text_Enter_Data
        // 
        resources.ApplyResources(this.pdx_Text_Enter_Data, "pdx_Text_Enter_Data");
        this.mainLayout.SetColumnSpan(this.pdx_Text_Enter_Data, 2);
        this.pdx_Text_Enter_Data.Name = "pdx_Text_Enter_Data";
        this.pdx_Text_Enter_Data.TextChanged += new System.EventHandler(this.pdx_Text_Enter_data_TextChanged);
        this.pdx_Text_Enter_Data.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pdx_Text_Enter_data_KeyUp);
        // 
        // llb_EnvVarsHelper
        // 
        resources.ApplyResources(this.llb_EnvVarsHelper, "llb_EnvVarsHelper");
        this.llb_EnvVarsHelper.Name = "llb_EnvVarsHelper";
        this.llb_EnvVarsHelper.TabStop = true;
        this.llb_EnvVarsHelper.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btn_EnvVars_Click);
        this.llb_EnvVarsHelper.MouseUp += new System.Windows.Forms.MouseEventHandler(this.llb_EnvVarsHelper_MouseUp);
        // 
        // tlb_Buttons
        // 
        resources.ApplyResources(this.tlb_Buttons, "tlb_Buttons");
        this.tlb_Buttons.Controls.Add(this.btn_Continue, 1, 0);
        this.tlb_Buttons.Controls.Add(this.btn_cancel, 2, 0);
        this.tlb_Buttons.Name = "tlb_Buttons";
        // 
        // btn_Continue
        // 
        resources.ApplyResources(this.btn_Continue, "btn_Continue");
        this.btn_Continue.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btn_Continue.Name = "btn_Continue";
        this.btn_Continue.UseVisualStyleBackColor = true;
        // 
        // btn_cancel
        // 
        resources.ApplyResources(this.btn_cancel, "btn_cancel");
        this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btn_cancel.Name = "btn_cancel";
        this.btn_cancel.UseVisualStyleBackColor = true;
        // 
        // folderBrowserDialog
        // 
        resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
        // 
        // openFileDialog
        // 
        resources.ApplyResources(this.openFileDialog, "openFileDialog");
        // 
        // cm_EnvVarsMenu
        // 
        resources.ApplyResources(this.cm_EnvVarsMenu, "cm_EnvVarsMenu");
        this.cm_EnvVarsMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.cm_EnvVarsMenu.Name = "cm_EnvVarsMenu";
        // 
        // PathPickerForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.mainLayout);
        this.Controls.Add(this.tlb_Buttons);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = "ctl_TextInOutputSelector";
        this.Shown += new System.EventHandler(this.pdx_Text_Enter_Data_Validated);
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.tlb_Buttons.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }


    #endregion

    private TableLayoutPanel mainLayout;
    private TableLayoutPanel tlb_Buttons;
    private Button btn_Continue;
    private Button btn_cancel;
    private Label txt_dynamicUserDisplay;
    private Label txt_Env_vars_helper_label;
    private Button btn_File;
    private Button btn_Folder;
    private Label btn_Label;
    private TextBox pdx_Text_Enter_Data;
    private LinkLabel llb_EnvVarsHelper;
    private FolderBrowserDialog folderBrowserDialog;
    private OpenFileDialog openFileDialog;
    private ContextMenuStrip cm_EnvVarsMenu;
}
