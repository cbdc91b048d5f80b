/*
 * Lists profiles and lets the user switch them active, delete, import, back up and restore them,
 * and opens the options and about dialogs. The constructor sizes the form from saved settings,
 * sets menu and search options, builds the log search panel and two toolbar fitters, and hooks
 * DPI, shutdown and link events; OnFormLoad then fills the list and restores the layout. Profile
 * changes go through ProfileManager.Instance, which saves them, and then the list is refilled or
 * reloaded and the toolbar and context menu states are updated. The autoSaveEnabled flag is shared
 * between the methods that fill or change the list. Backup and restore run on Task.Run behind a
 * wait cursor.
 */
using ZalvoNix.Classes;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public sealed partial class frmZalvoNix : Form
{
    /// <summary>
    /// Starts true and stays true until OnFormLoad finishes its first fill. After that it is true
    /// only while code fills the list or sets check states (OnFormLoad, SetProfilesActive), and is
    /// cleared again afterwards.
    /// </summary>
    private bool autoSaveEnabled = true;
    private static readonly Color defaultColor = Color.FromArgb(0x54, 0x60, 0x70);
    private static readonly Color warningColor = Color.FromArgb(0x8A, 0x44, 0x44);
    private static readonly Color highlightColor = Color.FromArgb(230, 126, 34);
    private IContainer components = null;

    public frmZalvoNix()
    {
        this.InitializeComponent();
        // In the designer the constructor stops after InitializeComponent, so no settings are read
        // and no helpers or event handlers are attached.
        if (base.DesignMode)
        {
            return;
        }
        // The form's font follows the system message box font, in regular style, and child
        // controls that inherit the form's font follow it too.
        this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        this.backupButton.Visible = false;
        ToolStripDropDownHelper.ToolStripActiveDropDownFlip(this.optionsDropDownButton.DropDown);
        ToolStripDropDownHelper.ToolStripActiveDropDownFlip(this.logDropDownButton.DropDown);
        ToolStripDropDownHelper.ToolStripActiveDropDownFlip(this.listContextMenu);
        ToolStripDropDownHelper.ToolStripActiveDropDownFlip(this.trayMenu);
        // The column is looked up by index, so the color column attaches to nameColumn wherever
        // the designer placed it. ActionCache.Instance.GetProfileColor is passed as the delegate
        // that supplies each color.
        ListViewColorizer.AttachColorColumn(this.profileList, this.profileList.Columns.IndexOf(this.nameColumn), ActionCache.Instance.GetProfileColor);
        (int width, int height) = Settings.GetFormDimension(ProfileStore.Instance.GetSettings().MainFormWidth, ProfileStore.Instance.GetSettings().MainFormHeight, this);
        base.Width = width;
        base.Height = height;
        // A false setting is shown as Indeterminate, not Unchecked, so these two items never show
        // the plain unchecked state after start-up.
        this.selectDuplicatedMenuItem.CheckState = ProfileStore.Instance.GetSettings().SelectDuplicatedProfile ? CheckState.Checked : CheckState.Indeterminate;
        this.openDuplicatedMenuItem.CheckState = ProfileStore.Instance.GetSettings().OpenDuplicatedProfile ? CheckState.Checked : CheckState.Indeterminate;
        this.showMatchesOnlyOption.SetChecked(ProfileStore.Instance.GetSettings().ShowMatchesOnly);
        this.selectMatchesOption.SetChecked(ProfileStore.Instance.GetSettings().SelectMatches);
        // The log search panel sits on bottomPanel and takes the saved LogSearchRespectFilter
        // setting. Its search requests are routed to OnSearchApplied on the next line.
        this.fileWatcher = new(this.bottomPanel, ProfileStore.Instance.GetSettings().LogSearchRespectFilter, ImageResources.GetBitmap25397563());
        this.fileWatcher.AddSearchRequested(this.OnSearchApplied);
        // The six buttons given here are the ones this fitter arranges on bottomPanel.
        this.bottomFitter = new(
            this.bottomPanel,
            [
                this.manageDelayedButton,
                this.printButton,
                this.refreshButton,
                this.runButton,
                this.clearButton,
                this.exportButton
            ]
        );
        // DisposeWatcher runs when the form is disposed, so the log search panel's cleanup is tied
        // to the form's lifetime.
        this.Disposed += this.DisposeWatcher;
        // The search controls and match options are placed first on the toolbar before the first
        // layout pass, so UpdateToolbarLayout already treats them as fixed.
        ToolStripItemFitter.ReorderItems(
            this.toolHelper,
            [
                this.selectMatchesOption,
                this.showMatchesOnlyOption,
                this.searchTextBox,
                this.searchTextLabel
            ]
        );
        // viewToolGroup is still null at this point, so this first call only resizes the search
        // box and skips the refit.
        this.UpdateToolbarLayout();
        typeof(Control).GetEvent("DpiChangedAfterParent")?.AddEventHandler(this.toolHelper, new EventHandler(this.OnToolbarDpiChanged)); // Mono's WinForms lacks the event
        // Built after the first layout pass. These nine toolbar items are the ones the fitter
        // rearranges on each later refit.
        this.viewToolGroup = new(
            this.toolHelper,
            [
                this.logDropDownButton,
                this.findPrevButton,
                this.findButton,
                this.nextButton,
                this.findNextButton,
                this.saveSplitButton,
                this.findSplitButton,
                this.prevButton,
                this.copyButton
            ]
        );
        // A shutdown signal from the shared watcher runs OnExitClick, the same handler used for
        // exiting from the form.
        PDFShared.Classes.ShutdownWatcher.Instance.OnShuttingDown += this.OnExitClick;
        this.linkLabel.Click += this.OnLinkLabelClick;
    }

    private void OnLinkLabelClick(object sender, EventArgs e)
    {
        // The status label is cast to ToolStripLabel to read IsLink. Help opens only while the
        // label is shown as a link; a click on a plain label does nothing.
        if (((ToolStripLabel)this.linkLabel).IsLink)
        {
            HelpDialog.Open(this);
        }
    }

    private FileSystemWatcher? configWatcher = null;
    private bool checkingCentralFile = false;
    private bool mouseDownOnList = false;
    private bool checkPending = false;
    private bool enterKeyHandled = false;
    private bool exitRequested = false;
    private DateTime lastCheckTime = DateTime.MinValue;
    private string lastSearchText;
    private String lastProfilePath;
    private String lastLogPath;
    private LogSearchPanel fileWatcher;
    private bool hasPendingQueue = false;
    private System.Windows.Forms.Timer refreshTimer2;
    private bool isFiltering = false;
    private bool isBusy = false;
    private bool isExporting = false;
    private ToolStripItemFitter bottomFitter;
    private ToolStripItemFitter viewToolGroup;
    private ScalableToolStrip profileHelper;
    private ToolStripDropDownButton optionsDropDownButton;
    private Panel toolbarPanel;
    private Panel licenseBannerPanel;
    private Panel inactiveProfilesPanel;
    private Label inactiveProfilesLabel;
    private Label countLabel;
    private Panel filterPanel;
    private Label filterLabel;
    private Panel foldersPanel;
    private Label foldersLabel;
    private Panel centralFilePanel;
    private Label centralFileLabel;
    private Panel detailPanel;
    private Label detailLabel;
    private Panel rootPanel;
    private DoubleBufferedListView profileList;
    private ColumnHeader nameColumn;
    private ColumnHeader pathColumn;
    private ColumnHeader dateColumn;
    private ImageList profileImageList;

    private ToolStripMenuItem fileMenuItem;
    private ToolStripMenuItem editMenuItem;
    private ToolStripMenuItem viewMenuItem;
    private ColumnHeader sizeColumn;
    private ToolStripMenuItem exportMenuItem;
    private ToolStripSeparator menuSeparator;
    private ToolStripButton buyButton;
    private ColumnHeader sortColumnCriterion3;
    private ToolStripMenuItem helpMenuItem;
    private StatusStrip statusStrip;
    private SplitContainer mainSplitter;
    private ColumnHeader ageColumn;
    private ScalableToolStrip bottomPanel;
    private DebugListView logViewer;
    private ToolStripStatusLabel statusLabel;
    private ScalableToolStrip toolHelper;
    private ToolStripButton backupButton;
    private ToolStripStatusLabel progressLabel;
    private ToolStripSeparator helpMenuSeparator;
    private ToolStripMenuItem advancedMenuItem;
    private ToolStripMenuItem aboutMenuItem;
    private ColumnHeader sortColumnCriterion2;
    private ColumnHeader modifiedColumn;
    private ColumnHeader secondColumn;
    private ToolStripMenuItem toolsMenuItem;
    private ToolStripStatusLabel linkLabel;
    private ToolStripSeparator toolsSeparator;
    private ImageList stateImageList;
    private ToolStripMenuItem recentMenuItem;
    private ToolStripMenuItem sortMenuItem;
    private ToolStripMenuItem secondActionMenuItem;
    private ContextMenuStrip listContextMenu;
    private ToolStripMenuItem copyMenuItem;
    private ToolStripMenuItem openFolderMenuItem;
    private ToolStripMenuItem pendingChangesMenuItem;
    private OpenFileDialog openFileDialog;
    private SaveFileDialog saveFileDialog;
    private ToolStripDropDownButton logDropDownButton;
    private ToolStripMenuItem logFilterMenuItem;
    private ToolStripSeparator logMenuSeparator;
    private ToolStripMenuItem showAllMenuItem;
    private ToolStripMenuItem showMatchesMenuItem;
    private ToolStripMenuItem clearLogMenuItem;
    private ToolStripSeparator clearSeparator;
    private ToolStripButton exportButton;
    private ToolStripButton copyButton;
    private ToolStripButton prevButton;
    private ToolStripButton nextButton;
    private ToolStripSplitButton findSplitButton;
    private ToolStripMenuItem findMenuItem;
    private ToolStripMenuItem findNextMenuItem;
    private ToolStripButton clearButton;
    private ToolStripButton findNextButton;
    private ToolStripButton findButton;
    private ToolStripButton findPrevButton;
    private Panel toolPanel;
    private Panel headerPanel;
    private System.Windows.Forms.Timer autoRefreshTimer;
    private ToolStripSeparator toolbarSeparatorB;
    private ToolStripSeparator toolbarSeparatorC;
    private ToolStripMenuItem exitMenuItem;
    private ToolStripSeparator contextMenuSeparator;
    private ToolStripMenuItem helpItem;
    private ToolStripSeparator helpSeparator;
    private ToolStripMenuItem checkUpdateMenuItem;
    private ToolStripMenuItem websiteMenuItem;
    private ToolStripMenuItem supportMenuItem;
    private ToolStripMenuItem licenseMenuItem;
    private ToolStripMenuItem donateMenuItem;
    private NotifyIcon trayIcon;
    private ContextMenuStrip trayMenu;
    private ToolStripMenuItem trayShowMenuItem;
    private ToolStripMenuItem trayExitMenuItem;
    private System.Windows.Forms.Timer refreshTimer;
    private ToolStripStatusLabel mainStatusLabel;
    private ToolStripButton runButton;
    private ToolStripButton refreshButton;
    private ToolStripButton manageDelayedButton;
    private ToolStripButton saveButton;
    private ToolStripSplitButton saveSplitButton;
    private ToolStripMenuItem selectDuplicatedMenuItem;
    private ToolStripMenuItem openDuplicatedMenuItem;
    private ToolStripButton printButton;
    private ToolStripSeparator toolbarSeparatorA;
    private bool isMinimizedToTray;
    private DateTime lastFolderCheck = DateTime.MinValue;
    /// <summary>
    /// Both lists start empty rather than null, so code can read or enumerate them before they are
    /// first filled.
    /// </summary>
    private List<PDFShared.Classes.ProfileInactivityHit>
        inactiveHits = new List<PDFShared.Classes.ProfileInactivityHit>();
    private List<string>
        elsewhereFolders = new List<string>();
    private ToolStripSeparator exitSeparator;
    private DateTime lastExportTime = DateTime.MinValue;
    private BooleanSetting selectMatchesOption;
    private ToolStripTextBox searchTextBox;
    private BooleanSetting showMatchesOnlyOption;
    private ToolStripLabel searchTextLabel;
    private ToolStripSeparator searchSeparator;
    private ToolStripMenuItem thirdActionMenuItem;
    private ToolStripMenuItem themeMenuItem;
    private ToolStripMenuItem catchUpMenuItem;
    private ToolStripSeparator themeSeparator;
    private ToolStripSeparator densitySeparator;
    private ToolStripMenuItem zoomMenuItem;
    private ToolStripButton draftsButton;
    private DateTime lastNoticeCheck = DateTime.MinValue;

    private void OnFormLoad(object sender, EventArgs e)
    {
        // Stops in the designer, as the constructor does, so no profiles are read there.
        if (this.DesignMode)
        {
            return;
        }
        // The list is filled as code, not as user changes; then its sort marks, the toolbar, the
        // licence banner, the saved layout and the four-hourly refresh follow.
        this.autoSaveEnabled = true;
        this.UpdateListViewItems();
        this.autoSaveEnabled = false;
        // The steps after the fill read the list that now exists, so they come after
        // UpdateListViewItems.
        this.UpdateSortIndicators();
        this.UpdateToolbarAndContextMenuState();
        this.UpdateLicenseBanner();
        this.RestoreWindowLayout();
        this.StartRefreshTimer();
    }

    /// <summary>
    /// Each selection change recalculates which toolbar buttons and context menu items apply.
    /// </summary>
    private void OnProfileSelectedIndexChanged(object sender, EventArgs e) => this.UpdateToolbarAndContextMenuState();

    /// <summary>
    /// Forwards its sender and arguments unchanged to ExportCurrentProfile_Click; the next two
    /// handlers forward the same way to their export handlers.
    /// </summary>
    private void OnHelpItemClick(object sender, EventArgs e) => this.ExportCurrentProfile_Click(sender, e);

    private void OnSupportClick(object sender, EventArgs e) => this.ExportEnabledProfiles_Click(sender, e);

    private void OnDonateClick(object sender, EventArgs e) => this.ExportSelectedProfiles_Click(sender, e);

    /// <summary>
    /// Runs catch-up for every profile, using the AllProfiles host setting.
    /// </summary>
    private void OnLogFilterClick(object sender, EventArgs e) => this.RunCatchUp(CatchUpSettingsForm.SettingsHost.AllProfiles);

    private void OnFindPrevClick(object sender, EventArgs e)
    {
        // Button2 (No) is the default, so pressing Enter does not delete. Any answer other than
        // Yes, including closing the box, leaves the profiles untouched.
        if (MessageBox.Show(LocalizedStrings.DeleteConfirmText(), LocalizedStrings.DeleteConfirmCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            return;

        this.DeleteSelectedProfiles();
    }

    /// <summary>
    /// Imports a package (profiles, data and options) that the user picks.
    /// </summary>
    private void OnCheckUpdateClick(object sender, EventArgs e)
    {
        // Nothing is imported when the dialog is cancelled.
        if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
        {
            this.ImportPackage(this.openFileDialog.FileName);
        }
    }

    /// <summary>
    /// Asks the processor to check the monitored folders now.
    /// </summary>
    private void OnActionButtonClick(object sender, EventArgs e)
    {
        // The request is only stored in IPCData.PendingUserAction. This handler neither waits for
        // the check nor updates the list.
        PDFShared.Classes.IPCData.PendingUserAction = PDFShared.Classes.IPCData.UserActions.RequestImmediateCheck;
    }

    private void OnFileMenuClick(object sender, EventArgs e)
    {
        // The using block disposes the options form once its dialog closes.
        using (var optionsForm = new OptionsForm())
        {
            optionsForm.ShowDialog(this);
        }
        // The options may switch the central profile file, so the list is read again.
        this.ReloadProfiles();
    }

    private void OnViewMenuClick(object sender, EventArgs e)
    {
        using (var aboutForm = new AboutForm())
        {
            aboutForm.ShowDialog(this);
        }
    }

    /// <summary>
    /// Saves a backup archive of the data that the user names, with this PC's data kept.
    /// </summary>
    private async void OnFirstActionAsync(object sender, EventArgs e)
    {
        // The dialog opens in the folder remembered from the last backup.
        this.saveFileDialog.InitialDirectory = ProfileManager.Instance.GetSettings().LastBackupDirectory;
        this.saveFileDialog.Filter = LocalizedStrings.BackupFileFilter();
        if (this.saveFileDialog.ShowDialog(this) != DialogResult.OK)
            return;

        // The chosen file's folder is stored before the backup starts, so it is remembered even if
        // the backup fails.
        ProfileManager.Instance.GetSettings().LastBackupDirectory = Directory.GetParent(this.saveFileDialog.FileName).FullName;
        // The path is copied to a local before Task.Run, so the background work never reads the
        // dialog from another thread.
        var fileName = this.saveFileDialog.FileName;
        this.UseWaitCursor = true;
        try
        {
            await Task.Run(() => AutoBackupScheduler.Instance.CreateBackupArchive(fileName, false, true));
        }
        finally
        {
            // The wait cursor is cleared whether the backup finishes or throws.
            this.UseWaitCursor = false;
        }
    }

    /// <summary>
    /// Restores a backup the user picks (RestoreBackup) and reads the profiles again, or shows why
    /// it could not.
    /// </summary>
    private async void OnSecondActionAsync(object sender, EventArgs e)
    {
        this.openFileDialog.InitialDirectory = ProfileManager.Instance.GetSettings().LastBackupDirectory;
        this.openFileDialog.Filter = LocalizedStrings.BackupFileFilter();
        if (this.openFileDialog.ShowDialog(this) != DialogResult.OK)
            return;

        var fileName = this.openFileDialog.FileName;
        string message;
        this.UseWaitCursor = true;
        try
        {
            // RestoreBackup returns null on success and a message otherwise, as the check below
            // relies on.
            message = await Task.Run(() => RestoreBackup(fileName));
        }
        finally
        {
            this.UseWaitCursor = false;
        }

        // On a message, a warning is shown and the profiles are not reloaded. On null, the
        // restored profiles are read again.
        if (message != null)
            MessageBox.Show(this, message, LocalizedStrings.Warning(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        else
            this.ReloadProfiles();
    }

    /// <summary>
    /// The search box's width follows the toolbar's DPI; the fitter then fits the toolbar again.
    /// </summary>
    private void UpdateToolbarLayout()
    {
        this.ResizeSearchTextBox();
        // The null check covers the constructor's first call, which comes before viewToolGroup is
        // built.
        this.viewToolGroup?.RequestRefit();
    }

    private void OnToolbarDpiChanged(object sender, EventArgs e) => this.UpdateToolbarLayout();

    /// <summary>
    /// Switches the Active flag of the given items' profiles, saves once and fills the list again;
    /// the check changes are made as code (autoSaveEnabled), not taken for user clicks.
    /// </summary>
    private void SetProfilesActive(IEnumerable<ListViewItem> items, bool active)
    {
        this.autoSaveEnabled = true;
        try
        {
            // One timestamp is taken, so every profile changed in this call gets the same
            // ModifiedTime and DeactivatedSince.
            var now = DateTime.Now;
            // The items are copied to a list first, so the sequence is enumerated once, before any
            // item is changed.
            foreach (var item in items.ToList())
            {
                // Only items tagged with a Profile whose flag differs are touched. For example,
                // three selected items (two active, one inactive) being deactivated change two
                // profiles; the third keeps its ModifiedTime.
                if (item.Tag is PDFShared.Classes.Profile profile && profile.General.Active != active)
                {
                    profile.General.Active = active;
                    // Activating a profile leaves its earlier DeactivatedSince value in place.
                    if (!active)
                        profile.General.DeactivatedSince = now;
                    profile.General.ModifiedTime = now;
                    item.Checked = active;
                }
            }
            // Saved once for the whole batch, even when no profile changed.
            ProfileManager.Instance.SaveProfiles(true);
            this.UpdateListViewItems();
        }
        finally
        {
            // Reset even if saving or refilling throws, so later user check changes are not
            // treated as code changes.
            this.autoSaveEnabled = false;
        }
        this.UpdateToolbarAndContextMenuState();
    }

    private void DeleteSelectedProfiles()
    {
        try
        {
            // BeginUpdate holds repainting until all selected rows are removed.
            this.profileList.BeginUpdate();
            // From the last selected item backwards, since each removal shrinks SelectedItems.
            for (var index = this.profileList.SelectedItems.Count - 1; index >= 0; index--)
            {
                // The profile is removed from the store before its row leaves the list, while
                // SelectedItems[index] still refers to it.
                ProfileManager.Instance.UserProfiles.Delete((PDFShared.Classes.Profile)this.profileList.SelectedItems[index].Tag);
                this.profileList.Items.Remove(this.profileList.SelectedItems[index]);
            }
            this.profileList.EndUpdate();
        }
        catch (Exception ex)
        {
            // A failure is logged, not shown, and the loop stops at the failing item; the items
            // after it in the loop stay.
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
        // Saved even after a failure part way, so the profiles deleted before it stay deleted.
        ProfileManager.Instance.SaveProfiles(true);
        // The summary and button states are refreshed after the save, so they reflect the reduced
        // list.
        this.RefreshSummary();
        this.UpdateToolbarAndContextMenuState();
    }

    private List<int> CaptureSelection()
    {
        // Every selected item's Tag must be a Profile; the ids, not the items, are kept because
        // reloading replaces the items.
        return this.profileList.SelectedItems.Cast<ListViewItem>().Select(item => ((PDFShared.Classes.Profile)item.Tag).General.Id).ToList();
    }

    /// <summary>
    /// Fills the list again and selects the profiles with the given ids that are still there.
    /// </summary>
    private void RestoreSelection(List<int> profileIds)
    {
        // Reloading creates new items, so the selection is matched by profile id rather than by
        // item.
        this.ReloadProfiles();
        foreach (ListViewItem item in this.profileList.Items)
        {
            // Every item's Selected is set, so items not in the list are deselected. For example,
            // with ids [4, 9] and profile 9 deleted in between, only profile 4 ends up selected.
            item.Selected = item.Tag is PDFShared.Classes.Profile profile && profileIds.Contains(profile.General.Id);
        }
    }
}
