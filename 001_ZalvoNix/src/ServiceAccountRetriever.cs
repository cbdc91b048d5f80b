using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PDFShared;

/// <summary>
/// How reading a processor service's account went (ServiceAccountDialogs.ConfirmAndRetrieveAccount).
/// </summary>
public enum AccountRetrievalResult
{
    Success,
    CredentialsRequired,
    AccessDenied,
    NotFound,
    Failed
}

/// <summary>
/// Where the processor service runs: the question before its removal names a user's PC or a server.
/// A service that starts with the user's PC is the automatic one.
/// </summary>
public static class ServiceStartMode
{
    public const ProcessorServiceStartMode OnCustomerPC = ProcessorServiceStartMode.Automatic;
}

/// <summary>
/// Reads the account a processor service runs as, through the system's service control tool.
/// </summary>
public static class ServiceAccountRetriever
{
    private const int ErrorAccessDenied = 5;
    private const int ErrorServiceDoesNotExist = 1060;

    public static bool IsProcessorAvailable(string processorPath)
    {
        return !string.IsNullOrEmpty(processorPath) && File.Exists(processorPath);
    }

    /// <summary>
    /// A service that runs as a system account needs nothing more; one that runs as a user's account
    /// needs that account's password (CredentialsRequired).
    /// </summary>
    public static AccountRetrievalResult RetrieveAccount(string serviceName, string processorPath, out string errorMessage)
    {
        errorMessage = string.Empty;
        try
        {
            var startInfo = new ProcessStartInfo("sc.exe", "qc \"" + serviceName + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode == ErrorAccessDenied)
                    return AccountRetrievalResult.AccessDenied;
                if (process.ExitCode == ErrorServiceDoesNotExist)
                    return AccountRetrievalResult.NotFound;
                var match = Regex.Match(output, @"SERVICE_START_NAME\s*:\s*(.*)");
                if (process.ExitCode != 0 || !match.Success)
                {
                    errorMessage = output;
                    return AccountRetrievalResult.Failed;
                }
                return ServiceActionBuilder.IsSystemAccount(match.Groups[1].Value.Trim())
                    ? AccountRetrievalResult.Success
                    : AccountRetrievalResult.CredentialsRequired;
            }
        }
        catch (Exception ex)
        {
            errorMessage = ex.Message;
            return AccountRetrievalResult.Failed;
        }
    }
}

/// <summary>
/// Asks for the password of the account a processor service runs as and gives it to the service.
/// </summary>
public sealed class CredentialPromptForm : Form
{
    private readonly string serviceName;
    private readonly string account;
    private readonly TextBox passwordTextBox = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Top };

    public CredentialPromptForm(string serviceName, string account)
    {
        this.serviceName = serviceName;
        this.account = account;
        Text = LocalizedStrings.ServiceDialogCaption();
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;
        ClientSize = new System.Drawing.Size(360, 90);
        var okButton = new Button { Text = "OK", Dock = DockStyle.Bottom };
        okButton.Click += OkButton_Click;
        Controls.Add(okButton);
        Controls.Add(passwordTextBox);
        Controls.Add(new Label { Text = account, Dock = DockStyle.Top });
        AcceptButton = okButton;
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        var startInfo = new ProcessStartInfo("sc.exe", "config \"" + serviceName + "\" obj= \"" + account + "\" password= \"" + passwordTextBox.Text + "\"")
        {
            UseShellExecute = false,
            CreateNoWindow = true
        };
        using (var process = Process.Start(startInfo))
        {
            process.WaitForExit();
            if (process.ExitCode != 0)
            {
                MessageBox.Show(this, LocalizedStrings.ServiceActionFailed(), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
        DialogResult = DialogResult.OK;
    }
}
