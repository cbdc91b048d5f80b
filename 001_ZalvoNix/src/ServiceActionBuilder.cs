/*
 * Decides which service actions a view should offer, based on whether the processor service is
 * installed, whether its configuration is OK, whether it is running, and the caller's rights. The
 * account helpers treat blank or listed accounts as system accounts and compare any other account
 * with the current user through ServiceDriveLetters.AccountsEqual.
 */
using System;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Options;

public static class ServiceActionBuilder
{
    /// <summary>
    /// Checks run in a fixed order: not installed (no rights, then restricted, then plain),
    /// configuration not OK, stopped, then running. For example, a running, correctly configured
    /// service with hasAdminRights false gives RunningNoRights, and its account-mismatch flag stays
    /// off.
    /// </summary>
    public static ViewOptions2 BuildServiceAction(
        bool hasAdminRights,
        PDFShared.ProcessorServiceInfo serviceInfo,
        bool isRunning,
        bool isRestricted,
        string userName,
        string domainName)
    {
        if (serviceInfo == null)
        {
            if (!hasAdminRights)
            {
                var noRightsAction = new ViewOptions2();
                noRightsAction.SetKind(
                    ServiceActionKind.NotInstalledNoRights);
                noRightsAction.SetShowInstall(true);
                return noRightsAction;
            }

            if (isRestricted)
            {
                var restrictedAction = new ViewOptions2();
                restrictedAction.SetKind(
                    ServiceActionKind.NotInstalledRestricted);
                restrictedAction.SetShowInstall(true);
                return restrictedAction;
            }

            var installAction = new ViewOptions2();
            installAction.SetKind(
                ServiceActionKind.NotInstalled);
            installAction.SetShowInstall(true);
            return installAction;
        }

        var runsAsSystem =
            IsSystemAccount(serviceInfo.Account);
        // A system account never counts as a mismatch.
        var accountMismatch =
            !runsAsSystem &&
            !AccountsMatch(serviceInfo.Account, userName, domainName);
        // Any start mode other than Manual counts as automatic.
        var startsAutomatically =
            serviceInfo.StartMode != PDFShared.ProcessorServiceStartMode.Manual;

        if (serviceInfo.ConfigState != PDFShared.ProcessorServiceConfigState.Ok)
        {
            var disabledAction = new ViewOptions2();
            disabledAction.SetKind(
                ServiceActionKind.Disabled);
            disabledAction.SetShowEnable(true);
            disabledAction.SetShowUninstall(true);
            disabledAction.SetRunsAsSystem(runsAsSystem);
            return disabledAction;
        }

        if (!isRunning)
        {
            var stoppedAction = new ViewOptions2();
            stoppedAction.SetKind(
                ServiceActionKind.Stopped);
            stoppedAction.SetShowStart(true);
            stoppedAction.SetShowUninstall(true);
            stoppedAction.SetRunsAsSystem(runsAsSystem);
            stoppedAction.SetStartsAutomatically(startsAutomatically);
            return stoppedAction;
        }

        var kind =
            !hasAdminRights
                ? ServiceActionKind.RunningNoRights
                : isRestricted
                    ? ServiceActionKind.RunningRestricted
                    : ServiceActionKind.Running;

        var runningAction = new ViewOptions2();
        runningAction.SetKind(kind);
        runningAction.SetShowStop(true);
        runningAction.SetShowUninstall(true);
        runningAction.SetRunsAsSystem(runsAsSystem);
        // The mismatch is shown only for the plain Running kind; the no-rights and restricted
        // kinds hide it.
        runningAction.SetShowAccountMismatch(
            kind == ServiceActionKind.Running &&
            accountMismatch);
        return runningAction;
    }

    /// <summary>
    /// A null or blank account counts as a system account. Otherwise the trimmed value is compared,
    /// ignoring case, against three fixed names.
    /// </summary>
    public static bool IsSystemAccount(string account)
    {
        if (string.IsNullOrWhiteSpace(account))
            return true;

        var trimmed = account.Trim();

        return trimmed.Equals(ProtectedStrings.Get(25397217), StringComparison.OrdinalIgnoreCase) ||
               trimmed.Equals(ProtectedStrings.Get(25397199), StringComparison.OrdinalIgnoreCase) ||
               trimmed.Equals(ProtectedStrings.Get(25397045), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns null when there is no service info or the account matches. A system account returns
    /// the first fixed name checked by IsSystemAccount; any other account returns the trimmed
    /// service account.
    /// </summary>
    public static string GetNonMatchingAccount(
        PDFShared.ProcessorServiceInfo serviceInfo,
        string userName,
        string domainName)
    {
        if (serviceInfo == null)
            return null;

        if (IsSystemAccount(serviceInfo.Account))
            return ProtectedStrings.Get(25397217);

        return AccountsMatch(serviceInfo.Account, userName, domainName)
            ? null
            : serviceInfo.Account.Trim();
    }

    public static bool AccountsMatch(
        string account,
        string userName,
        string domainName)
    {
        return PDFShared.Classes.ServiceDriveLetters.AccountsEqual(
            account, userName, domainName);
    }
}
