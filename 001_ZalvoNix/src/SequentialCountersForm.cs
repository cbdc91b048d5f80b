/*
 * Dialog for editing the sequential counters: the constructor loads all counters from
 * SequentialCounterStore into a working list and fills the ListView, with each row's Tag holding
 * its counter. Selecting a row copies that counter into the detail controls while _isLoading is
 * set, and edits in those controls write straight back to the selected counter and refresh its
 * row. Deleting a counter removes it from the working list and queues its id; Save checks the
 * names, replaces the store's contents and then resets the queued ids. Form size and column widths
 * are read from the profile settings on load and written back on close.
 */
using ZalvoNix;
using ZalvoNix.Classes;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public sealed partial class SequentialCountersForm : Form
{
    /// <summary>
    /// Set while code fills controls, so the change handlers do not treat those writes as user
    /// edits.
    /// </summary>
    private bool _isLoading;
    /// <summary>
    /// Working list that every edit changes in place; it only reaches the store through Replace in
    /// BtnSave_Click.
    /// </summary>
    private readonly List<SequentialCounter> _counters;
    /// <summary>
    /// Ids of counters deleted in this session, whose numbers are reset only after a successful
    /// save.
    /// </summary>
    private readonly List<int> _counterIdsToReset = [];
    private int _selectedCounterId;
    /// <summary>
    /// Set on save to the id of the row selected at that moment, or 0 if none; callers read it
    /// through GetRestoreSelectionId.
    /// </summary>
    private int _restoreSelectionId;

    // ========== Konstruktor ==========

    public SequentialCountersForm()
    {
        InitializeComponent();
        ApplyLocalizedTexts();

        // Must run after InitializeComponent and before SetupListView, which reads _counters to
        // build the rows.
        _counters = SequentialCounterStore.Instance.GetAll();

        SetupListView();

        // The handlers are defined in the designer part of this class and load and save the size
        // and column widths.
        Load += SequentialCountersForm_Load;
        FormClosing += SequentialCountersForm_FormClosing;
    }

    public int GetSelectedCounterId() => _selectedCounterId;

    public void SetSelectedCounterId(int value) => _selectedCounterId = value;

    public int GetRestoreSelectionId() => _restoreSelectionId;

    private void SetRestoreSelectionId(int value) => _restoreSelectionId = value;

    // ========== Formgröße & Spalten ==========
    private void ApplyFormSize()
    {
        Settings s = ProfileStore.Instance.GetSettings();

        // A stored width or height of 0 or less means no size was saved, so the designer size is
        // kept.
        if (s.SequentialCountersFormWidth > 0 && s.SequentialCountersFormHeight > 0)
        {
            var (width, height) = Settings.GetFormDimension(s.SequentialCountersFormWidth, s.SequentialCountersFormHeight);
            Width = width;
            Height = height;
        }

        // Widths are applied only when the stored list has exactly one entry per column (currently
        // two), so a stale list cannot index past the columns.
        if (s.lvSequentialCounters != null && s.lvSequentialCounters.Count == _lvCounters.Columns.Count)
            for (int i = 0; i < s.lvSequentialCounters.Count; i++)
            {
                _lvCounters.Columns[i].Width = s.lvSequentialCounters[i];
            }
    }

    private void SaveFormSize()
    {
        Settings s = ProfileStore.Instance.GetSettings();

        // Size is stored only in the normal window state, so a maximized or minimized size is not
        // saved as the restore size; column widths are always saved.
        if (WindowState == FormWindowState.Normal)
        {
            s.SequentialCountersFormWidth = Width;
            s.SequentialCountersFormHeight = Height;
        }

        s.lvSequentialCounters = _lvCounters.Columns.Cast<ColumnHeader>().Select(h => h.Width).ToList();
        s.Save();
    }

    // ========== Lokalisierung ==========

    private void ApplyLocalizedTexts()
    {
        Text = SharedGlobalStrings.ZaehlerverwaltungTitle;

        _btnAdd.Text = SharedGlobalStrings.NeuHinzufuegen;
        _btnDelete.Text = SharedGlobalStrings.LoeschenButtonText;

        _colName.Text = SharedGlobalStrings.Name;
        _colCurrentValue.Text = SharedGlobalStrings.AktuellerWert;

        _lblName.Text = SharedGlobalStrings.Name;
        _lblStartValue.Text = SharedGlobalStrings.Startwert;
        _lblIncrement.Text = SharedGlobalStrings.Schrittweite;
        _lblFormat.Text = SharedGlobalStrings.FormatString;
        _lblFormatHint.Text = SharedGlobalStrings.FormatStringBeispieleMitLeerzeichen;
        _lblDeleteHint.Text = SharedGlobalStrings.LeerLassenLoeschenNach;

        _btnReset.Text = SharedGlobalStrings.AktuellerWertZurücksetzen;

        _btnSave.Text = "Speichern";
        _btnCancel.Text = SharedGlobalStrings.Abbrechen;
    }

    // ========== ListView-Setup ==========

    private void SetupListView()
    {
        // Rows are added with the flag set so no selection event loads details halfway through the
        // fill.
        _isLoading = true;
        _lvCounters.BeginUpdate();
        _lvCounters.Items.Clear();

        foreach (var sc in _counters)
            _lvCounters.Items.Add(CreateListItem(sc));

        _lvCounters.EndUpdate();
        // The flag is cleared before the selection below, so setting Selected raises
        // SelectedIndexChanged and loads the details.
        _isLoading = false;

        // A positive selected id picks the matching row; if none matches, or the id is 0, the
        // first row is used, and with no rows the details are cleared and disabled.
        var itemToSelect = GetSelectedCounterId() > 0 ? _lvCounters.Items.Cast<ListViewItem>().FirstOrDefault(x => ((SequentialCounter)x.Tag).Id == GetSelectedCounterId()) : null;
        itemToSelect ??= _lvCounters.Items.Count > 0 ? _lvCounters.Items[0] : null;

        if (itemToSelect != null)
            itemToSelect.Selected = true;
        else
            LoadCounterIntoDetails(null);
    }

    /// <summary>
    /// The Tag holds the counter itself, which GetSelectedCounter casts back, and the second column
    /// shows the formatted current value.
    /// </summary>
    private ListViewItem CreateListItem(SequentialCounter sc) => new(sc.Name)
    {
        Tag = sc,
        SubItems = { GetCurrentValueDisplay(sc) }
    };

    private SequentialCounter? GetSelectedCounter() => _lvCounters.SelectedItems.Count > 0 ? (SequentialCounter)_lvCounters.SelectedItems[0].Tag : null;

    private ListViewItem? GetSelectedListViewItem() => _lvCounters.SelectedItems.Count > 0 ? _lvCounters.SelectedItems[0] : null;

    // ========== ListView-Auswahl → Details ==========

    private void LvCounters_SelectedIndexChanged(object? sender, EventArgs e)
    {
        if (_isLoading) return;

        LoadCounterIntoDetails(GetSelectedCounter());
    }

    /// <summary>
    /// With null, every field is disabled and reset to defaults (start 1, step 1, empty format, 0
    /// days), and the label shows resource string 8612 in place of a value.
    /// </summary>
    private void LoadCounterIntoDetails(SequentialCounter? sc)
    {
        // Writing the controls below raises their change events; the flag makes those handlers
        // return early, and finally clears it even if a write throws.
        _isLoading = true;
        try
        {
            bool hasSelection = sc != null;
            SetDetailsEnabled(hasSelection);
            _btnDelete.Enabled = hasSelection;

            if (!hasSelection)
            {
                _txtName.Text = string.Empty;
                _numStartValue.Value = 1;
                _numIncrement.Value = 1;
                _txtFormat.Text = string.Empty;
                _numDeleteAfterDays.Value = 0;
                _lblCurrentValue.Text = string.Format(SharedGlobalStrings.AktuellerWertX, Global.Instance.GetResString(8612));
            }
            else
            {
                _txtName.Text = sc.Name;
                // Stored values outside a control's range are shown clamped, for example a start
                // value of 1,000,000,000 is shown as 999,999,999; the counter itself keeps its
                // value until the control is changed.
                _numStartValue.Value = ClampToRange((decimal)sc.StartValue, _numStartValue);
                _numIncrement.Value = ClampToRange((decimal)sc.Increment, _numIncrement);
                _txtFormat.Text = sc.Format ?? string.Empty;
                // A null DeleteAfterDays is shown as 0.
                _numDeleteAfterDays.Value = ClampToRange(sc.DeleteAfterDays ?? 0, _numDeleteAfterDays);
                UpdateCurrentValueLabel(sc);
            }
        }
        finally
        {
            _isLoading = false;
        }
    }

    /// <summary>
    /// Assigning a value outside Minimum or Maximum to a NumericUpDown throws, so values are
    /// bounded here before they are written.
    /// </summary>
    private static decimal ClampToRange(decimal value, NumericUpDown control)
    {
        if (value < control.Minimum) return control.Minimum;
        if (value > control.Maximum) return control.Maximum;
        return value;
    }

    private void SetDetailsEnabled(bool enabled)
    {
        _txtName.Enabled = enabled;
        _numStartValue.Enabled = enabled;
        _numIncrement.Enabled = enabled;
        _txtFormat.Enabled = enabled;
        _numDeleteAfterDays.Enabled = enabled;
        _btnReset.Enabled = enabled;
    }

    // ========== Aktueller Wert ==========

    private void UpdateCurrentValueLabel(SequentialCounter sc) => _lblCurrentValue.Text = string.Format(SharedGlobalStrings.AktuellerWertX, GetCurrentValueDisplay(sc));

    private string GetCurrentValueDisplay(SequentialCounter sc)
    {
        // Asks SequentialNumberManager for the current number; when it has none, resource string
        // 8612 is shown instead.
        long? currentValue = SequentialNumberManager.Instance.GetCurrentValueForCounter(sc.Id);
        return currentValue.HasValue
            ? FormatNumberForDisplay(currentValue.Value, sc.Format)
            : Global.Instance.GetResString(8612);
    }

    /// <summary>
    /// Treats the format as a .NET numeric format, so 42 with "00000" gives "00042"; an empty
    /// format or one that throws FormatException gives the plain number.
    /// </summary>
    private static string FormatNumberForDisplay(long number, string? format)
    {
        try
        {
            return string.IsNullOrEmpty(format)
                ? number.ToString()
                : number.ToString(format);
        }
        catch (FormatException)
        {
            return number.ToString();
        }
    }

    // ========== Detailpanel geändert → ListView synchronisieren ==========

    private void TxtName_TextChanged(object? sender, EventArgs e)
    {
        // The name is written to the counter on every keystroke and mirrored into the row text.
        if (_isLoading || GetSelectedCounter() == null) return;

        var selectedCounter = GetSelectedCounter()!;
        var listviewItem = GetSelectedListViewItem();
        selectedCounter.Name = _txtName.Text;

        if (listviewItem != null)
            listviewItem.Text = _txtName.Text;
    }

    private void NumStartValue_ValueChanged(object? sender, EventArgs e)
    {
        if (_isLoading || GetSelectedCounter() == null) return;
        // The control's range is 0 to 999,999,999, so the cast to long keeps the value.
        GetSelectedCounter()!.StartValue = (long)_numStartValue.Value;
    }

    private void NumIncrement_ValueChanged(object? sender, EventArgs e)
    {
        if (_isLoading || GetSelectedCounter() == null) return;
        // The control's range is 1 to 1,000,000, which fits the int cast.
        GetSelectedCounter()!.Increment = (int)_numIncrement.Value;
    }

    private void TxtFormat_TextChanged(object? sender, EventArgs e)
    {
        if (_isLoading || GetSelectedCounter() == null) return;

        var sc = GetSelectedCounter()!;
        var item = GetSelectedListViewItem();

        sc.Format = _txtFormat.Text;

        // The shown value depends on the format, so the label and the row's second column are both
        // refreshed.
        UpdateCurrentValueLabel(sc);
        if (item != null && item.SubItems.Count > 1)
        {
            item.SubItems[1].Text = GetCurrentValueDisplay(sc);
        }
    }

    private void NumDeleteAfterDays_ValueChanged(object? sender, EventArgs e)
    {
        if (_isLoading || GetSelectedCounter() == null) return;

        var sc = GetSelectedCounter()!;
        // 0 is stored as null; any other value is stored as whole days.
        sc.DeleteAfterDays = _numDeleteAfterDays.Value > 0 ? (int?)_numDeleteAfterDays.Value : null;
    }

    // ========== Toolbar-Aktionen ==========

    private void BtnAdd_Click(object? sender, EventArgs e)
    {
        // The new id is one more than the highest id in the working list, for example ids 1 and 3
        // give 4; an empty list starts at 1.
        int nextId = _counters.Count == 0 ? 1 : _counters.Max(c => c.Id) + 1;
        var newCounter = new SequentialCounter
        {
            Id = nextId,
            Name = GenerateUniqueName(SharedGlobalStrings.NeuerZaehler)
        };
        _counters.Add(newCounter);

        var newItem = CreateListItem(newCounter);
        _lvCounters.Items.Add(newItem);
        // Selecting the new row loads it into the details through SelectedIndexChanged before the
        // name field gets focus.
        newItem.Selected = true;
        newItem.EnsureVisible();

        // Direkt in Name-Feld springen
        _txtName.Focus();
        _txtName.SelectAll();
    }

    /// <summary>
    /// Erzeugt einen eindeutigen Zählernamen auf Basis des gegebenen Prefixes,
    /// indem der Prefix plus ggf. eine aufsteigende Nummer anhängt wird.
    /// </summary>
    private string GenerateUniqueName(string prefix)
    {
        // The HashSet uses the default case-sensitive string comparison, so "Counter" and
        // "counter" count as different here.
        var existing = new HashSet<string>(_counters.Select(c => c.Name));

        if (!existing.Contains(prefix)) return prefix;

        // Tries "prefix 2", "prefix 3" and so on; with the prefix and "prefix 2" taken, the result
        // is "prefix 3".
        for (int i = 2; ; i++)
        {
            string candidate = $"{prefix} {i}";
            if (!existing.Contains(candidate)) return candidate;
        }
    }

    private void BtnDelete_Click(object? sender, EventArgs e)
    {
        var sc = GetSelectedCounter();
        var item = GetSelectedListViewItem();
        if (sc == null || item == null) return;

        var result = MessageBox.Show(
            SharedGlobalStrings.DieAusgewaähltenAbfragenSollenGelöwerden,
            LocalizedStrings.LocalizedText67(),
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question);

        if (result != DialogResult.Yes) return;

        // The index is read before removal so the row that moves into this position, or the new
        // last row, can be selected next.
        int index = item.Index;
        _counters.Remove(sc);
        // The counter's number is only reset when the dialog is saved; Cancel leaves it untouched.
        _counterIdsToReset.Add(sc.Id);
        _lvCounters.Items.Remove(item);

        if (_lvCounters.Items.Count > 0)
            _lvCounters.Items[Math.Min(index, _lvCounters.Items.Count - 1)].Selected = true;
        else
            LoadCounterIntoDetails(null);
    }

    private void BtnReset_Click(object? sender, EventArgs e)
    {
        var sc = GetSelectedCounter();
        if (sc == null) return;

        long? nextValue = SequentialNumberManager.Instance.GetCurrentValueForCounter(sc.Id);
        // Uses the start value shown in the control, which may be clamped, formatted with the
        // counter's format.
        string startFormatted = FormatNumberForDisplay((long)_numStartValue.Value, sc.Format);

        // With no current value there is nothing to reset, so the user is only told the next value
        // will be the start value.
        if (!nextValue.HasValue)
        {
            MessageBox.Show(
                string.Format(SharedGlobalStrings.NächsterWertIstStartwertX, startFormatted),
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return;
        }

        string nextFormatted = FormatNumberForDisplay(nextValue.Value, sc.Format);

        var result = MessageBox.Show(
            string.Format(SharedGlobalStrings.WertXAufYZurücksetzen, nextFormatted, startFormatted),
            LocalizedStrings.LocalizedText67(),
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question);

        if (result != DialogResult.Yes) return;

        // Unlike deletion, this reset takes effect at once in SequentialNumberManager, even if the
        // dialog is later cancelled.
        SequentialNumberManager.Instance.ResetCounter(sc.Id);
        UpdateCurrentValueLabel(sc);

        var item = GetSelectedListViewItem();
        if (item != null && item.SubItems.Count > 1)
            item.SubItems[1].Text = GetCurrentValueDisplay(sc);
    }

    // ========== Speichern & Schließen ==========

    private void BtnSave_Click(object? sender, EventArgs e)
    {
        // Any name that is null, empty or only whitespace stops the save, and the dialog stays
        // open.
        if (_counters.Any(sc => string.IsNullOrWhiteSpace(sc.Name)))
        {
            MessageBox.Show(
                SharedGlobalStrings.IDsFehltenOderSindDoppelt,
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return;
        }

        // Names are compared trimmed and in lowercase, so "Invoice" and " invoice " count as
        // duplicates.
        if (_counters.Select(c => c.Name.Trim().ToLowerInvariant()).Distinct().Count() != _counters.Count)
        {
            MessageBox.Show(
                SharedGlobalStrings.NamenFehltenOderSindDoppelt,
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return;
        }

        // Trimming is done only after both checks pass, so a failed save leaves names as typed.
        foreach (var counter in _counters)
            counter.Name = counter.Name.Trim();

        // The store receives the whole working list; the deleted ids are reset only after that.
        SequentialCounterStore.Instance.Replace(_counters);

        foreach (int id in _counterIdsToReset)
            SequentialNumberManager.Instance.ResetCounter(id);

        // Stored before closing so the caller can read which counter was selected at save time.
        SetRestoreSelectionId(GetSelectedCounter()?.Id ?? 0);

        DialogResult = DialogResult.OK;
        Close();
    }
}
