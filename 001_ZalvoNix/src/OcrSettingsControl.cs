/*
 * Builds a panel of temporary OCR settings for a profile and moves them between a
 * `PDFShared.Classes.Profile` and its child controls. `ApplyProfile` keeps a copy of the profile's
 * OCR settings in `lastOcrSupport`. `UpdateProfileSettings` moves that copy into the controls only
 * once the window handle exists, then sets `isProfile`. `ResetProfile` writes back either the
 * controls' state or the untouched pending copy, depending on that flag. Throughout,
 * `UpdateSettings` enables or disables the dependent controls from the two check boxes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

/// <summary>
/// A control to configure OCR support settings.
/// </summary>
public sealed class OcrSettingsControl : UserControl, IProfileProcessor {
	private CheckBox checkBoxActivateOCR;
	private Label labelOcrHint;
	private OcrSettingsPanel workflowOcrSettingsControl;
	private Label labelTextLayerHandling;
	private ComboBox comboBoxTextLayerHandling;
	private Label labelTextLayerHandlingHint;
	private CheckBox checkBoxLimitPages;
	private NumericUpDown numericUpDownMaxPages;
	private Label labelMaxPages;

	/// <summary>
	/// Pending settings from `ApplyProfile`, waiting for the handle to exist; set back to null once
	/// they have been copied into the controls.
	/// </summary>
	private PDFShared.Classes.OcrSupport? lastOcrSupport;
	/// <summary>
	/// True only after the controls were filled from a profile, so `ResetProfile` may trust their
	/// values instead of the pending copy.
	/// </summary>
	private bool isProfile;
	/// <summary>
	/// Initializes a new instance of the <see cref="OcrSettingsControl"/> class.
	/// </summary>
	public OcrSettingsControl() {
		SuspendLayout();
		DoubleBuffered = true;
		BackColor = SystemColors.Window;
		TableLayoutPanel mainTable = new TableLayoutPanel() {
			Dock = DockStyle.Top,
			AutoSize = true,
			AutoSizeMode = AutoSizeMode.GrowAndShrink,
			ColumnCount = 1,
			Padding = new Padding(DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 8), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 8)),
		};
		mainTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		Controls.Add(mainTable);

		checkBoxActivateOCR = new CheckBox() {
			Text = PDFShared.SharedGlobalStrings.TemporäreTexterkennungAktivieren,
			AutoSize = true,
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3)),
		};
		// Toggling activation re-evaluates which dependent controls are enabled.
		checkBoxActivateOCR.CheckedChanged += (object? _, EventArgs _) => { UpdateSettings(); };
		mainTable.Controls.Add(checkBoxActivateOCR, 0, 0);

		labelOcrHint = new Label() {
			Text = PDFShared.SharedGlobalStrings.OcrUnterstützungBeschreibung,
			ForeColor = SystemColors.GrayText,
			AutoSize = true,
			MaximumSize = new Size(DpiScaling.LogicalToDeviceUnits(this, 700), 0),
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 20), 0, DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 6)),
		};
		mainTable.Controls.Add(labelOcrHint, 0, 1);

		labelTextLayerHandling = new Label() {
			// Dateien mit Textebene
			Text = PDFShared.SharedGlobalStrings.DateienMitTextebene,
			AutoSize = true,
			Anchor = AnchorStyles.Left,
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3)),
		};
		// The name gets a suffix from a `Random` with a fixed seed, so the suffix repeats on every
		// run.
		comboBoxTextLayerHandling = new ComboBox() {
			Name = $"{nameof(comboBoxTextLayerHandling)}_{new Random(0x18084816).Next()}",
			DropDownStyle = ComboBoxStyle.DropDownList,
			Anchor = AnchorStyles.Left,
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3)),
		};
		// The order here fixes the indexes, so index 0 (`UseAsIs`) is both the initial selection
		// and the fallback in `UpdateProfileSettings`.
		foreach (PDFShared.Classes.OcrSupport.TextLayerHandlings mode in new PDFShared.Classes.OcrSupport.TextLayerHandlings[] {
					PDFShared.Classes.OcrSupport.TextLayerHandlings.UseAsIs,
					PDFShared.Classes.OcrSupport.TextLayerHandlings.AddTextFromImages,
					PDFShared.Classes.OcrSupport.TextLayerHandlings.RecognizeAll,
				}) {
			comboBoxTextLayerHandling.Items.Add(new TextLayerItem(mode));
		}
		comboBoxTextLayerHandling.SelectedIndex = 0;
		// Marking wheel events as handled stops scrolling the surrounding view from changing the
		// selected mode by accident.
		comboBoxTextLayerHandling.MouseWheel += (object? _, MouseEventArgs e) => { ((HandledMouseEventArgs)e).Handled = true; };
		comboBoxTextLayerHandling.SelectedIndexChanged += (_, _) => { UpateTextLayerHandlingHint(); };
		// Item texts are measured with the combo's font, so a font change needs a new width.
		comboBoxTextLayerHandling.FontChanged += (_, _) => { UpdateComboBoxTextLayerHandlingWidth(); };
		TableLayoutPanel panelTextLayerHandling = new TableLayoutPanel() {
			AutoSize = true,
			AutoSizeMode = AutoSizeMode.GrowAndShrink,
			ColumnCount = 2,
			RowCount = 1,
			Anchor = AnchorStyles.Left,
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 16), DpiScaling.LogicalToDeviceUnits(this, 2), 0, 0),
		};
		panelTextLayerHandling.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		panelTextLayerHandling.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		panelTextLayerHandling.RowStyles.Add(new RowStyle(SizeType.AutoSize));
		panelTextLayerHandling.Controls.Add(labelTextLayerHandling, 0, 0);
		panelTextLayerHandling.Controls.Add(comboBoxTextLayerHandling, 1, 0);

		mainTable.Controls.Add(panelTextLayerHandling, 0, 2);

		labelTextLayerHandlingHint = new Label() {
			Name = $"{nameof(labelTextLayerHandlingHint)}_{new Random(unchecked((int)0xFEEDBEEF)).Next()}",
			ForeColor = SystemColors.GrayText,
			AutoSize = true,
			MaximumSize = new Size(DpiScaling.LogicalToDeviceUnits(this, 700), 0),
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 19), 0, DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 4)),
		};
		mainTable.Controls.Add(labelTextLayerHandlingHint, 0, 3);
		// Runs only after the hint label exists, so the minimum-height step it triggers can
		// measure the hint texts.
		UpdateComboBoxTextLayerHandlingWidth();
		UpateTextLayerHandlingHint();

		checkBoxLimitPages = new CheckBox() {
			// Texterkennung auf die ersten # Seiten und die letzte Seite begrenzen:
			Text = PDFShared.SharedGlobalStrings.TexterkennungBegrenzenAufDieErsten,
			AutoSize = true,
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 5), DpiScaling.LogicalToDeviceUnits(this, 3), 0),
		};
		// Limiting pages decides whether the page-count box is enabled.
		checkBoxLimitPages.CheckedChanged += (object? _, EventArgs _) => { UpdateSettings(); };

		// The page limit stays between 1 and 999, starting at 5; loaded values are clamped to the
		// same range.
		numericUpDownMaxPages = new NumericUpDown() {
			Width = DpiScaling.LogicalToDeviceUnits(this, 60),
			Minimum = 1,
			Maximum = 999,
			Value = 5,
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 3)),
		};
		labelMaxPages = new Label() {
			// Seiten plus die letzte Seite
			Text = PDFShared.SharedGlobalStrings.SeitenPlusLetzteSeite,
			AutoSize = true,
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 3), DpiScaling.LogicalToDeviceUnits(this, 6), DpiScaling.LogicalToDeviceUnits(this, 3), 0),
		};

		FlowLayoutPanel panelLimitPages = new FlowLayoutPanel() {
			AutoSize = true,
			AutoSizeMode = AutoSizeMode.GrowAndShrink,
			FlowDirection = FlowDirection.LeftToRight,
			WrapContents = false,
			Anchor = AnchorStyles.Left,
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 16), 0, 0, DpiScaling.LogicalToDeviceUnits(this, 4)),
		};
		panelLimitPages.Controls.AddRange(new Control[] {
			checkBoxLimitPages, numericUpDownMaxPages, labelMaxPages
		});
		mainTable.Controls.Add(panelLimitPages, 0, 4);


		workflowOcrSettingsControl = new OcrSettingsPanel() {
			AutoSize = true,
			AutoSizeMode = AutoSizeMode.GrowAndShrink,
			Anchor = AnchorStyles.Left | AnchorStyles.Top,
			Margin = new Padding(DpiScaling.LogicalToDeviceUnits(this, 16), 0, 0, 0),
		};
		// The embedded panel shows only the options this control uses.
		workflowOcrSettingsControl.HideSecondaryOptions();
		workflowOcrSettingsControl.HideDeskewOutputPages();
		mainTable.Controls.Add(workflowOcrSettingsControl, 0, 5);

		// The activation box starts unchecked, so every dependent control starts disabled.
		UpdateSettings();
		ResumeLayout(false);
	}

	/// <inheritdoc/>
	protected override CreateParams CreateParams {
		get {
			var parameters = base.CreateParams;
			parameters.ExStyle |= 0x02000000;   // WS_EX_COMPOSITED to reduce flickering while dragging
			return parameters;
		}
	}
	/// <inheritdoc/>
	protected override void OnHandleCreated(EventArgs e) {
		base.OnHandleCreated(e);

		// Settings applied before the handle existed are loaded here, once the controls can take
		// them.
		UpdateProfileSettings();
	}

	private void UpdateProfileSettings() {
		// Nothing to do while no copy is pending or the handle is missing; `ApplyProfile` or
		// `OnHandleCreated` calls this again later.
		if (lastOcrSupport is null || !IsHandleCreated) { return; }

		checkBoxActivateOCR.Checked = lastOcrSupport.Active;
		// If the stored handling matches no listed item, the first item (`UseAsIs`) is selected.
		comboBoxTextLayerHandling.SelectedItem =
			comboBoxTextLayerHandling.Items.OfType<TextLayerItem>().FirstOrDefault(cbi => cbi.GetHandling() == lastOcrSupport.TextLayerHandling)
			?? comboBoxTextLayerHandling.Items[0];
		checkBoxLimitPages.Checked = lastOcrSupport.LimitPages;
		// Clamps into the box's range, so a stored 0 becomes 1 and 1500 becomes 999, since
		// assigning an out-of-range value would throw.
		numericUpDownMaxPages.Value = Math.Max(numericUpDownMaxPages.Minimum, Math.Min(numericUpDownMaxPages.Maximum, lastOcrSupport.MaxPages));
		workflowOcrSettingsControl.LoadSettings(lastOcrSupport.GetOcrSettings());
		// Clearing the copy and setting `isProfile` switches `ResetProfile` and
		// `GetModifiedOcrSettingsCount` over to reading the controls.
		lastOcrSupport = null;
		isProfile = true;

		UpdateSettings();
	}
	private void UpdateSettings() {
		bool isActive = checkBoxActivateOCR.Checked;
		workflowOcrSettingsControl.Enabled = isActive;

		labelTextLayerHandling.Enabled = comboBoxTextLayerHandling.Enabled = labelTextLayerHandlingHint.Enabled =
			checkBoxLimitPages.Enabled = labelMaxPages.Enabled = isActive;
		// The page-count box needs both activation and the limit box checked.
		numericUpDownMaxPages.Enabled = isActive && checkBoxLimitPages.Checked;
	}
	/// <summary>
	/// Falls back to `UseAsIs` when nothing is selected.
	/// </summary>
	private PDFShared.Classes.OcrSupport.TextLayerHandlings GetTextLayerHandling() => (comboBoxTextLayerHandling.SelectedItem as TextLayerItem)?.GetHandling() ?? PDFShared.Classes.OcrSupport.TextLayerHandlings.UseAsIs;

	/// <summary>
	/// Sizes the combo to its widest item text.
	/// </summary>
	private void UpdateComboBoxTextLayerHandlingWidth() {
		int width = 0;
		foreach (object item in comboBoxTextLayerHandling.Items) {
			width = Math.Max(width, TextRenderer.MeasureText(item.ToString()!, comboBoxTextLayerHandling.Font).Width);
		}
		// Adds a fixed allowance of 36 logical units to the text width: a widest text of 120
		// pixels at 100% scaling gives a width of 156.
		comboBoxTextLayerHandling.Width = width + DpiScaling.LogicalToDeviceUnits(this, 16 + 20);
		UateTextLayerHandlingMinimumHeight();
	}
	private void UpateTextLayerHandlingHint() {
		labelTextLayerHandlingHint.Text = PDFShared.Classes.OcrSupport.GetTextLayerHandlingHint(GetTextLayerHandling());
	}
	/// <summary>
	/// Reserves the height of the tallest hint, so the layout below does not shift when the
	/// selection changes.
	/// </summary>
	private void UateTextLayerHandlingMinimumHeight() {
		// Returns early for calls made before the hint label exists.
		if (labelTextLayerHandlingHint is null) { return; }
		int minHeight = 0;
		using Label toMeasure = new Label() {
			AutoSize = true,
			Font = labelTextLayerHandlingHint.Font,
			UseCompatibleTextRendering = labelTextLayerHandlingHint.UseCompatibleTextRendering,
			MaximumSize = labelTextLayerHandlingHint.MaximumSize,
			Padding = labelTextLayerHandlingHint.Padding,
		};
		foreach (TextLayerItem item in comboBoxTextLayerHandling.Items.OfType<TextLayerItem>()) {
			toMeasure.Text = PDFShared.Classes.OcrSupport.GetTextLayerHandlingHint(item.GetHandling());
			minHeight = Math.Max(minHeight, toMeasure.GetPreferredSize(Size.Empty).Height);
		}
		labelTextLayerHandlingHint.MinimumSize = new Size(0, minHeight);
	}

	/// <inheritdoc/>
	public void ApplyProfile(PDFShared.Classes.Profile profile) {
		// Missing OCR settings are replaced by a new default object, and the result goes through
		// `GetObjectCopy` before being held as pending.
		lastOcrSupport = PDFShared.Classes.Serializer.GetObjectCopy(profile.OcrSupport ?? new PDFShared.Classes.OcrSupport());
		isProfile = false;
		// Fills the controls at once if the handle exists; otherwise the copy waits for
		// `OnHandleCreated`.
		UpdateProfileSettings();
	}
	/// <inheritdoc/>
	public void ResetProfile(PDFShared.Classes.Profile profile) {
		// When the controls were never filled, the pending copy goes back to the profile
		// unchanged; if nothing is pending, the profile is left as it is.
		if (!isProfile) {
			if (lastOcrSupport is not null) {
				profile.OcrSupport = lastOcrSupport;
			}
			return;
		}
		// A fresh object is built from the current control values, and the embedded panel then
		// writes its options into the new `OCRSettings`.
		PDFShared.Classes.OcrSupport ocrSupport = new PDFShared.Classes.OcrSupport() {
			Active = checkBoxActivateOCR!.Checked,
			LimitPages = checkBoxLimitPages.Checked,
			MaxPages = (int)numericUpDownMaxPages.Value,
			TextLayerHandling = GetTextLayerHandling(),
			OCRSettings = new PDFShared.Classes.OCRSettings(),
		};
		workflowOcrSettingsControl.ApplyToSettings(ocrSupport.OCRSettings);
		profile.OcrSupport = ocrSupport;
	}
	/// <inheritdoc/>
	public bool IsProfileValid(PDFShared.Classes.Profile profile) {
		// Only the embedded panel's input is checked; the other controls cannot hold invalid
		// values.
		return workflowOcrSettingsControl.IsValid();
	}
	/// <inheritdoc/>
	public string FormatLabel(string text) {
		int count = GetModifiedOcrSettingsCount();
		// With a count of 0 the label text is returned unchanged.
		if (count <= 0) { return text; }
		// The localized suffix is appended first, and the count is then passed as a format
		// argument to the combined string.
		return string.Format(text + PDFShared.SharedGlobalStrings.OCRÄnderungenWerdenÜberschrieben, count);
	}
	/// <inheritdoc/>
	public int GetModifiedOcrSettingsCount()
	{
		// The result is 0 or 1: whether OCR is active, read from the check box once the controls
		// were filled, else from the pending copy.
		if (isProfile)
		{
			return checkBoxActivateOCR.Checked ? 1 : 0;
		}
		else if(lastOcrSupport is not null)
		{
			return lastOcrSupport.Active ? 1 : 0;
		}
		return 0;
	}

	/// <summary>
	/// Wraps one handling mode for the combo box; its `ToString` supplies both the displayed text
	/// and the text measured for the combo width.
	/// </summary>
	private sealed class TextLayerItem {
		private readonly PDFShared.Classes.OcrSupport.TextLayerHandlings handling;

		public TextLayerItem(PDFShared.Classes.OcrSupport.TextLayerHandlings handling) {
			this.handling = handling;
		}

		public PDFShared.Classes.OcrSupport.TextLayerHandlings GetHandling() => handling;

		/// <inheritdoc/>
		public override string ToString() => PDFShared.Classes.OcrSupport.GetTextLayerHandlingName(GetHandling());
	}
}
