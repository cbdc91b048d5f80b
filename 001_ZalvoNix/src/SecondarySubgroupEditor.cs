/*
 * Edits one SecondarySubgroup in a Windows Forms user control. LoadSubgroup binds the three enum
 * combo boxes on first use, copies the subgroup's values into the controls and hands its
 * file-group validations to the embedded FileGroupControl. BuildSubgroup reads the controls back
 * into a new SecondarySubgroup. The profile is kept in a field, can be replaced through a modal
 * ProfileSettingsForm, and its name is shown on the profile button. The add, copy and remove
 * buttons only call handlers that the owner sets, and the loading flag leaves the deviation
 * fields' visibility alone until the first load has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using ZalvoNix.Settings.Forms.Profiles;

public sealed class SecondarySubgroupEditor : UserControl
{
    /// <summary>
    /// Each notification holds one delegate. The matching Set method replaces it instead of
    /// combining, and null means the click does nothing because the calls use ?.Invoke.
    /// </summary>
    private EventHandler profileChanged;
    private EventHandler removeRequested;
    private EventHandler copyRequested;
    private EventHandler addRequested;

    private Profile profile;


    public SecondarySubgroupEditor()
    {
        InitializeComponent();
    }


    /// <summary>
    /// Plain get/set pairs stand in for events, so a second Set call drops the earlier handler.
    /// </summary>
    public EventHandler GetProfileChanged() { return profileChanged; }
    public void SetProfileChanged(EventHandler value) { profileChanged = value; }
    public EventHandler GetRemoveRequested() { return removeRequested; }
    public void SetRemoveRequested(EventHandler value) { removeRequested = value; }
    public EventHandler GetCopyRequested() { return copyRequested; }
    public void SetCopyRequested(EventHandler value) { copyRequested = value; }
    public EventHandler GetAddRequested() { return addRequested; }
    public void SetAddRequested(EventHandler value) { addRequested = value; }

    /// <summary>
    /// Precondition: each up-down Value assignment throws ArgumentOutOfRangeException if the number
    /// is outside the control's range. For example, a MaxWaitingTimeInSeconds above the Maximum of
    /// 100000 set in InitializeComponent fails.
    /// </summary>
    public void LoadSubgroup(SecondarySubgroup subgroup, Func<List<Profile>> getProfiles, Func<Profile> getCurrentProfile)
    {
        // The lists are bound only on the first load. SelectedValue can only find a matching Id
        // after binding, so this must run before the assignments below.
        if (existenceTypeComboBox.DataSource == null)
            FillComboBoxes();

        // The profile is stored first because fileGroupControl.Initialize and
        // UpdateProfileButtonText both read it.
        profile = subgroup.Profile;
        existenceTypeComboBox.SelectedValue                  = subgroup.ExistenceType;
        maxWaitingTimeUpDown.Value                           = subgroup.MaxWaitingTimeInSeconds;
        multiMatchComboBox.SelectedValue                     = subgroup.MultiMatchHandling;
        creationDateDeviationComboBox.SelectedValue          = subgroup.CreationDateDeviation;
        maxCreationDateDeviationUpDown.Value                 = subgroup.MaxCreationDateDeviation;
        // The two profile lookups are passed on as functions, so FileGroupControl can query them
        // later, not just now.
        fileGroupControl.Initialize(subgroup.FileGroupValidations,
                                    profile,
                                    getProfiles,
                                    getCurrentProfile);

        // Cleared only after every control holds its final value, so visibility is computed once,
        // on the next line but one, from the loaded deviation rather than from intermediate
        // selections. It is never set back to true.
        loading = false;
        UpdateProfileButtonText();
        UpdateDeviationVisibility();
    }

    /// <summary>
    /// Builds a new object on every call. Call it only after LoadSubgroup: before binding,
    /// SelectedValue is null, and unboxing null to an enum throws. The (int) casts truncate a
    /// decimal toward zero, so 12.7 becomes 12.
    /// </summary>
    public SecondarySubgroup
        BuildSubgroup()
                                      =>
            new()
            {
                Profile                   = profile,
                ExistenceType             = (SecondarySubgroup.ExistenceTypes)existenceTypeComboBox.SelectedValue,
                MaxWaitingTimeInSeconds   = (int)maxWaitingTimeUpDown.Value,
                MultiMatchHandling        = (SecondarySubgroup.MultiMatchHandlings)multiMatchComboBox.SelectedValue,
                CreationDateDeviation     = (FileGroup.CreationDateDeviations)creationDateDeviationComboBox.SelectedValue,
                MaxCreationDateDeviation  = (int)maxCreationDateDeviationUpDown.Value,
                FileGroupValidations      = fileGroupControl.BuildValidations()
            };

    /// <summary>
    /// Reports only the file-group rows. The option combo boxes and up-downs are not checked.
    /// </summary>
    public bool ValidateFileGroups() { return fileGroupControl.AllRowsValid(); }
    public void RefreshFileGroups() { fileGroupControl.RefreshAllRows(); }


    private void ProfileButton_Click(object sender, EventArgs e)
    {
        using ProfileSettingsForm form =
            new(profile, false, true);

        // If the dialog is cancelled, the profile, rows and button text all stay unchanged.
        if (form.ShowDialog() != DialogResult.OK)
            return;
        profile = form.GetProfile2();
        RefreshFileGroups();
        UpdateProfileButtonText();
        // Raised last, so a handler that calls BuildSubgroup already gets the new profile. The
        // sender is the parent container, not this editor.
        GetProfileChanged()?.Invoke(Parent, EventArgs.Empty);
    }

    /// <summary>
    /// Handled inside the editor. No owner notification is raised.
    /// </summary>
    private void AddValidationButton_Click(object sender, EventArgs e) { fileGroupControl.AddValidation(); }

    /// <summary>
    /// Copy, add and remove are left entirely to the owner, which gets the parent container as
    /// sender.
    /// </summary>
    private void CopyButton_Click(object sender, EventArgs e) { GetCopyRequested()?.Invoke(Parent, EventArgs.Empty); }

    private void AddButton_Click(object sender, EventArgs e) { GetAddRequested()?.Invoke(Parent, EventArgs.Empty); }

    private void RemoveButton_Click(object sender, EventArgs e) { GetRemoveRequested()?.Invoke(Parent, EventArgs.Empty); }

    /// <summary>
    /// Each combo gets one IdLabelPair per enum value, with the description as Label and the enum
    /// value as Id. Because ValueMember is Id, SelectedValue is the boxed enum that BuildSubgroup
    /// casts back. DisplayMember and ValueMember are set before DataSource so the binding uses them
    /// from the start.
    /// </summary>
    private void FillComboBoxes()
    {
        existenceTypeComboBox.DisplayMember        =  "Label";
        existenceTypeComboBox.ValueMember          =  "Id";
        existenceTypeComboBox.DataSource           =  Enum.GetValues(typeof(SecondarySubgroup.ExistenceTypes))
                                                          .Cast<SecondarySubgroup.ExistenceTypes>()
                                                          .Select(existenceType =>
                                                                      new IdLabelPair<SecondarySubgroup.ExistenceTypes, string>(
                                                                          existenceType,
                                                                          SecondarySubgroup.GetExistenceTypeDescription(existenceType)))
                                                          .ToList();
        multiMatchComboBox.DisplayMember  =  "Label";
        multiMatchComboBox.ValueMember    =  "Id";
        multiMatchComboBox.DataSource     =  Enum.GetValues(typeof(SecondarySubgroup.MultiMatchHandlings))
                                                 .Cast<SecondarySubgroup.MultiMatchHandlings>()
                                                 .Select(handling =>
                                                             new IdLabelPair<SecondarySubgroup.MultiMatchHandlings, string>(
                                                                 handling,
                                                                 SecondarySubgroup.GetMultiMatchHandlingDescription(handling)))
                                                 .ToList();
        creationDateDeviationComboBox.DisplayMember = "Label";
        creationDateDeviationComboBox.ValueMember   = "Id";
        // Binding this list can raise SelectedIndexChanged. On the first load, loading is still
        // true, so UpdateDeviationVisibility returns at once.
        creationDateDeviationComboBox.DataSource    = Enum.GetValues(typeof(FileGroup.CreationDateDeviations))
                                                          .Cast<FileGroup.CreationDateDeviations>()
                                                          .Select(deviation =>
                                                                      new IdLabelPair<FileGroup.CreationDateDeviations, string>(
                                                                          deviation,
                                                                          FileGroup.GetCreationDateDeviationDescription(deviation)))
                                                          .ToList();
    }

    private void UpdateProfileButtonText()
    {
        // profile.General.Name is the format argument, so profile must already be set by
        // LoadSubgroup or a confirmed dialog.
        profileButton.Text = string.Format(LocalizedStrings.GetProfileButtonText() + EncodedStrings.Get(25302290),
                                           profile.General.Name);
    }

    /// <summary>
    /// The up-down and its unit label are shown only for Limited. Any other deviation value hides
    /// both.
    /// </summary>
    private void UpdateDeviationVisibility() { if (loading)
                              return;
                          maxCreationDateDeviationUpDown.Visible = deviationUnitLabel.Visible = (FileGroup.CreationDateDeviations)creationDateDeviationComboBox.SelectedValue == FileGroup.CreationDateDeviations.Limited; }

    /// <summary>
    /// Also fires when LoadSubgroup assigns SelectedValue, but it only takes effect once loading is
    /// false.
    /// </summary>
    private void CreationDateDeviationComboBox_SelectedIndexChanged(object sender, EventArgs e) { UpdateDeviationVisibility(); }

    protected override void Dispose(bool disposing) { if (disposing && components != null) components.Dispose(); base.Dispose(disposing); }

    /// <summary>
    /// Designer-created controls, built in InitializeComponent and released through components in
    /// Dispose.
    /// </summary>
    private IContainer                                       components;
    private FileGroupControl                                 fileGroupControl;
    private ScalableToolStrip                                toolStrip;
    private ToolStripButton                                  profileButton;
    private ToolStripButton                                  removeButton;
    private ToolStripSeparator                               separator1;
    private ToolStripButton                                  addButton;
    private ToolStripSeparator                               separator2;
    private ToolStripButton                                  copyButton;
    private ToolStripSeparator                               separator3;
    private ToolStripButton                                  addValidationButton;
    private Panel                                            separatorPanel;
    private TableLayoutPanel                                 mainLayout;
    private GroupBox                                         optionsGroupBox;
    private TableLayoutPanel                                 optionsLayout;
    private TableLayoutPanel                                 existenceLayout;
    private Label                                            waitingTimeLabel;
    private NumericUpDown                                    maxWaitingTimeUpDown;
    private ComboBox                                         existenceTypeComboBox;
    private Label                                            multiMatchLabel;
    private ComboBox                                         multiMatchComboBox;
    private TableLayoutPanel                                 creationDateLayout;
    private Label                                            deviationUnitLabel;
    private NumericUpDown                                    maxCreationDateDeviationUpDown;
    private ComboBox                                         creationDateDeviationComboBox;
    private Label                                            creationDateLabel;

    /// <summary>
    /// True from construction until the first LoadSubgroup completes.
    /// </summary>
    private bool loading = true;

    /// <summary>
    /// Layout rows in mainLayout: the tool strip in row 0, the gray separator panel in row 1, the
    /// file-group grid in row 2 and the options group box in row 3. The remove, add and copy
    /// buttons and their separators align right, while the profile and add-validation buttons stay
    /// left. Layout is suspended while properties are applied and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
        var resources =
            new System.ComponentModel.ComponentResourceManager(typeof(SecondarySubgroupEditor));
        toolStrip                           = new ScalableToolStrip();
        profileButton                       = new System.Windows.Forms.ToolStripButton();
        removeButton                        = new System.Windows.Forms.ToolStripButton();
        separator1                          = new System.Windows.Forms.ToolStripSeparator();
        addButton                           = new System.Windows.Forms.ToolStripButton();
        separator2                          = new System.Windows.Forms.ToolStripSeparator();
        copyButton                          = new System.Windows.Forms.ToolStripButton();
        separator3                          = new System.Windows.Forms.ToolStripSeparator();
        addValidationButton                 = new System.Windows.Forms.ToolStripButton();
        separatorPanel                      = new System.Windows.Forms.Panel();
        mainLayout                          = new System.Windows.Forms.TableLayoutPanel();
        fileGroupControl                    = new FileGroupControl();
        optionsGroupBox                     = new System.Windows.Forms.GroupBox();
        optionsLayout                       = new System.Windows.Forms.TableLayoutPanel();
        creationDateLayout                  = new System.Windows.Forms.TableLayoutPanel();
        creationDateDeviationComboBox       = new System.Windows.Forms.ComboBox();
        deviationUnitLabel                  = new System.Windows.Forms.Label();
        maxCreationDateDeviationUpDown      = new System.Windows.Forms.NumericUpDown();
        multiMatchComboBox                  = new System.Windows.Forms.ComboBox();
        existenceLayout                     = new System.Windows.Forms.TableLayoutPanel();
        waitingTimeLabel                    = new System.Windows.Forms.Label();
        maxWaitingTimeUpDown                = new System.Windows.Forms.NumericUpDown();
        existenceTypeComboBox               = new System.Windows.Forms.ComboBox();
        multiMatchLabel                     = new System.Windows.Forms.Label();
        creationDateLabel                   = new System.Windows.Forms.Label();
        toolStrip.SuspendLayout();
        mainLayout.SuspendLayout();
        optionsGroupBox.SuspendLayout();
        optionsLayout.SuspendLayout();
        creationDateLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(maxCreationDateDeviationUpDown)).BeginInit();
        existenceLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(maxWaitingTimeUpDown)).BeginInit();
        SuspendLayout();
        //
        // toolStrip
        //
        toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        toolStrip.ImageScalingSize =
            new System.Drawing.Size(32, 32);
        toolStrip.Items.AddRange(new ToolStripItem[] // ReSharper disable CoVariantArrayConversion
                                 {
                                     profileButton,
                                     removeButton,
                                     separator1,
                                     addButton,
                                     separator2,
                                     copyButton,
                                     separator3,
                                     addValidationButton
                                 }); // ReSharper restore CoVariantArrayConversion
        resources.ApplyResources(toolStrip, "dje_zE8ZFKPFH7DJXCBA_ejd");
        toolStrip.Name = "dje_zE8ZFKPFH7DJXCBA_ejd";
        //
        // profileButton
        //
        profileButton.Image =
            ((System.Drawing.Image)(ImageResources.GetBitmap25398035()));
        resources.ApplyResources(profileButton, "dje_zM6UXBPT824JL5DQ_ejd");
        profileButton.Name = "dje_zM6UXBPT824JL5DQ_ejd";
        profileButton.Click += ProfileButton_Click;
        //
        // removeButton
        //
        removeButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        removeButton.Image =
            ((System.Drawing.Image)(ImageResources.GetBitmap25397369()));
        resources.ApplyResources(removeButton, "dje_zMXAEWMGWNSKG6MQ_ejd");
        removeButton.Name = "dje_zMXAEWMGWNSKG6MQ_ejd";
        removeButton.Click += RemoveButton_Click;
        //
        // separator1
        //
        separator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        separator1.Name = "dje_zXRHEWVA57JQUQG2_ejd";
        resources.ApplyResources(separator1, "dje_zXRHEWVA57JQUQG2_ejd");
        //
        // addButton
        //
        addButton.Alignment
            = System.Windows.Forms.ToolStripItemAlignment.Right;
        addButton
            .DisplayStyle
            = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        addButton.Image
            =
            ((System.Drawing.Image)(ImageResources.GetAddBitmap()));
        resources.ApplyResources(addButton, "dje_zMDNZNCEJ42KWYNZ_ejd");
        addButton.Name = "dje_zMDNZNCEJ42KWYNZ_ejd";
        addButton.Click += AddButton_Click;
        //
        // separator2
        //
        separator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        separator2.Name = "dje_zKP98B29YB9TKVLA_ejd";
        resources.ApplyResources(separator2, "dje_zKP98B29YB9TKVLA_ejd");
        //
        // copyButton
        //
        copyButton.Alignment
            = System.Windows.Forms.ToolStripItemAlignment.Right;
        copyButton
            .DisplayStyle
            = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        copyButton.Image
            =
            ((System.Drawing.Image)(ImageResources.GetBitmap25401142()));
        resources.ApplyResources(copyButton, "dje_zUUKPJNRPQ5MBCUA_ejd");
        copyButton.Name = "dje_zUUKPJNRPQ5MBCUA_ejd";
        copyButton.Click += CopyButton_Click;
        //
        // separator3
        //
        separator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        separator3.Name = "dje_zW2PGFY74NPHVFAQ_ejd";
        resources.ApplyResources(separator3, "dje_zW2PGFY74NPHVFAQ_ejd");
        //
        // addValidationButton
        //
        addValidationButton.Image =
                 ((System.Drawing.Image)(ImageResources.GetBitmap25397751()));
        resources.ApplyResources(addValidationButton, "dje_zMWH359PH_ejd");
        addValidationButton.Name                                             = "dje_zMWH359PH_ejd";
        addValidationButton.Click                                            += AddValidationButton_Click;
        //
        // separatorPanel
        //
        resources.ApplyResources(separatorPanel, "dje_z2VEA694YXWDWDW2_ejd");
        separatorPanel.BackColor = System.Drawing.Color.LightGray;
        separatorPanel.Name      = "dje_z2VEA694YXWDWDW2_ejd";
        //
        // mainLayout
        //
        resources.ApplyResources(mainLayout, "dje_z76F8FZH6HK88ZLZ_ejd");
        mainLayout.Controls.Add(separatorPanel, 0, 1);
        mainLayout.Controls.Add(toolStrip, 0, 0);
        mainLayout.Controls.Add(fileGroupControl, 0, 2);
        mainLayout.Controls.Add(optionsGroupBox, 0, 3);
        mainLayout.Name = "dje_z76F8FZH6HK88ZLZ_ejd";
        //
        // fileGroupControl
        //
        fileGroupControl.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(fileGroupControl, "dje_zFZR5R6WZZLMM9WLU4VB93FAQDF3Q_ejd");
        fileGroupControl.Name = "dje_zFZR5R6WZZLMM9WLU4VB93FAQDF3Q_ejd";
        fileGroupControl.Changed = null;
        //
        // optionsGroupBox
        //
        resources.ApplyResources(optionsGroupBox, "dje_zKFVEYTGKGKUUGW2_ejd");
        optionsGroupBox.Controls.Add(optionsLayout);
        optionsGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))),
                                                                  ((int)(((byte)(64)))),
                                                                  ((int)(((byte)(64)))));
        optionsGroupBox.Name    = "dje_zKFVEYTGKGKUUGW2_ejd";
        optionsGroupBox.TabStop = false;
        //
        // optionsLayout
        //
        resources.ApplyResources(optionsLayout, "dje_zC6XLUBX5Q6DJYJQ_ejd");
        optionsLayout.BackColor = System.Drawing.SystemColors.Window;
        optionsLayout.Controls.Add(creationDateLayout, 0, 4);
        optionsLayout.Controls.Add(multiMatchComboBox, 0, 2);
        optionsLayout.Controls.Add(existenceLayout, 0, 0);
        optionsLayout.Controls.Add(multiMatchLabel, 0, 1);
        optionsLayout.Controls.Add(creationDateLabel, 0, 3);
        optionsLayout.ForeColor =
            System.Drawing.SystemColors.ControlText;
        optionsLayout.Name = "dje_zC6XLUBX5Q6DJYJQ_ejd";
        //
        // creationDateLayout
        //
        resources.ApplyResources(creationDateLayout, "dje_zLX2NY3FKUCNMSB2_ejd");
        creationDateLayout.Controls.Add(creationDateDeviationComboBox, 0, 0);
        creationDateLayout.Controls.Add(deviationUnitLabel, 2, 0);
        creationDateLayout.Controls.Add(maxCreationDateDeviationUpDown, 1, 0);
        creationDateLayout.Name = "dje_zLX2NY3FKUCNMSB2_ejd";
        //
        // creationDateDeviationComboBox
        //
        creationDateDeviationComboBox.DropDownStyle
            =
            System.Windows.Forms.ComboBoxStyle.DropDownList;
        creationDateDeviationComboBox.FormattingEnabled = true;
        resources.ApplyResources(creationDateDeviationComboBox, "dje_zW4Q2ZTX45UUW6FCT2NPX62YDPSXKL592GQ_ejd");
        creationDateDeviationComboBox.Name = "dje_zW4Q2ZTX45UUW6FCT2NPX62YDPSXKL592GQ_ejd";
        creationDateDeviationComboBox.SelectedIndexChanged
              += CreationDateDeviationComboBox_SelectedIndexChanged;
        //
        // deviationUnitLabel
        //
        resources.ApplyResources(deviationUnitLabel, "dje_zB4WQEM7QWX5M8U2_ejd");
        deviationUnitLabel.Name = "dje_zB4WQEM7QWX5M8U2_ejd";
        //
        // maxCreationDateDeviationUpDown
        //
        resources.ApplyResources(maxCreationDateDeviationUpDown, "dje_zNXPVUPH7P82Y8SYMNG2YS_ejd");
        maxCreationDateDeviationUpDown.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
        maxCreationDateDeviationUpDown.Name    = "dje_zNXPVUPH7P82Y8SYMNG2YS_ejd";
        //
        // multiMatchComboBox
        //
        multiMatchComboBox.DropDownStyle
            = System.Windows.Forms.ComboBoxStyle.DropDownList;
        multiMatchComboBox.FormattingEnabled = true;
        resources.ApplyResources(multiMatchComboBox, "dje_zVXGFX7GR4QVBCGUWF67FSXDC2HRQ_ejd");
        multiMatchComboBox.Name = "dje_zVXGFX7GR4QVBCGUWF67FSXDC2HRQ_ejd";
        //
        // existenceLayout
        //
        resources.ApplyResources(existenceLayout, "dje_zUDWXZGBAL6PFVZQ_ejd");
        existenceLayout.Controls.Add(waitingTimeLabel, 1, 0);
        existenceLayout.Controls.Add(maxWaitingTimeUpDown, 2, 0);
        existenceLayout.Controls.Add(existenceTypeComboBox, 0, 0);
        existenceLayout.Name = "dje_zUDWXZGBAL6PFVZQ_ejd";
        //
        // waitingTimeLabel
        //
        resources.ApplyResources(waitingTimeLabel, "dje_zEHCAV6QK_ejd");
        waitingTimeLabel.Name = "dje_zEHCAV6QK_ejd";
        //
        // maxWaitingTimeUpDown
        //
        resources.ApplyResources(maxWaitingTimeUpDown, "dje_zAJQWLK4XKYYEQW2_ejd");
        maxWaitingTimeUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        maxWaitingTimeUpDown.Name    = "dje_zAJQWLK4XKYYEQW2_ejd";
        //
        // existenceTypeComboBox
        //
        existenceTypeComboBox.DropDownStyle =
            System.Windows.Forms.ComboBoxStyle.DropDownList;
        existenceTypeComboBox.FormattingEnabled = true;
        resources.ApplyResources(existenceTypeComboBox, "dje_zDM8F52JUVUEYSQZ_ejd");
        existenceTypeComboBox.Name = "dje_zDM8F52JUVUEYSQZ_ejd";
        //
        // multiMatchLabel
        //
        resources.ApplyResources(multiMatchLabel, "dje_zJVHFAHW8_ejd");
        multiMatchLabel.Name = "dje_zJVHFAHW8_ejd";
        //
        // creationDateLabel
        //
        resources.ApplyResources(creationDateLabel, "dje_zWEUMTWNX_ejd");
        creationDateLabel.Name = "dje_zWEUMTWNX_ejd";
        //
        // SecondarySubgroupEditor
        //
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor =
            System.Drawing.SystemColors.Window;
        Controls.Add(mainLayout);
        Name =
            "DM_Group";
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        optionsGroupBox.ResumeLayout(false);
        optionsGroupBox.PerformLayout();
        optionsLayout.ResumeLayout(false);
        optionsLayout.PerformLayout();
        creationDateLayout.ResumeLayout(false);
        creationDateLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(maxCreationDateDeviationUpDown)).EndInit();
        existenceLayout.ResumeLayout(false);
        existenceLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(maxWaitingTimeUpDown)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
