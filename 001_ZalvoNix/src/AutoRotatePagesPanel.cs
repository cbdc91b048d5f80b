/*
 * Edits the settings of the auto-rotate-pages task. SetTaskSettings fills the controls from a
 * TaskSettingsAutoRotatePages, and GetTaskSettings builds a new one from the current control
 * state. The OCR options live here, while output, date extraction and execution options go to
 * three child controls that load and write their own part of the settings. Loading runs in a fixed
 * order: the stored language is remembered, the language list is built, then that language is
 * selected. The isLoading flag keeps the checkbox handler quiet until loading ends.
 */
using DevExpress.XtraEditors;
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZalvoNix.Interfaces;

public sealed partial class AutoRotatePagesPanel : UserControl, ITaskSettingsProvider, IGroupBoxProvider, IControlMapProvider
{
	/// <summary>
	/// Language from the loaded settings, passed to BuildLanguageItems each time the list is
	/// rebuilt.
	/// </summary>
	private IronOcr.OcrLanguage? selectedOcrLanguage;
	private TaskSettings.Types taskType;
	private EventHandler changedHandler;
	/// <summary>
	/// Stays true until SetTaskSettings finishes, so checkbox changes made during loading do not
	/// update the enabled state.
	/// </summary>
	private bool isLoading = true;
	public AutoRotatePagesPanel()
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

	public EventHandler GetChangedHandler()
	{
		return changedHandler;
	}

	public void SetChangedHandler(EventHandler value)
	{
		changedHandler = value;
	}

	public bool IsActive()
	{
		return taskTypePicker.IsPrimarySelected;
	}

	protected override CreateParams CreateParams
	{
		get
		{
			CreateParams cp = base.CreateParams;
			// Composited painting draws child controls with double buffering, which cuts flicker
			// on this long, nested layout.
			cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
			return cp;
		}
	}

	private void AutoRotatePagesPanel_Load(object sender, EventArgs e)
	{
		// Adds to the picker's existing handler rather than replacing it, and reports picker
		// changes as coming from this panel.
		taskTypePicker.SetChangedHandler(taskTypePicker.GetChangedHandler() + new EventHandler((changedSender, changedArgs) => GetChangedHandler()?.Invoke(this, e)));
		// Marks wheel events handled so scrolling over the closed combo box does not change the
		// selected language.
		ocrLanguageComboBox.MouseWheel += (wheelSender, wheelArgs) => ((HandledMouseEventArgs)wheelArgs).Handled = true;
	}

	public TaskSettings GetTaskSettings()
	{
		TaskSettingsAutoRotatePages settings = new TaskSettingsAutoRotatePages()
		{
			Active = taskTypePicker.IsPrimarySelected,
			UseOcrForNonSearchablePages = useOcrCheckBox.Checked,
		};

		// The language is set only when the combo has a selection; otherwise the settings object
		// keeps its default.
		if (LanguageComboBoxHelper.GetSelectedLanguage(ocrLanguageComboBox) is IronOcr.OcrLanguage value)
			settings.OcrLanguage = value;

		outputSettings.ApplyOutputSettings(settings.StorageManager);
		dateExtraction.ApplyDateSettings(settings.DateManager);
		executionSettings.WriteSettings(settings.ExecutionManager);

		return settings;
	}

