/*
 * Builds the whole control tree of a settings panel in one method: a task-type picker on top, then
 * a connection group and a mode group, each laid out as nested TableLayoutPanels. Every control is
 * created first, every container has its layout suspended, then each control is placed, styled
 * through shared helper calls and wired to its handler. Layout is then resumed container by
 * container. The picker is fixed to the SaveToDatabase task type.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed partial class ExcelCapture : UserControl, ITaskSettingsProvider, IControlMapProvider
{
    /// <summary>
    /// Suspending layout on all containers before any Controls.Add keeps each added row from
    /// starting its own layout pass. ResumeLayout(false) followed by PerformLayout then lays
    /// everything out once. BeginInit and EndInit around the NumericUpDown hold back value checks
    /// until its Maximum is set. Without that, setting Value to 30 before Maximum could be checked
    /// against a half-set control.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager d = new System.ComponentModel.ComponentResourceManager(typeof(ExcelCapture));
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        model = new TaskTypePicker();
        connectionGroup = new System.Windows.Forms.GroupBox();
        connectionLayout = new System.Windows.Forms.TableLayoutPanel();
        typeLabel = new System.Windows.Forms.Label();
        connectionTypeComboBox = new System.Windows.Forms.ComboBox();
        serverLabel = new System.Windows.Forms.Label();
        serverTextBox = new System.Windows.Forms.TextBox();
        databaseLabel = new System.Windows.Forms.Label();
        databaseTextBox = new System.Windows.Forms.TextBox();
        windowsAuthCheckBox = new System.Windows.Forms.CheckBox();
        userNameLabel = new System.Windows.Forms.Label();
        userNameTextBox = new System.Windows.Forms.TextBox();
        passwordLabel = new System.Windows.Forms.Label();
        passwordTextBox = new System.Windows.Forms.TextBox();
        encryptCheckBox = new System.Windows.Forms.CheckBox();
        dataSourceLabel = new System.Windows.Forms.Label();
        dsnComboBox = new System.Windows.Forms.ComboBox();
        dsnLabel = new System.Windows.Forms.Label();
        connectionStringTextBox = new System.Windows.Forms.TextBox();
        timeoutLabel = new System.Windows.Forms.Label();
        timeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
        testLayout = new System.Windows.Forms.TableLayoutPanel();
        addColumnButton = new System.Windows.Forms.Button();
        statusLabel = new System.Windows.Forms.Label();
        modeGroup = new System.Windows.Forms.GroupBox();
        modeLayout = new System.Windows.Forms.TableLayoutPanel();
        insertRadioButton = new System.Windows.Forms.RadioButton();
        modeRadioLayout = new System.Windows.Forms.TableLayoutPanel();
        tableNameLabel = new System.Windows.Forms.Label();
        tableNameLayout = new System.Windows.Forms.TableLayoutPanel();
        tableNameComboBox = new System.Windows.Forms.ComboBox();
        autoFillButton = new System.Windows.Forms.Button();
        columnsLabel = new System.Windows.Forms.Label();
        columnsListView = new System.Windows.Forms.ListView();
        nameColumnHeader = new System.Windows.Forms.ColumnHeader();
        typeColumnHeader = new System.Windows.Forms.ColumnHeader();
        templateColumnHeader = new System.Windows.Forms.ColumnHeader();
        buttonsLayout = new System.Windows.Forms.TableLayoutPanel();
        moveUpButton = new System.Windows.Forms.Button();
        moveDownButton = new System.Windows.Forms.Button();
        removeColumnButton = new System.Windows.Forms.Button();
        duplicateLabel = new System.Windows.Forms.Label();
        keyColumnBox = new System.Windows.Forms.ComboBox();
        keyColumnLabel = new System.Windows.Forms.Label();
        keyColumnLayout = new System.Windows.Forms.TableLayoutPanel();
        keyColumnTextBox = new System.Windows.Forms.TextBox();
        helpLinkLabel = new System.Windows.Forms.LinkLabel();
        browseButton = new System.Windows.Forms.Button();
        handlingLayout = new System.Windows.Forms.TableLayoutPanel();
        driverLabel = new System.Windows.Forms.Label();
        driverComboBox = new System.Windows.Forms.ComboBox();
        connectionLabel = new System.Windows.Forms.Label();
        handlingLabel = new System.Windows.Forms.Label();
        duplicateHandlingComboBox = new System.Windows.Forms.ComboBox();
        modeLabel = new System.Windows.Forms.Label();
        updateRadioButton = new System.Windows.Forms.RadioButton();
        commandLayout = new System.Windows.Forms.TableLayoutPanel();
        commandTextBox = new System.Windows.Forms.TextBox();
        fileLinkLabel = new System.Windows.Forms.LinkLabel();
        commandLabel = new System.Windows.Forms.Label();
        emptyAsNullCheckBox = new System.Windows.Forms.CheckBox();
        browseExampleButton = new System.Windows.Forms.Button();
        exampleLayout = new System.Windows.Forms.TableLayoutPanel();
        exampleLabel = new System.Windows.Forms.Label();
        exampleFileBox = new System.Windows.Forms.ComboBox();
        testProgressBar = new System.Windows.Forms.ProgressBar();
        columnsContextMenu = new System.Windows.Forms.ContextMenuStrip(components);

        mainLayout.SuspendLayout();
        connectionGroup.SuspendLayout();
        connectionLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)timeoutNumericUpDown).BeginInit();
        testLayout.SuspendLayout();
        modeGroup.SuspendLayout();
        modeLayout.SuspendLayout();
        modeRadioLayout.SuspendLayout();
        tableNameLayout.SuspendLayout();
        buttonsLayout.SuspendLayout();
        keyColumnLayout.SuspendLayout();
        handlingLayout.SuspendLayout();
        commandLayout.SuspendLayout();
        this.SuspendLayout();

        // this.mainLayout
        ConfigureColumns(mainLayout, 1);
        this.mainLayout.Controls.Add(model, 0, 0);
        this.mainLayout.Controls.Add(connectionGroup, 0, 1);
        this.mainLayout.Controls.Add(modeGroup, 0, 2);
        this.mainLayout.Name = StringTable.Get(25356024);

        // this.model
        d.ApplyResources(model, StringTable.Get(25427278));
        this.model.AutoSize = true;
        this.model.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.model.BackColor = System.Drawing.SystemColors.Window;
        this.model.Dock = DockStyle.Top;
        this.model.Margin = new Padding(11, 0, 11, 13);
        this.model.Name = StringTable.Get(25427278);
        this.model.SetChangedHandler(null);
        this.model.SetTaskType(PDFShared.Classes.TaskSettings.Types.SaveToDatabase);

        // this.connectionGroup
        d.ApplyResources(connectionGroup, StringTable.Get(25421346));
        StyleGroupBox(connectionGroup, connectionLayout);
        this.connectionGroup.Name = StringTable.Get(25421346);

        // this.connectionLayout
        ConfigureColumns(connectionLayout, 2);
        this.connectionLayout.Name = StringTable.Get(25421327);
        AddRow(connectionLayout, 0, typeLabel, connectionTypeComboBox);
        AddRow(connectionLayout, 1, serverLabel, serverTextBox);
        AddRow(connectionLayout, 2, databaseLabel, databaseTextBox);
        AddRow(connectionLayout, 3, null, windowsAuthCheckBox);
        AddRow(connectionLayout, 4, userNameLabel, userNameTextBox);
        AddRow(connectionLayout, 5, passwordLabel, passwordTextBox);
        AddRow(connectionLayout, 6, null, encryptCheckBox);
        AddRow(connectionLayout, 7, driverLabel, driverComboBox);
        AddRow(connectionLayout, 8, dataSourceLabel, dsnComboBox);
        AddRow(connectionLayout, 9, dsnLabel, connectionStringTextBox);
        AddRow(connectionLayout, 10, timeoutLabel, timeoutNumericUpDown);
        AddRow(connectionLayout, 11, null, testLayout);
        AddRow(connectionLayout, 12, null, connectionLabel);

        // driverLabel
        d.ApplyResources(driverLabel, StringTable.Get(25421434));
        StyleLabel(driverLabel, StringTable.Get(25421434));

        // driverComboBox
        DockControl(driverComboBox, StringTable.Get(25421418));
        driverComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

        // connectionLabel
        d.ApplyResources(connectionLabel, StringTable.Get(25421402));
        StyleLabel(connectionLabel, StringTable.Get(25421402));
        this.connectionLabel.ForeColor = System.Drawing.Color.Gray;
        this.connectionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;

        // typeLabel
        d.ApplyResources(typeLabel, StringTable.Get(25421381));
        StyleLabel(typeLabel, StringTable.Get(25421381));

        // connectionTypeComboBox
        DockControl(connectionTypeComboBox, StringTable.Get(25421741));
        connectionTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        connectionTypeComboBox.SelectedIndexChanged += OnConnectionTypeChanged;

        // serverLabel
        d.ApplyResources(serverLabel, StringTable.Get(25421717));
        StyleLabel(serverLabel, StringTable.Get(25421717));

        // serverTextBox
        DockControl(serverTextBox, StringTable.Get(25421701));

        // databaseLabel
        d.ApplyResources(databaseLabel, StringTable.Get(25421814));
        StyleLabel(databaseLabel, StringTable.Get(25421814));

        // databaseTextBox
        DockControl(databaseTextBox, StringTable.Get(25421796));

        // windowsAuthCheckBox
        d.ApplyResources(windowsAuthCheckBox, StringTable.Get(25421779));
        StyleCheckBox(windowsAuthCheckBox, StringTable.Get(25421779));
        windowsAuthCheckBox.CheckedChanged += OnConnectionStateChanged;

        // userNameLabel
        d.ApplyResources(userNameLabel, StringTable.Get(25421620));
        StyleLabel(userNameLabel, StringTable.Get(25421620));

        // userNameTextBox
        DockControl(userNameTextBox, StringTable.Get(25406478));

        // passwordLabel
        d.ApplyResources(passwordLabel, StringTable.Get(25406211));
        StyleLabel(passwordLabel, StringTable.Get(25406211));

        // passwordTextBox
        DockControl(passwordTextBox, StringTable.Get(25369259));
        passwordTextBox.UseSystemPasswordChar = true;

        // encryptCheckBox
        d.ApplyResources(encryptCheckBox, StringTable.Get(25421602));
        StyleCheckBox(encryptCheckBox, StringTable.Get(25421602));

        // dataSourceLabel
        d.ApplyResources(dataSourceLabel, StringTable.Get(25421575));
        StyleLabel(dataSourceLabel, StringTable.Get(25421575));

        // dsnComboBox
        DockControl(dsnComboBox, StringTable.Get(25421690));
        dsnComboBox.DropDownStyle = ComboBoxStyle.DropDown;
        dsnComboBox.DropDown += DsnComboBoxDropDown;

        // dsnLabel
        d.ApplyResources(dsnLabel, StringTable.Get(25421677));
        StyleLabel(dsnLabel, StringTable.Get(25421677));

        // connectionStringTextBox
        DockControl(connectionStringTextBox, StringTable.Get(25421651));
        connectionStringTextBox.Multiline = true;
        connectionStringTextBox.ScrollBars = ScrollBars.Vertical;

        // timeoutLabel
        d.ApplyResources(timeoutLabel, StringTable.Get(25172154));
        StyleLabel(timeoutLabel, StringTable.Get(25172154));

        // timeoutNumericUpDown
        this.timeoutNumericUpDown.Name = StringTable.Get(25172137);
        this.timeoutNumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
        this.timeoutNumericUpDown.Value = new decimal(new int[] { 30, 0, 0, 0 });
        this.timeoutNumericUpDown.Margin = new Padding(6);
        this.timeoutNumericUpDown.Anchor = AnchorStyles.Left;

        // testLayout
        ConfigureColumns(testLayout, 3);
        this.testLayout.Name = StringTable.Get(25172120);
        this.testLayout.ColumnStyles.Clear();
        this.testLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.testLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.testLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        this.testLayout.Controls.Add(addColumnButton, 0, 0);
        this.testLayout.Controls.Add(testProgressBar, 1, 0);
        this.testLayout.Controls.Add(statusLabel, 2, 0);

        // testProgressBar
        this.testProgressBar.Name = StringTable.Get(25172105);
        this.testProgressBar.Style = ProgressBarStyle.Marquee;
        this.testProgressBar.MarqueeAnimationSpeed = 30;
        this.testProgressBar.Anchor = AnchorStyles.Left;
        this.testProgressBar.Margin = new Padding(6);
        this.testProgressBar.Visible = false;

        // addColumnButton
        d.ApplyResources(addColumnButton, StringTable.Get(25172220));
        StyleButton(addColumnButton, StringTable.Get(25172220));
        addColumnButton.Click += AddColumnButton_Click;

        // statusLabel
        StyleLabel(statusLabel, StringTable.Get(25172196));
        this.statusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        this.statusLabel.ForeColor = System.Drawing.Color.Gray;
        this.testLayout.SizeChanged += OnColumnsLayoutClientSizeChanged;

        // modeGroup
        d.ApplyResources(modeGroup, StringTable.Get(25172176));
        StyleGroupBox(modeGroup, modeLayout);
        this.modeGroup.Name = StringTable.Get(25172176);

        // modeLayout
        ConfigureColumns(modeLayout, 1);
        this.modeLayout.Name = StringTable.Get(25172161);
        this.modeLayout.Controls.Add(insertRadioButton, 0, 0);
        this.modeLayout.Controls.Add(modeRadioLayout, 0, 1);
        this.modeLayout.Controls.Add(updateRadioButton, 0, 2);
        this.modeLayout.Controls.Add(commandLayout, 0, 3);
        this.modeLayout.Controls.Add(emptyAsNullCheckBox, 0, 4);
        this.modeLayout.Controls.Add(exampleLayout, 0, 5);

        // exampleLayout
        ConfigureColumns(exampleLayout, 3);
        this.exampleLayout.Name = StringTable.Get(25172016);
        this.exampleLayout.Margin = new Padding(0, 8, 0, 0);
        this.exampleLayout.ColumnStyles.Clear();
        this.exampleLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.exampleLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.exampleLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        this.exampleLayout.Controls.Add(browseExampleButton, 0, 0);
        this.exampleLayout.Controls.Add(exampleLabel, 1, 0);
        this.exampleLayout.Controls.Add(exampleFileBox, 2, 0);

        // exampleLabel
        d.ApplyResources(exampleLabel, StringTable.Get(25171998));
        StyleLabel(exampleLabel, StringTable.Get(25171998));
        this.exampleLabel.Margin = new Padding(18, 6, 6, 6);

        // exampleFileBox
        DockControl(exampleFileBox, StringTable.Get(25171977));
        exampleFileBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.exampleFileBox.Anchor = AnchorStyles.Left;
        this.exampleFileBox.Dock = DockStyle.None;

        // insertRadioButton
        d.ApplyResources(insertRadioButton, StringTable.Get(25172084));
        StyleRadioButton(insertRadioButton, StringTable.Get(25172084));
        this.insertRadioButton.Checked = true;
        this.insertRadioButton.CheckedChanged += OnModeChanged;

        // updateRadioButton
        d.ApplyResources(updateRadioButton, StringTable.Get(25172066));
        StyleRadioButton(updateRadioButton, StringTable.Get(25172066));
        updateRadioButton.CheckedChanged += OnModeChanged;

        // modeRadioLayout
        ConfigureColumns(modeRadioLayout, 2);
        this.modeRadioLayout.Name = StringTable.Get(25172044);
        this.modeRadioLayout.Margin = new Padding(28, 0, 0, 12);
        AddRow(modeRadioLayout, 0, tableNameLabel, tableNameLayout);
        AddRow(modeRadioLayout, 1, columnsLabel, columnsListView);
        AddRow(modeRadioLayout, 2, null, buttonsLayout);
        AddRow(modeRadioLayout, 3, duplicateLabel, keyColumnBox);
        AddRow(modeRadioLayout, 4, keyColumnLabel, keyColumnLayout);
        AddRow(modeRadioLayout, 5, null, handlingLayout);
        AddRow(modeRadioLayout, 6, null, modeLabel);

        // handlingLayout
        ConfigureColumns(handlingLayout, 2);
        this.handlingLayout.Name = StringTable.Get(25172408);
        this.handlingLayout.Margin = new Padding(0, 8, 0, 0);
        this.handlingLayout.Controls.Add(handlingLabel, 0, 0);
        this.handlingLayout.Controls.Add(duplicateHandlingComboBox, 1, 0);

        // handlingLabel
        d.ApplyResources(handlingLabel, StringTable.Get(25172388));
        StyleLabel(handlingLabel, StringTable.Get(25172388));
        this.handlingLabel.Margin = new Padding(0, 6, 6, 6);

        // duplicateHandlingComboBox
        DockControl(duplicateHandlingComboBox, StringTable.Get(25172361));
        duplicateHandlingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

        // modeLabel
        d.ApplyResources(modeLabel, StringTable.Get(25172462));
        StyleLabel(modeLabel, StringTable.Get(25172462));
        this.modeLabel.ForeColor = System.Drawing.Color.Gray;
        this.modeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;

        // tableNameLabel
        d.ApplyResources(tableNameLabel, StringTable.Get(25172445));
        StyleLabel(tableNameLabel, StringTable.Get(25172445));

        // tableNameLayout
        ConfigureColumns(tableNameLayout, 2);
        this.tableNameLayout.Name = StringTable.Get(25172430);
        this.tableNameLayout.Margin = new Padding(0);
        this.tableNameLayout.ColumnStyles.Clear();
        this.tableNameLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        this.tableNameLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.tableNameLayout.Controls.Add(tableNameComboBox, 0, 0);
        this.tableNameLayout.Controls.Add(autoFillButton, 1, 0);

        // tableNameComboBox
        DockControl(tableNameComboBox, StringTable.Get(25172286));
        tableNameComboBox.DropDownStyle = ComboBoxStyle.DropDown;
        this.tableNameComboBox.TextChanged += TableNameComboBox_TextChanged;

        // autoFillButton
        d.ApplyResources(autoFillButton, StringTable.Get(25172271));
        StyleButton(autoFillButton, StringTable.Get(25172271));
        autoFillButton.Click += AutoFillButtonClick;

        // columnsLabel
        d.ApplyResources(columnsLabel, StringTable.Get(25172251));
        StyleLabel(columnsLabel, StringTable.Get(25172251));
        this.columnsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;

        // columnsListView
        this.columnsListView.Name = StringTable.Get(25172234);
        this.columnsListView.CheckBoxes = true;
        this.columnsListView.ItemCheck += InvalidKeyColumnCheck;
        this.columnsListView.Columns.AddRange(new ColumnHeader[] { this.nameColumnHeader, this.typeColumnHeader, this.templateColumnHeader });
        this.columnsListView.FullRowSelect = true;
        this.columnsListView.HideSelection = false;
        this.columnsListView.MultiSelect = false;
        this.columnsListView.View = System.Windows.Forms.View.Details;
        this.columnsListView.Dock = DockStyle.Fill;
        this.columnsListView.Margin = new Padding(6);
        this.columnsListView.SelectedIndexChanged += ListViewKeyColumns_SelectedIndexChanged;

        // nameColumnHeader
        d.ApplyResources(nameColumnHeader, StringTable.Get(25172346));
        this.nameColumnHeader.Width = 180;

        // typeColumnHeader
        d.ApplyResources(typeColumnHeader, StringTable.Get(25172326));
        this.typeColumnHeader.Width = 200;

        // templateColumnHeader
        d.ApplyResources(templateColumnHeader, StringTable.Get(25172306));
        this.templateColumnHeader.Width = 420;

        // buttonsLayout
        ConfigureColumns(buttonsLayout, 3);
        this.buttonsLayout.Name = StringTable.Get(25172669);
        this.buttonsLayout.Margin = new Padding(0);
        this.buttonsLayout.ColumnStyles.Clear();
        this.buttonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.buttonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.buttonsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.buttonsLayout.Controls.Add(moveUpButton, 0, 0);
        this.buttonsLayout.Controls.Add(moveDownButton, 1, 0);
        this.buttonsLayout.Controls.Add(removeColumnButton, 2, 0);

        // moveUpButton
        d.ApplyResources(moveUpButton, StringTable.Get(25172645));
        StyleButton(moveUpButton, StringTable.Get(25172645));
        moveUpButton.Click += MoveUpButton_Click;

        // moveDownButton
        d.ApplyResources(moveDownButton, StringTable.Get(25172624));
        StyleButton(moveDownButton, StringTable.Get(25172624));
        moveDownButton.Click += MoveDownButton_Click;

        // removeColumnButton
        d.ApplyResources(removeColumnButton, StringTable.Get(25172728));
        StyleButton(removeColumnButton, StringTable.Get(25172728));
        removeColumnButton.Click += ButtonKeyColumnRemove_Click;

        // duplicateLabel
        d.ApplyResources(duplicateLabel, StringTable.Get(25172706));
        StyleLabel(duplicateLabel, StringTable.Get(25172706));

        // keyColumnBox
        DockControl(keyColumnBox, StringTable.Get(25172686));
        keyColumnBox.DropDownStyle = ComboBoxStyle.DropDown;

        // keyColumnLabel
        d.ApplyResources(keyColumnLabel, StringTable.Get(25172538));
        StyleLabel(keyColumnLabel, StringTable.Get(25172538));

        // keyColumnLayout
        ConfigureColumns(keyColumnLayout, 3);
        this.keyColumnLayout.Name = StringTable.Get(25172517);
        this.keyColumnLayout.Margin = new Padding(0);
        this.keyColumnLayout.ColumnStyles.Clear();
        this.keyColumnLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        this.keyColumnLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.keyColumnLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.keyColumnLayout.Controls.Add(keyColumnTextBox, 0, 0);
        this.keyColumnLayout.Controls.Add(helpLinkLabel, 1, 0);
        this.keyColumnLayout.Controls.Add(browseButton, 2, 0);

        // keyColumnTextBox
        DockControl(keyColumnTextBox, StringTable.Get(25172495));

        // helpLinkLabel
        d.ApplyResources(helpLinkLabel, StringTable.Get(25172603));
        StyleLinkLabel(helpLinkLabel, StringTable.Get(25172603));
        helpLinkLabel.LinkClicked += LinkLabelHostnameExample_LinkClicked;

        // browseButton
        d.ApplyResources(browseButton, StringTable.Get(25172570));
        StyleButton(browseButton, StringTable.Get(25172570));
        browseButton.Click += ButtonKeyColumnSet_Click;

        // commandLayout
        ConfigureColumns(commandLayout, 1);
        this.commandLayout.Name = StringTable.Get(25172549);
        this.commandLayout.Margin = new Padding(28, 0, 0, 12);
        this.commandLayout.Controls.Add(commandTextBox, 0, 0);
        this.commandLayout.Controls.Add(fileLinkLabel, 0, 1);
        this.commandLayout.Controls.Add(commandLabel, 0, 2);

        // commandTextBox
        DockControl(commandTextBox, StringTable.Get(25172909));
        commandTextBox.Multiline = true;
        commandTextBox.AcceptsReturn = true;
        commandTextBox.ScrollBars = ScrollBars.Vertical;
        commandTextBox.Font = new System.Drawing.Font(StringTable.Get(25367765), 9.75F);

        // fileLinkLabel
        d.ApplyResources(fileLinkLabel, StringTable.Get(25172889));
        StyleLinkLabel(fileLinkLabel, StringTable.Get(25172889));
        fileLinkLabel.LinkClicked += LinkLabelTableNameExample_LinkClicked;

        // commandLabel
        d.ApplyResources(commandLabel, StringTable.Get(25172983));
        StyleLabel(commandLabel, StringTable.Get(25172983));
        this.commandLabel.ForeColor = System.Drawing.Color.Gray;
        this.commandLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;

        // emptyAsNullCheckBox
        d.ApplyResources(emptyAsNullCheckBox, StringTable.Get(25172962));
        StyleCheckBox(emptyAsNullCheckBox, StringTable.Get(25172962));
        emptyAsNullCheckBox.Checked = true;

        // browseExampleButton
        d.ApplyResources(browseExampleButton, StringTable.Get(25427506));
        StyleButton(browseExampleButton, StringTable.Get(25427506));
        this.browseExampleButton.Margin = new Padding(6);
        browseExampleButton.Click += ButtonPreview_Click;

        // columnsContextMenu
        this.columnsContextMenu.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.columnsContextMenu.Name = StringTable.Get(25172935);

        // this
        d.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = AutoScaleMode.Inherit;
        this.AutoSize = true;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.DoubleBuffered = true;
        this.Name = StringTable.Get(25172785);
        this.Load += TaskPanel_SaveToDatabase_Load;

        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.connectionGroup.ResumeLayout(false);
        this.connectionGroup.PerformLayout();
        this.connectionLayout.ResumeLayout(false);
        this.connectionLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)timeoutNumericUpDown).EndInit();
        this.testLayout.ResumeLayout(false);
        this.testLayout.PerformLayout();
        this.modeGroup.ResumeLayout(false);
        this.modeGroup.PerformLayout();
        this.modeLayout.ResumeLayout(false);
        this.modeLayout.PerformLayout();
        this.modeRadioLayout.ResumeLayout(false);
        this.modeRadioLayout.PerformLayout();
        this.tableNameLayout.ResumeLayout(false);
        this.tableNameLayout.PerformLayout();
        this.buttonsLayout.ResumeLayout(false);
        this.buttonsLayout.PerformLayout();
        this.keyColumnLayout.ResumeLayout(false);
        this.keyColumnLayout.PerformLayout();
        this.handlingLayout.ResumeLayout(false);
        this.handlingLayout.PerformLayout();
        this.commandLayout.ResumeLayout(false);
        this.commandLayout.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Sits in row 0 of mainLayout, docked to the top. Its changed handler is set to null here.
    /// </summary>
    private TaskTypePicker model;
    private System.Windows.Forms.GroupBox connectionGroup;
    private System.Windows.Forms.TableLayoutPanel connectionLayout;
    private System.Windows.Forms.Label typeLabel;
    private System.Windows.Forms.ComboBox connectionTypeComboBox;
    private System.Windows.Forms.Label serverLabel;
    private System.Windows.Forms.TextBox serverTextBox;
    private System.Windows.Forms.Label databaseLabel;
    private System.Windows.Forms.TextBox databaseTextBox;
    private System.Windows.Forms.CheckBox windowsAuthCheckBox;
    private System.Windows.Forms.Label userNameLabel;
    private System.Windows.Forms.TextBox userNameTextBox;
    private System.Windows.Forms.TextBox passwordTextBox;
    private System.Windows.Forms.CheckBox encryptCheckBox;
    private System.Windows.Forms.Label dataSourceLabel;
    private System.Windows.Forms.ComboBox dsnComboBox;
    private System.Windows.Forms.Label dsnLabel;
    private System.Windows.Forms.TextBox connectionStringTextBox;
    private System.Windows.Forms.Label timeoutLabel;
    /// <summary>
    /// Accepts 0 to 3600, since the minimum is left at the default, and starts at 30. The int array
    /// {30,0,0,0} gives the low, mid and high bits plus a flags word, so it means 30 with scale 0.
    /// </summary>
    private System.Windows.Forms.NumericUpDown timeoutNumericUpDown;
    private System.Windows.Forms.TableLayoutPanel testLayout;
    private System.Windows.Forms.Button addColumnButton;
    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.GroupBox modeGroup;
    /// <summary>
    /// Checked by default. It shares OnModeChanged with updateRadioButton, and both sit in
    /// modeLayout, so checking one clears the other.
    /// </summary>
    private System.Windows.Forms.RadioButton insertRadioButton;
    private System.Windows.Forms.TableLayoutPanel modeRadioLayout;
    private System.Windows.Forms.Label tableNameLabel;
    private System.Windows.Forms.TableLayoutPanel tableNameLayout;
    private System.Windows.Forms.ComboBox tableNameComboBox;
    private System.Windows.Forms.Button autoFillButton;
    private System.Windows.Forms.Label columnsLabel;
    /// <summary>
    /// Shows details view with three fixed-width headers of 180, 200 and 420. It allows only one
    /// selected row. Checking an item raises InvalidKeyColumnCheck.
    /// </summary>
    private System.Windows.Forms.ListView columnsListView;
    private System.Windows.Forms.ColumnHeader nameColumnHeader;
    private System.Windows.Forms.ColumnHeader typeColumnHeader;
    private System.Windows.Forms.ColumnHeader templateColumnHeader;
    private System.Windows.Forms.TableLayoutPanel buttonsLayout;
    private System.Windows.Forms.Button moveUpButton;
    private System.Windows.Forms.Button moveDownButton;
    private System.Windows.Forms.Button removeColumnButton;
    private System.Windows.Forms.Label duplicateLabel;
    private System.Windows.Forms.ComboBox keyColumnBox;
    private System.Windows.Forms.Label keyColumnLabel;
    private System.Windows.Forms.TableLayoutPanel keyColumnLayout;
    private System.Windows.Forms.TextBox keyColumnTextBox;
    private System.Windows.Forms.LinkLabel helpLinkLabel;
    private System.Windows.Forms.TableLayoutPanel handlingLayout;
    private System.Windows.Forms.Label driverLabel;
    private System.Windows.Forms.ComboBox driverComboBox;
    private System.Windows.Forms.Label connectionLabel;
    private System.Windows.Forms.Label handlingLabel;
    private System.Windows.Forms.ComboBox duplicateHandlingComboBox;
    private System.Windows.Forms.RadioButton updateRadioButton;
    private System.Windows.Forms.TableLayoutPanel commandLayout;
    private System.Windows.Forms.TextBox commandTextBox;
    private System.Windows.Forms.LinkLabel fileLinkLabel;
    private System.Windows.Forms.Label commandLabel;
    private System.Windows.Forms.CheckBox emptyAsNullCheckBox;
    private System.Windows.Forms.Button browseExampleButton;
    private System.Windows.Forms.TableLayoutPanel exampleLayout;
    private System.Windows.Forms.Label exampleLabel;
    private System.Windows.Forms.ComboBox exampleFileBox;
    /// <summary>
    /// Starts hidden as a marquee bar in testLayout column 1, between addColumnButton and
    /// statusLabel.
    /// </summary>
    private System.Windows.Forms.ProgressBar testProgressBar;
    private System.Windows.Forms.ContextMenuStrip columnsContextMenu;
}
