/*
 * Shows a batch of email drafts in a list and sends them one by one on request. When the form is
 * first shown, each EmailSendState becomes a row whose Tag keeps that state. The send handler
 * walks those rows in order, asks the draft manager to send each one, writes the outcome into the
 * status column and advances a progress bar, optionally pausing between sends. The _isSending flag
 * and one CancellationTokenSource are shared by the send, cancel and closing handlers. Column
 * widths are restored from the profile settings on show and saved on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZalvoNix.Classes;
using PDFShared.Classes._Service;

public sealed class WizardEmailSendForm : Form
{
    private readonly List<EmailSendState> _items;
    /// <summary>
    /// True only while CmdSend_Click is looping; the Cancel and closing handlers check it to choose
    /// between cancelling the run and closing.
    /// </summary>
    private bool _isSending;
    /// <summary>
    /// Created anew for each send run and cancelled by Cancel or by an attempt to close during the
    /// run.
    /// </summary>
    private CancellationTokenSource _cts = null!;

    private IContainer? components;
    private ListView lvEmails = null!;
    private ColumnHeader colRecipient = null!;
    private ColumnHeader colStatus = null!;
    private CheckBox chkDelay = null!;
    private NumericUpDown numDelay = null!;
    private Label lblSeconds = null!;
    private Label lblInfo = null!;
    private Button cmdSend = null!;
    private ProgressBar progressBar = null!;
    private Label lblCount = null!;
    private Label lblStatus = null!;
    private Button cmdCancel = null!;
    private Panel pnlStatus = null!;
    private FlowLayoutPanel flpDelay = null!;

    public WizardEmailSendForm(List<EmailSendState> items)
    {
        InitializeComponent();
        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        _items = items;
    }

    private void WizardEmailSendForm_Shown(object? sender, EventArgs e)
    {
        LoadSettings();

        foreach (var item in _items)
        {
            try
            {
                var msg = EmailDraftManager.Instance.LoadMessage(item.GetEmailDraftMetadata());
                // Recipient text starts with To and adds Cc and Bcc only when they are non-empty,
                // each joined with "; ".
                string to = msg.To.ToString();
                if (msg.Cc.Count > 0) to += "; " + msg.Cc.ToString();
                if (msg.Bcc.Count > 0) to += "; " + msg.Bcc.ToString();

                var lvi = new ListViewItem(to);
                lvi.SubItems.Add(string.Empty);
                // The row keeps its EmailSendState so the send loop can read it back without a
                // separate index.
                lvi.Tag = item;
                lvEmails.Items.Add(lvi);
            }
            catch
            {
                // Fallback: show the draft id
                var lvi = new ListViewItem(item.GetEmailDraftMetadata().Id);
                lvi.SubItems.Add(string.Empty);
                lvi.Tag = item;
                lvEmails.Items.Add(lvi);
            }
        }

        // Each item adds one row, so the bar is full once every row has been processed.
        progressBar.Maximum = _items.Count;
        progressBar.Value = 0;
    }

    private async void CmdSend_Click(object? sender, EventArgs e)
    {
        // Stops a second run from starting while an earlier one is still awaiting a delay.
        if (_isSending) return;

        _isSending = true;
        cmdSend.Enabled = false;
        chkDelay.Enabled = false;
        numDelay.Enabled = false;

        _cts = new CancellationTokenSource();

        int successCount = 0;
        int failCount = 0;

        for (int i = 0; i < lvEmails.Items.Count; i++)
        {
            // Cancellation is seen here before the next item or inside the delay below; a send
            // that is already under way finishes first.
            if (_cts.IsCancellationRequested) break;

            var lvi = lvEmails.Items[i];
            var item = (EmailSendState)lvi.Tag;
            
            lvi.SubItems[1].Text = LocalizedStrings.GetText_WORKING();
            lvi.EnsureVisible();
            lblStatus.Text = string.Format(LocalizedStrings.GetText_SENDING_0(), lvi.SubItems[0].Text);

            try
            {
                // A false return carries its reason in errorMessage, and an exception is reported
                // the same way through its message.
                if (EmailDraftManager.Instance.SendDraft(item.GetEmailDraftMetadata(), item.GetSettings(), out string errorMessage))
                {
                    lvi.SubItems[1].Text = LocalizedStrings.GetText_SENT();
                    lvi.ForeColor = Color.Green;
                    successCount++;
                }
                else
                {
                    lvi.SubItems[1].Text = LocalizedStrings.GetText_ERROR() + " - " + errorMessage;
                    lvi.ForeColor = Color.Red;
                    failCount++;
                }
            }
            catch (Exception ex)
            {
                lvi.SubItems[1].Text = LocalizedStrings.GetText_ERROR() + " - " + ex.Message;
                lvi.ForeColor = Color.Red;
                failCount++;
            }

            progressBar.Value = i + 1;
            lblCount.Text = string.Format("{0} / {1}", i + 1, lvEmails.Items.Count);

            // Delay
            if (chkDelay.Checked && i < lvEmails.Items.Count - 1)
            {
                // Converts seconds to milliseconds, so 10 gives 10000. numDelay keeps the value
                // between 1 and 300, and no pause follows the last row.
                int delayMs = (int)numDelay.Value * 1000;
                try
                {
                    await Task.Delay(delayMs, _cts.Token);
                }
                catch (OperationCanceledException)
                {
                    // A cancel during the pause ends the loop, and the summary below still shows
                    // the counts reached so far.
                    break;
                }
            }
        }

        lblStatus.Text = string.Format(LocalizedStrings.GetText_COMPLETED_SENT_0_ERRORS_1(), successCount, failCount);
        _isSending = false;
        // Send stays disabled after a run, so the form sends its batch at most once; with
        // _isSending cleared, Cancel now closes the form.
        cmdSend.Enabled = false;
        cmdCancel.Enabled = true;
    }

    private void CmdCancel_Click(object? sender, EventArgs e)
    {
        if (_isSending)
        {
            _cts?.Cancel();
        }
        else
        {
            Close();
        }
    }

    private void WizardEmailSendForm_FormClosing(object? sender, FormClosingEventArgs e)
    {
        if (_isSending)
        {
            _cts?.Cancel();
            // Closing is refused while sending and only requests cancellation, so the user must
            // close again once the run has stopped.
            e.Cancel = true;
        }
        else
        {
            SaveSettings();
        }
    }

    private void LoadSettings()
    {
        Settings settings = ProfileStore.Instance.GetSettings();
        // Saved widths are applied only when their count matches the columns, two values for the
        // two columns; otherwise the designer widths stay.
        if (settings.lvEmailSendMessages != null && settings.lvEmailSendMessages.Count == lvEmails.Columns.Count)
        {
            for (int i = 0; i < settings.lvEmailSendMessages.Count; i++)
            {
                lvEmails.Columns[i].Width = settings.lvEmailSendMessages[i];
            }
        }
    }

    private void SaveSettings()
    {
        Settings settings = ProfileStore.Instance.GetSettings();
        // Stores one width per column in column order, the shape LoadSettings expects.
        settings.lvEmailSendMessages = lvEmails.Columns.Cast<ColumnHeader>().Select(ch => ch.Width).ToList();
        settings.Save();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardEmailSendForm));
        lvEmails = new ListView();
        colRecipient = new ColumnHeader();
        colStatus = new ColumnHeader();
        chkDelay = new CheckBox();
        numDelay = new NumericUpDown();
        lblSeconds = new Label();
        lblInfo = new Label();
        cmdSend = new Button();
        progressBar = new ProgressBar();
        lblCount = new Label();
        lblStatus = new Label();
        cmdCancel = new Button();
        pnlStatus = new Panel();
        flpDelay = new FlowLayoutPanel();
        ((ISupportInitialize)numDelay).BeginInit();
        pnlStatus.SuspendLayout();
        flpDelay.SuspendLayout();
        SuspendLayout();
        // 
        // lvEmails
        // 
        resources.ApplyResources(lvEmails, "lvEmails");
        lvEmails.Columns.AddRange(new ColumnHeader[] { colRecipient, colStatus });
        lvEmails.FullRowSelect = true;
        lvEmails.Name = "lvEmails";
        lvEmails.UseCompatibleStateImageBehavior = false;
        lvEmails.View = View.Details;
        // 
        // colRecipient
        // 
        resources.ApplyResources(colRecipient, "colRecipient");
        // 
        // colStatus
        // 
        resources.ApplyResources(colStatus, "colStatus");
        // 
        // chkDelay
        // 
        resources.ApplyResources(chkDelay, "chkDelay");
        chkDelay.Name = "chkDelay";
        chkDelay.UseVisualStyleBackColor = true;
        // 
        // numDelay
        // 
        resources.ApplyResources(numDelay, "numDelay");
        numDelay.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
        numDelay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numDelay.Name = "numDelay";
        numDelay.Value = new decimal(new int[] { 10, 0, 0, 0 });
        // 
        // lblSeconds
        // 
        resources.ApplyResources(lblSeconds, "lblSeconds");
        lblSeconds.Name = "lblSeconds";
        // 
        // lblInfo
        // 
        resources.ApplyResources(lblInfo, "lblInfo");
        lblInfo.ForeColor = SystemColors.GrayText;
        lblInfo.Name = "lblInfo";
        // 
        // cmdSend
        // 
        resources.ApplyResources(cmdSend, "cmdSend");
        cmdSend.Name = "cmdSend";
        cmdSend.UseVisualStyleBackColor = true;
        cmdSend.Click += new EventHandler(CmdSend_Click);
        // 
        // progressBar
        // 
        resources.ApplyResources(progressBar, "progressBar");
        progressBar.Name = "progressBar";
        // 
        // lblCount
        // 
        resources.ApplyResources(lblCount, "lblCount");
        lblCount.Name = "lblCount";
        // 
        // lblStatus
        // 
        lblStatus.BackColor = SystemColors.Control;
        resources.ApplyResources(lblStatus, "lblStatus");
        lblStatus.Name = "lblStatus";
        // 
        // cmdCancel
        // 
        resources.ApplyResources(cmdCancel, "cmdCancel");
        cmdCancel.Name = "cmdCancel";
        cmdCancel.UseVisualStyleBackColor = true;
        cmdCancel.Click += new EventHandler(CmdCancel_Click);
        // 
        // pnlStatus
        // 
        resources.ApplyResources(pnlStatus, "pnlStatus");
        pnlStatus.BackColor = Color.Gainsboro;
        pnlStatus.Controls.Add(lblStatus);
        pnlStatus.Name = "pnlStatus";
        // 
        // flpDelay
        // 
        resources.ApplyResources(flpDelay, "flpDelay");
        flpDelay.Controls.Add(chkDelay);
        flpDelay.Controls.Add(numDelay);
        flpDelay.Controls.Add(lblSeconds);
        flpDelay.Name = "flpDelay";
        // 
        // WizardEmailSendForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(flpDelay);
        Controls.Add(pnlStatus);
        Controls.Add(lvEmails);
        Controls.Add(lblInfo);
        Controls.Add(cmdSend);
        Controls.Add(progressBar);
        Controls.Add(lblCount);
        Controls.Add(cmdCancel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "WizardEmailSendForm";
        ShowInTaskbar = false;
        FormClosing += new FormClosingEventHandler(WizardEmailSendForm_FormClosing);
        Shown += new EventHandler(WizardEmailSendForm_Shown);
        ((ISupportInitialize)numDelay).EndInit();
        pnlStatus.ResumeLayout(false);
        flpDelay.ResumeLayout(false);
        flpDelay.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
