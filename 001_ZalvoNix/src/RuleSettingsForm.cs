/*
 * Lets the user edit a copy of the extraction-rule data and hand it back only when validation
 * passes. On Load, the data given through SetData is deep-copied, and both panels share that copy
 * and have their events wired. The row given through SetRowIndex is selected last. Picking a rule
 * in the list loads it into the editor, unless the editor reports its current rule invalid. OK and
 * Apply check that no rule name is shared across different data types before replacing the form's
 * data with the copy, and the window size is kept in profile settings.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Classes;
using Patagames.Pdf.Enums;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using static PDFShared.Classes._Data.DataType;

public partial class RuleSettingsForm : Form
{
    /// <summary>
    /// Caller's data, returned by GetData; ApplyChanges replaces it with the working copy once
    /// validation passes.
    /// </summary>
    private Data _Data;
    /// <summary>
    /// Row that Load asks the list panel to select.
    /// </summary>
    private int _SelectedTabPageIndex;
    /// <summary>
    /// Working copy that both panels edit; Load replaces this empty instance with a copy of
    /// GetData().
    /// </summary>
    private Data _Settings = new Data();

    public RuleSettingsForm()
    {
        InitializeComponent();

        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);

        // Size comes from the profile values that FormClosed writes, so the form reopens at its
        // last size.
        var dimensions = ZalvoNix.Classes.Settings.GetFormDimension(AppSettingsHost.ProfileStore.GetSettings().RuleSettingsFormWidth, AppSettingsHost.ProfileStore.GetSettings().RuleSettingsFormHeight);
        var width = dimensions.Item1;
        var height = dimensions.Item2;

        Width = width;
        Height = height;
    }

    public Data GetData()
    {
        return _Data;
    }

    public void SetData(Data data)
    {
        _Data = data;
    }

    public int GetRowIndex()
    {
        return _SelectedTabPageIndex;
    }

    public void SetRowIndex(int value)
    {
        _SelectedTabPageIndex = value;
    }

    private void RuleSettingsForm_Load(object sender, EventArgs e)
    {
        if (DesignMode)
        {
            return;
        }

        // Copying keeps panel edits away from the caller's data until Apply or OK calls SetData.
        _Settings = Serializer.GetObjectCopy(GetData());

        dataExtractionRuleListPanel.SetData(_Settings);
        // The panels expose their events as get/set pairs, so handlers are combined with any
        // existing delegate rather than replacing it.
        dataExtractionRuleListPanel.SetRuleSelected(dataExtractionRuleListPanel.GetRuleSelected() + new EventHandler<DataExtractionRulesPanel.RuleSelectedEventArgs>(dataExtractionRuleListPanel_RuleSelected));
        dataExtractionRuleListPanel.SetRulesChanged(dataExtractionRuleListPanel.GetRulesChanged() + new EventHandler(dataExtractionRuleListPanel_RulesChanged));
        dataExtractionRuleListPanel.ReloadRules();

        dataExtractionRuleEditingPanel.SetData(_Settings);
        dataExtractionRuleEditingPanel.SetGeneralRuleChanged(dataExtractionRuleEditingPanel.GetGeneralRuleChanged() + new EventHandler<DataExtractionRuleEditor2.NameChangedEventArgs>(dataExtractionRuleEditingPanel_GeneralRuleChanged));
        dataExtractionRuleEditingPanel.SetFormFieldsSelection(dataExtractionRuleEditingPanel.GetFormFieldsSelection() + new EventHandler<MultipleFormFieldsSelectionEventArgs>(dataExtractionRuleEditingPanel_MultipleFormFieldsSelectionEndedEvent));
        dataExtractionRuleEditingPanel.WireEditors();
        // The editor stays disabled until a non-null rule is selected in the list.
        dataExtractionRuleEditingPanel.Enabled = false;

        // Done after the handlers are attached, so a selection event raised here reaches
        // dataExtractionRuleListPanel_RuleSelected.
        dataExtractionRuleListPanel.SelectIndex(GetRowIndex());
    }

    private void RuleSettingsForm_Shown(object sender, EventArgs e)
    {
        // On short work areas, such as one 900 pixels high, the form is capped to the work area's
        // size.
        if (Screen.FromHandle(Handle).WorkingArea.Height < 1000)
        {
            MaximumSize = new Size(Screen.FromHandle(Handle).WorkingArea.Width, Screen.FromHandle(Handle).WorkingArea.Height);
        }
    }

    /// <summary>
    /// A null rule disables the editor and clears it. For a real rule, the editor's current content
    /// must first be valid; otherwise the list reverts to its previous selection and the editor
    /// keeps the invalid rule. Item texts refresh in every case.
    /// </summary>
    private void dataExtractionRuleListPanel_DataExtractionRuleChanged(DataExtractionRule dataExtractionRule)
    {
        dataExtractionRuleEditingPanel.Enabled = dataExtractionRule != null;

        if (dataExtractionRule == null)
        {
            dataExtractionRuleEditingPanel.LoadRule(null);
        }
        else
        {
            if (!dataExtractionRuleEditingPanel.GetIsValid())
            {
                dataExtractionRuleListPanel.UndoLastSelection();
            }
            else
            {
                dataExtractionRuleEditingPanel.LoadRule(dataExtractionRule);
            }
        }

        dataExtractionRuleListPanel.RefreshItemTexts();
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        // On a failed validation the message has already been shown, and the form stays open.
        if (!ApplyChanges())
        {
            return;
        }

        DialogResult = DialogResult.OK;

        Close();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void buttonApply_Click(object sender, EventArgs e)
    {
        // The result is ignored because a failure is already reported to the user.
        ApplyChanges();
    }

    private bool ApplyChanges()
    {
        if (!ValidateExtractionRules())
        {
            return false;
        }

        SetData(_Settings);

        return true;
    }

    private bool ValidateExtractionRules()
    {
        // Rules of the two excluded types skip the check. For example, two rules named Total with
        // different types give a DataTypeCount of 2 and are reported, while two with the same type
        // give 1 and pass.
        var duplicateRuleNames = _Settings.ExtractionRules.Items
            .Where(dataExtractionRule => dataExtractionRule.General.DataType.Type != Types.AllLinesInTheRectangle && dataExtractionRule.General.DataType.Type != Types.FormFields)
            .GroupBy(dataExtractionRule => dataExtractionRule.General.Name)
            .Select(dataExtractionRules => new
            {
                Name = dataExtractionRules.Key,
                DataTypeCount = dataExtractionRules.Select(dataExtractionRule => dataExtractionRule.General.DataType.Type).Distinct().Count()
            })
            .Where(x => x.DataTypeCount > 1)
            .Select(x => x.Name);

        // The query is deferred, so Any and string.Join each run it over _Settings.
        if (duplicateRuleNames.Any())
        {
            MessageBox.Show($"{ResourceStrings.GetRuleNamesMustBeEqual()}{Environment.NewLine}{Environment.NewLine}{string.Join(Environment.NewLine, duplicateRuleNames)}", ResourceStrings.GetTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);

            return false;
        }

        return true;
    }

    private void RuleSettingsForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        // These values are read back by the constructor when the form is next created.
        AppSettingsHost.ProfileStore.GetSettings().RuleSettingsFormWidth = Width;
        AppSettingsHost.ProfileStore.GetSettings().RuleSettingsFormHeight = Height;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void dataExtractionRuleListPanel_RuleSelected(object sender, DataExtractionRulesPanel.RuleSelectedEventArgs e) => dataExtractionRuleListPanel_DataExtractionRuleChanged(e.GetRule());

    private void dataExtractionRuleListPanel_RulesChanged(object sender, EventArgs e) => dataExtractionRuleEditingPanel.ShowGeneralPage();

    private void dataExtractionRuleEditingPanel_GeneralRuleChanged(object sender, DataExtractionRuleEditor2.NameChangedEventArgs e)
    {
        statusLabel.Text = e.GetName();

        // Keeps the list entry's text in step with the name typed in the editor.
        dataExtractionRuleListPanel.RenameSelectedRule(e.GetName());
    }

    private void dataExtractionRuleEditingPanel_MultipleFormFieldsSelectionEndedEvent(object sender, MultipleFormFieldsSelectionEventArgs e)
    {
        // Passes the end of a multi-field selection to the list panel, along with the original
        // sender.
        dataExtractionRuleListPanel.EndEditing(sender, e);
    }
}
