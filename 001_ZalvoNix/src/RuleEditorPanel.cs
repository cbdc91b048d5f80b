/*
 * A panel that edits either the clean-up or the format editing tasks of a DataExtractionRule,
 * depending on the mode, and previews their effect on a sample text. AddRule loads the tasks and
 * the group captions, and SaveRule writes the tasks back to the same part of the rule. LayoutText
 * runs an Editor over the sample and fills the output box with either the result or the first
 * editing error, sizing both boxes from the line count. When the task list reports a change
 * outside loading, the preview is rebuilt from the stored sample and the data-changed handler is
 * raised.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Data._Editing;
// ReSharper disable LocalizableElement

#endregion

public sealed partial class RuleEditorPanel : UserControl, IRuleEditor {
    private ProcessingRules.RuleType _mode; private EventHandler _dataChangedHandler;
    private System.ComponentModel.IContainer components = null;
    private TableLayoutPanel tableLayoutPanel;
    private EditingTaskListControl editingTaskList;
    private SplitContainer splitContainer;
    private GroupBox inputGroupBox;
    private GroupBox outputGroupBox;
    private RichTextBox inputTextBox;
    private RichTextBox outputTextBox;
    /// <summary>
    /// This is true until the first AddRule finishes and again during each AddRule, so assigning
    /// tasks neither rebuilds the preview nor raises a data-changed event.
    /// </summary>
    private bool _isLoading = true;
    private string _sampleText = string.Empty;

    public RuleEditorPanel() { InitializeComponent(); }
    public ProcessingRules.RuleType GetMode() { return _mode; }
    public void SetMode(ProcessingRules.RuleType value) { _mode = value; }
    public EventHandler GetDataChangedHandler() { return _dataChangedHandler; }
    public void SetDataChangedHandler(EventHandler value) { _dataChangedHandler = value; }

    private void RuleEditorPanel_Load(object sender, EventArgs e) {
        // InitializeComponent has already set the list's change handler to null, so this
        // subscription made on Load is the one added by this panel.
        editingTaskList.SetChangeHandler(
         editingTaskList.GetChangeHandler() +
         EditingTasks_Changed);
    }

    public void SaveRule(DataExtractionRule rule) {
        if (GetMode() == ProcessingRules.RuleType.CleanUp)
            rule.CleanUp.EditingTasks = editingTaskList.Tasks;
        else rule.Format.EditingTasks = editingTaskList.Tasks;
    }

    public void AddRule(DataExtractionRule rule) {
        _isLoading = true;
        // The captions follow the mode. Clean-up shows original text in and cleaned-up text out;
        // format shows cleaned-up text in and formatted text out.
        if (GetMode() == ProcessingRules.RuleType.CleanUp) {
            editingTaskList.Tasks = rule.CleanUp.EditingTasks;
            inputGroupBox.Text = ResourceStrings.OriginalText();
            outputGroupBox.Text = ResourceStrings.CleanedUpText();
        } else {
            editingTaskList.Tasks = rule.Format.EditingTasks;
            inputGroupBox.Text = ResourceStrings.CleanedUpText();
            outputGroupBox.Text = ResourceStrings.FormattedText();
        }
        _isLoading = false;
    }

    public bool ContainsRule(DataExtractionRule rule) { return true; }
    public string Translate(string value) { return value; }

    public void LayoutText(string text, out string adjustedText) {
        text = text ?? string.Empty;
        // The fallback of 15 pixels is replaced by the measured height of a sample string drawn in
        // the panel font.
        int lineHeight = 15;
        using (var graphics = CreateGraphics())
            lineHeight = Convert.ToInt32(graphics.MeasureString(ResourceStrings2.Lookup(-734827464), Font).Height);

        // The sample is kept so that EditingTasks_Changed can rebuild the preview later without
        // the caller supplying it again.
        _sampleText = inputTextBox.Text = text;

        // Two strings are first replaced by a third, and the text is then split on that third
        // string. The number of pieces is used as the line count.
        var lineCount =
         (text ?? string.Empty)
            .Replace(ResourceStrings2.Lookup(-734826441), ResourceStrings2.Lookup(-734826434))
            .Replace(ResourceStrings2.Lookup(-734826042), ResourceStrings2.Lookup(-734826434)).Split(
             new[] {ResourceStrings2.Lookup(-734826434)}, StringSplitOptions.None).Length;
        // For example, 3 lines at 15 pixels give a split container of (3+2)*15 = 75 pixels plus
        // the scroll bar height minus 5, and an input box of 45 pixels plus the scroll bar height
        // plus 3.
        splitContainer.Height = Math.Max(1, lineCount + 2) * lineHeight +
                                SystemInformation.HorizontalScrollBarHeight - 5;
        inputTextBox.Height =
         Math.Max(1, lineCount) * lineHeight +
         SystemInformation.HorizontalScrollBarHeight + 3;

        inputTextBox.Select(0, text.Length);
        inputTextBox.SelectionBackColor = Color.FromArgb(232, 232, 232);
        inputTextBox.Select(0, 0);

        var editor = new Editor();
        // adjustedText is assigned before any error check, so the out value is set even when an
        // error is shown instead.
        adjustedText = editor.GetAdjustedString(text,
         editingTaskList.Tasks, GetMode() == ProcessingRules.RuleType.CleanUp);
        // Only one error is shown, and primary errors take precedence over secondary ones.
        if (editor.PrimaryEditingErrors.Any()) {
            outputTextBox.Text =
             ResourceStrings.EditingError() + ResourceStrings2.Lookup(-734790157) +
             EditingTask.GetPrimaryTaskPartsDescription(editor.PrimaryEditingErrors.First());
        } else if (editor.SecondaryEditingErrors.Any()) {
            outputTextBox.Text =
             ResourceStrings.EditingError() + ResourceStrings2.Lookup(-734790157) +
             EditingTask.GetFullSecondaryTaskPartsDescription(editor.SecondaryEditingErrors.First());
        }

        if (editor.PrimaryEditingErrors.Any() ||
            editor.SecondaryEditingErrors.Any()) {
            splitContainer.Height = Math.Max(splitContainer.Height, 30);
            outputTextBox.Height = Math.Max(1, lineCount) * lineHeight;

            outputTextBox.Select(0, outputTextBox.Text.Length);
            outputTextBox.SelectionBackColor = Color.FromArgb(243, 232, 232);
            outputTextBox.Select(0, 0);
            // Returning early keeps the error message and its tinted shading from being replaced
            // by the adjusted text.
            return;
        }

        // Here the text is split on the separator alone, without the replacements applied to the
        // input.
        lineCount = (adjustedText ?? string.Empty).Split(
         new[] {ResourceStrings2.Lookup(-734826434)}, StringSplitOptions.None).Length;
        outputTextBox.Text = adjustedText;
        splitContainer.Height = Math.Max(splitContainer.Height,
         (lineCount + 2) * lineHeight);
        outputTextBox.Height =
         Math.Max(1, lineCount) * lineHeight +
         SystemInformation.HorizontalScrollBarHeight + 3;
        // The output box is never shorter than the input box.
        outputTextBox.Height =
         Math.Max(outputTextBox.Height, inputTextBox.Height);

        outputTextBox.Select(0, (adjustedText ?? string.Empty).Length);
        outputTextBox.SelectionBackColor = Color.FromArgb(232, 232, 232);
        outputTextBox.Select(0, 0);
    }

    private void EditingTasks_Changed(object sender, EventArgs e) {
        // Changes raised while AddRule assigns the tasks are ignored here.
        if (_isLoading) return;

        // The adjusted text is not used; only the preview boxes are refreshed before the owner is
        // notified.
        LayoutText(_sampleText, out var adjustedText);

        GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) { components.Dispose(); }

        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        var resources = new ComponentResourceManager(typeof(RuleEditorPanel));
        tableLayoutPanel = new TableLayoutPanel();
        editingTaskList = new EditingTaskListControl();
        splitContainer = new SplitContainer();
        inputGroupBox = new GroupBox();
        inputTextBox = new RichTextBox();
        outputGroupBox = new GroupBox();
        outputTextBox = new RichTextBox();
        tableLayoutPanel.SuspendLayout();
        ((ISupportInitialize) splitContainer).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        inputGroupBox.SuspendLayout();
        outputGroupBox.SuspendLayout();
        SuspendLayout();

        resources.ApplyResources(tableLayoutPanel, ResourceStrings2.Lookup(-734791046));
        tableLayoutPanel.Controls.Add(editingTaskList, 0, 1);
        tableLayoutPanel.Controls.Add(splitContainer, 0, 0);
        tableLayoutPanel.Name = ResourceStrings2.Lookup(-734791046);

        resources.ApplyResources(editingTaskList, ResourceStrings2.Lookup(-734827069));
        editingTaskList.BackColor = SystemColors.Window;
        editingTaskList.Name = ResourceStrings2.Lookup(-734827069);
        editingTaskList.SetChangeHandler(null);

        resources.ApplyResources(splitContainer, ResourceStrings2.Lookup(-734827042));
        splitContainer.Name = ResourceStrings2.Lookup(-734827042);

        resources.ApplyResources(splitContainer.Panel1, ResourceStrings2.Lookup(-734827026));
        splitContainer.Panel1.Controls.Add(inputGroupBox);

        resources.ApplyResources(splitContainer.Panel2, ResourceStrings2.Lookup(-734827129));
        splitContainer.Panel2.Controls.Add(outputGroupBox);

        resources.ApplyResources(inputGroupBox, ResourceStrings2.Lookup(-734827108));
        inputGroupBox.Controls.Add(inputTextBox);
        inputGroupBox.Name = ResourceStrings2.Lookup(-734827108);
        inputGroupBox.TabStop = false;

        resources.ApplyResources(inputTextBox, ResourceStrings2.Lookup(-734827089));
        inputTextBox.BackColor = SystemColors.Window;
        inputTextBox.BorderStyle = BorderStyle.None;
        inputTextBox.Name = ResourceStrings2.Lookup(-734827089);
        inputTextBox.ReadOnly = true;

        resources.ApplyResources(outputGroupBox, ResourceStrings2.Lookup(-734827079));
        outputGroupBox.Controls.Add(outputTextBox);
        outputGroupBox.Name = ResourceStrings2.Lookup(-734827079);
        outputGroupBox.TabStop = false;

        resources.ApplyResources(outputTextBox, ResourceStrings2.Lookup(-734827189));
        outputTextBox.BackColor = SystemColors.Window;
        outputTextBox.BorderStyle = BorderStyle.None;
        outputTextBox.Name = ResourceStrings2.Lookup(-734827189);
        outputTextBox.ReadOnly = true;

        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(tableLayoutPanel);
        DoubleBuffered = true;
        Name = ResourceStrings2.Lookup(-734827164);
        Load += RuleEditorPanel_Load;

        tableLayoutPanel.ResumeLayout(false);
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel1.PerformLayout();
        splitContainer.Panel2.ResumeLayout(false);
        splitContainer.Panel2.PerformLayout();
        ((ISupportInitialize) splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        inputGroupBox.ResumeLayout(false);
        outputGroupBox.ResumeLayout(false);
        ResumeLayout(false);
    }
}
