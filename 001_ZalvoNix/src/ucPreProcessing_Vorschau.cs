/*
 * Shows a read-only, line-by-line report of what the bound profile does, and can work it out
 * against a sample file picked in the combo box. ApplyProfile first renders the report without a
 * sample. It then starts a background load that builds a preview on a worker task and posts the
 * resulting entries back to the UI thread through _CompletePreviewLoad, where a load id drops
 * results that are no longer current. LoadSections(List) is where all rendering happens: it stores
 * the entries, writes them with a font and colour per entry kind, and records where each line
 * starts, so mouse clicks can be mapped back to an entry and passed to the host form. Results that
 * finish, and loads requested, before the control has a handle are held until OnHandleCreated.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Screenshot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using ZalvoNix.Interfaces;
using ZalvoNix.Settings.Forms.Profiles;

/// <summary>
/// Detailed preview of the outcomes of the current profile.
/// </summary>
public sealed class ucPreProcessing_Vorschau : UserControl, IProfileProcessor
{
    #region Variables & Constants

    /// <summary>
    /// Win32 edit-control message that sets the formatting rectangle; _ApplyTextMargins sends it to
    /// give the text inner margins.
    /// </summary>
    private const int EM_SETRECT = 179;

    /// <summary>
    /// Text colour for Error entries in LoadSections.
    /// </summary>
    private static readonly System.Drawing.Color _ErrorColor
        = System.Drawing.Color.FromArgb(160, 0, 0);
    /// <summary>
    /// Text colour for Folder entries in LoadSections.
    /// </summary>
    private static readonly System.Drawing.Color _FolderColor
        = System.Drawing.Color.FromArgb(0, 110, 0);
    /// <summary>
    /// Colour of the one-pixel outline drawn by Ppnl_Paint around the text box.
    /// </summary>
    private static readonly System.Drawing.Color _BorderColor
        = System.Drawing.Color.FromArgb(217, 217, 217);

    private readonly PreViewRichEdit cre_PreProcessingOutcomePreView;
    private readonly Panel pnlBorder;
    private readonly Label lbl_Beispieldokument;
    private readonly ComboBox cmb_PreViewDocument;
    private readonly Button btn_Preview;
    private readonly Button btn_Copy;
    private readonly Label lbl_Status;
    /// <summary>
    /// One-shot timer that puts the line summary back into the status label 2.5 seconds after a
    /// copy.
    /// </summary>
    private readonly System.Windows.Forms.Timer _RefreshTimer;

    /// <summary>
    /// Bold version of the text box font, used for Normal entries; created on the first render and
    /// disposed in Dispose.
    /// </summary>
    private System.Drawing.Font? _FatFont;
    private Profile? _Profile = null;
    /// <summary>
    /// True while _FillSampleCombo rebuilds the combo box, so the SelectedIndexChanged events it
    /// raises do not start loads.
    /// </summary>
    private bool _Switching;
    /// <summary>
    /// Set by ApplyProfile when a load is wanted; OnHandleCreated checks it, and _LoadPreview and
    /// RefreshPreview clear it.
    /// </summary>
    private bool _NeedsLoad;
    /// <summary>
    /// Incremented by each background load, by RefreshPreview and by Dispose. A finished load
    /// applies its entries only while its captured id still equals this value. Example: load 3 is
    /// running when another sample is picked and load 4 starts; when load 3 finishes, 3 != 4, so
    /// its entries are ignored.
    /// </summary>
    private int _PreviewLoadId;
    /// <summary>
    /// Volatile because _CompletePreviewLoad can clear it on the worker thread while
    /// WaitUntilPreviewReady polls it on the UI thread.
    /// </summary>
    private volatile bool _PreviewInProgress;
    /// <summary>
    /// Entries that finished while the control had no handle; OnHandleCreated renders them and
    /// clears this field.
    /// </summary>
    private List<ItemTag>? _PendingPreview;
    /// <summary>
    /// Text offset at which each entry's line starts, at the same index as in _Entries; filled by
    /// LoadSections and searched by _LineIndexAt.
    /// </summary>
    private readonly List<int> _LineStartOffsets = new List<int>();
    /// <summary>
    /// Where the mouse button last went down in the text box; compared on mouse up to tell a click
    /// from a drag.
    /// </summary>
    private Point _MouseDownLocation = Point.Empty;
    private List<ItemTag> _Entries = new List<ItemTag>();
    /// <summary>
    /// Full paths of the sample files, at the same index as the combo items, which show only file
    /// names. With no samples, the combo holds one placeholder item and this list stays empty.
    /// </summary>
    private readonly List<string> _ExamplePaths = new List<string>();

    #endregion

    #region Constructors

    /// <summary>
    /// Builds and lays out the editor tab.
    /// </summary>
    public ucPreProcessing_Vorschau()
    {
        this.AutoScaleMode = AutoScaleMode.Inherit;
        this.Dock = DockStyle.Fill;

        // Two rows: the toolbar sizes to its content and the text box area takes the remaining
        // height.
        var cLayout = new TableLayoutPanel
        {
            Dock = DockStyle.Fill,
            ColumnCount = 1,
            RowCount = 2,
            Margin = new Padding(0),
        };
        _ = cLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        _ = cLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        _ = cLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

        var cToolbar = new TableLayoutPanel
        {
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            ColumnCount = 5,
            RowCount = 1,
            Dock = DockStyle.Top,
            Margin = new Padding(0, 0, 0, 6),
        };
        // The label, the combo box and the two buttons size to their content; the last column, at
        // 100 percent, gives the status label the rest of the width.
        for (int i = 0; i < 4; i++)
            _ = cToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        _ = cToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

        this.lbl_Beispieldokument = new Label
        {
            Name = "lbl_Beispieldokument",
            Text = LocalizedStrings.LocalizedString50() + ":",
            AutoSize = true,
            Anchor = AnchorStyles.Left,
            TextAlign = ContentAlignment.MiddleLeft,
            Margin = new Padding(0, 0, 6, 0),
        };
        this.cmb_PreViewDocument = new ComboBox
        {
            Name = "cmb_PreViewDocument",
            DropDownStyle = ComboBoxStyle.DropDownList,
            Anchor = AnchorStyles.Left,
            Width = DpiScaling.LogicalToDeviceUnits(this, 260),
            Margin = new Padding(0, 0, 8, 0),
        };
        this.cmb_PreViewDocument.SelectedIndexChanged += Pcmb_PreViewDocument_SelectedIndexChanged;
        var pBtnPreview = new Button
        {
            Name = "btn_Preview",
            Text = LocalizedStrings.AnzeigenUndAlsTextSpeichern(),
            AutoSize = true,
            Padding = new Padding(10, 2, 10, 2),
            Margin = new Padding(0, 0, 8, 0),
        };
        pBtnPreview.UseVisualStyleBackColor = true;
        this.btn_Preview = pBtnPreview;
        this.btn_Preview.Click += Pbtn_Preview_Click;
        var pBtnCopy = new Button
        {
            Name = "btn_Copy",
            Text = LocalizedStrings.InAblageKopieren(),
            AutoSize = true,
            Padding = new Padding(10, 2, 10, 2),
            Margin = new Padding(0, 0, 12, 0),
        };
        pBtnCopy.UseVisualStyleBackColor = true;
        this.btn_Copy = pBtnCopy;
        this.btn_Copy.Click += Pbtn_Copy_Click;
        this.lbl_Status = new Label
        {
            Name = "lbl_Status",
            AutoSize = true,
            Anchor = AnchorStyles.Left,
            TextAlign = ContentAlignment.MiddleLeft,
            Margin = new Padding(0),
        };

        cToolbar.Controls.Add(this.lbl_Beispieldokument, 0, 0);
        cToolbar.Controls.Add(this.cmb_PreViewDocument, 1, 0);
        cToolbar.Controls.Add(this.btn_Preview, 2, 0);
        cToolbar.Controls.Add(this.btn_Copy, 3, 0);
        cToolbar.Controls.Add(this.lbl_Status, 4, 0);

        // The text box sits inside pnlBorder, whose one-pixel padding leaves room for the border
        // painted around it.
        this.cre_PreProcessingOutcomePreView = new PreViewRichEdit
        {
            Name = "cre_PreProcessingOutcomePreView",
            Dock = DockStyle.Fill,
            ReadOnly = true,
            BorderStyle = BorderStyle.None,
            BackColor = SystemColors.Window,
            DetectUrls = false,
            WordWrap = true,
            Margin = new Padding(0),
        };
        this.cre_PreProcessingOutcomePreView.HandleCreated += Pcre_PreProcessingOutcomePreView_HandleCreated;
        this.cre_PreProcessingOutcomePreView.Resize += Pcre_PreProcessingOutcomePreView_Resize;
        this.cre_PreProcessingOutcomePreView.MouseDown += Pcre_PreProcessingOutcomePreView_MouseDown;
        this.cre_PreProcessingOutcomePreView.MouseUp += Pcre_PreProcessingOutcomePreView_MouseUp;
        this.cre_PreProcessingOutcomePreView.MouseMove += Pcre_PreProcessingOutcomePreView_MouseMove;
        this.cre_PreProcessingOutcomePreView.MouseLeave += Pcre_PreProcessingOutcomePreView_MouseLeave;

        this.pnlBorder = new Panel
        {
            Name = "pnlBorder",
            Dock = DockStyle.Fill,
            BackColor = SystemColors.Window,
            Padding = new Padding(1),
            Margin = new Padding(0),
        };
        this.pnlBorder.Paint += Ppnl_Paint;
        this.pnlBorder.Resize += Ppnl_Resize;
        this.pnlBorder.Controls.Add(this.cre_PreProcessingOutcomePreView);

        cLayout.Controls.Add(cToolbar, 0, 0);
        cLayout.Controls.Add(this.pnlBorder, 0, 1);

        this.Controls.Add(cLayout);

        // Not started here; only _CopyPreviewText starts it.
        _RefreshTimer = new System.Windows.Forms.Timer
        {
            Interval = 2500
        };

        this._RefreshTimer.Tick += P_RefreshTimer_Tick;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Binds the editor to a profile and schedules a preview load.
    /// </summary>
    /// <param name="pcurProfile">The profile to preview.</param>
    /// <returns>Nothing.</returns>
    public void ApplyProfile(Profile pcurProfile)
    {
        // _FillSampleCombo runs first, so a sample path that the new profile shares with the old
        // one stays selected. Its selection changes do not start a load, because _Switching is
        // set.
        _Profile = pcurProfile;
        _FillSampleCombo();
        // Renders the report without sample results straight away, so the box is not empty while
        // the background load runs.
        LoadSections(_Profile == null ? new List<ItemTag>() : ProfileReportBuilder.BuildProfileLines(
            _Profile, _CanLoadPreview(), null, ClientProfiles.Instance?.UserProfiles?.List, _IsInitialSetup()));
        _NeedsLoad = true;

        // Without a handle, _NeedsLoad makes OnHandleCreated start the load later.
        if (IsHandleCreated)
        {
            _LoadPreview();
        }
    }

    /// <summary>
    /// Shows a preview that was finished before the handle existed and starts a pending load.
    /// </summary>
    /// <param name="e">The event data.</param>
    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);

        // Results that are held back are shown before any new load starts, so the loading status
        // set by _LoadPreview is not overwritten.
        if (this._PendingPreview != null)
        {
            var lstPending = this._PendingPreview;
            this._PendingPreview = null;
            this.LoadSections(lstPending);
        }

        if (this._NeedsLoad)
        {
            this._LoadPreview();
        }
    }

    /// <summary>
    /// Does nothing for this editor.
    /// </summary>
    /// <param name="pcurProfile">The profile.</param>
    /// <returns>Nothing.</returns>
    public void ResetProfile(Profile pcurProfile)
    {
    }

    /// <summary>
    /// Participates in profile validation.
    /// </summary>
    /// <param name="pcurProfile">The selected profile.</param>
    /// <returns>Always valid.</returns>
    public bool IsProfileValid(Profile pcurProfile)
    {
        // Returns true in every case, so this editor never blocks validation.
        return true;
    }

    /// <summary>
    /// Passes the label name through unchanged.
    /// </summary>
    /// <param name="pstrName">The label name.</param>
    /// <returns>The given name.</returns>
    public string FormatLabel(string pstrName)
    {
        return pstrName;
    }

    /// <summary>
    /// Gets the entries currently shown.
    /// </summary>
    /// <returns>The shown entries.</returns>
    public IReadOnlyList<ItemTag> GetSections()
    {
        // Returns the list object currently held. Each render replaces the field with another
        // list, so a caller that keeps this result keeps the older list.
        return this._Entries;
    }

    /// <summary>
    /// Gets the shown entries as plain text.
    /// </summary>
    /// <returns>The preview text.</returns>
    public string GetPlainText()
    {
        return ProfileReportBuilder.FormatLines(this._Entries);
    }

    /// <summary>
    /// Gets the selected sample file path.
    /// </summary>
    /// <returns>The selected sample path, or null when no sample is available.</returns>
    public string? GetSelectedExamplePath()
    {
        // The upper bound also covers the placeholder case, where index 0 is selected but
        // _ExamplePaths is empty.
        return this.cmb_PreViewDocument.SelectedIndex < 0
            || this.cmb_PreViewDocument.SelectedIndex >= this._ExamplePaths.Count
            ? null
            : this._ExamplePaths[this.cmb_PreViewDocument.SelectedIndex];
    }

    /// <summary>
    /// True from the start of _LoadPreview until the result is applied or dropped; RefreshPreview
    /// also clears it.
    /// </summary>
    public bool IsRenderingInProgress()
    {
        return _PreviewInProgress;
    }

    /// <summary>
    /// Polls the flag every 50 ms and pumps the message loop with DoEvents, so the BeginInvoke
    /// posted by _CompletePreviewLoad can run when this is called on the UI thread. Other queued UI
    /// events can also run during the wait. Returns false on timeout; a timeout of zero or less
    /// returns at once. Example: 1000 ms allows about 20 polls.
    /// </summary>
    public bool WaitUntilPreviewReady(
        int pintTimeoutMs)
    {
        var objWatch = System.Diagnostics.Stopwatch.StartNew();

        while (_PreviewInProgress && objWatch.ElapsedMilliseconds < pintTimeoutMs)
        {
            Application.DoEvents();

            System.Threading.Thread.Sleep(50);
        }

        return !_PreviewInProgress;
    }

    /// <summary>
    /// Renders the preview for the selected sample synchronously.
    /// </summary>
    /// <returns>Nothing.</returns>
    public void RefreshPreview()
    {
        // Incrementing the load id means any background load that is still running is dropped when
        // it completes. Clearing the flag lets LoadSections update the status label.
        this._NeedsLoad = false;
        this._PreviewLoadId++;
        this._PreviewInProgress = false;
        this.btn_Preview.Enabled = this._ExamplePaths.Count > 0;

        var strPath = this.GetSelectedExamplePath();

        if (this._Profile == null)
        {
            return;
        }

        // Builds the preview on the calling thread, with neither the OCR provider nor the text
        // callback that _LoadPreview passes.
        PreProcessingPreview? pobjPreview = strPath == null
            ? null
            : PreProcessingPreview.Create(this._Profile, strPath, null, null, ClientProfiles.Instance?.UserProfiles?.List);

        this.LoadSections(ProfileReportBuilder.BuildProfileLines(
            this._Profile,
            _CanLoadPreview(),
            pobjPreview,
            ClientProfiles.Instance?.UserProfiles?.List,
            this._IsInitialSetup()));
    }

    /// <summary>
    /// False while the screenshot manager is active. The result is the second argument of every
    /// BuildProfileLines call except the error fallback, which passes true.
    /// </summary>
    private static bool _CanLoadPreview()
    {
        return !ScreenshotManager.Instance.IsActive;
    }

    private bool _IsInitialSetup()
    {
        // False when no host form is found.
        return ParentFormSearchProvider.GetOcrHostForm(this)?.IsInitialSetup() ?? false;
    }

    /// <summary>
    /// Rebuilds the entry list from the bound profile without a sample.
    /// </summary>
    /// <returns>Nothing.</returns>
    public void LoadSections()
    {
        // Renders the same report as the first render in ApplyProfile, without changing any load
        // state.
        this.LoadSections(this._Profile == null
            ? new List<ItemTag>()
            : ProfileReportBuilder.BuildProfileLines(
                this._Profile,
                _CanLoadPreview(),
                null,
                ClientProfiles.Instance?.UserProfiles?.List,
                this._IsInitialSetup()));
    }

    /// <summary>
    /// Returns the details of the entry at the given point.
    /// </summary>
    /// <param name="pobjPoint">A client point in the preview text box.</param>
    /// <returns>The entry details, or null over empty text.</returns>
    public ItemWithIndex? GetSectionAt(System.Drawing.Point pobjPoint)
    {
        // Used by MouseMove to decide whether to show the hand cursor.
        var idx = this._LineIndexAt(pobjPoint);

        if (idx < 0 || idx >= this._Entries.Count)
        {
            return null;
        }

        return this._Entries[idx].GetDetails();
    }

    /// <summary>
    /// Returns false for an index outside the shown entries, or when the entry cannot be forwarded
    /// to the host form.
    /// </summary>
    public bool NavigateToHeaderSearchEntry(
        int pintIndex)
    {
        return pintIndex >= 0
            && pintIndex < this._Entries.Count
            && this._SelectScopedSearchEntry(this._Entries[pintIndex].GetDetails());
    }

    #endregion

    #region Private methods

    private bool _SelectScopedSearchEntry(
        ItemWithIndex? pobjDetails)
    {
        if (pobjDetails == null)
        {
            return false;
        }

        // Navigation is handled by the host form's HandleTaskAction; the result is false when
        // there are no details or no host form.
        ProfileSettingsForm? objForm = ParentFormSearchProvider.GetOcrHostForm(this);

        if (objForm == null)
        {
            return false;
        }

        objForm.HandleTaskAction(pobjDetails);
        return true;
    }

    /// <summary>
    /// Finds the index of the entry whose line lies under the given point.
    /// </summary>
    /// <param name="pobjPoint">A client point in the preview text box.</param>
    /// <returns>The entry index, or -1.</returns>
    private int _LineIndexAt(System.Drawing.Point pobjPoint)
    {
        // GetCharIndexFromPosition needs a handle and some text, so without either of them, or
        // without recorded lines, no entry can be hit.
        if (this._LineStartOffsets.Count == 0
            || this.cre_PreProcessingOutcomePreView.TextLength == 0
            || !this.cre_PreProcessingOutcomePreView.IsHandleCreated)
        {
            return -1;
        }

        // The nearest character is returned even for points below the last line. The check below
        // therefore treats points more than 1.5 font heights under that character's top as empty
        // space. Example: font height 16 and character top 200 give a hit only up to Y 224.
        var intCharIndex = this.cre_PreProcessingOutcomePreView.GetCharIndexFromPosition(pobjPoint);
        var objCharPosition = this.cre_PreProcessingOutcomePreView.GetPositionFromCharIndex(intCharIndex);

        if (pobjPoint.Y > objCharPosition.Y + this.cre_PreProcessingOutcomePreView.Font.Height * 1.5)
        {
            return -1;
        }

        // Takes the last line start that does not pass the character. Example: offsets [0, 12, 30]
        // and character 20 give entry 1. Wrapped text and the blank separator lines map to the
        // entry that comes before them.
        return this._LineStartOffsets.FindLastIndex(offset => offset <= intCharIndex);
    }

    /// <summary>
    /// Navigates to the entry under a plain left click.
    /// </summary>
    /// <param name="e">The mouse data.</param>
    /// <returns>Nothing.</returns>
    private void _NavigateToHeaderAt(MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
        {
            return;
        }

        // Movement of more than 3 pixels on either axis, or any selected text, counts as a drag or
        // a selection, so nothing is navigated.
        if (Math.Abs(e.X - this._MouseDownLocation.X) > 3
            || Math.Abs(e.Y - this._MouseDownLocation.Y) > 3
            || this.cre_PreProcessingOutcomePreView.SelectionLength > 0)
        {
            return;
        }

        var idx = this._LineIndexAt(e.Location);

        if (idx >= 0 && idx < this._Entries.Count)
        {
            _ = this._SelectScopedSearchEntry(this._Entries[idx].GetDetails());
        }
    }

    /// <summary>
    /// Rebuilds the sample file combo box from the profile examples.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void _FillSampleCombo()
    {
        // The current path is read before the lists are cleared, so the same sample can be
        // selected again afterwards.
        var objSelectedPath = this.GetSelectedExamplePath();
        // Reset in finally, so an exception does not leave selection changes ignored for good.
        this._Switching = true;

        try
        {
            this._ExamplePaths.Clear();
            this.cmb_PreViewDocument.Items.Clear();

            // A null example list counts as empty, and blank paths are skipped, so every combo
            // item has a matching path.
            var enuExamplePaths = (this._Profile?.ExampleFiles ?? new List<string>()).Where(p => !string.IsNullOrWhiteSpace(p));

            foreach (var path in enuExamplePaths)
            {
                this._ExamplePaths.Add(path);
                _ = this.cmb_PreViewDocument.Items.Add(System.IO.Path.GetFileName(path));
            }

            if (this._ExamplePaths.Count == 0)
            {
                _ = this.cmb_PreViewDocument.Items.Add(LocalizedStrings.LocalizedString51());
                this.cmb_PreViewDocument.SelectedIndex = 0;
                this.cmb_PreViewDocument.Enabled = false;
                this.btn_Preview.Enabled = false;
                return;
            }

            this.cmb_PreViewDocument.Enabled = true;
            this.btn_Preview.Enabled = true;

            // Prefers the previously selected path, compared without regard to case.
            var intPreferredSampleIndex = objSelectedPath != null
                ? this._ExamplePaths.FindIndex(path => string.Equals(path, objSelectedPath, StringComparison.OrdinalIgnoreCase))
                : -1;

            if (intPreferredSampleIndex < 0)
            {
                // Otherwise takes the first file that exists; FindIndex returns -1 when none
                // exists, and Math.Max turns that into 0. Example: [missing, existing] gives 1,
                // and two missing files give 0.
                intPreferredSampleIndex = Math.Max(0, this._ExamplePaths.FindIndex(path => System.IO.File.Exists(path)));
            }

            this.cmb_PreViewDocument.SelectedIndex = intPreferredSampleIndex;
        }
        finally
        {
            this._Switching = false;
        }
    }

    /// <summary>
    /// Loads the selected sample in the background and renders the stage outcomes.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void _LoadPreview()
    {
        // Cleared before the early return, so a load with no profile or no sample is not tried
        // again when the handle is created.
        this._NeedsLoad = false;

        var strPath = this.GetSelectedExamplePath();

        if (this._Profile == null || strPath == null)
        {
            return;
        }

        // The incremented id is captured so _CompletePreviewLoad can tell whether this load is
        // still the latest one.
        var intLoadId = ++this._PreviewLoadId;
        this._PreviewInProgress = true;
        this.btn_Preview.Enabled = false;
        this.lbl_Status.Text = LocalizedStrings.VorschauWirdGeladen();

        Profile objProfileCopy;

        try
        {
            // The worker uses the copy from Serializer.GetObjectCopy; if copying throws, the error
            // is logged and the bound profile itself is used.
            objProfileCopy = Serializer.GetObjectCopy<Profile>(this._Profile);
        }
        catch (Exception objException)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(objException, string.Empty));
            objProfileCopy = this._Profile;
        }

        // The host form, OCR provider, translated text, client list and setup flag are obtained on
        // the calling thread, and only the results are captured by the worker.
        var objHostForm = ParentFormSearchProvider.GetOcrHostForm(this);
        var objOcrProvider = objHostForm?.GetTempOcrProvider();
        string? strPreviewText = null;

        try
        {
            // A failed translation is logged and leaves the text null; the load still goes on.
            strPreviewText = objHostForm?.TranslateOcrText(strPath);
        }
        catch (Exception objException)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(objException, string.Empty));
        }

        // ToList gives the worker its own list of clients to enumerate.
        var clients = ClientProfiles.Instance?.UserProfiles?.List?.ToList();
        var blnIsInitialSetup = this._IsInitialSetup();

        _ = Task.Run(() =>
        {
            List<ItemTag> entries;

            try
            {
                // The callback returns the translated text only for the selected sample path,
                // compared without regard to case, and null for any other path.
                var objPreview = PreProcessingPreview.Create(
                    objProfileCopy,
                    strPath,
                    objOcrProvider,
                    p => !string.Equals(p, strPath, StringComparison.OrdinalIgnoreCase)
                        ? null
                        : strPreviewText,
                    clients);

                entries = ProfileReportBuilder.BuildProfileLines(
                    objProfileCopy, _CanLoadPreview(), objPreview, clients, blnIsInitialSetup);
            }
            catch (Exception objException)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(objException, string.Empty));

                entries = ProfileReportBuilder.BuildProfileLines(objProfileCopy, true, null, null, false);

                entries.Add(new ItemTag(
                    EntryKind.Error, 0,
                    SharedGlobalStrings.VorschauNichtMöglich + Environment.NewLine + (objException.InnerException ?? objException).Message));
            }

            // Both branches reach this call, so every started load reports back.
            this._CompletePreviewLoad(intLoadId, entries);
        });
    }

    /// <summary>
    /// Hands a finished background preview to the UI thread.
    /// </summary>
    /// <param name="pintLoadId">The load the entries belong to.</param>
    /// <param name="pobjEntries">The rendered entries.</param>
    /// <returns>Nothing.</returns>
    private void _CompletePreviewLoad(
        int pintLoadId,
        List<ItemTag> pobjEntries)
    {
        // Runs on the worker thread.
        try
        {
            // A disposed control only clears the flag, so waiters stop.
            if (this.IsDisposed)
            {
                this._PreviewInProgress = false;
                return;
            }

            // BeginInvoke moves the rendering onto the UI thread. The delegate checks the id and
            // disposal again, because a newer load or Dispose may come before it runs.
            if (this.IsHandleCreated)
            {
                _ = this.BeginInvoke(new Action(() =>
                {
                    if (pintLoadId != this._PreviewLoadId || this.IsDisposed)
                    {
                        return;
                    }

                    this._PreviewInProgress = false;
                    this.btn_Preview.Enabled = this._ExamplePaths.Count > 0;
                    this.LoadSections(pobjEntries);
                }));
            }
            else
            {
                // Without a handle, the entries are held for OnHandleCreated.
                this._PendingPreview = pobjEntries;
                this._PreviewInProgress = false;
            }
        }
        catch (ObjectDisposedException)
        {
            this._PreviewInProgress = false;
        }
        catch (InvalidOperationException)
        {
            this._PreviewInProgress = false;
        }
    }

    /// <summary>
    /// Stores the entries and renders them in the text box.
    /// </summary>
    /// <param name="pobjEntries">The entries to show.</param>
    /// <returns>Nothing.</returns>
    private void LoadSections(
        List<ItemTag>? pobjEntries)
    {
        // A null argument is stored as an empty list.
        this._Entries = pobjEntries ?? new List<ItemTag>();

        if (this._FatFont == null)
        {
            this._FatFont = new System.Drawing.Font(this.cre_PreProcessingOutcomePreView.Font, FontStyle.Bold);
        }

        // Text and line offsets are cleared together, so the offsets always match the text.
        this.cre_PreProcessingOutcomePreView.SuspendLayout();
        this.cre_PreProcessingOutcomePreView.Clear();
        this._LineStartOffsets.Clear();

        var blnFirst = true;

        foreach (var entry in this._Entries)
        {
            // No separator comes before the first entry; a Normal entry gets a blank line before
            // it, and any other kind gets a single line break.
            if (!blnFirst)
            {
                this.cre_PreProcessingOutcomePreView.AppendText(
                    entry.GetGroup() == EntryKind.Normal
                        ? Environment.NewLine + Environment.NewLine
                        : Environment.NewLine);
            }

            blnFirst = false;

            // Font and colour are set as the selection format at the end of the text, so the text
            // appended next takes them on.
            this.cre_PreProcessingOutcomePreView.SelectionFont = entry.GetGroup() == EntryKind.Normal
                ? this._FatFont
                : this.cre_PreProcessingOutcomePreView.Font;

            this.cre_PreProcessingOutcomePreView.SelectionColor = entry.GetGroup() == EntryKind.Error
                ? _ErrorColor
                : entry.GetGroup() == EntryKind.DepthNotUsed
                    ? System.Drawing.SystemColors.GrayText
                    : entry.GetGroup() == EntryKind.Folder
                        ? _FolderColor
                        : System.Drawing.SystemColors.WindowText;

            // Four spaces per index level; example: index 2 gives 8 spaces.
            var strIndent = new string(' ', entry.GetIndex() * 4);
            var strPrefix = entry.GetGroup() == EntryKind.Error ? "\uD83D\uDCC2 " : string.Empty;

            // Recorded before appending, so the offset points at the first indent character and
            // the separators belong to the entry before.
            this._LineStartOffsets.Add(this.cre_PreProcessingOutcomePreView.TextLength);
            this.cre_PreProcessingOutcomePreView.AppendText(strIndent + strPrefix + entry.GetLabel());
        }

        // Leaves nothing selected, since a selection would stop _NavigateToHeaderAt from acting on
        // a click.
        this.cre_PreProcessingOutcomePreView.Select(0, 0);
        this.cre_PreProcessingOutcomePreView.ResumeLayout();
        this._ApplyTextMargins();
        this._UpdateStatusLabel();
    }

    /// <summary>
    /// Shows the line summary unless a preview is still loading.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void _UpdateStatusLabel()
    {
        // Keeps the loading text set by _LoadPreview until the result has been applied.
        if (this._PreviewInProgress)
        {
            return;
        }

        this.lbl_Status.Text = ProfileReportBuilder.GetLineKindLabel(ProfileReportBuilder.CountLines(this._Entries));
    }

    /// <summary>
    /// Sets the inner text margins of the preview text box.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void _ApplyTextMargins()
    {
        // SendMessage needs the text box handle; the HandleCreated handler calls this method again
        // once the handle exists.
        if (!this.cre_PreProcessingOutcomePreView.IsHandleCreated)
        {
            return;
        }

        // Margins of 12 logical units, scaled to device units for the text box.
        var intMarginY = DpiScaling.LogicalToDeviceUnits(this.cre_PreProcessingOutcomePreView, 12);
        var intLeft = DpiScaling.LogicalToDeviceUnits(this.cre_PreProcessingOutcomePreView, 12);

        // Math.Max keeps the rectangle at least one pixel wide and high. Example: width 20 and
        // left 12 give right = max(13, 8) = 13.
        var objRect = new NativeRect { Left = intLeft, Top = intMarginY, Right = Math.Max(intLeft + 1, this.cre_PreProcessingOutcomePreView.ClientSize.Width - intLeft), Bottom = Math.Max(intMarginY + 1, this.cre_PreProcessingOutcomePreView.ClientSize.Height - intMarginY) };
        _ = SendMessage(this.cre_PreProcessingOutcomePreView.Handle, EM_SETRECT, IntPtr.Zero, ref objRect);
    }

    /// <summary>
    /// Copies the preview text to the clipboard.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void _CopyPreviewText()
    {
        try
        {
            // Restarting the timer makes the status label go back to the summary 2.5 seconds after
            // the latest copy.
            System.Windows.Forms.Clipboard.SetText(this.GetPlainText());
            this.lbl_Status.Text = LocalizedStrings.PfadKopiert();
            this._RefreshTimer.Stop();
            this._RefreshTimer.Start();
        }
        catch (Exception ex)
        {
            // Clipboard errors are logged and leave the status label unchanged.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    /// <summary>
    /// Releases the timer and bold font and discards running loads.
    /// </summary>
    /// <param name="disposing">True to release managed resources.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Incrementing the id makes any load that is still running count as out of date.
            this._PreviewLoadId++;
            this._RefreshTimer?.Dispose();
            this._FatFont?.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Passes the rectangle by reference as the message's lParam.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref NativeRect pRc);

    /// <summary>
    /// Four ints in Left, Top, Right, Bottom order, matching the Win32 RECT layout; C# structs use
    /// sequential layout by default.
    /// </summary>
    private struct NativeRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// Reloads the preview when a different sample file is selected.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void Pcmb_PreViewDocument_SelectedIndexChanged(object? sender, EventArgs e)
    {
        // Selection changes made while _FillSampleCombo rebuilds the list do not start a load.
        if (!this._Switching)
        {
            this._LoadPreview();
        }
    }

    /// <summary>
    /// Reloads the preview when the refresh button is clicked.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void Pbtn_Preview_Click(object? sender, EventArgs e)
    {
        this._LoadPreview();
    }

    /// <summary>
    /// Copies the preview text.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void Pbtn_Copy_Click(object? sender, EventArgs e)
    {
        this._CopyPreviewText();
    }

    /// <summary>
    /// Applies the text margins once the text box handle exists.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void Pcre_PreProcessingOutcomePreView_HandleCreated(object? sender, EventArgs e)
    {
        this._ApplyTextMargins();
    }

    /// <summary>
    /// Keeps the text margins matching the text box size.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void Pcre_PreProcessingOutcomePreView_Resize(object? sender, EventArgs e)
    {
        this._ApplyTextMargins();
    }

    private void Pcre_PreProcessingOutcomePreView_MouseDown(object? sender, MouseEventArgs e)
    {
        // Compared in _NavigateToHeaderAt to tell a click from a drag.
        this._MouseDownLocation = e.Location;
    }

    private void Pcre_PreProcessingOutcomePreView_MouseUp(object? sender, MouseEventArgs e)
    {
        this._NavigateToHeaderAt(e);
    }

    private void Pcre_PreProcessingOutcomePreView_MouseMove(object? sender, MouseEventArgs e)
    {
        // The hand cursor shows only while the pointer is over a line that maps to an entry.
        this.cre_PreProcessingOutcomePreView.SetHandCursorEnabled(this.GetSectionAt(e.Location) != null);
    }

    private void Pcre_PreProcessingOutcomePreView_MouseLeave(object? sender, EventArgs e)
    {
        this.cre_PreProcessingOutcomePreView.SetHandCursorEnabled(false);
    }

    /// <summary>
    /// Paints the bordered outline around the preview text box.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void Ppnl_Paint(object? sender, PaintEventArgs e)
    {
        ControlPaint.DrawBorder(e.Graphics, this.pnlBorder.ClientRectangle, _BorderColor, ButtonBorderStyle.Solid);
    }

    /// <summary>
    /// Repaints the border when the panel is resized.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void Ppnl_Resize(object? sender, EventArgs e)
    {
        this.pnlBorder.Invalidate();
    }

    /// <summary>
    /// Restores the status label after the feedback period has passed.
    /// </summary>
    /// <returns>Nothing.</returns>
    private void P_RefreshTimer_Tick(object? sender, EventArgs e)
    {
        // Stopped here, so the label is restored only once per copy.
        this._RefreshTimer.Stop();
        this._UpdateStatusLabel();
    }

    #endregion
}
