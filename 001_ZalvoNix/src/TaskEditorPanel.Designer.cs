sealed partial class TaskEditorPanel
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskEditorPanel));
        this.panel_Content = new System.Windows.Forms.TableLayoutPanel();
        this.panel_ProgramTask = new ProgramTaskControl();
        this.panel_DateOptions = new DateOptionsControl();
        this.panel_Splitting = new SplittingSettingsEditor();
        this.panel_ExtractOptions = new ExtractOptionsPanel();
        this.panel_OutputNaming = new OutputNamingControl();
        this.panel_Attachment = new AttachmentEditorControl();
        this.panel_TaskType = new TaskTypeSelector();
        this.panel_Merge = new MergePanel();
        this.panel_Ocr = new OcrSettingsPanel();
        this.panel_Move = new MovePanel();
        this.panel_Copy = new CopyAdditionalFilesPage();
        this.panel_Content.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel_Content
        // 
        resources.ApplyResources(this.panel_Content, "panel_Content");
        this.panel_Content.Controls.Add(this.panel_ProgramTask, 0, 10);
        this.panel_Content.Controls.Add(this.panel_DateOptions, 0, 9);
        this.panel_Content.Controls.Add(this.panel_Splitting, 0, 5);
        this.panel_Content.Controls.Add(this.panel_ExtractOptions, 0, 3);
        this.panel_Content.Controls.Add(this.panel_OutputNaming, 0, 2);
        this.panel_Content.Controls.Add(this.panel_Attachment, 0, 1);
        this.panel_Content.Controls.Add(this.panel_TaskType, 0, 0);
        this.panel_Content.Controls.Add(this.panel_Merge, 0, 4);
        this.panel_Content.Controls.Add(this.panel_Ocr, 0, 6);
        this.panel_Content.Controls.Add(this.panel_Move, 0, 7);
        this.panel_Content.Controls.Add(this.panel_Copy, 0, 8);
        this.panel_Content.Name = "panel_Content";
        // 
        // panel_ProgramTask
        // 
        resources.ApplyResources(this.panel_ProgramTask, "panel_AddOns");
        this.panel_ProgramTask.BackColor = System.Drawing.SystemColors.Window;
        this.panel_ProgramTask.Name = "panel_AddOns";
        this.panel_ProgramTask.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // panel_DateOptions
        // 
        resources.ApplyResources(this.panel_DateOptions, "panel_SaveAttachmentType");
        this.panel_DateOptions.BackColor = System.Drawing.SystemColors.Window;
        this.panel_DateOptions.Name = "panel_SaveAttachmentType";
        this.panel_DateOptions.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // panel_Splitting
        // 
        resources.ApplyResources(this.panel_Splitting, "panel_TaskSplittingMode");
        this.panel_Splitting.BackColor = System.Drawing.SystemColors.Window;
        this.panel_Splitting.Name = "panel_TaskSplittingMode";
        this.panel_Splitting.SetChangedHandler(null);
        // 
        // panel_ExtractOptions
        // 
        resources.ApplyResources(this.panel_ExtractOptions, "panel_TaskMergingMode");
        this.panel_ExtractOptions.BackColor = System.Drawing.SystemColors.Window;
        this.panel_ExtractOptions.Name = "panel_TaskMergingMode";
        this.panel_ExtractOptions.SetCollectiveFileChanged(null);
        this.panel_ExtractOptions.SetFileFormatChanged(null);
        // 
        // panel_OutputNaming
        // 
        resources.ApplyResources(this.panel_OutputNaming, "panel_CopyMode");
        this.panel_OutputNaming.BackColor = System.Drawing.SystemColors.Window;
        this.panel_OutputNaming.Name = "panel_CopyMode";
        this.panel_OutputNaming.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // panel_Attachment
        // 
        resources.ApplyResources(this.panel_Attachment, "panel_SaveExtractType");
        this.panel_Attachment.BackColor = System.Drawing.SystemColors.Window;
        this.panel_Attachment.Name = "panel_SaveExtractType";
        this.panel_Attachment.SetAttachmentChanged(null);
        // 
        // panel_TaskType
        // 
        this.panel_TaskType.SetTaskActive(false);
        resources.ApplyResources(this.panel_TaskType, "panel_OCR");
        this.panel_TaskType.BackColor = System.Drawing.SystemColors.Window;
        this.panel_TaskType.Name = "panel_OCR";
        this.panel_TaskType.SetChangedHandler(null);
        this.panel_TaskType.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // panel_Merge
        // 
        resources.ApplyResources(this.panel_Merge, "panel_MoveMode");
        this.panel_Merge.BackColor = System.Drawing.SystemColors.Window;
        this.panel_Merge.Name = "panel_MoveMode";
        // 
        // panel_Ocr
        // 
        resources.ApplyResources(this.panel_Ocr, "panel_OutputFile");
        this.panel_Ocr.BackColor = System.Drawing.SystemColors.Window;
        this.panel_Ocr.Name = "panel_OutputFile";
        // 
        // panel_Move
        // 
        resources.ApplyResources(this.panel_Move, "panel_InputFolder");
        this.panel_Move.BackColor = System.Drawing.SystemColors.Window;
        this.panel_Move.Name = "panel_InputFolder";
        // 
        // panel_Copy
        // 
        resources.ApplyResources(this.panel_Copy, "checkbox_Active");
        this.panel_Copy.BackColor = System.Drawing.SystemColors.Window;
        this.panel_Copy.Name = "checkbox_Active";
        // 
        // TaskEditorPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.panel_Content);
        this.DoubleBuffered = true;
        this.Name = "TaskSelectionControl";
        this.Load += new System.EventHandler(this.TaskSelectionControl_Load);
        this.panel_Content.ResumeLayout(false);
        this.panel_Content.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
    private OutputNamingControl panel_OutputNaming;
    private TaskTypeSelector panel_TaskType;
    private DateOptionsControl panel_DateOptions;
    private System.Windows.Forms.TableLayoutPanel panel_Content;
    private ProgramTaskControl panel_ProgramTask;
    private AttachmentEditorControl panel_Attachment;
    private ExtractOptionsPanel panel_ExtractOptions;
    private SplittingSettingsEditor panel_Splitting;
    private MergePanel panel_Merge;
    private OcrSettingsPanel panel_Ocr;
    private MovePanel panel_Move;
    private CopyAdditionalFilesPage panel_Copy;
}
