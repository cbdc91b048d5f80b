/*
 * Shows, for each profile, how many deferred-processing entries it has, and shows the selected
 * profile's entries in an embedded control. On load the form sets up the columns and the embedded
 * control, restores the saved window size, splitter position and maximized state, and then fills
 * the list. After that, resizing, moving the splitter or closing the form writes the layout back
 * to settings. Each refresh builds a new manager and can be limited to the profile id passed to
 * the constructor. Deleting removes every entry for the selected profile, and changes reported by
 * the embedded control rebuild the list while keeping the current row.
 */
using ZalvoNix.Classes;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;

public sealed class DeferredProcessingForm : Form
{
    /// <summary>
    /// When set, RefreshList counts only this profile id and skips all others; when null, every
    /// profile found is listed.
    /// </summary>
    private readonly int? _initialProfileId;
    private System.ComponentModel.IContainer components;
    private SplitContainer _splitContainer;
    private ToolStrip _toolStrip;
    private ToolStripButton _toolDelete;
    private ListView _listView;
    private DeferredProcessingControl _viewMail;
    private Panel _panelBottom;
    private Button _buttonClose;
    /// <summary>
    /// Starts true and is cleared only at the end of Load, so SaveWindowState does nothing until
    /// the layout has been restored.
    /// </summary>
    private bool _suppressResize = true;

    public DeferredProcessingForm()
        : this(null)
    {
    }

    public DeferredProcessingForm(int? initialProfileId)
    {
        InitializeComponent();
        _initialProfileId = initialProfileId;
    }

    private void DeferredProcessingForm_Load(object sender, EventArgs e)
    {
        if (DesignMode)
            return;

        _listView.Columns.Add(LocalizedStrings.ProfileName(), DpiScaling.LogicalToDeviceUnits(_listView, 165));
        _listView.Columns.Add(PDFShared.SharedGlobalStrings.Anzahl, DpiScaling.LogicalToDeviceUnits(_listView, 75));

        _viewMail.SetMode(DeferredProcessingControl.DisplayMode.DEFERRED_ONLY);
        _viewMail.SetConfigureVisible(false);
        // Delegate.Combine adds this form's handler after the control's existing handler, so both
        // run when the control reports a change.
        _viewMail.SetChangedHandler((EventHandler)Delegate.Combine(_viewMail.GetChangedHandler(), new EventHandler(ViewMail_Changed)));

        // The layout is restored before the save handlers are attached below, so applying the
        // stored values does not write them straight back.
        LoadWindowState();
        RefreshList(keepSelection: false);

        _toolDelete.Enabled = _listView.SelectedItems.Count > 0;
        _suppressResize = false;

        SizeChanged += (_, __) => SaveWindowState();
        FormClosing += (_, __) => SaveWindowState();
        _splitContainer.SplitterMoved += (_, __) => SaveWindowState();
    }

    private void LoadWindowState()
    {
        Settings? st = Program.Instance?.GetSettings();
        
        if (st is null)
            return;

        // Window size
        int width = st.DeferredFormWidth > 200 ? st.DeferredFormWidth : DpiScaling.LogicalToDeviceUnits(this, 1120);
        int height = st.DeferredFormHeight > 200 ? st.DeferredFormHeight : DpiScaling.LogicalToDeviceUnits(this, 560);

        (width, height) = Settings.GetFormDimension(width, height);

        Width = width;
        Height = height;

        // Splitter
        int splitter = st.DeferredSplitterDistance > 0 ? st.DeferredSplitterDistance : DpiScaling.LogicalToDeviceUnits(this, 320);
        // SplitterDistance throws if the value does not fit the container's current width; the
        // exception is ignored and the designer value of 270 stays.
        try
        {
            _splitContainer.SplitterDistance = splitter;
        }
        catch
        {
        }

        CenterToScreen();

        // Restore maximized state
        if (st.DeferredFormMaximized)
            WindowState = FormWindowState.Maximized;
    }

