partial class CompressionSettingsControl
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompressionSettingsControl));
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.FeatureFlags = new TaskTypePicker();
        this.compressionSettingsGroupBox = new System.Windows.Forms.GroupBox();
        this.compressionSettingsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.imageSettingsGroupBox = new System.Windows.Forms.GroupBox();
        this.compressionValuesLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.chkCompressImages = new System.Windows.Forms.CheckBox();
        this.lblImageQuality = new System.Windows.Forms.Label();
        this.trkImageQuality = new System.Windows.Forms.TrackBar();
        this.lblImageQualityValue = new System.Windows.Forms.Label();
        this.lblResolutionMode = new System.Windows.Forms.Label();
        this.cmbResolutionMode = new System.Windows.Forms.ComboBox();
        this.lblMaxResolution = new System.Windows.Forms.Label();
        this.cmbMaxDpi = new System.Windows.Forms.ComboBox();
        this.chkGrayscale = new System.Windows.Forms.CheckBox();
        this.optimizationSettingsGroupBox = new System.Windows.Forms.GroupBox();
        this.optimizationValuesLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.chkRemoveAttachments = new System.Windows.Forms.CheckBox();
        this.chkRemoveMetadata = new System.Windows.Forms.CheckBox();
        this.chkRemoveBookmarks = new System.Windows.Forms.CheckBox();
        this.chkRemoveThumbnails = new System.Windows.Forms.CheckBox();
        this.chkRemoveJavascript = new System.Windows.Forms.CheckBox();
        this.chkRemoveLogicalStructure = new System.Windows.Forms.CheckBox();
        this.advancedSettingsGroupBox = new System.Windows.Forms.GroupBox();
        this.advancedValuesLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.chkUseObjectStreams = new System.Windows.Forms.CheckBox();
        this.executionSettingsGroupBox = new System.Windows.Forms.GroupBox();
        this.executionValuesLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.chkSkipIfLarger = new System.Windows.Forms.CheckBox();
        this.fileStruckerControl = new TaskSettingsFileStrakerControl();
        this.dateControl = new DateExtractionControl();
        this.executionControl = new ExecutionSettingsControl();
        this.lblTooltip = new System.Windows.Forms.Label();
        this.mainLayout.SuspendLayout();
        this.compressionSettingsGroupBox.SuspendLayout();
        this.compressionSettingsLayoutPanel.SuspendLayout();
        this.imageSettingsGroupBox.SuspendLayout();
        this.compressionValuesLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.trkImageQuality)).BeginInit();
        this.optimizationSettingsGroupBox.SuspendLayout();
        this.optimizationValuesLayoutPanel.SuspendLayout();
        this.advancedSettingsGroupBox.SuspendLayout();
        this.advancedValuesLayoutPanel.SuspendLayout();
        this.executionSettingsGroupBox.SuspendLayout();
        this.executionValuesLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainLayout
        // 
        this.mainLayout.AutoSize = true;
        this.mainLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.mainLayout.ColumnCount = 1;
        this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.mainLayout.Controls.Add(this.FeatureFlags, 0, 0);
        this.mainLayout.Controls.Add(this.compressionSettingsGroupBox, 0, 1);
        this.mainLayout.Controls.Add(this.fileStruckerControl, 0, 2);
        this.mainLayout.Controls.Add(this.dateControl, 0, 3);
        this.mainLayout.Controls.Add(this.executionControl, 0, 4);
        this.mainLayout.Dock = System.Windows.Forms.DockStyle.Top;
        this.mainLayout.Location = new System.Drawing.Point(0, 0);
        this.mainLayout.Margin = new System.Windows.Forms.Padding(6);
        this.mainLayout.Name = "mainLayoutPanel";
        this.mainLayout.RowCount = 5;
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.Size = new System.Drawing.Size(1114, 2668);
        this.mainLayout.TabIndex = 0;
        // 
        // FeatureFlags
        // 
        this.FeatureFlags.AutoSize = true;
        this.FeatureFlags.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.FeatureFlags.BackColor = System.Drawing.SystemColors.Window;
        this.FeatureFlags.Dock = System.Windows.Forms.DockStyle.Top;
        this.FeatureFlags.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.FeatureFlags.Location = new System.Drawing.Point(11, 0);
        this.FeatureFlags.Margin = new System.Windows.Forms.Padding(11, 0, 11, 13);
        this.FeatureFlags.Name = "taskHeader";
        this.FeatureFlags.SetChangedHandler(null);
        this.FeatureFlags.Size = new System.Drawing.Size(1092, 274);
        this.FeatureFlags.TabIndex = 0;
        this.FeatureFlags.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // compressionSettingsGroupBox
        // 
        this.compressionSettingsGroupBox.AutoSize = true;
        this.compressionSettingsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.compressionSettingsGroupBox.Controls.Add(this.compressionSettingsLayoutPanel);
        this.compressionSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.compressionSettingsGroupBox.ForeColor = System.Drawing.Color.Gray;
        this.compressionSettingsGroupBox.Location = new System.Drawing.Point(33, 293);
        this.compressionSettingsGroupBox.Margin = new System.Windows.Forms.Padding(33, 6, 33, 6);
        this.compressionSettingsGroupBox.Name = "compressionSettingsGroupBox";
        this.compressionSettingsGroupBox.Padding = new System.Windows.Forms.Padding(22, 6, 22, 6);
        this.compressionSettingsGroupBox.Size = new System.Drawing.Size(1048, 992);
        this.compressionSettingsGroupBox.TabIndex = 1;
        this.compressionSettingsGroupBox.TabStop = false;
        resources.ApplyResources(this.compressionSettingsGroupBox, "compressionSettingsGroupBox");
        // 
        // compressionSettingsLayoutPanel
        // 
        this.compressionSettingsLayoutPanel.AutoSize = true;
        this.compressionSettingsLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.compressionSettingsLayoutPanel.ColumnCount = 1;
        this.compressionSettingsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.compressionSettingsLayoutPanel.Controls.Add(this.imageSettingsGroupBox, 0, 0);
        this.compressionSettingsLayoutPanel.Controls.Add(this.optimizationSettingsGroupBox, 0, 1);
        this.compressionSettingsLayoutPanel.Controls.Add(this.advancedSettingsGroupBox, 0, 2);
        this.compressionSettingsLayoutPanel.Controls.Add(this.executionSettingsGroupBox, 0, 3);
        this.compressionSettingsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.compressionSettingsLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.compressionSettingsLayoutPanel.Location = new System.Drawing.Point(22, 38);
        this.compressionSettingsLayoutPanel.Margin = new System.Windows.Forms.Padding(6);
        this.compressionSettingsLayoutPanel.Name = "compressionSettingsLayoutPanel";
        this.compressionSettingsLayoutPanel.RowCount = 4;
        this.compressionSettingsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.compressionSettingsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.compressionSettingsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.compressionSettingsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.compressionSettingsLayoutPanel.Size = new System.Drawing.Size(1004, 948);
        this.compressionSettingsLayoutPanel.TabIndex = 0;
        // 
        // imageSettingsGroupBox
        // 
        this.imageSettingsGroupBox.AutoSize = true;
        this.imageSettingsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.imageSettingsGroupBox.Controls.Add(this.compressionValuesLayoutPanel);
        this.imageSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.imageSettingsGroupBox.ForeColor = System.Drawing.Color.DimGray;
        this.imageSettingsGroupBox.Location = new System.Drawing.Point(6, 6);
        this.imageSettingsGroupBox.Margin = new System.Windows.Forms.Padding(6);
        this.imageSettingsGroupBox.Name = "imageSettingsGroupBox";
        this.imageSettingsGroupBox.Padding = new System.Windows.Forms.Padding(6);
        this.imageSettingsGroupBox.Size = new System.Drawing.Size(992, 384);
        this.imageSettingsGroupBox.TabIndex = 0;
        this.imageSettingsGroupBox.TabStop = false;
        resources.ApplyResources(this.imageSettingsGroupBox, "imageSettingsGroupBox");
        // 
        // compressionValuesLayoutPanel
        // 
        this.compressionValuesLayoutPanel.AutoSize = true;
        this.compressionValuesLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.compressionValuesLayoutPanel.ColumnCount = 3;
        this.compressionValuesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.compressionValuesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.compressionValuesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
        this.compressionValuesLayoutPanel.Controls.Add(this.chkCompressImages, 0, 0);
        this.compressionValuesLayoutPanel.Controls.Add(this.lblImageQuality, 0, 1);
        this.compressionValuesLayoutPanel.Controls.Add(this.trkImageQuality, 1, 1);
        this.compressionValuesLayoutPanel.Controls.Add(this.lblImageQualityValue, 2, 1);
        this.compressionValuesLayoutPanel.Controls.Add(this.lblResolutionMode, 0, 2);
        this.compressionValuesLayoutPanel.Controls.Add(this.cmbResolutionMode, 1, 2);
        this.compressionValuesLayoutPanel.Controls.Add(this.lblMaxResolution, 0, 3);
        this.compressionValuesLayoutPanel.Controls.Add(this.cmbMaxDpi, 1, 3);
        this.compressionValuesLayoutPanel.Controls.Add(this.chkGrayscale, 0, 4);
        this.compressionValuesLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.compressionValuesLayoutPanel.Location = new System.Drawing.Point(6, 38);
        this.compressionValuesLayoutPanel.Margin = new System.Windows.Forms.Padding(6);
        this.compressionValuesLayoutPanel.Name = "compressionValuesLayoutPanel";
        this.compressionValuesLayoutPanel.RowCount = 5;
        this.compressionValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.compressionValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.compressionValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.compressionValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.compressionValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.compressionValuesLayoutPanel.Size = new System.Drawing.Size(757, 302);
        this.compressionValuesLayoutPanel.TabIndex = 0;
        // 
        // chkCompressImages
        // 
        this.chkCompressImages.AutoSize = true;
        this.chkCompressImages.Checked = true;
        this.chkCompressImages.CheckState = System.Windows.Forms.CheckState.Checked;
        this.compressionValuesLayoutPanel.SetColumnSpan(this.chkCompressImages, 3);
        this.chkCompressImages.Location = new System.Drawing.Point(6, 6);
        this.chkCompressImages.Margin = new System.Windows.Forms.Padding(6);
        this.chkCompressImages.Name = "chkCompressImages";
        this.chkCompressImages.Size = new System.Drawing.Size(264, 36);
        this.chkCompressImages.TabIndex = 0;
        resources.ApplyResources(this.chkCompressImages, "chkCompressImages");
        this.chkCompressImages.UseVisualStyleBackColor = true;
        this.chkCompressImages.CheckedChanged += new System.EventHandler(this.OnSettingsChanged);
        // 
        // lblImageQuality
        // 
        this.lblImageQuality.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblImageQuality.AutoSize = true;
        this.lblImageQuality.Location = new System.Drawing.Point(43, 83);
        this.lblImageQuality.Margin = new System.Windows.Forms.Padding(43, 0, 6, 0);
        this.lblImageQuality.Name = "lblImageQuality";
        this.lblImageQuality.Size = new System.Drawing.Size(139, 32);
        this.lblImageQuality.TabIndex = 1;
        resources.ApplyResources(this.lblImageQuality, "lblImageQuality");
        // 
        // trkImageQuality
        // 
        this.trkImageQuality.LargeChange = 10;
        this.trkImageQuality.Location = new System.Drawing.Point(194, 54);
        this.trkImageQuality.Margin = new System.Windows.Forms.Padding(6);
        this.trkImageQuality.Maximum = 100;
        this.trkImageQuality.Minimum = 1;
        this.trkImageQuality.Name = "trkImageQuality";
        this.trkImageQuality.Size = new System.Drawing.Size(464, 90);
        this.trkImageQuality.SmallChange = 5;
        this.trkImageQuality.TabIndex = 2;
        this.trkImageQuality.TickFrequency = 10;
        this.trkImageQuality.Value = 75;
        this.trkImageQuality.ValueChanged += new System.EventHandler(this.OnImageQualityValueChanged);
        // 
        // lblImageQualityValue
        // 
        this.lblImageQualityValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblImageQualityValue.AutoSize = true;
        this.lblImageQualityValue.Location = new System.Drawing.Point(670, 83);
        this.lblImageQualityValue.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        this.lblImageQualityValue.Name = "lblImageQualityValue";
        this.lblImageQualityValue.Size = new System.Drawing.Size(60, 32);
        this.lblImageQualityValue.TabIndex = 3;
        this.lblImageQualityValue.Text = "ID:R4Y";
        // 
        // lblResolutionMode
        // 
        this.lblResolutionMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblResolutionMode.AutoSize = true;
        this.lblResolutionMode.Location = new System.Drawing.Point(43, 160);
        this.lblResolutionMode.Margin = new System.Windows.Forms.Padding(43, 0, 6, 0);
        this.lblResolutionMode.Name = "lblResolutionMode";
        this.lblResolutionMode.Size = new System.Drawing.Size(128, 32);
        this.lblResolutionMode.TabIndex = 4;
        resources.ApplyResources(this.lblResolutionMode, "lblResolutionMode");
        // 
        // cmbResolutionMode
        // 
        this.cmbResolutionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbResolutionMode.FormattingEnabled = true;
        this.cmbResolutionMode.Location = new System.Drawing.Point(194, 156);
        this.cmbResolutionMode.Margin = new System.Windows.Forms.Padding(6);
        this.cmbResolutionMode.Name = "cmbResolutionMode";
        this.cmbResolutionMode.Size = new System.Drawing.Size(464, 40);
        this.cmbResolutionMode.TabIndex = 5;
        this.cmbResolutionMode.SelectedIndexChanged += new System.EventHandler(this.OnResolutionModeChanged);
        // 
        // lblMaxResolution
        // 
        this.lblMaxResolution.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.lblMaxResolution.AutoSize = true;
        this.lblMaxResolution.Location = new System.Drawing.Point(43, 212);
        this.lblMaxResolution.Margin = new System.Windows.Forms.Padding(43, 0, 6, 0);
        this.lblMaxResolution.Name = "lblMaxResolution";
        this.lblMaxResolution.Size = new System.Drawing.Size(112, 32);
        this.lblMaxResolution.TabIndex = 6;
        resources.ApplyResources(this.lblMaxResolution, "lblMaxResolution");
        // 
        // cmbMaxDpi
        // 
        this.cmbMaxDpi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbMaxDpi.FormattingEnabled = true;
        this.cmbMaxDpi.Location = new System.Drawing.Point(194, 208);
        this.cmbMaxDpi.Margin = new System.Windows.Forms.Padding(6);
        this.cmbMaxDpi.Name = "cmbMaxDpi";
        this.cmbMaxDpi.Size = new System.Drawing.Size(464, 40);
        this.cmbMaxDpi.TabIndex = 7;
        // 
        // chkGrayscale
        // 
        this.chkGrayscale.AutoSize = true;
        this.compressionValuesLayoutPanel.SetColumnSpan(this.chkGrayscale, 3);
        this.chkGrayscale.Location = new System.Drawing.Point(43, 260);
        this.chkGrayscale.Margin = new System.Windows.Forms.Padding(43, 6, 6, 6);
        this.chkGrayscale.Name = "chkGrayscale";
        this.chkGrayscale.Size = new System.Drawing.Size(332, 36);
        this.chkGrayscale.TabIndex = 8;
        resources.ApplyResources(this.chkGrayscale, "chkGrayscale");
        this.chkGrayscale.UseVisualStyleBackColor = true;
        // 
        // optimizationSettingsGroupBox
        // 
        this.optimizationSettingsGroupBox.AutoSize = true;
        this.optimizationSettingsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.optimizationSettingsGroupBox.Controls.Add(this.optimizationValuesLayoutPanel);
        this.optimizationSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.optimizationSettingsGroupBox.ForeColor = System.Drawing.Color.DimGray;
        this.optimizationSettingsGroupBox.Location = new System.Drawing.Point(6, 402);
        this.optimizationSettingsGroupBox.Margin = new System.Windows.Forms.Padding(6);
        this.optimizationSettingsGroupBox.Name = "optimizationSettingsGroupBox";
        this.optimizationSettingsGroupBox.Padding = new System.Windows.Forms.Padding(6);
        this.optimizationSettingsGroupBox.Size = new System.Drawing.Size(992, 332);
        this.optimizationSettingsGroupBox.TabIndex = 1;
        this.optimizationSettingsGroupBox.TabStop = false;
        resources.ApplyResources(this.optimizationSettingsGroupBox, "optimizationSettingsGroupBox");
        // 
        // optimizationValuesLayoutPanel
        // 
        this.optimizationValuesLayoutPanel.AutoSize = true;
        this.optimizationValuesLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.optimizationValuesLayoutPanel.ColumnCount = 1;
        this.optimizationValuesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.optimizationValuesLayoutPanel.Controls.Add(this.chkRemoveAttachments, 0, 0);
        this.optimizationValuesLayoutPanel.Controls.Add(this.chkRemoveMetadata, 0, 1);
        this.optimizationValuesLayoutPanel.Controls.Add(this.chkRemoveBookmarks, 0, 2);
        this.optimizationValuesLayoutPanel.Controls.Add(this.chkRemoveThumbnails, 0, 3);
        this.optimizationValuesLayoutPanel.Controls.Add(this.chkRemoveJavascript, 0, 4);
        this.optimizationValuesLayoutPanel.Controls.Add(this.chkRemoveLogicalStructure, 0, 5);
        this.optimizationValuesLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.optimizationValuesLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.optimizationValuesLayoutPanel.Location = new System.Drawing.Point(6, 38);
        this.optimizationValuesLayoutPanel.Margin = new System.Windows.Forms.Padding(6);
        this.optimizationValuesLayoutPanel.Name = "optimizationValuesLayoutPanel";
        this.optimizationValuesLayoutPanel.RowCount = 6;
        this.optimizationValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.optimizationValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.optimizationValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.optimizationValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.optimizationValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.optimizationValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.optimizationValuesLayoutPanel.Size = new System.Drawing.Size(980, 288);
        this.optimizationValuesLayoutPanel.TabIndex = 0;
        // 
        // chkRemoveAttachments
        // 
        this.chkRemoveAttachments.AutoSize = true;
        this.chkRemoveAttachments.Location = new System.Drawing.Point(6, 6);
        this.chkRemoveAttachments.Margin = new System.Windows.Forms.Padding(6);
        this.chkRemoveAttachments.Name = "chkRemoveAttachments";
        this.chkRemoveAttachments.Size = new System.Drawing.Size(254, 36);
        this.chkRemoveAttachments.TabIndex = 0;
        resources.ApplyResources(this.chkRemoveAttachments, "chkRemoveAttachments");
        this.chkRemoveAttachments.UseVisualStyleBackColor = true;
        // 
        // chkRemoveMetadata
        // 
        this.chkRemoveMetadata.AutoSize = true;
        this.chkRemoveMetadata.Location = new System.Drawing.Point(6, 54);
        this.chkRemoveMetadata.Margin = new System.Windows.Forms.Padding(6);
        this.chkRemoveMetadata.Name = "chkRemoveMetadata";
        this.chkRemoveMetadata.Size = new System.Drawing.Size(274, 36);
        this.chkRemoveMetadata.TabIndex = 1;
        resources.ApplyResources(this.chkRemoveMetadata, "chkRemoveMetadata");
        this.chkRemoveMetadata.UseVisualStyleBackColor = true;
        // 
        // chkRemoveBookmarks
        // 
        this.chkRemoveBookmarks.AutoSize = true;
        this.chkRemoveBookmarks.Location = new System.Drawing.Point(6, 102);
        this.chkRemoveBookmarks.Margin = new System.Windows.Forms.Padding(6);
        this.chkRemoveBookmarks.Name = "chkRemoveBookmarks";
        this.chkRemoveBookmarks.Size = new System.Drawing.Size(287, 36);
        this.chkRemoveBookmarks.TabIndex = 2;
        resources.ApplyResources(this.chkRemoveBookmarks, "chkRemoveBookmarks");
        this.chkRemoveBookmarks.UseVisualStyleBackColor = true;
        // 
        // chkRemoveThumbnails
        // 
        this.chkRemoveThumbnails.AutoSize = true;
        this.chkRemoveThumbnails.Checked = true;
        this.chkRemoveThumbnails.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkRemoveThumbnails.Location = new System.Drawing.Point(6, 150);
        this.chkRemoveThumbnails.Margin = new System.Windows.Forms.Padding(6);
        this.chkRemoveThumbnails.Name = "chkRemoveThumbnails";
        this.chkRemoveThumbnails.Size = new System.Drawing.Size(347, 36);
        this.chkRemoveThumbnails.TabIndex = 3;
        resources.ApplyResources(this.chkRemoveThumbnails, "chkRemoveThumbnails");
        this.chkRemoveThumbnails.UseVisualStyleBackColor = true;
        // 
        // chkRemoveJavascript
        // 
        this.chkRemoveJavascript.AutoSize = true;
        this.chkRemoveJavascript.Checked = true;
        this.chkRemoveJavascript.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkRemoveJavascript.Location = new System.Drawing.Point(6, 198);
        this.chkRemoveJavascript.Margin = new System.Windows.Forms.Padding(6);
        this.chkRemoveJavascript.Name = "chkRemoveJavascript";
        this.chkRemoveJavascript.Size = new System.Drawing.Size(263, 36);
        this.chkRemoveJavascript.TabIndex = 4;
        resources.ApplyResources(this.chkRemoveJavascript, "chkRemoveJavascript");
        this.chkRemoveJavascript.UseVisualStyleBackColor = true;
        // 
        // chkRemoveLogicalStructure
        // 
        this.chkRemoveLogicalStructure.AutoSize = true;
        this.chkRemoveLogicalStructure.Location = new System.Drawing.Point(6, 246);
        this.chkRemoveLogicalStructure.Margin = new System.Windows.Forms.Padding(6);
        this.chkRemoveLogicalStructure.Name = "chkRemoveLogicalStructure";
        this.chkRemoveLogicalStructure.Size = new System.Drawing.Size(420, 36);
        this.chkRemoveLogicalStructure.TabIndex = 5;
        resources.ApplyResources(this.chkRemoveLogicalStructure, "chkRemoveLogicalStructure");
        this.chkRemoveLogicalStructure.UseVisualStyleBackColor = true;
        // 
        // advancedSettingsGroupBox
        // 
        this.advancedSettingsGroupBox.AutoSize = true;
        this.advancedSettingsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.advancedSettingsGroupBox.Controls.Add(this.advancedValuesLayoutPanel);
        this.advancedSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.advancedSettingsGroupBox.ForeColor = System.Drawing.Color.DimGray;
        this.advancedSettingsGroupBox.Location = new System.Drawing.Point(6, 746);
        this.advancedSettingsGroupBox.Margin = new System.Windows.Forms.Padding(6);
        this.advancedSettingsGroupBox.Name = "advancedSettingsGroupBox";
        this.advancedSettingsGroupBox.Padding = new System.Windows.Forms.Padding(6);
        this.advancedSettingsGroupBox.Size = new System.Drawing.Size(992, 92);
        this.advancedSettingsGroupBox.TabIndex = 2;
        this.advancedSettingsGroupBox.TabStop = false;
        resources.ApplyResources(this.advancedSettingsGroupBox, "advancedSettingsGroupBox");
        // 
        // advancedValuesLayoutPanel
        // 
        this.advancedValuesLayoutPanel.AutoSize = true;
        this.advancedValuesLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.advancedValuesLayoutPanel.ColumnCount = 1;
        this.advancedValuesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.advancedValuesLayoutPanel.Controls.Add(this.chkUseObjectStreams, 0, 0);
        this.advancedValuesLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.advancedValuesLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.advancedValuesLayoutPanel.Location = new System.Drawing.Point(6, 38);
        this.advancedValuesLayoutPanel.Margin = new System.Windows.Forms.Padding(6);
        this.advancedValuesLayoutPanel.Name = "advancedValuesLayoutPanel";
        this.advancedValuesLayoutPanel.RowCount = 1;
        this.advancedValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.advancedValuesLayoutPanel.Size = new System.Drawing.Size(980, 48);
        this.advancedValuesLayoutPanel.TabIndex = 0;
        // 
        // chkUseObjectStreams
        // 
        this.chkUseObjectStreams.AutoSize = true;
        this.chkUseObjectStreams.Checked = true;
        this.chkUseObjectStreams.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkUseObjectStreams.Location = new System.Drawing.Point(6, 6);
        this.chkUseObjectStreams.Margin = new System.Windows.Forms.Padding(6);
        this.chkUseObjectStreams.Name = "chkUseObjectStreams";
        this.chkUseObjectStreams.Size = new System.Drawing.Size(449, 36);
        this.chkUseObjectStreams.TabIndex = 0;
        resources.ApplyResources(this.chkUseObjectStreams, "chkUseObjectStreams");
        this.chkUseObjectStreams.UseVisualStyleBackColor = true;
        // 
        // executionSettingsGroupBox
        // 
        this.executionSettingsGroupBox.AutoSize = true;
        this.executionSettingsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.executionSettingsGroupBox.Controls.Add(this.executionValuesLayoutPanel);
        this.executionSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.executionSettingsGroupBox.ForeColor = System.Drawing.Color.DimGray;
        this.executionSettingsGroupBox.Location = new System.Drawing.Point(6, 850);
        this.executionSettingsGroupBox.Margin = new System.Windows.Forms.Padding(6);
        this.executionSettingsGroupBox.Name = "executionSettingsGroupBox";
        this.executionSettingsGroupBox.Padding = new System.Windows.Forms.Padding(6);
        this.executionSettingsGroupBox.Size = new System.Drawing.Size(992, 92);
        this.executionSettingsGroupBox.TabIndex = 3;
        this.executionSettingsGroupBox.TabStop = false;
        resources.ApplyResources(this.executionSettingsGroupBox, "executionSettingsGroupBox");
        // 
        // executionValuesLayoutPanel
        // 
        this.executionValuesLayoutPanel.AutoSize = true;
        this.executionValuesLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.executionValuesLayoutPanel.ColumnCount = 1;
        this.executionValuesLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.executionValuesLayoutPanel.Controls.Add(this.chkSkipIfLarger, 0, 0);
        this.executionValuesLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.executionValuesLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.executionValuesLayoutPanel.Location = new System.Drawing.Point(6, 38);
        this.executionValuesLayoutPanel.Margin = new System.Windows.Forms.Padding(6);
        this.executionValuesLayoutPanel.Name = "executionValuesLayoutPanel";
        this.executionValuesLayoutPanel.RowCount = 1;
        this.executionValuesLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.executionValuesLayoutPanel.Size = new System.Drawing.Size(980, 48);
        this.executionValuesLayoutPanel.TabIndex = 0;
        // 
        // chkSkipIfLarger
        // 
        this.chkSkipIfLarger.AutoSize = true;
        this.chkSkipIfLarger.Checked = true;
        this.chkSkipIfLarger.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSkipIfLarger.Location = new System.Drawing.Point(6, 6);
        this.chkSkipIfLarger.Margin = new System.Windows.Forms.Padding(6);
        this.chkSkipIfLarger.Name = "chkSkipIfLarger";
        this.chkSkipIfLarger.Size = new System.Drawing.Size(466, 36);
        this.chkSkipIfLarger.TabIndex = 0;
        resources.ApplyResources(this.chkSkipIfLarger, "chkSkipIfLarger");
        this.chkSkipIfLarger.UseVisualStyleBackColor = true;
        // 
        // fileStruckerControl
        // 
        this.fileStruckerControl.AutoSize = true;
        this.fileStruckerControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.fileStruckerControl.BackColor = System.Drawing.SystemColors.Window;
        this.fileStruckerControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.fileStruckerControl.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.fileStruckerControl.Location = new System.Drawing.Point(11, 1291);
        this.fileStruckerControl.Margin = new System.Windows.Forms.Padding(11, 0, 11, 0);
        this.fileStruckerControl.Name = "fileStruckerControl";
        this.fileStruckerControl.Padding = new System.Windows.Forms.Padding(22, 26, 22, 26);
        this.fileStruckerControl.Size = new System.Drawing.Size(1092, 667);
        this.fileStruckerControl.TabIndex = 2;
        this.fileStruckerControl.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // dateControl
        // 
        this.dateControl.AutoSize = true;
        this.dateControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.dateControl.BackColor = System.Drawing.SystemColors.Window;
        this.dateControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.dateControl.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.dateControl.Location = new System.Drawing.Point(11, 1958);
        this.dateControl.Margin = new System.Windows.Forms.Padding(11, 0, 11, 0);
        this.dateControl.Name = "dateControl";
        this.dateControl.Padding = new System.Windows.Forms.Padding(22, 26, 22, 26);
        this.dateControl.Size = new System.Drawing.Size(1092, 222);
        this.dateControl.TabIndex = 3;
        this.dateControl.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // executionControl
        // 
        this.executionControl.AutoSize = true;
        this.executionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.executionControl.BackColor = System.Drawing.SystemColors.Window;
        this.executionControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.executionControl.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.executionControl.Location = new System.Drawing.Point(11, 2180);
        this.executionControl.Margin = new System.Windows.Forms.Padding(11, 0, 11, 0);
        this.executionControl.Name = "executionControl";
        this.executionControl.Padding = new System.Windows.Forms.Padding(22, 26, 22, 26);
        this.executionControl.Size = new System.Drawing.Size(1092, 488);
        this.executionControl.TabIndex = 4;
        this.executionControl.SetTaskType(default(PDFShared.Classes.TaskSettings.Types));
        // 
        // lblTooltip
        // 
        this.lblTooltip.Location = new System.Drawing.Point(0, 0);
        this.lblTooltip.Name = "lblTooltip";
        this.lblTooltip.Size = new System.Drawing.Size(100, 23);
        this.lblTooltip.TabIndex = 0;
        // 
        // CompressionSettingsControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 32F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.DoubleBuffered = true;
        this.Margin = new System.Windows.Forms.Padding(6);
        this.Name = "ID:B416C53J,#";
        this.Size = new System.Drawing.Size(1114, 2785);
        this.Load += new System.EventHandler(this.OnControlLoad);
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.compressionSettingsGroupBox.ResumeLayout(false);
        this.compressionSettingsGroupBox.PerformLayout();
        this.compressionSettingsLayoutPanel.ResumeLayout(false);
        this.compressionSettingsLayoutPanel.PerformLayout();
        this.imageSettingsGroupBox.ResumeLayout(false);
        this.imageSettingsGroupBox.PerformLayout();
        this.compressionValuesLayoutPanel.ResumeLayout(false);
        this.compressionValuesLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.trkImageQuality)).EndInit();
        this.optimizationSettingsGroupBox.ResumeLayout(false);
        this.optimizationSettingsGroupBox.PerformLayout();
        this.optimizationValuesLayoutPanel.ResumeLayout(false);
        this.optimizationValuesLayoutPanel.PerformLayout();
        this.advancedSettingsGroupBox.ResumeLayout(false);
        this.advancedSettingsGroupBox.PerformLayout();
        this.advancedValuesLayoutPanel.ResumeLayout(false);
        this.advancedValuesLayoutPanel.PerformLayout();
        this.executionSettingsGroupBox.ResumeLayout(false);
        this.executionSettingsGroupBox.PerformLayout();
        this.executionValuesLayoutPanel.ResumeLayout(false);
        this.executionValuesLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private TaskTypePicker FeatureFlags;
    private System.Windows.Forms.GroupBox compressionSettingsGroupBox;
    private System.Windows.Forms.TableLayoutPanel compressionSettingsLayoutPanel;
    private System.Windows.Forms.GroupBox imageSettingsGroupBox;
    private System.Windows.Forms.TableLayoutPanel compressionValuesLayoutPanel;
    private System.Windows.Forms.CheckBox chkCompressImages;
    private System.Windows.Forms.Label lblImageQuality;
    private System.Windows.Forms.TrackBar trkImageQuality;
    private System.Windows.Forms.Label lblImageQualityValue;
    private System.Windows.Forms.Label lblResolutionMode;
    private System.Windows.Forms.ComboBox cmbResolutionMode;
    private System.Windows.Forms.Label lblMaxResolution;
    private System.Windows.Forms.ComboBox cmbMaxDpi;
    private System.Windows.Forms.CheckBox chkGrayscale;
    private System.Windows.Forms.Label lblTooltip;
    private System.Windows.Forms.GroupBox optimizationSettingsGroupBox;
    private System.Windows.Forms.TableLayoutPanel optimizationValuesLayoutPanel;
    private System.Windows.Forms.CheckBox chkRemoveMetadata;
    private System.Windows.Forms.CheckBox chkRemoveAttachments;
    private System.Windows.Forms.CheckBox chkRemoveBookmarks;
    private System.Windows.Forms.CheckBox chkRemoveThumbnails;
    private System.Windows.Forms.CheckBox chkRemoveJavascript;
    private System.Windows.Forms.CheckBox chkRemoveLogicalStructure;
    private System.Windows.Forms.GroupBox advancedSettingsGroupBox;
    private System.Windows.Forms.TableLayoutPanel advancedValuesLayoutPanel;
    private System.Windows.Forms.CheckBox chkUseObjectStreams;
    private System.Windows.Forms.GroupBox executionSettingsGroupBox;
    private System.Windows.Forms.TableLayoutPanel executionValuesLayoutPanel;
    private System.Windows.Forms.CheckBox chkSkipIfLarger;
    private TaskSettingsFileStrakerControl fileStruckerControl;
    private DateExtractionControl dateControl;
    private ExecutionSettingsControl executionControl;
}
