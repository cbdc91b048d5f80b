/*
 * A WinForms user control that edits one dynamic attachment. LoadAttachment fills the inputs from
 * a DynamicAttachment and takes the profile's extraction rules into _tmpData; ValidateInput and
 * BuildAttachment then check the inputs and read them back into a new DynamicAttachment.
 * LoadAttachment must run first: it binds the three combo boxes, which BuildAttachment's enum
 * casts need, and it sets the rules used by the placeholder check and the runtime-parameters menu.
 * The filename box is the only field that gets placeholder insertion and orphan checking. Edits to
 * the name box are reported through the handler set with SetChangedHandler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Forms;

[SuppressMessage("ReSharper", "LocalizableElement")]
public sealed class DynamicAttachmentEditor : UserControl
{
    /// <summary>
    /// Callback supplied by the host. Only edits to the name text box reach it, through
    /// EventHandling_Modified, with this control as the sender.
    /// </summary>
    private EventHandler _changedHandler;

    /// <summary>
    /// Built in the constructor over the context menu and the filename box. It is given _tmpData
    /// each time the runtime-parameters link is clicked.
    /// </summary>
    private readonly PlaceHoldersCheckDisplayer _placeHoldersCheckDisplayer;

    private IContainer components;
    private TableLayoutPanel _ctlMainTableLayoutPanel;
    private Label _ctlNameLabel;
    private Label _ctlSourceFolderLabel;
    private Label _ctlFilenameLabel;
    private TextBox _ctlNameTextBox;
    private TableLayoutPanel _ctlSourceFolderTableLayoutPanel;
    private TextBox _ctlSourceFolderTextBox;
    private Button _ctlSourceFolderButton;
    private TableLayoutPanel _ctlInputTableLayoutPanel;
    private ComboBox _ctlComparisonOperatorComboBox;
    private TextBox _ctlFilenameTextBox;
    private LinkLabel _ctlRuntimeParametersLinkLabel;
    private GroupBox _ctlOptionsGroupBox;
    private TableLayoutPanel _ctlOptionsTableLayoutPanel;
    private ComboBox _ctlMultiMatchHandlingComboBox;
    private TableLayoutPanel _ctlExistenceTableLayoutPanel;
    private Label _ctlMaxWaitingTimeLabel;
    private NumericUpDown _ctlMaxWaitingTimeNumericUpDown;
    private ComboBox _ctlExistenceTypeComboBox;
    private Label _ctlMultiMatchHandlingLabel;
    private TableLayoutPanel _ctlApplySubsequentOperationPanel;
    private TextBox _ctlDestinationFolderTextBox;
    private Button _ctlDestinationFolderButton;
    private CheckBox _ctlApplySubsequentOperationCheckBox;
    private FolderBrowserDialog _ctlFolderBrowserDialog;
    private ContextMenuStrip _ctlContextMenuStrip;
    private ToolStripMenuItem _ctlPlaceHoldersMenuItem;
    private ToolStripMenuItem _ctlFirstPlaceHolderMenuItem;
    private ToolStripMenuItem _ctlSecondPlaceHolderMenuItem;

    /// <summary>
    /// Holds the extraction rules taken from the profile in LoadAttachment. Both the orphan check
    /// in ValidateInput and the placeholder menu read them.
    /// </summary>
    private Data _tmpData = new Data();
    private bool _formInitializing = true;

    public DynamicAttachmentEditor()
    {
        InitializeComponent();

        // Must come after InitializeComponent, because the displayer needs the menu and text box
        // instances that InitializeComponent creates.
        _placeHoldersCheckDisplayer = new PlaceHoldersCheckDisplayer(_ctlContextMenuStrip, _ctlFilenameTextBox);
        _placeHoldersCheckDisplayer.HideItems(new[] { SharedStrings.Instance.SourceFolder, SharedStrings.Instance.Filename });
    }

    public EventHandler GetChangedHandler()
    {
        return _changedHandler;
    }

    public void SetChangedHandler(EventHandler eventHandler)
    {
        _changedHandler = eventHandler;
    }

    /// <summary>
    /// Reads every control into a new attachment without calling ValidateInput. The casts unbox
    /// SelectedValue, so they throw if the combo boxes were never bound by LoadAttachment or have
    /// no selection. The waiting time decimal is truncated to an int; its range is 0 to 100000.
    /// </summary>
    public DynamicAttachment BuildAttachment()
    {
        return new DynamicAttachment
        {
            Name = _ctlNameTextBox.Text,
            SourceFolder = _ctlSourceFolderTextBox.Text,
            Filename = _ctlFilenameTextBox.Text,
            ComparisonOperator = (Filter.ComparisonOperators)_ctlComparisonOperatorComboBox.SelectedValue,
            ExistenceType = (DynamicAttachment.ExistenceTypes)_ctlExistenceTypeComboBox.SelectedValue,
            MaxWaitingTimeInSeconds = (int)_ctlMaxWaitingTimeNumericUpDown.Value,
            MultiMatchHandling = (DynamicAttachment.MultiMatchHandlings)_ctlMultiMatchHandlingComboBox.SelectedValue,
            ApplySubsequentFileOperation = _ctlApplySubsequentOperationCheckBox.Checked,
            DestinationFolder = _ctlDestinationFolderTextBox.Text
        };
    }

    /// <summary>
    /// Combo boxes are bound only on the first load, when DataSource is still null; later loads
    /// reuse those lists. The rules are set before the text boxes are filled because the
    /// placeholder refresh below reads them.
    /// </summary>
    public void LoadAttachment(Profile profile, DynamicAttachment dynamicAttachment)
    {
        if (_ctlExistenceTypeComboBox.DataSource == null)
        {
            InitComboBoxes();
        }

        _tmpData.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);

        _ctlNameTextBox.Text = dynamicAttachment.Name;
        // The source folder and the filename have their placeholders refreshed against the
        // current rules.
        _ctlSourceFolderTextBox.Text =
            DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(dynamicAttachment.SourceFolder, _tmpData.ExtractionRules.Items);
        _ctlFilenameTextBox.Text =
            DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(dynamicAttachment.Filename, _tmpData.ExtractionRules.Items);
        // Selection works through ValueMember "Id", so each enum value is matched against the
        // bound DisplayItem ids.
        _ctlComparisonOperatorComboBox.SelectedValue = dynamicAttachment.ComparisonOperator;
        _ctlExistenceTypeComboBox.SelectedValue = dynamicAttachment.ExistenceType;
        // NumericUpDown throws ArgumentOutOfRangeException if the stored value is outside 0 to
        // 100000.
        _ctlMaxWaitingTimeNumericUpDown.Value = dynamicAttachment.MaxWaitingTimeInSeconds;
        _ctlMultiMatchHandlingComboBox.SelectedValue = dynamicAttachment.MultiMatchHandling;
        _ctlApplySubsequentOperationCheckBox.Checked = dynamicAttachment.ApplySubsequentFileOperation;
        _ctlDestinationFolderTextBox.Text = dynamicAttachment.DestinationFolder;

        _formInitializing = false;
        // Setting Checked raises CheckedChanged only when the value changes. This call syncs the
        // destination panel even when the stored value matches the current state.
        UpdateStuff();
    }

    /// <summary>
    /// Binds each combo box to a list with one DisplayItem for every enum value. "Label" and "Id"
    /// must match the DisplayItem property names for the text and value bindings to resolve.
    /// </summary>
    private void InitComboBoxes()
    {
        _ctlExistenceTypeComboBox.DisplayMember = "Label";
        _ctlExistenceTypeComboBox.ValueMember = "Id";
        _ctlExistenceTypeComboBox.DataSource = Enum.GetValues(typeof(DynamicAttachment.ExistenceTypes))
            .Cast<DynamicAttachment.ExistenceTypes>()
            .Select(t => new DisplayItem<DynamicAttachment.ExistenceTypes, string>(t, DynamicAttachment.GetExistenceTypeDescription(t)))
            .ToList();

        _ctlMultiMatchHandlingComboBox.DisplayMember = "Label";
        _ctlMultiMatchHandlingComboBox.ValueMember = "Id";
        _ctlMultiMatchHandlingComboBox.DataSource = Enum.GetValues(typeof(DynamicAttachment.MultiMatchHandlings))
            .Cast<DynamicAttachment.MultiMatchHandlings>()
            .Select(t => new DisplayItem<DynamicAttachment.MultiMatchHandlings, string>(t, DynamicAttachment.GetMultiMatchHandlingDescription(t)))
            .ToList();

        _ctlComparisonOperatorComboBox.DisplayMember = "Label";
        _ctlComparisonOperatorComboBox.ValueMember = "Id";
        _ctlComparisonOperatorComboBox.DataSource = Enum.GetValues(typeof(Filter.ComparisonOperators))
            .Cast<Filter.ComparisonOperators>()
            .Select(t => new DisplayItem<Filter.ComparisonOperators, string>(t, DynamicAttachment.GetComparisonOperatorDescription(t)))
            .ToList();
    }

    /// <summary>
    /// Runs three checks in order and stops at the first failure, showing a notice and returning
    /// false. The filename must not be blank. A destination folder is needed only when the
    /// subsequent operation is checked. Every placeholder in the filename must be known to the
    /// loaded rules. For example, a filename of "   " fails the first check. The name and source
    /// folder are not checked.
    /// </summary>
    public bool ValidateInput()
    {
        if (string.IsNullOrWhiteSpace(_ctlFilenameTextBox.Text))
        {
            MessageBox.Show(
                ResourceStrings.MissingInput() + " - " + ResourceStrings.Filename(),
                ResourceStrings.Notice(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);

            return false;
        }

        if (_ctlApplySubsequentOperationCheckBox.Checked && string.IsNullOrWhiteSpace(_ctlDestinationFolderTextBox.Text))
        {
            MessageBox.Show(
                ResourceStrings.MissingInput() + " - " + ResourceStrings.DestinationFolder(),
                ResourceStrings.Notice(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);

            return false;
        }

        // Check that all placeholders exist in the runtime parameters
        var orphanedPlaceHolders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(_ctlFilenameTextBox.Text, _tmpData.ExtractionRules.Items);
        // A null or empty result passes the check.
        if (orphanedPlaceHolders != null && orphanedPlaceHolders.Any())
        {
            var invalidPlaceHolders = ResourceStrings.PlaceHolderCheckUnreferencedInvalid() + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanedPlaceHolders);
            MessageBox.Show(
                ResourceStrings.MissingInput() + " - " + invalidPlaceHolders,
                ResourceStrings.Notice(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);

            return false;
        }

        return true;
    }

    private void EventHandling_Modified(object sender, EventArgs e)
    {
        // The null-conditional call lets edits go unreported when no handler has been set.
        GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    private void SourceFolderButton_Click(object sender, EventArgs e)
    {
        // The dialog opens at the path already typed. If it is cancelled, the text stays
        // unchanged.
        _ctlFolderBrowserDialog.SelectedPath = _ctlSourceFolderTextBox.Text;
        if (_ctlFolderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            _ctlSourceFolderTextBox.Text = _ctlFolderBrowserDialog.SelectedPath;
        }
    }

    private void DestinationFolderButton_Click(object sender, EventArgs e)
    {
        // Same flow as the source folder button, applied to the destination text box.
        _ctlFolderBrowserDialog.SelectedPath = _ctlDestinationFolderTextBox.Text;
        if (_ctlFolderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            _ctlDestinationFolderTextBox.Text = _ctlFolderBrowserDialog.SelectedPath;
        }
    }

    private void ApplySubsequentOperationCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        UpdateStuff();
    }

    private void UpdateStuff()
    {
        // The destination folder box and its button are usable only while the subsequent-operation
        // checkbox is checked.
        _ctlApplySubsequentOperationPanel.Enabled = _ctlApplySubsequentOperationCheckBox.Checked;
    }

    private void RuntimeParametersLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The data menu is rebuilt from the current rules on every click. The strip is then shown
        // one pixel below the link label's bottom edge.
        _placeHoldersCheckDisplayer.AddDataMenu(_tmpData);
        _ctlContextMenuStrip.Show(_ctlRuntimeParametersLinkLabel, 0, _ctlRuntimeParametersLinkLabel.Height + 1);
    }

    private void RuntimeParametersLinkLabel_MouseUp(object sender, MouseEventArgs e)
    {
        // Moves focus back to the filename box after the click, so that box is focused when a menu
        // entry inserts text into it.
        _ctlFilenameTextBox.Focus();
    }

    private void FirstPlaceHolderMenuItem_Click(object sender, EventArgs e)
    {
        // Inserts the first placeholder name into the filename box. The name is wrapped in the
        // same two looked-up strings that surround the second placeholder.
        PdfFormHelpers.InsertText(_ctlFilenameTextBox, ResourceStrings2.Lookup(-734789876) + ResourceStrings.FirstPlaceHolderName() + ResourceStrings2.Lookup(-734789868));
    }

    private void SecondPlaceHolderMenuItem_Click(object sender, EventArgs e)
    {
        PdfFormHelpers.InsertText(_ctlFilenameTextBox, ResourceStrings2.Lookup(-734789876) + ResourceStrings.SecondPlaceHolderName() + ResourceStrings2.Lookup(-734789868));
    }

    /// <summary>
    /// Pushes the filename label down so it lines up with the filename box in the input panel's
    /// second row. For example, with a link height of 15, a panel top margin of 3 and link margins
    /// of 3 and 3, Top becomes 24. The other sides copy the source folder label's margin.
    /// </summary>
    private void InputTableLayoutPanel_SizeChanged(object sender, EventArgs e)
    {
        _ctlFilenameLabel.Margin =
            new Padding
            {
                Left = _ctlSourceFolderLabel.Margin.Left,
                Top = _ctlRuntimeParametersLinkLabel.Height
                      + _ctlInputTableLayoutPanel.Margin.Top
                      + _ctlRuntimeParametersLinkLabel.Margin.Top
                      + _ctlRuntimeParametersLinkLabel.Margin.Bottom,
                Right = _ctlSourceFolderLabel.Margin.Right,
                Bottom = _ctlSourceFolderLabel.Margin.Bottom
            };
    }

    protected override void Dispose(bool disposing)
    {
        // components owns the context menu strip, which was created with it, so disposing it here
        // releases the menu as well.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every control, suspends layout, applies localized resources keyed by each control's
    /// name, places controls in their table cells and wires the event handlers, then resumes
    /// layout. Only the name box's TextChanged is routed to the host's change handler. The
    /// waiting-time maximum is set to 100000 here.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(DynamicAttachmentEditor));
        _ctlMainTableLayoutPanel = new TableLayoutPanel();
        _ctlOptionsGroupBox = new GroupBox();
        _ctlOptionsTableLayoutPanel = new TableLayoutPanel();
        _ctlApplySubsequentOperationPanel = new TableLayoutPanel();
        _ctlDestinationFolderTextBox = new TextBox();
        _ctlDestinationFolderButton = new Button();
        _ctlMultiMatchHandlingComboBox = new ComboBox();
        _ctlExistenceTableLayoutPanel = new TableLayoutPanel();
        _ctlMaxWaitingTimeLabel = new Label();
        _ctlMaxWaitingTimeNumericUpDown = new NumericUpDown();
        _ctlExistenceTypeComboBox = new ComboBox();
        _ctlMultiMatchHandlingLabel = new Label();
        _ctlApplySubsequentOperationCheckBox = new CheckBox();
        _ctlNameLabel = new Label();
        _ctlSourceFolderLabel = new Label();
        _ctlFilenameLabel = new Label();
        _ctlNameTextBox = new TextBox();
        _ctlSourceFolderTableLayoutPanel = new TableLayoutPanel();
        _ctlSourceFolderTextBox = new TextBox();
        _ctlSourceFolderButton = new Button();
        _ctlInputTableLayoutPanel = new TableLayoutPanel();
        _ctlComparisonOperatorComboBox = new ComboBox();
        _ctlFilenameTextBox = new TextBox();
        _ctlRuntimeParametersLinkLabel = new LinkLabel();
        _ctlFolderBrowserDialog = new FolderBrowserDialog();
        _ctlContextMenuStrip = new ContextMenuStrip(components);
        _ctlPlaceHoldersMenuItem = new ToolStripMenuItem();
        _ctlFirstPlaceHolderMenuItem = new ToolStripMenuItem();
        _ctlSecondPlaceHolderMenuItem = new ToolStripMenuItem();
        _ctlMainTableLayoutPanel.SuspendLayout();
        _ctlOptionsGroupBox.SuspendLayout();
        _ctlOptionsTableLayoutPanel.SuspendLayout();
        _ctlApplySubsequentOperationPanel.SuspendLayout();
        _ctlExistenceTableLayoutPanel.SuspendLayout();
        ((ISupportInitialize)_ctlMaxWaitingTimeNumericUpDown).BeginInit();
        _ctlSourceFolderTableLayoutPanel.SuspendLayout();
        _ctlInputTableLayoutPanel.SuspendLayout();
        _ctlContextMenuStrip.SuspendLayout();
        SuspendLayout();
        // 
        // _ctlMainTableLayoutPanel
        // 
        resources.ApplyResources(_ctlMainTableLayoutPanel, ResourceStrings2.Lookup(-734791197));
        _ctlMainTableLayoutPanel.Controls.Add(_ctlOptionsGroupBox, 0, 3);
        _ctlMainTableLayoutPanel.Controls.Add(_ctlNameLabel, 0, 0);
        _ctlMainTableLayoutPanel.Controls.Add(_ctlSourceFolderLabel, 0, 1);
        _ctlMainTableLayoutPanel.Controls.Add(_ctlFilenameLabel, 0, 2);
        _ctlMainTableLayoutPanel.Controls.Add(_ctlNameTextBox, 1, 0);
        _ctlMainTableLayoutPanel.Controls.Add(_ctlSourceFolderTableLayoutPanel, 1, 1);
        _ctlMainTableLayoutPanel.Controls.Add(_ctlInputTableLayoutPanel, 1, 2);
        _ctlMainTableLayoutPanel.Name = ResourceStrings2.Lookup(-734791197);
        // 
        // _ctlOptionsGroupBox
        // 
        resources.ApplyResources(_ctlOptionsGroupBox, ResourceStrings2.Lookup(-734810375));
        _ctlMainTableLayoutPanel.SetColumnSpan(_ctlOptionsGroupBox, 2);
        _ctlOptionsGroupBox.Controls.Add(_ctlOptionsTableLayoutPanel);
        _ctlOptionsGroupBox.ForeColor = Color.FromArgb(64, 64, 64);
        _ctlOptionsGroupBox.Name = ResourceStrings2.Lookup(-734810375);
        _ctlOptionsGroupBox.TabStop = false;
        // 
        // _ctlOptionsTableLayoutPanel
        // 
        resources.ApplyResources(_ctlOptionsTableLayoutPanel, ResourceStrings2.Lookup(-734810487));
        _ctlOptionsTableLayoutPanel.BackColor = SystemColors.Window;
        _ctlOptionsTableLayoutPanel.Controls.Add(_ctlApplySubsequentOperationPanel, 0, 4);
        _ctlOptionsTableLayoutPanel.Controls.Add(_ctlMultiMatchHandlingComboBox, 0, 2);
        _ctlOptionsTableLayoutPanel.Controls.Add(_ctlExistenceTableLayoutPanel, 0, 0);
        _ctlOptionsTableLayoutPanel.Controls.Add(_ctlMultiMatchHandlingLabel, 0, 1);
        _ctlOptionsTableLayoutPanel.Controls.Add(_ctlApplySubsequentOperationCheckBox, 0, 3);
        _ctlOptionsTableLayoutPanel.ForeColor = SystemColors.ControlText;
        _ctlOptionsTableLayoutPanel.Name = ResourceStrings2.Lookup(-734810487);
        // 
        // _ctlApplySubsequentOperationPanel
        // 
        resources.ApplyResources(_ctlApplySubsequentOperationPanel, ResourceStrings2.Lookup(-734810469));
        _ctlApplySubsequentOperationPanel.Controls.Add(_ctlDestinationFolderTextBox, 0, 0);
        _ctlApplySubsequentOperationPanel.Controls.Add(_ctlDestinationFolderButton, 1, 0);
        _ctlApplySubsequentOperationPanel.Name = ResourceStrings2.Lookup(-734810469);
        // 
        // _ctlDestinationFolderTextBox
        // 
        resources.ApplyResources(_ctlDestinationFolderTextBox, ResourceStrings2.Lookup(-734810443));
        _ctlDestinationFolderTextBox.Name = ResourceStrings2.Lookup(-734810443);
        // 
        // _ctlDestinationFolderButton
        // 
        resources.ApplyResources(_ctlDestinationFolderButton, ResourceStrings2.Lookup(-734810555));
        _ctlDestinationFolderButton.Name = ResourceStrings2.Lookup(-734810555);
        _ctlDestinationFolderButton.UseVisualStyleBackColor = true;
        _ctlDestinationFolderButton.Click += DestinationFolderButton_Click;
        // 
        // _ctlMultiMatchHandlingComboBox
        // 
        _ctlMultiMatchHandlingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _ctlMultiMatchHandlingComboBox.FormattingEnabled = true;
        resources.ApplyResources(_ctlMultiMatchHandlingComboBox, ResourceStrings2.Lookup(-734810542));
        _ctlMultiMatchHandlingComboBox.Name = ResourceStrings2.Lookup(-734810542);
        // 
        // _ctlExistenceTableLayoutPanel
        // 
        resources.ApplyResources(_ctlExistenceTableLayoutPanel, ResourceStrings2.Lookup(-734810506));
        _ctlExistenceTableLayoutPanel.Controls.Add(_ctlMaxWaitingTimeLabel, 1, 0);
        _ctlExistenceTableLayoutPanel.Controls.Add(_ctlMaxWaitingTimeNumericUpDown, 2, 0);
        _ctlExistenceTableLayoutPanel.Controls.Add(_ctlExistenceTypeComboBox, 0, 0);
        _ctlExistenceTableLayoutPanel.Name = ResourceStrings2.Lookup(-734810506);
        // 
        // _ctlMaxWaitingTimeLabel
        // 
        resources.ApplyResources(_ctlMaxWaitingTimeLabel, ResourceStrings2.Lookup(-734791335));
        _ctlMaxWaitingTimeLabel.Name = ResourceStrings2.Lookup(-734791335);
        // 
        // _ctlMaxWaitingTimeNumericUpDown
        // 
        resources.ApplyResources(_ctlMaxWaitingTimeNumericUpDown, ResourceStrings2.Lookup(-734810622));
        _ctlMaxWaitingTimeNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        _ctlMaxWaitingTimeNumericUpDown.Name = ResourceStrings2.Lookup(-734810622);
        // 
        // _ctlExistenceTypeComboBox
        // 
        _ctlExistenceTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _ctlExistenceTypeComboBox.FormattingEnabled = true;
        resources.ApplyResources(_ctlExistenceTypeComboBox, ResourceStrings2.Lookup(-734810597));
        _ctlExistenceTypeComboBox.Name = ResourceStrings2.Lookup(-734810597);
        // 
        // _ctlMultiMatchHandlingLabel
        // 
        resources.ApplyResources(_ctlMultiMatchHandlingLabel, ResourceStrings2.Lookup(-734790903));
        _ctlMultiMatchHandlingLabel.Name = ResourceStrings2.Lookup(-734790903);
        // 
        // _ctlApplySubsequentOperationCheckBox
        // 
        resources.ApplyResources(_ctlApplySubsequentOperationCheckBox, ResourceStrings2.Lookup(-734810576));
        _ctlApplySubsequentOperationCheckBox.Name = ResourceStrings2.Lookup(-734810576);
        _ctlApplySubsequentOperationCheckBox.UseVisualStyleBackColor = true;
        _ctlApplySubsequentOperationCheckBox.CheckedChanged += ApplySubsequentOperationCheckBox_CheckedChanged;
        // 
        // _ctlNameLabel
        // 
        resources.ApplyResources(_ctlNameLabel, ResourceStrings2.Lookup(-734791424));
        _ctlNameLabel.Name = ResourceStrings2.Lookup(-734791424);
        // 
        // _ctlSourceFolderLabel
        // 
        resources.ApplyResources(_ctlSourceFolderLabel, ResourceStrings2.Lookup(-734810174));
        _ctlSourceFolderLabel.Name = ResourceStrings2.Lookup(-734810174);
        // 
        // _ctlFilenameLabel
        // 
        resources.ApplyResources(_ctlFilenameLabel, ResourceStrings2.Lookup(-734810152));
        _ctlFilenameLabel.Name = ResourceStrings2.Lookup(-734810152);
        // 
        // _ctlNameTextBox
        // 
        resources.ApplyResources(_ctlNameTextBox, ResourceStrings2.Lookup(-734809842));
        _ctlNameTextBox.Name = ResourceStrings2.Lookup(-734809842);
        _ctlNameTextBox.TextChanged += EventHandling_Modified;
        // 
        // _ctlSourceFolderTableLayoutPanel
        // 
        resources.ApplyResources(_ctlSourceFolderTableLayoutPanel, ResourceStrings2.Lookup(-734810113));
        _ctlSourceFolderTableLayoutPanel.Controls.Add(_ctlSourceFolderTextBox, 0, 0);
        _ctlSourceFolderTableLayoutPanel.Controls.Add(_ctlSourceFolderButton, 1, 0);
        _ctlSourceFolderTableLayoutPanel.Name = ResourceStrings2.Lookup(-734810113);
        // 
        // _ctlSourceFolderTextBox
        // 
        resources.ApplyResources(_ctlSourceFolderTextBox, ResourceStrings2.Lookup(-734810220));
        _ctlSourceFolderTextBox.Name = ResourceStrings2.Lookup(-734810220);
        // 
        // _ctlSourceFolderButton
        // 
        resources.ApplyResources(_ctlSourceFolderButton, ResourceStrings2.Lookup(-734810205));
        _ctlSourceFolderButton.Name = ResourceStrings2.Lookup(-734810205);
        _ctlSourceFolderButton.UseVisualStyleBackColor = true;
        _ctlSourceFolderButton.Click += SourceFolderButton_Click;
        // 
        // _ctlInputTableLayoutPanel
        // 
        resources.ApplyResources(_ctlInputTableLayoutPanel, ResourceStrings2.Lookup(-734810297));
        _ctlInputTableLayoutPanel.Controls.Add(_ctlComparisonOperatorComboBox, 0, 1);
        _ctlInputTableLayoutPanel.Controls.Add(_ctlFilenameTextBox, 1, 1);
        _ctlInputTableLayoutPanel.Controls.Add(_ctlRuntimeParametersLinkLabel, 1, 0);
        _ctlInputTableLayoutPanel.Name = ResourceStrings2.Lookup(-734810297);
        _ctlInputTableLayoutPanel.SizeChanged += InputTableLayoutPanel_SizeChanged;
        // 
        // _ctlComparisonOperatorComboBox
        // 
        _ctlComparisonOperatorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _ctlComparisonOperatorComboBox.FormattingEnabled = true;
        resources.ApplyResources(_ctlComparisonOperatorComboBox, ResourceStrings2.Lookup(-734810288));
        _ctlComparisonOperatorComboBox.Name = ResourceStrings2.Lookup(-734810288);
        // 
        // _ctlFilenameTextBox
        // 
        resources.ApplyResources(_ctlFilenameTextBox, ResourceStrings2.Lookup(-734810252));
        _ctlFilenameTextBox.Name = ResourceStrings2.Lookup(-734810252);
        // 
        // _ctlRuntimeParametersLinkLabel
        // 
        resources.ApplyResources(_ctlRuntimeParametersLinkLabel, ResourceStrings2.Lookup(-734810361));
        _ctlRuntimeParametersLinkLabel.Name = ResourceStrings2.Lookup(-734810361);
        _ctlRuntimeParametersLinkLabel.TabStop = true;
        _ctlRuntimeParametersLinkLabel.LinkClicked += RuntimeParametersLinkLabel_LinkClicked;
        _ctlRuntimeParametersLinkLabel.MouseUp += RuntimeParametersLinkLabel_MouseUp;
        // 
        // _ctlContextMenuStrip
        // 
        _ctlContextMenuStrip.ImageScalingSize = new Size(18, 18);
        _ctlContextMenuStrip.Items.AddRange(new ToolStripItem[] { _ctlPlaceHoldersMenuItem });
        _ctlContextMenuStrip.Name = ResourceStrings2.Lookup(-734810350);
        resources.ApplyResources(_ctlContextMenuStrip, ResourceStrings2.Lookup(-734810350));
        _ctlContextMenuStrip.Tag = ResourceStrings2.Lookup(-734810336);
        // 
        // _ctlPlaceHoldersMenuItem
        // 
        _ctlPlaceHoldersMenuItem.DropDownItems.AddRange(new ToolStripItem[] { _ctlFirstPlaceHolderMenuItem, _ctlSecondPlaceHolderMenuItem });
        _ctlPlaceHoldersMenuItem.Name = ResourceStrings2.Lookup(-734810311);
        resources.ApplyResources(_ctlPlaceHoldersMenuItem, ResourceStrings2.Lookup(-734810311));
        // 
        // _ctlFirstPlaceHolderMenuItem
        // 
        _ctlFirstPlaceHolderMenuItem.Name = ResourceStrings2.Lookup(-734811933);
        resources.ApplyResources(_ctlFirstPlaceHolderMenuItem, ResourceStrings2.Lookup(-734811933));
        _ctlFirstPlaceHolderMenuItem.Click += FirstPlaceHolderMenuItem_Click;
        // 
        // _ctlSecondPlaceHolderMenuItem
        // 
        _ctlSecondPlaceHolderMenuItem.Name = ResourceStrings2.Lookup(-734811910);
        resources.ApplyResources(_ctlSecondPlaceHolderMenuItem, ResourceStrings2.Lookup(-734811910));
        _ctlSecondPlaceHolderMenuItem.Click += SecondPlaceHolderMenuItem_Click;
        // 
        // DynamicAttachmentEditor
        // 
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(_ctlMainTableLayoutPanel);
        Name = ResourceStrings2.Lookup(-734812014);
        _ctlMainTableLayoutPanel.ResumeLayout(false);
        _ctlMainTableLayoutPanel.PerformLayout();
        _ctlOptionsGroupBox.ResumeLayout(false);
        _ctlOptionsGroupBox.PerformLayout();
        _ctlOptionsTableLayoutPanel.ResumeLayout(false);
        _ctlOptionsTableLayoutPanel.PerformLayout();
        _ctlApplySubsequentOperationPanel.ResumeLayout(false);
        _ctlApplySubsequentOperationPanel.PerformLayout();
        _ctlExistenceTableLayoutPanel.ResumeLayout(false);
        _ctlExistenceTableLayoutPanel.PerformLayout();
        ((ISupportInitialize)_ctlMaxWaitingTimeNumericUpDown).EndInit();
        _ctlSourceFolderTableLayoutPanel.ResumeLayout(false);
        _ctlSourceFolderTableLayoutPanel.PerformLayout();
        _ctlInputTableLayoutPanel.ResumeLayout(false);
        _ctlInputTableLayoutPanel.PerformLayout();
        _ctlContextMenuStrip.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
