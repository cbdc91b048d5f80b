/*
 * Hosts a set of option page controls behind a list of page names. On load, every control is
 * loaded from and saved back to a working options object, and a list item tagged with its page is
 * added for each named page. Selecting an item saves the previously shown control into that
 * working object, then loads the new control from it and places it in the host panel. OK and Apply
 * validate every control before any saving, then save each control into Options.Instance, apply
 * the password storage mode, persist, and report password migration results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes.UI;
using General = GeneralOptionsPage;
using SendSettings = SendSettingsTabsPanel;
using Backup = ZalvoNix.BackupOptionsControl;
using ProvidedDynamicQueries = DynamicQueryListsControl;
using PasswordList = UserControlPasswordList;
using Other = OtherOptionsTab;

public sealed partial class OptionsForm : Form
{
    /// <summary>
    /// Each value is a key in both dictionaries below, and list items carry it in their Tag.
    /// </summary>
    public enum OptionsPage
    {
        General,
        Processing,
        WindowsService,
        SendSettings,
        ExcelReportViaEmail,
        Log,
        ProcessingLog,
        Backup,
        Presets,
        DynamicQueryLists,
        PasswordList,
        Other
    }

    /// <summary>
    /// Defaults to General, the first value, unless SetCurrentPage is called before the form is
    /// shown.
    /// </summary>
    private OptionsPage _currentPage;
    /// <summary>
    /// Null until the first selection; afterwards it names the control in the host panel, so its
    /// edits can be saved before another page replaces it.
    /// </summary>
    private OptionsPage? _loadedPage;

    /// <summary>
    /// A page without an entry here gets no list item, so GetListItem cannot find it.
    /// </summary>
    private readonly Dictionary<OptionsPage, string> _pageNames = new Dictionary<OptionsPage, string>
    {
        { OptionsPage.General, Language._("General") },
        { OptionsPage.Processing, Language._("Processing") },
        { OptionsPage.WindowsService, Language._("Windows Service") },
        { OptionsPage.SendSettings, Language._("Send Settings") },
        { OptionsPage.ExcelReportViaEmail, Language._("Excel Reports") },
        { OptionsPage.Log, Language._("Log") },
        { OptionsPage.ProcessingLog, Language._("Processing Log") },
        { OptionsPage.Backup, Language._("Backup") },
        { OptionsPage.Presets, Language._("Presets") },
        { OptionsPage.DynamicQueryLists, Language._("Dynamic Query Lists") },
        { OptionsPage.PasswordList, Language._("String Templates") },
        { OptionsPage.Other, Language._("Other") },
    };

    /// <summary>
    /// One instance per page, created with the form and reused on every switch, so unsaved edits
    /// survive page changes.
    /// </summary>
    private readonly Dictionary<OptionsPage, OptionsControlBase> _optionsControls = new Dictionary<OptionsPage, OptionsControlBase>
    {
        { OptionsPage.General, new General() },
        { OptionsPage.Processing, new ProcessingOptionsPanel() },
        { OptionsPage.WindowsService, new ServiceStatusPanel() },
        { OptionsPage.SendSettings, new SendSettings() },
        { OptionsPage.ExcelReportViaEmail, new ReportSettingsControl() },
        { OptionsPage.Log, new LogSettingsPanel() },
        { OptionsPage.ProcessingLog, new LogFilesOptionsPanel() },
        { OptionsPage.Backup, new Backup() },
        { OptionsPage.Presets, new PagePrintSettingsPanel() },
        { OptionsPage.DynamicQueryLists, new ProvidedDynamicQueries() },
        { OptionsPage.PasswordList, new PasswordList() },
        { OptionsPage.Other, new Other() }
    };

    /// <summary>
    /// Page switches read and write this object, while SaveOptions saves the controls into
    /// Options.Instance instead.
    /// </summary>
    private Options _optionsCopy = PDFShared.Classes._Options.Options.Load();

    public OptionsForm()
    {
        InitializeComponent();

        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);

        DpiScaling.ScaleImageOnDpiChange(_imgHeader, null);
    }

    /// <summary>
    /// Returns the page that is selected when the form is shown
    /// </summary>
    public OptionsPage GetCurrentPage()
    {
        return _currentPage;
    }

    /// <summary>
    /// Sets the page that is selected when the form is shown
    /// </summary>
    /// <param name="page"></param>
    public void SetCurrentPage(OptionsPage page)
    {
        // Shown reads this value, so it only takes effect when set before the form is shown.
        _currentPage = page;
    }

    private void OptionsForm_Load(object sender, EventArgs e)
    {
        // Makes the single column fill the row; with a 160 pixel list and a 17 pixel scrollbar,
        // the column is 143 pixels wide.
        _listView.Columns[0].Width = _listView.Width - SystemInformation.VerticalScrollBarWidth;

        // load the controls
        _listView.Items.Clear();
        foreach (var _page in _optionsControls.Keys)
        {
            // Loading and then saving writes each control's values into the working object before
            // any page is shown.
            _optionsControls[_page].Load(_optionsCopy);
            _optionsControls[_page].Save(_optionsCopy);
            // The Tag keeps the enum value that the selection handler and GetListItem look up.
            if (_pageNames.ContainsKey(_page))
                _listView.Items.Add(_pageNames[_page]).Tag = _page;
        }
    }

    /// <summary>
    /// Runs after Load, so the list items exist; selecting one triggers the selection handler that
    /// shows the page.
    /// </summary>
    private void OptionsForm_Shown(object sender, EventArgs e)
    {
        // select current page
        GetListItem(GetCurrentPage()).Selected = true;

        // preselect the purpose tab
        if (GetCurrentPage() == OptionsPage.SendSettings)
        {
            (_optionsControls[OptionsPage.SendSettings] as SendSettings)
                .SelectPurposeTab(PDFShared.Classes._Options.SendSettings.Purposes.Notification);
        }
    }


    #region Buttons

    private void _btnOK_Click(object sender, EventArgs e)
    {
        // validate
        SaveOptions(out bool saved);
        // On a validation failure the dialog stays open with the failing page selected.
        if (!saved)
            return;

        Close();
        DialogResult = DialogResult.OK;
    }

    private void _btnApply_Click(object sender, EventArgs e)
    {
        // Persists like OK but leaves the dialog open.
        SaveOptions(out bool saved);
    }

    private void _btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Validation covers all pages first, so if any page fails, nothing is written to
    /// Options.Instance.
    /// </summary>
    private void SaveOptions(out bool saved)
    {
        saved = true;

        // validate
        foreach (var _page in _optionsControls.Keys)
            if (!_optionsControls[_page].IsValid())
            {
                // Selecting the item fires the selection handler, which saves the current page and
                // shows the failing one.
                GetListItem(_page).Selected = true;
                saved = false;
                return;
            }

        // Taken before the controls save so the count can be compared with the result after the
        // storage mode is applied.
        var countInVault = PasswordMigrationHelper.GetPasswordsInVaultCount(Options.Instance);

        // save controls
        foreach (var _page in _optionsControls.Keys)
            _optionsControls[_page].Save(Options.Instance);

        var storageResult = PasswordMigrationHelper.ApplyStorageMode(Options.Instance);
        if (Options.Instance.Save())
        {
            // Obsolete credentials are deleted only when persisting the options succeeds.
            PasswordMigrationHelper.DeleteObsoleteCredentials(storageResult);
        }

        // Stored in UTC.
        IPCData.LastOptionsChanged = DateTime.UtcNow;

        ShowPasswordMigrationResult(countInVault, storageResult);
    }

    /// <summary>
    /// Informs the user of any password migration issues after saving options.
    /// </summary>
    private void ShowPasswordMigrationResult(int countInVaultBeforeMigration, PasswordMigrationHelper.StorageResult storageResult)
    {
        var messages = new List<string>();
        bool showMachineBindingHint = false;

        // Which comparison is reported depends on the storage mode saved from the controls.
        if (Options.Instance.General.PasswordStorageMode == PasswordStorageModes.WindowsCredentialManager)
        {
            // An increase in vault entries means passwords stayed outside safe storage; 3 before
            // and 5 after reports 2.
            if (storageResult.InVault > countInVaultBeforeMigration)
            {
                messages.Add(string.Format(
                    Language._("{0} processing password(s) were not moved to safe storage, possibly because they were created by an external service account."),
                    storageResult.InVault - countInVaultBeforeMigration));

                // A non-null name adds an extra message and switches the dialog to the warning
                // title and icon.
                var machineName = ServiceActionBuilder.GetNonMatchingAccount(
                    ServiceDriveLetters.FindProcessorService(),
                    ServiceDriveLetters.GetCurrentAccountName(),
                    System.Environment.MachineName);

                if (machineName != null)
                {
                    messages.Add(string.Format(
                        Language._("Processing passwords may also have been created on '{0}'. To possibly migrate those to safe storage, please copy this computer's options file to '{0}', then start the Windows service there."),
                        machineName));
                    showMachineBindingHint = true;
                }
            }

            if (storageResult.NotStored.Count > 0)
            {
                messages.Add(string.Format(
                    Language._("The following processing passwords could not be encrypted with this computer's machine key and remain in plain text storage: {0}"),
                    string.Join(", ", storageResult.NotStored)));
                showMachineBindingHint = true;
            }
        }
        else if (countInVaultBeforeMigration > storageResult.InVault)
        {
            // Reports passwords that left the vault; 4 before and 1 after reports 3.
            messages.Add(string.Format(
                LocalizedStrings.PasswordsRemovedFromSafeStorage(),
                countInVaultBeforeMigration - storageResult.InVault));
        }

        // Checked in either storage mode.
        if (storageResult.Missing.Count > 0)
        {
            messages.Add(string.Format(
                Language._("The following password(s) could not be read from safe storage and may have been created with a different machine key: {0}"),
                string.Join(", ", storageResult.Missing)));
            showMachineBindingHint = true;
        }

        if (messages.Count > 0)
        {
            // Messages are separated by a blank line; no box appears when every check passed.
            MessageBox.Show(
                this,
                string.Join(Environment.NewLine + Environment.NewLine, messages),
                showMachineBindingHint ? LocalizedStrings.GetResourceString25373418() : LocalizedStrings.GetResourceString25299535(),
                MessageBoxButtons.OK,
                showMachineBindingHint ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Clearing a selection also fires this event, which the first check ignores.
    /// </summary>
    private void _listView_SelectedIndexChanged(object sender, EventArgs e)
    {
        // make sure item is selected
        if (_listView.SelectedIndices.Count == 0)
            return;

        // unload last page
        if (_loadedPage.HasValue)
            _optionsControls[_loadedPage.Value].Save(_optionsCopy);

        // get options page
        var _newPage = (OptionsPage)_listView.Items[_listView.SelectedIndices[0]].Tag;

        // select new page
        var _optionsControl = _optionsControls[_newPage];
        // Loading from the working object restores any edits made earlier on this page.
        _optionsControl.Load(_optionsCopy);
        // Scrolling is off while the control is swapped and its height set, then turned back on.
        _panelOptions.AutoScroll = false;
        _panelOptions.Controls.Clear();
        var _control = (object)_optionsControl as UserControl;
        _panelOptions.Controls.Add(_control);
        // The password list fills the panel; every other page keeps its content height and scrolls
        // if taller.
        if(_newPage == OptionsPage.PasswordList)
        {
            _control.Dock = DockStyle.Fill; // Stretch to fill available area.
        }   
        else
        {
            _control.Dock = DockStyle.Top; // Use default height, stick to top
            AutoSizeHelper.FitHeightToContent(_control);
        }
        _panelOptions.AutoScroll = true;

        // Recorded last so the next selection saves this page.
        _loadedPage = _newPage;
    }

    #endregion

    #region Accessors

    /// <summary>
    /// Select the given page
    /// </summary>
    /// <param name="page"></param>
    public void SelectPage(OptionsPage page)
    {
        // select current page
        GetListItem(page).Selected = true;
        // Processes pending messages so the selection change and page load finish before
        // returning.
        Application.DoEvents();
    }

    /// <summary>
    /// Returns a reference to the panel that hosts the selected page
    /// </summary>
    /// <returns></returns>
    public Control GetPageHost()
    {
        return _panelOptions;
    }

    #endregion

    #region Helper Functions

    private ListViewItem GetListItem(OptionsPage page)
    {
        // First throws when no item has this page in its Tag, as for a page missing from the names
        // dictionary.
        return _listView.Items.Cast<ListViewItem>().First(t => (OptionsPage)t.Tag == page);
    }

    #endregion
}
