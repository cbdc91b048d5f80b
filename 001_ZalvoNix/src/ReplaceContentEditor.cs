/*
 * A settings editor for a content-replacement task: it loads a TaskSettingsReplaceContent into its
 * controls and builds a new one back from them. SetTaskSettings fills an ordered list view whose
 * item Tags hold the ReplacementItem objects, and GetTaskSettings reads them back in display
 * order. Add, edit, remove and move buttons change that list through ReplacementDialog, and
 * UpdateButtonStates keeps the buttons in step with the selection. Storage, date and execution
 * options are handed to three child controls, which must receive the task type before they load
 * the profile. The profile kept in currentProfile feeds rule-name lookups, the dialogs and the
 * preview.
 */
using ZalvoNix.Helpers;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._TaskSettings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static ZalvoNix.Helpers.Zentelix;
using ZalvoNix.Interfaces;

public sealed partial class ReplaceContentEditor : UserControl, ITaskSettingsProvider, IGroupBoxProvider, IControlMapProvider
{
    /// <summary>
    /// Null until SetTaskSettings runs. While null, rule names fall back to the "Rule {id}" form
    /// and the preview refuses to open.
    /// </summary>
    private Profile? currentProfile;
    private TaskSettings.Types taskType;
    /// <summary>
    /// True from construction until SetTaskSettings has finished loading every control.
    /// </summary>
    private bool isLoading = true;

    public ReplaceContentEditor()
    {
        InitializeComponent();
    }

