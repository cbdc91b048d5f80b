partial class EmbedAttachmentsControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmbedAttachmentsControl));
        this.tlpi_containerLayout = new System.Windows.Forms.TableLayoutPanel();
        this.control_TaskSettingsSwitch = new TaskTypePicker();
        this.groupBoxAttachments = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        this.listViewAttachments = new System.Windows.Forms.ListView();
        this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
        this.panel1 = new System.Windows.Forms.FlowLayoutPanel();
        this.controlFlatButtonAdd = new System.Windows.Forms.Button();
        this.controlFlatButtonEdit = new System.Windows.Forms.Button();
        this.controlFlatButtonRemove = new System.Windows.Forms.Button();
        this.controlFlatButtonMoveUp = new System.Windows.Forms.Button();
        this.controlFlatButtonMoveDown = new System.Windows.Forms.Button();
        this.checkBoxIncludeAllFilesFromParentFolder = new System.Windows.Forms.CheckBox();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.laAttachmentNamingExists = new System.Windows.Forms.Label();
        this.comboBoxAttachments = new System.Windows.Forms.ComboBox();
        this.control_TaskSettingsStorage = new StorageSettingsControl();
        this.control_TaskSettingsDateManager = new DateExtractionControl();
        this.control_TaskSettingsExecutionManager = new ExecutionSettingsControl();
        this.tlpi_containerLayout.SuspendLayout();
        this.groupBoxAttachments.SuspendLayout();
        this.tableLayoutPanel3.SuspendLayout();
        this.panel1.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        this.SuspendLayout();
        // 
        // tlpi_containerLayout
        // 
        resources.ApplyResources(this.tlpi_containerLayout, "tlpi_containerLayout");
        this.tlpi_containerLayout.Controls.Add(this.control_TaskSettingsSwitch, 0, 0);
        this.tlpi_containerLayout.Controls.Add(this.groupBoxAttachments, 0, 1);
        this.tlpi_containerLayout.Controls.Add(this.control_TaskSettingsStorage, 0, 2);
        this.tlpi_containerLayout.Controls.Add(this.control_TaskSettingsDateManager, 0, 3);
        this.tlpi_containerLayout.Controls.Add(this.control_TaskSettingsExecutionManager, 0, 4);
        this.tlpi_containerLayout.Name = "tlpi_containerLayout";
        // 
        // control_TaskSettingsSwitch
        // 
        resources.ApplyResources(this.control_TaskSettingsSwitch, "control_TaskSettingsTitle");
        this.control_TaskSettingsSwitch.BackColor = System.Drawing.SystemColors.Window;
        this.control_TaskSettingsSwitch.Name = "control_TaskSettingsTitle";
        this.control_TaskSettingsSwitch.SetChangedHandler(null);
        this.control_TaskSettingsSwitch.SetTaskType(PDFShared.Classes.TaskSettings.Types.Print);
        // 
        // groupBoxAttachments
        // 
        resources.ApplyResources(this.groupBoxAttachments, "groupBoxAttachments");
        this.groupBoxAttachments.Controls.Add(this.tableLayoutPanel3);
        this.groupBoxAttachments.Name = "groupBoxAttachments";
        this.groupBoxAttachments.TabStop = false;
        // 
        // tableLayoutPanel3
        // 
        resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
        this.tableLayoutPanel3.Controls.Add(this.listViewAttachments, 0, 0);
        this.tableLayoutPanel3.Controls.Add(this.panel1, 1, 0);
        this.tableLayoutPanel3.Controls.Add(this.checkBoxIncludeAllFilesFromParentFolder, 0, 1);
        this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 0, 2);
        this.tableLayoutPanel3.Name = "tableLayoutPanel3";
        // 
        // listViewAttachments
        // 
        this.listViewAttachments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeaderFileName,
        this.columnHeaderDescription});
        resources.ApplyResources(this.listViewAttachments, "listViewAttachments");
        this.listViewAttachments.FullRowSelect = true;
        this.listViewAttachments.GridLines = true;
        this.listViewAttachments.Name = "listViewAttachments";
        this.listViewAttachments.UseCompatibleStateImageBehavior = false;
        this.listViewAttachments.View = System.Windows.Forms.View.Details;
        this.listViewAttachments.SelectedIndexChanged += new System.EventHandler(this.listViewEmails_SelectedIndexChanged);
        this.listViewAttachments.DoubleClick += new System.EventHandler(this.listViewAttachments_DoubleClick);
        this.listViewAttachments.Resize += new System.EventHandler(this.listViewAttachments_Resize);
        // 
        // columnHeaderFileName
        // 
        resources.ApplyResources(this.columnHeaderFileName, "columnHeaderFileName");
        // 
        // columnHeaderDescription
        // 
        resources.ApplyResources(this.columnHeaderDescription, "columnHeaderDescription");
        // 
        // panel1
        // 
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Controls.Add(this.controlFlatButtonAdd);
        this.panel1.Controls.Add(this.controlFlatButtonEdit);
        this.panel1.Controls.Add(this.controlFlatButtonRemove);
        this.panel1.Controls.Add(this.controlFlatButtonMoveUp);
        this.panel1.Controls.Add(this.controlFlatButtonMoveDown);
        this.panel1.Name = "panel1";
        // 
        // controlFlatButtonAdd
        // 
        resources.ApplyResources(this.controlFlatButtonAdd, "controlFlatButtonAdd");
        this.controlFlatButtonAdd.Name = "controlFlatButtonAdd";
        this.controlFlatButtonAdd.UseVisualStyleBackColor = true;
        this.controlFlatButtonAdd.Click += new System.EventHandler(this.controlFlatButtonAdd_Click);
        // 
        // controlFlatButtonEdit
        // 
        resources.ApplyResources(this.controlFlatButtonEdit, "controlFlatButtonEdit");
        this.controlFlatButtonEdit.Name = "controlFlatButtonEdit";
        this.controlFlatButtonEdit.UseVisualStyleBackColor = true;
        this.controlFlatButtonEdit.Click += new System.EventHandler(this.controlFlatButtonEdit_Click);
        // 
        // controlFlatButtonRemove
        // 
        resources.ApplyResources(this.controlFlatButtonRemove, "controlFlatButtonRemove");
        this.controlFlatButtonRemove.Name = "controlFlatButtonRemove";
        this.controlFlatButtonRemove.UseVisualStyleBackColor = true;
        this.controlFlatButtonRemove.Click += new System.EventHandler(this.controlFlatButtonRemove_Click);
        // 
        // controlFlatButtonMoveUp
        // 
        resources.ApplyResources(this.controlFlatButtonMoveUp, "controlFlatButtonMoveUp");
        this.controlFlatButtonMoveUp.Name = "controlFlatButtonMoveUp";
        this.controlFlatButtonMoveUp.UseVisualStyleBackColor = true;
        this.controlFlatButtonMoveUp.Click += new System.EventHandler(this.controlFlatButtonMoveUp_Click);
        // 
        // controlFlatButtonMoveDown
        // 
        resources.ApplyResources(this.controlFlatButtonMoveDown, "controlFlatButtonMoveDown");
        this.controlFlatButtonMoveDown.Name = "controlFlatButtonMoveDown";
        this.controlFlatButtonMoveDown.UseVisualStyleBackColor = true;
        this.controlFlatButtonMoveDown.Click += new System.EventHandler(this.controlFlatButtonMoveDown_Click);
        // 
        // checkBoxIncludeAllFilesFromParentFolder
        // 
        resources.ApplyResources(this.checkBoxIncludeAllFilesFromParentFolder, "checkBoxIncludeAllFilesFromParentFolder");
        this.tableLayoutPanel3.SetColumnSpan(this.checkBoxIncludeAllFilesFromParentFolder, 2);
        this.checkBoxIncludeAllFilesFromParentFolder.Name = "checkBoxIncludeAllFilesFromParentFolder";
        this.checkBoxIncludeAllFilesFromParentFolder.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
        this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel2, 2);
        this.tableLayoutPanel2.Controls.Add(this.laAttachmentNamingExists, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this.comboBoxAttachments, 1, 0);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        // 
        // laAttachmentNamingExists
        // 
        resources.ApplyResources(this.laAttachmentNamingExists, "laAttachmentNamingExists");
        this.laAttachmentNamingExists.Name = "laAttachmentNamingExists";
        // 
        // comboBoxAttachments
        // 
        resources.ApplyResources(this.comboBoxAttachments, "comboBoxAttachments");
        this.comboBoxAttachments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxAttachments.FormattingEnabled = true;
        this.comboBoxAttachments.Name = "comboBoxAttachments";
        // 
        // control_TaskSettingsStorage
        // 
        resources.ApplyResources(this.control_TaskSettingsStorage, "control_TaskSettingsStorage");
        this.control_TaskSettingsStorage.BackColor = System.Drawing.SystemColors.Window;
        this.control_TaskSettingsStorage.Name = "control_TaskSettingsStorage";
        this.control_TaskSettingsStorage.SetTaskType(PDFShared.Classes.TaskSettings.Types.Print);
        // 
        // control_TaskSettingsDateManager
        // 
        resources.ApplyResources(this.control_TaskSettingsDateManager, "control_TaskSettingsDateManager");
        this.control_TaskSettingsDateManager.BackColor = System.Drawing.SystemColors.Window;
        this.control_TaskSettingsDateManager.Name = "control_TaskSettingsDateManager";
        this.control_TaskSettingsDateManager.SetTaskType(PDFShared.Classes.TaskSettings.Types.Print);
        // 
        // control_TaskSettingsExecutionManager
        // 
        resources.ApplyResources(this.control_TaskSettingsExecutionManager, "control_TaskSettingsExecutionManager");
        this.control_TaskSettingsExecutionManager.BackColor = System.Drawing.SystemColors.Window;
        this.control_TaskSettingsExecutionManager.Name = "control_TaskSettingsExecutionManager";
        this.control_TaskSettingsExecutionManager.SetTaskType(PDFShared.Classes.TaskSettings.Types.Print);
        // 
        // EmbedAttachmentsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tlpi_containerLayout);
        this.Name = "Control_TaskSettingsEmbedAttachments";
        this.Load += new System.EventHandler(this.Control_TaskSettingsEmbedAttachments_Load);
        this.tlpi_containerLayout.ResumeLayout(false);
        this.tlpi_containerLayout.PerformLayout();
        this.groupBoxAttachments.ResumeLayout(false);
        this.groupBoxAttachments.PerformLayout();
        this.tableLayoutPanel3.ResumeLayout(false);
        this.tableLayoutPanel3.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpi_containerLayout;
    private TaskTypePicker control_TaskSettingsSwitch;
    private System.Windows.Forms.GroupBox groupBoxAttachments;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.ListView listViewAttachments;
    private System.Windows.Forms.ColumnHeader columnHeaderFileName;
    private System.Windows.Forms.ColumnHeader columnHeaderDescription;
    private System.Windows.Forms.FlowLayoutPanel panel1;
    private System.Windows.Forms.Button controlFlatButtonAdd;
    private System.Windows.Forms.Button controlFlatButtonEdit;
    private System.Windows.Forms.Button controlFlatButtonRemove;
    private System.Windows.Forms.Button controlFlatButtonMoveUp;
    private System.Windows.Forms.Button controlFlatButtonMoveDown;
    private System.Windows.Forms.CheckBox checkBoxIncludeAllFilesFromParentFolder;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.Label laAttachmentNamingExists;
    private System.Windows.Forms.ComboBox comboBoxAttachments;
    private StorageSettingsControl control_TaskSettingsStorage;
    private DateExtractionControl control_TaskSettingsDateManager;
    private ExecutionSettingsControl control_TaskSettingsExecutionManager;
}
