/*
 * Shows the progress of a post-processing run and lets the user cancel it. On load it resets the
 * shared progress record and cancel flag in IPCData, queues the post-processing command, then
 * starts the timer. Each tick copies the shared counters into labels, and the cancel button sets
 * the shared flag and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Decryption.Version4;
using PDFShared.Classes;
using static PDFShared.SharedLoc;
using static PDFShared.SharedLoc.LocKeys;

public sealed partial class ProgressForm : Form
{
    private bool finished;

    public ProgressForm()
    {
        InitializeComponent();
        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
    }

    private void ProgressForm_Load(object sender, EventArgs e)
    {
        if (!((LManager4)AppSettingsHost.ProfileStore.GetLicenseManager()).Valid)
        {
            MessageBox.Show(ResourceStrings.ProcessingCancelled(),
                Loc.Get(LicensingInvalid),
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        // Reset before queuing the command so the run starts from a fresh record, with no cancel
        // left over from an earlier run.
        IPCData.ProgressInfo = new ProgressInfo();
        IPCData.CancelPostProcessing = false;

        ProcessingService.Instance.EnqueueCommand(ProcessingService.ProcessCommand.PostProcessing);

        timer.Enabled = true;
    }

    private void timer_Tick(object sender, EventArgs e)
    {
        // Any exception in a tick is swallowed, so the timer keeps running and the next tick tries
        // again.
        try
        {
            ProgressInfo progressInfo = IPCData.ProgressInfo;

            int iVal = ProcessingService.GetRemainingPauseSeconds();

            // Status text takes the first case that applies: the pause countdown, then subgroup
            // info, then waiting-for-files info, then the current PDF count.
            if (iVal > 0)
            {
                lblPDFsFound.Text = $"{ResourceStrings.ProcessingPDFCount()} {iVal} {ResourceStrings.PDFCount()}";
            }
            else if (!string.IsNullOrWhiteSpace(IPCData.SecondarySubgroupInfo))
            {
                lblPDFsFound.Text = IPCData.SecondarySubgroupInfo;
            }
            else if (!string.IsNullOrWhiteSpace(IPCData.WaitingForAdditionalFilesInfo))
            {
                lblPDFsFound.Text = IPCData.WaitingForAdditionalFilesInfo;
            }
            else
            {
                lblPDFsFound.Text = string.Format(ResourceStrings.ProcessingPDF(), progressInfo.CurrentCount);
            }

            lblSuccess.Text = progressInfo.SuccessCount.ToString() ?? string.Empty;
            lblNotOverwritten.Text = progressInfo.NotOverwrittenCount.ToString() ?? string.Empty;
            lblErrors.Text = progressInfo.ErrorCount.ToString() ?? string.Empty;
            lblNotMatching.Text = progressInfo.NoMatchCount.ToString() ?? string.Empty;

            // Closing takes two ticks. The tick that first sees Finished sets the flag and a 2000
            // ms interval. The next tick refreshes the final counts and then closes, so they stay
            // visible for about two seconds.
            if (finished)
            {
                Close();
            }

            if (progressInfo.Finished)
            {
                finished = true;
                timer.Interval = 2000;
            }
        }
        catch
        {
            // ignored
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        // The timer is stopped first so no tick runs during or after Close.
        timer.Enabled = false;
        IPCData.CancelPostProcessing = true;
        Close();
    }
}
