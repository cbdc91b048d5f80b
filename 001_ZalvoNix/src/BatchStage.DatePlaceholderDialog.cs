/*
 * Lets the user build an ordered list of date placeholder formats. Text typed in the editor is
 * checked on every change, the label shows an error or an example, and the Add button is enabled
 * only for a valid format. Adding, removing and moving change the ListBox items, which are the
 * only store of the list: SetFormats fills it and GetFormats reads it back in order. Each list
 * change ends by refreshing the Remove, Up and Down buttons from the current selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

/// <summary>
/// Dialog for editing an ordered list of date placeholder formats. The text
/// box shows a live example or error for the format being typed; only valid
/// formats can be added to the list.
/// </summary>
public sealed class DatePlaceholderDialog : Form
{
    private IContainer components;
    private TableLayoutPanel mainLayout;
    private Label _titleLabel;
    private Label _formatLabel;
    private TextBox _editor;
    private Button _btnAddTag;
    private Label _validationLabel;
    private Label _listLabel;
    /// <summary>
    /// Holds the format strings themselves, so their display order is the order GetFormats returns.
    /// </summary>
    private ListBox _tagOrdering;
    private Button _btnRemoveTag;
    private Button _btnMoveTagUp;
    private Button _btnMoveTagDown;
    private TableLayoutPanel _buttonLayout;
    private Button _btnOk;
    private Button _btnCancel;

    public DatePlaceholderDialog()
    {
        InitializeComponent();
        // Run once at start so the label and all buttons match the empty editor and empty list
        // before any event fires.
        UpdateValidationLabel();
        UpdateTagListButtons();
    }

    /// <summary>
    /// Returns the listed date placeholder formats in their current order.
    /// </summary>
    public List<string> GetFormats()
    {
        return _tagOrdering.Items.Cast<string>().ToList();
    }

    /// <summary>
    /// Replaces the format list with the valid, distinct entries of
    /// <paramref name="rawTags"/> and refreshes the list buttons.
    /// </summary>
    public void SetFormats(List<string> rawTags)
    {
        _tagOrdering.BeginUpdate();
        _tagOrdering.Items.Clear();

        // A null list counts as empty, invalid entries are dropped, and Distinct keeps the first
        // of any repeats, so ["a","a","b"] becomes ["a","b"].
        foreach (string tag in (rawTags ?? new List<string>())
                 .Where(DatePlaceholderFormat.IsValid)
                 .Distinct(StringComparer.Ordinal))
            _tagOrdering.Items.Add(tag);

        _tagOrdering.EndUpdate();
        // No item is selected after the reload, so this disables Remove, Up and Down.
        UpdateTagListButtons();
    }

    public string GetInputText()
    {
        return _editor.Text;
    }

    public void SetInputText(string text)
    {
        _editor.Text = text;
    }

    public string GetPreviewText()
    {
        return _validationLabel.Text;
    }

    /// <summary>
    /// Whether the Add button is enabled: true whenever the text being
    /// edited is a valid placeholder format.
    /// </summary>
    public bool IsAddButtonEnabled()
    {
        return _btnAddTag.Enabled;
    }

    public int GetSelectedIndex()
    {
        return _tagOrdering.SelectedIndex;
    }

    public void SetSelectedIndex(int index)
    {
        _tagOrdering.SelectedIndex = index;
    }

    /// <summary>
    /// Adds the edited format to the list (or selects it when already listed)
    /// and clears the text box. Returns false when the format is not valid.
    /// </summary>
    public bool TryAddFormat()
    {
        // Trimmed so surrounding spaces neither fail validation nor create a near-duplicate entry.
        string text = _editor.Text.Trim();

        if (!DatePlaceholderFormat.IsValid(text)) return false;

        // Items holds strings, so IndexOf compares by string equality and a repeated format is not
        // added twice.
        int existing = _tagOrdering.Items.IndexOf(text);
        if (existing < 0)
            existing = _tagOrdering.Items.Add(text);

        _tagOrdering.SelectedIndex = existing;
        // Clearing the text raises TextChanged, which recomputes the label and the Add button for
        // the empty editor.
        _editor.Clear();
        return true;
    }

    /// <summary>
    /// Removes the selected placeholder. No-op when nothing is selected.
    /// </summary>
    public void RemoveSelectedFormat()
    {
        int selected = _tagOrdering.SelectedIndex;
        if (selected < 0) return;

        _tagOrdering.Items.RemoveAt(selected);

        // Keeps the selection at the same position, or on the new last item: with three items,
        // removing index 2 selects index 1.
        if (_tagOrdering.Items.Count > 0)
            _tagOrdering.SelectedIndex = Math.Min(selected, _tagOrdering.Items.Count - 1);

        // Called directly because an emptied list gets no new selection.
        UpdateTagListButtons();
    }

    public void MoveSelectedFormat(int offset)
    {
        int selected = _tagOrdering.SelectedIndex;
        int target = selected + offset;
        // Ignores moves past either end: index 0 with offset -1 gives target -1 and returns.
        if (selected < 0 || target < 0 || target >= _tagOrdering.Items.Count) return;

        object item = _tagOrdering.Items[selected];
        _tagOrdering.Items.RemoveAt(selected);
        _tagOrdering.Items.Insert(target, item);
        _tagOrdering.SelectedIndex = target;

        UpdateTagListButtons();
    }

    private void UpdateValidationLabel()
    {
        string text = _editor.Text.Trim();

        // The checks run in order, so text with invalid characters reports that even if it also
        // lacks a token.
        if (text.Length == 0)
        {
            _validationLabel.Text = string.Empty;
        }
        else if (DatePlaceholderFormat.GetContainsInvalidCharacters(text))
        {
            _validationLabel.Text = LocalizedStrings.InvalidCharactersText();
        }
        else if (!DatePlaceholderFormat.GetContainsToken(text))
        {
            _validationLabel.Text = LocalizedStrings.MissingTokenText();
        }
        else
        {
            _validationLabel.Text = string.Format(LocalizedStrings.LocalizedText45(), DatePlaceholderFormat.GetExample(text, DateTime.Now));
        }

        // Set apart from the message, so Add follows the validity check alone.
        _btnAddTag.Enabled = DatePlaceholderFormat.IsValid(text);
    }

    private void UpdateTagListButtons()
    {
        int selected = _tagOrdering.SelectedIndex;
        _btnRemoveTag.Enabled = selected >= 0;
        _btnMoveTagUp.Enabled = selected > 0;
        // Enabled only when a later item exists: with 3 items, index 2 disables it.
        _btnMoveTagDown.Enabled = selected >= 0 && selected < _tagOrdering.Items.Count - 1;
    }

    private void Editor_TextChanged(object sender, EventArgs e)
    {
        UpdateValidationLabel();
    }

    private void Editor_Enter(object sender, EventArgs e)
    {
        // While typing, pressing Enter clicks Add instead of OK; Leave restores OK.
        AcceptButton = _btnAddTag;
    }

    private void Editor_Leave(object sender, EventArgs e)
    {
        AcceptButton = _btnOk;
    }

    private void BtnAddTag_Click(object sender, EventArgs e)
    {
        if (TryAddFormat())
            _editor.Focus();
    }

    private void BtnRemoveTag_Click(object sender, EventArgs e)
    {
        RemoveSelectedFormat();
    }

    private void BtnMoveTagUp_Click(object sender, EventArgs e)
    {
        MoveSelectedFormat(-1);
    }

    private void BtnMoveTagDown_Click(object sender, EventArgs e)
    {
        MoveSelectedFormat(1);
    }

    private void TagOrdering_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateTagListButtons();
    }

    private void TagOrdering_DoubleClick(object sender, EventArgs e)
    {
        string selected = _tagOrdering.SelectedItem as string;
        if (selected != null)
        {
            // Copies the item into the editor for editing; the listed entry stays until removed.
            _editor.Text = selected;
            _editor.Focus();
            _editor.SelectionStart = _editor.TextLength;
        }
    }

    private void TagOrdering_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            RemoveSelectedFormat();
            e.Handled = true;
        }
    }

    private void BtnOk_Click(object sender, EventArgs e)
    {
        // Adds valid text still in the editor before the OK DialogResult closes the form; invalid
        // text is dropped without a message.
        TryAddFormat();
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
    /// The list spans rows 5 to 8 and row 8 is the only percent row, so the list takes any extra
    /// height; the percent first column of the button row pushes OK and Cancel right.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DatePlaceholderDialog));
        mainLayout = new TableLayoutPanel();
        _titleLabel = new Label();
        _formatLabel = new Label();
        _editor = new TextBox();
        _btnAddTag = new Button();
        _validationLabel = new Label();
        _listLabel = new Label();
        _tagOrdering = new ListBox();
        _btnRemoveTag = new Button();
        _btnMoveTagUp = new Button();
        _btnMoveTagDown = new Button();
        _buttonLayout = new TableLayoutPanel();
        _btnOk = new Button();
        _btnCancel = new Button();
        mainLayout.SuspendLayout();
        _buttonLayout.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        mainLayout.ColumnCount = 2;
        mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        mainLayout.ColumnStyles.Add(new ColumnStyle());
        mainLayout.Controls.Add(_titleLabel, 0, 0);
        mainLayout.Controls.Add(_formatLabel, 0, 1);
        mainLayout.Controls.Add(_editor, 0, 2);
        mainLayout.Controls.Add(_btnAddTag, 1, 2);
        mainLayout.Controls.Add(_validationLabel, 0, 3);
        mainLayout.Controls.Add(_listLabel, 0, 4);
        mainLayout.Controls.Add(_tagOrdering, 0, 5);
        mainLayout.Controls.Add(_btnRemoveTag, 1, 5);
        mainLayout.Controls.Add(_btnMoveTagUp, 1, 6);
        mainLayout.Controls.Add(_btnMoveTagDown, 1, 7);
        mainLayout.Controls.Add(_buttonLayout, 0, 9);
        mainLayout.Dock = DockStyle.Fill;
        mainLayout.Location = new Point(0, 0);
        mainLayout.Name = StringTable.Get(25356024);
        mainLayout.Padding = new Padding(9);
        mainLayout.RowCount = 10;
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.Size = new Size(504, 421);
        mainLayout.TabIndex = 0;
        // 
        // _titleLabel
        // 
        resources.ApplyResources(_titleLabel, StringTable.Get(25368936));
        _titleLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        _titleLabel.AutoSize = true;
        mainLayout.SetColumnSpan(_titleLabel, 2);
        _titleLabel.Margin = new Padding(3, 0, 3, 12);
        _titleLabel.Name = StringTable.Get(25368936);
        _titleLabel.TabIndex = 0;
        // 
        // _formatLabel
        // 
        resources.ApplyResources(_formatLabel, StringTable.Get(25367098));
        _formatLabel.Anchor = AnchorStyles.Left;
        _formatLabel.AutoSize = true;
        mainLayout.SetColumnSpan(_formatLabel, 2);
        _formatLabel.Margin = new Padding(3, 0, 3, 0);
        _formatLabel.Name = StringTable.Get(25367098);
        _formatLabel.TabIndex = 1;
        // 
        // _editor
        // 
        _editor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        _editor.Name = StringTable.Get(25367400);
        _editor.Size = new Size(380, 23);
        _editor.TabIndex = 2;
        _editor.TextChanged += Editor_TextChanged;
        _editor.Enter += Editor_Enter;
        _editor.Leave += Editor_Leave;
        // 
        // _btnAddTag
        // 
        resources.ApplyResources(_btnAddTag, StringTable.Get(25369328));
        _btnAddTag.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        _btnAddTag.AutoSize = true;
        _btnAddTag.MinimumSize = new Size(100, 27);
        _btnAddTag.Name = StringTable.Get(25369328);
        _btnAddTag.TabIndex = 3;
        _btnAddTag.UseVisualStyleBackColor = true;
        _btnAddTag.Click += BtnAddTag_Click;
        // 
        // _validationLabel
        // 
        _validationLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        _validationLabel.AutoSize = true;
        mainLayout.SetColumnSpan(_validationLabel, 2);
        _validationLabel.ForeColor = SystemColors.GrayText;
        _validationLabel.Margin = new Padding(3, 0, 3, 12);
        _validationLabel.Name = StringTable.Get(25419740);
        _validationLabel.TabIndex = 4;
        // 
        // _listLabel
        // 
        resources.ApplyResources(_listLabel, StringTable.Get(25175416));
        _listLabel.Anchor = AnchorStyles.Left;
        _listLabel.AutoSize = true;
        mainLayout.SetColumnSpan(_listLabel, 2);
        _listLabel.Margin = new Padding(3, 0, 3, 0);
        _listLabel.Name = StringTable.Get(25175416);
        _listLabel.TabIndex = 5;
        // 
        // _tagOrdering
        // 
        _tagOrdering.Dock = DockStyle.Fill;
        _tagOrdering.FormattingEnabled = true;
        _tagOrdering.IntegralHeight = false;
        _tagOrdering.ItemHeight = 15;
        _tagOrdering.Name = StringTable.Get(25175399);
        mainLayout.SetRowSpan(_tagOrdering, 4);
        _tagOrdering.Size = new Size(380, 200);
        _tagOrdering.TabIndex = 6;
        _tagOrdering.SelectedIndexChanged += TagOrdering_SelectedIndexChanged;
        _tagOrdering.DoubleClick += TagOrdering_DoubleClick;
        _tagOrdering.KeyDown += TagOrdering_KeyDown;
        // 
        // _btnRemoveTag
        // 
        resources.ApplyResources(_btnRemoveTag, StringTable.Get(25403661));
        _btnRemoveTag.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        _btnRemoveTag.AutoSize = true;
        _btnRemoveTag.MinimumSize = new Size(100, 27);
        _btnRemoveTag.Name = StringTable.Get(25403661);
        _btnRemoveTag.TabIndex = 7;
        _btnRemoveTag.UseVisualStyleBackColor = true;
        _btnRemoveTag.Click += BtnRemoveTag_Click;
        // 
        // _btnMoveTagUp
        // 
        resources.ApplyResources(_btnMoveTagUp, StringTable.Get(25416563));
        _btnMoveTagUp.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        _btnMoveTagUp.AutoSize = true;
        _btnMoveTagUp.MinimumSize = new Size(100, 27);
        _btnMoveTagUp.Name = StringTable.Get(25416563);
        _btnMoveTagUp.TabIndex = 8;
        _btnMoveTagUp.UseVisualStyleBackColor = true;
        _btnMoveTagUp.Click += BtnMoveTagUp_Click;
        // 
        // _btnMoveTagDown
        // 
        resources.ApplyResources(_btnMoveTagDown, StringTable.Get(25416547));
        _btnMoveTagDown.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        _btnMoveTagDown.AutoSize = true;
        _btnMoveTagDown.MinimumSize = new Size(100, 27);
        _btnMoveTagDown.Name = StringTable.Get(25416547);
        _btnMoveTagDown.TabIndex = 9;
        _btnMoveTagDown.UseVisualStyleBackColor = true;
        _btnMoveTagDown.Click += BtnMoveTagDown_Click;
        // 
        // _buttonLayout
        // 
        _buttonLayout.AutoSize = true;
        _buttonLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        _buttonLayout.ColumnCount = 3;
        mainLayout.SetColumnSpan(_buttonLayout, 2);
        _buttonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        _buttonLayout.ColumnStyles.Add(new ColumnStyle());
        _buttonLayout.ColumnStyles.Add(new ColumnStyle());
        _buttonLayout.Controls.Add(_btnOk, 1, 0);
        _buttonLayout.Controls.Add(_btnCancel, 2, 0);
        _buttonLayout.Dock = DockStyle.Fill;
        _buttonLayout.Margin = new Padding(0, 12, 0, 0);
        _buttonLayout.Name = StringTable.Get(25356197);
        _buttonLayout.RowCount = 1;
        _buttonLayout.RowStyles.Add(new RowStyle());
        _buttonLayout.TabIndex = 10;
        // 
        // _btnOk
        // 
        resources.ApplyResources(_btnOk, StringTable.Get(25356086));
        _btnOk.AutoSize = true;
        _btnOk.DialogResult = DialogResult.OK;
        _btnOk.MinimumSize = new Size(90, 27);
        _btnOk.Name = StringTable.Get(25356086);
        _btnOk.TabIndex = 0;
        _btnOk.UseVisualStyleBackColor = true;
        _btnOk.Click += BtnOk_Click;
        // 
        // _btnCancel
        // 
        resources.ApplyResources(_btnCancel, StringTable.Get(25354319));
        _btnCancel.AutoSize = true;
        _btnCancel.DialogResult = DialogResult.Cancel;
        _btnCancel.MinimumSize = new Size(90, 27);
        _btnCancel.Name = StringTable.Get(25354319);
        _btnCancel.TabIndex = 1;
        _btnCancel.UseVisualStyleBackColor = true;
        // 
        // DatePlaceholderDialog
        // 
        resources.ApplyResources(this, StringTable.Get(25354493));
        AcceptButton = _btnOk;
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = _btnCancel;
        ClientSize = new Size(504, 421);
        Controls.Add(mainLayout);
        Font = new Font(StringTable.Get(25301167), 9f);
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(420, 380);
        Name = StringTable.Get(25175383);
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        _buttonLayout.ResumeLayout(false);
        _buttonLayout.PerformLayout();
        ResumeLayout(false);
    }
}