    public TaskSettings.Types GetTaskType()
    {
        return taskType;
    }
    public void SetTaskType(TaskSettings.Types value)
    {
        taskType = value;
    }
    /// <summary>
    /// Callback that the Load handler invokes whenever the task type picker reports a change, so a
    /// host can react to the task being switched on or off.
    /// </summary>
    private EventHandler? activeChanged;
    public EventHandler? GetActiveChanged()
    {
        return activeChanged;
    }
    public void SetActiveChanged(EventHandler? value)
    {
        activeChanged = value;
    }
    public bool IsActive()
    {
        return this.taskTypePicker.IsPrimarySelected;
    }
    protected override CreateParams CreateParams
    {
        get
        {
            var cp = base.CreateParams;
            // ORs one extra flag into the extended window style and keeps every style bit that the
            // base class supplies.
            cp.ExStyle |= 0x02000000;
            return cp;
        }
    }
    private void ReplaceContentEditor_Load(object sender, EventArgs e)
    {
        // The handler is combined with the picker's existing delegate rather than replacing it. It
        // raises the active-changed callback with this editor as sender, after a null check so an
        // unset callback is skipped.
        this.taskTypePicker.SetChangedHandler(this.taskTypePicker.GetChangedHandler() + new EventHandler(delegate (object? innerSender, EventArgs innerArgs)
        {
            this.GetActiveChanged()?.Invoke(this, e);
        }));
        // Only ComboBoxes that are direct children of this control are visited. Marking the wheel
        // event handled stops the box from changing its selection while the user scrolls the page.
        foreach (ComboBox comboBox in this.Controls.OfType<ComboBox>())
        {
            comboBox.MouseWheel += delegate (object? wheelSender, MouseEventArgs wheelArgs)
            {
                ((HandledMouseEventArgs)wheelArgs).Handled = true;
            };
        }
    }
    /// <summary>
    /// Builds a fresh settings object on each call. List order becomes the order of Replacements,
    /// and list rows whose Tag is not a ReplacementItem are skipped.
    /// </summary>
    public TaskSettings GetTaskSettings()
    {
        var settings = new TaskSettingsReplaceContent();
        settings.Active = this.taskTypePicker.IsPrimarySelected;
        settings.Replacements.Clear();
        foreach (ListViewItem listItem in this.replacementsListView.Items)
        {
            if (listItem.Tag is ReplacementItem item)
            {
                settings.Replacements.Add(item);
            }
        }
        settings.ReplaceImagesWithPlaceholder = this.replaceImagesCheckBox.Checked;
        // Only the red, green and blue channels are stored. Alpha is dropped, so SetTaskSettings
        // rebuilds the color as fully opaque.
        settings.PlaceholderColorR = this.colorPanel.BackColor.R;
        settings.PlaceholderColorG = this.colorPanel.BackColor.G;
        settings.PlaceholderColorB = this.colorPanel.BackColor.B;
        // NumericUpDown values are decimal and are truncated to int here. Their range is limited
        // to 0 through 10000 by the designer settings.
        settings.PlaceholderMinWidth = (int)this.minWidthNumeric.Value;
        settings.PlaceholderMaxWidth = (int)this.maxWidthNumeric.Value;
        settings.PlaceholderMinHeight = (int)this.minHeightNumeric.Value;
        settings.PlaceholderMaxHeight = (int)this.maxHeightNumeric.Value;
        this.storageSettings.ApplyOutputSettings(settings.StorageManager);
        this.dateExtraction.ApplyDateSettings(settings.DateManager);
        this.executionSettings.WriteSettings(settings.ExecutionManager);
        return settings;
    }
    /// <summary>
    /// Loads in a fixed order: picker, list, image placeholder options, then the three child
    /// controls. Each child gets SetTaskType before it loads, because its own load uses that type.
    /// </summary>
    public void SetTaskSettings(Profile profile, TaskSettings.Types type, TaskSettings taskSettings)
    {
        isLoading = true;
        currentProfile = profile;
        this.taskTypePicker.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.ReplaceContent) ?? string.Empty);
        // The cast result is used without a null check, so taskSettings is expected to be a
        // TaskSettingsReplaceContent.
        var settings = taskSettings as TaskSettingsReplaceContent;
        this.taskTypePicker.IsPrimarySelected = settings.Active;
        this.replacementsListView.Items.Clear();
        foreach (ReplacementItem item in settings.Replacements)
        {
            this.AddReplacementItem(item);
        }
        this.replaceImagesCheckBox.Checked = settings.ReplaceImagesWithPlaceholder;
        this.colorPanel.BackColor = System.Drawing.Color.FromArgb(
            settings.PlaceholderColorR,
            settings.PlaceholderColorG,
            settings.PlaceholderColorB
        );
        // Setting NumericUpDown.Value outside its Minimum/Maximum throws
        // ArgumentOutOfRangeException, so stored sizes must lie within 0 to 10000.
        this.minWidthNumeric.Value = settings.PlaceholderMinWidth;
        this.maxWidthNumeric.Value = settings.PlaceholderMaxWidth;
        this.minHeightNumeric.Value = settings.PlaceholderMinHeight;
        this.maxHeightNumeric.Value = settings.PlaceholderMaxHeight;
        // Called explicitly because assigning Checked raises CheckedChanged only when the value
        // actually changes. Without this call, the enabled states of the placeholder controls
        // could be left from an earlier profile.
        this.UpdatePlaceholderControls();
        this.storageSettings.SetTaskType(GetTaskType());
        this.storageSettings.LoadProfile(profile, settings.StorageManager);
        this.dateExtraction.SetTaskType(GetTaskType());
        this.dateExtraction.LoadDateSettings(settings.DateManager, profile.ExtractionRules);
        this.executionSettings.SetTaskType(GetTaskType());
        this.executionSettings.LoadSettings(profile, settings.ExecutionManager);
        isLoading = false;
        // The list was just rebuilt with nothing selected, so this disables edit, remove and both
        // move buttons.
        this.UpdateButtonStates();
    }
    /// <summary>
    /// An inactive task counts as valid because nothing of it will run. Otherwise all three child
    /// validations must pass, and evaluation stops at the first failure.
    /// </summary>
    public bool IsEnabled(Profile profile)
    {
        if (!this.taskTypePicker.IsPrimarySelected) return true;
        return this.storageSettings.Validate() &&
               this.dateExtraction.IsValid() &&
               this.executionSettings.Validate();
    }

    /// <summary>
    /// Appends the replacement count when the task is active. For example, "invoice" with three
    /// list rows becomes "invoice_REP3", and an inactive task returns the name unchanged.
    /// </summary>
    public string Translate(string name)
    {
        if (!this.taskTypePicker.IsPrimarySelected) return name;

        return $"{name}_{"REP"}{this.replacementsListView.Items.Count}";
    }
    /// <summary>
    /// Creates the row with four columns in this order: rule, source, details, scope.
    /// UpdateReplacementItem relies on this order when it writes to sub-items 1 to 3.
    /// </summary>
    private void AddReplacementItem(ReplacementItem item)
    {
        var ruleName = this.GetRuleName(item.RuleId);
        var sourceText = this.GetSourceTypeText(item.SourceType);
        var details = this.GetSourceDetails(item);
        var scopeText = this.GetScopeText(item.Scope);
        var listItem = new ListViewItem(ruleName);
        listItem.SubItems.Add(sourceText);
        listItem.SubItems.Add(details);
        listItem.SubItems.Add(scopeText);
        listItem.Tag = item;
        this.replacementsListView.Items.Add(listItem);
    }
    /// <summary>
    /// Rewrites an existing row in place, so its position and selection are kept. The Tag is
    /// replaced with the object returned by the dialog.
    /// </summary>
    private void UpdateReplacementItem(ListViewItem listItem, ReplacementItem item)
    {
        var ruleName = this.GetRuleName(item.RuleId);
        var sourceText = this.GetSourceTypeText(item.SourceType);
        var details = this.GetSourceDetails(item);
        var scopeText = this.GetScopeText(item.Scope);
        listItem.Text = ruleName;
        listItem.SubItems[1].Text = sourceText;
        listItem.SubItems[2].Text = details;
        listItem.SubItems[3].Text = scopeText;
        listItem.Tag = item;
    }
    /// <summary>
    /// Looks up the extraction rule by Id and takes the first match if ids repeat. When there is no
    /// profile, no rule list or no match, the fallback is "Rule" plus the id, such as "Rule 7".
    /// </summary>
    private string GetRuleName(int ruleId)
    {
        if (currentProfile?.ExtractionRules?.Items == null)
        {
            return $"{"Rule"} {ruleId}";
        }

        return currentProfile.ExtractionRules.Items.FirstOrDefault(rule => rule.General.Id == ruleId)?.General.Name
               ?? $"{"Rule"} {ruleId}";
    }
    /// <summary>
    /// Known source types map to a title-cased localized label. An unknown enum value falls back to
    /// its ToString name.
    /// </summary>
    private string GetSourceTypeText(ReplacementSourceType sourceType)
    {
        switch (sourceType)
        {
            case ReplacementSourceType.CsvLookup:
                return Application.CurrentCulture.TextInfo.ToTitleCase(strings.General_DynamicQueryList);
            case ReplacementSourceType.RandomFromList:
                return Application.CurrentCulture.TextInfo.ToTitleCase(strings.TaskTypes_ReplaceContent_RandomList);
            case ReplacementSourceType.Sequential:
                return Application.CurrentCulture.TextInfo.ToTitleCase(strings.TaskTypes_ReplaceContent_Sequential);
            case ReplacementSourceType.RandomNumber:
                return Application.CurrentCulture.TextInfo.ToTitleCase(strings.TaskTypes_ReplaceContent_RandomNumber);
            case ReplacementSourceType.DateTime:
                return Application.CurrentCulture.TextInfo.ToTitleCase(strings.TaskTypes_ReplaceContent_DateTime);
            case ReplacementSourceType.FixedText:
                return Application.CurrentCulture.TextInfo.ToTitleCase(strings.TaskTypes_ReplaceContent_FixedText);
            default:
                return sourceType.ToString();
        }
    }

    /// <summary>
    /// Builds the details column from the fields that apply to each source type. For example,
    /// Sequential with start 100 and increment 5 shows "100 + 5", RandomNumber shows the digit
    /// count followed by the localized digits label, and fixed text appears in double quotes.
    /// </summary>
    private string GetSourceDetails(ReplacementItem item)
    {
        switch (item.SourceType)
        {
            case ReplacementSourceType.CsvLookup:
                return item.DynamicQueryListName;
            case ReplacementSourceType.RandomFromList:
                return Path.GetFileName(item.RandomListPath);
            case ReplacementSourceType.Sequential:
                return $"{item.SequentialStart} + {item.SequentialIncrement}";
            case ReplacementSourceType.RandomNumber:
                return $"{item.RandomNumberDigits} {Application.CurrentCulture.TextInfo.ToTitleCase(strings.TaskTypes_ReplaceContent_Digits)}";
            case ReplacementSourceType.DateTime:
                return item.DateTimeFormat;
            case ReplacementSourceType.FixedText:
                return "\"" + item.FixedText + "\"";
            default:
                return string.Empty;
        }
    }
    private string GetScopeText(ReplacementScope scope)
    {
        switch (scope)
        {
            case ReplacementScope.AllOccurrencesInDocument:
                return Application.CurrentCulture.TextInfo.ToTitleCase(strings.TaskTypes_ReplaceContent_DocLevelRep);
            case ReplacementScope.SingleOccurrence:
                return Application.CurrentCulture.TextInfo.ToTitleCase(strings.TaskTypes_ReplaceContent_DocLevelOnce);
            case ReplacementScope.AllPagesAtSamePosition:
                return Application.CurrentCulture.TextInfo.ToTitleCase(strings.TaskTypes_ReplaceContent_PageLevel);
            default:
                return scope.ToString();
        }
    }
    /// <summary>
    /// Edit and the move buttons need exactly one selected row, while remove accepts any number.
    /// With three rows and row 2 selected, move up is enabled and move down is not, because index 2
    /// equals Count - 1.
    /// </summary>
    private void UpdateButtonStates()
    {
        this.editButton.Enabled = this.replacementsListView.SelectedItems.Count == 1;
        this.removeButton.Enabled = this.replacementsListView.SelectedItems.Count > 0;
        this.moveUpButton.Enabled = this.replacementsListView.SelectedItems.Count == 1 &&
                                    this.replacementsListView.SelectedIndices[0] > 0;
        this.moveDownButton.Enabled = this.replacementsListView.SelectedItems.Count == 1 &&
                                      this.replacementsListView.SelectedIndices[0] <
                                      this.replacementsListView.Items.Count - 1;
    }
    private void AddButton_Click(object sender, EventArgs e)
    {
        // The dialog gets the profile so it can offer its rules. A new item is appended only when
        // the user confirms with OK.
        using (var dialog = new ReplacementDialog())
        {
            dialog.SetProfile(this.currentProfile);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.AddReplacementItem(dialog.GetResultItem());
            }
        }
    }
    private void EditButton_Click(object sender, EventArgs e)
    {
        if (this.replacementsListView.SelectedItems.Count != 1) return;
        var listItem = this.replacementsListView.SelectedItems[0];
        // The dialog is pre-filled from the stored item. On OK, the row is updated where it stands
        // instead of being appended.
        if (listItem.Tag is ReplacementItem item)
        {
            using (var dialog = new ReplacementDialog())
            {
                dialog.SetProfile(this.currentProfile);
                dialog.ApplyItem(item);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.UpdateReplacementItem(listItem, dialog.GetResultItem());
                }
            }
        }
    }
    private void RemoveButton_Click(object sender, EventArgs e)
    {
        foreach (ListViewItem listItem in this.replacementsListView.SelectedItems)
        {
            this.replacementsListView.Items.Remove(listItem);
        }
        this.UpdateButtonStates();
    }
    private void MoveUpButton_Click(object sender, EventArgs e)
    {
        if (this.replacementsListView.SelectedItems.Count != 1) return;
        var index = this.replacementsListView.SelectedIndices[0];
        if (index > 0)
        {
            var listItem = this.replacementsListView.Items[index];
            // Moves the row by removing it and reinserting it one place earlier, so index 2 ends
            // up at 1. Reselecting it keeps the selection on the moved row, which allows repeated
            // clicks.
            this.replacementsListView.Items.RemoveAt(index);
            this.replacementsListView.Items.Insert(index - 1, listItem);
            listItem.Selected = true;
        }
        this.UpdateButtonStates();
    }
    private void MoveDownButton_Click(object sender, EventArgs e)
    {
        if (this.replacementsListView.SelectedItems.Count != 1) return;
        var index = this.replacementsListView.SelectedIndices[0];
        if (index < this.replacementsListView.Items.Count - 1)
        {
            var listItem = this.replacementsListView.Items[index];
            this.replacementsListView.Items.RemoveAt(index);
            // Mirror of the move-up step: index 1 of three rows is reinserted at 2, and the row is
            // selected again.
            this.replacementsListView.Items.Insert(index + 1, listItem);
            listItem.Selected = true;
        }
        this.UpdateButtonStates();
    }
    private void ReplacementsListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.UpdateButtonStates();
    }
    /// <summary>
    /// A double-click follows the same path as the edit button, including the single-selection
    /// check.
    /// </summary>
    private void ReplacementsListView_DoubleClick(object sender, EventArgs e)
    {
        this.EditButton_Click(sender, e);
    }
    private void ReplacementsListView_Resize(object sender, EventArgs e)
    {
        // Leaves room for a vertical scrollbar and then gives each of the four columns a quarter.
        // With 400 pixels remaining, each column is 100 wide; with 401, the int cast truncates
        // 100.25 to 100.
        var width = this.replacementsListView.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
        this.ruleColumnHeader.Width = (int)(width * 0.25);
        this.sourceColumnHeader.Width = (int)(width * 0.25);
        this.detailsColumnHeader.Width = (int)(width * 0.25);
        this.scopeColumnHeader.Width = (int)(width * 0.25);
    }
    private void PreviewButton_Click(object sender, EventArgs e)
    {
        // The preview needs at least one example file in the profile and at least one list row
        // carrying a ReplacementItem. Otherwise it shows an information message and returns.
        if (this.currentProfile == null || !this.currentProfile.ExampleFiles.Any())
        {
            MessageBox.Show(strings.TaskTypes_ReplaceContent_ExampleFileMissing, strings.msgBox_Information_Title, MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return;
        }
        var items = new List<ReplacementItem>();
        foreach (ListViewItem listItem in this.replacementsListView.Items)
        {
            if (listItem.Tag is ReplacementItem item)
            {
                items.Add(item);
            }
        }
        if (items.Count == 0)
        {
            MessageBox.Show(strings.TaskTypes_ReplaceContent_NoReplacementItems, strings.msgBox_Information_Title, MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return;
        }
        // Receives the items in list order and is shown modally, owned by the containing form.
        using (var previewForm = new ReplacementPreviewForm(this.currentProfile.ExampleFiles, items, this.currentProfile))
        {
            previewForm.ShowDialog(this.ParentForm);
        }
    }

    /// <summary>
    /// Each group-box accessor passes through to one child control: options come from the storage
    /// settings, output from the date extraction, and filter from the execution settings.
    /// </summary>
    public GroupBox GetOptionsGroupBox()
    {
        return this.storageSettings.GetGroupBox();
    }
    public GroupBox GetOutputGroupBox()
    {
        return this.dateExtraction.GetGroupBox();
    }
    public GroupBox GetFilterGroupBox()
    {
        return this.executionSettings.GetGroupBox();
    }
    /// <summary>
    /// Holds a single entry, keyed by the localized extraction-rules label, that points to the
    /// replacements group box.
    /// </summary>
    public Dictionary<string, Control?> GetControlMap()
    {
        return new Dictionary<string, Control?>
        {
            [strings.General_ExtractionRules] = this.replacementsGroupBox
        };
    }
    private void ReplaceImagesCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        this.UpdatePlaceholderControls();
    }
    /// <summary>
    /// Every color and size control follows the checkbox, so placeholder options can only be edited
    /// while image replacement is on.
    /// </summary>
    private void UpdatePlaceholderControls()
    {
        var enabled = this.replaceImagesCheckBox.Checked;
        this.colorLabel.Enabled = enabled;
        this.colorPanel.Enabled = enabled;
        this.chooseColorButton.Enabled = enabled;
        this.sizeLabel.Enabled = enabled;
        this.minWidthLabel.Enabled = enabled;
        this.minWidthNumeric.Enabled = enabled;
        this.maxWidthLabel.Enabled = enabled;
        this.maxWidthNumeric.Enabled = enabled;
        this.minHeightLabel.Enabled = enabled;
        this.minHeightNumeric.Enabled = enabled;
        this.maxHeightLabel.Enabled = enabled;
        this.maxHeightNumeric.Enabled = enabled;
    }
    private void ChooseColorButton_Click(object sender, EventArgs e)
    {
        // The dialog opens on the current panel color. Cancelling leaves the panel unchanged, and
        // GetTaskSettings later reads the chosen color from the panel's BackColor.
        using (var dialog = new ColorDialog())
        {
            dialog.Color = this.colorPanel.BackColor;
            dialog.FullOpen = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.colorPanel.BackColor = dialog.Color;
            }
        }
    }
}
