/*
 * Edits an ordered list of file group validations as a stack of row editors inside a panel.
 * BindValidations stores the list, the profile and both profile providers, then BuildRows creates
 * one row per item and hands each row those same values. AddRow and RemoveRow first read every row
 * back through CollectValidations, change that copy and rebuild all rows, so unsaved row edits
 * survive. Changes are reported through the handler given to SetChangedHandler, but not while a
 * bind is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class FileGroupEditor : UserControl {
    private EventHandler changedHandler;
    private FileGroupValidations validations;
    private Profile profile;
    private Func<List<Profile>> profilesProvider;
    private System.Func<Profile> currentProfileProvider;
    private System.ComponentModel.IContainer components;
    private Panel rowsPanel;
    private Label headerLabel;
    /// <summary>
    /// Starts true so nothing is reported before the first bind finishes; BindValidations sets it
    /// again while rows are rebuilt.
    /// </summary>
    private bool isLoading = true;

    public FileGroupEditor() { InitializeComponent(); }
    public EventHandler GetChangedHandler() { return changedHandler; }
    public void SetChangedHandler(EventHandler handler) { changedHandler = handler; }

    protected override CreateParams CreateParams {
        get {
            CreateParams createParams = base.CreateParams;
            // Paints the control and its children together with double buffering, which reduces
            // flicker when every row is replaced.
            createParams.ExStyle |= 0x02000000; //WS_EX_COMPOSITED
            return createParams;
        }
    }

    public void BindValidations(FileGroupValidations fileGroupValidations, Profile boundProfile, Func<List<Profile>> getProfiles, Func<Profile> getCurrentProfile) {
        isLoading = true;
        validations = fileGroupValidations;
        profile = boundProfile;
        profilesProvider = getProfiles;
        currentProfileProvider = getCurrentProfile;
        BuildRows();

        isLoading = false;
    }

    public FileGroupValidations CollectValidations() {
        // Rows are added in reverse item order, so reversing the panel's Controls restores the
        // list order; for example, items A, B, C are added as C, B, A and collected back as A, B,
        // C.
        return new FileGroupValidations { Items = rowsPanel.Controls.Cast<FileGroupValidationEditor>().Reverse().Select(row => row.GetValidation()).ToList() };
    }

    public bool AllValid() {
        return rowsPanel.Controls.Cast<FileGroupValidationEditor>().All(row => row.AllComboBoxesSelected());
    }

    public void ValidateRows() {
        rowsPanel.Controls.Cast<FileGroupValidationEditor>().ToList().ForEach(row => row.RefreshValidation());
    }

    public void AddRow() {
        validations = CollectValidations();
        validations.Items.Add(new FileGroupValidation());
        BuildRows();
    }

    private void BuildRows() {
        // The old rows are copied to a list so they can still be disposed after Clear has emptied
        // the panel's collection.
        var oldRows = rowsPanel.Controls.Cast<Control>().ToList();
        rowsPanel.Controls.Clear();
        oldRows.ForEach(oldRow => oldRow.Dispose());
        // The copy is reversed instead of validations.Items, so the stored list keeps its order,
        // and each item is docked at the top in that reversed sequence.
        var items = new List<FileGroupValidation>(validations.Items);
        items.Reverse();
        rowsPanel.SuspendLayout();
        foreach (var item in items) {
            var row = new FileGroupValidationEditor();
            rowsPanel.Controls.Add(row);
            row.Parent = rowsPanel;
            row.Dock = DockStyle.Top;
            row.Tag = item;
            row.BindValidation(item, profile, profilesProvider, currentProfileProvider);
            // Each row's browse-requested callback is wired to removing that row.
            row.SetBrowseRequested(OnRowRemoveRequested);
            row.SetChanged(OnRowChanged);
        }
        rowsPanel.ResumeLayout();
    }

    private void RemoveRow(FileGroupValidation validation) {
        // The index comes from the current list because the recollected items need not be the same
        // objects as the row's Tag; order is kept, so the same index picks the matching entry. If
        // the item is not found, the index is -1 and the indexer throws.
        int index = validations.Items.IndexOf(validation);
        validations = CollectValidations();
        validations.Items.Remove(validations.Items[index]);
        BuildRows();

        RaiseChanged();
    }

    private void RaiseChanged() {
        if (!isLoading) GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileGroupEditor));
        this.rowsPanel = new System.Windows.Forms.Panel();
        this.headerLabel = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // panel1
        // 
        resources.ApplyResources(this.rowsPanel, "panel1");
        this.rowsPanel.Name = "panel1";
        // 
        // label44
        // 
        resources.ApplyResources(this.headerLabel, "label44");
        this.headerLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
        this.headerLabel.Name = "label44";
        // 
        // SDSTPLeakedPDUsList
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.rowsPanel);
        this.Controls.Add(this.headerLabel);
        this.DoubleBuffered = true;
        this.Name = "SDSTPLeakedPDUsList";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private void OnRowRemoveRequested(object sender, System.EventArgs e) { RemoveRow((FileGroupValidation)((FileGroupValidationEditor)sender).Tag); }

    private void OnRowChanged(object sender, System.EventArgs e) { RaiseChanged(); }
}
