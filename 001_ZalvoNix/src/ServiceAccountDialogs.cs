using System;
using System.Windows.Forms;
using PDFShared;

/// <summary>
/// Dialog-driven operations for processor services.
/// </summary>
public static class ServiceAccountDialogs
{
    /// <summary>
    /// Runs the operation that fits the service's configuration state.
    /// </summary>
    public static void HandleService(IWin32Window owner, ProcessorServiceInfo service)
    {
        // A null service is ignored without a message; the other public methods here read service
        // members at once and expect it to be set.
        if (service == null) return;
        
        // Only NotConfigured leads to the launch operation; every other state, including ones
        // added later, goes to account retrieval.
        if (service.ConfigState == ProcessorServiceConfigState.WrongExecutable)
        {
            ConfirmAndRemoveService(owner, service);
        }
        else
        {
            ConfirmAndRetrieveAccount(owner, service);
        }
    }
    
    /// <summary>
    /// Asks for confirmation, launches the service operation and reports its outcome.
    /// </summary>
    public static void ConfirmAndRemoveService(IWin32Window owner, ProcessorServiceInfo service)
    {
        string caption = LocalizedStrings.ServiceDialogCaption();
        string message = service.StartMode == ServiceStartMode.OnCustomerPC 
            ? LocalizedStrings.ConfirmServiceOnCustomerPc()
            : LocalizedStrings.ConfirmServiceOnServer();
        
        if (MessageBox.Show(owner, message, caption,
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            return;
        
        string errorMessage;
        // errorMessage is filled by the launcher but is not shown here; only the outcome picks the
        // message.
        var outcome = ProcessLauncher.LaunchServiceOperation(service.ServiceName, out errorMessage);
        
        // An outcome not listed below shows nothing, so a new LaunchOutcome value needs its own
        // case.
        switch (outcome)
        {
            case ProcessLauncher.LaunchOutcome.Success:
                MessageBox.Show(owner, LocalizedStrings.ServiceActionSucceeded(), 
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                break;
            
            case ProcessLauncher.LaunchOutcome.AccessDenied:
                MessageBox.Show(owner, LocalizedStrings.ServiceActionAccessDenied(), 
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                break;
            
            // When the launch needs a password, the admin is sent on to the account dialog, which
            // may still stop early for a system or empty account.
            case ProcessLauncher.LaunchOutcome.CredentialsRequired:
                // Need credentials
                EditServiceAccount(owner, service);
                break;
            
            case ProcessLauncher.LaunchOutcome.Failed:
                MessageBox.Show(owner, LocalizedStrings.ServiceActionFailed(), 
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                break;
        }
    }
    
    /// <summary>
    /// Shows the credentials dialog for the service account
    /// </summary>
    public static void EditServiceAccount(IWin32Window owner, ProcessorServiceInfo service)
    {
        string caption = LocalizedStrings.ServiceDialogCaption();
        
        string account = service?.Account;
        // An empty account or a system account has no password to enter, so the credentials dialog
        // would have nothing to act on and a warning is shown instead.
        if (string.IsNullOrWhiteSpace(account) || ServiceActionBuilder.IsSystemAccount(account))
        {
            MessageBox.Show(owner, LocalizedStrings.ServiceAccountMissing(), 
                caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        
        // Reached only after the account check above, so service is not null here even though line
        // 79 allowed for it; both placeholders come from the same service.
        string message = String.Format(LocalizedStrings.ConfirmServiceAccountFormat(), service.ServiceName, service.Account);
        if (MessageBox.Show(owner, message, 
            caption, 
            MessageBoxButtons.YesNo, 
            MessageBoxIcon.Warning) != DialogResult.Yes)
            return;
        
        // The form is disposed as soon as the modal dialog closes, whatever it returned.
        using (var form = new CredentialPromptForm(service.ServiceName, service.Account))
        {
            form.ShowDialog(owner);
        }
    }
    
    /// <summary>
    /// Asks for confirmation, retrieves the service account via the processor and reports the result
    /// </summary>
    public static void ConfirmAndRetrieveAccount(IWin32Window owner, ProcessorServiceInfo service)
    {
        string caption = LocalizedStrings.ServiceDialogCaption();
        
        string message = String.Format(LocalizedStrings.ConfirmAccountRetrievalFormat(), service.ServiceName);
        if (MessageBox.Show(owner, message, 
            caption, 
            MessageBoxButtons.YesNo, 
            MessageBoxIcon.Warning) != DialogResult.Yes)
            return;
        
        string processorPath = ExternalProcessorGuard.GetProcessorPath();
        // Checked before retrieval so a missing processor gives its own message rather than a
        // generic failure.
        if (!ServiceAccountRetriever.IsProcessorAvailable(processorPath))
        {
            MessageBox.Show(owner, LocalizedStrings.ProcessorNotAvailable(), 
                caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        
        string errorMessage;
        var result = ServiceAccountRetriever.RetrieveAccount(
            service.ServiceName, processorPath, out errorMessage);
        
        // As with the launch, errorMessage is not shown, and a result not listed below leaves the
        // user with no message.
        switch (result)
        {
            case AccountRetrievalResult.Success:
                MessageBox.Show(owner, String.Format(LocalizedStrings.AccountRetrievalSucceededFormat(), service.ServiceName), 
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                break;
            
            // Retrieval that needs a password falls through to the same account dialog, which asks
            // for its own confirmation first.
            case AccountRetrievalResult.CredentialsRequired:
                // Need credentials
                EditServiceAccount(owner, service);
                break;
            
            case AccountRetrievalResult.AccessDenied:
                MessageBox.Show(owner, LocalizedStrings.AccountRetrievalAccessDenied(), 
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                break;
            
            case AccountRetrievalResult.NotFound:
                MessageBox.Show(owner, LocalizedStrings.AccountRetrievalNotFound(), 
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                break;
            
            case AccountRetrievalResult.Failed:
                // Shares the generic failure text with the launch operation.
                MessageBox.Show(owner, LocalizedStrings.ServiceActionFailed(), 
                    caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                break;
        }
    }
}
