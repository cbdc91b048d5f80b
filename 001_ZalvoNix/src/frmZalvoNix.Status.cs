#nullable disable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using ZalvoNix.Settings.Forms.Profiles;

public sealed partial class frmZalvoNix : Form
{
    /// <summary>
    /// Turns the license state into an expiry banner. The manager's fields are read inside the try,
    /// so any exception leaves the freshly constructed hint in place, and the switch below handles
    /// whatever Kind that default carries.
    /// </summary>
    private void UpdateLicenseBanner()
    {
        LicenseExpiryHint hint = new LicenseExpiryHint();

        try
        {
            PDFLManager lm = Program.Instance.GetPdfManager();

            #pragma warning disable CS0618
            // Two flags are derived from the license type and passed to Compute. The first is an
            // exact match on the FULL type. The second checks whether the type name ends with a
            // resource string; with a null FullLInfo the comparison yields null, and "== true"
            // turns that into false.
            bool purchasedMissingLicenseType = (lm.FullLInfo?.LType == Decryption.Version4.PIDType.FULL);
            bool trialMissingLicenseType = lm.FullLInfo?.LType.ToString().EndsWith(ResourceStrings.Get(25190033)) == true;

            hint = LicenseExpiryHint.Compute(
                lm.Valid,
                purchasedMissingLicenseType,
                trialMissingLicenseType,
                lm.MaxDate,
                DateTime.Today
            );
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }

        // Only Upcoming and GracePeriod show the banner. Any other kind, including the result of a
        // failed computation, hides it.
        switch (hint.Kind)
        {
            case LicenseExpiryHint.Kinds.Upcoming:
                string expiryDate = hint.ExpirationDate.ToString(ResourceStrings.Get(25301464), AppData.OriginalCulture);

                // The text is chosen by the days left. Zero uses the text with no date. One uses
                // the text with the date only. Any other value fills in both date and count; for
                // example, 5 days gives the date as {0} and 5 as {1}.
                this.countLabel.Text = hint.DaysLeft == 0
                    ? LocalizedStrings.LocalizedText10()
                    : hint.DaysLeft == 1
                        ? string.Format(LocalizedStrings.LocalizedText09(), expiryDate)
                        : string.Format(LocalizedStrings.LocalizedText08(), expiryDate, hint.DaysLeft);

                this.licenseBannerPanel.BackColor = Color.FromArgb(230, 126, 34);
                // The height is adjusted to the new text before the panel is shown, so a longer or
                // wrapped message is not clipped.
                FitPanelToLabel(this.licenseBannerPanel, this.countLabel);
                this.licenseBannerPanel.Visible = true;
                break;

            case LicenseExpiryHint.Kinds.GracePeriod:
                this.countLabel.Text = string.Format(LocalizedStrings.LocalizedText11(), hint.ExpirationDate.ToString(ResourceStrings.Get(25301464), AppData.OriginalCulture));
                this.licenseBannerPanel.BackColor = Color.FromArgb(192, 0, 0);
                FitPanelToLabel(this.licenseBannerPanel, this.countLabel);
                this.licenseBannerPanel.Visible = true;
                break;

            default:
                this.licenseBannerPanel.Visible = false;
                break;
        }
    }

    private void UpdateItemStatus(ListViewItem item, Profile p)
    {
        // Column 4 is written below, so the row needs at least five subitems. Rows with fewer, and
        // profiles without a Status, are left untouched.
        if (item == null || p?.Status == null || item.SubItems.Count <= 4)
            return;

        // While automatic processing is suppressed, no profile is treated as overdue. The cell
        // then shows only the plain last-application time and the tooltip is cleared.
        ProfileInactivityHit hit = (EnvironmentValidator.GetIsAutomaticProcessingSuppressed()
            ? null
            : ProfileInactivityChecker.GetOverdueHit(p, Options.Instance.Processing, DateTime.Now));
        string lastApplication = p.Status.GetLastApplicationTime(AppData.OriginalCulture);

        string cellText = hit != null
            ? ResourceStrings.Get(25189898) + lastApplication
            : lastApplication;

        // The cell and the tooltip are written only when their value changes, so a periodic pass
        // does not rewrite rows that are already current.
        if (item.SubItems[4].Text != cellText)
            item.SubItems[4].Text = cellText;

        string tip = hit != null
            ? string.Format(LocalizedStrings.Overdue_ProfileInactivityTooltip(), hit.DaysSince(DateTime.Now), hit.Days)
            : string.Empty;

        if (item.ToolTipText != tip)
            item.ToolTipText = tip;
    }

