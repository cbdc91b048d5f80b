/*
 * Checks the centrally managed profile file and decides whether to sync pending local edits or
 * reload profiles. The file's existence and last-modified time are read on a worker thread, then
 * compared with the profile manager's availability and unsynced-change flags. A
 * checkingCentralFile flag stops calls from overlapping, and errors are logged rather than thrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;

public sealed partial class frmZalvoNix : Form
{
    private async void CheckCentralProfileFile()
    {
        // Because the method awaits, a second call could start mid-check; the flag blocks that,
        // and the finally block clears it on every exit path.
        if (checkingCentralFile || !Profiles.GetUsesCentrallyManagedProfileFile())
        {
            return;
        }

        checkingCentralFile = true;
        try
        {
            var centralFileDataTask = Task.Run(new Func<(bool, DateTime)>(
                new CentralFileStatusReader
                {
                    RequireReadable = ProfileManager.Instance.UserProfiles.CentralFileUnreadable
                }.GetCentralFileStatus));

            bool centralFileExists;
            DateTime centralFileLastModifiedUtc;
            try
            {
                (centralFileExists, centralFileLastModifiedUtc) = await centralFileDataTask;
            }
            catch (Exception ex)
            {
                // Log problem but don't crash UI
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return;
            }

            // The form, exit and setting state may have changed during the await, so they are
            // checked again before acting.
            if (IsDisposed || exitRequested || !Profiles.GetUsesCentrallyManagedProfileFile())
            {
                return;
            }

            bool centralFileUnavailable = ProfileManager.Instance.UserProfiles.CentralFileUnavailable;


            if (Options.Instance.General.AllowEditingOfCentrallyManagedProfileFile)
            {
                if (!centralFileUnavailable && ProfileManager.Instance.UserProfiles.HasUnsyncedCentralChanges)
                {
                    // Automatic sync is skipped while a profile editor form is open or while the
                    // pending changes need a decision.
                    if (centralFileExists &&
                        !ProfileManager.Instance.UserProfiles.UnsyncedCentralChangesNeedDecision &&
                        !Application.OpenForms.Cast<Form>().Any(IsProfilesEditorForm))
                    {
                        ProfileManager.Instance.UserProfiles.TrySyncCentralFile(false);
                    }

                    UpdateCentralFileStatus();
                    return;
                }
                else if (centralFileUnavailable && centralFileExists)
                {
                    ReloadProfiles();
                }
            }
            else
            {
                // Reloads when availability flipped or the file changed since lastCheckTime:
                // exists=true with unavailable=true means the file came back, and exists=false
                // with unavailable=false means it vanished.
                if (centralFileExists == centralFileUnavailable || centralFileLastModifiedUtc > lastCheckTime)
                {
                    ReloadProfiles();
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
        finally
        {
            checkingCentralFile = false;
        }
    }

    private static bool IsProfilesEditorForm(Form form) => form is ZalvoNix.Settings.Forms.Profiles.ProfileSettingsForm;
}