    private void SaveWindowState()
    {
        if (_suppressResize)
            return;

        Settings? st = Program.Instance?.GetSettings();
        if (st is null)
            return;

        System.Drawing.Size? size = WindowLayoutHelper.ResolveWindowSize(WindowState, Size,
            RestoreBounds.Size);
        if (size.HasValue)
        {
            System.Drawing.Size s = size.GetValueOrDefault();
            // Sizes of 200 or less are not stored, which matches the 200 threshold LoadWindowState
            // uses to treat a value as unset.
            if (s.Width > 200 && s.Height > 200)
            {
                st.DeferredFormWidth = s.Width;
                st.DeferredFormHeight = s.Height;
            }
        }

        // Remember maximized
        if (WindowState != FormWindowState.Minimized)
            st.DeferredFormMaximized = WindowState == FormWindowState.Maximized;

        int? splitter = WindowLayoutHelper.ResolveWindowDimension(WindowState,
            _splitContainer.SplitterDistance, _splitContainer.Width, Width, RestoreBounds.Width);
        if (splitter.HasValue)
        {
            int sd = splitter.GetValueOrDefault();
            st.DeferredSplitterDistance = sd;
        }

        st.Save();
    }

    private DeferredProcessingManager CreateManager()
    {
        List<Profile> profiles = Program.Instance?.UserProfiles?.List ?? Profiles.Load().List;
        return new DeferredProcessingManager(profiles);
    }