	/// <summary>
	/// The taskSettings argument must be a TaskSettingsAutoRotatePages; any other type makes
	/// settings null, and the first member access throws.
	/// </summary>
	public void SetTaskSettings(Profile profile, TaskSettings.Types type, TaskSettings taskSettings)
	{
		taskTypePicker.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.AutoRotatePages) ?? string.Empty);
		TaskSettingsAutoRotatePages settings = taskSettings as TaskSettingsAutoRotatePages;

		taskTypePicker.IsPrimarySelected = settings.Active;

		selectedOcrLanguage = settings.OcrLanguage;

		LoadOcrLanguages();
		// Set while isLoading is still true, so the CheckedChanged handler returns early; the
		// enabled state is applied after loading ends.
		useOcrCheckBox.Checked = settings.UseOcrForNonSearchablePages;
		SelectOcrLanguage(settings.OcrLanguage);

		outputSettings.SetTaskType(GetTaskType());
		outputSettings.LoadProfile(profile, settings.StorageManager);

		dateExtraction.SetTaskType(GetTaskType());
		dateExtraction.LoadDateSettings(settings.DateManager, profile.ExtractionRules);

		executionSettings.SetTaskType(GetTaskType());
		executionSettings.LoadSettings(profile, settings.ExecutionManager);

		isLoading = false;
		UpdateOcrControlsEnabled();
	}

	/// <summary>
	/// An unselected task never blocks; a selected one needs all three child validations to pass,
	/// checked in order with short-circuiting.
	/// </summary>
	public bool IsEnabled(Profile profile)
	{
		if (!taskTypePicker.IsPrimarySelected)
			return true;
		return outputSettings.Validate()
			&& dateExtraction.IsValid()
			&& executionSettings.Validate();
	}

	public string Translate(string text)
	{
		if (!taskTypePicker.IsPrimarySelected)
			return text;
		// Appends a string-table text and formats with argument 1, so a {0} placeholder becomes 1.
		return string.Format(text + StringTable.Get(25404420), 1);
	}
	private void LoadOcrLanguages()
	{
		List<(IronOcr.OcrLanguage Language, string Name)> languages;
		try
		{
			languages = OCRLanguageHelper.GetAvailableOcrLanguages();
		}
		catch (Exception ex)
		{
			// Shows the inner exception's message when there is one, then falls back to a list
			// holding English only.
			MessageBox.Show((ex.InnerException ?? ex).Message, LocalizedStrings.GetErrorCaption(), MessageBoxButtons.OK);
			languages = new() { (IronOcr.OcrLanguage.English, StringTable.Get(25329974)) };
		}

		LanguageComboBoxHelper.PopulateComboBox(ocrLanguageComboBox, LanguageComboBoxHelper.BuildLanguageItems(languages, new IronOcr.OcrLanguage?[] { selectedOcrLanguage }));
	}

	private void SelectOcrLanguage(IronOcr.OcrLanguage language)
	{
		LanguageComboBoxHelper.SelectLanguage(ocrLanguageComboBox, language);
	}

	private void UpdateOcrControlsEnabled()
	{
		ocrLanguageLabel.Enabled = useOcrCheckBox.Checked;
		ocrLanguageComboBox.Enabled = useOcrCheckBox.Checked;
		languagePacksButton.Enabled = useOcrCheckBox.Checked;
	}

	/// <summary>
	/// Any result other than OK leaves the list as it was. Otherwise the current choice is read
	/// before the rebuild and restored afterwards, if one was selected.
	/// </summary>
	private void LanguagePacksButton_Click(object sender, EventArgs e)
	{
		using (LanguagePackForm form = new LanguagePackForm())
		{
			if (form.ShowDialog() != DialogResult.OK)
				return;

			var value = LanguageComboBoxHelper.GetSelectedLanguage(ocrLanguageComboBox);
			LoadOcrLanguages();
			if (value is IronOcr.OcrLanguage language)
				SelectOcrLanguage(language);

			ProfileStore.Instance.RefreshLanguages();
		}
	}

	private void UseOcrCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		if (isLoading)
			return;
		UpdateOcrControlsEnabled();
	}
	/// <summary>
	/// Group boxes come from the child controls: options from outputSettings, output from
	/// dateExtraction, filter from executionSettings.
	/// </summary>
	public GroupBox GetOptionsGroupBox()
	{
		return outputSettings.GetGroupBox();
	}
	public GroupBox GetOutputGroupBox()
	{
		return dateExtraction.GetGroupBox();
	}
	public GroupBox GetFilterGroupBox()
	{
		return executionSettings.GetGroupBox();
	}
	/// <summary>
	/// Builds a new map on each call, holding one key for the main group box.
	/// </summary>
	public Dictionary<string, Control> GetControlMap()
	{
		return new Dictionary<string, Control>() {
		{ "zMainBox", mainGroupBox }
	};
	}
}

