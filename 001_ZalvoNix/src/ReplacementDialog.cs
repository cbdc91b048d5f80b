/*
 * Edits one replacement setting in a modal dialog: an extraction rule from a profile, a value
 * source and a replacement scope, plus the fields for that source. The caller may pass an existing
 * item through ApplyItem and a profile through SetProfile before the form loads. The Load handler
 * then fills the dropdowns and copies the item into the controls. OK turns the controls back into
 * a new item that GetResultItem returns. The m_Loading flag keeps the change handlers quiet while
 * the code sets selections itself.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._TaskSettings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static PDFShared.Classes._Data.DataDetermination;

public sealed class ReplacementDialog : Form
{
    /// <summary>
    /// Supplies the rules offered in comboBoxRule and the text determination that decides which
    /// scopes are listed; it may be null, which leaves the rule list empty.
    /// </summary>
    private Profile m_Profile;

    /// <summary>
    /// True from construction until the Load handler has filled the dropdowns, and again while
    /// LoadItem runs, so the SelectedIndexChanged handlers skip their work during programmatic
    /// changes.
    /// </summary>
    private bool m_Loading;
    /// <summary>
    /// Holds the item given to ApplyItem until OK replaces it with a freshly built item, so after
    /// Cancel GetResultItem still returns the item passed in (or null).
    /// </summary>
    private PDFShared.Classes._TaskSettings.ReplacementItem m_ReplacementItem;
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel tableLayoutPanelContainer;
    private Label labelProfile;
    private ComboBox comboBoxRule;
    private Label labelSource;
    private ComboBox comboBoxSource;
    private Label labelReplacementScope;
    private ComboBox comboBoxReplacementScope;
    private Panel panelParams;
    private GroupBox groupBoxFixed;
    private TableLayoutPanel tableFixed;
    private Label labelFixedText;
    private TextBox textBoxFixedText;
    private GroupBox groupBoxDateTime;
    private TableLayoutPanel tableDateTime;
    private Label labelDateTimeFormat;
    private TextBox textBoxDateTimeFormat;
    private CheckBox checkBoxUseUtc;
    private GroupBox groupBoxRandomNumber;
    private TableLayoutPanel tableRandomNumber;
    private Label labelDigits;
    private NumericUpDown numericDigits;
    private GroupBox groupBoxSequential;
    private TableLayoutPanel tableSequential;
    private Label labelStart;
    private NumericUpDown numericStart;
    private Label labelIncrement;
    private NumericUpDown numericIncrement;
    private Label labelFmt;
    private TextBox textFmt;
    private GroupBox groupBoxRandomList;
    private TableLayoutPanel tableRandomList;
    private Label labelPath;
    private TableLayoutPanel tablePathRow;
    private TextBox textPath;
    private Button buttonBrowse;
    private GroupBox groupBoxList;
    private TableLayoutPanel tableList;
    private Label labelListName;
    private ComboBox comboBoxListName;
    private FlowLayoutPanel panelButtons;
    private Button buttonCancel;
    private Button buttonOk;

    /// <summary>
    /// Width is derived from the screen that contains the form's top-left corner, offset by 20
    /// pixels.
    /// </summary>
    public ReplacementDialog()
    {
        m_Loading = true;

        InitializeComponent();

        // Example: on a screen 1920 pixels wide, 1920 / 3.5 = 548.57, which the int cast truncates
        // to 548; that width also becomes the minimum width, while the minimum height 0 leaves
        // height unconstrained.
        Width = (int)(Screen.GetBounds(new Point(Left + 20, Top + 20)).Width / 3.5);
        MinimumSize = new Size(Width, 0);
    }

    public PDFShared.Classes._TaskSettings.ReplacementItem GetResultItem()
    {
        return m_ReplacementItem;
    }

    public void ApplyItem(PDFShared.Classes._TaskSettings.ReplacementItem item)
    {
        m_ReplacementItem = item;
        // Before Load the combo boxes are still empty, so the item is only stored and the Load
        // handler copies it into the controls later.
        if (item != null && !m_Loading)
        {
            LoadItem(item);
        }
    }

    // sets the profile whose extraction rules are offered
    public void SetProfile(Profile profile)
    {
        m_Profile = profile;
    }


    /// <summary>
    /// The order matters: the rule list must exist before RefreshScopeItems inside
    /// ConfigureScopeComboBox asks for the selected rule, and every list must be filled before
    /// LoadItem selects entries in them.
    /// </summary>
    private void ReplacementDialog_Load(object sender, System.EventArgs e)
    {
        LoadRules();                  // load rules
        ConfigureSourceComboBox();    // configure source dropdown
        ConfigureScopeComboBox();     // configure scope dropdown
        LoadListNames();              // load list names

        // Cleared before LoadItem, which sets the flag again itself; without an item,
        // UpdateVisibility must run here because the source handler ignored the initial selection.
        m_Loading = false;

        if (m_ReplacementItem != null)
        {
            LoadItem(m_ReplacementItem);
        }
        else
        {
            UpdateVisibility();
        }
    }

    private void LoadRules()
    {
        comboBoxRule.Items.Clear();

        if (m_Profile?.ExtractionRules?.Items == null) return;

        // Rules sharing a name are collapsed to the first one with that name, so only that rule's
        // Id can ever be chosen; e.g. two rules named "Invoice" with Ids 3 and 7 give one entry
        // carrying Id 3.
        foreach (var rule in m_Profile.ExtractionRules.Items.GroupBy(r => r.General.Name).Select(g => g.First()).ToList())
        {
            comboBoxRule.Items.Add(new LabeledValue<int>(rule.General.Id, rule.General.Name));
        }

        if (comboBoxRule.Items.Count > 0)
        {
            // Selecting the first rule raises SelectedIndexChanged, but m_Loading is still true so
            // the scope list is not rebuilt yet.
            comboBoxRule.SelectedIndex = 0;
        }
    }

    private void ConfigureSourceComboBox()
    {
        // nameof yields only "Text" and "Value" whatever the type arguments are, so these member
        // names also fit the ComboEntry<ReplacementSourceType, string> entries bound below.
        comboBoxSource.DisplayMember = nameof(ComboEntry<int, string>.Text);
        comboBoxSource.ValueMember = nameof(ComboEntry<int, string>.Value);
        comboBoxSource.DataSource = new[]
        {
        new ComboEntry<ReplacementSourceType, string>(ReplacementSourceType.FixedText, LocalizedStrings.SourceFixedText()),
        new ComboEntry<ReplacementSourceType, string>(ReplacementSourceType.DateTime, LocalizedStrings.SourceDateTime()),
        new ComboEntry<ReplacementSourceType, string>(ReplacementSourceType.Sequential, LocalizedStrings.SourceSequentialNumber()),
        new ComboEntry<ReplacementSourceType, string>(ReplacementSourceType.RandomNumber, LocalizedStrings.SourceRandomNumber()),
        new ComboEntry<ReplacementSourceType, string>(ReplacementSourceType.RandomFromList, LocalizedStrings.SourceRandomList()),
        new ComboEntry<ReplacementSourceType, string>(ReplacementSourceType.CsvLookup, LocalizedStrings.SourceDynamicQueryList())
    }.ToList();
    }

    private void ConfigureScopeComboBox()
    {
        RefreshScopeItems();
    }

    /// <summary>
    /// Lists "all occurrences" for every rule and adds at most one more scope, chosen by the
    /// selected rule's text determination, then keeps the earlier choice when it is still offered.
    /// </summary>
    private void RefreshScopeItems()
    {
        // remember current selection if possible
        var previousScope = comboBoxReplacementScope.SelectedValue as ReplacementScope?;

        // Null when no rule is selected or its Id is no longer in the profile; then only the "all
        // occurrences" entry is listed.
        var textDetermination = GetSelectedRuleTextDetermination();
        var items = new List<object>
        {
            new ComboEntry<ReplacementScope, string>(ReplacementScope.AllOccurrencesInDocument, LocalizedStrings.ScopeAll())
        };

        if (textDetermination == TextDeterminations.SelectSpecificTextDetermination) items.Add(new ComboEntry<ReplacementScope, string>(ReplacementScope.AllPagesAtSamePosition, LocalizedStrings.ScopePerPageAll()));
        if (textDetermination == TextDeterminations.SelectSpecificTextPerPage) items.Add(new ComboEntry<ReplacementScope, string>(ReplacementScope.CUSTOM_PER_PAGE, LocalizedStrings.ScopeCustomPerPage())); ;
        comboBoxReplacementScope.DisplayMember = nameof(ComboEntry<int, string>.Text);
        comboBoxReplacementScope.ValueMember = nameof(ComboEntry<int, string>.Value);
        comboBoxReplacementScope.DataSource = items;

        // Restore selection if possible, otherwise default to ALL
        if (previousScope != null && items.Any(item => ((dynamic)item).Value == previousScope.Value))
        {
            // The entries are read through dynamic because the list is typed as object; e.g. if
            // "all pages at same position" was chosen and the user switches to a rule whose
            // determination is per page, that scope is gone and the selection falls back to all
            // occurrences.
            comboBoxReplacementScope.SelectedValue = previousScope.Value;
        }
        else
        {
            comboBoxReplacementScope.SelectedValue = ReplacementScope.AllOccurrencesInDocument;
        }
    }

    private PDFShared.Classes._Data.DataDetermination.TextDeterminations? GetSelectedRuleTextDetermination()
    {
        var selectedEntry = comboBoxRule.SelectedItem as LabeledValue<int>;
        if (selectedEntry == null) return null;

        // Looks the rule up again by the Id stored in the entry, taking the first rule with that
        // Id.
        var rule = m_Profile?.ExtractionRules?.Items?.FirstOrDefault(r => r.General.Id == selectedEntry.GetValue());
        if (rule == null) return null;

        return rule.General?.DataDetermination?.TextDetermination;
    }

    private void LoadListNames()
    {
        comboBoxListName.Items.Clear();

        var lists = PDFShared.Classes._Options.Options.Instance?.DynamicQueryLists?.Items;
        if (lists == null) return;

        foreach (var list in lists)
        {
            // Only the names are stored, so LoadItem and BuildItem match and return lists by their
            // name string.
            comboBoxListName.Items.Add(list.Name);
        }

        if (comboBoxListName.Items.Count > 0)
        {
            comboBoxListName.SelectedIndex = 0;
        }
    }

    // Load an existing ReplacementItem into the UI
    private void LoadItem(PDFShared.Classes._TaskSettings.ReplacementItem item)
    {
        // Suppresses the rule and source handlers; the scope refresh and visibility update they
        // would trigger are done explicitly below, in the order the data needs.
        m_Loading = true;

        // find rule by id
        for (int index = 0; index < comboBoxRule.Items.Count; index++)
        {
            // When no entry has item.RuleId, the current rule selection is kept, and OK will save
            // that rule's Id instead.
            var entry = comboBoxRule.Items[index] as LabeledValue<int>;
            if (entry != null && entry.GetValue() == item.RuleId)
            {
                comboBoxRule.SelectedIndex = index;
                break;
            }
        }

        // Rebuilt after the rule is chosen so the scope list matches that rule before item.Scope
        // is selected in it.
        RefreshScopeItems();

        comboBoxSource.SelectedValue = item.SourceType;
        comboBoxReplacementScope.SelectedValue = item.Scope;

        switch (item.SourceType)
        {
            case ReplacementSourceType.CsvLookup:
                if (!string.IsNullOrEmpty(item.DynamicQueryListName))
                {
                    var listIndex = comboBoxListName.Items.IndexOf(item.DynamicQueryListName);
                    if (listIndex >= 0)
                    {
                        comboBoxListName.SelectedIndex = listIndex;
                    }
                }
                break;

            case ReplacementSourceType.RandomFromList:
                textPath.Text = item.RandomListPath;
                break;

            case ReplacementSourceType.Sequential:
                // NumericUpDown rejects values outside Minimum and Maximum with
                // ArgumentOutOfRangeException, so stored values must lie in the ranges set in
                // InitializeComponent: start 1 to 999999999, increment 1 to 99999, digits 1 to 20.
                numericStart.Value = item.SequentialStart;
                numericIncrement.Value = item.SequentialIncrement;
                textFmt.Text = item.SequentialFormat;
                break;

            case ReplacementSourceType.RandomNumber:
                numericDigits.Value = item.RandomNumberDigits;
                break;

            case ReplacementSourceType.DateTime:
                textBoxDateTimeFormat.Text = item.DateTimeFormat;
                checkBoxUseUtc.Checked = item.UseUtc;
                break;

            case ReplacementSourceType.FixedText:
                textBoxFixedText.Text = item.FixedText;
                break;
        }

        m_Loading = false;

        // Runs after the flag is cleared so that only the group for the loaded source type is
        // shown.
        UpdateVisibility();
    }

    // Build a ReplacementItem from the UI
    private PDFShared.Classes._TaskSettings.ReplacementItem BuildItem()
    {
        // Only the fields of the selected source type are copied; all other fields keep the
        // defaults of a new ReplacementItem, so switching source and pressing OK drops the old
        // source's settings.
        var result = new PDFShared.Classes._TaskSettings.ReplacementItem();

        var ruleEntry = comboBoxRule.SelectedItem as LabeledValue<int>;
        if (ruleEntry != null)
        {
            result.RuleId = ruleEntry.GetValue();
        }

        if (comboBoxSource.SelectedValue is ReplacementSourceType src)
            result.SourceType = src;

        if (comboBoxReplacementScope.SelectedValue is ReplacementScope scope)
            result.Scope = scope;

        switch (result.SourceType)
        {
            case ReplacementSourceType.CsvLookup:
                result.DynamicQueryListName = comboBoxListName.SelectedItem?.ToString() ?? string.Empty;
                break;

            case ReplacementSourceType.RandomFromList:
                result.RandomListPath = textPath.Text;
                break;

            case ReplacementSourceType.Sequential:
                // The decimal casts cannot overflow because the controls cap every value far below
                // int.MaxValue.
                result.SequentialStart = (int)numericStart.Value;
                result.SequentialIncrement = (int)numericIncrement.Value;
                result.SequentialFormat = textFmt.Text;
                break;

            case ReplacementSourceType.RandomNumber:
                result.RandomNumberDigits = (int)numericDigits.Value;
                break;

            case ReplacementSourceType.DateTime:
                result.DateTimeFormat = textBoxDateTimeFormat.Text;
                result.UseUtc = checkBoxUseUtc.Checked;
                break;

            case ReplacementSourceType.FixedText:
                result.FixedText = textBoxFixedText.Text;
                break;
        }

        return result;
    }

    // Show/hide source groups based on chosen source type
    private void UpdateVisibility()
    {
        // Returns without changes while the source list has no bound selection; otherwise exactly
        // one of the six parameter groups stays visible.
        if (comboBoxSource.SelectedValue is not ReplacementSourceType st) return;

        groupBoxList.Visible = st == ReplacementSourceType.CsvLookup;
        groupBoxRandomList.Visible = st == ReplacementSourceType.RandomFromList;
        groupBoxSequential.Visible = st == ReplacementSourceType.Sequential;
        groupBoxRandomNumber.Visible = st == ReplacementSourceType.RandomNumber;
        groupBoxDateTime.Visible = st == ReplacementSourceType.DateTime;
        groupBoxFixed.Visible = st == ReplacementSourceType.FixedText;
    }

    private void comboBoxSource_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (m_Loading) return;
        UpdateVisibility();
    }

    /// <summary>
    /// Rebuilding the scope list is the only effect of a rule change; source fields are left
    /// untouched.
    /// </summary>
    private void comboBoxRule_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (m_Loading) return;
        RefreshScopeItems();
    }

    private void buttonBrowse_Click(object sender, System.EventArgs e)
    {
        using (var dialog = new OpenFileDialog())
        {
            dialog.Title = LocalizedStrings.SelectRandomListFileTitle();
            dialog.Filter = LocalizedStrings.TextFilesFilter() + "|*.*|" + LocalizedStrings.AllFilesFilter() + "|*.*";

            if (!string.IsNullOrWhiteSpace(textPath.Text))
            {
                // Path.GetDirectoryName can throw on a malformed path; the exception is swallowed
                // so the file dialog simply opens at its default folder.
                try
                {
                    var directory = Path.GetDirectoryName(textPath.Text);
                    if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
                    {
                        dialog.InitialDirectory = directory;
                    }
                }
                catch
                {
                }
            }

            // The chosen path replaces the text only on OK; cancelling keeps whatever was typed.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textPath.Text = dialog.FileName;
            }
        }
    }

    private void buttonOk_Click(object sender, System.EventArgs e)
    {
        // The dialog stays open without a rule because BuildItem would otherwise save the default
        // RuleId.
        if (comboBoxRule.SelectedItem == null)
        {
            MessageBox.Show(LocalizedStrings.SelectRuleMessage(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            comboBoxRule.Focus();
            return;
        }

        // Stored before closing so that GetResultItem returns the new item once ShowDialog has
        // returned OK.
        m_ReplacementItem = BuildItem();

        DialogResult = DialogResult.OK;
        Close();
    }

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree and wires events: only the rule and source combos get change
    /// handlers, the scope combo has none. Enter and Escape map to OK and Cancel through
    /// AcceptButton and CancelButton.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplacementDialog));
        tableLayoutPanelContainer = new TableLayoutPanel();
        labelProfile = new Label();
        comboBoxRule = new ComboBox();
        labelSource = new Label();
        comboBoxSource = new ComboBox();
        labelReplacementScope = new Label();
        comboBoxReplacementScope = new ComboBox();
        panelParams = new Panel();
        groupBoxFixed = new GroupBox();
        tableFixed = new TableLayoutPanel();
        labelFixedText = new Label();
        textBoxFixedText = new TextBox();
        groupBoxDateTime = new GroupBox();
        tableDateTime = new TableLayoutPanel();
        labelDateTimeFormat = new Label();
        textBoxDateTimeFormat = new TextBox();
        checkBoxUseUtc = new CheckBox();
        groupBoxRandomNumber = new GroupBox();
        tableRandomNumber = new TableLayoutPanel();
        labelDigits = new Label();
        numericDigits = new NumericUpDown();
        groupBoxSequential = new GroupBox();
        tableSequential = new TableLayoutPanel();
        labelStart = new Label();
        numericStart = new NumericUpDown();
        labelIncrement = new Label();
        numericIncrement = new NumericUpDown();
        labelFmt = new Label();
        textFmt = new TextBox();
        groupBoxRandomList = new GroupBox();
        tableRandomList = new TableLayoutPanel();
        labelPath = new Label();
        tablePathRow = new TableLayoutPanel();
        textPath = new TextBox();
        buttonBrowse = new Button();
        groupBoxList = new GroupBox();
        tableList = new TableLayoutPanel();
        labelListName = new Label();
        comboBoxListName = new ComboBox();
        panelButtons = new FlowLayoutPanel();
        buttonCancel = new Button();
        buttonOk = new Button();
        tableLayoutPanelContainer.SuspendLayout();
        panelParams.SuspendLayout();
        groupBoxFixed.SuspendLayout();
        tableFixed.SuspendLayout();
        groupBoxDateTime.SuspendLayout();
        tableDateTime.SuspendLayout();
        groupBoxRandomNumber.SuspendLayout();
        tableRandomNumber.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(numericDigits)).BeginInit();
        groupBoxSequential.SuspendLayout();
        tableSequential.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(numericStart)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(numericIncrement)).BeginInit();
        groupBoxRandomList.SuspendLayout();
        tableRandomList.SuspendLayout();
        tablePathRow.SuspendLayout();
        groupBoxList.SuspendLayout();
        tableList.SuspendLayout();
        panelButtons.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanelContainer
        // 
        resources.ApplyResources(tableLayoutPanelContainer, StringTable.Get(25422851));
        tableLayoutPanelContainer.Controls.Add(labelProfile, 0, 0);
        tableLayoutPanelContainer.Controls.Add(comboBoxRule, 1, 0);
        tableLayoutPanelContainer.Controls.Add(labelSource, 0, 1);
        tableLayoutPanelContainer.Controls.Add(comboBoxSource, 1, 1);
        tableLayoutPanelContainer.Controls.Add(labelReplacementScope, 0, 2);
        tableLayoutPanelContainer.Controls.Add(comboBoxReplacementScope, 1, 2);
        tableLayoutPanelContainer.Controls.Add(panelParams, 0, 3);
        tableLayoutPanelContainer.Name = StringTable.Get(25422851);
        // 
        // labelProfile
        // 
        resources.ApplyResources(labelProfile, StringTable.Get(25418617));
        labelProfile.Name = StringTable.Get(25418617);
        // 
        // comboBoxRule
        // 
        resources.ApplyResources(comboBoxRule, StringTable.Get(25185393));
        comboBoxRule.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxRule.FormattingEnabled = true;
        comboBoxRule.Name = StringTable.Get(25185393);
        comboBoxRule.SelectedIndexChanged += new System.EventHandler(comboBoxRule_SelectedIndexChanged);
        // 
        // labelSource
        // 
        resources.ApplyResources(labelSource, StringTable.Get(25185373));
        labelSource.Name = StringTable.Get(25185373);
        // 
        // comboBoxSource
        // 
        resources.ApplyResources(comboBoxSource, StringTable.Get(25185353));
        comboBoxSource.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxSource.FormattingEnabled = true;
        comboBoxSource.Name = StringTable.Get(25185353);
        comboBoxSource.SelectedIndexChanged += new System.EventHandler(comboBoxSource_SelectedIndexChanged);
        // 
        // labelReplacementScope
        // 
        resources.ApplyResources(labelReplacementScope, StringTable.Get(25185718));
        labelReplacementScope.Name = StringTable.Get(25185718);
        // 
        // comboBoxReplacementScope
        // 
        resources.ApplyResources(comboBoxReplacementScope, StringTable.Get(25185703));
        comboBoxReplacementScope.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxReplacementScope.FormattingEnabled = true;
        comboBoxReplacementScope.Name = StringTable.Get(25185703);
        // 
        // panelParams
        // 
        resources.ApplyResources(panelParams, StringTable.Get(25185689));
        tableLayoutPanelContainer.SetColumnSpan(panelParams, 2);
        panelParams.Controls.Add(groupBoxFixed);
        panelParams.Controls.Add(groupBoxDateTime);
        panelParams.Controls.Add(groupBoxRandomNumber);
        panelParams.Controls.Add(groupBoxSequential);
        panelParams.Controls.Add(groupBoxRandomList);
        panelParams.Controls.Add(groupBoxList);
        panelParams.Name = StringTable.Get(25185689);
        // 
        // groupBoxFixed
        // 
        resources.ApplyResources(groupBoxFixed, StringTable.Get(25185787));
        groupBoxFixed.Controls.Add(tableFixed);
        groupBoxFixed.Name = StringTable.Get(25185787);
        groupBoxFixed.TabStop = false;
        // 
        // tableFixed
        // 
        resources.ApplyResources(tableFixed, StringTable.Get(25185769));
        tableFixed.Controls.Add(labelFixedText, 0, 0);
        tableFixed.Controls.Add(textBoxFixedText, 1, 0);
        tableFixed.Name = StringTable.Get(25185769);
        // 
        // labelFixedText
        // 
        resources.ApplyResources(labelFixedText, StringTable.Get(25185737));
        labelFixedText.Name = StringTable.Get(25185737);
        // 
        // textBoxFixedText
        // 
        textBoxFixedText.AcceptsReturn = true;
        resources.ApplyResources(textBoxFixedText, StringTable.Get(25185590));
        textBoxFixedText.Name = StringTable.Get(25185590);
        // 
        // groupBoxDateTime
        // 
        resources.ApplyResources(groupBoxDateTime, StringTable.Get(25185571));
        groupBoxDateTime.Controls.Add(tableDateTime);
        groupBoxDateTime.Name = StringTable.Get(25185571);
        groupBoxDateTime.TabStop = false;
        // 
        // tableDateTime
        // 
        resources.ApplyResources(tableDateTime, StringTable.Get(25185554));
        tableDateTime.Controls.Add(labelDateTimeFormat, 0, 0);
        tableDateTime.Controls.Add(textBoxDateTimeFormat, 1, 0);
        tableDateTime.Controls.Add(checkBoxUseUtc, 0, 1);
        tableDateTime.Name = StringTable.Get(25185554);
        // 
        // labelDateTimeFormat
        // 
        resources.ApplyResources(labelDateTimeFormat, StringTable.Get(25185651));
        labelDateTimeFormat.Name = StringTable.Get(25185651);
        // 
        // textBoxDateTimeFormat
        // 
        resources.ApplyResources(textBoxDateTimeFormat, StringTable.Get(25185627));
        textBoxDateTimeFormat.Name = StringTable.Get(25185627);
        // 
        // checkBoxUseUtc
        // 
        resources.ApplyResources(checkBoxUseUtc, StringTable.Get(25185603));
        tableDateTime.SetColumnSpan(checkBoxUseUtc, 2);
        checkBoxUseUtc.Name = StringTable.Get(25185603);
        checkBoxUseUtc.UseVisualStyleBackColor = true;
        // 
        // groupBoxRandomNumber
        // 
        resources.ApplyResources(groupBoxRandomNumber, StringTable.Get(25185971));
        groupBoxRandomNumber.Controls.Add(tableRandomNumber);
        groupBoxRandomNumber.Name = StringTable.Get(25185971);
        groupBoxRandomNumber.TabStop = false;
        // 
        // tableRandomNumber
        // 
        resources.ApplyResources(tableRandomNumber, StringTable.Get(25185950));
        tableRandomNumber.Controls.Add(labelDigits, 0, 0);
        tableRandomNumber.Controls.Add(numericDigits, 1, 0);
        tableRandomNumber.Name = StringTable.Get(25185950);
        // 
        // labelDigits
        // 
        resources.ApplyResources(labelDigits, StringTable.Get(25186043));
        labelDigits.Name = StringTable.Get(25186043);
        // 
        // numericDigits
        // 
        resources.ApplyResources(numericDigits, StringTable.Get(25186015));
        numericDigits.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
        numericDigits.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericDigits.Name = StringTable.Get(25186015);
        numericDigits.Value = new decimal(new int[] { 8, 0, 0, 0 });
        // 
        // groupBoxSequential
        // 
        resources.ApplyResources(groupBoxSequential, StringTable.Get(25185987));
        groupBoxSequential.Controls.Add(tableSequential);
        groupBoxSequential.Name = StringTable.Get(25185987);
        groupBoxSequential.TabStop = false;
        // 
        // tableSequential
        // 
        resources.ApplyResources(tableSequential, StringTable.Get(25185840));
        tableSequential.Controls.Add(labelStart, 0, 0);
        tableSequential.Controls.Add(numericStart, 1, 0);
        tableSequential.Controls.Add(labelIncrement, 0, 1);
        tableSequential.Controls.Add(numericIncrement, 1, 1);
        tableSequential.Controls.Add(labelFmt, 0, 2);
        tableSequential.Controls.Add(textFmt, 1, 2);
        tableSequential.Name = StringTable.Get(25185840);
        // 
        // labelStart
        // 
        resources.ApplyResources(labelStart, StringTable.Get(25185807));
        labelStart.Name = StringTable.Get(25185807);
        // 
        // numericStart
        // 
        resources.ApplyResources(numericStart, StringTable.Get(25185910));
        numericStart.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
        numericStart.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericStart.Name = StringTable.Get(25185910);
        numericStart.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // labelIncrement
        // 
        resources.ApplyResources(labelIncrement, StringTable.Get(25185885));
        labelIncrement.Name = StringTable.Get(25185885);
        // 
        // numericIncrement
        // 
        resources.ApplyResources(numericIncrement, StringTable.Get(25185856));
        numericIncrement.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
        numericIncrement.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericIncrement.Name = StringTable.Get(25185856);
        numericIncrement.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // labelFmt
        // 
        resources.ApplyResources(labelFmt, StringTable.Get(25186211));
        labelFmt.Name = StringTable.Get(25186211);
        // 
        // textFmt
        // 
        resources.ApplyResources(textFmt, StringTable.Get(25186185));
        textFmt.Name = StringTable.Get(25186185);
        // 
        // groupBoxRandomList
        // 
        resources.ApplyResources(groupBoxRandomList, StringTable.Get(25186287));
        groupBoxRandomList.Controls.Add(tableRandomList);
        groupBoxRandomList.Name = StringTable.Get(25186287);
        groupBoxRandomList.TabStop = false;
        // 
        // tableRandomList
        // 
        resources.ApplyResources(tableRandomList, StringTable.Get(25186264));
        tableRandomList.Controls.Add(labelPath, 0, 0);
        tableRandomList.Controls.Add(tablePathRow, 1, 0);
        tableRandomList.Name = StringTable.Get(25186264);
        // 
        // labelPath
        // 
        resources.ApplyResources(labelPath, StringTable.Get(25186099));
        labelPath.Name = StringTable.Get(25186099);
        // 
        // tablePathRow
        // 
        resources.ApplyResources(tablePathRow, StringTable.Get(25186075));
        tablePathRow.Controls.Add(textPath, 0, 0);
        tablePathRow.Controls.Add(buttonBrowse, 1, 0);
        tablePathRow.Name = StringTable.Get(25186075);
        // 
        // textPath
        // 
        resources.ApplyResources(textPath, StringTable.Get(25186166));
        textPath.Name = StringTable.Get(25186166);
        // 
        // buttonBrowse
        // 
        resources.ApplyResources(buttonBrowse, StringTable.Get(25186142));
        buttonBrowse.Name = StringTable.Get(25186142);
        buttonBrowse.UseVisualStyleBackColor = true;
        buttonBrowse.Click += new System.EventHandler(buttonBrowse_Click);
        // 
        // groupBoxList
        // 
        resources.ApplyResources(groupBoxList, StringTable.Get(25186116));
        groupBoxList.Controls.Add(tableList);
        groupBoxList.Name = StringTable.Get(25186116);
        groupBoxList.TabStop = false;
        // 
        // tableList
        // 
        resources.ApplyResources(tableList, StringTable.Get(25182386));
        tableList.Controls.Add(labelListName, 0, 0);
        tableList.Controls.Add(comboBoxListName, 1, 0);
        tableList.Name = StringTable.Get(25182386);
        // 
        // labelListName
        // 
        resources.ApplyResources(labelListName, StringTable.Get(25182354));
        labelListName.Name = StringTable.Get(25182354);
        // 
        // comboBoxListName
        // 
        resources.ApplyResources(comboBoxListName, StringTable.Get(25182456));
        comboBoxListName.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxListName.FormattingEnabled = true;
        comboBoxListName.Name = StringTable.Get(25182456);
        // 
        // panelButtons
        // 
        resources.ApplyResources(panelButtons, StringTable.Get(25423235));
        panelButtons.Controls.Add(buttonCancel);
        panelButtons.Controls.Add(buttonOk);
        panelButtons.Name = StringTable.Get(25423235);
        // 
        // buttonCancel
        // 
        resources.ApplyResources(buttonCancel, StringTable.Get(25354319));
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.Name = StringTable.Get(25354319);
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
        // 
        // buttonOk
        // 
        resources.ApplyResources(buttonOk, StringTable.Get(25354331));
        buttonOk.Name = StringTable.Get(25354331);
        buttonOk.UseVisualStyleBackColor = true;
        buttonOk.Click += new System.EventHandler(buttonOk_Click);
        // 
        // ReplacementDialog
        // 
        AcceptButton = buttonOk;
        resources.ApplyResources(this, StringTable.Get(25354493));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = buttonCancel;
        Controls.Add(tableLayoutPanelContainer);
        Controls.Add(panelButtons);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.Get(25182431);
        ShowIcon = false;
        ShowInTaskbar = false;
        Load += new System.EventHandler(ReplacementDialog_Load);
        tableLayoutPanelContainer.ResumeLayout(false);
        tableLayoutPanelContainer.PerformLayout();
        panelParams.ResumeLayout(false);
        panelParams.PerformLayout();
        groupBoxFixed.ResumeLayout(false);
        groupBoxFixed.PerformLayout();
        tableFixed.ResumeLayout(false);
        tableFixed.PerformLayout();
        groupBoxDateTime.ResumeLayout(false);
        groupBoxDateTime.PerformLayout();
        tableDateTime.ResumeLayout(false);
        tableDateTime.PerformLayout();
        groupBoxRandomNumber.ResumeLayout(false);
        groupBoxRandomNumber.PerformLayout();
        tableRandomNumber.ResumeLayout(false);
        tableRandomNumber.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(numericDigits)).EndInit();
        groupBoxSequential.ResumeLayout(false);
        groupBoxSequential.PerformLayout();
        tableSequential.ResumeLayout(false);
        tableSequential.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(numericStart)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(numericIncrement)).EndInit();
        groupBoxRandomList.ResumeLayout(false);
        groupBoxRandomList.PerformLayout();
        tableRandomList.ResumeLayout(false);
        tableRandomList.PerformLayout();
        tablePathRow.ResumeLayout(false);
        tablePathRow.PerformLayout();
        groupBoxList.ResumeLayout(false);
        groupBoxList.PerformLayout();
        tableList.ResumeLayout(false);
        tableList.PerformLayout();
        panelButtons.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
