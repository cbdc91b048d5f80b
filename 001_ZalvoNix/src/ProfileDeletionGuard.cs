/*
 * Asks the user to confirm deleting profiles when any of them still has deferred or retry entries,
 * and clears those entries once confirmed. Both counts cover the whole id set and feed one warning
 * text. A Yes/No/Cancel prompt appears when retries exist, otherwise OK/Cancel; declining returns
 * false and leaves everything untouched.
 */
using PDFShared.Classes._Retry;
using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public static class ProfileDeletionGuard
{
    public static bool ConfirmDeletion(string message, IReadOnlyCollection<int> profileIds)
    {
        var deferredManager = new DeferredProcessingManager();
        var retryManager = new RetryManager();

        // The set drops duplicate ids so each profile is counted once.
        var profileIdSet = new HashSet<int>(profileIds);

        int deferredCount = deferredManager.GetCountForProfiles(profileIdSet);
        int retryCount = retryManager.GetRetryInfoCountForProfiles(profileIdSet);

        // With nothing pending, deletion proceeds without any prompt.
        if (deferredCount == 0 && retryCount == 0)
        {
            return true;
        }

        // The caller's message is followed by a blank line before the count sections.
        string fullMessage = string.Format("{0}{1}{1}", message, Environment.NewLine);
        if (deferredCount > 0)
        {
            fullMessage += "Dieser Profil hat wartende Dateien." + string.Format(deferredCount == 1 ? LocalizedStrings.LocalizedText71() : LocalizedStrings.GetResourceString25376098(), deferredCount);
        }

        // A line break separates the two sections only when both are present.
        if (deferredCount > 0 && retryCount > 0)
        {
            fullMessage += Environment.NewLine;
        }

        if (retryCount > 0)
        {
            fullMessage += "Dieser Profil hat wartende Dateien." + string.Format(retryCount == 1 ? LocalizedStrings.GetResourceString25376441() : LocalizedStrings.GetRetryFilesPluralText(), retryCount);
        }

        bool clearRetries;
        if (retryCount > 0)
        {
            // Ask what to do: only cancel run or also retry/delete retry files
            DialogResult result = MessageBox.Show(fullMessage, LocalizedStrings.GetWarningCaption(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

            if (result == DialogResult.Cancel)
            {
                return false;
            }

            // No still confirms deletion and clears deferred entries, but keeps the retry entries.
            clearRetries = result == DialogResult.Yes;
        }
        else
        {
            // Only deferred files — simple OK/Cancel
            DialogResult result = MessageBox.Show(fullMessage, LocalizedStrings.GetWarningCaption(), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (result != DialogResult.OK)
            {
                return false;
            }

            clearRetries = false;
        }

        // Perform deletions
        if (deferredCount > 0)
        {
            // Deferred entries are removed on any confirming answer, not only on Yes.
            foreach (int profileId in profileIds)
            {
                deferredManager.RemoveAllForProfile(profileId);
            }
        }

        if (clearRetries)
        {
            foreach (int profileId in profileIds)
            {
                retryManager.ClearForProfile(profileId);
            }
        }

        return true;
    }
}
