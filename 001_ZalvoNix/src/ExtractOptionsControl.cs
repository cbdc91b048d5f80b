/*
 * Edits extraction settings held by an ExtractManager. LoadSettings copies the manager's values
 * into the controls, SaveSettings copies them back, and Validate checks them before they are used.
 * The rules checked in the rule selector feed two dependent lists, the multi-line rule combo box
 * and the list-output checked list box, which are rebuilt whenever the checked set changes. The
 * isLoading flag is true from construction until LoadSettings finishes. While it is set, rebuilds
 * take their selections from the stored ids instead of the current UI, and the two outward
 * callbacks stay silent, so LoadSettings must run before user edits are reacted to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using ZalvoNix.Interfaces;

public sealed partial class ExtractOptionsControl : UserControl, IGroupBoxSource
{
    private EventHandler fileFormatChanged;
    private EventHandler collectiveFileChanged;
    /// <summary>
    /// Starts true so that the SelectedIndexChanged and CheckedChanged events raised while data
    /// sources are bound and values are first assigned raise no callbacks and trigger no rebuilds.
    /// </summary>
    private bool isLoading = true;
    /// <summary>
    /// Stored multi-line rule id from the manager; it is only used to pick the selection while
    /// loading, and afterwards the combo box's own selection wins.
    /// </summary>
    private int? multiLineExpansionRuleId;
    /// <summary>
    /// Ids of list-output rules taken from the manager; like the field above, they drive the
    /// checked state only during loading.
    /// </summary>
    private List<int> listOutputRuleIds = new List<int>();

    public ExtractOptionsControl()
    {
        InitializeComponent();

        if (!DesignMode)
        {
            // Marking the wheel event handled stops scrolling over a closed drop-down from
            // silently changing its selection.
            fileFormatComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
            xmlRuleNameModeComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
            encodingComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
            codepageComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
            multiLineRuleComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
            // Must follow InitializeComponent, because binding the data sources raises
            // SelectedIndexChanged on the handlers wired there; isLoading keeps FileFormatChanged
            // from firing.
            InitializeComboBoxes();
            ruleSelector.CheckedRulesChanged += RuleSelector_CheckedRulesChanged;

            Resize += ExtractOptionsControl_Resize;
        }
    }

    /// <summary>
    /// A plain delegate property rather than an event, so assigning it replaces any earlier
    /// handler; hidden from the designer so it is never serialized.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler FileFormatChanged
    {
        get { return fileFormatChanged; }
        set { fileFormatChanged = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler CollectiveFileChanged
    {
        get { return collectiveFileChanged; }
        set { collectiveFileChanged = value; }
    }

    private void RuleSelector_CheckedRulesChanged(object sender, EventArgs e)
    {
        // During loading LoadSettings rebuilds both dependent lists itself after restoring the
        // stored ids, so reacting here would use the wrong selection source.
        if (!isLoading)
        {
            RefreshMultiLineRuleComboBox();
            RefreshListOutputRules();
            UpdateCheckedRulesHint();
        }
    }

    private void UpdateCheckedRulesHint()
    {
        var ruleNames = ruleSelector.GetCheckedRules().Select(rule => rule.Name).ToList();
        string joinedNames = ruleNames.Count > 0
            ? string.Join(StringDecoder.Get(25416885), ruleNames)
            : StringDecoder.Get(25302144);
        // Caps the label width so it wraps inside the layout, never narrower than 200 pixels; for
        // example, a client width of 150 gives 200 and a width of 400 gives 392. Height 0 leaves
        // the height unbounded.
        checkedRulesHintLabel.MaximumSize = new Size(Math.Max(200, mainLayout.ClientSize.Width - 8), 0);
        checkedRulesHintLabel.Text = LocalizedStrings.GetCheckedRulesHint() + StringDecoder.Get(25303789) + joinedNames;
    }

    public void SaveSettings(ExtractManager manager)
    {
        // Each pattern match falls back to a default (CSV, Attribute, UTF8, code page 0) when
        // nothing of the expected type is selected.
        manager.FileFormat = fileFormatComboBox.SelectedValue is ExtractManager.FileFormats fileFormat ? fileFormat : ExtractManager.FileFormats.CSV;
        manager.XMLRuleNameMode = xmlRuleNameModeComboBox.SelectedValue is ExtractManager.XMLRuleNameModes ruleNameMode ? ruleNameMode : ExtractManager.XMLRuleNameModes.Attribute;

        manager.CheckedRuleInfos = ruleSelector.GetCheckedRules();
        manager.CSVDelimiter = delimiterTextBox.Text;
        manager.CSVColumnHeader = columnHeaderCheckBox.Checked;
        manager.CSVCollectiveFile = csvCollectiveFileCheckBox.Checked;

        manager.EncodingType = encodingComboBox.SelectedValue is ExtractManager.EncodingTypes encodingType ? encodingType : ExtractManager.EncodingTypes.UTF8;
        manager.Codepage = codepageComboBox.SelectedValue is int codepage ? codepage : 0;

        var multiLineRule = multiLineRuleComboBox.SelectedItem as RuleInfo;
        // The -1 entry is the "none" choice and maps to null; an empty selection also yields null
        // through the null-conditional.
        manager.MultiLineExpansionRuleID = (multiLineRule?.ID == -1) ? (int?)null : multiLineRule?.ID;

        manager.ListOutputRuleIDs = listOutputRulesListBox.CheckedItems.Cast<RuleInfo>().Select(rule => rule.ID).ToList();
        // A blank name is replaced by a fixed default; any other name is stored trimmed, matching
        // what Validate checks.
        manager.XMLListElementName = string.IsNullOrWhiteSpace(listElementNameTextBox.Text) ? StringDecoder.Get(25416873) : listElementNameTextBox.Text.Trim();
    }

    public void LoadSettings(ExtractManager manager, DataExtractionRules rules)
    {
        isLoading = true;
        fileFormatComboBox.SelectedValue = manager.FileFormat;
        xmlRuleNameModeComboBox.SelectedValue = manager.XMLRuleNameMode;

        // Rules must be loaded before the refresh calls below, because both rebuild from the
        // selector's checked rules.
        ruleSelector.LoadRules(manager.CheckedRuleInfos, rules);
        delimiterTextBox.Text = manager.CSVDelimiter;
        columnHeaderCheckBox.Checked = manager.CSVColumnHeader;
        csvCollectiveFileCheckBox.Checked = manager.CSVCollectiveFile;
        encodingComboBox.SelectedValue = manager.EncodingType;
        // A stored encoding missing from the list leaves the selection null; it is then shown as
        // OTHER, and the manager's code page is overwritten with the current culture's ANSI code
        // page.
        if (encodingComboBox.SelectedValue == null)
        {
            encodingComboBox.SelectedValue = ExtractManager.EncodingTypes.OTHER;
            manager.Codepage = CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
        }

        // A code page of 0 means none was chosen, so the first encoding reported by
        // Encoding.GetEncodings is selected instead.
        codepageComboBox.SelectedValue = (manager.Codepage != 0 ? manager.Codepage : Encoding.GetEncodings().First().CodePage);
        multiLineExpansionRuleId = manager.MultiLineExpansionRuleID;
        RefreshMultiLineRuleComboBox();

        // Copied so that later edits to the manager's list do not change this control's stored
        // ids.
        listOutputRuleIds = new List<int>(manager.ListOutputRuleIDs);
        RefreshListOutputRules();

        listElementNameTextBox.Text = manager.XMLListElementName;
        isLoading = false;
        // Runs after isLoading is cleared, so the hint reflects the final checked set.
        UpdateCheckedRulesHint();
    }

    /// <summary>
    /// Hides Control.Validate. The checks run in order, and at most one message is shown: the first
    /// failure prevents the later checks.
    /// </summary>
    public new bool Validate()
    {
        bool isValid = true;

        if (ruleSelector.GetCheckedRules().Count == 0)
        {
            MessageBox.Show(LocalizedStrings.GetNoRuleSelectedMessage(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        if (isValid && (ExtractManager.FileFormats)fileFormatComboBox.SelectedValue == ExtractManager.FileFormats.CSV && string.IsNullOrEmpty(delimiterTextBox.Text))
        {
            isValid = false;
            MessageBox.Show(LocalizedStrings.GetDelimiterRequiredMessage(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // In ElementName mode, every checked rule name is checked as an XML name, and all failing
        // names are listed one per line in a single message.
        if (isValid && (ExtractManager.FileFormats)fileFormatComboBox.SelectedValue == ExtractManager.FileFormats.XML && xmlRuleNameModeComboBox.SelectedValue is ExtractManager.XMLRuleNameModes ruleNameMode && ruleNameMode == ExtractManager.XMLRuleNameModes.ElementName)
        {
            var invalidNames = ruleSelector.GetCheckedRules().Select(i => i.Name).Where(name => !IsValidXmlName(name)).ToList();
            if (invalidNames.Count > 0)
            {
                isValid = false;
                MessageBox.Show(string.Format(LocalizedStrings.GetInvalidXmlRuleNamesMessage(), string.Join(Environment.NewLine, invalidNames)), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // A blank element name is allowed here because SaveSettings substitutes the default.
        if (isValid && (ExtractManager.FileFormats)fileFormatComboBox.SelectedValue == ExtractManager.FileFormats.XML && !string.IsNullOrWhiteSpace(listElementNameTextBox.Text) && !IsValidXmlName(listElementNameTextBox.Text.Trim()))
        {
            isValid = false;
            MessageBox.Show(LocalizedStrings.GetInvalidXmlElementNameMessage(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return isValid;
    }

    /// <summary>
    /// XmlConvert.VerifyName throws for invalid names such as "1abc" (leading digit) or "Order
    /// Total" (space); the catch turns any exception, null input included, into false.
    /// </summary>
    private static bool IsValidXmlName(string name)
    {
        try
        {
            XmlConvert.VerifyName(name);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public bool IsCollectiveCsv()
    {
        // True only when CSV is selected and the collective-file box is checked; a checked box
        // under another format returns false.
        return fileFormatComboBox.SelectedValue is ExtractManager.FileFormats fileFormat && fileFormat == ExtractManager.FileFormats.CSV && csvCollectiveFileCheckBox.Checked;
    }

    public string PassThrough(string value)
    {
        return value;
    }

    private void InitializeComboBoxes()
    {
        // nameof only supplies the property names "Label" and "Id", which are the same for any
        // type arguments, so the int/string form works for every pair type below. DisplayMember
        // and ValueMember are set before DataSource.
        fileFormatComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        fileFormatComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        fileFormatComboBox.DataSource = Enum.GetValues(typeof(ExtractManager.FileFormats)).Cast<ExtractManager.FileFormats>()
            .Select(format => new IdLabelPair<ExtractManager.FileFormats, string>(format, ExtractManager.GetFileFormatDescription(format))).ToList();
        xmlRuleNameModeComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        xmlRuleNameModeComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        xmlRuleNameModeComboBox.DataSource = Enum.GetValues(typeof(ExtractManager.XMLRuleNameModes)).Cast<ExtractManager.XMLRuleNameModes>()
            .Select(mode => new IdLabelPair<ExtractManager.XMLRuleNameModes, string>(mode, ExtractManager.GetXMLRuleNameModeDescription(mode))).ToList();
        encodingComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        encodingComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        // The cast converts between the two enum types by underlying numeric value.
        encodingComboBox.DataSource = Enum.GetValues(typeof(ExtractManager.EncodingTypes)).Cast<ExtractManager.EncodingTypes>()
            .Select(type => new IdLabelPair<ExtractManager.EncodingTypes, string>(type, EncodingUtils.GetEncodingDescription((EncodingUtils.EncodingTypes)type))).ToList();
        codepageComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        codepageComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        codepageComboBox.DataSource = Encoding.GetEncodings()
            .Select(info => new IdLabelPair<int, string>(info.CodePage, info.CodePage + StringDecoder.Get(25303799) + info.DisplayName)).ToList();
    }

    /// <summary>
    /// CSV shows the CSV panel; XML shows the XML panel and the list panel with its element-name
    /// field; JSON shows the list panel without that field. Any other format hides all three.
    /// </summary>
    private void FileFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        var fileFormat = (ExtractManager.FileFormats)fileFormatComboBox.SelectedValue;
        csvPanel.Visible = fileFormat == ExtractManager.FileFormats.CSV;
        xmlPanel.Visible = fileFormat == ExtractManager.FileFormats.XML;
        listOutputPanel.Visible = fileFormat == ExtractManager.FileFormats.XML || fileFormat == ExtractManager.FileFormats.JSON;
        listElementNameLabel.Visible = listElementNameTextBox.Visible = fileFormat == ExtractManager.FileFormats.XML;

        if (!isLoading)
        {
            FileFormatChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    private void EncodingComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The null check matters because this fires during data binding, before anything is
        // selected. The code page picker appears only for OTHER.
        codepageLabel.Visible = codepageComboBox.Visible = encodingComboBox.SelectedValue != null && (ExtractManager.EncodingTypes)encodingComboBox.SelectedValue == ExtractManager.EncodingTypes.OTHER;
    }

    private void CsvCollectiveFileCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (!isLoading)
        {
            CollectiveFileChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    private void RefreshMultiLineRuleComboBox()
    {
        var checkedRules = ruleSelector.GetCheckedRules();
        int? selectedId = multiLineExpansionRuleId;

        // After loading, the user's current choice is preserved across the rebuild rather than
        // reverting to the stored id.
        if (!isLoading && multiLineRuleComboBox.SelectedItem is RuleInfo selectedRule)
        {
            selectedId = (selectedRule.ID != -1) ? selectedRule.ID : (int?)null;
        }

        multiLineRuleComboBox.Items.Clear();
        multiLineRuleComboBox.Items.Add(new RuleInfo { ID = -1, Name = LocalizedStrings.GetResourceString25372673() });

        foreach (var rule in checkedRules)
        {
            multiLineRuleComboBox.Items.Add(rule);
        }

        multiLineRuleComboBox.DisplayMember = "Name";

        // If the previously selected rule is no longer checked, the first item, the "none" entry,
        // is chosen. For example, if rule 7 was selected and is then unchecked in the selector,
        // the selection drops to "none".
        var itemToSelect = multiLineRuleComboBox.Items.Cast<RuleInfo>()
                                               .FirstOrDefault(rule => selectedId.HasValue && rule.ID == selectedId.Value)
                                     ?? multiLineRuleComboBox.Items.Cast<RuleInfo>().First();

        multiLineRuleComboBox.SelectedItem = itemToSelect;
    }

    private void RefreshListOutputRules()
    {
        var checkedIds = listOutputRuleIds;
        if (!isLoading)
        {
            // Keeps the user's current ticks. After the rebuild, ids of rules no longer checked in
            // the selector disappear, and newly checked rules start unticked; for example, ticks
            // on [2, 5] with rule 5 unchecked leave only rule 2 ticked.
            checkedIds = listOutputRulesListBox.CheckedItems.Cast<RuleInfo>().Select(rule => rule.ID).ToList();
        }

        listOutputRulesListBox.Items.Clear();
        listOutputRulesListBox.DisplayMember = "Name";
        foreach (var rule in ruleSelector.GetCheckedRules())
        {
            listOutputRulesListBox.Items.Add(rule, checkedIds.Contains(rule.ID));
        }
    }

    public GroupBox GetGroupBox()
    {
        return groupBox;
    }

    private void ExtractOptionsControl_Resize(object sender, EventArgs e)
    {
        // Rewraps the hint label to the new width.
        if (!DesignMode)
        {
            UpdateCheckedRulesHint();
        }
    }
}
