/*
 * Lets the user edit a date output format for a data extraction rule and previews the result live.
 * Add loads a rule's format into the text box, Update writes the trimmed text back, and Contains
 * checks it for date rules. SetTestRow stores a sample string and rule, pulls a date from the
 * sample, formats it with the current text and colours the preview label. Every later text edit
 * reruns that preview with the stored sample and raises FormatChanged. A context menu built on
 * load inserts placeholders at the caret.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;

using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class DateFormatEditor : UserControl, IExtractionRuleStore
{
    #region "Delegates"
    /// <summary>
    /// Backing field of FormatChanged. It holds one delegate, and each set replaces it rather than
    /// combining handlers.
    /// </summary>
    EventHandler _RefreshRequested;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler FormatChanged
    {
        get
        {
            return _RefreshRequested;
        }
        set
        {
            _RefreshRequested = value;
        }
    }
    /// <summary>
    /// The interface reaches the same delegate through these get and set methods, so a handler set
    /// either way is the one Input_TextChanged raises.
    /// </summary>
    EventHandler IExtractionRuleStore.GetChanged() => FormatChanged;
    void IExtractionRuleStore.SetChanged(EventHandler value) => FormatChanged = value;
    #endregion "Delegates"

    #region "Variables, Enums"
    /// <summary>
    /// Starts true, so text changes made before the first Add call are ignored; Add leaves it
    /// false.
    /// </summary>
    bool _isInInit = true;

    /// <summary>
    /// Last sample passed to SetTestRow, reused on every edit so the preview can be recomputed
    /// without the caller. It is never null, because SetTestRow maps null to an empty string.
    /// </summary>
    string _DateString_Original = string.Empty;

    DataExtractionRule _DataType = new DataExtractionRule();

    /// <summary>
    /// Set only by SetTestRow. Translate appends Date_Original only while this is true and the text
    /// is not empty.
    /// </summary>
    bool hasDateFound_Original;
    string Date_Original = string.Empty;
    #endregion "Variables, Enums"

    public DateFormatEditor()
    {
        InitializeComponent();
    }

    #region "Events"
    private void ctlCellFormating_Date_Load(object sender, EventArgs e)
    {
        // In the designer the menu is not built, so only runtime instances get placeholder
        // entries.
        if (DesignMode)
        {
            return;
        }

        RefreshFormatInputMenu();
    }
    #endregion "Events"

    #region "Sub() for Feature Changed."
    /// <summary>Fügt ein Datumsteil in die TextBox an der Cursor-Position ein</summary>
    /// <param name="placeholder">Der einzufügende Platzhalter</param>
    private void AddDateElement(string placeholder)
    {
        // Einfügen an der Cursor-Position
        int pos = txtFormat.SelectionStart;
        // Replaces the selection with the placeholder. For text "abcd" with SelectionStart 1,
        // SelectionLength 2 and placeholder "{P}", this gives "a{P}d" and moves the caret to 4.
        // Setting Text raises TextChanged, so the preview and FormatChanged follow unless the init
        // flag is set.
        txtFormat.Text = txtFormat.Text.Remove(pos, txtFormat.SelectionLength)
                                       .Insert(pos, placeholder);
        txtFormat.SelectionStart = pos + placeholder.Length;
        txtFormat.Focus();
    }
    #endregion "Sub() for Feature Changed."

    #region "Default Sub()"
    /// <summary>
    /// Clears first so repeated calls do not duplicate entries. Each tuple in _DataPlaceholders
    /// becomes one entry whose Tag holds the placeholder wrapped in braces, which the click handler
    /// inserts.
    /// </summary>
    private void RefreshFormatInputMenu()
    {
        // Menü leeren
        mnuFormatInput.Items.Clear();

        // statische Elemente durchlaufen
        foreach (var element in _DataPlaceholders)
        {
            DataPlaceHolderHelper.DateParts datePart = element.DatePart;
            string placehold = element.Placehold;

            // Menüeintrag für jedes Datumsteil erstellen.
            var menuItem = new ToolStripMenuItem($"{DataPlaceHolderHelper.GetDatePartDescription(datePart)} ({"{"}{placehold}{"}"})")
            {
                Tag = "{" + placehold + "}"
            };
            menuItem.Click += mnuFormat_Placehold_Click;

            // Element zum Menü hinzufügen
            mnuFormatInput.Items.Add(menuItem);
        }
    }

    public void Add(DataExtractionRule rule)
    {
        _DataType = rule;

        // The guard keeps the TextChanged raised by loading the text from rerunning the preview or
        // raising FormatChanged. Afterwards it stays false so user edits take effect. A null
        // format shows as empty.
        _isInInit = true;

        txtFormat.Text = (rule.General.DataType.DateData.OutputFormat ?? string.Empty);

        _isInInit = false;
    }

    /// <summary>
    /// copy current Properties to the given Rule.
    /// </summary>
    public void Update(DataExtractionRule rule)
    {
        // Trimmed, matching the text SetTestRow previews, so leading or trailing spaces are not
        // stored.
        rule.General.DataType.DateData.OutputFormat = txtFormat.Text.Trim();
    }

    public bool Contains(DataExtractionRule rule)
    {
        // Rules of any other type pass without the format being checked.
        if (rule.General.DataType.Type != DataType.Types.Date)
        {
            return true;
        }

        return DateData.IsValidOutputFormat(txtFormat.Text);
    }

    public string Translate(string DataString)
    {
        if (!hasDateFound_Original ||
            string.IsNullOrEmpty(Date_Original))
        {
            return DataString;
        }

        return DataString + "   [" + Translations.Date + ": " + Date_Original;
    }

    public void SetTestRow(string DataString, DataExtractionRule rule)
    {
        _DataType = rule;
        _DateString_Original = DataString ?? string.Empty;

        var DataString_Original = _DateString_Original;
        DateTime dt;

        // With date search active, the sample is reduced to the date DateRegexBuilder finds for
        // the rule. A value at midnight becomes "yyyy-MM-dd" and any other value uses the original
        // culture's default format. No match leaves an empty string, which the Verifier below then
        // cannot read as a date.
        if (_DataType.General.DataType.GetHasActiveSearchForDates())
        {
            if (DateRegexBuilder.Instance.TryGetDateTimeForRule(_DateString_Original, _DataType, out dt))
            {
                // Ggf. Datum ohne Zeit ausgeben
                DataString_Original = (dt == dt.Date ? dt.ToString("yyyy-MM-dd", AppData.OriginalCulture) : dt.ToString(AppData.OriginalCulture));
            }
            else
            {
                DataString_Original = string.Empty;
            }
        }

        var outputFormat = txtFormat.Text.Trim();

        // The Verifier parses the possibly normalized string with the rule. Its outcome picks one
        // of three states: not found in gray, invalid format in dark red, or success in the normal
        // colour.
        var verifier = new Verifier(_DataType, DataString_Original, false);

        if (!verifier.TryGetDate(out DateTime date))
        {
            // not found
            hasDateFound_Original = false;
            Date_Original = string.Empty;

            lblOutput.ForeColor = System.Drawing.SystemColors.GrayText; // "graying" helps the user in understanding "not found" mean
            lblOutput.Text = Translations.NotFound;
        }
        else
        {
            // Validate for Output:
            if (!string.IsNullOrWhiteSpace(outputFormat) && !DateData.IsValidOutputFormat(outputFormat))
            {
                // An empty or whitespace format counts as valid; only a non-empty invalid one
                // lands here, and Translate then adds nothing.
                hasDateFound_Original = false;
                Date_Original = string.Empty;

                lblOutput.ForeColor = System.Drawing.Color.DarkRed; // an invalid format is shown in red
                lblOutput.Text = string.Format(SharedGlobalStrings.UngültigesFormatX, outputFormat);
            }
            else
            {
                // Formats with the trimmed text in the original culture. The result feeds both the
                // preview label and Translate.
                Date_Original = DateData.GetFormattedValue(date, outputFormat, AppData.OriginalCulture);

                hasDateFound_Original = true;

                lblOutput.ForeColor = System.Drawing.SystemColors.ControlText; // report "OK" by using the NORMAL color
                lblOutput.Text = Date_Original;
            }
        }
    }
    #endregion "Default Sub()"

    #region "Events"
    private void Input_TextChanged(object sender, EventArgs e)
    {
        if (_isInInit)
        {
            return;
        }

        // Reruns the preview with the stored sample and rule, so the label matches the new text
        // before listeners are told.
        SetTestRow(_DateString_Original, _DataType);

        FormatChanged?.Invoke(this, EventArgs.Empty);
    }

    private void btnInsert_Click(object sender, EventArgs e)
    {
        // Opens the menu just below the link by offsetting it by the link's height.
        mnuFormatInput.Show(lnkInsert, new System.Drawing.Point(0, lnkInsert.Height));
    }

    // static list of the elements that should be offered in the context menu:
    private static readonly (DataPlaceHolderHelper.DateParts DatePart, string Placehold)[] _DataPlaceholders =
    [
        (DataPlaceHolderHelper.DateParts.Year4,              Translations.Year),
        (DataPlaceHolderHelper.DateParts.Month,             Translations.Month),
        (DataPlaceHolderHelper.DateParts.Day,               Translations.Day),
        (DataPlaceHolderHelper.DateParts.Hour24,              Translations.Hour),
        (DataPlaceHolderHelper.DateParts.Minute,            Translations.Minute),
        (DataPlaceHolderHelper.DateParts.Second,            Translations.Second),
        (DataPlaceHolderHelper.DateParts.Millisecond,       Translations.Millisecond),

        (DataPlaceHolderHelper.DateParts.WeekOfYear_OneBased, Translations.WeekOfYear),
        (DataPlaceHolderHelper.DateParts.DayOfWeek_OneBased,  Translations.DayOfWeek),
        (DataPlaceHolderHelper.DateParts.DayOfYear_OneBased,  Translations.DayOfYear),
        (DataPlaceHolderHelper.DateParts.Day, Translations.DayOfMonth),
    ];

    private void mnuFormat_Placehold_Click(object sender, EventArgs e)
    {
        // This handler is attached only to items built in RefreshFormatInputMenu, whose Tag is a
        // string.
        var item = (ToolStripMenuItem)sender;

        AddDateElement((string)item.Tag);
    }
    #endregion "Events"
}
