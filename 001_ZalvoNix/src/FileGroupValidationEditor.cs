/*
 * Builds one row of a validation editor in which the user picks a rule from the current profile, a
 * comparison operator, and a rule from any profile, and reads them back as a FileGroupValidation.
 * BindValidation must run before anything else, since it stores the profile and the two
 * profile-supplying delegates that every later list build uses. RefreshValidation rebuilds the
 * lists while keeping the current choices. The isProcessing flag silences the change callback
 * during these programmatic updates, so only user edits raise it; the delete button raises a
 * separate callback.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

public sealed class FileGroupValidationEditor : UserControl
{
    #region Constructors

    public FileGroupValidationEditor()
    {
        InitializeComponent();

        // Marking the wheel event handled stops a wheel turn over a combo box from changing its
        // selection.
        comboExtractionRules.MouseWheel += HandledMouseWheelEvent;
        comboOperators.MouseWheel += HandledMouseWheelEvent;
        comboExternalRule.MouseWheel += HandledMouseWheelEvent;

        static void HandledMouseWheelEvent(object sender, MouseEventArgs e) => ((HandledMouseEventArgs)e).Handled = true;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns the handler raised whenever any of the three selections changes outside a
    /// programmatic update.
    /// </summary>
    public EventHandler GetChanged() => fileGroupValidationCreated;

    public void SetChanged(EventHandler value) => fileGroupValidationCreated = value;

    /// <summary>
    /// Returns the handler raised by the delete button.
    /// </summary>
    public EventHandler GetBrowseRequested() => fileGroupValidationDeleted;

    public void SetBrowseRequested(EventHandler value) => fileGroupValidationDeleted = value;

    private void FileGroupValidationEditor_Load(object sender, EventArgs e) => DpiScaler.ScaleControl(comboOperators);

    public void BindValidation(FileGroupValidation validation, Profile profile, Func<List<Profile>> GetOtherProfiles, Func<Profile> GetThisProfile)
    {
        isProcessing = true;

        this.profile = profile;
        this.getOtherProfiles = GetOtherProfiles;
        this.getThisProfile = GetThisProfile;

        // A null data source means the lists were never built, so only the first bind fills them.
        // Later binds keep the existing lists even if a different profile is passed;
        // RefreshValidation is what rebuilds them.
        if (comboExtractionRules.DataSource == null)
        {
            ResetFields();
        }

        PopulateInternalRuleComboBox(validation);
        // Selects the operator by value through the object overload; if the assignment throws, the
        // combo falls back to no selection.
        SetValueInComboBox(comboOperators, (object)validation.ComparisonOperator);
        PopulateExternalComboBox(validation);

        isProcessing = false;
    }

    /// <summary>
    /// Before the first bind this returns an empty validation. An unselected rule combo has a null
    /// SelectedValue, so the "as" cast fails and an empty ValidationRuleInfo is used instead.
    /// </summary>
    public FileGroupValidation GetValidation() =>
        comboExtractionRules.DataSource == null ? new FileGroupValidation() :
            new FileGroupValidation()
            {
                InternalRuleInfo = comboExtractionRules.SelectedValue as FileGroupValidation.ValidationRuleInfo ?? new(),
                ComparisonOperator = (FileGroupValidation.ComparisonOperators)comboOperators.SelectedValue,
                ExternalRuleInfo = comboExternalRule.SelectedValue as FileGroupValidation.ValidationRuleInfo ?? new()
            };

    public void RefreshValidation()
    {
        isProcessing = true;

        // The current selections are captured first, because rebinding the data sources below
        // discards them; they are then reselected against the fresh lists.
        FileGroupValidation validation = GetValidation();

        BindExtractionRulesComboBox(comboExtractionRules);
        PopulateInternalRuleComboBox(validation);
        ClearExternalComboBox();
        PopulateExternalComboBox(validation);

        isProcessing = false;
    }

    private void PopulateInternalRuleComboBox(FileGroupValidation validation)
    {
        if (validation.InternalRuleInfo is not null)
        {
            // A rule matches on either Id or Name. A renamed rule is still found by its Id, and a
            // rule with a new Id but the same name is found by its name; the first match wins.
            DataExtractionRuleGeneral rule = FileGroupValidation.GetDistinctRules(profile.ExtractionRules).FirstOrDefault(rule => rule.Id == validation.InternalRuleInfo.Id || rule.Name == validation.InternalRuleInfo.Name);

            if (rule is not null)
            {
                // A new ValidationRuleInfo instance is not one of the list items, so selection
                // goes through the overload that compares items with Equals.
                SetValueInComboBox(comboExtractionRules, new FileGroupValidation.ValidationRuleInfo(profile, rule));
                return;
            }
        }
        comboExtractionRules.SelectedIndex = -1;
    }

    private void PopulateExternalComboBox(FileGroupValidation validation)
    {
        if (validation.ExternalRuleInfo is null)
        {
            comboExternalRule.SelectedIndex = -1;
            return;
        }

        List<(Profile, DataExtractionRuleGeneral)> items = new();

        // The current profile is placed first, ahead of the delegate's list, so its rules head the
        // external list.
        List<Profile> otherProfiles = getOtherProfiles().ToList().Prepend(getThisProfile()).ToList();

        foreach (Profile profile in otherProfiles)
            foreach (DataExtractionRuleGeneral rule in FileGroupValidation.GetDistinctRules(profile.ExtractionRules))
                items.Add((profile, rule));

        // The same profile/rule pairs are built here as in ClearExternalComboBox, so an equal
        // ValidationRuleInfo exists in the list whenever the stored rule still exists.
        FileGroupValidation.ValidationRuleInfo ruleInfo = items.Select(u => new FileGroupValidation.ValidationRuleInfo(u.Item1, u.Item2)).ToList().FirstOrDefault(u => u.Equals(validation.ExternalRuleInfo));

        if (ruleInfo is not null)
        {
            SetValueInComboBox(comboExternalRule, ruleInfo);
        }
        else
        {
            comboExternalRule.SelectedIndex = -1;
        }
    }

    /// <summary>
    /// True only when the rule, operator and external rule combos all have a selection.
    /// </summary>
    public bool AllComboBoxesSelected() => new ComboBox[] { comboExtractionRules, comboOperators, comboExternalRule }.All(cbo => cbo.SelectedIndex != -1);

    #endregion

    #region Supporting Methods

    private void ResetFields()
    {
        BindExtractionRulesComboBox(comboExtractionRules);
        BindComparisonOperatorsComboBox(comboOperators);
        ClearExternalComboBox();
    }

    private void BindExtractionRulesComboBox(ComboBox cboExtractionRules)
    {
        // Clearing the data source before setting the members makes the new list bind with Text as
        // the label and Value (a ValidationRuleInfo) as the value.
        cboExtractionRules.DataSource = null;
        cboExtractionRules.DisplayMember = "Text";
        cboExtractionRules.ValueMember = "Value";

        cboExtractionRules.DataSource = FileGroupValidation.GetDistinctRules(profile.ExtractionRules).Select(rule => CreateNewValidationRuleKeyValueRecord(rule)).ToList();
    }

    private void BindComparisonOperatorsComboBox(ComboBox cboComparisonOptions)
    {
        cboComparisonOptions.DisplayMember = "Text";
        cboComparisonOptions.ValueMember = "Value";
        // Adds one item per operator enum member, labelled with that operator's description text.
        cboComparisonOptions.DataSource = Enum.GetValues(typeof(FileGroupValidation.ComparisonOperators))
                                              .Cast<FileGroupValidation.ComparisonOperators>()
                                              .Select(op => new DisplayItem<FileGroupValidation.ComparisonOperators, string>(op, FileGroupValidation.GetComparisonOperatorDescription(op))).ToList();
    }

    /// <summary>
    /// Despite clearing first, this rebuilds the list with every distinct rule of every profile.
    /// Each item is labelled with its owning profile, e.g. profile "A" with rule "Total" shows as
    /// "A - Total".
    /// </summary>
    private void ClearExternalComboBox()
    {
        comboExternalRule.DataSource = null;
        comboExternalRule.DisplayMember = "Text";
        comboExternalRule.ValueMember = "Value";

        List<Profile> otherProfiles = getOtherProfiles().ToList().Prepend(getThisProfile()).ToList();

        List<(Profile, DataExtractionRuleGeneral)> items = new();

        foreach (Profile profile in otherProfiles)
            foreach (DataExtractionRuleGeneral rule in FileGroupValidation.GetDistinctRules(profile.ExtractionRules))
                items.Add((profile, rule));

        comboExternalRule.DataSource = items.Select(item => new DisplayItem<FileGroupValidation.ValidationRuleInfo, string>(new FileGroupValidation.ValidationRuleInfo(item.Item1, item.Item2), CreateColumnHeaderFileGroupRule(item.Item1, item.Item2.Name))).ToList();
    }

    #region Combo Box Helper Methods

    private void SetValueInComboBox(ComboBox cboNameValue, object selectedObject)
    {
        try
        {
            cboNameValue.SelectedValue = selectedObject;
        }
        catch
        {
            cboNameValue.SelectedIndex = -1;
        }
    }

    /// <summary>
    /// Clears the selection first, so no match leaves index -1. Each item's Value is read through
    /// dynamic and compared with Equals. If reading Value throws, the selection falls back to none.
    /// </summary>
    private void SetValueInComboBox(ComboBox cboNameValue, FileGroupValidation.ValidationRuleInfo rule)
    {
        try
        {
            cboNameValue.SelectedIndex = -1;

            foreach (object item in cboNameValue.Items)
            {
                FileGroupValidation.ValidationRuleInfo value = ((dynamic)item).Value as FileGroupValidation.ValidationRuleInfo;

                if (value != null && value.Equals(rule))
                {
                    cboNameValue.SelectedItem = item;
                    break;
                }
            }
        }
        catch
        {
            cboNameValue.SelectedIndex = -1;
        }
    }

    #endregion

    /// <summary>
    /// Uses the stored profile. The static overload below serves lists that span several profiles.
    /// </summary>
    private string CreateColumnHeaderFileGroupRule(string ruleName) => $"{profile.General.Name} - {ruleName}";

    internal static string CreateColumnHeaderFileGroupRule(Profile profile, string ruleName) => $"{profile.General.Name} - {ruleName}";

    private DisplayItem<FileGroupValidation.ValidationRuleInfo, string> CreateNewValidationRuleKeyValueRecord(DataExtractionRuleGeneral rule) =>
        new(new FileGroupValidation.ValidationRuleInfo(profile, rule), CreateColumnHeaderFileGroupRule(rule.Name));

    #endregion

    #region GUI Interaction

    private void comboExtractionRules_SelectedIndexChanged(object sender, EventArgs e) => ExtractionRuleChanged();

    private void comboOperators_SelectedIndexChanged(object sender, EventArgs e) => ExtractionRuleChanged();

    private void comboExternalRule_SelectedIndexChanged(object sender, EventArgs e) => ExtractionRuleChanged();

    private void btnDeleteRow_Click(object sender, EventArgs e) => fileGroupValidationDeleted?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// Suppressed while isProcessing is set, so binding and refreshing never raise the change
    /// callback.
    /// </summary>
    private void ExtractionRuleChanged()
    {
        if (!isProcessing) fileGroupValidationCreated?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Wired to the layout panel's SizeChanged event, so the delete button stays square at whatever
    /// height the row takes.
    /// </summary>
    private void btnDelete_SizeChanged(object sender, EventArgs e) => btnDeleteRow.Width = btnDeleteRow.Height;

    #endregion

    #region Dispose, Initialize Components

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out four columns: the two rule combos split the spare width 50/50, and the operator
    /// combo and delete button size to their content.
    /// </summary>
    private void InitializeComponent()
    {
        tblParentLayout = new TableLayoutPanel();
        comboOperators = new ComboBox();
        comboExtractionRules = new ComboBox();
        btnDeleteRow = new Button();
        comboExternalRule = new ComboBox();
        tblParentLayout.SuspendLayout();
        SuspendLayout();
        // 
        // tblParentLayout
        // 
        tblParentLayout.AutoSize = true;
        tblParentLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tblParentLayout.ColumnCount = 4;
        tblParentLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tblParentLayout.ColumnStyles.Add(new ColumnStyle());
        tblParentLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tblParentLayout.ColumnStyles.Add(new ColumnStyle());
        tblParentLayout.Controls.Add(comboOperators, 1, 0);
        tblParentLayout.Controls.Add(comboExtractionRules, 0, 0);
        tblParentLayout.Controls.Add(btnDeleteRow, 3, 0);
        tblParentLayout.Controls.Add(comboExternalRule, 2, 0);
        tblParentLayout.Dock = DockStyle.Fill;
        tblParentLayout.Location = new System.Drawing.Point(0, 0);
        tblParentLayout.Name = "tblParentLayout";
        tblParentLayout.Padding = new Padding(0, 0, 0, 1);
        tblParentLayout.RowCount = 1;
        tblParentLayout.RowStyles.Add(new RowStyle());
        tblParentLayout.Size = new System.Drawing.Size(450, 30);
        tblParentLayout.TabIndex = 0;
        tblParentLayout.SizeChanged += btnDelete_SizeChanged;
        // 
        // comboOperators
        // 
        comboOperators.DropDownStyle = ComboBoxStyle.DropDownList;
        comboOperators.FormattingEnabled = true;
        comboOperators.Location = new System.Drawing.Point(159, 3);
        comboOperators.Name = "comboOperators";
        comboOperators.Size = new System.Drawing.Size(104, 23);
        comboOperators.TabIndex = 5;
        comboOperators.SelectedIndexChanged += comboOperators_SelectedIndexChanged;
        // 
        // comboExtractionRules
        // 
        comboExtractionRules.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        comboExtractionRules.DropDownStyle = ComboBoxStyle.DropDownList;
        comboExtractionRules.FormattingEnabled = true;
        comboExtractionRules.Location = new System.Drawing.Point(3, 3);
        comboExtractionRules.Name = "comboExtractionRules";
        comboExtractionRules.Size = new System.Drawing.Size(150, 23);
        comboExtractionRules.TabIndex = 0;
        comboExtractionRules.SelectedIndexChanged += comboExtractionRules_SelectedIndexChanged;
        // 
        // btnDeleteRow
        // 
        btnDeleteRow.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        btnDeleteRow.Image = ImageResources.GetBitmap21();
        btnDeleteRow.Location = new System.Drawing.Point(425, 3);
        btnDeleteRow.Name = "btnDeleteRow";
        btnDeleteRow.Size = new System.Drawing.Size(22, 23);
        btnDeleteRow.TabIndex = 4;
        btnDeleteRow.Text = "x";
        btnDeleteRow.UseVisualStyleBackColor = true;
        btnDeleteRow.Click += btnDeleteRow_Click;
        // 
        // comboExternalRule
        // 
        comboExternalRule.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        comboExternalRule.DropDownStyle = ComboBoxStyle.DropDownList;
        comboExternalRule.FormattingEnabled = true;
        comboExternalRule.Location = new System.Drawing.Point(269, 3);
        comboExternalRule.Name = "comboExternalRule";
        comboExternalRule.Size = new System.Drawing.Size(150, 23);
        comboExternalRule.TabIndex = 2;
        comboExternalRule.SelectedIndexChanged += comboExternalRule_SelectedIndexChanged;
        // 
        // FileGroupValidationEditor
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        BackColor = System.Drawing.Color.WhiteSmoke;
        Controls.Add(tblParentLayout);
        DoubleBuffered = true;
        Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        Name = "FileGroupValidationUserControl";
        Padding = new Padding(0, 0, 0, 2);
        Size = new System.Drawing.Size(450, 32);
        Load += FileGroupValidationEditor_Load;
        tblParentLayout.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    #region Fields

    private EventHandler fileGroupValidationCreated;
    private EventHandler fileGroupValidationDeleted;

    /// <summary>
    /// Profile whose rules fill the left-hand combo. It is set by BindValidation and must be set
    /// before any list is built.
    /// </summary>
    private Profile profile;
    /// <summary>
    /// Queried on every external list build, so changes to the other profiles show up after
    /// RefreshValidation.
    /// </summary>
    private Func<List<Profile>> getOtherProfiles;
    private Func<Profile> getThisProfile;
    private IContainer components;

    private TableLayoutPanel tblParentLayout;
    private ComboBox comboExtractionRules;
    private Button btnDeleteRow;
    private ComboBox comboOperators;
    private ComboBox comboExternalRule;
    /// <summary>
    /// Starts true so that no change callback fires before the first BindValidation completes.
    /// </summary>
    private bool isProcessing = true;
    #endregion
}
