/*
 * Lets the user pick PDF form fields from a checkbox list and returns the checked ones. Callers
 * pass the extraction rules and the document path through setter methods before showing. The Shown
 * handler loads the fields from the forms provider and pre-checks those an extraction rule already
 * reads by name. Toolbar handlers only change check states, and the OK handler stores the checked
 * rows' FieldData for GetSelectedFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed partial class FieldSelectionDialog : Form
{
    /// <summary>
    /// Read only in the Shown handler; it must be set through SetExtractionRules before the dialog
    /// is shown, since Any is called on it directly.
    /// </summary>
    private List<DataExtractionRule> extractionRules;
    /// <summary>
    /// Starts empty, so GetSelectedFields returns an empty list if OK was never pressed, unless
    /// SetSelectedFields replaced it.
    /// </summary>
    private List<PDFFormsProvider.FieldData> selectedFields = new List<PDFFormsProvider.FieldData>();
    private string documentPath = string.Empty;

    public FieldSelectionDialog()
    {
        InitializeComponent();
    }

    public List<DataExtractionRule> GetExtractionRules()
    {
        return extractionRules;
    }

    public void SetExtractionRules(List<DataExtractionRule> value)
    {
        extractionRules = value;
    }

    public List<PDFFormsProvider.FieldData> GetSelectedFields()
    {
        return selectedFields;
    }

    public void SetSelectedFields(List<PDFFormsProvider.FieldData> value)
    {
        selectedFields = value;
    }

    public string GetDocumentPath()
    {
        return documentPath;
    }

    public void SetDocumentPath(string value)
    {
        documentPath = value;
    }

    private void FieldSelectionDialog_Shown(object sender, EventArgs e)
    {
        fieldsListView.Items.Clear();

        string errorMessage;
        PDFFormsProvider provider;

        // When no provider is returned for the path, the list stays empty.
        if ((provider = PDFDataProvider.Instance.GetFormsProvider(GetDocumentPath(), out errorMessage)) != null)
        {
            foreach (PDFFormsProvider.FieldData fieldData in provider.Fields)
            {
                var field = fieldData;
                var item = fieldsListView.Items.Add(field.GetFullName());
                item.SubItems.Add(field.Value);
                // Tag keeps the FieldData so OkButton_Click can return the original objects.
                item.Tag = field;
                // Pre-checks the row when a rule has a non-null determination with Source
                // FormFieldValue and a FormsSettings.NameInclIndex equal to this field's full
                // name. The null check short-circuits before Source is read.
                item.Checked = GetExtractionRules().Any(rule =>
                {
                    var determination = rule.General.DataDetermination;
                    return determination != null &&
                           determination.Source == DataDetermination.Sources.FormFieldValue &&
                           determination.FormsSettings.NameInclIndex == field.GetFullName();
                });
            }
        }
    }

    private void CheckAllButton_Click(object sender, EventArgs e)
    {
        // ToList is needed because ForEach is defined on List, not on the item enumeration.
        fieldsListView.Items.Cast<ListViewItem>()
            .ToList()
            .ForEach(item => item.Checked = true);
    }

    private void UncheckAllButton_Click(object sender, EventArgs e)
    {
        fieldsListView.Items.Cast<ListViewItem>()
            .ToList()
            .ForEach(item => item.Checked = false);
    }

    private void CheckSelectedButton_Click(object sender, EventArgs e)
    {
        // Only highlighted rows are checked, and rows that were already checked stay checked.
        fieldsListView.SelectedItems.Cast<ListViewItem>()
            .ToList()
            .ForEach(item => item.Checked = true);
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        SetSelectedFields(fieldsListView.Items.Cast<ListViewItem>()
            .Where(item => item.Checked)
            .Select(item => (PDFFormsProvider.FieldData) item.Tag).ToList());
        // Assigning DialogResult closes the modal dialog after the checked fields are stored.
        DialogResult = DialogResult.OK;
    }
}
