/*
 * A WinForms user control that edits an ordered list of text-redaction items and the storage,
 * date-extraction and execution settings that go with them. SetTaskSettings fills the list from a
 * TaskSettingsRedactText and keeps the profile. Rule-name lookup, the rule dialog and the preview
 * all read that stored profile. Each list row carries its item in Tag, and GetTaskSettings
 * rebuilds a new settings object from those rows in their on-screen order. The buttons edit the
 * rows in place, and UpdateButtons keeps them enabled only where the current selection allows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._TaskSettings;
using ZalvoNix.Interfaces;
using ZalvoNix;

public sealed class RedactTextSettingsControl : UserControl, ITaskSettingsProvider, IGroupBoxProvider, IControlMapProvider
{
    /// <summary>
    /// Set only by SetTaskSettings. Until then it is null, and every rule name shows as "(id)NOT
    /// FOUND".
    /// </summary>
    PDFShared.Classes.Profile activeProfile;
    PDFShared.Classes.TaskSettings.Types taskType;
    /// <summary>
    /// Callers set this through SetSettingsChanged. It is invoked when the task-type picker reports
    /// a change.
    /// </summary>
    EventHandler settingsChanged;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private TaskTypePicker FeatureFlags;
    private System.Windows.Forms.GroupBox redactTextGroupBox;
    private System.Windows.Forms.TableLayoutPanel redactTextLayout;
    private System.Windows.Forms.ListView itemsListView;
    private System.Windows.Forms.ColumnHeader ruleColumn;
    private System.Windows.Forms.ColumnHeader colorColumn;
    private System.Windows.Forms.ColumnHeader overlayTextColumn;
    private System.Windows.Forms.FlowLayoutPanel buttonPanel;
    private System.Windows.Forms.Button addButton;
    private System.Windows.Forms.Button editButton;
    private System.Windows.Forms.Button removeButton;
    private System.Windows.Forms.Button moveUpButton;
    private System.Windows.Forms.Button moveDownButton;
    private System.Windows.Forms.Button previewButton;
    private StorageSettingsControl storageSettingsControl;
    private DateExtractionControl dateExtractionControl;
    private ExecutionSettingsControl executionSettingsControl;
    bool isLoading = true;

    public RedactTextSettingsControl()
    {
        InitializeComponent();
    }

    public PDFShared.Classes.TaskSettings.Types GetTaskType()
    {
        return taskType;
    }

    public void SetTaskType(PDFShared.Classes.TaskSettings.Types value)
    {
        taskType = value;
    }

    public EventHandler GetSettingsChanged()
    {
        return settingsChanged;
    }

    public void SetSettingsChanged(EventHandler value)
    {
        settingsChanged = value;
    }

    public bool IsActive()
    {
        return FeatureFlags.IsPrimarySelected;
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // Composited painting draws all child windows in one bottom-to-top pass. Together with
            // DoubleBuffered, this cuts flicker while the nested layouts redraw.
            cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
            return cp;
        }
    }

    private void RedactTextSettingsControl_Load(object sender, EventArgs e)
    {
        TaskTypePicker picker = FeatureFlags;
        // The new delegate is combined with the picker's existing handler, so that handler keeps
        // firing. The delegate calls GetSettingsChanged when it runs, not when it is attached, so
        // a handler set later through SetSettingsChanged is still reached.
        picker.SetChangedHandler(picker.GetChangedHandler() + new EventHandler(delegate { GetSettingsChanged()?.Invoke(this, e); }));

        // 添加滚轮事件处理（如用户控件中有ComboBox）
        foreach (ComboBox comboBox in Controls.OfType<ComboBox>())
        {
            // Marking the wheel event handled stops scrolling from changing the combo box value.
            // Only direct children of this control are scanned.
            comboBox.MouseWheel += (s, args) => ((HandledMouseEventArgs)args).Handled = true;
        }
    }

    /// <summary>
    /// Builds a fresh settings object instead of changing the loaded one. Items follow list-view
    /// order, so the move buttons set the saved order. Rows whose Tag is not a RedactTextItem are
    /// skipped.
    /// </summary>
    public TaskSettings GetTaskSettings()
    {
        PDFShared.Classes.TaskSettingsRedactText settings = new PDFShared.Classes.TaskSettingsRedactText();
        settings.Active = FeatureFlags.IsPrimarySelected;
        settings.Items.Clear();
        foreach (ListViewItem listItem in itemsListView.Items)
        {
            if (listItem.Tag is PDFShared.Classes._TaskSettings.RedactTextItem item)
                settings.Items.Add(item);
        }
        // Each embedded control writes its own values into the matching manager of the new
        // settings object.
        storageSettingsControl.ApplyOutputSettings(settings.StorageManager);
        dateExtractionControl.ApplyDateSettings(settings.DateManager);
        executionSettingsControl.WriteSettings(settings.ExecutionManager);
        return settings;
    }

    /// <summary>
    /// taskSettings must be a TaskSettingsRedactText, because any other type gives null from the as
    /// cast and the Active read then throws. profile must not be null either. The profile is stored
    /// before the rows are added so that AddItem can resolve rule names.
    /// </summary>
    public void SetTaskSettings(PDFShared.Classes.Profile profile, PDFShared.Classes.TaskSettings.Types type, PDFShared.Classes.TaskSettings taskSettings)
    {
        isLoading = true;

        activeProfile = profile;

        // The status text is always the RedactText type name, whatever type is passed in.
        FeatureFlags.SetStatusText(PDFShared.Classes.TaskSettings.GetTaskTypeAsString(PDFShared.Classes.TaskSettings.Types.RedactText) ?? string.Empty);

        PDFShared.Classes.TaskSettingsRedactText settings = taskSettings as PDFShared.Classes.TaskSettingsRedactText;

        FeatureFlags.IsPrimarySelected = settings.Active;
        itemsListView.Items.Clear();
        foreach (PDFShared.Classes._TaskSettings.RedactTextItem item in settings.Items)
            AddItem(item);
        // Each embedded control is given the task type before it loads, and the type comes from
        // SetTaskType, not from the type parameter.
        storageSettingsControl.SetTaskType(GetTaskType());
        storageSettingsControl.LoadProfile(profile, settings.StorageManager);
        dateExtractionControl.SetTaskType(GetTaskType());
        dateExtractionControl.LoadDateSettings(settings.DateManager, profile.ExtractionRules);

        executionSettingsControl.SetTaskType(GetTaskType());
        executionSettingsControl.LoadSettings(profile, settings.ExecutionManager);

        isLoading = false;
        // Called last because the list was just cleared and refilled, so the old selection state
        // no longer applies.
        UpdateButtons();
    }

    /// <summary>
    /// An inactive task counts as valid. Otherwise the three checks run left to right, and the
    /// first failure stops the remaining ones.
    /// </summary>
    public bool IsEnabled(PDFShared.Classes.Profile profile)
    {
        if (!FeatureFlags.IsPrimarySelected)
            return true;
        return storageSettingsControl.Validate() &&
            dateExtractionControl.IsValid() &&
            executionSettingsControl.Validate();
    }

    /// <summary>
    /// The incoming text becomes part of the format string, so any braces in it are read as format
    /// items. With three rows, the result ends with "Items in list: 3".
    /// </summary>
    public string Translate(string text)
    {
        if (!FeatureFlags.IsPrimarySelected)
            return text;
        return string.Format(
            text + "The task will change the text in the file(s)." + Environment.NewLine + "Items in list: {0}",
            itemsListView.Items.Count);
    }

    /// <summary>
    /// Columns are rule name, fill color and overlay text, and a null overlay shows as empty. Tag
    /// keeps the item object that GetTaskSettings, edit and preview read back.
    /// </summary>
    private void AddItem(PDFShared.Classes._TaskSettings.RedactTextItem item)
    {
        string ruleName = GetRuleName(item.RuleId);
        string colorText = GetColorDescription(item);
        string overlayText = item.OverlayText ?? string.Empty;
        ListViewItem listItem = new ListViewItem(ruleName);
        listItem.SubItems.Add(colorText);
        listItem.SubItems.Add(overlayText);
        listItem.Tag = item;
        itemsListView.Items.Add(listItem);
    }

    /// <summary>
    /// Writes SubItems[1] and [2], which exist because AddItem created both sub-items.
    /// </summary>
    private void UpdateItem(ListViewItem listItem, PDFShared.Classes._TaskSettings.RedactTextItem item)
    {
        string ruleName = GetRuleName(item.RuleId);
        string colorText = GetColorDescription(item);
        string overlayText = item.OverlayText ?? string.Empty;
        listItem.Text = ruleName;
        listItem.SubItems[1].Text = colorText;
        listItem.SubItems[2].Text = overlayText;
        listItem.Tag = item;
    }

    /// <summary>
    /// If several rules share an id, the first match wins. A missing id such as 7 shows as "(7)NOT
    /// FOUND".
    /// </summary>
    private string GetRuleName(int ruleId)
    {
        // 根据ID查找对应的提取规则并返回其名称
        var xml = activeProfile?.ExtractionRules;
        if (xml?.Items == null) return $@"({ruleId})NOT FOUND"; // 安全访问

        return xml.Items
            .FirstOrDefault(rule => rule.General.Id == ruleId)?.General.Name
            ?? $@"({ruleId})NOT FOUND";
    }

    /// <summary>
    /// Colors are compared with ToArgb because a named color and one built from the same RGB values
    /// are not equal under Color.Equals. For example, (255, 0, 0) matches Red, while (10, 20, 30)
    /// falls through to "Color (10, 20, 30)". Gray here means (128, 128, 128).
    /// </summary>
    private string GetColorDescription(PDFShared.Classes._TaskSettings.RedactTextItem item)
    {
        // 将存储的RGB颜色转换为友好描述信息（如为自定义颜色则返回RGB数值字符串）
        System.Drawing.Color color = System.Drawing.Color.FromArgb(item.FillColorR, item.FillColorG, item.FillColorB);
        if (color.ToArgb() == System.Drawing.Color.Black.ToArgb())
            return "Color " + LocalizedStrings.ColorBlack();
        if (color.ToArgb() == System.Drawing.Color.White.ToArgb())
            return "Color " + LocalizedStrings.ColorWhite();
        if (color.ToArgb() == System.Drawing.Color.Red.ToArgb())
            return "Color " + LocalizedStrings.ColorRed();
        if (color.ToArgb() == System.Drawing.Color.Blue.ToArgb())
            return "Color " + LocalizedStrings.ColorBlue();
        if (color.ToArgb() == System.Drawing.Color.Gray.ToArgb())
            return "Color " + LocalizedStrings.ColorGray();
        return $"Color ({item.FillColorR}, {item.FillColorG}, {item.FillColorB})";
    }

    /// <summary>
    /// Each Count check comes before SelectedIndices[0], so the &amp;&amp; skips indexing when
    /// nothing is selected. For example, with three rows and index 2 selected, Up is enabled and
    /// Down is disabled.
    /// </summary>
    private void UpdateButtons()
    {
        editButton.Enabled = itemsListView.SelectedItems.Count == 1;
        removeButton.Enabled = itemsListView.SelectedItems.Count > 0;
        moveUpButton.Enabled = itemsListView.SelectedItems.Count == 1 &&
            itemsListView.SelectedIndices[0] > 0;
        moveDownButton.Enabled = itemsListView.SelectedItems.Count == 1 &&
            itemsListView.SelectedIndices[0] < (itemsListView.Items.Count - 1);
    }

    /// <summary>
    /// A new rule is appended at the end, and a cancelled dialog leaves the list unchanged.
    /// </summary>
    private void addButton_Click(object sender, EventArgs e)
    {
        using (RedactTextRuleForm form = new RedactTextRuleForm())
        {
            form.SetProfile(activeProfile);
            if (form.ShowDialog() == DialogResult.OK)
                AddItem(form.GetSelectedRule());
        }
    }

    /// <summary>
    /// The dialog starts from the selected item, and OK replaces that row's text and its Tag with
    /// the returned rule.
    /// </summary>
    private void editButton_Click(object sender, EventArgs e)
    {
        if (itemsListView.SelectedItems.Count != 1) return;
        ListViewItem listItem = itemsListView.SelectedItems[0];
        if (listItem.Tag is PDFShared.Classes._TaskSettings.RedactTextItem item)
        {
            using (RedactTextRuleForm form = new RedactTextRuleForm())
            {
                form.SetProfile(activeProfile);
                form.SetSelectedRule(item);
                if (form.ShowDialog() == DialogResult.OK)
                    UpdateItem(listItem, form.GetSelectedRule());
            }
        }
    }

    /// <summary>
    /// MultiSelect is false, so at most one row is removed.
    /// </summary>
    private void removeButton_Click(object sender, EventArgs e)
    {
        foreach (ListViewItem listItem in itemsListView.SelectedItems)
            itemsListView.Items.Remove(listItem);
        UpdateButtons();
    }

    /// <summary>
    /// Removing the row clears its selection, so it is reselected after being inserted one place
    /// higher. For example, index 2 moves to index 1.
    /// </summary>
    private void moveUpButton_Click(object sender, EventArgs e)
    {
        if (itemsListView.SelectedItems.Count != 1) return;
        int index = itemsListView.SelectedIndices[0];
        if (index > 0)
        {
            ListViewItem listItem = itemsListView.Items[index];
            itemsListView.Items.RemoveAt(index);
            itemsListView.Items.Insert(index - 1, listItem);
            listItem.Selected = true;
        }
        UpdateButtons();
    }

    /// <summary>
    /// Works like move-up in the other direction. The last row cannot move down.
    /// </summary>
    private void moveDownButton_Click(object sender, EventArgs e)
    {
        if (itemsListView.SelectedItems.Count != 1) return;
        int index = itemsListView.SelectedIndices[0];
        if (index < itemsListView.Items.Count - 1)
        {
            ListViewItem listItem = itemsListView.Items[index];
            itemsListView.Items.RemoveAt(index);
            itemsListView.Items.Insert(index + 1, listItem);
            listItem.Selected = true;
        }
        UpdateButtons();
    }

    /// <summary>
    /// Preview needs a profile with example files and at least one row. It uses the rows as they
    /// stand, including ones not yet saved.
    /// </summary>
    private void previewButton_Click(object sender, EventArgs e)
    {
        if (activeProfile == null || !activeProfile.ExampleFiles.Any())
        {
            MessageBox.Show(
                LocalizedStrings.GetResourceString25372789(),
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return;
        }

        // 使用列表视图中的当前设置（包括新添加的规则）
        List<PDFShared.Classes._TaskSettings.RedactTextItem> items = new List<PDFShared.Classes._TaskSettings.RedactTextItem>();
        foreach (ListViewItem listItem in itemsListView.Items)
        {
            if (listItem.Tag is PDFShared.Classes._TaskSettings.RedactTextItem item)
                items.Add(item);
        }

        if (items.Count == 0)
        {
            MessageBox.Show(
                LocalizedStrings.GetResourceString25372985(),
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return;
        }

        using (RedactTextPreviewForm previewForm = new RedactTextPreviewForm(activeProfile.ExampleFiles, items, activeProfile))
        {
            previewForm.ShowDialog(ParentForm);
        }
    }

    private void itemsListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateButtons();
    }

    private void itemsListView_DoubleClick(object sender, EventArgs e)
    {
        editButton_Click(sender, e);
    }

    /// <summary>
    /// The scrollbar width is reserved so the columns never force a horizontal scrollbar, and the
    /// rest is split 40/20/40. For example, a client width of 517 with a 17-pixel scrollbar leaves
    /// 500, giving 200, 100 and 200.
    /// </summary>
    private void itemsListView_Resize(object sender, EventArgs e)
    {
        int width = itemsListView.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
        ruleColumn.Width = (int)(width * 0.4);
        colorColumn.Width = (int)(width * 0.2);
        overlayTextColumn.Width = (int)(width * 0.4);
    }

    /// <summary>
    /// These accessors map options to storage, output to date extraction and filter to execution.
    /// </summary>
    public GroupBox GetOptionsGroupBox()
    {
        return storageSettingsControl.GetGroupBox();
    }

    public GroupBox GetOutputGroupBox()
    {
        return dateExtractionControl.GetGroupBox();
    }

    public GroupBox GetFilterGroupBox()
    {
        return executionSettingsControl.GetGroupBox();
    }

    /// <summary>
    /// Each call returns a new dictionary with a single entry.
    /// </summary>
    public Dictionary<string, Control> GetControlMap()
    {
        return new Dictionary<string, Control>
            {
                { "Redact Text", redactTextGroupBox }
            };
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Layout is suspended while the controls are built and resumed at the end, and the resource
    /// file supplies their localized text and sizes. mainLayout stacks the picker, the redact group
    /// and the three settings controls in five rows. The default task types set here are replaced
    /// in SetTaskSettings.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RedactTextSettingsControl));
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.FeatureFlags = new TaskTypePicker();
        this.redactTextGroupBox = new System.Windows.Forms.GroupBox();
        this.redactTextLayout = new System.Windows.Forms.TableLayoutPanel();
        this.itemsListView = new System.Windows.Forms.ListView();
        this.ruleColumn = new System.Windows.Forms.ColumnHeader();
        this.colorColumn = new System.Windows.Forms.ColumnHeader();
        this.overlayTextColumn = new System.Windows.Forms.ColumnHeader();
        this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.addButton = new System.Windows.Forms.Button();
        this.editButton = new System.Windows.Forms.Button();
        this.removeButton = new System.Windows.Forms.Button();
        this.moveUpButton = new System.Windows.Forms.Button();
        this.moveDownButton = new System.Windows.Forms.Button();
        this.previewButton = new System.Windows.Forms.Button();
        this.storageSettingsControl = new StorageSettingsControl();
        this.dateExtractionControl = new DateExtractionControl();
        this.executionSettingsControl = new ExecutionSettingsControl();
        this.mainLayout.SuspendLayout();
        this.redactTextGroupBox.SuspendLayout();
        this.redactTextLayout.SuspendLayout();
        this.buttonPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(this.mainLayout, "mainLayout");
        this.mainLayout.Controls.Add(this.FeatureFlags, 0, 0);
        this.mainLayout.Controls.Add(this.redactTextGroupBox, 0, 1);
        this.mainLayout.Controls.Add(this.storageSettingsControl, 0, 2);
        this.mainLayout.Controls.Add(this.dateExtractionControl, 0, 3);
        this.mainLayout.Controls.Add(this.executionSettingsControl, 0, 4);
        this.mainLayout.Name = "mainLayout";
        // 
        // FeatureFlags
        // 
        resources.ApplyResources(this.FeatureFlags, "FeatureFlags");
        this.FeatureFlags.BackColor = System.Drawing.SystemColors.Window;
        this.FeatureFlags.Name = "FeatureFlags";
        this.FeatureFlags.SetChangedHandler(null);
        this.FeatureFlags.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // redactTextGroupBox
        // 
        resources.ApplyResources(this.redactTextGroupBox, "redactTextGroupBox");
        this.redactTextGroupBox.Controls.Add(this.redactTextLayout);
        this.redactTextGroupBox.ForeColor = System.Drawing.Color.Gray;
        this.redactTextGroupBox.Name = "redactTextGroupBox";
        this.redactTextGroupBox.TabStop = false;
        // 
        // redactTextLayout
        // 
        resources.ApplyResources(this.redactTextLayout, "redactTextLayout");
        this.redactTextLayout.Controls.Add(this.itemsListView, 0, 0);
        this.redactTextLayout.Controls.Add(this.buttonPanel, 1, 0);
        this.redactTextLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.redactTextLayout.Name = "redactTextLayout";
        // 
        // itemsListView
        // 
        this.itemsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.ruleColumn,
        this.colorColumn,
        this.overlayTextColumn});
        resources.ApplyResources(this.itemsListView, "itemsListView");
        this.itemsListView.FullRowSelect = true;
        this.itemsListView.GridLines = true;
        this.itemsListView.MultiSelect = false;
        this.itemsListView.Name = "itemsListView";
        this.itemsListView.UseCompatibleStateImageBehavior = false;
        this.itemsListView.View = System.Windows.Forms.View.Details;
        this.itemsListView.SelectedIndexChanged += new System.EventHandler(this.itemsListView_SelectedIndexChanged);
        this.itemsListView.DoubleClick += new System.EventHandler(this.itemsListView_DoubleClick);
        this.itemsListView.Resize += new System.EventHandler(this.itemsListView_Resize);
        // 
        // ruleColumn
        // 
        resources.ApplyResources(this.ruleColumn, "ruleColumn");
        // 
        // colorColumn
        // 
        resources.ApplyResources(this.colorColumn, "colorColumn");
        // 
        // overlayTextColumn
        // 
        resources.ApplyResources(this.overlayTextColumn, "overlayTextColumn");
        // 
        // buttonPanel
        // 
        resources.ApplyResources(this.buttonPanel, "buttonPanel");
        this.buttonPanel.Controls.Add(this.addButton);
        this.buttonPanel.Controls.Add(this.editButton);
        this.buttonPanel.Controls.Add(this.removeButton);
        this.buttonPanel.Controls.Add(this.moveUpButton);
        this.buttonPanel.Controls.Add(this.moveDownButton);
        this.buttonPanel.Controls.Add(this.previewButton);
        this.buttonPanel.Name = "buttonPanel";
        // 
        // addButton
        // 
        resources.ApplyResources(this.addButton, "addButton");
        this.addButton.Name = "addButton";
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += new System.EventHandler(this.addButton_Click);
        // 
        // editButton
        // 
        resources.ApplyResources(this.editButton, "editButton");
        this.editButton.Name = "editButton";
        this.editButton.UseVisualStyleBackColor = true;
        this.editButton.Click += new System.EventHandler(this.editButton_Click);
        // 
        // removeButton
        // 
        resources.ApplyResources(this.removeButton, "removeButton");
        this.removeButton.Name = "removeButton";
        this.removeButton.UseVisualStyleBackColor = true;
        this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
        // 
        // moveUpButton
        // 
        resources.ApplyResources(this.moveUpButton, "moveUpButton");
        this.moveUpButton.Name = "moveUpButton";
        this.moveUpButton.UseVisualStyleBackColor = true;
        this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
        // 
        // moveDownButton
        // 
        resources.ApplyResources(this.moveDownButton, "moveDownButton");
        this.moveDownButton.Name = "moveDownButton";
        this.moveDownButton.UseVisualStyleBackColor = true;
        this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
        // 
        // previewButton
        // 
        resources.ApplyResources(this.previewButton, "previewButton");
        this.previewButton.Name = "previewButton";
        this.previewButton.UseVisualStyleBackColor = true;
        this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
        // 
        // storageSettingsControl
        // 
        resources.ApplyResources(this.storageSettingsControl, "storageSettingsControl");
        this.storageSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.storageSettingsControl.Name = "storageSettingsControl";
        this.storageSettingsControl.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // dateExtractionControl
        // 
        resources.ApplyResources(this.dateExtractionControl, "dateExtractionControl");
        this.dateExtractionControl.BackColor = System.Drawing.SystemColors.Window;
        this.dateExtractionControl.Name = "dateExtractionControl";
        this.dateExtractionControl.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // executionSettingsControl
        // 
        resources.ApplyResources(this.executionSettingsControl, "executionSettingsControl");
        this.executionSettingsControl.BackColor = System.Drawing.SystemColors.Window;
        this.executionSettingsControl.Name = "executionSettingsControl";
        this.executionSettingsControl.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // RedactTextSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.DoubleBuffered = true;
        this.Name = "RedactTextSettingsControl";
        this.Load += new System.EventHandler(this.RedactTextSettingsControl_Load);

        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.redactTextGroupBox.ResumeLayout(false);
        this.redactTextGroupBox.PerformLayout();
        this.redactTextLayout.ResumeLayout(false);
        this.redactTextLayout.PerformLayout();
        this.buttonPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
