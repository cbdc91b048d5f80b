/*
 * Turns the state of an annotation task's controls into a TaskSettingsAddAnnotations and back. The
 * constructor builds the placeholder menu, adds code-built stamp style rows to stampLayout and
 * binds every combo box to its value list. SetTaskSettings then loads a profile, passes the
 * storage, date and execution parts to child controls, clears isLoading and calls
 * UpdateControlStates once. After that, each selection handler reruns UpdateControlStates to show,
 * hide, enable or disable dependent controls. GetTaskSettings reads the controls back, IsEnabled
 * validates the page selection before asking the child controls, and the preview button opens a
 * modal form with the current settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using ZalvoNix.Interfaces;

public sealed partial class AddAnnotationsControl : UserControl, ITaskSettingsProvider, IGroupBoxProvider, IControlMapProvider
{
    #region Private fields
    /// <summary>
    /// Stays true until the end of the first SetTaskSettings. While it is true, the selection
    /// handlers skip UpdateControlStates, so the programmatic assignments made during construction
    /// and loading do not each recompute visibility from half-set values.
    /// </summary>
    private bool isLoading = true;
    /// <summary>
    /// Filled in SetTaskSettings from the profile's extraction rules. The placeholder menu and the
    /// preview form read it, so until a profile is loaded they see this empty default instance.
    /// </summary>
    private PDFShared.Classes._Data.Data extractionData = new PDFShared.Classes._Data.Data();
    /// <summary>
    /// Stays null until SetTaskSettings runs. previewButton_Click checks for null before using it.
    /// </summary>
    private Profile profile;

    private PlaceholderMenuBuilder placeholderMenuBuilder;
    /// <summary>
    /// Set by SetTaskType and passed to the storage, date and execution child controls during
    /// SetTaskSettings.
    /// </summary>
    private TaskSettings.Types taskType;
    /// <summary>
    /// Looked up each time the picker reports a change, through the handler attached in
    /// AddAnnotationsControl_Load.
    /// </summary>
    private EventHandler changedHandler;

    /// <summary>
    /// These stamp style controls are created in code, not in the designer, and exist only after
    /// InitializeStampStyleControls has run. GetTaskSettings, SetTaskSettings and
    /// UpdateControlStates depend on the constructor having built them.
    /// </summary>
    private ComboBox renderingStyleComboBox;
    private Label renderingStyleLabel;
    private Label fontLabel;
    private FlowLayoutPanel fontPanel;
    private ComboBox fontComboBox;
    private NumericUpDown fontSizeUpDown;
    private CheckBox boldCheckBox;
    private Label backgroundLabel;
    private FlowLayoutPanel backgroundPanel;
    private Panel backgroundColorPanel;
    private Label paddingLabel;
    private NumericUpDown paddingUpDown;
    #endregion

    #region Constructors
    /// <summary>
    /// The call order matters. InitializeComponent must run first, because the menu builder, the
    /// style controls and FillComboBoxes all use designer controls. FillComboBoxes must come after
    /// InitializeStampStyleControls, because it binds renderingStyleComboBox, which does not exist
    /// before that call.
    /// </summary>
    public AddAnnotationsControl()
    {
        InitializeComponent();

        // Binds the builder to the context menu and the stamp text box, fills the menu, then hides
        // two entries identified by string table keys.
        placeholderMenuBuilder = new PlaceholderMenuBuilder(placeholdersMenu, stampTextBox);
        placeholderMenuBuilder.BuildMenu();
        placeholderMenuBuilder.HideItems(
            StringTable.Get(25302280),
            StringTable.Get(25302778));

        InitializeStampStyleControls();
        FillComboBoxes();
    }
    #endregion

    #region Custom methods

    /// <summary>
    /// Gets the currently selected <see cref="TaskSettings.Types"/>.
    /// </summary>
    /// <returns></returns>
    public TaskSettings.Types GetTaskType()
    {
        return taskType;
    }

    /// <summary>
    /// Sets the currently selected <see cref="TaskSettings.Types"/>.
    /// </summary>
    /// <param name="value"></param>
    public void SetTaskType(TaskSettings.Types value)
    {
        taskType = value;
    }

    /// <summary>
    /// <see cref="EventHandler"/> invoked when something in the settings has been changed.
    /// </summary>
    /// <returns></returns>
    public EventHandler GetChangedHandler()
    {
        return changedHandler;
    }

    /// <summary>
    /// <see cref="EventHandler"/> invoked when something in the settings has been changed.
    /// </summary>
    /// <param name="value"></param>
    public void SetChangedHandler(EventHandler value)
    {
        changedHandler = value;
    }

    /// <summary>
    /// Determines whether the task is active.
    /// </summary>
    /// <returns></returns>
    public bool IsActive()
    {
        // The picker's primary selection is the task's active flag. IsEnabled and Translate use
        // the same test to decide whether they do anything.
        return taskTypePicker.IsPrimarySelected;
    }

    /// <summary>
    /// Initializes the stamp style controls (rendering style, font and background).
    /// </summary>
    private void InitializeStampStyleControls()
    {
        // Labels get only a horizontal margin while inputs get 6 on every side. With Anchor set to
        // Left, each label sits vertically centred beside its taller input in its table cell.
        var labelMargin = new Padding(6, 0, 6, 0);
        var inputMargin = new Padding(6, 6, 6, 6);

        // Settings
        renderingStyleLabel = new Label
        {
            Text = LocalizedStrings.RenderingStyleLabel() + StringTable.Get(25302264),
            AutoSize = true,
            Anchor = AnchorStyles.Left,
            Margin = labelMargin
        };

        // Copies the size of the designer-built position combo so both combos line up in the same
        // column. This needs stampPositionComboBox to be sized already, which InitializeComponent
        // does.
        renderingStyleComboBox = new ComboBox
        {
            DropDownStyle = ComboBoxStyle.DropDownList,
            FormattingEnabled = true,
            Anchor = AnchorStyles.Left | AnchorStyles.Right,
            Margin = inputMargin,
            MinimumSize = stampPositionComboBox.Size
        };
        renderingStyleComboBox.SelectedIndexChanged += renderingStyleComboBox_SelectedIndexChanged;
        // Marking the wheel event as handled stops the scroll wheel from changing the selection
        // while the user scrolls the panel. The same suppression is added to every numeric and
        // combo input here and in AddAnnotationsControl_Load.
        renderingStyleComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;

        fontLabel = new Label
        {
            Text = LocalizedStrings.FontLabel() + StringTable.Get(25302264),
            AutoSize = true,
            Anchor = AnchorStyles.Left,
            Margin = labelMargin
        };

        // DropDown style lets the user type a font name that is not in the installed list.
        // GetTaskSettings trims that text and falls back to a fixed default when it is blank. The
        // list is wider than the box, for example 200 + 2 × 30 = 260 pixels.
        fontComboBox = new ComboBox
        {
            DropDownStyle = ComboBoxStyle.DropDown,
            FormattingEnabled = true,
            Margin = inputMargin,
            Width = stampPositionComboBox.Width,
            DropDownWidth = stampPositionComboBox.Width + stampColorPanel.Width * 2
        };
        fontComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;
        // Any failure while enumerating fonts is swallowed. The combo then has no items but still
        // accepts typed text.
        try
        {
            using (var installedFontCollection = new InstalledFontCollection())
            {
                foreach (var fontfamily in installedFontCollection.Families)
                    fontComboBox.Items.Add(fontfamily.Name);
            }
        }
        catch
        { }

        // The range is 4 to 144 with a default of 12. SetTaskSettings clamps the loaded value into
        // this range, because NumericUpDown.Value throws when given a value outside
        // Minimum..Maximum.
        fontSizeUpDown = new NumericUpDown
        {
            Minimum = 4,
            Maximum = 144,
            Value = 12,
            Margin = inputMargin
        };
        fontSizeUpDown.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;

        boldCheckBox = new CheckBox
        {
            Text = LocalizedStrings.BoldText(),
            AutoSize = true,
            Margin = inputMargin
        };

        // GrowAndShrink with no wrapping keeps the font combo, size label, size input and bold box
        // on one row, sized to their content.
        fontPanel = new FlowLayoutPanel
        {
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            Anchor = AnchorStyles.Left,
            Margin = new Padding(0),
            Padding = new Padding(0),
            WrapContents = false
        };
        fontPanel.Controls.Add(fontComboBox);
        fontPanel.Controls.Add(new Label { Text = LocalizedStrings.FontSizeLabel() + StringTable.Get(25302264), AutoSize = true, Anchor = AnchorStyles.Left, Margin = labelMargin });
        fontPanel.Controls.Add(fontSizeUpDown);
        fontPanel.Controls.Add(boldCheckBox);

        backgroundLabel = new Label
        {
            Text = LocalizedStrings.BackgroundLabel() + StringTable.Get(25302264),
            AutoSize = true,
            Anchor = AnchorStyles.Left,
            Margin = labelMargin
        };
        // Yellow until a profile is loaded. A click opens a ColorDialog seeded with the current
        // colour and applies the choice only on OK, as the stamp and watermark colour handlers do.
        backgroundColorPanel = new Panel { BackColor = Color.Yellow, BorderStyle = BorderStyle.FixedSingle, Cursor = Cursors.Hand, Size = stampColorPanel.Size, Margin = inputMargin };
        backgroundColorPanel.Click += (sender, e) =>
        {
            using var dialog = new ColorDialog();
            dialog.Color = backgroundColorPanel.BackColor;
            if (dialog.ShowDialog() == DialogResult.OK)
                backgroundColorPanel.BackColor = dialog.Color;
        };
        paddingLabel = new Label { Text = LocalizedStrings.PaddingLabel() + StringTable.Get(25302264), AutoSize = true, Anchor = AnchorStyles.Left, Margin = labelMargin };
        // The range is 0 to 50 with a default of 2. SetTaskSettings clamps the stored padding into
        // this range.
        paddingUpDown = new NumericUpDown { Minimum = 0, Maximum = 50, Value = 2, Margin = inputMargin };
        paddingUpDown.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true;

        backgroundPanel = new FlowLayoutPanel
        {
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            Anchor = AnchorStyles.Left,
            Margin = new Padding(0),
            Padding = new Padding(0),
            WrapContents = false
        };
        backgroundPanel.Controls.Add(backgroundColorPanel);
        backgroundPanel.Controls.Add(paddingLabel);
        backgroundPanel.Controls.Add(paddingUpDown);

        // The three style rows are added after the grid's existing rows. For example, with
        // RowCount 7 (rows 0 to 6), RowCount becomes 10 and the rows go at 7, 8 and 9. Each new
        // row gets its own AutoSize RowStyle so it is sized to its content.
        var firstRow = stampLayout.RowCount;
        stampLayout.RowCount += 3;
        stampLayout.RowStyles.Add(new RowStyle { SizeType = SizeType.AutoSize });
        stampLayout.RowStyles.Add(new RowStyle { SizeType = SizeType.AutoSize });
        stampLayout.RowStyles.Add(new RowStyle { SizeType = SizeType.AutoSize });
        stampLayout.Controls.Add(renderingStyleLabel, 0, firstRow + 0);
        stampLayout.Controls.Add(renderingStyleComboBox, 1, firstRow + 0);
        stampLayout.Controls.Add(fontLabel, 0, firstRow + 1);
        stampLayout.Controls.Add(fontPanel, 1, firstRow + 1);
        stampLayout.Controls.Add(backgroundLabel, 0, firstRow + 2);
        stampLayout.Controls.Add(backgroundPanel, 1, firstRow + 2);
    }

    protected override CreateParams CreateParams
    {
        get
        {
            // The extended style makes Windows paint the control and its children together
            // off-screen, which reduces flicker when many controls change visibility at once.
            var createParams = base.CreateParams;
            createParams.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
            return createParams;
        }
    }

    /// <summary>
    /// Connects the picker's change notifications to this control's handler and adds wheel
    /// suppression to the designer-built inputs.
    /// </summary>
    private void AddAnnotationsControl_Load(object sender, EventArgs e)
    {
        // Adds to the picker's existing handler instead of replacing it, so handlers already
        // attached keep firing.
        taskTypePicker.SetChangedHandler(taskTypePicker.GetChangedHandler() + new EventHandler((changedSender, changedArgs) =>
        {
            // Looks up changedHandler at the moment the event fires, so a handler set after Load
            // is still called. When none is set, nothing happens.
            GetChangedHandler()?.Invoke(this, e);
        }));

        foreach (var valueinput in new[] {
            stampWidthUpDown,
            stampHeightUpDown,
            stampMarginUpDown
        })
        {
            valueinput.MouseWheel += (wheelSender, wheelArgs) => ((HandledMouseEventArgs)wheelArgs).Handled = true;
        }

        foreach (var comboInput in new[] {
            annotationTypeComboBox,
            embeddingModeComboBox,
            selectionTypeComboBox,
            stampPositionComboBox,
            standardIconComboBox,
            watermarkPositionComboBox,
            watermarkFontSizeComboBox,
            rotationComboBox
        })
        {
            comboInput.MouseWheel += (wheelSender, wheelArgs) => ((HandledMouseEventArgs)wheelArgs).Handled = true;
        }
    }

    /// <returns></returns>
    public TaskSettings GetTaskSettings()
    {
        // Every bound combo except the rendering style combo is cast directly from SelectedValue,
        // so this relies on each of them having an item selected.
        var settings = new TaskSettingsAddAnnotations
        {
            Active = taskTypePicker.IsPrimarySelected
        };

        settings.Annotation.AnnotationType = (AnnotationSettings.AnnotationTypes)annotationTypeComboBox.SelectedValue;
        settings.Annotation.EmbeddingMode = (AnnotationSettings.EmbeddingModes)embeddingModeComboBox.SelectedValue;

        settings.Annotation.PageSelector.SelectionType = (PageSelectorSettings.SelectionTypes)selectionTypeComboBox.SelectedValue;
        settings.Annotation.PageSelector.PageRange = pageRangeTextBox.Text;
        settings.Annotation.PageSelector.SearchText = searchTextBox.Template;

        settings.Annotation.Stamp.UseStandardIcon = standardIconRadioButton.Checked;
        settings.Annotation.Stamp.StandardIcon = (StampSettings.StandardIcons)standardIconComboBox.SelectedValue;
        settings.Annotation.Stamp.Text = stampTextBox.Text;
        settings.Annotation.Stamp.Position = (StampSettings.PositionTypes)stampPositionComboBox.SelectedValue;
        settings.Annotation.Stamp.CustomX = (float)customXUpDown.Value;
        settings.Annotation.Stamp.CustomY = (float)customYUpDown.Value;
        settings.Annotation.Stamp.Width = (int)stampWidthUpDown.Value;
        settings.Annotation.Stamp.Height = (int)stampHeightUpDown.Value;
        settings.Annotation.Stamp.Margin = (int)stampMarginUpDown.Value;
        settings.Annotation.Stamp.TextColorR = stampColorPanel.BackColor.R;
        settings.Annotation.Stamp.TextColorG = stampColorPanel.BackColor.G;
        settings.Annotation.Stamp.TextColorB = stampColorPanel.BackColor.B;
        // Unlike the other combos, no selection here falls back to the enum's default value
        // instead of being cast.
        settings.Annotation.Stamp.RenderingStyle = renderingStyleComboBox.SelectedValue is StampSettings.RenderingStyles ? (StampSettings.RenderingStyles)renderingStyleComboBox.SelectedValue : default(StampSettings.RenderingStyles);
        // Blank or whitespace text becomes the fixed default family. Any other text is stored
        // trimmed, for example " Arial " becomes "Arial".
        settings.Annotation.Stamp.FontFamily = string.IsNullOrWhiteSpace(fontComboBox.Text) ? StringTable.Get(25427290) : fontComboBox.Text.Trim();
        settings.Annotation.Stamp.FontSize = (float)fontSizeUpDown.Value;
        settings.Annotation.Stamp.Bold = boldCheckBox.Checked;
        settings.Annotation.Stamp.BackgroundColorR = backgroundColorPanel.BackColor.R;
        settings.Annotation.Stamp.BackgroundColorG = backgroundColorPanel.BackColor.G;
        settings.Annotation.Stamp.BackgroundColorB = backgroundColorPanel.BackColor.B;
        settings.Annotation.Stamp.Padding = (float)paddingUpDown.Value;

        settings.Annotation.Watermark.Text = watermarkTextBox.Text;
        settings.Annotation.Watermark.FontFamily = watermarkFontTextBox.Text;
        // The font size and rotation lists are built from IdLabelPair<float, string>, so
        // SelectedValue is unboxed as float.
        settings.Annotation.Watermark.FontSize = (float)watermarkFontSizeComboBox.SelectedValue;
        settings.Annotation.Watermark.Bold = watermarkBoldCheckBox.Checked;
        settings.Annotation.Watermark.TextColorR = watermarkColorPanel.BackColor.R;
        settings.Annotation.Watermark.TextColorG = watermarkColorPanel.BackColor.G;
        settings.Annotation.Watermark.TextColorB = watermarkColorPanel.BackColor.B;
        // Maps the 0 to 100 track bar to a 0 to 1 fraction, for example 30 becomes 0.3.
        settings.Annotation.Watermark.Opacity = opacityTrackBar.Value / 100f;
        settings.Annotation.Watermark.Rotation = (float)rotationComboBox.SelectedValue;
        settings.Annotation.Watermark.Position = (WatermarkSettings.PositionTypes)watermarkPositionComboBox.SelectedValue;
        settings.Annotation.Watermark.TileSpacingX = (int)tileSpacingXUpDown.Value;
        settings.Annotation.Watermark.TileSpacingY = (int)tileSpacingYUpDown.Value;

        // Each child control writes its part into the matching manager on the new settings object.
        storageSettings.ApplyOutputSettings(settings.StorageManager);
        dateExtraction.ApplyDateSettings(settings.DateManager);
        executionSettings.WriteSettings(settings.ExecutionManager);

        return settings;
    }

    /// <summary>
    /// Sets all of the controls to display the provided profile.
    /// </summary>
    /// <param name="currentProfile"></param>
    /// <param name="type"><see cref="TaskSettings.Types"/> used to apply.</param>
    /// <param name="settings">Settings used to apply the selected settings to controls.</param>
    public void SetTaskSettings(Profile currentProfile, TaskSettings.Types type, TaskSettings settings)
    {
        // Kept for the preview button, which needs the profile's example files and id.
        profile = currentProfile;
        // The status text always uses the AddAnnotations type name, whatever value the type
        // argument holds.
        taskTypePicker.SetStatusText(TaskSettings.GetTaskTypeAsString(TaskSettings.Types.AddAnnotations) ?? string.Empty);

        // The argument must be a TaskSettingsAddAnnotations. Any other type makes the `as` result
        // null, and the next line then throws.
        var annotationSettings = settings as TaskSettingsAddAnnotations;
        taskTypePicker.IsPrimarySelected = annotationSettings.Active;

        annotationTypeComboBox.SelectedValue = annotationSettings.Annotation.AnnotationType;
        embeddingModeComboBox.SelectedValue = annotationSettings.Annotation.EmbeddingMode;
        selectionTypeComboBox.SelectedValue = annotationSettings.Annotation.PageSelector.SelectionType;
        pageRangeTextBox.Text = annotationSettings.Annotation.PageSelector.PageRange;
        searchTextBox.Template = annotationSettings.Annotation.PageSelector.SearchText;

        // Both radio buttons are set explicitly so that exactly one ends up checked. For example,
        // UseStandardIcon true checks the standard icon button and clears the custom text button.
        standardIconRadioButton.Checked = annotationSettings.Annotation.Stamp.UseStandardIcon;
        customTextRadioButton.Checked = !annotationSettings.Annotation.Stamp.UseStandardIcon;
        standardIconComboBox.SelectedValue = annotationSettings.Annotation.Stamp.StandardIcon;
        stampTextBox.Text = annotationSettings.Annotation.Stamp.Text;
        stampPositionComboBox.SelectedValue = annotationSettings.Annotation.Stamp.Position;
        // These values are assigned without clamping. Stored width and height must lie within 10
        // to 1000 and margin within 0 to 500, or NumericUpDown throws.
        customXUpDown.Value = (decimal)annotationSettings.Annotation.Stamp.CustomX;
        customYUpDown.Value = (decimal)annotationSettings.Annotation.Stamp.CustomY;
        stampWidthUpDown.Value = annotationSettings.Annotation.Stamp.Width;
        stampHeightUpDown.Value = annotationSettings.Annotation.Stamp.Height;
        stampMarginUpDown.Value = annotationSettings.Annotation.Stamp.Margin;
        stampColorPanel.BackColor = Color.FromArgb(annotationSettings.Annotation.Stamp.TextColorR, annotationSettings.Annotation.Stamp.TextColorG, annotationSettings.Annotation.Stamp.TextColorB);
        renderingStyleComboBox.SelectedValue = annotationSettings.Annotation.Stamp.RenderingStyle;
        // A null family shows the same default that GetTaskSettings stores for blank text.
        fontComboBox.Text = annotationSettings.Annotation.Stamp.FontFamily ?? StringTable.Get(25427290);
        // Clamped first, for example a stored size of 200 becomes 144 and 2 becomes 4.
        fontSizeUpDown.Value = Clamp((decimal)annotationSettings.Annotation.Stamp.FontSize, fontSizeUpDown.Minimum, fontSizeUpDown.Maximum);
        boldCheckBox.Checked = annotationSettings.Annotation.Stamp.Bold;
        backgroundColorPanel.BackColor = Color.FromArgb(annotationSettings.Annotation.Stamp.BackgroundColorR, annotationSettings.Annotation.Stamp.BackgroundColorG, annotationSettings.Annotation.Stamp.BackgroundColorB);
        paddingUpDown.Value = Clamp((decimal)annotationSettings.Annotation.Stamp.Padding, paddingUpDown.Minimum, paddingUpDown.Maximum);

        watermarkTextBox.Text = annotationSettings.Annotation.Watermark.Text;
        watermarkFontTextBox.Text = annotationSettings.Annotation.Watermark.FontFamily;
        watermarkFontSizeComboBox.SelectedValue = annotationSettings.Annotation.Watermark.FontSize;
        watermarkBoldCheckBox.Checked = annotationSettings.Annotation.Watermark.Bold;
        watermarkColorPanel.BackColor = Color.FromArgb(annotationSettings.Annotation.Watermark.TextColorR, annotationSettings.Annotation.Watermark.TextColorG, annotationSettings.Annotation.Watermark.TextColorB);
        // Scales the fraction back to 0 to 100 and truncates, for example 0.255 becomes 25. A
        // stored opacity above 1.0 exceeds the track bar's maximum of 100.
        opacityTrackBar.Value = (int)(annotationSettings.Annotation.Watermark.Opacity * 100);
        // Set explicitly because the track bar raises ValueChanged only when the value actually
        // changes. Loading 30 over the default of 30 would otherwise leave the label untouched.
        opacityValueLabel.Text = $"{opacityTrackBar.Value}{StringTable.Get(25302838)}";
        rotationComboBox.SelectedValue = annotationSettings.Annotation.Watermark.Rotation;
        watermarkPositionComboBox.SelectedValue = annotationSettings.Annotation.Watermark.Position;
        tileSpacingXUpDown.Value = annotationSettings.Annotation.Watermark.TileSpacingX;
        tileSpacingYUpDown.Value = annotationSettings.Annotation.Watermark.TileSpacingY;

        // Kept for the placeholder menu and the preview form. dateExtraction below receives the
        // profile's own ExtractionRules instead.
        extractionData.ExtractionRules = Serializer.GetObjectCopy(currentProfile.ExtractionRules);

        // Each child control receives the task type before it loads its settings.
        storageSettings.SetTaskType(GetTaskType());
        storageSettings.LoadProfile(currentProfile, annotationSettings.StorageManager);

        dateExtraction.SetTaskType(GetTaskType());
        dateExtraction.LoadDateSettings(annotationSettings.DateManager, currentProfile.ExtractionRules);

        executionSettings.SetTaskType(GetTaskType());
        executionSettings.LoadSettings(currentProfile, annotationSettings.ExecutionManager);

        // Cleared only after every value is set, followed by one UpdateControlStates for the
        // loaded combination. Later calls to SetTaskSettings find isLoading already false, so the
        // selection handlers then run during loading as well.
        isLoading = false;
        UpdateControlStates();
    }

    /// <summary>
    /// Makes sure that all values are correct.
    /// </summary>
    /// <returns></returns>
    public bool IsEnabled(Profile currentProfile)
    {
        // An inactive task passes without any checks.
        if (!taskTypePicker.IsPrimarySelected)
            return true;

        // Only the range and text-search selection types are checked here. Other types go straight
        // to the child checks.
        var selectionType = (PageSelectorSettings.SelectionTypes)selectionTypeComboBox.SelectedValue;
        if (selectionType == PageSelectorSettings.SelectionTypes.PageRange)
        {
            if (!PageSelectorSettings.IsValidPageRange(pageRangeTextBox.Text))
            {
                MessageBox.Show(LocalizedStrings.InvalidPageRangeMessage(), LocalizedStrings.WarningCaption(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                pageRangeTextBox.Focus();
                // Returns at the first failure after warning the user and focusing the field that
                // is wrong.
                return false;
            }
        }
        else if (selectionType == PageSelectorSettings.SelectionTypes.PagesContainingText ||
            selectionType == PageSelectorSettings.SelectionTypes.PagesNotContainingText)
        {
            if (string.IsNullOrWhiteSpace(searchTextBox.Template))
            {
                MessageBox.Show(LocalizedStrings.SearchTextRequiredMessage(), LocalizedStrings.WarningCaption(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                searchTextBox.Focus();
                return false;
            }
        }

        // The && operators short-circuit, so if storage validation fails, the date and execution
        // checks are never run.
        return storageSettings.Validate() &&
               dateExtraction.IsValid() &&
               executionSettings.Validate();
    }

    /// <summary>
    /// Appends a suffix to the provided text if the task is active, returns it unchanged otherwise.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public string Translate(string text)
    {
        if (!taskTypePicker.IsPrimarySelected)
            return text;

        // The combined string is treated as a composite format with the single argument 1, so any
        // {0} in it becomes "1". Stray braces in the text make string.Format throw a
        // FormatException.
        return string.Format(text + StringTable.Get(25404420), 1);
    }
    #endregion

    #region Private methods

    /// <summary>
    /// Fills comboboxes with default values.
    /// </summary>
    private void FillComboBoxes()
    {
        // DisplayMember and ValueMember are set before DataSource, so SelectedValue returns the
        // enum Id that GetTaskSettings casts. The property names come from IdLabelPair<int,
        // string>, but only the names are used, so they match every instantiation.
        annotationTypeComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        annotationTypeComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        annotationTypeComboBox.DataSource = Enum.GetValues(typeof(AnnotationSettings.AnnotationTypes))
            .Cast<AnnotationSettings.AnnotationTypes>().Select(annotationType => new IdLabelPair<AnnotationSettings.AnnotationTypes, string>(annotationType, AnnotationSettings.GetAnnotationTypeDescription(annotationType))).ToList();

        embeddingModeComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        embeddingModeComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        embeddingModeComboBox.DataSource = Enum.GetValues(typeof(AnnotationSettings.EmbeddingModes))
            .Cast<AnnotationSettings.EmbeddingModes>().Select(mode => new IdLabelPair<AnnotationSettings.EmbeddingModes, string>(mode, AnnotationSettings.GetEmbeddingModeDescription(mode))).ToList();

        selectionTypeComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        selectionTypeComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        selectionTypeComboBox.DataSource = Enum.GetValues(typeof(PageSelectorSettings.SelectionTypes))
            .Cast<PageSelectorSettings.SelectionTypes>().Select(item => new IdLabelPair<PageSelectorSettings.SelectionTypes, string>(item, PageSelectorSettings.GetSelectionTypeDescription(item))).ToList();

        standardIconComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        standardIconComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        standardIconComboBox.DataSource = Enum.GetValues(typeof(StampSettings.StandardIcons))
            .Cast<StampSettings.StandardIcons>().Select(icon => new IdLabelPair<StampSettings.StandardIcons, string>(icon, StampSettings.GetStandardIconDescription(icon))).ToList();

        stampPositionComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        stampPositionComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        stampPositionComboBox.DataSource = Enum.GetValues(typeof(StampSettings.PositionTypes))
            .Cast<StampSettings.PositionTypes>().Select(position => new IdLabelPair<StampSettings.PositionTypes, string>(position, StampSettings.GetPositionDescription(position))).ToList();

        renderingStyleComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        renderingStyleComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        renderingStyleComboBox.DataSource = Enum.GetValues(typeof(StampSettings.RenderingStyles))
            .Cast<StampSettings.RenderingStyles>().Select(item => new IdLabelPair<StampSettings.RenderingStyles, string>(item, StampSettings.GetRenderingStyleDescription(item))).ToList();

        watermarkPositionComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        watermarkPositionComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        watermarkPositionComboBox.DataSource = Enum.GetValues(typeof(WatermarkSettings.PositionTypes))
            .Cast<WatermarkSettings.PositionTypes>().Select(position => new IdLabelPair<WatermarkSettings.PositionTypes, string>(position, WatermarkSettings.GetPositionDescription(position))).ToList();

        watermarkFontSizeComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        watermarkFontSizeComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        // Sizes and rotations come from WatermarkSettings as floats. Each label appends a
        // string-table suffix to the number.
        watermarkFontSizeComboBox.DataSource = WatermarkSettings.GetAvailableFontSizes().Select(item => new IdLabelPair<float, string>(item, $"{item}{StringTable.Get(25427308)}")).ToList();

        rotationComboBox.DisplayMember = nameof(IdLabelPair<int, string>.Label);
        rotationComboBox.ValueMember = nameof(IdLabelPair<int, string>.Id);
        rotationComboBox.DataSource = WatermarkSettings.GetAvailableRotations().Select(rotation => new IdLabelPair<float, string>(rotation, $"{rotation}{StringTable.Get(25427298)}")).ToList();
    }

    /// <summary>
    /// Shows, hides, enables or disables controls according to the current selections.
    /// </summary>
    private void UpdateControlStates()
    {
        // The pattern match treats an empty selection as not Stamp. In that case the watermark
        // group is shown, and exactly one of the two groups is ever visible.
        var isStamp = annotationTypeComboBox.SelectedValue is AnnotationSettings.AnnotationTypes annotationType && annotationType == AnnotationSettings.AnnotationTypes.Stamp;
        stampGroupBox.Visible = isStamp;
        watermarkGroupBox.Visible = !isStamp;

        standardIconComboBox.Enabled = standardIconRadioButton.Checked;
        stampTextBox.Enabled = customTextRadioButton.Checked;

        var renderingStyle = renderingStyleComboBox.SelectedValue is StampSettings.RenderingStyles style ? style : default(StampSettings.RenderingStyles);
        var useStandardIcon = standardIconRadioButton.Checked;
        // The font row appears for custom text with the Plain or Highlight style; the background
        // row appears only for Highlight. For example, custom text with Highlight shows both rows,
        // while a standard icon shows neither and disables the style combo.
        var showFont = !useStandardIcon && (renderingStyle == StampSettings.RenderingStyles.Plain || renderingStyle == StampSettings.RenderingStyles.Highlight);
        var showBackground = !useStandardIcon && renderingStyle == StampSettings.RenderingStyles.Highlight;
        renderingStyleLabel.Enabled = !useStandardIcon;
        renderingStyleComboBox.Enabled = !useStandardIcon;
        fontLabel.Visible = showFont;
        fontPanel.Visible = showFont;
        backgroundLabel.Visible = showBackground;
        backgroundPanel.Visible = showBackground;

        // Custom coordinate inputs are disabled rather than hidden, so the layout stays stable
        // when the position changes.
        var isCustomPosition = stampPositionComboBox.SelectedValue is StampSettings.PositionTypes stampPosition && stampPosition == StampSettings.PositionTypes.Custom;
        customPositionLabel.Enabled = isCustomPosition;
        customPositionPanel.Enabled = isCustomPosition;
        customXUpDown.Enabled = isCustomPosition;
        customYUpDown.Enabled = isCustomPosition;
        customXLabel.Enabled = isCustomPosition;
        customYLabel.Enabled = isCustomPosition;

        // Tile spacing inputs are active only for the TileAcrossPage position.
        var isTiled = watermarkPositionComboBox.SelectedValue is WatermarkSettings.PositionTypes watermarkPosition && watermarkPosition == WatermarkSettings.PositionTypes.TileAcrossPage;
        tileSpacingXUpDown.Enabled = isTiled;
        tileSpacingYUpDown.Enabled = isTiled;
        tileSpacingXLabel.Enabled = isTiled;
        tileSpacingYLabel.Enabled = isTiled;

        // The nullable `as` turns an empty selection into null, so neither isRange nor
        // isTextSearch is true and both input areas are hidden.
        var selectionType = selectionTypeComboBox.SelectedValue as PageSelectorSettings.SelectionTypes?;
        var isRange = selectionType == PageSelectorSettings.SelectionTypes.PageRange;
        var isTextSearch = selectionType == PageSelectorSettings.SelectionTypes.PagesContainingText || selectionType == PageSelectorSettings.SelectionTypes.PagesNotContainingText;
        pageRangeTextBox.Visible = isRange;
        pageRangeLabel.Visible = isRange;
        pageRangeHintLabel.Visible = isRange;
        searchTextBox.Visible = isTextSearch;
    }
    #endregion

    #region Custom events
    /// <summary>
    /// The type of annotation to add has been changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void annotationTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Each selection handler below follows this pattern: it does nothing while isLoading is
        // true and otherwise reruns the full UpdateControlStates.
        if (isLoading == true)
            return;

        UpdateControlStates();
    }

    /// <summary>
    /// The type of page selection to use has been changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void selectionTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoading == true)
            return;

        UpdateControlStates();
    }

    /// <summary>
    /// The stamp type has been changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void standardIconRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        // Switching between the two radio buttons raises CheckedChanged on both, so
        // UpdateControlStates runs twice. It only reads control state, so the second run gives the
        // same result.
        if (isLoading == true)
            return;

        UpdateControlStates();
    }

    /// <summary>
    /// The custom text option has been changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void customTextRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        if (isLoading == true)
            return;

        UpdateControlStates();
    }

    /// <summary>
    /// The <see cref="StampSettings.RenderingStyles"/> have been changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void renderingStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoading == true)
            return;

        UpdateControlStates();
    }

    /// <summary>
    /// The stamp position has been changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void stampPositionComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoading == true)
            return;

        UpdateControlStates();
    }

    /// <summary>
    /// The watermark position has been changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void watermarkPositionComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoading == true)
            return;

        UpdateControlStates();
    }

    /// <summary>
    /// The value of the opacity trackbar has changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void opacityTrackBar_ValueChanged(object sender, EventArgs e)
    {
        // Not guarded by isLoading, so the label follows every value change, including changes
        // made in code.
        opacityValueLabel.Text = $"{opacityTrackBar.Value}{StringTable.Get(25302838)}";
    }

    /// <summary>
    /// <see cref="stampColorPanel"/> has been clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void stampColorPanel_Click(object sender, EventArgs e)
    {
        // The dialog is seeded with the current colour, and the panel changes only when the user
        // confirms with OK. The using declaration disposes the dialog when the method ends.
        using var dialog = new ColorDialog();
        dialog.Color = stampColorPanel.BackColor;
        if (dialog.ShowDialog() == DialogResult.OK)
            stampColorPanel.BackColor = dialog.Color;
    }

    /// <summary>
    /// <see cref="watermarkColorPanel"/> has been clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void watermarkColorPanel_Click(object sender, EventArgs e)
    {
        using var dialog = new ColorDialog();
        dialog.Color = watermarkColorPanel.BackColor;
        if (dialog.ShowDialog() == DialogResult.OK)
            watermarkColorPanel.BackColor = dialog.Color;
    }

    /// <summary>
    /// Placeholders link clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void placeholdersLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Rebuilt on every click from extractionData, so extraction rules loaded after
        // construction appear in the menu.
        placeholderMenuBuilder.BuildExtractionRuleMenu(extractionData);
        // Opens just below the link, for example at y = 18 for a 17-pixel-tall link.
        placeholdersMenu.Show(placeholdersLinkLabel, 0, placeholdersLinkLabel.Height + 1);
    }

    /// <summary>
    /// Mouse released over the placeholders link.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void placeholdersLinkLabel_MouseUp(object sender, MouseEventArgs e)
    {
        stampTextBox.Focus();
    }

    /// <summary>
    /// Preview button clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void previewButton_Click(object sender, EventArgs e)
    {
        // Preview needs a loaded profile with at least one example file. Otherwise an information
        // message is shown and nothing else happens.
        if ((profile is null) || (!profile.ExampleFiles.Any()))
        {
            MessageBox.Show(LocalizedStrings.GetResourceString25372789(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        // GetTaskSettings always builds a TaskSettingsAddAnnotations, so this cast matches.
        var settings = (TaskSettingsAddAnnotations)GetTaskSettings();

        using var previewForm = new AnnotationPreviewForm(
            profile.ExampleFiles,
            settings.Annotation,
            extractionData.ExtractionRules,
            profile.General.Id);

        // Shown modally with the parent form as owner, then disposed when the using scope ends.
        previewForm.ShowDialog(ParentForm);
    }
    #endregion

    #region Group boxes
    /// <summary>
    /// Each group box getter returns a child control's box: options from storage settings, output
    /// from date extraction and filter from execution settings.
    /// </summary>
    public GroupBox GetOptionsGroupBox()
    {
        return storageSettings.GetGroupBox();
    }

    public GroupBox GetOutputGroupBox()
    {
        return dateExtraction.GetGroupBox();
    }

    public GroupBox GetFilterGroupBox()
    {
        return executionSettings.GetGroupBox();
    }

    public Dictionary<string, Control> GetControlMap()
    {
        // A new dictionary is built on each call, mapping string-table keys to the four designer
        // group boxes.
        return new Dictionary<string, Control>
        {
            { StringTable.Get(25338813), annotationGroupBox },
            { StringTable.Get(25338792), pageSelectorGroupBox },
            { StringTable.Get(25338772), stampGroupBox },
            { StringTable.Get(25338758), watermarkGroupBox }
        };
    }
    #endregion

    #region Helpers
    /// <summary>
    /// Pins the value into the range, for example 200 with 4..144 gives 144 and 2 gives 4.
    /// </summary>
    private static decimal Clamp(decimal value, decimal min, decimal max)
    {
        if (value < min)
            return min;
        if (value > max)
            return max;
        return value;
    }
    #endregion
}
