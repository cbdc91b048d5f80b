/*
 * A WinForms panel that keeps a working copy of a profile's example files and extraction rules,
 * shows them in a preview control, and opens a rule-editing dialog when a rule is picked there.
 * ApplyProfile fills that copy and reloads the preview. EditRules and FormatLabel then read from
 * it. Accepted dialog edits replace the copy, and ResetProfile writes its rules back into a
 * profile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using ZalvoNix.Interfaces;
using ZalvoNix.Settings.Forms.Profiles;

public sealed class ExtractionRulesPanel : UserControl, IProfileProcessor
{
    private Profile currentProfile;
    private IContainer components;
    private Label headerLabel;
    private Panel contentPanel;
    private ExampleFilePreviewControl examplePreview;
    /// <summary>
    /// Set by ApplyProfile and replaced by the dialog's RuleData when the rule dialog is accepted.
    /// </summary>
    private Data data = new Data();


    #region Constructors

    public ExtractionRulesPanel() {
        Visible = false;

        InitializeComponent();
    }

    #endregion
    #region Event Handlers

    private void ExtractionRulesPanel_Load(object sender, EventArgs e) {
        // Skips the subscription while hosted in the designer.
        if (DesignMode) {
            return;
        }

        // Picking a rule in the preview opens the editor at that rule.
        examplePreview.RuleSelected += (s, args) => EditRules(args.GetRule());
    }

    #endregion
    #region Public

    public void ResetProfile(Profile profile) {
        // Writes the panel's edited rules into whichever profile is passed, not necessarily the
        // one given to ApplyProfile.
        profile.ExtractionRules = Serializer.GetObjectCopy(data.ExtractionRules);
    }

    public void ApplyProfile(Profile profile) {
        currentProfile = profile;

        data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
        data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
        data.ProfileId = profile.General.Id;
        examplePreview.LoadExampleData(data);
    }

    public bool IsProfileValid(Profile profile) {
        return true;
    }

    public string FormatLabel(string format) {
        // For example, the format "Rules ({0})" with 3 rules gives "Rules (3)".
        return string.Format(format, data.ExtractionRules.Items.Count);
    }

    #endregion
    #region Private

    private void EditRules(DataExtractionRule rule) {
        // Editing needs at least one example file; otherwise the user is told and no dialog opens.
        if (!data.ExampleFiles.Any()) {
            MessageBox.Show(LocalizedStrings.NoExampleFilesMessage(),
                LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        // The form-field check runs only when some rule takes its value from a form field;
        // other rules skip it.
        if (data.ExtractionRules.Items.Any(r => r.General.DataDetermination.Source ==
                                                DataDetermination.Sources.FormFieldValue)) {
            // A false result ends editing with no further message here.
            if (!FormFieldsChecker.CheckSameFormFields(FindForm(), data.ExampleFiles, out bool sameFormFields)) {
                return;
            }

            if (!sameFormFields) {
                MessageBox.Show(LocalizedStrings.FormFieldsMismatchMessage(),
                    LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK);
                return;
            }
        }

        int selectedIndex = 0;

        // A null rule or an id not in the list (FindIndex returns -1) both select the first rule,
        // index 0.
        if (rule != null) {
            selectedIndex = data.ExtractionRules.Items.FindIndex(r => r.General.Id ==
                                                                      rule.General.Id);

            if (selectedIndex == -1) {
                selectedIndex = 0;
            }
        }

        StatusReporter.SetStatus(StringTable.Get(25412601));

        using (var form = new RuleSettingsForm {RuleData = data, SelectedRuleIndex = selectedIndex}) {
            form.Ocr = currentProfile?.OcrSupport;

            // Without an enclosing ProfileSettingsForm, the callback does nothing and TempOcr is
            // null.
            form.OnOcrActivationRequested = () => { (FindForm() as ProfileSettingsForm)?.OnOcrActivated(); };
            form.TempOcr = (FindForm() as ProfileSettingsForm)?.GetTempOcrProvider();

            // Cancel keeps the old data; any other result adopts the dialog's RuleData and
            // refreshes the preview.
            if (form.ShowDialog() == DialogResult.Cancel) {
                return;
            }

            data = form.RuleData;
            examplePreview.LoadExampleData(data);
        }
    }

    #endregion
    #region Designer

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        var resources = new ComponentResourceManager(typeof(ExtractionRulesPanel));
        headerLabel = new Label();
        contentPanel = new Panel();
        examplePreview = new ExampleFilePreviewControl();
        contentPanel.SuspendLayout();
        SuspendLayout();
        resources.ApplyResources(headerLabel, StringTable.Get(25409820));
        headerLabel.BackColor = Color.FromArgb(240, 240, 240);
        headerLabel.ForeColor = Color.DimGray;
        headerLabel.Name = StringTable.Get(25409820);
        resources.ApplyResources(contentPanel, StringTable.Get(25368975));
        contentPanel.Controls.Add(examplePreview);
        contentPanel.Name = StringTable.Get(25368975);
        resources.ApplyResources(examplePreview, StringTable.Get(25366845));
        examplePreview.BackColor = SystemColors.Window;
        examplePreview.Name = StringTable.Get(25366845);
        examplePreview.RuleSelected = null;
        examplePreview.SelectionChanged = null;
        resources.ApplyResources(this, StringTable.Get(25354493));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(contentPanel);
        Controls.Add(headerLabel);
        DoubleBuffered = true;
        Name = StringTable.Get(25412576);
        Load += ExtractionRulesPanel_Load;
        contentPanel.ResumeLayout(false);
        contentPanel.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
