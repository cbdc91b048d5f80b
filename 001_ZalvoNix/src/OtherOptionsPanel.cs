/*
 * Copies a few settings between an Options object and this panel's controls: Add fills the check
 * boxes, the log-limit spinner and the folder list from the options, and Save writes the same
 * values back, including the Log section. Each folder item keeps its path in Tag, which Save reads
 * back. The toolbar buttons add a folder chosen in a folder dialog or remove a selected one, and
 * selection changes enable or disable the remove button. Validate always accepts.
 */
using PDFShared.Classes._Options;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class OtherOptionsPanel : UserControl, IOptionsCollection
{
    public OtherOptionsPanel()
    {
        InitializeComponent();
    }
    public void Save(Options options)
    {
        options.Other.CheckMonitoredFoldersForOverlappingWhenSaving = checkBoxCheckMonitoredFoldersForOverlappingWhenSaving.Checked;
        options.Other.AddTrimFunctionToNewRules = checkBoxAddTrimToNewRules.Checked;
        options.Other.SimplifiedPrinterAvailabilityCheck = checkBoxSimplifiedPrinterAvailabilityCheck.Checked;
        // The spinner's Maximum of 1,000,000 fits in an int, so this cast from decimal cannot
        // overflow.
        options.Log.MaxNumberOfLogEntriesDisplayed = (int)numericUpDownMaxLogEntriesDisplayed.Value;
        // Save reads each item's Tag, not its displayed text, so every item must carry its path in
        // Tag, as Add and the add handler both do. Duplicate paths are kept as they are.
        options.Other.FoldersToProcessEncryptedFilesWithoutPW = listViewFoldersForEncProcWithoutPW.Items.Cast<ListViewItem>().Select(item => (string)item.Tag).ToList();
    }
    public void Add(Options options)
    {
        checkBoxCheckMonitoredFoldersForOverlappingWhenSaving.Checked = options.Other.CheckMonitoredFoldersForOverlappingWhenSaving;
        checkBoxAddTrimToNewRules.Checked = options.Other.AddTrimFunctionToNewRules;
        checkBoxSimplifiedPrinterAvailabilityCheck.Checked = options.Other.SimplifiedPrinterAvailabilityCheck;
        // The stored value must lie between the spinner's Minimum of 1000 and Maximum of 1000000,
        // set in InitializeComponent, or NumericUpDown throws ArgumentOutOfRangeException.
        numericUpDownMaxLogEntriesDisplayed.Value = options.Log.MaxNumberOfLogEntriesDisplayed;

        // Clearing first means calling Add again replaces the list rather than appending to it.
        listViewFoldersForEncProcWithoutPW.Items.Clear();
        listViewFoldersForEncProcWithoutPW.BeginUpdate();
        foreach (string path in options.Other.FoldersToProcessEncryptedFilesWithoutPW)
        {
            listViewFoldersForEncProcWithoutPW.Items.Add(path).Tag = path;
        }
        listViewFoldersForEncProcWithoutPW.EndUpdate();
    }
    public bool Validate()
    {
        return true;
    }
    #region Event-Handlers
    private void ButtonAddFolder_Click(object sender, EventArgs e)
    {
        // The finally block restores the default cursor even if the dialog throws.
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                listViewFoldersForEncProcWithoutPW.Items.Add(folderBrowserDialog.SelectedPath).Tag = folderBrowserDialog.SelectedPath;
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    private void ButtonRemoveFolder_Click(object sender, EventArgs e)
    {
        if (listViewFoldersForEncProcWithoutPW.SelectedItems.Count == 0)
            return;
        // Only the first selected item is removed, even when several are selected.
        listViewFoldersForEncProcWithoutPW.Items.Remove(listViewFoldersForEncProcWithoutPW.SelectedItems[0]);
    }
    private void ListViewFolders_SelectedIndexChanged(object sender, EventArgs e)
    {
        buttonRemoveFolder.Enabled = listViewFoldersForEncProcWithoutPW.SelectedItems.Count > 0;
    }
    #endregion
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtherOptionsPanel));
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.listViewFoldersForEncProcWithoutPW = new System.Windows.Forms.ListView();
        this.columnHeaderFolder = new System.Windows.Forms.ColumnHeader();
        this.toolStripSettingsFolders = new ActionToolStrip();
        this.buttonAddFolder = new System.Windows.Forms.ToolStripButton();
        this.buttonRemoveFolder = new System.Windows.Forms.ToolStripButton();
        this.checkBoxSimplifiedPrinterAvailabilityCheck = new System.Windows.Forms.CheckBox();
        this.labelMaxLogEntriesDisplayed = new System.Windows.Forms.Label();
        this.numericUpDownMaxLogEntriesDisplayed = new System.Windows.Forms.NumericUpDown();
        this.checkBoxAddTrimToNewRules = new System.Windows.Forms.CheckBox();
        this.checkBoxCheckMonitoredFoldersForOverlappingWhenSaving = new System.Windows.Forms.CheckBox();
        this.labelFoldersWherePWCheckIsSkipped = new System.Windows.Forms.Label();
        this.labelFeaturesChangesAffectNewProfiles = new System.Windows.Forms.Label();
        this.colorDialog = new System.Windows.Forms.ColorDialog();
        this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
        this.tableLayoutPanelMain.SuspendLayout();
        this.toolStripSettingsFolders.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLogEntriesDisplayed)).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
        this.tableLayoutPanelMain.Controls.Add(this.listViewFoldersForEncProcWithoutPW, 0, 7);
        this.tableLayoutPanelMain.Controls.Add(this.toolStripSettingsFolders, 0, 6);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxSimplifiedPrinterAvailabilityCheck, 0, 2);
        this.tableLayoutPanelMain.Controls.Add(this.labelMaxLogEntriesDisplayed, 0, 3);
        this.tableLayoutPanelMain.Controls.Add(this.numericUpDownMaxLogEntriesDisplayed, 0, 4);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxAddTrimToNewRules, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.checkBoxCheckMonitoredFoldersForOverlappingWhenSaving, 0, 0);
        this.tableLayoutPanelMain.Controls.Add(this.labelFoldersWherePWCheckIsSkipped, 0, 5);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        // 
        // listViewFoldersForEncProcWithoutPW
        // 
        this.listViewFoldersForEncProcWithoutPW.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeaderFolder});
        resources.ApplyResources(this.listViewFoldersForEncProcWithoutPW, "listViewFoldersForEncProcWithoutPW");
        this.listViewFoldersForEncProcWithoutPW.HideSelection = false;
        this.listViewFoldersForEncProcWithoutPW.Name = "listViewFoldersForEncProcWithoutPW";
        this.listViewFoldersForEncProcWithoutPW.UseCompatibleStateImageBehavior = false;
        this.listViewFoldersForEncProcWithoutPW.View = System.Windows.Forms.View.Details;
        this.listViewFoldersForEncProcWithoutPW.SelectedIndexChanged += new System.EventHandler(this.ListViewFolders_SelectedIndexChanged);
        // 
        // columnHeaderFolder
        // 
        resources.ApplyResources(this.columnHeaderFolder, "columnHeaderFolderToProcessEncryptedFilesWithoutPW");
        // 
        // toolStripSettingsFolders
        // 
        this.toolStripSettingsFolders.SetFlatStyle(true);
        this.toolStripSettingsFolders.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStripSettingsFolders.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.toolStripSettingsFolders.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.buttonAddFolder,
        this.buttonRemoveFolder});
        resources.ApplyResources(this.toolStripSettingsFolders, "toolStripSettingsFolders");
        this.toolStripSettingsFolders.Name = "toolStripSettingsFolders";
        // 
        // buttonAddFolder
        // 
        this.buttonAddFolder.Image = ImageResources.GetBitmap01();
        resources.ApplyResources(this.buttonAddFolder, "buttonAddFolder");
        this.buttonAddFolder.Name = "buttonAddFolder";
        this.buttonAddFolder.Click += new System.EventHandler(this.ButtonAddFolder_Click);
        // 
        // buttonRemoveFolder
        // 
        this.buttonRemoveFolder.Image = ImageResources.GetBitmap21();
        resources.ApplyResources(this.buttonRemoveFolder, "buttonRemoveFolder");
        this.buttonRemoveFolder.Name = "buttonRemoveFolder";
        this.buttonRemoveFolder.Click += new System.EventHandler(this.ButtonRemoveFolder_Click);
        // 
        // checkBoxSimplifiedPrinterAvailabilityCheck
        // 
        resources.ApplyResources(this.checkBoxSimplifiedPrinterAvailabilityCheck, "checkBoxAddTrimToNewRules");
        this.checkBoxSimplifiedPrinterAvailabilityCheck.Name = "checkBoxAddTrimToNewRules";
        this.checkBoxSimplifiedPrinterAvailabilityCheck.UseVisualStyleBackColor = true;
        // 
        // labelMaxLogEntriesDisplayed
        // 
        resources.ApplyResources(this.labelMaxLogEntriesDisplayed, "labelMaxLogEntriesDisplayed");
        this.labelMaxLogEntriesDisplayed.Name = "labelMaxLogEntriesDisplayed";
        // 
        // numericUpDownMaxLogEntriesDisplayed
        // 
        this.numericUpDownMaxLogEntriesDisplayed.Increment = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        resources.ApplyResources(this.numericUpDownMaxLogEntriesDisplayed, "numericUpDownMaxLogEntriesDisplayed");
        this.numericUpDownMaxLogEntriesDisplayed.Maximum = new decimal(new int[] {
        1000000,
        0,
        0,
        0});
        this.numericUpDownMaxLogEntriesDisplayed.Minimum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        this.numericUpDownMaxLogEntriesDisplayed.Name = "numericUpDownMaxLogEntriesDisplayed";
        this.numericUpDownMaxLogEntriesDisplayed.Value = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        // 
        // checkBoxAddTrimToNewRules
        // 
        resources.ApplyResources(this.checkBoxAddTrimToNewRules, "checkBoxMinimizeToTray");
        this.checkBoxAddTrimToNewRules.Name = "checkBoxMinimizeToTray";
        this.checkBoxAddTrimToNewRules.UseVisualStyleBackColor = true;
        // 
        // checkBoxCheckMonitoredFoldersForOverlappingWhenSaving
        // 
        resources.ApplyResources(this.checkBoxCheckMonitoredFoldersForOverlappingWhenSaving, "checkBoxCheckMonitoredFoldersForOverlappingWhenSaving");
        this.checkBoxCheckMonitoredFoldersForOverlappingWhenSaving.Name = "checkBoxCheckMonitoredFoldersForOverlappingWhenSaving";
        this.checkBoxCheckMonitoredFoldersForOverlappingWhenSaving.UseVisualStyleBackColor = true;
        // 
        // labelFoldersWherePWCheckIsSkipped
        // 
        resources.ApplyResources(this.labelFoldersWherePWCheckIsSkipped, "labelFoldersWherePWCheckIsSkipped");
        this.labelFoldersWherePWCheckIsSkipped.Name = "labelFoldersWherePWCheckIsSkipped";
        // 
        // labelFeaturesChangesAffectNewProfiles
        // 
        this.labelFeaturesChangesAffectNewProfiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(this.labelFeaturesChangesAffectNewProfiles, "labelFeaturesChangesAffectNewProfiles");
        this.labelFeaturesChangesAffectNewProfiles.ForeColor = System.Drawing.Color.DimGray;
        this.labelFeaturesChangesAffectNewProfiles.Name = "labelFeaturesChangesAffectNewProfiles";
        // 
        // OtherOptionsPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.Controls.Add(this.labelFeaturesChangesAffectNewProfiles);
        this.Name = "OtherOptionsPanel";
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.toolStripSettingsFolders.ResumeLayout(false);
        this.toolStripSettingsFolders.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLogEntriesDisplayed)).EndInit();
        this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components;


    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.Label labelFeaturesChangesAffectNewProfiles;
    private System.Windows.Forms.ColorDialog colorDialog;
    private System.Windows.Forms.Label labelMaxLogEntriesDisplayed;
    private System.Windows.Forms.NumericUpDown numericUpDownMaxLogEntriesDisplayed;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    private System.Windows.Forms.CheckBox checkBoxAddTrimToNewRules;
    private System.Windows.Forms.CheckBox checkBoxSimplifiedPrinterAvailabilityCheck;
    private System.Windows.Forms.CheckBox checkBoxCheckMonitoredFoldersForOverlappingWhenSaving;
    private System.Windows.Forms.Label labelFoldersWherePWCheckIsSkipped;
    private System.Windows.Forms.ListView listViewFoldersForEncProcWithoutPW;
    private System.Windows.Forms.ColumnHeader columnHeaderFolder;
    private ActionToolStrip toolStripSettingsFolders;
    private System.Windows.Forms.ToolStripButton buttonAddFolder;
    private System.Windows.Forms.ToolStripButton buttonRemoveFolder;
}
