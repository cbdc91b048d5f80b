/*
 * Shows a help task dialog with three command-link choices and a Close button, centered on the
 * owner window, then acts on the button the user picked. One choice opens the options form on its
 * Windows service page, and the other two pass a link target to the shell. Failures to launch a
 * link are written to the error log instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;

public static class HelpDialog
{
    public static void Open(IWin32Window owner)
    {
        var serviceButton = new TaskDialogCommandLinkButton(LocalizedStrings.HelpServiceOptionText(), descriptionText: null, enabled: true, allowCloseDialog: true);
        var onlineButton = new TaskDialogCommandLinkButton(LocalizedStrings.HelpOnlineOptionText(), descriptionText: null, enabled: true, allowCloseDialog: true);
        var contactButton = new TaskDialogCommandLinkButton(LocalizedStrings.HelpContactOptionText(), descriptionText: null, enabled: true, allowCloseDialog: true);

        var page = new TaskDialogPage
        {
            Caption = LocalizedStrings.HelpCaption(),
            Heading = LocalizedStrings.HelpHeading(),
            Text = LocalizedStrings.HelpText(),
            Icon = TaskDialogIcon.Information,
            AllowCancel = true,
            Buttons =
            {
                serviceButton,
                onlineButton,
                contactButton,
                TaskDialogButton.Close
            }
        };

        // ShowDialog blocks until the user chooses and returns the clicked button instance, so the
        // checks below compare references against the locals created above; Close or cancel
        // matches none of them and nothing happens.
        var result = TaskDialog.ShowDialog(owner, page, TaskDialogStartupLocation.CenterOwner);

        if (result == serviceButton)
        {
            // The using block disposes the form once its modal session ends.
            using (var optionsForm = new OptionsForm())
            {
                optionsForm.SelectPage(OptionsForm.OptionsPage.WindowsService);
                optionsForm.ShowDialog(owner);
            }
        }
        else if (result == onlineButton)
        {
            OpenUrl(EncodedStrings.Get(25304874));
        }
        else if (result == contactButton)
        {
            OpenUrl(HelpLinks.PathGamma);
        }
    }

    private static void OpenUrl(string target)
    {
        try
        {
            // With UseShellExecute set, the shell opens the target with its registered handler
            // instead of treating it as an executable path.
            Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
        }
        catch (Exception exception)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
        }
    }
}
