/*
 * Builds a search UI from a text box, a clear button, two toggle buttons, a help drop-down and two
 * labels, and inserts them at the front of a caller-supplied ToolStrip. Typing restarts a 250 ms
 * timer, while Enter, Escape, the clear button and either toggle request a search at once. Every
 * path ends in RaiseSearchRequested, which stops the timer and invokes the searchRequested
 * delegate. Subscribers run the search and report back through UpdateStatus, which shows an error,
 * a match count or nothing. Dispose sets a flag that turns both of those calls into no-ops and
 * releases the timer, drop-down and fonts.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Adds the search box, its option buttons and the status labels to an existing <see cref="ToolStrip"/>
/// and raises a request whenever the search has to be run again.
/// </summary>
public sealed class SearchToolbar : System.IDisposable {

    /// <summary>
    /// Background applied to the search box while UpdateStatus reports an error.
    /// </summary>
    private static readonly Color ErrorBackColor = Color.FromArgb(0xFF, 0xE4, 0xE4);
    /// <summary>
    /// Text colour of the status label while an error is reported.
    /// </summary>
    private static readonly Color ErrorForeColor = Color.FromArgb(0xB4, 0x00, 0x00);

    private readonly System.Windows.Forms.ToolStrip hostToolStrip;
    /// <summary>
    /// Debounce timer that is restarted on each text change, so only a pause in typing produces a
    /// request.
    /// </summary>
    private readonly System.Windows.Forms.Timer searchDelayTimer;
    private readonly System.Drawing.Font italicFont;
    private readonly System.Drawing.Font symbolBoldFont;
    /// <summary>
    /// These two are not readonly because CreateHelpDropDown assigns them; Dispose releases them
    /// along with the other two fonts.
    /// </summary>
    private System.Drawing.Font helpTitleFont;
    private System.Drawing.Font helpSymbolFont;
    private bool disposed;

    private readonly ToolStripLabel statusLabel;
    private readonly ToolStripLabel countLabel;
    private readonly ToolStripTextBox searchTextBox;
    private readonly ToolStripButton clearButton;
    private readonly ToolStripButton caseSensitiveButton;
    private readonly ToolStripButton wholeWordButton;
    private readonly ToolStripDropDownButton helpButton;
    /// <summary>
    /// Subscriber list, replaced as a whole by compare-and-exchange in AddSearchRequested and
    /// RemoveSearchRequested.
    /// </summary>
    private EventHandler searchRequested;

    public SearchToolbar(
        ToolStrip toolStrip,
        bool caseSensitive,
        Image caseSensitiveImage)
    {
        // A null strip throws here, before any font is created, so a failed construction leaves
        // nothing to dispose.
        hostToolStrip = toolStrip
            ?? throw new System.ArgumentNullException("toolStrip");

        italicFont = new System.Drawing.Font(toolStrip.Font, FontStyle.Italic);
        symbolBoldFont = new System.Drawing.Font(
            "Segoe MDL2 Assets",
            toolStrip.Font.SizeInPoints,
            FontStyle.Bold);

        statusLabel = new ToolStripLabel {
            Name = "countLabel",
            Alignment = ToolStripItemAlignment.Right,
            ForeColor = Color.DimGray,
            Available = false
        };

        countLabel = new ToolStripLabel {
            Name = "searchLabel",
            Alignment = ToolStripItemAlignment.Right,
            Text = LocalizedStrings.SearchLabelText(),
            Font = italicFont,
            ForeColor = Color.DimGray,
        };

        searchTextBox = new ToolStripTextBox {
            Name = "searchBox",
            Alignment = ToolStripItemAlignment.Right,
            BorderStyle = BorderStyle.FixedSingle,
        };
        // The handlers are attached before the items go onto the strip, so no change made later is
        // missed.
        GetSearchTextBox().TextBox.PlaceholderText = LocalizedStrings.SearchPlaceholder();
        GetSearchTextBox().TextChanged += OnSearchTextChanged;
        GetSearchTextBox().KeyDown += OnSearchKeyDown;

        clearButton = new ToolStripButton {
            Name = "clearButton",
            Alignment = ToolStripItemAlignment.Right,
            DisplayStyle = ToolStripItemDisplayStyle.Text,
            Text = "\uE711",
            Font = symbolBoldFont,
            ToolTipText = LocalizedStrings.ClearSearchToolTip(),
            AutoToolTip = false,
            Available = false
        };
        GetClearButton().Click += OnClearButtonClick;

        // Without an image the button falls back to text display with a fixed caption; with one,
        // it shows only the image.
        caseSensitiveButton = new ToolStripButton {
            Name = "matchCaseButton",
            Alignment = ToolStripItemAlignment.Right,
            DisplayStyle = caseSensitiveImage != null
                ? ToolStripItemDisplayStyle.Image
                : ToolStripItemDisplayStyle.Text,
            Image = caseSensitiveImage,
            ImageScaling = ToolStripItemImageScaling.None,
            Text = caseSensitiveImage != null
                ? LocalizedStrings.MatchCaseText()
                : "Match Case",
            ToolTipText = LocalizedStrings.MatchCaseText(),
            AutoToolTip = false,
            CheckOnClick = true,
            Checked = caseSensitive,
        };
        GetCaseSensitiveButton().CheckedChanged += OnCaseSensitiveChanged;

        wholeWordButton = new ToolStripButton {
            Name = "highlightAll",
            Alignment = ToolStripItemAlignment.Right,
            DisplayStyle = ToolStripItemDisplayStyle.Text,
            Text = "All",
            Font = symbolBoldFont,
            ToolTipText = LocalizedStrings.WholeWordToolTip(),
            AutoToolTip = false,
            CheckOnClick = true,
        };
        GetWholeWordButton().CheckedChanged += OnWholeWordChanged;

        helpButton = new ToolStripDropDownButton {
            Name = "filterButton",
            Alignment = ToolStripItemAlignment.Right,
            DisplayStyle = ToolStripItemDisplayStyle.Text,
            Text = "\uE71C",
            Font = symbolBoldFont,
            ToolTipText = LocalizedStrings.SearchHelpToolTip(),
            AutoToolTip = false,
            ShowDropDownArrow = false,
        };
        // CreateHelpDropDown reads hostToolStrip, which is why that field is assigned first in the
        // constructor.
        GetHelpButton().DropDown = CreateHelpDropDown();

        ApplyScaledLayout();
        // When GetEvent finds no such event, the conditional call skips registration and the
        // layout keeps the scale applied just above.
        typeof(Control).GetEvent("DpiChangedAfterParent")?.AddEventHandler(hostToolStrip, new EventHandler(OnDpiChanged)); // Mono's WinForms lacks the event

        ToolStripItem[] items = {
            GetHelpButton(),
            GetWholeWordButton(),
            GetCaseSensitiveButton(),
            GetClearButton(),
            GetSearchTextBox(),
            GetCountLabel(),
            GetStatusLabel()
        };

        // Inserting at indexes 0 to 6 places the seven items ahead of anything already on the
        // strip, in the order of the array.
        for (int index = 0; index < items.Length; index++) {
            hostToolStrip.Items.Insert(index, items[index]);
        }

        // The timer is created last; text changes before this point cannot occur, because the box
        // is still empty and not shown.
        searchDelayTimer = new System.Windows.Forms.Timer { Interval = 250 };
        searchDelayTimer.Tick += OnTimerTick;
    }

    public ToolStripLabel GetStatusLabel() {
        return statusLabel;
    }

    public ToolStripLabel GetCountLabel() {
        return countLabel;
    }

    public ToolStripTextBox GetSearchTextBox() {
        return searchTextBox;
    }

    public ToolStripButton GetClearButton() {
        return clearButton;
    }

    public ToolStripButton GetCaseSensitiveButton() {
        return caseSensitiveButton;
    }

    public ToolStripButton GetWholeWordButton() {
        return wholeWordButton;
    }

    public ToolStripDropDownButton GetHelpButton() {
        return helpButton;
    }

    /// <summary>
    /// Reads the current list, builds a combined list and publishes it only if the field still
    /// holds what was read. If another thread swapped it in between, CompareExchange returns the
    /// newer value and the loop retries with it, so concurrent adds are not lost.
    /// </summary>
    public void AddSearchRequested(EventHandler handler) {
        EventHandler current = searchRequested;

        EventHandler expected;
        do {
            expected = current;
            EventHandler combined = (EventHandler)System.Delegate.Combine(expected, handler);
            current = Interlocked.CompareExchange(ref searchRequested, combined, expected);
        }
        while (current != expected);
    }

    /// <summary>
    /// Same retry loop as AddSearchRequested, using Delegate.Remove; removing a handler that is not
    /// subscribed leaves the list unchanged.
    /// </summary>
    public void RemoveSearchRequested(EventHandler handler) {
        EventHandler current = searchRequested;

        EventHandler expected;
        do {
            expected = current;
            EventHandler combined = (EventHandler)System.Delegate.Remove(expected, handler);
            current = Interlocked.CompareExchange(ref searchRequested, combined, expected);
        }
        while (current != expected);
    }

    public string GetSearchText() {
        return GetSearchTextBox().Text;
    }

    public bool IsWholeWordChecked() {
        return GetWholeWordButton().Checked;
    }

    public bool IsCaseSensitiveChecked() {
        return GetCaseSensitiveButton().Checked;
    }

    /// <summary>
    /// Picks one of three states. A non-empty errorMessage wins over the count; otherwise
    /// showMatchCount decides between a count and a hidden label. Each property goes through
    /// SetIfChanged, so a value that is already current is not written again.
    /// </summary>
    public void UpdateStatus(bool showMatchCount, int matchCount, string errorMessage) {
        if (disposed) {
            return;
        }

        bool hasError = !string.IsNullOrEmpty(errorMessage);

        SetIfChanged(
            GetSearchTextBox().BackColor,
            hasError ? ErrorBackColor : SystemColors.Window,
            SetSearchBoxBackColor);

        // A null tooltip is compared as an empty string, so clearing an already empty tooltip
        // performs no write.
        SetIfChanged(
            GetSearchTextBox().ToolTipText ?? string.Empty,
            hasError
                ? LocalizedStrings.SearchErrorText() + ": " + errorMessage
                : string.Empty,
            SetSearchBoxToolTip);

        if (hasError) {
            SetIfChanged(
                GetStatusLabel().Text ?? string.Empty,
                LocalizedStrings.SearchErrorText(),
                SetStatusErrorText);

            SetIfChanged(
                GetStatusLabel().ForeColor,
                ErrorForeColor,
                SetStatusErrorColor);

            GetStatusLabel().Available = true;
            return;
        }

        if (showMatchCount) {
            // A count of 1 uses its own string; any other value, 0 included, is formatted, so 3
            // becomes MatchCountFormat with 3 substituted.
            string text = matchCount == 1
                ? LocalizedStrings.OneMatchText()
                : string.Format(
                    LocalizedStrings.MatchCountFormat(),
                    matchCount);

            SetIfChanged(
                GetStatusLabel().Text ?? string.Empty,
                text,
                SetStatusMatchText);

            SetIfChanged(
                GetStatusLabel().ForeColor,
                Color.DimGray,
                SetStatusMatchColor);

            GetStatusLabel().Available = true;
            return;
        }

        // Neither error nor count: the text is emptied and the label hidden. The box colour and
        // tooltip were already reset above because hasError is false.
        SetIfChanged(
            GetStatusLabel().Text ?? string.Empty,
            string.Empty,
            ClearStatusText);

        GetStatusLabel().Available = false;
    }

    /// <summary>
    /// Compares with object.Equals, so boxed values such as Color are compared by value and a null
    /// current value counts as different from any non-null new value.
    /// </summary>
    private static void SetIfChanged<T>(
        T currentValue,
        T newValue,
        System.Action<T> setter) {

        if (!object.Equals(currentValue, newValue)) {
            setter(newValue);
        }
    }

    /// <summary>
    /// Stopping the timer first means a pending debounced tick cannot raise a second request for
    /// the same change. The delegate is read once, so a subscriber removed mid-call does not cause
    /// a null invocation.
    /// </summary>
    public void RaiseSearchRequested() {
        if (disposed) {
            return;
        }

        searchDelayTimer.Stop();
        searchRequested?.Invoke(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// The flag is set before any release, so UpdateStatus and RaiseSearchRequested called during
    /// or after disposal return at once; a second Dispose is a no-op.
    /// </summary>
    public void Dispose() {
        if (disposed) {
            return;
        }

        disposed = true;
        searchDelayTimer.Stop();
        searchDelayTimer.Dispose();
        GetHelpButton().DropDown?.Dispose();
        // The items may stay in the host strip, so they fall back to the strip's font first.
        GetCountLabel().ResetFont();
        GetWholeWordButton().ResetFont();
        GetClearButton().ResetFont();
        GetHelpButton().ResetFont();
        // The fonts are released only after the items stop referring to them.
        italicFont.Dispose();
        symbolBoldFont.Dispose();
        helpTitleFont?.Dispose();
        helpSymbolFont?.Dispose();
    }

    private void OnSearchTextChanged(object sender, System.EventArgs e) {
        // The clear button is shown only while there is text to clear.
        GetClearButton().Available = GetSearchTextBox().TextLength > 0;

        // Stop followed by Start restarts the full interval, so keystrokes 100 ms apart keep
        // postponing the tick until 250 ms pass without a change.
        searchDelayTimer.Stop();
        searchDelayTimer.Start();
    }

    private void OnSearchKeyDown(object sender, KeyEventArgs e) {
        // Escape is handled only when there is text; with an empty box the key is left for other
        // handlers.
        if (e.KeyCode == Keys.Escape && GetSearchTextBox().TextLength > 0) {
            e.SuppressKeyPress = true;
            e.Handled = true;
            // Clear fires TextChanged, which starts the timer; the RaiseSearchRequested call on
            // the next line stops it again, so only one request results.
            GetSearchTextBox().Clear();
            RaiseSearchRequested();
            return;
        }

        // Enter runs the search at once instead of waiting for the timer, and suppressing the key
        // keeps it from reaching the text box.
        if (e.KeyCode == Keys.Enter) {
            e.SuppressKeyPress = true;
            e.Handled = true;
            RaiseSearchRequested();
        }
    }

    /// <summary>
    /// Sets the box width and every item margin and padding from logical values through
    /// ScaleToolbar. It is run once from the constructor and again on each DPI change of the host
    /// strip.
    /// </summary>
    private void ApplyScaledLayout() {
        GetSearchTextBox().Size = new System.Drawing.Size(ScaleToolbar(220), GetSearchTextBox().Height);
        GetStatusLabel().Margin = new Padding(
            ScaleToolbar(6),
            ScaleToolbar(1),
            0,
            ScaleToolbar(2));
        GetCountLabel().Margin = new Padding(
            ScaleToolbar(10),
            ScaleToolbar(1),
            ScaleToolbar(2),
            ScaleToolbar(2));
        GetSearchTextBox().Margin = new Padding(ScaleToolbar(1), 0, ScaleToolbar(1), 0);
        GetClearButton().Margin = new Padding(
            0,
            ScaleToolbar(1),
            0,
            ScaleToolbar(2));
        GetClearButton().Padding = new Padding(
            ScaleToolbar(3),
            0,
            ScaleToolbar(3),
            0);
        GetCaseSensitiveButton().Margin = new Padding(
            ScaleToolbar(4),
            ScaleToolbar(1),
            0,
            ScaleToolbar(2));
        GetWholeWordButton().Margin = new Padding(
            ScaleToolbar(1),
            ScaleToolbar(1),
            0,
            ScaleToolbar(2));
        GetHelpButton().Margin = new Padding(
            ScaleToolbar(1),
            ScaleToolbar(1),
            ScaleToolbar(4),
            ScaleToolbar(2));
    }

    /// <summary>
    /// Builds a pop-up with one column and two auto-sized rows, title above help text, hosted in a
    /// ToolStripControlHost. Its two fonts are derived from the host strip's font at call time and
    /// kept in fields so Dispose can release them.
    /// </summary>
    private ToolStripDropDown CreateHelpDropDown() {
        helpTitleFont = new System.Drawing.Font(hostToolStrip.Font, FontStyle.Bold);
        helpSymbolFont = new System.Drawing.Font("Segoe MDL2 Assets", hostToolStrip.Font.SizeInPoints);

        // UseMnemonic is off on both labels, so an ampersand in the localized text is drawn as
        // itself.
        Label titleLabel = new Label {
            AutoSize = true,
            UseMnemonic = false,
            Text = LocalizedStrings.SearchHelpTitle(),
            Font = helpTitleFont,
            Margin = new Padding(0, 0, 0, ScaleHelp(6)),
        };

        Label textLabel = new Label {
            AutoSize = true,
            UseMnemonic = false,
            Text = LocalizedStrings.SearchHelpText(),
            Font = helpSymbolFont,
            Margin = Padding.Empty,
        };

        TableLayoutPanel panel = new TableLayoutPanel {
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            ColumnCount = 1,
            RowCount = 2,
            Padding = new Padding(ScaleHelp(10)),
            BackColor = SystemColors.Window,
            Margin = Padding.Empty,
            ColumnStyles = { new ColumnStyle(SizeType.AutoSize) },
            RowStyles = {
                new RowStyle(SizeType.AutoSize),
                new RowStyle(SizeType.AutoSize)
            },
            Controls = {
                { titleLabel, 0, 0 },
                { textLabel, 0, 1 }
            }
        };

        ToolStripControlHost host = new ToolStripControlHost(panel) {
            AutoSize = true,
            Margin = Padding.Empty,
            Padding = Padding.Empty
        };

        return new System.Windows.Forms.ToolStripDropDown {
            Padding = Padding.Empty,
            AutoSize = true,
            Items = { host }
        };
    }

    private void OnClearButtonClick(object sender, System.EventArgs e) {
        // Clearing fires TextChanged and starts the timer; RaiseSearchRequested stops it, and
        // focus returns to the box for new input.
        GetSearchTextBox().Clear();
        RaiseSearchRequested();
        GetSearchTextBox().Focus();
    }

    /// <summary>
    /// Toggle changes bypass the timer because CheckOnClick already committed the new state.
    /// </summary>
    private void OnCaseSensitiveChanged(object sender, System.EventArgs e) {
        RaiseSearchRequested();
    }

    private void OnWholeWordChanged(object sender, System.EventArgs e) {
        RaiseSearchRequested();
    }

    private void OnDpiChanged(object sender, System.EventArgs e) {
        ApplyScaledLayout();
    }

    private void OnTimerTick(object sender, System.EventArgs e) {
        RaiseSearchRequested();
    }

    private void SetSearchBoxBackColor(Color color) {
        GetSearchTextBox().BackColor = color;
    }

    private void SetSearchBoxToolTip(string text) {
        GetSearchTextBox().ToolTipText = text;
    }

    private void SetStatusErrorText(string text) {
        GetStatusLabel().Text = text;
    }

    private void SetStatusErrorColor(Color color) {
        GetStatusLabel().ForeColor = color;
    }

    private void SetStatusMatchText(string text) {
        GetStatusLabel().Text = text;
    }

    private void SetStatusMatchColor(Color color) {
        GetStatusLabel().ForeColor = color;
    }

    private void ClearStatusText(string text) {
        GetStatusLabel().Text = text;
    }

    /// <summary>
    /// Both scaling helpers convert through the host strip, so they follow the strip's DPI.
    /// </summary>
    private int ScaleToolbar(int value) {
        return DpiScaling.LogicalToDeviceUnits(hostToolStrip, value);
    }

    private int ScaleHelp(int value) {
        return DpiScaling.LogicalToDeviceUnits(hostToolStrip, value);
    }
}
