/*
 * Edits one query-list setting: a list type, a delimiter and list text for static lists or a named
 * dynamic query file for dynamic lists, a fallback text and two flags. LoadQueryList pushes a
 * QueryListData into the controls and BuildQueryList reads them back into a new one. Control edits
 * route through fireUpdated to the handler given to SetChangedHandler, except while
 * undoFlag__FireUpdated is true, which covers construction and the body of LoadQueryList. Dynamic
 * list names come from Options.Instance.DynamicQueryLists and are reread each time the file combo
 * is rebound or the placeholder menu opens.
 */
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;
using static PDFShared.Classes.Filter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public sealed class QueryListEditor : UserControl
{
    /// <summary>
    /// Callback raised by fireUpdated; null means edits notify nobody.
    /// </summary>
    private EventHandler updateInvoker;
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private Label lblListText;
    private ActionToolStrip statusStrip;
    private ToolStripLabel lblListType;
    private ToolStripComboBox cboListType;
    private ToolStripLabel lblDelimiter;
    private ToolStripTextBox txtDelimiter;
    private TextBox txtListText;
    private Label lblPlaceholders;
    private TextBox txtListTextIfNoMatch;
    private ToolStripLabel lblDynamicQueryFile;
    private ToolStripComboBox cboDynamicQueryFile;
    private ToolStripButton btnNewDynamicQueryFile;
    private ToolStripButton btnOpenDynamicQueryFile;
    private ToolStripButton btnRefreshDynamicQueryFile;
    private ToolStripDropDownButton tsBtn__Placeholders;
    private ContextMenuStrip cmsPlaceholders;
    private ToolStripMenuItem tsmiPlaceholders__AllPlaceholders__RemoveAll_;
    private ToolStripMenuItem tsmiPlaceholders__PlaceholdersAndFilters__StripFootnotes_;
    private ToolStripMenuItem tsmiPlaceholders__PlaceholdersAndFilters;
    private ToolStripMenuItem tsmiPlaceholders__PlaceholdersAndFilters__StripPageNumbers_;
    private ToolStripMenuItem tsmiPlaceholders__Placeholders;
    private ToolStripMenuItem tsmiPlaceholders__Placeholders__Page_;
    private ToolStripMenuItem tsmiPlaceholders__RecentlyUsedDynamicQueryFile;
    private CheckBox chkAllowEmptyQueryResult;
    private CheckBox chkSearchWholeWords;
    /// <summary>
    /// Starts true so that events fired while InitializeComponent builds the controls, and before
    /// the first LoadQueryList, reach no handler.
    /// </summary>
    private Boolean undoFlag__FireUpdated = true;

    public QueryListEditor()
    {
        InitializeComponent();
    }

    public QueryListData BuildQueryList()
    {
        // In the designer the combos are unbound, so the SelectedValue cast below would fail; a
        // default object is returned instead.
        if (DesignMode)
            return new QueryListData();

        // ListName is the Name of the selected DynamicQueryList, or an empty string when nothing
        // is selected.
        QueryListData queryListDataObject = new QueryListData
        {
            ListType = (QueryListData.ListTypes)cboListType.ComboBox.SelectedValue,
            ListName = cboDynamicQueryFile.ComboBox.SelectedValue is DynamicQueryList selectedList ? selectedList.Name : String.Empty,
            Delimiter = txtDelimiter.Text,
            ListText = txtListText.Text,
            ListTextIfNoMatch = txtListTextIfNoMatch.Text,
            AllowEmptyQueryResult = chkAllowEmptyQueryResult.Checked,
            SearchWholeWords = chkSearchWholeWords.Checked
        };

        return queryListDataObject;
    }

    public void LoadQueryList(QueryListData value)
    {
        // Suppresses change notifications, because every assignment below fires a TextChanged,
        // CheckedChanged or SelectedIndexChanged handler.
        undoFlag__FireUpdated = true;

        // The type combo must be bound before its SelectedValue can be set to value.ListType.
        updateComboBoxListType();

        cboListType.ComboBox.SelectedValue = value.ListType;

        updateComboBoxDynamicQueryFile();

        // A saved name selects the item with that exact text, which gives -1 (no selection) if the
        // list no longer exists; an empty name falls back to the first item, or -1 when there are
        // no lists.
        cboDynamicQueryFile.ComboBox.SelectedIndex = !String.IsNullOrWhiteSpace(value.ListName) ?
            cboDynamicQueryFile.ComboBox.FindStringExact(value.ListName) : cboDynamicQueryFile.ComboBox.Items.Count > 0 ? 0 : -1;

        txtDelimiter.Text = value.Delimiter;
        txtListText.Text = value.ListText;
        txtListTextIfNoMatch.Text = value.ListTextIfNoMatch;
        chkAllowEmptyQueryResult.Checked = value.AllowEmptyQueryResult;
        chkSearchWholeWords.Checked = value.SearchWholeWords;

        // From here on user edits notify updateInvoker.
        undoFlag__FireUpdated = false;
    }

    public EventHandler GetChangedHandler()
    {
        return updateInvoker;
    }
    public void SetChangedHandler(EventHandler updateInvoker)
    {
        this.updateInvoker = updateInvoker;
    }

    private void updateComboBoxListType()
    {
        ComboBox cboBox = cboListType.ComboBox;

        cboBox.DisplayMember = "Text";
        cboBox.ValueMember = "Value";

        // Items wrap each list type with its description, so SelectedValue yields the enum value
        // that BuildQueryList casts.
        cboBox.DataSource = QueryListData.GetListTypesOrdered()
            .Select(_t => new DisplayItem<QueryListData.ListTypes, String>(_t, QueryListData.GetTypesDescription(_t)))
                .ToList();
    }

    private void updateComboBoxDynamicQueryFile()
    {
        ComboBox cboBox = cboDynamicQueryFile.ComboBox;

        // Unbinding comes first because WinForms refuses to change Items while a DataSource is
        // set.
        cboBox.DataSource = null;
        cboBox.Items.Clear();

        cboBox.DisplayMember = "Text";
        cboBox.ValueMember = "Value";

        // Sorted by name, and the display text is the name, so FindStringExact on a name finds its
        // list.
        cboBox.DataSource = Options.Instance.DynamicQueryLists.Items
            .OrderBy(_dql => _dql.Name).Select(_dql => new DisplayItem<DynamicQueryList, String>(_dql, _dql.Name)).ToList();

        // Open and Refresh stay disabled when no dynamic lists exist.
        btnOpenDynamicQueryFile.Enabled = btnRefreshDynamicQueryFile.Enabled =
            Options.Instance.DynamicQueryLists.Items.Count > 0;
    }

    private void cboListType_SelectedIndexChanged(Object sender, EventArgs e)
    {
        updateListTypeSpecificControls();

        fireUpdated();
    }

    private void updateListTypeSpecificControls()
    {
        QueryListData.ListTypes listType = (QueryListData.ListTypes)cboListType.ComboBox.SelectedValue;

        // Static shows the delimiter, placeholder menu and list text; Dynamic shows the file combo
        // and its buttons; any other type hides both groups.
        Boolean l_constantList = listType == QueryListData.ListTypes.Static;

        lblDelimiter.Visible =
        txtDelimiter.Visible =
        tsBtn__Placeholders.Visible =
        txtListText.Visible = l_constantList;

        Boolean l_dynamicQueryFile = listType == QueryListData.ListTypes.Dynamic;

        btnNewDynamicQueryFile.Visible =
            btnOpenDynamicQueryFile.Visible =
            btnRefreshDynamicQueryFile.Visible =
        cboDynamicQueryFile.Visible =
        lblDynamicQueryFile.Visible = l_dynamicQueryFile;
    }

    private void btnNewDynamicQueryFile_Click(Object sender, EventArgs e)
    {
        using (DynamicQueryListsDialog dynamicQueryListForm = new DynamicQueryListsDialog())
        {
            dynamicQueryListForm.Initialize(DynamicQueryListsDialog.CurrentOptions.DynamicQueryLists);

            if (dynamicQueryListForm.ShowDialog() == DialogResult.OK)
            {
                // The name is read before rebinding, because resetting the DataSource drops the
                // current selection.
                String selectedName = cboDynamicQueryFile.ComboBox.SelectedValue is DynamicQueryList selectedList ? selectedList.Name : String.Empty;
                updateComboBoxDynamicQueryFile();
                // If the previously selected list was removed in the dialog, the combo keeps
                // whatever selection rebinding left.
                Int32 selectedIndex = String.IsNullOrEmpty(selectedName) ? -1 : cboDynamicQueryFile.ComboBox.FindStringExact(selectedName);
                if (selectedIndex >= 0)
                    cboDynamicQueryFile.ComboBox.SelectedIndex = selectedIndex;
                fireUpdated();
            }
        }
    }

    private void btnOpenDynamicQueryFile_Click(Object sender, EventArgs e)
    {
        String fileName = cboDynamicQueryFile.ComboBox.SelectedValue is DynamicQueryList selectedList ? selectedList.Name : String.Empty;

        // The list is looked up again by name so its Path comes from the current options.
        DynamicQueryList dql = Options.Instance.DynamicQueryLists.Items.FirstOrDefault(_dq => _dq.Name == fileName);

        try
        {
            // Process.Start on a path opens it with the shell's associated program; any failure is
            // ignored.
            if (dql != null && File.Exists(dql.Path))
                Process.Start(dql.Path);
        }
        catch (Exception)
        {
            return;
        }
    }

    /// <summary>
    /// Wraps the footnote filter name between the same two looked-up strings that addPlaceHolder
    /// searches for.
    /// </summary>
    private void stripFootnotesToolStripMenuItem_Click(Object sender, EventArgs e)
    {
        addPlaceHolder(ResourceStrings2.Lookup(-734789876) + ResourceStrings.GetStripFootnotes() + ResourceStrings2.Lookup(-734789868));
    }

    private void stripPageNumbersToolStripMenuItem_Click(Object sender, EventArgs e)
    {
        addPlaceHolder(ResourceStrings2.Lookup(-734789876) + ResourceStrings.GetStripPageNumbers() + ResourceStrings2.Lookup(-734789868));
    }

    private void pagePlaceholderToolStripMenuItem_Click(Object sender, EventArgs e)
    {
        addPlaceHolder(String.Format(ResourceStrings2.Lookup(-734823663), Placeholders.Page, Placeholders.Filter));
    }

    private void removeAllStringFunctionPlaceholdersToolStripMenuItem_Click(Object sender, EventArgs e)
    {
        addPlaceHolder(String.Format(ResourceStrings2.Lookup(-734823648), Placeholders.StringFunction));
    }

    /// <summary>
    /// Inserts a placeholder into the static list text near the caret, shifting the point so it
    /// does not land inside an existing wrapped placeholder.
    /// </summary>
    private void addPlaceHolder(String placeholder)
    {
        String pl = placeholder;

        Int32 index = txtListText.SelectionStart;

        // A caret at 0 is treated as "append", so text "ab" with the caret at 0 inserts at 2;
        // insertion at the very start is not possible.
        if (index == 0)
            index = txtListText.Text.Length;

        // Both searches start at the insertion point; IndexOf allows a start equal to the length
        // and then returns -1.
        Int32 pIndex = txtListText.Text.IndexOf(ResourceStrings2.Lookup(-734789876), index);
        Int32 sIndex = txtListText.Text.IndexOf(ResourceStrings2.Lookup(-734789868), index);

        // If a closing string follows and an opening string comes after it, insertion moves to
        // that opening string; with a closing string but no opening string after the point,
        // insertion moves one character past the closing string's start; otherwise the index is
        // kept.
        if (sIndex > -1)
        {
            if ((pIndex != -1) && (sIndex < pIndex))
                index = pIndex;
            else
            if (pIndex == -1)
                index = sIndex + 1;
        }

        // Assigning Text raises TextChanged and thus fireUpdated.
        txtListText.Text = txtListText.Text.Insert(index, pl);

        // For page placeholders the caret stops after the formatted page portion rather than the
        // whole insert.
        if (placeholder.Contains(Placeholders.Page.ToString()))
            txtListText.SelectionStart = index + String.Format(ResourceStrings2.Lookup(-734823621), Placeholders.Page).Length;
        else
            txtListText.SelectionStart = index + pl.Length;
    }

    private void cmsPlaceholders_Opening(Object sender, CancelEventArgs e)
    {
        // The submenu is rebuilt on each opening so it matches the current lists without
        // duplicates.
        tsmiPlaceholders__RecentlyUsedDynamicQueryFile.DropDownItems.Clear();

        Options.Instance.DynamicQueryLists.Items.ForEach(_dql =>
        {
            ToolStripItem tsi = tsmiPlaceholders__RecentlyUsedDynamicQueryFile.DropDownItems.Add(_dql.Name);

            tsi.Tag = _dql.Name;

            // The lambda captures this iteration's list, so each item inserts its own name.
            tsi.Click += (s, f) => addPlaceHolder(String.Format(ResourceStrings2.Lookup(-734791461), Placeholders.DynamicQueryFile, _dql.Name));
        });
    }

    /// <summary>
    /// Raises updateInvoker only after LoadQueryList has cleared the suppression flag.
    /// </summary>
    private void fireUpdated()
    {
        if (!undoFlag__FireUpdated)
            updateInvoker?.Invoke(this, EventArgs.Empty);
    }

    private void cboListName_SelectedIndexChanged(Object sender, EventArgs e)
    {
        fireUpdated();
    }

    private void txtDelimiter_TextChanged(Object sender, EventArgs e)
    {
        fireUpdated();
    }

    private void TxtListText_TextChanged(Object sender, EventArgs e)
    {
        fireUpdated();
    }

    private void txtListTextIfNoMatch_TextChanged(Object sender, EventArgs e)
    {
        fireUpdated();
    }

    /// <summary>
    /// Refresh re-reads nothing here; it only signals listeners that the setting changed.
    /// </summary>
    private void btnRefreshDynamicQueryFile_Click(Object sender, EventArgs e)
    {
        fireUpdated();
    }

    private void chkAllowEmptyQueryResult_CheckedChanged(Object sender, EventArgs e)
    {
        fireUpdated();
    }

    private void ChkSearchWholeWords_CheckedChanged(Object sender, EventArgs e)
    {
        fireUpdated();
    }

    protected override void Dispose(Boolean disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: the label row 0, the tool strip row 1, list text row 2, its label row 3,
    /// fallback text row 4 and the two check boxes rows 5 and 6, and wires every change event to
    /// its handler.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(QueryListEditor));
        tableLayoutPanel = new TableLayoutPanel();
        lblListText = new Label();
        statusStrip = new ActionToolStrip();
        lblListType = new ToolStripLabel();
        cboListType = new ToolStripComboBox();
        lblDelimiter = new ToolStripLabel();
        txtDelimiter = new ToolStripTextBox();
        tsBtn__Placeholders = new ToolStripDropDownButton();
        cmsPlaceholders = new ContextMenuStrip(components);
        tsmiPlaceholders__Placeholders = new ToolStripMenuItem();
        tsmiPlaceholders__Placeholders__Page_ = new ToolStripMenuItem();
        tsmiPlaceholders__AllPlaceholders__RemoveAll_ = new ToolStripMenuItem();
        tsmiPlaceholders__RecentlyUsedDynamicQueryFile = new ToolStripMenuItem();
        tsmiPlaceholders__PlaceholdersAndFilters = new ToolStripMenuItem();
        tsmiPlaceholders__PlaceholdersAndFilters__StripFootnotes_ = new ToolStripMenuItem();
        tsmiPlaceholders__PlaceholdersAndFilters__StripPageNumbers_ = new ToolStripMenuItem();
        lblDynamicQueryFile = new ToolStripLabel();
        cboDynamicQueryFile = new ToolStripComboBox();
        btnNewDynamicQueryFile = new ToolStripButton();
        btnOpenDynamicQueryFile = new ToolStripButton();
        btnRefreshDynamicQueryFile = new ToolStripButton();
        txtListText = new TextBox();
        lblPlaceholders = new Label();
        txtListTextIfNoMatch = new TextBox();
        chkAllowEmptyQueryResult = new CheckBox();
        chkSearchWholeWords = new CheckBox();
        tableLayoutPanel.SuspendLayout();
        statusStrip.SuspendLayout();
        cmsPlaceholders.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
        tableLayoutPanel.Controls.Add(lblListText, 0, 3);
        tableLayoutPanel.Controls.Add(statusStrip, 0, 1);
        tableLayoutPanel.Controls.Add(txtListText, 0, 2);
        tableLayoutPanel.Controls.Add(lblPlaceholders, 0, 0);
        tableLayoutPanel.Controls.Add(txtListTextIfNoMatch, 0, 4);
        tableLayoutPanel.Controls.Add(chkAllowEmptyQueryResult, 0, 6);
        tableLayoutPanel.Controls.Add(chkSearchWholeWords, 0, 5);
        tableLayoutPanel.Name = "tableLayoutPanel";
        // 
        // lblListText
        // 
        resources.ApplyResources(lblListText, "lblListText");
        lblListText.Name = "lblListText";
        // 
        // statusStrip
        // 
        statusStrip.SetClickActivation(true);
        statusStrip.GripStyle = ToolStripGripStyle.Hidden;
        statusStrip.ImageScalingSize = new Size(32, 32);
        statusStrip.Items.AddRange(new ToolStripItem[] { lblListType, cboListType, lblDelimiter, txtDelimiter, tsBtn__Placeholders, lblDynamicQueryFile, cboDynamicQueryFile, btnNewDynamicQueryFile, btnOpenDynamicQueryFile, btnRefreshDynamicQueryFile });
        resources.ApplyResources(statusStrip, "statusStrip");
        statusStrip.Name = "statusStrip";
        // 
        // lblListType
        // 
        lblListType.Name = "lblListType";
        resources.ApplyResources(lblListType, "lblListType");
        // 
        // cboListType
        // 
        cboListType.DropDownStyle = ComboBoxStyle.DropDownList;
        resources.ApplyResources(cboListType, "cboListType");
        cboListType.Name = "cboListType";
        cboListType.SelectedIndexChanged += cboListType_SelectedIndexChanged;
        // 
        // lblDelimiter
        // 
        resources.ApplyResources(lblDelimiter, "lblDelimiter");
        lblDelimiter.ForeColor = SystemColors.ControlText;
        lblDelimiter.Name = "lblDelimiter";
        lblDelimiter.Padding = new Padding(5, 0, 0, 0);
        // 
        // txtDelimiter
        // 
        txtDelimiter.BorderStyle = BorderStyle.FixedSingle;
        resources.ApplyResources(txtDelimiter, "txtDelimiter");
        txtDelimiter.Name = "txtDelimiter";
        txtDelimiter.TextChanged += txtDelimiter_TextChanged;
        // 
        // tsBtn__Placeholders
        // 
        tsBtn__Placeholders.DisplayStyle = ToolStripItemDisplayStyle.Text;
        tsBtn__Placeholders.DropDown = cmsPlaceholders;
        resources.ApplyResources(tsBtn__Placeholders, "tsBtn__Placeholders");
        tsBtn__Placeholders.Margin = new Padding(7, 1, 0, 2);
        tsBtn__Placeholders.Name = "tsBtn__Placeholders";
        // 
        // cmsPlaceholders
        // 
        cmsPlaceholders.ImageScalingSize = new Size(18, 18);
        cmsPlaceholders.Items.AddRange(new ToolStripItem[] { tsmiPlaceholders__Placeholders, tsmiPlaceholders__PlaceholdersAndFilters });
        cmsPlaceholders.Name = "cmsRegEx";
        cmsPlaceholders.OwnerItem = tsBtn__Placeholders;
        resources.ApplyResources(cmsPlaceholders, "cmsPlaceholders");
        cmsPlaceholders.Opening += cmsPlaceholders_Opening;
        // 
        // tsmiPlaceholders__Placeholders
        // 
        tsmiPlaceholders__Placeholders.DropDownItems.AddRange(new ToolStripItem[] { tsmiPlaceholders__Placeholders__Page_, tsmiPlaceholders__AllPlaceholders__RemoveAll_, tsmiPlaceholders__RecentlyUsedDynamicQueryFile });
        tsmiPlaceholders__Placeholders.Name = "tsmiPlaceholders__Placeholders";
        resources.ApplyResources(tsmiPlaceholders__Placeholders, "tsmiPlaceholders__Placeholders");
        // 
        // tsmiPlaceholders__Placeholders__Page_
        // 
        tsmiPlaceholders__Placeholders__Page_.Name = "tsmiPlaceholders__Placeholders__Page_";
        resources.ApplyResources(tsmiPlaceholders__Placeholders__Page_, "tsmiPlaceholders__Placeholders__Page_");
        tsmiPlaceholders__Placeholders__Page_.Click += pagePlaceholderToolStripMenuItem_Click;
        // 
        // tsmiPlaceholders__AllPlaceholders__RemoveAll_
        // 
        tsmiPlaceholders__AllPlaceholders__RemoveAll_.Name = "tsmiPlaceholders__AllPlaceholders__RemoveAll_";
        resources.ApplyResources(tsmiPlaceholders__AllPlaceholders__RemoveAll_, "tsmiPlaceholders__AllPlaceholders__RemoveAll_");
        tsmiPlaceholders__AllPlaceholders__RemoveAll_.Click += removeAllStringFunctionPlaceholdersToolStripMenuItem_Click;
        // 
        // tsmiPlaceholders__RecentlyUsedDynamicQueryFile
        // 
        tsmiPlaceholders__RecentlyUsedDynamicQueryFile.Name = "tsmiPlaceholders__RecentlyUsedDynamicQueryFile";
        resources.ApplyResources(tsmiPlaceholders__RecentlyUsedDynamicQueryFile, "tsmiPlaceholders__RecentlyUsedDynamicQueryFile");
        // 
        // tsmiPlaceholders__PlaceholdersAndFilters
        // 
        tsmiPlaceholders__PlaceholdersAndFilters.DropDownItems.AddRange(new ToolStripItem[] { tsmiPlaceholders__PlaceholdersAndFilters__StripFootnotes_, tsmiPlaceholders__PlaceholdersAndFilters__StripPageNumbers_ });
        tsmiPlaceholders__PlaceholdersAndFilters.Name = "tsmiPlaceholders__PlaceholdersAndFilters";
        resources.ApplyResources(tsmiPlaceholders__PlaceholdersAndFilters, "tsmiPlaceholders__PlaceholdersAndFilters");
        // 
        // tsmiPlaceholders__PlaceholdersAndFilters__StripFootnotes_
        // 
        tsmiPlaceholders__PlaceholdersAndFilters__StripFootnotes_.Name = "tsmiPlaceholders__PlaceholdersAndFilters__StripFootnotes_";
        resources.ApplyResources(tsmiPlaceholders__PlaceholdersAndFilters__StripFootnotes_, "tsmiPlaceholders__PlaceholdersAndFilters__StripFootnotes_");
        tsmiPlaceholders__PlaceholdersAndFilters__StripFootnotes_.Click += stripFootnotesToolStripMenuItem_Click;
        // 
        // tsmiPlaceholders__PlaceholdersAndFilters__StripPageNumbers_
        // 
        tsmiPlaceholders__PlaceholdersAndFilters__StripPageNumbers_.Name = "tsmiPlaceholders__PlaceholdersAndFilters__StripPageNumbers_";
        resources.ApplyResources(tsmiPlaceholders__PlaceholdersAndFilters__StripPageNumbers_, "tsmiPlaceholders__PlaceholdersAndFilters__StripPageNumbers_");
        tsmiPlaceholders__PlaceholdersAndFilters__StripPageNumbers_.Click += stripPageNumbersToolStripMenuItem_Click;
        // 
        // lblDynamicQueryFile
        // 
        lblDynamicQueryFile.Margin = new Padding(7, 1, 0, 2);
        lblDynamicQueryFile.Name = "lblDynamicQueryFile";
        resources.ApplyResources(lblDynamicQueryFile, "lblDynamicQueryFile");
        // 
        // cboDynamicQueryFile
        // 
        cboDynamicQueryFile.DropDownStyle = ComboBoxStyle.DropDownList;
        resources.ApplyResources(cboDynamicQueryFile, "cboDynamicQueryFile");
        cboDynamicQueryFile.Name = "cboDynamicQueryFile";
        cboDynamicQueryFile.SelectedIndexChanged += cboListName_SelectedIndexChanged;
        // 
        // btnNewDynamicQueryFile
        // 
        btnNewDynamicQueryFile.Image = ImageResources.GetBitmap60();
        resources.ApplyResources(btnNewDynamicQueryFile, "btnNewDynamicQueryFile");
        btnNewDynamicQueryFile.Margin = new Padding(5, 1, 0, 2);
        btnNewDynamicQueryFile.Name = "btnNewDynamicQueryFile";
        btnNewDynamicQueryFile.Click += btnNewDynamicQueryFile_Click;
        // 
        // btnOpenDynamicQueryFile
        // 
        btnOpenDynamicQueryFile.Image = ImageResources.GetBitmap18();
        resources.ApplyResources(btnOpenDynamicQueryFile, "btnOpenDynamicQueryFile");
        btnOpenDynamicQueryFile.Margin = new Padding(5, 1, 0, 2);
        btnOpenDynamicQueryFile.Name = "btnOpenDynamicQueryFile";
        btnOpenDynamicQueryFile.Click += btnOpenDynamicQueryFile_Click;
        // 
        // btnRefreshDynamicQueryFile
        // 
        btnRefreshDynamicQueryFile.Image = ImageResources.GetBitmap52();
        resources.ApplyResources(btnRefreshDynamicQueryFile, "btnRefreshDynamicQueryFile");
        btnRefreshDynamicQueryFile.Margin = new Padding(5, 1, 0, 2);
        btnRefreshDynamicQueryFile.Name = "btnRefreshDynamicQueryFile";
        btnRefreshDynamicQueryFile.Click += btnRefreshDynamicQueryFile_Click;
        // 
        // txtListText
        // 
        resources.ApplyResources(txtListText, "txtListText");
        txtListText.Name = "txtListText";
        txtListText.TextChanged += TxtListText_TextChanged;
        // 
        // lblPlaceholders
        // 
        resources.ApplyResources(lblPlaceholders, "lblPlaceholders");
        lblPlaceholders.ForeColor = Color.DimGray;
        lblPlaceholders.Name = "lblPlaceholders";
        // 
        // txtListTextIfNoMatch
        // 
        resources.ApplyResources(txtListTextIfNoMatch, "txtListTextIfNoMatch");
        txtListTextIfNoMatch.Name = "txtListTextIfNoMatch";
        txtListTextIfNoMatch.TextChanged += txtListTextIfNoMatch_TextChanged;
        // 
        // chkAllowEmptyQueryResult
        // 
        resources.ApplyResources(chkAllowEmptyQueryResult, "chkAllowEmptyQueryResult");
        chkAllowEmptyQueryResult.Name = "chkAllowEmptyQueryResult";
        chkAllowEmptyQueryResult.UseVisualStyleBackColor = true;
        chkAllowEmptyQueryResult.CheckedChanged += chkAllowEmptyQueryResult_CheckedChanged;
        // 
        // chkSearchWholeWords
        // 
        resources.ApplyResources(chkSearchWholeWords, "chkSearchWholeWords");
        chkSearchWholeWords.Name = "chkSearchWholeWords";
        chkSearchWholeWords.UseVisualStyleBackColor = true;
        chkSearchWholeWords.CheckedChanged += ChkSearchWholeWords_CheckedChanged;
        // 
        // QueryListEditor
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(tableLayoutPanel);
        DoubleBuffered = true;
        Name = "QueryListControl";
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        statusStrip.ResumeLayout(false);
        statusStrip.PerformLayout();
        cmsPlaceholders.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
