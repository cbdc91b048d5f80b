/*
 * Shows and edits the list of monitored folders of a Profile. ApplyProfile stores the profile and
 * fills the list view from its non-blank paths, and each row's Tag holds its exact path. The add,
 * edit and remove handlers change the stored profile's MonitoredFolders directly, then reload the
 * rows or remove them. ResetProfile copies the current rows and the checkbox back into a given
 * profile. IsProfileValid requires at least one row. ApplyProfile must run before any of these
 * handlers, since they all read the stored profile.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared;
using ZalvoNix.Interfaces;

#endregion

public sealed partial class ProfileFoldersControl : UserControl, IProfileProcessor
{
    #region Variables

    /// <summary>
    /// Set only by ApplyProfile; the add, edit and remove handlers dereference it, so they throw
    /// NullReferenceException if no profile was applied.
    /// </summary>
    Profile profile;

    #endregion
    #region Controls

    private System.ComponentModel.IContainer components;
    private Label lblDescription;
    private FolderBrowserDialog fbdFolder;
    private Panel pnlMain;
    private ListView lvFolder;
    private ColumnHeader chFolder;
    private FlowLayoutPanel flpOptions;
    private CheckBox cbIncludingSubfolders;
    private ScalableToolStrip tsFolders;
    private ToolStripButton btnAddItem;
    private ToolStripButton btnRemove;
    private ToolStripButton toolStripButton1;
    private ToolStripButton btnEditItem;

    #endregion
    #region Constructor

    public ProfileFoldersControl()
    {
        this.Visible = false;
        InitializeComponent();
        // Edit and Remove start disabled, and lvFolder_SelectedIndexChanged enables them once rows
        // are selected.
        this.btnEditItem.Enabled = this.btnRemove.Enabled = false;
    }

    #endregion
    #region Load and Save Data 

    /// <summary>
    /// Rebuilds Paths from the row Tags in display order, so blank entries that LoadAllItems hides
    /// are dropped from the profile here.
    /// </summary>
    public void ResetProfile(Profile p_Profile)
    {
        p_Profile.MonitoredFolders.Paths.Clear();
        for (int i = 0; i < this.lvFolder.Items.Count; i++)
        {
            p_Profile.MonitoredFolders.Paths.Add((string)lvFolder.Items[i].Tag);
        }

        p_Profile.MonitoredFolders.IncludingSubFolders = this.cbIncludingSubfolders.Checked;
    }

    public void ApplyProfile(Profile p_Profile)
    {
        // The profile is stored first because LoadAllItems reads it.
        this.profile = p_Profile;
        this.LoadAllItems();
        this.cbIncludingSubfolders.Checked = p_Profile.MonitoredFolders.IncludingSubFolders;
    }

    #endregion
    #region Helpers

    public bool IsProfileValid(Profile p_Profile)
    {
        // An empty list is invalid, and the user is told why before false is returned.
        var valid = this.lvFolder.Items.Count > 0;

        if (!valid)
            MessageBox.Show(LocalizedStrings.EnterMonitoredFolder(), LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK, MessageBoxIcon.Information);

        return valid;
    }

    public string FormatLabel(string p_Status)
    {
        // p_Status is a composite format string, so with 3 rows "{0} folders" becomes "3 folders".
        return string.Format(p_Status, lvFolder.Items.Count);
    }

    #endregion
    #region UI Events

    private void btnAddItem_Click(object sender, EventArgs e)
    {
        // The wait cursor covers the dialog, and finally restores it even if the dialog throws.
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            // Starts the browser at the last chosen folder, which is updated on OK so the next Add
            // begins there.
            this.fbdFolder.SelectedPath = ProfileStore.Instance.GetSettings().LastMonitoredFolder;
            var dr = this.fbdFolder.ShowDialog();
            if (dr == DialogResult.OK)
            {
                var selectedPath = this.fbdFolder.SelectedPath;
                ProfileStore.Instance.GetSettings().LastMonitoredFolder = selectedPath;
                this.profile.MonitoredFolders.Add(selectedPath);
                this.LoadAllItems();
            }
        }
        finally { Cursor.Current = Cursors.Default; }
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        this.RemoveItems();
    }

    private void RemoveItems()
    {
        // Runs backwards because removing a row shrinks SelectedItems, and a forward index would
        // skip every other selected row.
        for (int i = this.lvFolder.SelectedItems.Count - 1; i >= 0; i--)
        {
            // The path is taken from the row's Tag, so blank entries hidden from the list do not
            // shift which folder is removed from Paths.
            this.profile.MonitoredFolders.Paths.Remove((string)this.lvFolder.SelectedItems[i].Tag);
            this.lvFolder.Items.Remove(this.lvFolder.SelectedItems[i]);
        }
    }

    /// <summary>
    /// reloads all the Items.</summary>
    private void LoadAllItems()
    {
        this.lvFolder.Items.Clear();
        // Whitespace or empty paths get no row, and the Tag keeps the exact string so it can later
        // be found in Paths.
        foreach (var f in this.profile.MonitoredFolders.Paths.Where(p => !string.IsNullOrWhiteSpace(p)))
            this.lvFolder.Items.Add(new ListViewItem(f) { Tag = f });
    }

    private void lvFolder_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Editing works on exactly one row, while removing accepts any number.
        this.btnEditItem.Enabled = this.lvFolder.SelectedItems.Count == 1;
        this.btnRemove.Enabled = this.lvFolder.SelectedItems.Count > 0;
    }

    private void toolStripButton1_Click(object sender, EventArgs e)
    {
        using (var fbd = new PathPickerForm())
        {
            fbd.ConfigureMode(PathPickerForm.PathKind.Input, PathPickerForm.BrowseKind.Folder);

            var dr = fbd.ShowDialog();
            if (dr == DialogResult.OK)
            {
                var f = fbd.GetPath();
                // A null result or a path already in Paths adds nothing.
                if (f != null && !this.profile.MonitoredFolders.Paths.Contains(f))
                {
                    this.profile.MonitoredFolders.Add(f);
                    this.LoadAllItems();
                }
            }
        }
    }

    private void btnEditItem_Click(object sender, EventArgs e)
    {
        EditSelectedItem();
    }

    private void EditSelectedItem()
    {
        if (this.lvFolder.SelectedItems.Count == 0)
            return;

        // Only the first selected row is edited, even when several are selected. Its path is
        // looked up in Paths by the row's Tag, since blank entries hidden from the list shift the
        // row index.
        var selectedIndex = this.profile.MonitoredFolders.Paths.IndexOf((string)this.lvFolder.SelectedItems[0].Tag);
        var f = this.profile.MonitoredFolders.Paths[selectedIndex];
        // The form is filled with the current path before ShowDialog so the user edits it in
        // place.
        var fbd = new PathPickerForm();
        fbd.SetPath(f);
        using (fbd)
        {
            fbd.ConfigureMode(PathPickerForm.PathKind.Input, PathPickerForm.BrowseKind.Folder);

            var dr = fbd.ShowDialog();
            if (dr == DialogResult.OK)
            {
                f = fbd.GetPath();
                if (f != null)
                {
                    // Trailing separators are trimmed, so "C:\Data\" is stored as "C:\Data", and
                    // the list is then rebuilt from Paths.
                    this.profile.MonitoredFolders.Paths[selectedIndex] = f.TrimEnd('\\', '/');
                    this.LoadAllItems();
                }
            }
        }
    }

    private void lvFolder_SizeChanged(object sender, System.EventArgs e)
    {
        // Only widens the single column, to the client width minus the scrollbar width, so 400 and
        // 17 give 383; it never shrinks it.
        if (this.lvFolder.Columns[0].Width < this.lvFolder.ClientSize.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth)
            this.lvFolder.Columns[0].Width = this.lvFolder.ClientSize.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
    }

    private void listView1_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
            RemoveItems();

        // Selecting each row raises SelectedIndexChanged, which updates the Edit and Remove
        // buttons.
        if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            this.lvFolder.Items.Cast<ListViewItem>().ToList<ListViewItem>().ForEach(item => item.Selected = true);
    }

    private void lvFolder_DoubleClick(object sender, EventArgs e)
    {
        // Edits the first selected row, as EditSelectedItem does for a multi-row selection.
        if (lvFolder.SelectedItems.Count > 0)
            EditSelectedItem();
    }

    #endregion
    #region Designer

    protected override void Dispose(bool disposing)
    {
        // Disposes the components container only on an explicit Dispose, not from the finalizer.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires each list and toolbar event to its handler here, so a handler
    /// missing from this wiring never runs.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileFoldersControl));
        this.lblDescription = new Label();
        this.fbdFolder = new FolderBrowserDialog();
        this.pnlMain = new Panel();
        this.lvFolder = new ListView();
        this.chFolder = new ColumnHeader();
        this.flpOptions = new FlowLayoutPanel();
        this.cbIncludingSubfolders = new CheckBox();
        this.tsFolders = new ScalableToolStrip();
        this.btnAddItem = new ToolStripButton();
        this.toolStripButton1 = new ToolStripButton();
        this.btnEditItem = new ToolStripButton();
        this.btnRemove = new ToolStripButton();
        this.pnlMain.SuspendLayout();
        this.flpOptions.SuspendLayout();
        this.tsFolders.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblDescription
        // 
        this.lblDescription.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        resources.ApplyResources(this.lblDescription, StringStore.Get(25409820));
        this.lblDescription.ForeColor = System.Drawing.Color.DimGray;
        this.lblDescription.Name = StringStore.Get(25409820);
        // 
        // pnlMain
        // 
        this.pnlMain.Controls.Add(this.lvFolder);
        this.pnlMain.Controls.Add(this.flpOptions);
        this.pnlMain.Controls.Add(this.tsFolders);
        resources.ApplyResources(this.pnlMain, StringStore.Get(25414470));
        this.pnlMain.Name = StringStore.Get(25414470);
        // 
        // lvFolder
        // 
        this.lvFolder.Columns.AddRange(new ColumnHeader[] { this.chFolder });
        resources.ApplyResources(this.lvFolder, StringStore.Get(25414834));
        this.lvFolder.Name = StringStore.Get(25414834);
        this.lvFolder.UseCompatibleStateImageBehavior = false;
        this.lvFolder.View = View.Details;
        this.lvFolder.SelectedIndexChanged += new EventHandler(this.lvFolder_SelectedIndexChanged);
        this.lvFolder.SizeChanged += new EventHandler(this.lvFolder_SizeChanged);
        this.lvFolder.DoubleClick += new EventHandler(this.lvFolder_DoubleClick);
        this.lvFolder.KeyUp += new KeyEventHandler(this.listView1_KeyUp);
        // 
        // chFolder
        // 
        resources.ApplyResources(this.chFolder, StringStore.Get(25356234));
        // 
        // flpOptions
        // 
        resources.ApplyResources(this.flpOptions, StringStore.Get(25414818));
        this.flpOptions.Controls.Add(this.cbIncludingSubfolders);
        this.flpOptions.Name = StringStore.Get(25414818);
        // 
        // cbIncludingSubfolders
        // 
        resources.ApplyResources(this.cbIncludingSubfolders, StringStore.Get(25414795));
        this.cbIncludingSubfolders.Name = StringStore.Get(25414795);
        this.cbIncludingSubfolders.UseVisualStyleBackColor = true;
        // 
        // tsFolders
        // 
        this.tsFolders.SetClickActivation(true);
        this.tsFolders.GripStyle = ToolStripGripStyle.Hidden;
        this.tsFolders.ImageScalingSize = new System.Drawing.Size(32, 32);
        this.tsFolders.Items.AddRange(new ToolStripItem[] { this.btnAddItem, this.toolStripButton1, this.btnEditItem, this.btnRemove });
        resources.ApplyResources(this.tsFolders, StringStore.Get(25356097));
        this.tsFolders.Name = StringStore.Get(25356097);
        // 
        // btnAddItem
        // 
        this.btnAddItem.Image = ImageResources.GetBitmap25401231();
        resources.ApplyResources(this.btnAddItem, StringStore.Get(25369328));
        this.btnAddItem.Name = StringStore.Get(25369328);
        this.btnAddItem.Click += new EventHandler(this.btnAddItem_Click);
        // 
        // toolStripButton1
        // 
        this.toolStripButton1.Image = ImageResources.GetBitmap25401231();
        resources.ApplyResources(this.toolStripButton1, StringStore.Get(25416484));
        this.toolStripButton1.Name = StringStore.Get(25416484);
        this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
        // 
        // btnEditItem
        // 
        this.btnEditItem.Image = ImageResources.GetBitmap25397830();
        resources.ApplyResources(this.btnEditItem, StringStore.Get(25416463));
        this.btnEditItem.Name = StringStore.Get(25416463);
        this.btnEditItem.Click += new EventHandler(this.btnEditItem_Click);
        // 
        // btnRemove
        // 
        this.btnRemove.Image = ImageResources.GetBitmap25397369();
        resources.ApplyResources(this.btnRemove, StringStore.Get(25403661));
        this.btnRemove.Name = StringStore.Get(25403661);
        this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
        // 
        // ProfileFoldersControl
        // 
        resources.ApplyResources(this, StringStore.Get(25354493));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.pnlMain);
        this.Controls.Add(this.lblDescription);
        this.DoubleBuffered = true;
        this.Name = StringStore.Get(25414896);
        this.pnlMain.ResumeLayout(false);
        this.pnlMain.PerformLayout();
        this.flpOptions.ResumeLayout(false);
        this.flpOptions.PerformLayout();
        this.tsFolders.ResumeLayout(false);
        this.tsFolders.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
