/*
 * Shows the form fields of the PDF at DocumentPath in a checkbox list and returns the ones the
 * user picks. When the dialog is shown, the fields are loaded from the forms provider, and each
 * row keeps its FieldData in Tag. A row starts checked when a DataRules entry already reads that
 * field by full name from the Forms source. Toolbar buttons only change check states. OK copies
 * the checked rows' FieldData into ResultFields, and Cancel closes through its button's
 * DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes._Data;
using PDFShared.Classes;
using Microsoft.Win32;
using System.ComponentModel;
using Newtonsoft.Json;
using static PDFShared.Classes.PDFFormsProvider;
using System.Windows.Forms.VisualStyles;

public sealed class FieldSelectionDialog : System.Windows.Forms.Form
{
    /// <summary>
    /// Caller-supplied rules, read only to choose the initial check states and not changed here; it
    /// must be set before the dialog is shown because Any is called on it directly.
    /// </summary>
    private System.Collections.Generic.List<PDFShared.Classes._Data.DataExtractionRule> dataRules;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private ScalableToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton selectAllButton;
    private System.Windows.Forms.ToolStripButton clearAllButton;
    private System.Windows.Forms.ToolStripButton checkSelectedButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
    private System.Windows.Forms.ListView fieldListView;
    private System.Windows.Forms.ColumnHeader nameColumn;
    private System.Windows.Forms.ColumnHeader valueColumn;
    private System.Windows.Forms.TableLayoutPanel buttonLayout;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;

    /// <summary>
    /// Starts empty, so a caller reading it after Cancel gets an empty list rather than null,
    /// unless a caller replaced it through the setter.
    /// </summary>
    private List<FieldData> resultFields = new();
    private string documentPath = string.Empty;

    public FieldSelectionDialog()
    {
        this.InitializeComponent();
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<DataExtractionRule> DataRules
    {
        get { return this.dataRules; }
        set { this.dataRules = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<FieldData> ResultFields
    {
        get { return this.resultFields; }
        set { this.resultFields = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string DocumentPath
    {
        get { return this.documentPath; }
        set { this.documentPath = value; }
    }

    private void FieldSelectionDialog_Shown(object sender, EventArgs e)
    {
        // Removes any rows from an earlier load before reloading from the document.
        this.fieldListView.Items.Clear();
        string errorMessage;
        // If no provider comes back for the path, the list stays empty.
        PDFFormsProvider formsProvider = PDFDataProvider.Instance.GetFormsProvider(this.DocumentPath, out errorMessage);

        if (formsProvider != null)
        {
            foreach (FieldData field in formsProvider.Fields)
            {
                var item = fieldListView.Items.Add(field.GetFullName());
                item.SubItems.Add(field.Value);
                // Tag holds the FieldData so okButton_Click can return the original objects
                // without looking them up again by name.
                item.Tag = field;
                // A rule matches only if its DataDetermination is non-null, its Source is Forms
                // and its FormsSettings.NameInclIndex equals this field's full name. A null
                // DataDetermination fails the property pattern before FormsSettings is read.
                item.Checked = DataRules.Any(rule => rule.General.DataDetermination is { Source: DataDetermination.Sources.Forms }
                    && rule.General.DataDetermination.FormsSettings.NameInclIndex == field.GetFullName());
            }
        }
    }

    private void selectAllButton_Click(object sender, EventArgs e)
        => fieldListView.Items.Cast<ListViewItem>().ToList().ForEach(item => item.Checked = true);

    private void clearAllButton_Click(object sender, EventArgs e)
        => fieldListView.Items.Cast<ListViewItem>().ToList().ForEach(item => item.Checked = false);

    private void checkSelectedButton_Click(object sender, EventArgs e)
        => fieldListView.SelectedItems.Cast<ListViewItem>().ToList().ForEach(item => item.Checked = true);

    private void okButton_Click(object sender, EventArgs e)
    {
        // If checkbox is checked, add the FieldData to the ResultFields list
        this.ResultFields = this.fieldListView.Items.Cast<ListViewItem>().Where(item => item.Checked).Select(item => (FieldData)item.Tag).ToList();
        // Assigning DialogResult closes the modal dialog, so ResultFields is already filled when
        // ShowDialog returns.
        this.DialogResult = DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls and applies resource-based layout and text to each one by name. Layout
    /// stays suspended during setup and resumes at the end, so it is computed once.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FieldSelectionDialog));
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.buttonLayout = new System.Windows.Forms.TableLayoutPanel();
        this.okButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.fieldListView = new System.Windows.Forms.ListView();
        this.nameColumn = new System.Windows.Forms.ColumnHeader();
        this.valueColumn = new System.Windows.Forms.ColumnHeader();
        this.toolStrip = new ScalableToolStrip();
        this.selectAllButton = new System.Windows.Forms.ToolStripButton();
        this.clearAllButton = new System.Windows.Forms.ToolStripButton();
        this.checkSelectedButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.mainLayout.SuspendLayout();
        this.buttonLayout.SuspendLayout();
        this.toolStrip.SuspendLayout();
        this.SuspendLayout();

        // mainLayout
        resources.ApplyResources(this.mainLayout, StringTable.Get(25356024));
        this.mainLayout.Controls.Add(this.buttonLayout, 0, 1);
        this.mainLayout.Controls.Add(this.fieldListView, 0, 0);
        this.mainLayout.Name = StringTable.Get(25356024);

        // buttonLayout
        resources.ApplyResources(this.buttonLayout, StringTable.Get(25356197));
        this.buttonLayout.Controls.Add(this.okButton, 1, 0);
        this.buttonLayout.Controls.Add(this.cancelButton, 2, 0);
        this.buttonLayout.Name = StringTable.Get(25356197);

        // okButton
        resources.ApplyResources(this.okButton, StringTable.Get(25356086));
        this.okButton.Name = StringTable.Get(25356086);
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.okButton_Click);

        // cancelButton
        resources.ApplyResources(this.cancelButton, StringTable.Get(25354319));
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Name = StringTable.Get(25354319);
        this.cancelButton.UseVisualStyleBackColor = true;

        // fieldListView
        resources.ApplyResources(this.fieldListView, StringTable.Get(25366802));
        this.fieldListView.CheckBoxes = true;
        this.fieldListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.valueColumn});
        this.fieldListView.FullRowSelect = true;
        this.fieldListView.Name = StringTable.Get(25366802);
        this.fieldListView.UseCompatibleStateImageBehavior = false;
        this.fieldListView.View = System.Windows.Forms.View.Details;

        // nameColumn
        resources.ApplyResources(this.nameColumn, StringTable.Get(25356234));

        // valueColumn
        resources.ApplyResources(this.valueColumn, StringTable.Get(25366911));

        // toolStrip
        resources.ApplyResources(this.toolStrip, StringTable.Get(25356097));
        this.toolStrip.SetClickActivation(true);
        this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllButton,
            this.clearAllButton,
            this.checkSelectedButton,
            this.toolStripSeparator});
        this.toolStrip.Name = StringTable.Get(25356097);

        // selectAllButton
        resources.ApplyResources(this.selectAllButton, StringTable.Get(25368713));
        this.selectAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.selectAllButton.Image = ImageResources.GetBitmap25398267();
        this.selectAllButton.Name = StringTable.Get(25368713);
        this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);

        // clearAllButton
        resources.ApplyResources(this.clearAllButton, StringTable.Get(25368820));
        this.clearAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.clearAllButton.Image = ImageResources.GetBitmap25398250();
        this.clearAllButton.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
        this.clearAllButton.Name = StringTable.Get(25368820);
        this.clearAllButton.Click += new System.EventHandler(this.clearAllButton_Click);

        // checkSelectedButton
        resources.ApplyResources(this.checkSelectedButton, StringTable.Get(25368798));
        this.checkSelectedButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.checkSelectedButton.Image = ImageResources.GetBitmap25397950();
        this.checkSelectedButton.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
        this.checkSelectedButton.Name = StringTable.Get(25368798);
        this.checkSelectedButton.Click += new System.EventHandler(this.checkSelectedButton_Click);

        // toolStripSeparator
        resources.ApplyResources(this.toolStripSeparator, StringTable.Get(25354762));
        this.toolStripSeparator.Name = StringTable.Get(25354762);

        // FieldSelectionDialog
        resources.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.mainLayout);
        this.Controls.Add(this.toolStrip);
        this.MinimizeBox = false;
        this.Name = StringTable.Get(25366891);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.Shown += new System.EventHandler(this.FieldSelectionDialog_Shown);
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.buttonLayout.ResumeLayout(false);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
