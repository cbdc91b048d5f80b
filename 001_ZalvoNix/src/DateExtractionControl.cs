/*
 * Edits two date settings held by a DateManager, one for the creation date and one for the
 * modification date. Each has a checkbox and a drop-down list of date sources. LoadDateSettings
 * fills both lists from DateManager.GetDateTypes for the current task type and extraction rules,
 * then restores the saved checkbox states and list entries. ApplyDateSettings writes the checkbox
 * states and the selected tuples back into a DateManager. Call SetTaskType before
 * LoadDateSettings, because _taskType feeds every GetDateTypes call.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using PDFShared.Classes._Data;
using PDFShared.Classes;
using TaskSettings = PDFShared.Classes.TaskSettings;
using ZalvoNix.Interfaces;

public sealed partial class DateExtractionControl : UserControl, IGroupBoxSource
{
    /// <summary>
    /// Holds the enum's default value until SetTaskType runs, and the lists offered depend on it.
    /// </summary>
    private TaskSettings.Types _taskType;

    public DateExtractionControl()
    {
        InitializeComponent();
    }

    public TaskSettings.Types GetTaskType()
    {
        return _taskType;
    }

    public void SetTaskType(TaskSettings.Types taskType)
    {
        _taskType = taskType;
    }

    public void ApplyDateSettings(DateManager dateManager)
    {
        // A null selection, from an empty list or no chosen entry, resets the target to not
        // updating, OriginalDate and rule id -1, whatever the checkbox shows.
        if (ComboBox_CreationDate.SelectedValue == null)
        {
            dateManager.CreationDate.UpdateDate = false;
            dateManager.CreationDate.DateType = DateManager.DateTypes.OriginalDate;
            dateManager.CreationDate.RuleIdOfExtractedDate = -1;
        }
        else
        {
            // The combo binds ValueMember "Id" on IdLabelPair entries built from the same tuple
            // type, so SelectedValue unboxes straight to that tuple; changing the tuple's element
            // types in InitializeDateComboBoxes breaks this cast at runtime.
            var creationDateSettings = ((DateManager.DateTypes DateType, int RuleId, string PreviewText))ComboBox_CreationDate.SelectedValue;
            // UpdateDate follows the checkbox, but the selected type and rule id are stored even
            // when the box is unchecked.
            dateManager.CreationDate.UpdateDate = CheckBox_CreationDate.Checked;
            dateManager.CreationDate.DateType = creationDateSettings.DateType;
            dateManager.CreationDate.RuleIdOfExtractedDate = creationDateSettings.RuleId;
        }

        if (ComboBox_ModificationDate.SelectedValue == null)
        {
            dateManager.ModificationDate.UpdateDate = false;
            dateManager.ModificationDate.DateType = DateManager.DateTypes.OriginalDate;
            dateManager.ModificationDate.RuleIdOfExtractedDate = -1;
        }
        else
        {
            var modificationSettings = ((DateManager.DateTypes DateType, int RuleId, string PreviewText))ComboBox_ModificationDate.SelectedValue;
            dateManager.ModificationDate.UpdateDate = CheckBox_ModificationDate.Checked;
            dateManager.ModificationDate.DateType = modificationSettings.DateType;
            dateManager.ModificationDate.RuleIdOfExtractedDate = modificationSettings.RuleId;
        }
    }

    public void LoadDateSettings(
        DateManager dateManager,
        DataExtractionRules alphaDataExtractionRules
    )
    {
        // The lists are rebound first, so the SelectedIndex assignments below index into the
        // entries that GetDateTypes returns again. This relies on both calls yielding the same
        // entries in the same order.
        InitializeDateComboBoxes(alphaDataExtractionRules);

        CheckBox_CreationDate.Checked = dateManager.CreationDate.UpdateDate;
        CheckBox_ModificationDate.Checked = dateManager.ModificationDate.UpdateDate;

        // The third element stays empty because the match below compares only DateType and RuleId.
        var selectedCreationDateSetting = (
            dateManager.CreationDate.DateType,
            dateManager.CreationDate.RuleIdOfExtractedDate,
            string.Empty
        );
        var possibleCreationDates = DateManager
            .GetDateTypes(_taskType, DateManager.Targets.CreationDate, alphaDataExtractionRules)
            .ToList();
        // The saved entry is restored only when the box is checked. Otherwise the list keeps the
        // index that binding gave it.
        if (CheckBox_CreationDate.Checked)
        {
            var selected_entry = possibleCreationDates
                .FirstOrDefault(
                    forDateType =>
                        forDateType.DateType == selectedCreationDateSetting.DateType
                        && forDateType.RuleId == selectedCreationDateSetting.RuleIdOfExtractedDate
                );
            // For example, if the saved rule id is 3 and the list holds a matching tuple at
            // position 2, the index becomes 2. With no match, FirstOrDefault gives the default
            // tuple and IndexOf usually returns -1. That leaves no selection, which
            // ApplyDateSettings then reads as null.
            ComboBox_CreationDate.SelectedIndex = possibleCreationDates.IndexOf(selected_entry);
        }

        var selectedModificationDateSetting = (
            dateManager.ModificationDate.DateType,
            dateManager.ModificationDate.RuleIdOfExtractedDate,
            string.Empty
        );
        var possibleModificationDates = DateManager
            .GetDateTypes(
                _taskType,
                DateManager.Targets.ModificationDate,
                alphaDataExtractionRules
            )
            .ToList();
        if (CheckBox_ModificationDate.Checked)
        {
            var selectedEntry = possibleModificationDates
                .FirstOrDefault(
                    forDateType =>
                        forDateType.DateType == selectedModificationDateSetting.DateType
                        && forDateType.RuleId == selectedModificationDateSetting.RuleIdOfExtractedDate
                );
            ComboBox_ModificationDate.SelectedIndex = possibleModificationDates.IndexOf(
                selectedEntry
            );
        }

        // This runs after the Checked assignments because assigning an unchanged value raises no
        // CheckedChanged, so the lists' enabled state could otherwise be stale.
        EnableDisableDateControlsForChecks();
    }

    public bool IsValid()
    {
        // No condition on the selections is checked, so the control always reports itself valid.
        return true;
    }

    private void InitializeDateComboBoxes(DataExtractionRules alphaDataExtractionRules)
    {
        // The display and value members are set before DataSource, so binding uses Label and Id
        // from the first item on.
        ComboBox_CreationDate.DisplayMember = "Label";
        ComboBox_CreationDate.ValueMember = "Id";
        ComboBox_CreationDate.DataSource = DateManager
            .GetDateTypes(_taskType, DateManager.Targets.CreationDate, alphaDataExtractionRules)
            .Select(
                dateEntry =>
                    new IdLabelPair<(DateManager.DateTypes DateType, int RuleId, string PreviewText), string>(
                        dateEntry,
                        dateEntry.DisplayName
                    )
            )
            .ToList();

        ComboBox_ModificationDate.DisplayMember = "Label";
        ComboBox_ModificationDate.ValueMember = "Id";
        ComboBox_ModificationDate.DataSource = DateManager
            .GetDateTypes(
                _taskType,
                DateManager.Targets.ModificationDate,
                alphaDataExtractionRules
            )
            .Select(
                dateEntry =>
                    new IdLabelPair<(DateManager.DateTypes DateType, int RuleId, string PreviewText), string>(
                        dateEntry,
                        dateEntry.DisplayName
                    )
            )
            .ToList();
    }

    private void CheckBox_CreationDate_CheckedChanged(object sender, EventArgs e)
    {
        EnableDisableDateControlsForChecks();
    }

    private void CheckBox_ModificationDate_CheckedChanged(object sender, EventArgs e)
    {
        EnableDisableDateControlsForChecks();
    }

    /// <summary>
    /// Each list can be changed only while its own checkbox is checked.
    /// </summary>
    private void EnableDisableDateControlsForChecks()
    {
        ComboBox_CreationDate.Enabled = CheckBox_CreationDate.Checked;
        ComboBox_ModificationDate.Enabled = CheckBox_ModificationDate.Checked;
    }

    /// <summary>
    /// Returns the designer-built group box that holds both checkbox and list pairs, as
    /// IGroupBoxSource requires.
    /// </summary>
    public GroupBox GetGroupBox()
    {
        return GroupBox_Settings;
    }
}
