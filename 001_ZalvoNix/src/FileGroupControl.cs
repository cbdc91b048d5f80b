/*
 * Shows an editable list of file group validation rules, with one editor row per rule, and reports
 * edits through the Changed handler. Initialize stores the rules, the profile and the two profile
 * callbacks, then builds the rows. Adding or removing a rule first reads the current rules back
 * out of the rows, so edits made in other rows are kept, and then rebuilds every row from that
 * list. Rows are put in the panel in reverse order, and BuildValidations reverses them back, so
 * list indexes and row positions match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class FileGroupControl : UserControl
{
    private EventHandler _onChangedEventHandler;

    /// <summary>
    /// The rule list the rows are built from. AddValidation and row removal replace it with a copy
    /// read back from the rows.
    /// </summary>
    FileGroupValidations _originalFileGroupValidations;
    Profile _profile;
    Func<List<Profile>> _getProfilesCallback;
    Func<Profile> _getProfileCallback;

    private IContainer components;
    private Panel pnlFileGroup;
    private Label label1;
    /// <summary>
    /// True while Initialize builds the rows, so that building them does not raise Changed.
    /// </summary>
    private bool _onLoadingOfTheControl = true;

    public FileGroupControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Gets or sets the handler called when a validation is changed or removed.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler Changed
    {
        get { return _onChangedEventHandler; }
        set { _onChangedEventHandler = value; }
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // Paints the control and its child rows as one composited window, which cuts flicker
            // while rows are rebuilt.
            cp.ExStyle = cp.ExStyle | 0x02000000; // WS_EX_COMPOSITED
            return cp;
        }
    }

    public void Initialize(FileGroupValidations _fieldValidations, Profile contact, 
        Func<List<Profile>> getProfilesCallback,Func<Profile> getProfileCallback)
    {
        // Changed is held back until the first build is done.
        _onLoadingOfTheControl = true;
        _originalFileGroupValidations = _fieldValidations;
        _profile = contact;
        _getProfilesCallback = getProfilesCallback;
        _getProfileCallback = getProfileCallback;

        RefreshConcatenation();
        _onLoadingOfTheControl = false;

    }
    /// <summary>
    /// Reverses the panel order to undo the reversal in RefreshConcatenation, so the result lists
    /// rules in their original order. With no rows, it returns an empty Items list.
    /// </summary>
    public FileGroupValidations BuildValidations()
    {
        List<FileGroupValidation> items = new List<FileGroupValidation>();
        foreach (ValidationRuleEditor con in this.pnlFileGroup.Controls.Cast<ValidationRuleEditor>().Reverse())
        {
            FileGroupValidation f =   con.GetValidation();
            items.Add(f);
        }
        FileGroupValidations fileGroupValidations = new FileGroupValidations();
        fileGroupValidations.Items = items;
        return fileGroupValidations;
    }

    public bool AllRowsValid()
    {
        // All returns true when the panel has no rows.
        return this.pnlFileGroup.Controls.Cast<ValidationRuleEditor>().All(x => x.AllComboBoxesSelected());
    }

  

    public void RefreshAllRows()
    {
        this.pnlFileGroup.Controls.Cast<ValidationRuleEditor>().ToList().ForEach(x => x.RefreshValidation());
    }

    public void AddValidation()
    {
        // Reads the rules back out of the rows so that unsaved edits in existing rows are not lost
        // when everything is rebuilt. Adding a row does not raise Changed.
        _originalFileGroupValidations = BuildValidations();
        _originalFileGroupValidations.Items.Add(new FileGroupValidation());
        RefreshConcatenation();
    }

    void RefreshConcatenation()
    {
        // Clearing removes the old rows; they are disposed once removed.
        List<Control> oldRows = this.pnlFileGroup.Controls.Cast<Control>().ToList();
        // Snapshots the old rows before Clear, because removed controls are not disposed
        // automatically.
        this.pnlFileGroup.Controls.Clear();
        foreach (Control oldRow in oldRows)
        {
            oldRow.Dispose();
        }
        // Works on a copy so that reversing it leaves the stored order untouched.
        List<FileGroupValidation> items = new List<FileGroupValidation>(_originalFileGroupValidations.Items);
        items.Reverse();
        this.pnlFileGroup.SuspendLayout();
        foreach (FileGroupValidation con in items)
        {
            ValidationRuleEditor contactObj = new ValidationRuleEditor();
            this.pnlFileGroup.Controls.Add(contactObj);
            contactObj.Parent = this.pnlFileGroup;
            contactObj.Dock = DockStyle.Top;
            // Tag keeps the very rule object from the stored list, so that IndexOf can find it
            // when this row asks to be removed.
            contactObj.Tag = con;
            contactObj.BindValidation(con, _profile, _getProfilesCallback,_getProfileCallback);
            // The handler registered through SetBrowseRequested is the one that removes this row.
            contactObj.SetBrowseRequested(new EventHandler(OnRowRemoveRequested));
            contactObj.SetChanged(new EventHandler(OnRowChanged));
        }
        this.pnlFileGroup.ResumeLayout();
    }

    private void OnLoadedRowAction(object sender, EventArgs e)
    {
        _originalFileGroupValidations = this.BuildValidations();
        _originalFileGroupValidations.Items.Add(new FileGroupValidation());

        RefreshConcatenation();
    }
    void OnRemoveButtonInFGVClicked(FileGroupValidation _validation)
    {
        // Takes the index from the old list, because the rebuilt list holds new objects in the
        // same order. For example, removing the second of three rules gives index 1, and the
        // rebuilt entry at index 1 is dropped.
        int iIndex = _originalFileGroupValidations.Items.IndexOf(_validation);
        _originalFileGroupValidations = BuildValidations();
        _originalFileGroupValidations.Items.Remove(_originalFileGroupValidations.Items[iIndex]);

        RefreshConcatenation();
        // Unlike adding a row, removing one raises Changed, unless the first build is still
        // running.
        OnFieldChanged();
    }

    void OnFieldChanged()
    {
        if(!_onLoadingOfTheControl)
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FileGroupControl));
        this.pnlFileGroup = new Panel();
        this.label1 = new Label();
        this.SuspendLayout();
        resources.ApplyResources(this.pnlFileGroup, "pnlFileGroup");
        this.pnlFileGroup.Name = "pnlFileGroup";
        resources.ApplyResources(this.label1, "label1");
        this.label1.ForeColor = Color.FromArgb(64, 64, 64);
        this.label1.Name = "label1";
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.Controls.Add(this.pnlFileGroup);
        this.Controls.Add(this.label1);
        this.DoubleBuffered = true;
        this.Name = "FileGroupControl";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void OnRowRemoveRequested(object sender, EventArgs e)
    {
        OnRemoveButtonInFGVClicked((FileGroupValidation)((ValidationRuleEditor)sender).Tag);
    }

    private void OnRowChanged(object sender, EventArgs e)
    {
        OnFieldChanged();
    }
}