    private void RefreshList(bool keepSelection)
    {
        // The profile id is captured before the rows are cleared, because clearing them also
        // clears the selection.
        int? profileToSelect = keepSelection && _listView.SelectedItems.Count > 0 && _listView.SelectedItems[0].Tag is int selectedId
            ? selectedId
            : null;

        Dictionary<int, int> counts = [];
        try
        {
            foreach (DeferredProcessingInfo info in CreateManager().GetAll())
            {
                foreach (int profileId in info.EarliestUtcByProfileId.Keys)
                {
                    if (_initialProfileId.HasValue && profileId != _initialProfileId.Value)
                        continue;

                    // Each info entry adds one to every profile key it holds. For example, two
                    // infos that both list profile 5 give it a count of 2.
                    counts[profileId] = counts.TryGetValue(profileId, out int c) ? c + 1 : 1;
                }
            }
        }
        catch (Exception ex)
        {
            // A failure is logged and the list is built from the counts gathered before it.
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        List<Profile> profiles = Program.Instance?.UserProfiles?.List ?? Profiles.Load().List;

        _listView.BeginUpdate();
        _listView.Items.Clear();

        // Rows are ordered from the highest count to the lowest.
        foreach (KeyValuePair<int, int> kv in counts.OrderByDescending(x => x.Value))
        {
            // If no profile has this id, the raw id is shown as the name.
            string name = profiles.FirstOrDefault(p => p.General.Id == kv.Key)?.General.Name
                         ?? kv.Key.ToString();

            ListViewItem item = new ListViewItem(new[] { name, kv.Value.ToString() })
            {
                Tag = kv.Key
            };
            _listView.Items.Add(item);
        }

        _listView.EndUpdate();

        if (_listView.Items.Count > 0)
        {
            ListViewItem? toSelect = profileToSelect.HasValue
                ? _listView.Items.Cast<ListViewItem>()
                    .FirstOrDefault(x => x.Tag is int profileId && profileId == profileToSelect.Value)
                : null;

            // If the previously selected profile is gone, or no selection was kept, the first row
            // is selected. Selecting a row raises SelectedIndexChanged, which loads that profile's
            // items.
            toSelect ??= _listView.Items[0];
            toSelect.Selected = true;
        }
        else
        {
            // An empty list raises no selection event, so the embedded control is called directly
            // with -1.
            _viewMail.ShowProfileItems(-1);
        }
    }

    private void _listView_SelectedIndexChanged(object sender, EventArgs e)
    {
        _toolDelete.Enabled = _listView.SelectedItems.Count > 0;

        if (_listView.SelectedItems.Count > 0 && _listView.SelectedItems[0].Tag is int profileId)
            _viewMail.ShowProfileItems(profileId);
    }

    private void _toolDelete_Click(object sender, EventArgs e)
    {
        if (_listView.SelectedItems.Count == 0)
            return;

        if (_listView.SelectedItems[0].Tag is not int profileId)
            return;

        // Only a Yes answer goes on to remove the entries.
        if (MessageBox.Show(
                PDFShared.SharedGlobalStrings.VerzoegerungenWirklichEntfernen,
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
            return;

        try
        {
            CreateManager().RemoveAllForProfile(profileId);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        // The removed profile no longer appears, so the first remaining row is selected instead.
        RefreshList(keepSelection: false);
    }

    private void _listView_SizeChanged(object sender, EventArgs e)
    {
    }

    private void _buttonClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void ViewMail_Changed(object sender, EventArgs e)
    {
        RefreshList(keepSelection: true);
    }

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
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeferredProcessingForm));
        _splitContainer = new SplitContainer();
        _toolStrip = new ToolStrip();
        _toolDelete = new ToolStripButton();
        _listView = new ListView();
        _viewMail = new DeferredProcessingControl();
        _panelBottom = new Panel();
        _buttonClose = new Button();
        ((System.ComponentModel.ISupportInitialize)_splitContainer).BeginInit();
        _splitContainer.Panel1.SuspendLayout();
        _splitContainer.Panel2.SuspendLayout();
        _splitContainer.SuspendLayout();
        _toolStrip.SuspendLayout();
        _panelBottom.SuspendLayout();
        SuspendLayout();
        // 
        // _splitContainer
        // 
        _splitContainer.Dock = DockStyle.Fill;
        _splitContainer.Location = new System.Drawing.Point(0, 0);
        _splitContainer.Name = nameof(_splitContainer);
        _splitContainer.Panel1.Controls.Add(_listView);
        _splitContainer.Panel1.Controls.Add(_toolStrip);
        _splitContainer.Panel2.Controls.Add(_viewMail);
        _splitContainer.Size = new System.Drawing.Size(900, 505);
        _splitContainer.SplitterDistance = 270;
        _splitContainer.TabIndex = 0;
        // 
        // _toolStrip
        // 
        _toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        _toolStrip.Items.AddRange(new ToolStripItem[] { _toolDelete });
        _toolStrip.Location = new System.Drawing.Point(0, 0);
        _toolStrip.Name = nameof(_toolStrip);
        _toolStrip.Size = new System.Drawing.Size(270, 25);
        _toolStrip.TabIndex = 0;
        // 
        // _toolDelete
        // 
        _toolDelete.DisplayStyle = ToolStripItemDisplayStyle.Text;
        _toolDelete.Name = nameof(_toolDelete);
        resources.ApplyResources(_toolDelete, nameof(_toolDelete));
        _toolDelete.Click += _toolDelete_Click;
        // 
        // _listView
        // 
        _listView.Dock = DockStyle.Fill;
        _listView.FullRowSelect = true;
        _listView.HideSelection = false;
        _listView.Location = new System.Drawing.Point(0, 25);
        _listView.MultiSelect = false;
        _listView.Name = nameof(_listView);
        _listView.Size = new System.Drawing.Size(270, 480);
        _listView.TabIndex = 1;
        _listView.UseCompatibleStateImageBehavior = false;
        _listView.View = View.Details;
        _listView.SelectedIndexChanged += _listView_SelectedIndexChanged;
        _listView.SizeChanged += _listView_SizeChanged;
        // 
        // _viewMail
        // 
        _viewMail.Dock = DockStyle.Fill;
        _viewMail.Location = new System.Drawing.Point(0, 0);
        _viewMail.Name = nameof(_viewMail);
        _viewMail.Size = new System.Drawing.Size(626, 505);
        _viewMail.TabIndex = 0;
        // 
        // _panelBottom
        // 
        _panelBottom.Controls.Add(_buttonClose);
        _panelBottom.Dock = DockStyle.Bottom;
        _panelBottom.Location = new System.Drawing.Point(0, 505);
        _panelBottom.Name = nameof(_panelBottom);
        _panelBottom.Size = new System.Drawing.Size(900, 45);
        _panelBottom.TabIndex = 1;
        // 
        // _buttonClose
        // 
        _buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        _buttonClose.DialogResult = DialogResult.OK;
        _buttonClose.Location = new System.Drawing.Point(785, 9);
        _buttonClose.Name = nameof(_buttonClose);
        _buttonClose.Size = new System.Drawing.Size(103, 27);
        _buttonClose.TabIndex = 0;
        resources.ApplyResources(_buttonClose, nameof(_buttonClose));
        _buttonClose.UseVisualStyleBackColor = true;
        _buttonClose.Click += _buttonClose_Click;
        // 
        // DeferredProcessingForm
        // 
        AcceptButton = _buttonClose;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new System.Drawing.Size(1120, 560);
        Controls.Add(_splitContainer);
        Controls.Add(_panelBottom);
        MinimizeBox = false;
        Name = nameof(DeferredProcessingForm);
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterParent;
        resources.ApplyResources(this, "$this");
        Load += DeferredProcessingForm_Load;
        _splitContainer.Panel1.ResumeLayout(false);
        _splitContainer.Panel1.PerformLayout();
        _splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)_splitContainer).EndInit();
        _splitContainer.ResumeLayout(false);
        _toolStrip.ResumeLayout(false);
        _toolStrip.PerformLayout();
        _panelBottom.ResumeLayout(false);
        ResumeLayout(false);
    }
}
