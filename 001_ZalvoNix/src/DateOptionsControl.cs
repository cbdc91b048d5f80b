/*
 * A WinForms control for choosing, separately for the creation date and the modification date,
 * whether to update the date and which date source to use. LoadSettings fills both drop-down lists
 * from DateManager.GetDateTypes for the current task type and rules, then shows a DateManager's
 * stored choices. SaveSettings writes the selections back to a DateManager. Each checkbox enables
 * or disables its list. Set the task type before LoadSettings, because both lists are built from
 * it.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

public sealed class DateOptionsControl : UserControl
{
    /// <summary>
    /// Passed to every GetDateTypes call; holds the enum's default value until SetTaskType is
    /// called.
    /// </summary>
    TaskSettings.Types taskType;

    private IContainer components;
    private GroupBox groupBox;
    private TableLayoutPanel tableLayoutPanel;
    private ComboBox txbox_CreationDate;
    private ComboBox txbox_ModificationDate;
    private CheckBox ckbox_ModificationDate;
    private CheckBox ckbox_CreationDate;

    public DateOptionsControl()
    {
        InitializeComponent();
    }

    public TaskSettings.Types GetTaskType()
    {
        return taskType;
    }

    public void SetTaskType(TaskSettings.Types en)
    {
        taskType = en;
    }

    public bool ValidateInputs()
    {
        return true;
    }

    private void InitializeComponent()
    {
        var componentResourceManager = new ComponentResourceManager(typeof(DateOptionsControl));
        groupBox = new GroupBox();
        tableLayoutPanel = new TableLayoutPanel();
        txbox_ModificationDate = new ComboBox();
        ckbox_ModificationDate = new CheckBox();
        txbox_CreationDate = new ComboBox();
        ckbox_CreationDate = new CheckBox();
        groupBox.SuspendLayout();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        componentResourceManager.ApplyResources(groupBox, "_groupBox_2");
        groupBox.Controls.Add(tableLayoutPanel);
        groupBox.ForeColor = System.Drawing.Color.Gray;
        groupBox.Name = "_groupBox_2";
        groupBox.TabStop = false;
        componentResourceManager.ApplyResources(tableLayoutPanel, "_tableLayoutPanel_2");
        tableLayoutPanel.Controls.Add(txbox_ModificationDate, 1, 1);
        tableLayoutPanel.Controls.Add(ckbox_ModificationDate, 1, 0);
        tableLayoutPanel.Controls.Add(txbox_CreationDate, 0, 1);
        tableLayoutPanel.Controls.Add(ckbox_CreationDate, 0, 0);
        tableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        tableLayoutPanel.Name = "_tableLayoutPanel_2";
        txbox_ModificationDate.DropDownStyle = ComboBoxStyle.DropDownList;
        txbox_ModificationDate.FormattingEnabled = true;
        componentResourceManager.ApplyResources(txbox_ModificationDate, "_txbox");
        txbox_ModificationDate.Name = "_txbox";
        componentResourceManager.ApplyResources(ckbox_ModificationDate, "_ckbox_8");
        ckbox_ModificationDate.Name = "_ckbox_8";
        ckbox_ModificationDate.UseVisualStyleBackColor = true;
        ckbox_ModificationDate.CheckedChanged += new EventHandler(ModificationDate_CheckedChanged);
        txbox_CreationDate.DropDownStyle = ComboBoxStyle.DropDownList;
        txbox_CreationDate.FormattingEnabled = true;
        componentResourceManager.ApplyResources(txbox_CreationDate, "_txbox_3");
        txbox_CreationDate.Name = "_txbox_3";
        componentResourceManager.ApplyResources(ckbox_CreationDate, "_ckbox_2");
        ckbox_CreationDate.Name = "_ckbox_2";
        ckbox_CreationDate.UseVisualStyleBackColor = true;
        ckbox_CreationDate.CheckedChanged += new EventHandler(CreationDate_CheckedChanged);
        componentResourceManager.ApplyResources(this, "_this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(groupBox);
        DoubleBuffered = true;
        Name = "_this_2";
        groupBox.ResumeLayout(false);
        groupBox.PerformLayout();
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    public void LoadSettings(DateManager mng, DataExtractionRules rules)
    {
        // The lists are bound first so that the SelectedIndex values set below refer to bound
        // items.
        FillComboBoxes(rules);
        ckbox_CreationDate.Checked = mng.CreationDate.UpdateDate;
        ckbox_ModificationDate.Checked = mng.ModificationDate.UpdateDate;
        var fltCreation = new { Type = mng.CreationDate.DateType, RuleId = mng.CreationDate.RuleIdOfExtractedDate };
        // This recomputes the sequence used in FillComboBoxes, so its indexes match the combo box
        // items only if GetDateTypes yields the same order for the same arguments.
        var creationDates = DateManager.GetDateTypes(GetTaskType(), DateManager.Targets.CreationDate, rules).ToList();
        // When unchecked, the list keeps whatever item the binding selected.
        if (ckbox_CreationDate.Checked)
        {
            // Both date type and rule id must match. If nothing matches, the default tuple is
            // looked up instead, and IndexOf gives -1 unless such a tuple is in the list; -1
            // clears the selection.
            var defSelCre = creationDates.FirstOrDefault(dte => dte.Item1 == fltCreation.Type && dte.Item2 == fltCreation.RuleId);
            txbox_CreationDate.SelectedIndex = creationDates.IndexOf(defSelCre);
        }
        var fltModification = new { Type = mng.ModificationDate.DateType, RuleId = mng.ModificationDate.RuleIdOfExtractedDate };
        var modificationDates = DateManager.GetDateTypes(GetTaskType(), DateManager.Targets.ModificationDate, rules).ToList();
        if (ckbox_ModificationDate.Checked)
        {
            var defSelPro = modificationDates.FirstOrDefault(dte => dte.Item1 == fltModification.Type && dte.Item2 == fltModification.RuleId);
            txbox_ModificationDate.SelectedIndex = modificationDates.IndexOf(defSelPro);
        }
        // Called directly because setting Checked raises CheckedChanged only when the value
        // actually changes.
        UpdateEnabledState();
    }

    public void SaveSettings(DateManager mng)
    {
        // A null value means the list is empty or has no selection; the target is then reset to
        // not updating, OriginalDate and rule id -1.
        if (txbox_CreationDate.SelectedValue == null)
        {
            mng.CreationDate.UpdateDate = false;
            mng.CreationDate.DateType = DateManager.DateTypes.OriginalDate;
            mng.CreationDate.RuleIdOfExtractedDate = -1;
        }
        else
        {
            // Through ValueMember, SelectedValue is the whole (date type, rule id, text) tuple. An
            // unchecked box still saves its type and rule id, with UpdateDate false.
            var tplCreValDto = ((DateManager.DateTypes, int, string))txbox_CreationDate.SelectedValue;
            mng.CreationDate.UpdateDate = ckbox_CreationDate.Checked;
            mng.CreationDate.DateType = tplCreValDto.Item1;
            mng.CreationDate.RuleIdOfExtractedDate = tplCreValDto.Item2;
        }
        if (txbox_ModificationDate.SelectedValue == null)
        {
            mng.ModificationDate.UpdateDate = false;
            mng.ModificationDate.DateType = DateManager.DateTypes.OriginalDate;
            mng.ModificationDate.RuleIdOfExtractedDate = -1;
        }
        else
        {
            var tplModValDto = ((DateManager.DateTypes, int, string))txbox_ModificationDate.SelectedValue;
            mng.ModificationDate.UpdateDate = ckbox_ModificationDate.Checked;
            mng.ModificationDate.DateType = tplModValDto.Item1;
            mng.ModificationDate.RuleIdOfExtractedDate = tplModValDto.Item2;
        }
    }

    private void FillComboBoxes(DataExtractionRules dataExtractionRules)
    {
        txbox_CreationDate.DisplayMember = "Text";
        txbox_CreationDate.ValueMember = "Value";
        // Each item shows the tuple's third element as its text and carries the whole tuple as its
        // value.
        txbox_CreationDate.DataSource = DateManager.GetDateTypes(GetTaskType(), DateManager.Targets.CreationDate, dataExtractionRules).Select(x => new DisplayItem<(DateManager.DateTypes, int, string), string>(x, x.Item3)).ToList();
        txbox_ModificationDate.DisplayMember = "Text";
        txbox_ModificationDate.ValueMember = "Value";
        txbox_ModificationDate.DataSource = DateManager.GetDateTypes(GetTaskType(), DateManager.Targets.ModificationDate, dataExtractionRules).Select(x => new DisplayItem<(DateManager.DateTypes, int, string), string>(x, x.Item3)).ToList();
    }

    private void CreationDate_CheckedChanged(object _, EventArgs __)
    {
        UpdateEnabledState();
    }

    private void ModificationDate_CheckedChanged(object _, EventArgs __)
    {
        UpdateEnabledState();
    }

    private void UpdateEnabledState()
    {
        txbox_CreationDate.Enabled = ckbox_CreationDate.Checked;
        txbox_ModificationDate.Enabled = ckbox_ModificationDate.Checked;
    }

    protected override void Dispose(bool Dispose2)
    {
        // The components container is released only on an explicit dispose, not during
        // finalization.
        if (Dispose2 && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(Dispose2);
    }
}