public sealed partial class AutoRotatePagesPanel
{
	/// <summary>Required designer variable.</summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>Clean up any resources being used.</summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoRotatePagesPanel));
		this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
		this.taskTypePicker = new TaskTypePicker();
		this.mainGroupBox = new System.Windows.Forms.GroupBox();
		this.optionsLayout = new System.Windows.Forms.TableLayoutPanel();
		this.rotateCheckBox = new System.Windows.Forms.CheckBox();
		this.useOcrCheckBox = new System.Windows.Forms.CheckBox();
		this.ocrLanguagePanel = new System.Windows.Forms.FlowLayoutPanel();
		this.ocrLanguageLabel = new System.Windows.Forms.Label();
		this.ocrLanguageComboBox = new System.Windows.Forms.ComboBox();
		this.languagePacksButton = new System.Windows.Forms.Button();
		this.outputSettings = new OutputSettingsControl();
		this.dateExtraction = new DateExtractionControl();
		this.executionSettings = new ExecutionSettingsControl();
		this.mainLayout.SuspendLayout();
		this.mainGroupBox.SuspendLayout();
		this.optionsLayout.SuspendLayout();
		this.ocrLanguagePanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// mainLayout
		// 
		this.mainLayout.AutoSize = true;
		this.mainLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.mainLayout.ColumnCount = 1;
		this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.mainLayout.Controls.Add(this.taskTypePicker, 0, 0);
		this.mainLayout.Controls.Add(this.mainGroupBox, 0, 1);
		this.mainLayout.Controls.Add(this.outputSettings, 0, 2);
		this.mainLayout.Controls.Add(this.dateExtraction, 0, 3);
		this.mainLayout.Controls.Add(this.executionSettings, 0, 4);
		this.mainLayout.Dock = System.Windows.Forms.DockStyle.Top;
		this.mainLayout.Location = new System.Drawing.Point(0, 0);
		this.mainLayout.Margin = new System.Windows.Forms.Padding(6);
		this.mainLayout.Name = "zTableLayoutPanel1";
		this.mainLayout.RowCount = 5;
		this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.mainLayout.Size = new System.Drawing.Size(1114, 1926);
		this.mainLayout.TabIndex = 0;
		// 
		// taskTypePicker
		// 
		this.taskTypePicker.AutoSize = true;
		this.taskTypePicker.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.taskTypePicker.BackColor = System.Drawing.SystemColors.Window;
		this.taskTypePicker.Dock = System.Windows.Forms.DockStyle.Top;
		this.taskTypePicker.Font = new System.Drawing.Font("Segoe UI", 9F);
		this.taskTypePicker.Location = new System.Drawing.Point(6, 0);
		this.taskTypePicker.Margin = new System.Windows.Forms.Padding(6, 0, 6, 6);
		this.taskTypePicker.Name = "zTaskGroupDetails1";
		this.taskTypePicker.SetChangedHandler(null);
		this.taskTypePicker.Size = new System.Drawing.Size(1102, 274);
		this.taskTypePicker.TabIndex = 0;
		this.taskTypePicker.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
		// 
		// mainGroupBox
		// 
		this.mainGroupBox.Controls.Add(this.optionsLayout);
		this.mainGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
		this.mainGroupBox.ForeColor = System.Drawing.Color.Gray;
		this.mainGroupBox.Location = new System.Drawing.Point(3, 283);
		this.mainGroupBox.Name = "zGroupBox1";
		this.mainGroupBox.Padding = new System.Windows.Forms.Padding(10, 6, 10, 10);
		this.mainGroupBox.Size = new System.Drawing.Size(1108, 227);
		this.mainGroupBox.TabIndex = 1;
		this.mainGroupBox.TabStop = false;
		resources.ApplyResources(this.mainGroupBox, "zGroupBox1");
		// 
		// optionsLayout
		// 
		this.optionsLayout.AutoSize = true;
		this.optionsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.optionsLayout.ColumnCount = 1;
		this.optionsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.optionsLayout.Controls.Add(this.rotateCheckBox, 0, 0);
		this.optionsLayout.Controls.Add(this.useOcrCheckBox, 0, 1);
		this.optionsLayout.Controls.Add(this.ocrLanguagePanel, 0, 2);
		this.optionsLayout.Dock = System.Windows.Forms.DockStyle.Top;
		this.optionsLayout.ForeColor = System.Drawing.SystemColors.ControlText;
		this.optionsLayout.Location = new System.Drawing.Point(10, 38);
		this.optionsLayout.Name = "zTableLayoutPanel2";
		this.optionsLayout.RowCount = 3;
		this.optionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.optionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.optionsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.optionsLayout.Size = new System.Drawing.Size(1088, 165);
		this.optionsLayout.TabIndex = 0;
		// 
		// rotateCheckBox
		// 
		this.rotateCheckBox.AutoSize = true;
		this.rotateCheckBox.Checked = true;
		this.rotateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		this.rotateCheckBox.Enabled = false;
		this.rotateCheckBox.ForeColor = System.Drawing.Color.Gray;
		this.rotateCheckBox.Location = new System.Drawing.Point(6, 6);
		this.rotateCheckBox.Margin = new System.Windows.Forms.Padding(6);
		this.rotateCheckBox.Name = "zCheckBox5";
		this.rotateCheckBox.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
		this.rotateCheckBox.Size = new System.Drawing.Size(333, 42);
		this.rotateCheckBox.TabIndex = 0;
		resources.ApplyResources(this.rotateCheckBox, "zCheckBox5");
		this.rotateCheckBox.UseVisualStyleBackColor = true;
		// 
		// useOcrCheckBox
		// 
		this.useOcrCheckBox.AutoSize = true;
		this.useOcrCheckBox.Location = new System.Drawing.Point(6, 60);
		this.useOcrCheckBox.Margin = new System.Windows.Forms.Padding(6);
		this.useOcrCheckBox.Name = "zCheckBox1";
		this.useOcrCheckBox.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
		this.useOcrCheckBox.Size = new System.Drawing.Size(564, 42);
		this.useOcrCheckBox.TabIndex = 1;
		resources.ApplyResources(this.useOcrCheckBox, "zCheckBox1");
		this.useOcrCheckBox.UseVisualStyleBackColor = true;
		this.useOcrCheckBox.CheckedChanged += new System.EventHandler(this.UseOcrCheckBox_CheckedChanged);
		// 
		// ocrLanguagePanel
		// 
		this.ocrLanguagePanel.AutoSize = true;
		this.ocrLanguagePanel.Controls.Add(this.ocrLanguageLabel);
		this.ocrLanguagePanel.Controls.Add(this.ocrLanguageComboBox);
		this.ocrLanguagePanel.Controls.Add(this.languagePacksButton);
		this.ocrLanguagePanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.ocrLanguagePanel.Location = new System.Drawing.Point(3, 111);
		this.ocrLanguagePanel.Name = "zFlowLayoutPanel2";
		this.ocrLanguagePanel.Padding = new System.Windows.Forms.Padding(28, 3, 0, 0);
		this.ocrLanguagePanel.Size = new System.Drawing.Size(1082, 51);
		this.ocrLanguagePanel.TabIndex = 2;
		// 
		// ocrLanguageLabel
		// 
		this.ocrLanguageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
		| System.Windows.Forms.AnchorStyles.Left)));
		this.ocrLanguageLabel.AutoSize = true;
		this.ocrLanguageLabel.Location = new System.Drawing.Point(31, 9);
		this.ocrLanguageLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
		this.ocrLanguageLabel.Name = "zLabel1";
		this.ocrLanguageLabel.Size = new System.Drawing.Size(161, 42);
		this.ocrLanguageLabel.TabIndex = 0;
		resources.ApplyResources(this.ocrLanguageLabel, "zLabel1");
		// 
		// ocrLanguageComboBox
		// 
		this.ocrLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.ocrLanguageComboBox.FormattingEnabled = true;
		this.ocrLanguageComboBox.Location = new System.Drawing.Point(198, 6);
		this.ocrLanguageComboBox.Name = "zComboBox1";
		this.ocrLanguageComboBox.Size = new System.Drawing.Size(350, 40);
		this.ocrLanguageComboBox.TabIndex = 1;
		// 
		// languagePacksButton
		// 
		this.languagePacksButton.AutoSize = true;
		this.languagePacksButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.languagePacksButton.Location = new System.Drawing.Point(557, 3);
		this.languagePacksButton.Margin = new System.Windows.Forms.Padding(6, 0, 6, 6);
		this.languagePacksButton.Name = "zButton1";
		this.languagePacksButton.Size = new System.Drawing.Size(336, 42);
		this.languagePacksButton.TabIndex = 2;
		resources.ApplyResources(this.languagePacksButton, "zButton1");
		this.languagePacksButton.UseVisualStyleBackColor = true;
		this.languagePacksButton.Click += new System.EventHandler(this.LanguagePacksButton_Click);
		// 
		// outputSettings
		// 
		this.outputSettings.AutoSize = true;
		this.outputSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.outputSettings.BackColor = System.Drawing.SystemColors.Window;
		this.outputSettings.Dock = System.Windows.Forms.DockStyle.Top;
		this.outputSettings.Font = new System.Drawing.Font("Segoe UI", 9F);
		this.outputSettings.Location = new System.Drawing.Point(6, 519);
		this.outputSettings.Margin = new System.Windows.Forms.Padding(6);
		this.outputSettings.Name = "zTaskGroupExportedFile1";
		this.outputSettings.Padding = new System.Windows.Forms.Padding(22, 26, 22, 26);
		this.outputSettings.Size = new System.Drawing.Size(1102, 667);
		this.outputSettings.TabIndex = 2;
		this.outputSettings.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
		// 
		// dateExtraction
		// 
		this.dateExtraction.AutoSize = true;
		this.dateExtraction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.dateExtraction.BackColor = System.Drawing.SystemColors.Window;
		this.dateExtraction.Dock = System.Windows.Forms.DockStyle.Top;
		this.dateExtraction.Font = new System.Drawing.Font("Segoe UI", 9F);
		this.dateExtraction.Location = new System.Drawing.Point(6, 1198);
		this.dateExtraction.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
		this.dateExtraction.Name = "zTaskGroupImportedFile1";
		this.dateExtraction.Padding = new System.Windows.Forms.Padding(22, 26, 22, 26);
		this.dateExtraction.Size = new System.Drawing.Size(1102, 222);
		this.dateExtraction.TabIndex = 3;
		this.dateExtraction.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
		// 
		// executionSettings
		// 
		this.executionSettings.AutoSize = true;
		this.executionSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.executionSettings.BackColor = System.Drawing.SystemColors.Window;
		this.executionSettings.Dock = System.Windows.Forms.DockStyle.Top;
		this.executionSettings.Font = new System.Drawing.Font("Segoe UI", 9F);
		this.executionSettings.Location = new System.Drawing.Point(6, 1432);
		this.executionSettings.Margin = new System.Windows.Forms.Padding(6);
		this.executionSettings.Name = "zProcessingSettingsWithDestinationFolder1";
		this.executionSettings.Padding = new System.Windows.Forms.Padding(22, 26, 22, 26);
		this.executionSettings.Size = new System.Drawing.Size(1102, 488);
		this.executionSettings.TabIndex = 4;
		this.executionSettings.SetTaskType(PDFShared.Classes.TaskSettings.Types.None);
		// 
		// ucAutoRotationSettings
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 32F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.Controls.Add(this.mainLayout);
		this.DoubleBuffered = true;
		this.Name = "ucAutoRotationSettings";
		this.Size = new System.Drawing.Size(1114, 1991);
		this.Load += new System.EventHandler(this.AutoRotatePagesPanel_Load);
		this.mainLayout.ResumeLayout(false);
		this.mainLayout.PerformLayout();
		this.mainGroupBox.ResumeLayout(false);
		this.mainGroupBox.PerformLayout();
		this.optionsLayout.ResumeLayout(false);
		this.optionsLayout.PerformLayout();
		this.ocrLanguagePanel.ResumeLayout(false);
		this.ocrLanguagePanel.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion

	private System.Windows.Forms.TableLayoutPanel mainLayout;
	private TaskTypePicker taskTypePicker;
	private System.Windows.Forms.GroupBox mainGroupBox;
	private System.Windows.Forms.TableLayoutPanel optionsLayout;
	/// <summary>
	/// Set to checked and disabled by the designer; no code here reads or changes it.
	/// </summary>
	private System.Windows.Forms.CheckBox rotateCheckBox;
	private System.Windows.Forms.CheckBox useOcrCheckBox;
	private System.Windows.Forms.FlowLayoutPanel ocrLanguagePanel;
	private System.Windows.Forms.Label ocrLanguageLabel;
	private System.Windows.Forms.ComboBox ocrLanguageComboBox;
	private System.Windows.Forms.Button languagePacksButton;
	/// <summary>
	/// Each child control receives the task type in SetTaskSettings before it loads its part of the
	/// settings.
	/// </summary>
	private OutputSettingsControl outputSettings;
	private DateExtractionControl dateExtraction;
	private ExecutionSettingsControl executionSettings;
}
