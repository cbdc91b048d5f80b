/*
 * Main window that lists profiles and shows their status, license state and usage counts. The
 * constructor sizes the window and seeds menu and filter check states from the stored settings.
 * OnFormLoad then builds the title, list, sort icons and toolbar state, and subscribes to
 * processing changes. Those changes flow through OnProfilesChanged2 into the status strip and the
 * list's status times. UpdateToolbarState reads the current selection and the central-profile-file
 * settings, so it has to run again whenever either of them changes.
 */
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed partial class MainForm : Form {
    private bool isBusy;
    private bool checkBoxClicked;
    private bool enterKeyHandled;
    private bool exitRequested;
    private System.ComponentModel.IContainer components = null;
    private ActionToolStrip duplicateOptions;
    private System.Windows.Forms.ToolStripDropDownButton profileMenuButton;
    private System.Windows.Forms.Panel mainPanel;
    private System.Windows.Forms.Panel sidePanel;
    private System.Windows.Forms.ListView profileListView;
    private System.Windows.Forms.ColumnHeader nameColumn;
    private System.Windows.Forms.ColumnHeader pathColumn;
    private System.Windows.Forms.ImageList listImages;
    private System.Windows.Forms.ToolStripMenuItem openMenuItem;
    private System.Windows.Forms.ToolStripMenuItem sortMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
    private System.Windows.Forms.ColumnHeader dateColumn;
    private System.Windows.Forms.ToolStripMenuItem editMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolSeparatorTop;
    private System.Windows.Forms.ToolStripButton activateButton;
    private System.Windows.Forms.ColumnHeader sizeColumn;
    private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
    private System.Windows.Forms.StatusStrip statusBar;
    private System.Windows.Forms.SplitContainer splitContainer;
    private System.Windows.Forms.ColumnHeader statusColumn;
    private ActionToolStrip duplicateFilter;
    private ProfilePanel profileAreaPanel;
    private System.Windows.Forms.ToolStripStatusLabel profileCountLabel;
    private ActionToolStrip matchFilter;
    private System.Windows.Forms.ToolStripButton helpLinkButton;
    private System.Windows.Forms.ToolStripStatusLabel usageLabel;
    private System.Windows.Forms.ToolStripSeparator toolSeparatorMiddle;
    private System.Windows.Forms.ToolStripMenuItem languageMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
    private System.Windows.Forms.ColumnHeader typeColumn;
    private System.Windows.Forms.ColumnHeader lastUsedColumn;
    private System.Windows.Forms.ToolStripMenuItem manageAllFoldersMenuItem;
    private System.Windows.Forms.ToolStripStatusLabel licenseLabel;
    private System.Windows.Forms.ToolStripSeparator toolSeparatorBottom;
    private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
    private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
    private System.Windows.Forms.OpenFileDialog openDialog;
    private System.Windows.Forms.SaveFileDialog backupSaveDialog;
    private System.Windows.Forms.ToolStripButton moveUpButton;
    private System.Windows.Forms.ToolStripButton moveDownButton;
    private System.Windows.Forms.ImageList toolImages;
    private System.Windows.Forms.ContextMenuStrip listContextMenu;
    private System.Windows.Forms.ToolStripMenuItem contextOpenItem;
    private System.Windows.Forms.ToolStripMenuItem contextClearHighlightsItem;
    private System.Windows.Forms.ToolStripMenuItem contextDeleteItem;
    private System.Windows.Forms.ToolStripDropDownButton helpDropDown;
    private System.Windows.Forms.ToolStripMenuItem enableAllMenuItem;
    private System.Windows.Forms.ToolStripSeparator menuSeparatorRecent;
    private System.Windows.Forms.ToolStripMenuItem disableAllMenuItem;
    private System.Windows.Forms.ToolStripMenuItem clearErrorLogMenuItem;
    private System.Windows.Forms.ToolStripMenuItem backupMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolSeparatorExtra;
    private System.Windows.Forms.ToolStripButton addButton;
    private System.Windows.Forms.ToolStripButton editButton;
    private System.Windows.Forms.ToolStripButton deleteButton;
    private System.Windows.Forms.ToolStripButton duplicateButton;
    private System.Windows.Forms.ToolStripButton exportButton;
    private System.Windows.Forms.ToolStripButton openButton;
    private System.Windows.Forms.Panel bottomPanel;
    private System.Windows.Forms.Panel toolbarPanel;
    private System.Windows.Forms.Timer refreshTimer;
    private System.Windows.Forms.ToolStripSeparator toolSeparatorEnd;
    private System.Windows.Forms.ToolStripMenuItem moveUpMenuItem;
    private System.Windows.Forms.ToolStripSeparator menuSeparatorEnd;
    private System.Windows.Forms.ToolStripMenuItem newMenuItem;
    private System.Windows.Forms.ToolStripMenuItem sendFeedbackMenuItem;
    private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
    private System.Windows.Forms.ToolStripMenuItem moveDownMenuItem;
    private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
    private System.Windows.Forms.NotifyIcon trayIcon;
    private System.Windows.Forms.ContextMenuStrip trayMenu;
    private System.Windows.Forms.ToolStripMenuItem trayShowItem;
    private System.Windows.Forms.ToolStripMenuItem trayExitItem;
    private System.Windows.Forms.Timer autoSaveTimer;
    private System.Windows.Forms.ToolStripStatusLabel versionLabel;
    private System.Windows.Forms.ToolStripButton searchButton;
    private System.Windows.Forms.ToolStripButton filterButton;
    private System.Windows.Forms.ToolStripButton websiteButton;
    private System.Windows.Forms.ToolStripSplitButton sortSplitButton;
    private System.Windows.Forms.ToolStripMenuItem duplicateSelectMenuItem;
    private System.Windows.Forms.ToolStripMenuItem duplicateOpenMenuItem;
    private System.Windows.Forms.ToolStripButton refreshButton;
    private System.Windows.Forms.ToolStripSeparator toolSeparatorSearch;
    private System.Windows.Forms.ToolStripSeparator toolSeparatorFilter;
    private System.Windows.Forms.ToolStripSeparator toolSeparatorSort;
    private System.Windows.Forms.ToolStripMenuItem searchMenuItem;
    private System.Windows.Forms.ToolStripSeparator menuSeparatorSearch;
    private SettingItems.BooleanSetting panelFilter;
    private SettingItems.BooleanSetting searchFilter;
    private System.Windows.Forms.ToolStripTextBox searchTextBox;
    private System.Windows.Forms.ToolStripLabel searchLabel;
    private System.Windows.Forms.ToolStripSeparator toolSeparatorSearchEnd;
    private System.Windows.Forms.ToolStripMenuItem sortByNameMenuItem;
    private System.Windows.Forms.ToolStripMenuItem sortByDateMenuItem;
    private System.Windows.Forms.ToolStripMenuItem sortBySizeMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolSeparatorLast;
    /// <summary>
    /// Set to true again on load and cleared when the form starts closing.
    /// </summary>
    private bool isActive = true;
    private DateTime lastCentralFileWriteTime = DateTime.MinValue;

    /// <summary>
    /// Reads the settings object once per value instead of caching it, so every assignment sees the
    /// store's current settings.
    /// </summary>
    public MainForm() {
        InitializeComponent();
        // In the designer only the generated controls are built; none of the settings-driven setup
        // runs.
        if (this.DesignMode) {
            return;
        }

        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        helpLinkButton.Visible = false;

        // GetFormDimension takes the stored width and height and returns the pair used for the
        // window size, so the stored values are not assigned directly.
        var (_width, _height) = ZalvoNix.Classes.Settings.GetFormDimension(AppSettingsHost.ProfileStore.GetSettings().MainFormWidth, AppSettingsHost.ProfileStore.GetSettings().MainFormHeight);
        Width = _width;
        Height = _height;
        // A false setting shows the item as Indeterminate rather than Unchecked.
        duplicateSelectMenuItem.CheckState = AppSettingsHost.ProfileStore.GetSettings().SelectDuplicatedProfile ? CheckState.Checked : CheckState.Indeterminate;
        duplicateOpenMenuItem.CheckState = AppSettingsHost.ProfileStore.GetSettings().OpenDuplicatedProfile ? CheckState.Checked : CheckState.Indeterminate;
        searchFilter.Checked(AppSettingsHost.ProfileStore.GetSettings().ShowMatchesOnly);
        panelFilter.Checked(AppSettingsHost.ProfileStore.GetSettings().SelectMatches);

        // Routes the shutdown notification into the same handler as the exit menu, so both paths
        // close the form the same way.
        ShutdownWatcher.Instance.OnShuttingDown += OnExitClicked;

    }

    private void OnFormLoad(object sender, EventArgs e) {
        if (this.DesignMode) {
            return;
        }


        isActive = true;

        // The loader itself is not kept; only the handler registered on it carries on after this
        // method.
        BackgroundLoader loader = new BackgroundLoader(string.Empty);
        loader.AddLoadedHandler(AppData_MainFormLoadedEvent);
        // Order matters: the list must be filled before the toolbar state is computed, because
        // that state reads the list's item and selection counts.
        UpdateTitle();
        RefreshProfileList();
        UpdateColumnSortIcons();
        UpdateToolbarState();
        // The central profile file's poll timer runs only for a read-only central profile file, as
        // after the options dialog.
        autoSaveTimer.Enabled = (Profiles.GetUsesCentrallyManagedProfileFile() && !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile);

        // Later processing changes reach the form through OnProfilesChanged2, which updates the
        // status strip and the list's times.
        ProcessingMonitor.Instance.AddChangedHandler(OnProfilesChanged2);
        ProcessingMonitor.Instance.CheckForUpdates();

        // The saved layout is restored only when the settings loaded without error; otherwise the
        // controls keep their default layout.
        if (AppSettingsHost.ProfileStore.GetSettings().SuccessfullyLoaded) {
            RestoreLayout();
        }

        // Start-to-tray applies only when the store was not asked to start visible. The form is
        // hidden, reset to Normal so a later Show opens it at normal size, and removed from the
        // taskbar.
        if (!AppSettingsHost.ProfileStore.IsStartedVisible() && PDFShared.Classes._Options.Options.Instance.General.StartToTray) {
            Hide();
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = false;
        }
    }

    private void MainForm_FormClosing(object sender, EventArgs e) {
        // Cleared before the status strip refresh, so anything reading isActive during closing
        // already sees the form as inactive.
        isActive = false;
        SetStatusStripText();
    }

    private void UpdateTitle() {
        // The title is rebuilt from the bare app name on every call, so repeated calls do not
        // stack license suffixes.
        Text = AppData.AppNamePlusVersion;
        if (AppSettingsHost.ProfileStore.GetLicenseManager().Valid) {
            // Three cases for a valid license: a type whose name ends with the looked-up text gets
            // the full-version text, Normal gets its expiry date, and any other type gets the
            // expiry date moved back 21 days. For example, a MaxDate 21 days after the 1st of a
            // month shows that 1st.
            if (AppSettingsHost.ProfileStore.GetLicenseManager().FullLInfo.LType.ToString().EndsWith(ResourceStrings2.Lookup(-734835014))) {
                Text += ResourceStrings2.Lookup(-734790108) + ResourceStrings.GetFullVersionText();
            } else {
                if (AppSettingsHost.ProfileStore.GetLicenseManager().FullLInfo.LType == Decryption.Version4.PIDType.Normal) {
                    // A formatting failure is ignored, leaving the title as the app name and
                    // version only.
                    try {
                        Text = Text + ResourceStrings2.Lookup(-734790108) + ResourceStrings.GetValidUntilText() + ResourceStrings2.Lookup(-734825129) + AppSettingsHost.ProfileStore.GetLicenseManager().MaxDate.ToString(ResourceStrings2.Lookup(-734828114), AppData.OriginalCulture);
                    } catch {
                    }
                } else {
                    try {
                        Text = Text + ResourceStrings2.Lookup(-734790108) + ResourceStrings.GetValidUntilText() + ResourceStrings2.Lookup(-734825129) + AppSettingsHost.ProfileStore.GetLicenseManager().MaxDate.AddDays(-21.0).ToString(ResourceStrings2.Lookup(-734828114), AppData.OriginalCulture);
                    } catch {
                    }
                }
            }
        }
        // The activate button is shown only while the license is invalid.
        activateButton.Visible = !AppSettingsHost.ProfileStore.GetLicenseManager().Valid;
    }

    private void OnProfilesChanged2(object sender, EventArgs e) {
        SetStatusStripText();
        RefreshProfileList2();
    }

    private void RefreshProfileList2() {
        // The last application times are imported first, so the per-item refresh below reads the
        // new values.
        AppSettingsHost.ProfileStore.ProfileCollection.ImportLastApplicationTime();
        // Copied to a list before filtering. Only items that pass IsProfileItem get their status
        // times refreshed; the other rows are left as they are.
        profileListView.Items.Cast<ListViewItem>().ToList().FindAll(DelegateCache.Instance.IsProfileItem).ForEach(DelegateCache.Instance.RefreshStatusTimes);
    }

    private void SetStatusStripText() {
        var _runTime = ProcessingMonitor.Instance.GetSource();
        // Shows the number of profiles that pass IsActiveProfile next to the total count; for
        // example, 3 active out of 5 profiles fill the two count slots with 3 and 5.
        profileCountLabel.Text = string.Format(ResourceStrings2.Lookup(-734835125), ResourceStrings.GetProfilesText(), AppSettingsHost.ProfileStore.ProfileCollection.List.Count(DelegateCache.Instance.IsActiveProfile), AppSettingsHost.ProfileStore.ProfileCollection.List.Count, ResourceStrings.GetActiveText());
        // The total and filtered-out labels use the same format string and differ only in their
        // label text and count.
        versionLabel.Text = string.Format(ResourceStrings2.Lookup(-734835104), ResourceStrings.GetTotalText(), _runTime.GetTotalCount());
        usageLabel.Text = string.Format(ResourceStrings2.Lookup(-734835104), ResourceStrings.GetFilteredText(), _runTime.GetFilteredOutCount());
    }

    private void UpdateToolbarState() {
        websiteButton.Visible = !Options.Instance.General.HideTutorialsButton;

        // Editing controls are allowed when no central profile file is in use, or when one is used
        // and editing it is permitted.
        var _showManagedButtons = !Profiles.GetUsesCentrallyManagedProfileFile() || PDFShared.Classes._Options.Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile;
        addButton.Enabled = _showManagedButtons;
        editButton.Enabled = _showManagedButtons && profileListView.SelectedItems.Count > 0;
        sortSplitButton.Enabled = _showManagedButtons && profileListView.SelectedItems.Count > 0;
        // Delete, export and duplicate depend only on the selection, not on the central-file rule.
        // For example, with a read-only central file and one row selected, add, edit, sort and
        // open are disabled while these three stay enabled.
        deleteButton.Enabled = profileListView.SelectedItems.Count > 0;
        exportButton.Enabled = profileListView.SelectedItems.Count > 0;
        duplicateButton.Enabled = profileListView.SelectedItems.Count > 0;

        openButton.Enabled = _showManagedButtons && profileListView.SelectedItems.Count > 0;

        newMenuItem.Enabled = _showManagedButtons;

        moveUpMenuItem.Enabled = profileListView.SelectedItems.Count > 0;


        // Select-all and move-down need only a non-empty list, not a selection.
        selectAllMenuItem.Enabled = profileListView.Items.Count > 0;

        copyMenuItem.Enabled = profileListView.SelectedItems.Count > 0;
        moveDownMenuItem.Enabled = profileListView.Items.Count > 0;
    }

    /// <summary>
    /// Returns the Profile of the selected item or null if no one is selected
    /// </summary>
    /// <returns></returns>
    private Profile GetSelectedProfile() {
        var _returnProfile = (Profile)null;
        try {
            // With several rows selected only the first one's profile is returned.
            if (profileListView.SelectedItems.Count > 0) {
                // A null Tag casts to null. A Tag of another type throws, and that exception is
                // logged and null is returned.
                _returnProfile = (Profile)profileListView.SelectedItems[0].Tag;
            }
        } catch (Exception ex) {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        return _returnProfile;
    }
    /// <summary>
    /// Returns the Profile of the number in the listview
    /// </summary>
    /// <returns></returns>
    private Profile GetProfileAt(int indexInlistView) {
        var _returnProfile = (Profile)null;
        try {
            // An index outside the list, or a Tag that is not a Profile, throws; the exception is
            // logged and null is returned instead.
            _returnProfile = (Profile)profileListView.Items[indexInlistView].Tag;
        } catch (Exception ex) {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        return _returnProfile;
    }
}
