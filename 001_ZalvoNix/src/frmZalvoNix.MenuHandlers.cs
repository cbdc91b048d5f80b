/*
 * Drives the main window from a periodic timer and handles its menu and toolbar commands. Each
 * tick reads shared state from IPCData and the ProcessingMonitor2 singleton and rebuilds the
 * status link label from it. The tick also reloads license files when the monitor's degraded flag
 * changes, and it uses stored timestamps to space out the drafts and folders refreshes. The
 * profile export handlers map list items to profiles through delegates cached on ActionCache. The
 * other handlers toggle saved settings, show or hide the log viewer, or rebuild the profile list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using Decryption.Version4;
using PDFShared.Classes;

public sealed partial class frmZalvoNix : Form
{
    private void MainWindow_Timer_Tick(object sender, EventArgs e)
    {
        // Any exception in a tick is logged and swallowed, so the timer keeps firing and later
        // ticks try again.
        try
        {
            ShowLegacyNotices();
            OutlookKeepAlive.Instance.ReleaseIfIdle();

            var flag = ProcessingMonitor2.Instance.IsDegraded();
            // Comparing against isExporting means the license reload and banner update run only
            // when the degraded state flips, not on every tick.
            if (flag != isExporting)
            {
                isExporting = flag;
                ((LManager4)AppServices.Instance.GetPdfManager()).ReadLicenseFiles(AppData.GetAppDataDirectory(), false);
                UpdateLicenseBanner();
            }

            // The timestamp is reset before the refresh, so the drafts button refreshes at most
            // once per 30 seconds.
            if ((DateTime.Now - lastExportTime).TotalSeconds >= 30.0)
            {
                lastExportTime = DateTime.Now;
                RefreshDraftsButton();
            }

            // Unlike the 30-second check above, lastFolderCheck is not updated in this method.
            if ((DateTime.Now - lastFolderCheck).TotalSeconds >= 5.0)
            {
                RefreshFoldersBanner();
            }

            // Clearing the flag after showing the window makes a single request show it once.
            if (IPCData.ShowMainWindow)
            {
                ShowMainWindow();
                IPCData.ShowMainWindow = false;
            }

            // The status is read once, so every branch below tests the same snapshot even if
            // IPCData changes during the tick.
            var executionStatus = IPCData.ExecutionStatus;
            // The branches are tried in order and the first match wins. Subgroup,
            // waiting-for-files and delay notices take priority over pause and progress text, but
            // only while the processor has not finished.
            if (executionStatus != IPCData.ExecutionStates.ProcessorFinished && !string.IsNullOrWhiteSpace(IPCData.SecondarySubgroupInfo))
            {
                linkLabel.Text = EncryptedStrings.Get(25190391) + IPCData.SecondarySubgroupInfo;
            }
            else if (executionStatus != IPCData.ExecutionStates.ProcessorFinished && !string.IsNullOrWhiteSpace(IPCData.WaitingForAdditionalFilesInfo))
            {
                linkLabel.Text = EncryptedStrings.Get(25190391) + IPCData.WaitingForAdditionalFilesInfo;
            }
            else if (executionStatus != IPCData.ExecutionStates.ProcessorFinished && !string.IsNullOrWhiteSpace(IPCData.DelayBeforeProcessingInfo))
            {
                linkLabel.Text = EncryptedStrings.Get(25190391) + IPCData.DelayBeforeProcessingInfo;
            }
            else if (ProcessingMonitor2.GetPauseRemainingSeconds() > 0 && ProcessingMonitor2.Instance.GetStatusMessage().Contains(LocalizedStrings.GetPausedText()))
            {
                linkLabel.Text = EncryptedStrings.Get(25190391) + ProcessingMonitor2.Instance.GetStatusMessage();
            }
            else if (executionStatus == IPCData.ExecutionStates.Processing && !ProcessingMonitor2.Instance.GetStatusMessage().Contains(LocalizedStrings.GetPausedText()))
            {
                // The folder suffix is added only when a watched folder name exists; otherwise
                // text stays empty and nothing trails the count.
                var text = string.Empty;
                var watcherCurrentFolderDisplayName = IPCData.WatcherCurrentFolderDisplayName;
                if (!string.IsNullOrWhiteSpace(watcherCurrentFolderDisplayName))
                {
                    text = EncryptedStrings.Get(25354649) + watcherCurrentFolderDisplayName;
                }

                linkLabel.Text = EncryptedStrings.Get(25190391)
                                    + ProcessingMonitor2.Instance.GetStatusMessage()
                                    + EncryptedStrings.Get(25303781)
                                    + IPCData.WatcherCurrentCount.ToString()
                                    + EncryptedStrings.Get(25303772)
                                    + text;
            }
            else if (executionStatus == IPCData.ExecutionStates.StartProcessor && !ProcessingMonitor2.Instance.GetStatusMessage().Contains(LocalizedStrings.GetPausedText()))
            {
                var num = IPCData.ProcessorTotalCount;
                var num2 = IPCData.ProcessorCurrentCount;
                // The current count is shown plus one and capped at the total. With total 10 and
                // current 9 this gives 10, the separator and 10, never 11. With total 0 and
                // current 3 it shows just 4, because the total is unknown.
                var text2 = ((num <= 0) ? (num2 + 1).ToString() : (Math.Min(num2 + 1, num) + EncryptedStrings.Get(25299487) + num));
                var num3 = IPCData.PostponedFileCount;
                // The postponed note is appended only when at least one file is postponed.
                if (num3 > 0)
                {
                    text2 = text2
                            + EncryptedStrings.Get(25303781)
                            + num3
                            + EncryptedStrings.Get(25303789)
                            + LocalizedStrings.GetPostponedText()
                            + EncryptedStrings.Get(25303772);
                }

                var text3 = string.Empty;
                var currentProcessingFileName = IPCData.CurrentProcessingFileName;
                // The folder is appended only after a file name is present; a folder without a
                // file name shows nothing.
                if (!string.IsNullOrWhiteSpace(currentProcessingFileName))
                {
                    text3 = EncryptedStrings.Get(25354649) + currentProcessingFileName;
                    var currentProcessingFolder = IPCData.CurrentProcessingFolder;
                    if (!string.IsNullOrWhiteSpace(currentProcessingFolder))
                    {
                        text3 = text3 + EncryptedStrings.Get(25303781) + currentProcessingFolder + EncryptedStrings.Get(25303772);
                    }
                }

                linkLabel.Text = EncryptedStrings.Get(25190391) + ProcessingMonitor2.Instance.GetStatusMessage() + EncryptedStrings.Get(25303781) + text2 + EncryptedStrings.Get(25303772) + text3;
            }
            else if (executionStatus == IPCData.ExecutionStates.WaitingForEventsTimeOut)
            {
                linkLabel.Text = EncryptedStrings.Get(25190391) + ProcessingMonitor2.Instance.GetStatusMessage();
            }
            else if (ProcessingMonitor2.Instance.GetStatusMessage() == string.Empty || !linkLabel.Text.StartsWith(EncryptedStrings.Get(25190391) + ProcessingMonitor2.Instance.GetStatusMessage()))
            {
                linkLabel.Text = EncryptedStrings.Get(25190391) + ProcessingMonitor2.Instance.GetStatusMessage();
            }

            // The label becomes clickable only when the status equals the link status text, and
            // IsLink is assigned only when it changes.
            var flag2 = ProcessingMonitor2.Instance.GetStatusMessage() == LocalizedStrings.GetLinkStatusText();
            if (linkLabel.IsLink != flag2)
            {
                linkLabel.IsLink = flag2;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    private void AddProfileMenuItem_Click(object sender, EventArgs e)
    {
        // The profile dialog adds the profile and reloads the list only after OK; a cancelled
        // dialog leaves the list unchanged.
        AddEditProfile(EditMode.Add);
    }

    private void ExportAllProfiles_Click(object sender, EventArgs e)
    {
        // The ?? assignment creates the selector delegate on first use and stores it on
        // ActionCache, so later exports reuse the same delegate.
        var profiles = profileList.Items.Cast<ListViewItem>()
            .Select(ActionCache.ItemProfileSelector ?? (ActionCache.ItemProfileSelector = ActionCache.Instance.ReadItemProfile))
            .ToList();
        new ProfileExporter().ExportProfiles(profiles);
    }

    private void ExportEnabledProfiles_Click(object sender, EventArgs e)
    {
        // Every item is mapped to its profile first, and disabled profiles are then filtered out.
        var profiles = profileList.Items.Cast<ListViewItem>()
            .Select(ActionCache.ItemProfileAccessor ?? (ActionCache.ItemProfileAccessor = ActionCache.Instance.ReadTaggedProfile))
            .Where(ActionCache.EnabledFilter ?? (ActionCache.EnabledFilter = ActionCache.Instance.IsProfileEnabled))
            .ToList();
        new ProfileExporter().ExportProfiles(profiles);
    }

    private void ExportSelectedProfiles_Click(object sender, EventArgs e)
    {
        // Here the order is reversed: unselected items are dropped first, so only selected items
        // are mapped to profiles.
        var profiles = profileList.Items.Cast<ListViewItem>()
            .Where(ActionCache.ItemSelectedTest ?? (ActionCache.ItemSelectedTest = ActionCache.Instance.IsItemSelected))
            .Select(ActionCache.ItemProfileGetter ?? (ActionCache.ItemProfileGetter = ActionCache.Instance.ReadProfileTag))
            .ToList();
        new ProfileExporter().ExportProfiles(profiles);
    }

    private void ExportCurrentProfile_Click(object sender, EventArgs e)
    {
        // The exporter receives a one-element list holding whatever GetSelectedProfile returns.
        var profiles = new List<Profile> { GetSelectedProfile() };
        new ProfileExporter().ExportProfiles(profiles);
    }

    private void DisableProfiles_Click(object sender, EventArgs e)
    {
        ProcessingMonitor2.Instance.HandleCommand(ProcessingMonitor2.Command.Disable);
    }

    private void MakeSelected_Click(object sender, EventArgs e)
    {
        ProcessingMonitor2.Instance.HandleCommand(ProcessingMonitor2.Command.MakeSelected);
    }

    private void DeferredProcessing_Click(object sender, EventArgs e)
    {
        // The using block disposes the modal form when it closes. The list is then rebuilt
        // whatever the dialog result was.
        using (var deferredForm = new DeferredProcessingForm())
        {
            deferredForm.ShowDialog(this);
        }

        UpdateListViewItems();
    }

    private void OpenWebTarget_Click(object sender, EventArgs e)
    {
        WebPDBIntegration.OpenTarget(WebPDBIntegration.PathDelta);
    }

    private void SelectDuplicatedProfile_Click(object sender, EventArgs e)
    {
        // The item alternates between Checked and Indeterminate, and an Unchecked item also
        // becomes Checked. The setting is saved as true only for Checked.
        if (selectDuplicatedMenuItem.CheckState == CheckState.Checked)
        {
            selectDuplicatedMenuItem.CheckState = CheckState.Indeterminate;
        }
        else
        {
            selectDuplicatedMenuItem.CheckState = CheckState.Checked;
        }

        AppServices.Instance.GetSettings().SelectDuplicatedProfile = selectDuplicatedMenuItem.CheckState == CheckState.Checked;
        AppServices.Instance.GetSettings().Save();
    }

    private void OpenDuplicatedProfile_Click(object sender, EventArgs e)
    {
        // This works like the select-duplicated toggle above: Checked and Indeterminate alternate,
        // and only Checked saves true.
        if (openDuplicatedMenuItem.CheckState == CheckState.Checked)
        {
            openDuplicatedMenuItem.CheckState = CheckState.Indeterminate;
        }
        else
        {
            openDuplicatedMenuItem.CheckState = CheckState.Checked;
        }

        AppServices.Instance.GetSettings().OpenDuplicatedProfile = openDuplicatedMenuItem.CheckState == CheckState.Checked;
        AppServices.Instance.GetSettings().Save();
    }

    private void ToggleLogViewer_Click(object sender, EventArgs e)
    {
        logViewer.Visible = !logViewer.Visible;
        // The button image and text follow the new visibility, so they always describe the next
        // action.
        printButton.Image =
            logViewer.Visible ? (Image)ImageResources.GetBitmap25397815() : ImageResources.GetBitmap25397915() as Image;
        printButton.Text =
            logViewer.Visible ? LocalizedStrings.GetResourceString25373781() : LocalizedStrings.GetResourceString25374138();
        // The handler is detached while SplitterDistance is set from code, so this resize does not
        // run OnSplitterMoved. It is attached again right after.
        mainSplitter.SplitterMoved -= OnSplitterMoved;
        // When shown, the distance comes from the saved profile area height, adjusted for the
        // window state and sizes. When hidden, the splitter is pushed to the bottom: a client
        // height of 600, bottomPanel 40 and splitter width 4 gives 600 - 40 - 8 = 552.
        mainSplitter.SplitterDistance = logViewer.Visible
            ? WindowLayoutHelper.AdjustDimension(base.WindowState, AppServices.Instance.GetSettings().ProfileAreaHeight,
                mainSplitter.Height, base.Height, base.RestoreBounds.Height)
            : mainSplitter.ClientRectangle.Height - bottomPanel.Height - mainSplitter.SplitterWidth * 2;
        mainSplitter.SplitterMoved += OnSplitterMoved;
    }

    private void RefreshButton_Click(object sender, EventArgs e)
    {
        UpdateListViewItems();
    }

    private void RefreshMenuItem_Click(object sender, EventArgs e)
    {
        UpdateListViewItems();
    }

    /// <summary>
    /// Any change to a filter control rebuilds the whole list, just as the refresh button and menu
    /// item do.
    /// </summary>
    private void FilterChanged(object sender, EventArgs e)
    {
        UpdateListViewItems();
    }

    private void OpenAppDataFolder_Click(object sender, EventArgs e)
    {
        FileHelper.ShowFileInExplorer(AppData.GetAppDataDirectory());
    }

}