    private void UpdateOverdueWarning()
    {
        try
        {
            foreach (ListViewItem item in this.profileList.Items)
            {
                // Items whose Tag is not a Profile are skipped.
                if (item?.Tag is Profile p)
                {
                    this.UpdateItemStatus(item, p);
                }
            }

            // The banner count is recomputed from the full profile list rather than from the rows
            // just updated, and it refreshes the inactiveHits field that the click handler reads.
            this.UpdateOverdueWarningFromCurrentHits();
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    private void UpdateOverdueWarningFromCurrentHits()
    {
        // inactiveHits is shared with POverdueWarning_Click. An empty list both hides the panel
        // and makes a later click do nothing.
        this.inactiveHits = EnvironmentValidator.GetIsAutomaticProcessingSuppressed()
            ? new List<ProfileInactivityHit>()
            : ProfileInactivityChecker.FindOverdue(Program.Instance.UserProfiles.List, Options.Instance.Processing, DateTime.Now);

        if (this.inactiveHits.Count > 0)
        {
            this.inactiveProfilesLabel.Text = this.inactiveHits.Count == 1
                ? LocalizedStrings.LocalizedText37()
                : string.Format(LocalizedStrings.LocalizedText26(), this.inactiveHits.Count);

            FitPanelToLabel(this.inactiveProfilesPanel, this.inactiveProfilesLabel);
            this.inactiveProfilesPanel.Visible = true;
        }
        else
        {
            this.inactiveProfilesPanel.Visible = false;
        }
    }

    private void POverdueWarning_Click(object sender, EventArgs e)
    {
        // The click works from the hits stored at the last refresh, not from a fresh check.
        if (this.inactiveHits.Count == 0)
            return;

        bool forceEditable = Program.Instance.UserProfiles.GetIsEditable();

        using (ProfileSelectionForm form = new ProfileSelectionForm(this.inactiveHits, DateTime.Now, forceEditable))
        {
            if (form.ShowDialog(this) != DialogResult.OK)
                return;

            #pragma warning disable CS0618
            // A profile chosen for editing takes precedence. The enable list is consulted only
            // when no profile was chosen.
            Profile? editProfile = form.GetChosenProfile();

            if (editProfile != null)
            {
                // The chosen profile's row is selected before the editor opens on its Advanced
                // section. A profile with no matching row leaves the selection unchanged.
                this.SelectProfileById(editProfile.General.Id);
                this.AddEditProfile(EditMode.Edit, ProfileSettingsForm.SettingsSection.Advanced);
            }
            else
            {
                List<Profile> enableProfiles = form.ProfilesToEnableNow();

                if (enableProfiles.Count > 0)
                {
                    // Set inactivity notification mode to none for the group affected.
                    foreach (Profile p in enableProfiles)
                    {
                        // With inactivity notification off, these profiles should drop out of the
                        // next FindOverdue result. Saving before UpdateOverdueWarning keeps the
                        // stored file and the refreshed banner in step.
                        p.Notification.InactivityMode = Notification.InactivityModes.Off;
                    }

                    // Save profiles.
                    Program.Instance.SaveProfiles(true);

                    // Update panel.
                    this.UpdateOverdueWarning();
                }
            }
        }
    }

    private void SelectProfileById(int profileId)
    {
        // Account for potentially deleted profiles, just in case somehow.
        ListViewItem foundEntry = this.profileList.Items.Cast<ListViewItem>().FirstOrDefault(x => (((Profile?)x.Tag)?.General.Id == profileId));

        if (foundEntry != null)
        {
            // Clearing first leaves exactly one row selected, even when the list allows multiple
            // selection.
            this.profileList.SelectedItems.Clear();
            foundEntry.Selected = true;
            foundEntry.EnsureVisible();
        }
    }

    private static void FitPanelToLabel(Panel pPanel, Label lLabel)
    {
        // A header banner uses its text label's preferred height plus the panel's vertical padding, instead of a fixed pixel height.
        int preferredHeight = lLabel.PreferredHeight + pPanel.Padding.Vertical + 4;

        if (pPanel.Height != preferredHeight)
            pPanel.Height = preferredHeight;
    }

    private void LNotSupportedWarning_UpdateWarning()
    {
        // The filter panel doubles as the unsupported-Windows warning. Its text is set only when
        // that warning applies; otherwise the panel is hidden and its earlier text is left as it
        // was.
        bool notSupported = !WindowsVersionSupport.SupportsNativeComponents;

        if (notSupported)
        {
            this.filterLabel.Text = LocalizedStrings.Warning_WindowsNotSupported();
            FitPanelToLabel(this.filterPanel, this.filterLabel);
        }

        this.filterPanel.Visible = notSupported;
    }

    private void RefreshFoldersBanner()
    {
        // The time of this check is recorded in lastFolderCheck.
        this.lastFolderCheck = DateTime.Now;

        // The shared value is a pipe-separated list. Null is treated as empty, and empty entries
        // are dropped, so "A||B|" yields two folders and the plural message. The list is kept in
        // elsewhereFolders for the click handler.
        List<string> folders = (IPCData.FoldersProcessedElsewhere ?? string.Empty).Split("|", StringSplitOptions.RemoveEmptyEntries).ToList();
        this.elsewhereFolders = folders;

        if (folders.Count > 0)
        {
            this.foldersLabel.Text = folders.Count == 1
                ? LocalizedStrings.FoldersProcessedElsewhere_WarningOne()
                : string.Format(LocalizedStrings.FoldersProcessedElsewhere_WarningMany(), folders.Count);

            FitPanelToLabel(this.foldersPanel, this.foldersLabel);
        }

        if (this.foldersPanel.Visible != (folders.Count > 0))
            this.foldersPanel.Visible = (folders.Count > 0);
    }

    private void OnFoldersBannerClicked(object sender, EventArgs e)
    {
        // With no folders stored by the last refresh, clicking does nothing.
        if (this.elsewhereFolders.Count == 0)
            return;

        MessageBox.Show(
            this,
            string.Format(LocalizedStrings.FoldersProcessedElsewhere_MessageText(), string.Join(Environment.NewLine, this.elsewhereFolders)),
            LocalizedStrings.LocalizedText67(),
            MessageBoxButtons.OK,
            MessageBoxIcon.Information
        );
    }

    /// <summary>
    /// The refresh is queued onto the UI thread with BeginInvoke. The handle and disposal checks,
    /// together with the two swallowed exceptions, cover the form closing between the check and the
    /// call.
    /// </summary>
    private void ScheduleUiRefresh(object sender, EventArgs e)
    {
        try
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                this.BeginInvoke((MethodInvoker)this.RunUiRefresh);
        }
        catch (ObjectDisposedException) { }
        catch (InvalidOperationException) { }
    }

    private void RunUiRefresh()
    {
        LanguagePackInstallService.InstallStatus status = LanguagePackInstallService.Instance.GetStatus();

        string? text = null;
        // Only the Failed state makes the banner clickable. A click then reaches
        // OnElsewhereStatusConfirmed, which offers a recheck.
        bool isClickable = (status.GetState() == LanguagePackInstallService.InstallState.Failed);

        // States not listed here leave text null, which hides the panel further down.
        switch (status.GetState())
        {
            case LanguagePackInstallService.InstallState.Installing:
                // Only the first language is named while installing. The percentage is included
                // only when the service reports one.
                string firstLanguage = status.GetLanguageNames().FirstOrDefault() ?? string.Empty;
                text = status.GetPercent().HasValue
                    ? string.Format(LocalizedStrings.LanguagePack_BannerInstallingWithPercent(), firstLanguage, status.GetPercent().Value)
                    : string.Format(LocalizedStrings.LanguagePack_BannerInstalling(), firstLanguage);
                break;

            case LanguagePackInstallService.InstallState.Queued:
                // A single queued language is named on its own. Otherwise all the names are joined
                // with a resource separator; an empty list also takes this plural branch and
                // produces an empty join.
                text = status.GetLanguageNames().Count == 1
                    ? string.Format(LocalizedStrings.LanguagePack_BannerQueuedOne(), status.GetLanguageNames()[0])
                    : string.Format(LocalizedStrings.LanguagePack_BannerQueuedMany(), string.Join(ResourceStrings.Get(25305044), status.GetLanguageNames()));
                break;

            case LanguagePackInstallService.InstallState.Failed:
                text = status.GetFailures().Count == 1
                    ? string.Format(LocalizedStrings.LanguagePack_BannerFailedOne(), status.GetFailures()[0].GetLanguageName())
                    : string.Format(LocalizedStrings.LanguagePack_BannerFailedMany(), status.GetFailures().Count);
                break;
        }

        Color color = isClickable ? warningColor : defaultColor;
        Cursor cursor = isClickable ? Cursors.Hand : Cursors.Default;

        if (text != null)
        {
            if (this.detailLabel.Text != text)
                this.detailLabel.Text = text;

            if (this.detailPanel.BackColor != color)
                this.detailPanel.BackColor = color;

            if (this.detailPanel.Cursor != cursor)
                this.detailPanel.Cursor = this.detailLabel.Cursor = cursor;

            FitPanelToLabel(this.detailPanel, this.detailLabel);
        }

        if (this.detailPanel.Visible != (text != null))
            this.detailPanel.Visible = (text != null);
    }

    private void OnElsewhereStatusConfirmed(object sender, EventArgs e)
    {
        LanguagePackInstallService.InstallStatus status = LanguagePackInstallService.Instance.GetStatus();

        // The status is read again here because it may have changed since the banner was drawn.
        // Any state other than Failed ignores the click.
        if (status.GetState() != LanguagePackInstallService.InstallState.Failed)
            return;

        // Each failure is formatted through ActionCache, and entries are separated by a blank
        // line.
        string failedLanguages = string.Join(Environment.NewLine + Environment.NewLine, status.GetFailures().Select(ActionCache.Instance.FormatFailedLanguage));

        DialogResult result = MessageBox.Show(
            this,
            string.Format(LocalizedStrings.LanguagePack_ConfirmRecheck(), failedLanguages),
            LocalizedStrings.LocalizedText67(),
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Information
        );

        if (result == DialogResult.Yes)
            LanguagePackInstallService.Instance.RecheckLastUsages(true);
    }

    private void UpdateCentralFileStatus()
    {
        // Centrally managed profile file banner. Only shown when the profile file is centrally managed and currently unavailable or out of sync.
        bool isUsed = Profiles.GetUsesCentrallyManagedProfileFile();
        // The three flags are mutually exclusive in the order shown. An unavailable file excludes
        // unsynced changes, and editingProtected also becomes true when editing of the central
        // file is simply not allowed.
        bool fileUnavailable = (isUsed && Program.Instance.UserProfiles.CentralFileUnavailable);
        bool unsyncedChanges = (isUsed && !fileUnavailable && Program.Instance.UserProfiles.HasUnsyncedCentralChanges);
        bool editingProtected = (isUsed && (fileUnavailable || unsyncedChanges || !Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile));

        if (fileUnavailable || unsyncedChanges)
        {
            // An unavailable file distinguishes unreadable content from plain absence. Local
            // unsynced changes get their own message.
            this.centralFileLabel.Text = fileUnavailable
                ? (Program.Instance.UserProfiles.CentralFileUnreadable
                    ? LocalizedStrings.Status_Info_CentrallyManaged_IsBroken()
                    : LocalizedStrings.LocalizedText672())
                : LocalizedStrings.Status_Info_CentrallyManaged_HasLocalChanges();

            FitPanelToLabel(this.centralFilePanel, this.centralFileLabel);
        }

        bool warningShown = (fileUnavailable || unsyncedChanges);

        if (this.centralFilePanel.Visible != warningShown)
            this.centralFilePanel.Visible = warningShown;

        // Follow up every 30 seconds while the warning is shown, otherwise every 5 minutes.
        bool blocked = (warningShown || editingProtected);
        // The timer runs whenever editing is protected, even with no warning shown. For example,
        // an available, synced file with editing disallowed keeps the timer running at the 5
        // minute interval, while an unmanaged file stops it altogether.
        int blockedInterval = warningShown ? 30000 : 300000;

        if (this.refreshTimer.Interval != blockedInterval)
            this.refreshTimer.Interval = blockedInterval;

        if (this.refreshTimer.Enabled != blocked)
            this.refreshTimer.Enabled = blocked;
    }
}
