/*
 * Shows the progress of a catch-up batch run that a separate backend process performs, by polling
 * shared IPC data on a timer. The constructor builds the layout, adds a per-profile result list
 * and hint rows, and registers the form with ActiveOperationCounter; that registration is released
 * once, on close or on dispose. On load it resets the shared progress data, sends the start
 * command and enables the timer. Each tick either shows a waiting state while the processor
 * process is gone, or copies status text, counts, profile rows and bar values into the controls,
 * and marks the form finished when the progress data says so. If the processor reappears after
 * going missing, the run is restarted for pending files only, at most three times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using Timer = System.Windows.Forms.Timer;

public sealed class CatchUpProgressForm : Form
{
    /// <summary>
    /// Set once by MarkFinished. It stops repeat finish handling and decides whether cancelling
    /// still signals the backend.
    /// </summary>
    private Boolean isFinished;
    /// <summary>
    /// Becomes true once the processor has been missing longer than the grace period. While it is
    /// true, every tick shows the waiting text instead of progress.
    /// </summary>
    private Boolean waitingForProcessor;
    /// <summary>
    /// Counts restarts made by RestartCatchUpProcessing. At 3 the dialog gives up and closes.
    /// </summary>
    private Int32 restartCount;
    /// <summary>
    /// Both OnFormClosed and OnDisposed call ReleaseOperation, so this flag makes sure the single
    /// Enter from the constructor is matched by exactly one Exit.
    /// </summary>
    private Boolean holdsOperation;
    private Label successWithErrorsLabel;
    private Panel resultsPanel;
    private ListView resultsListView;
    private LinkLabel profileErrorLinkLabel;
    /// <summary>
    /// Set by UpdateProfileErrorHint and read back through HasProfileResults.
    /// </summary>
    private Boolean hasProfileErrors;
    /// <summary>
    /// Only read in OnFormLoad, so it must be set before the form is shown. When it is set, load
    /// shows no trial notice, resets nothing, sends no start command and leaves the timer off.
    /// </summary>
    private Boolean skipLoadChecks;
    /// <summary>
    /// Throttles process lookups to one per ProcessCheckInterval. MinValue makes the first tick
    /// check at once.
    /// </summary>
    private DateTime lastProcessCheck = DateTime.MinValue;
    private readonly static TimeSpan ProcessCheckInterval = TimeSpan.FromMilliseconds(300);
    /// <summary>
    /// MinValue means the processor was not missing at the last check.
    /// </summary>
    private DateTime processMissingSince = DateTime.MinValue;
    /// <summary>
    /// With checks every 300 ms: the first missing check records the time, the check at 300 ms is
    /// still inside the grace period, and the check at 600 ms or later sets waitingForProcessor.
    /// </summary>
    private readonly static TimeSpan ProcessMissingGracePeriod = TimeSpan.FromMilliseconds(600);
    /// <summary>
    /// Fingerprint of the profile results last drawn, so that the list is only rebuilt when they
    /// change.
    /// </summary>
    private String lastResultsSignature = String.Empty;
    private readonly static Color ErrorColor = Color.FromArgb(160, 0, 0);
    private System.ComponentModel.IContainer components = null;
    private ProgressBar progressBarWork;
    private Button abbruchButton;
    private Timer updateTimer;
    private Label lblProgress;
    private TableLayoutPanel tableLayoutPanel1;
    private FlowLayoutPanel flowLayoutPanel2;
    private Label lblProtokollAnlegen;
    private Label lblAktiviert;
    private FlowLayoutPanel flowLayoutPanel3;
    private Label lblFehleraufgetreten;
    private Label lblErgebnisFehler;
    private FlowLayoutPanel flowLayoutPanel4;
    private Label lblNichtsGefunden;
    private Label lblErgebnisKeinerDatei;
    private FlowLayoutPanel flowLayoutPanel5;
    private Label lblErfolgreich;
    private Label lblErgebnisErfolgreich;
    private Panel panel2;
    private Panel resultsLinePanel;
    private Panel progressLinePanel;
    /// <summary>
    /// InitializeComponent must run before ExtendLayout, which moves designer controls. The font is
    /// set before ExtendLayout so that its text measurements use the message box font.
    /// </summary>
    public CatchUpProgressForm()
    {
        InitializeComponent();
        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        ExtendLayout();
        holdsOperation = true;
        ActiveOperationCounter.Enter();

        this.Disposed += OnDisposed;
    }

    /// <summary>
    /// Releases the operation as soon as the form closes. OnDisposed covers a form that is disposed
    /// without ever being closed.
    /// </summary>
    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        ReleaseOperation();
    }

    /// <summary>
    /// Idempotent, so calling it more than once does not decrement the counter twice.
    /// </summary>
    private void ReleaseOperation()
    {
        if (!holdsOperation)
        {
            return;
        }
        holdsOperation = false;
        ActiveOperationCounter.Exit();
    }

    private void ExtendLayout()
    {
        // Fenster vergrössern und die zwei neuen Zeilen (Ergebnis pro Profil,
        // Hinweis bei Profil-Fehlern) in das Tabellenlayout einfügen.
        tableLayoutPanel1.SuspendLayout();
        // Example: if the success row is row 3, every control in rows 4 to 8 moves down one row,
        // which frees row 4 for the hint label.
        Int32 summaryRow = tableLayoutPanel1.GetRow(flowLayoutPanel5);
        // The designer places flowLayoutPanel2 and flowLayoutPanel3 in the same cell, column 0 of
        // row 5; this puts the error panel beside the other one.
        tableLayoutPanel1.SetColumn(flowLayoutPanel3, 1);
        foreach (Control control in tableLayoutPanel1.Controls)
        {
            Int32 row = tableLayoutPanel1.GetRow(control);

            if (row > summaryRow)
            {
                tableLayoutPanel1.SetRow(control, row + 1);
            }
        }
        // RowCount and RowStyles grow together and the new style is inserted at the freed row, so
        // the existing styles stay aligned with the shifted rows.
        tableLayoutPanel1.RowCount++;
        tableLayoutPanel1.RowStyles.Insert(summaryRow + 1, new RowStyle(SizeType.AutoSize));

        // 1. Hinweis direkt unter der Zeile „Erfolgreich”
        successWithErrorsLabel = new Label
        {
            AutoSize = true,
            Margin = new Padding(flowLayoutPanel5.Margin.Left + DpiScaling.LogicalToDeviceUnits(this, 16), 0, 0, DpiScaling.LogicalToDeviceUnits(this, 4)),
            ForeColor = SystemColors.GrayText,
            Text = String.Format(PDFShared.SharedGlobalStrings.ErgebnisOhneErhoehtePriorisierungenHinweis, 0)
        };
        tableLayoutPanel1.Controls.Add(successWithErrorsLabel, 0, summaryRow + 1);
        tableLayoutPanel1.SetColumnSpan(successWithErrorsLabel, 2);

        // 2. Ergebnisliste in der Zeile mit prozentualer Höhe
        Int32 listRow = -1;

        // The loop keeps overwriting listRow, so the list goes into the last Percent row. It is
        // bounded by both counts because RowStyles may hold fewer entries than RowCount.
        for (Int32 i = 0; i < tableLayoutPanel1.RowCount && i < tableLayoutPanel1.RowStyles.Count; i++)
        {
            if (tableLayoutPanel1.RowStyles[i].SizeType == SizeType.Percent) { listRow = i; }
        }
        if (listRow < 0) // Fallback: Zeile des Buttons
        {
            // The list takes over the button's row, the button moves one row down, and a new 100 %
            // row is inserted at the list's row.
            listRow = tableLayoutPanel1.GetRow(abbruchButton);
            tableLayoutPanel1.SetRow(abbruchButton, listRow + 1);
            tableLayoutPanel1.RowCount++;
            tableLayoutPanel1.RowStyles.Insert(listRow, new RowStyle(SizeType.Percent, 100f));
        }

        resultsListView = new ListView
        {
            Dock = DockStyle.Fill,
            View = View.Details,
            FullRowSelect = true,
            MultiSelect = false,
            HeaderStyle = ColumnHeaderStyle.Nonclickable,
            ShowItemToolTips = true,
            BorderStyle = BorderStyle.FixedSingle
        };
        // Six columns: the profile name, four number columns created with width 0, and the last
        // error message. AdjustColumnWidths sets the real widths on SizeChanged and does nothing
        // while fewer than six columns exist.
        resultsListView.Columns.Add(PDFShared.SharedGlobalStrings.Profil);
        resultsListView.Columns.Add(PDFShared.SharedGlobalStrings.Erfolgreich, 0, HorizontalAlignment.Right);
        resultsListView.Columns.Add(PDFShared.SharedGlobalStrings.NichtÜberschrieben, 0, HorizontalAlignment.Right);
        resultsListView.Columns.Add(PDFShared.SharedGlobalStrings.KeinTreffer, 0, HorizontalAlignment.Right);
        resultsListView.Columns.Add(PDFShared.SharedGlobalStrings.Fehler, 0, HorizontalAlignment.Right);
        resultsListView.Columns.Add(PDFShared.SharedGlobalStrings.LetzterProfilfehlerSpalte);
        resultsListView.SizeChanged += OnResultsListSizeChanged;

        // Hinweis unter der Ergebnisliste
        profileErrorLinkLabel = new LinkLabel
        {
            Dock = DockStyle.Bottom,
            AutoSize = true,
            Visible = false,
            Padding = new Padding(0, DpiScaling.LogicalToDeviceUnits(this, 6), 0, 0)
        };
        // Only clicks inside the LinkArea set by UpdateProfileErrorHint reach OpenLog.
        profileErrorLinkLabel.LinkClicked += (sender, e) => OpenLog();

        resultsPanel = new Panel
        {
            Dock = DockStyle.Fill,
            Margin = new Padding(flowLayoutPanel5.Margin.Left, DpiScaling.LogicalToDeviceUnits(this, 6), flowLayoutPanel5.Margin.Left, DpiScaling.LogicalToDeviceUnits(this, 6))
        };
        resultsPanel.Controls.Add(resultsListView);
        // The Fill list is added before the Bottom label, so the label keeps its strip at the
        // bottom and the list fills the space that remains.
        resultsPanel.Controls.Add(profileErrorLinkLabel);
        resultsPanel.SizeChanged += OnResultsPanelSizeChanged;
        tableLayoutPanel1.Controls.Add(resultsPanel, 0, listRow);
        tableLayoutPanel1.SetColumnSpan(resultsPanel, 2);
        tableLayoutPanel1.ResumeLayout(true);

        // Breite mindestens für breitere Spaltenköpfe wie „Nicht überschrieben” geben,
        // und den neuen Inhalten entsprechend mehr Gesamthöhe gönnen
        Int32 lineHeight = TextRenderer.MeasureText("X", Font).Height;
        // Four measured number columns plus fixed allowances of 220 and 330 DIP for the two text
        // columns. For example, at 100 % scaling four columns of 104 px give 416 + 220 + 330 = 966
        // px before padding, margins and 24 DIP are added.
        Int32 columnsWidth = MeasureNumberColumnWidths().Sum() + DpiScaling.LogicalToDeviceUnits(this, 220) + DpiScaling.LogicalToDeviceUnits(this, 330);
        Int32 requiredWidth = columnsWidth + Padding.Horizontal + resultsPanel.Margin.Horizontal + DpiScaling.LogicalToDeviceUnits(this, 24);
        // The width only ever grows, never shrinks; the height always grows by 18 text lines to
        // make room for the list.
        ClientSize = new Size(Math.Max(ClientSize.Width, requiredWidth), ClientSize.Height + (lineHeight * 18));
        UpdateLinkLabelMaxWidth();
    }

    /// <summary>
    /// Breite der vier Zahlenspalten: breiter von Mindestinhalt und Spaltenkopf,
    /// jeweils zuzüglich eines Puffers von 14 DIP, so dass z. B. „Nicht überschrieben” nicht umbricht.
    /// </summary>
    private Int32[] MeasureNumberColumnWidths()
    {
        // Covers column indexes 1 to 4. Each width is the wider of the KeinTreffer text and that
        // column's header, plus 14 DIP. Example: a header of 90 px against a KeinTreffer text of
        // 70 px gives 104 px at 100 % scaling. The columns must already exist.
        return Enumerable.Range(1, 4)
            .Select(column =>
            {
                Int32 padding = DpiScaling.LogicalToDeviceUnits(this, 14);
                return Math.Max(
                    TextRenderer.MeasureText(SharedGlobalStrings.KeinTreffer, resultsListView.Font).Width + padding,
                    TextRenderer.MeasureText(resultsListView.Columns[column].Text, resultsListView.Font).Width + padding);
            })
            .ToArray();
    }

    /// <summary>
    /// Spaltenbreiten der Ergebnisliste an die verfügbare Breite anpassen:
    /// Profilname + Fehler erhalten den Rest, Zahlenspalten mind. Kopf/Zahlenbreite.
    /// </summary>
    private void AdjustColumnWidths()
    {
        // Does nothing before all columns exist or while the list has no width yet, for example
        // before the first layout pass.
        if (resultsListView == null
            || resultsListView.Columns.Count < 6
            || resultsListView.ClientSize.Width <= 0)
        {
            return;
        }
        Int32[] numberWidths = MeasureNumberColumnWidths();
        // The scroll bar width is always reserved, so a vertical scroll bar that appears later
        // does not force horizontal scrolling. Example: 900 − 17 − 4 − 416 = 463 px, then floored
        // at 160 DIP.
        Int32 remainingWidth = Math.Max(
            resultsListView.ClientSize.Width - SystemInformation.VerticalScrollBarWidth
                - DpiScaling.LogicalToDeviceUnits(this, 4) - numberWidths.Sum(),
            DpiScaling.LogicalToDeviceUnits(this, 160));
        // Integer percentage: 463 × 40 / 100 = 185 px for the profile, which leaves 278 px for the
        // error column, at least 80 DIP.
        Int32 profileWidth = remainingWidth * 40 / 100;

        resultsListView.Columns[0].Width = profileWidth;
        for (Int32 i = 1; i <= 4; i++)
        {
            resultsListView.Columns[i].Width = numberWidths[i - 1];
        }
        resultsListView.Columns[5].Width = Math.Max(
            remainingWidth - profileWidth, DpiScaling.LogicalToDeviceUnits(this, 80));
    }

    private void UpdateLinkLabelMaxWidth()
    {
        // Linkzeilen umbrechen lassen, statt das Fenster zu verbreitern
        if (profileErrorLinkLabel != null && resultsPanel != null)
        {
            // A maximum width of 0 would mean no limit at all, so a panel without width leaves the
            // old limit in place. A height of 0 leaves the height unlimited.
            if (resultsPanel.ClientSize.Width > 0)
            {
                profileErrorLinkLabel.MaximumSize = new Size(resultsPanel.ClientSize.Width, 0);
            }
        }
    }

    public Boolean GetSkipLoadChecks()
    {
        return skipLoadChecks;
    }
    public void SetSkipLoadChecks(Boolean value)
    {
        skipLoadChecks = value;
    }

    private void OnFormLoad(Object sender, EventArgs e)
    {
        // A form opened only to show results returns here before the trial notice, the resets and
        // the start command.
        if (GetSkipLoadChecks()) return; // Abschluss-Ansicht: nicht erneut starten

        #region Moduleigene Trial Abfrage

        // Only a notice: processing starts either way.
        if (!IsTrialVersion.Instance.GetPdfManager().IsPurchased)
        {
            MessageBox.Show(LocalizedStrings.GetResourceString25376543(), PDFShared.SharedGlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        // The shared progress data, scan info and cancel flag are reset before the start command,
        // so the first tick cannot show a previous run's values. The timer is enabled last.
        IPCData.ProgressInfo = new ProgressInfo();
        IPCData.ResetCatchUpScanInfo();
        IPCData.CancelPostProcessing = false;
        ProcessingMonitor2.Instance.HandleCommand(ProcessingMonitor2.BackendProcess.ProcessCatchUpFiles);
        updateTimer.Enabled = true;
    }

    /// <summary>
    /// Die aktuellen Fortschritts-Daten in die Oberfläche übertragen.
    /// </summary>
    private void OnTimerTick(Object sender, EventArgs e)
    {
        try
        {
            ProgressInfo progress = IPCData.ProgressInfo;
            // Once progress reports Finished, the processor check is skipped, so a run whose
            // process has already exited is still shown as finished.
            if (!progress.Finished && IsWaitingForProcessor())
            {
                return;
            }

            // The first non-blank source wins, in this order: pause countdown, secondary subgroup
            // info, waiting-for-files info, delay info, scan info, counted progress, uncounted
            // progress.
            Int32 pauseSeconds = ProcessingMonitor2.GetPauseRemainingSeconds();
            if (pauseSeconds > 0)
            {
                lblProgress.Text = $"{PDFShared.SharedGlobalStrings.KatalogdateienEinlesen} {pauseSeconds} {PDFShared.SharedGlobalStrings.PageContinue}";
            }
            else if (!String.IsNullOrWhiteSpace(IPCData.SecondarySubgroupInfo))
            {
                lblProgress.Text = IPCData.SecondarySubgroupInfo;
            }
            else if (!String.IsNullOrWhiteSpace(IPCData.WaitingForAdditionalFilesInfo))
            {
                lblProgress.Text = IPCData.WaitingForAdditionalFilesInfo;
            }
            else if (!String.IsNullOrWhiteSpace(IPCData.DelayBeforeProcessingInfo))
            {
                lblProgress.Text = IPCData.DelayBeforeProcessingInfo;
            }
            else if (!String.IsNullOrWhiteSpace(IPCData.CatchUpScanInfo))
            {
                lblProgress.Text = IPCData.CatchUpScanInfo;
            }
            else if (progress.TotalCount > 0)
            {
                // Example: current 3 of total 10 while report.pdf is being processed gives the
                // formatted 3/10 text followed by ": report.pdf".
                String progressText = string.Format(PDFShared.SharedGlobalStrings.AktuellUntersucht, progress.CurrentCount, progress.TotalCount);
                String fileName = IPCData.CurrentProcessingFileName;
                if (!String.IsNullOrWhiteSpace(fileName))
                {
                    progressText += ": " + fileName;
                }
                lblProgress.Text = progressText;
            }
            else
            {
                lblProgress.Text = string.Format(PDFShared.SharedGlobalStrings.AktuellUntersuchtAnzahl, progress.CurrentCount);
            }

            // Counts and the bar are updated before MarkFinished stops the timer, so the final
            // values stay visible.
            ShowCounts(progress);

            UpdateProgressBar(progress);
            if (progress.Finished)
            {
                MarkFinished();
            }
        }
        catch
        {
            // UI-Update nicht kritisch.
        }
    }

    /// <summary>
    /// Zählerzeilen und Ergebnisliste (nach Verarbeitung pro Profil) aktualisieren.
    /// </summary>
    public void ShowCounts(ProgressInfo progress)
    {
        lblErgebnisErfolgreich.Text = FormatFileCount(progress.SuccessCount);
        lblAktiviert.Text = FormatFileCount(progress.NotOverwrittenCount);
        lblErgebnisFehler.Text = FormatFileCount(progress.ErrorCount);
        lblErgebnisKeinerDatei.Text = FormatFileCount(progress.NoMatchCount);
        successWithErrorsLabel.Text =
            string.Format(PDFShared.SharedGlobalStrings.ErgebnisOhneErhoehtePriorisierungenHinweis,
                FormatFileCount(progress.SuccessWithErrorsCount));
        successWithErrorsLabel.ForeColor = progress.SuccessWithErrorsCount > 0
            ? ErrorColor
            : SystemColors.GrayText;
        UpdateResultList(progress.ProfileResults ?? new List<ProfileRunResult>());
        UpdateProfileErrorHint(progress.SuccessWithErrorsCount);
    }

    private void UpdateResultList(List<ProfileRunResult> results)
    {
        // Nur bei tatsächlich geändertem Inhalt neu aufbauen (vermeidet Flackern)
        String signature = String.Join(";", results.Select(result => String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", result.ProfileId, result.ProfileName, result.SuccessCount, result.NotOverwrittenCount, result.NoMatchCount, result.ErrorCount, result.MostFrequentErrorMessage)));
        if (signature == lastResultsSignature)
        {
            return;
        }
        lastResultsSignature = signature;

        resultsListView.BeginUpdate();
        try
        {
            resultsListView.Items.Clear();
            foreach (ProfileRunResult result in results)
            {
                // The error message is shown only when the profile has errors, so a leftover
                // message with a zero count stays hidden.
                String errorText = result.ErrorCount > 0 ? result.MostFrequentErrorMessage : String.Empty;
                // UseItemStyleForSubItems must be false, otherwise the per-cell ForeColor below is
                // ignored. The tooltip shows error text that the column may cut off.
                ListViewItem item = new ListViewItem(new String[] {
                    result.ProfileName,
                    result.SuccessCount.ToString(),
                    result.NotOverwrittenCount.ToString(),
                    result.NoMatchCount.ToString(),
                    result.ErrorCount.ToString(),
                    errorText }) { UseItemStyleForSubItems = false, ToolTipText = errorText };
                if (result.ErrorCount > 0)
                {
                    // Indexes 4 and 5 are the error count and the error message columns.
                    item.SubItems[4].ForeColor = ErrorColor;
                    item.SubItems[5].ForeColor = ErrorColor;
                }
                resultsListView.Items.Add(item);
            }
        }
        finally
        {
            resultsListView.EndUpdate();
        }
    }

    private void UpdateProfileErrorHint(Int32 count)
    {
        // Example: a hint of 20 characters followed by a link text of 15 gives the LinkArea (21,
        // 15), so only the link text after the separating space is clickable.
        hasProfileErrors = count > 0;
        if (!hasProfileErrors)
        {
            profileErrorLinkLabel.Visible = false;
            return;
        }
        String hintText = string.Format(
            count == 1 ? PDFShared.SharedGlobalStrings.ProfilFehlerHinweisSingular : PDFShared.SharedGlobalStrings.ProfilFehlerHinweisPlural,
            count);
        String linkText = PDFShared.SharedGlobalStrings.LinkProtokollOeffnenNeueLogPath;
        profileErrorLinkLabel.Text = hintText + " " + linkText;
        profileErrorLinkLabel.LinkArea = new LinkArea(hintText.Length + 1, linkText.Length);
        profileErrorLinkLabel.Visible = true;
    }

    private static void OpenLog()
    {
        try
        {
            // The target path is the concatenation of the two shared strings. A failure is written
            // to the error log and not shown to the user.
            ShellLauncher.OpenTarget(PDFShared.SharedGlobalStrings.TASK_MANAGER_FULLPATH + PDFShared.SharedGlobalStrings.DownloadLogFileEndung);
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }

    public static String FormatFileCount(Int32 count)
    {
        // The singular form is used only for exactly 1; 0 and every other value use the plural.
        return String.Format(count == 1 ? PDFShared.SharedGlobalStrings.DateiAnzahlSingular : PDFShared.SharedGlobalStrings.DateiAnzahlPlural, count);
    }

    /// <summary>
    /// Erkennung einer Sammelverarbeitung in einem anderen Prozess.
    /// </summary>
    public static Func<Boolean> GetExternalProcessCheck()
    {
        return externalProcessCheck;
    }
    public static void SetExternalProcessCheck(Func<Boolean> value)
    {
        externalProcessCheck = value;
    }
    private static Func<Boolean> externalProcessCheck =
        () => PDFShared.ProcessingSingleInstanceLock.GetIsProcessingElsewhere(out Boolean isOwnProcess)
            && !isOwnProcess;

    #region Leseschnittstelle / Test-Einstiege (keine fachliche Logik der Oberfläche)

    public String GetSuccessCountText() { return lblErgebnisErfolgreich.Text; }
    public String GetNotOverwrittenCountText() { return lblAktiviert.Text; }
    public String GetErrorCountText() { return lblErgebnisFehler.Text; }
    public String GetNoMatchCountText() { return lblErgebnisKeinerDatei.Text; }
    public String GetSuccessWithErrorsText() { return successWithErrorsLabel.Text; }
    /// <summary>
    /// Returns hasProfileErrors, which is true when the last success-with-errors count was above
    /// zero.
    /// </summary>
    public Boolean HasProfileResults() { return hasProfileErrors; }
    public String GetLinkText() { return profileErrorLinkLabel.Text; }

    /// <summary>
    /// One array per list row, holding the texts of all six cells.
    /// </summary>
    public List<String[]> GetResultRows()
    {
        return resultsListView.Items.Cast<ListViewItem>()
            .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text).ToArray()).ToList();
    }
    #endregion

    /// <summary>
    /// Between throttled checks, only the waiting flag decides the result. Normal state: a missing
    /// processor starts or continues the grace timer, a running one clears it. Waiting state: a
    /// processor that shows up again triggers a restart, and this tick returns true so progress is
    /// not drawn. While waiting, every tick shows the waiting text and a marquee bar.
    /// </summary>
    private Boolean IsWaitingForProcessor()
    {
        if (DateTime.UtcNow - lastProcessCheck >= ProcessCheckInterval)
        {
            lastProcessCheck = DateTime.UtcNow;
            // Running means at least one process named ProcessPDF exists, or the external check
            // reports processing elsewhere.
            Boolean isRunning = AppData.GetProcessCount("ProcessPDF") > 0 || GetExternalProcessCheck().Invoke();
            if (!waitingForProcessor)
            {
                if (!isRunning)
                {
                    if (processMissingSince == DateTime.MinValue)
                    {
                        processMissingSince = DateTime.UtcNow;
                    }
                    else if (DateTime.UtcNow - processMissingSince >= ProcessMissingGracePeriod)
                    {
                        waitingForProcessor = true;
                    }
                }
                else
                {
                    processMissingSince = DateTime.MinValue;
                }
            }
            else if (isRunning)
            {
                RestartCatchUpProcessing();
                return true;
            }
        }
        if (waitingForProcessor)
        {
            lblProgress.Text = SharedGlobalStrings.SammelverarbeitungNochAktiv;
            if (progressBarWork.Style != ProgressBarStyle.Marquee)
            {
                progressBarWork.Style = ProgressBarStyle.Marquee;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Called only from the waiting state once the processor is seen again. It clears the waiting
    /// state and missing time before anything else.
    /// </summary>
    private void RestartCatchUpProcessing()
    {
        // Neuen Lauf für die noch ausstehenden Dateien anstoßen; der Dialog bleibt geöffnet.

        waitingForProcessor = false;
        processMissingSince = DateTime.MinValue;
        Int32 pendingCount = 0;
        try
        {
            // If the queue lookup fails, pendingCount stays 0, which leads to the give-up branch.
            pendingCount = new PDFShared.Classes._Service.CatchUpQueueManager().GetPendingFileCount();
        }
        catch { /* Warteschlangen-Fehler nicht kritisch */ }

        // Gives up after three restarts or when nothing is pending. The timer is stopped first so
        // that no ticks run while the modal message box is open.
        if (restartCount >= 3 || pendingCount <= 0)
        {
            updateTimer.Enabled = false;
            MessageBox.Show(this, SharedGlobalStrings.SammelverarbeitungVoruebergehendNichtBereit, SharedGlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
            return;
        }

        try
        {
            // Marks the settings as pending-queue-only before the command is sent, so the new run
            // works only on queued files. A settings failure is ignored and the restart goes
            // ahead.
            CatchUpSettings settings = PDFShared.Classes.CatchUpSettings.Load();
            settings.ProcessPendingQueueOnly = true;
            settings.Save();
        }
        catch { /* Einstellungsfehler nicht kritisch */ }

        restartCount++;
        // The same resets as in OnFormLoad, so the restarted run starts from empty progress.
        IPCData.ProgressInfo = new ProgressInfo();
        IPCData.ResetCatchUpScanInfo();
        IPCData.CancelPostProcessing = false;
        if (progressBarWork.Style != ProgressBarStyle.Marquee)
        {
            progressBarWork.Style = ProgressBarStyle.Marquee;
        }
        ProcessingMonitor2.Instance.HandleCommand(ProcessingMonitor2.BackendProcess.ProcessCatchUpFiles);
    }

    private void UpdateProgressBar(ProgressInfo progress)
    {
        // While the total is unknown and the run is not finished, the bar runs as a marquee.
        if (!progress.Finished && progress.TotalCount <= 0)
        {
            if (progressBarWork.Style != ProgressBarStyle.Marquee)
            {
                progressBarWork.Style = ProgressBarStyle.Marquee;
            }
            return;
        }
        if (progressBarWork.Style != ProgressBarStyle.Blocks)
        {
            progressBarWork.Style = ProgressBarStyle.Blocks;
        }
        if (progress.TotalCount > 0)
        {
            // Maximum is set before Value so the value is inside the range. Value is clamped:
            // current 12 of 10 shows 10, and −1 shows 0.
            progressBarWork.Maximum = progress.TotalCount;
            progressBarWork.Value = Math.Min(Math.Max(progress.CurrentCount, 0), progress.TotalCount);
        }
        if (progress.Finished)
        {
            // A finished run fills the bar, even when the total was 0 and Maximum kept its
            // previous value.
            progressBarWork.Value = progressBarWork.Maximum;
        }
    }

    /// <summary>
    /// Idempotent. It stops the timer and turns the cancel button into a close button, which makes
    /// later clicks only close the form.
    /// </summary>
    public void MarkFinished()
    {
        if (isFinished)
        {
            return;
        }
        isFinished = true;
        updateTimer.Enabled = false;
        abbruchButton.Text = PDFShared.SharedGlobalStrings.Schliessen;
        Text = SharedGlobalStrings.FensterTitelMassenverarbeitungAbgeschlossen;
    }

    public Boolean IsFinished()
    {
        return isFinished;
    }

    public String GetCloseButtonText()
    {
        return abbruchButton.Text;
    }

    /// <summary>
    /// The timer is stopped first so no tick runs during closing. The shared cancel flag is set
    /// only while the run is not finished; after that the button just closes the form.
    /// </summary>
    private void OnCancelButtonClick(Object sender, EventArgs e)
    {
        updateTimer.Enabled = false;
        if (!isFinished)
        {
            IPCData.CancelPostProcessing = true;
        }
        Close();
    }

    protected override void Dispose(Boolean disposing)
    {
        // The timer is created inside components, so disposing them also stops the timer.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls, places them in table cells, and applies resource values for text and
    /// layout while layout is suspended. It wires the timer tick, the load handler and the cancel
    /// button; the button is also the form's CancelButton, so Escape runs the same cancel path.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(CatchUpProgressForm));
        progressBarWork = new ProgressBar();
        abbruchButton = new Button();
        updateTimer = new Timer(components);
        lblProgress = new Label();
        tableLayoutPanel1 = new TableLayoutPanel();
        resultsLinePanel = new Panel();
        progressLinePanel = new Panel();
        flowLayoutPanel2 = new FlowLayoutPanel();
        lblProtokollAnlegen = new Label();
        lblAktiviert = new Label();
        flowLayoutPanel3 = new FlowLayoutPanel();
        lblFehleraufgetreten = new Label();
        lblErgebnisFehler = new Label();
        flowLayoutPanel4 = new FlowLayoutPanel();
        lblNichtsGefunden = new Label();
        lblErgebnisKeinerDatei = new Label();
        flowLayoutPanel5 = new FlowLayoutPanel();
        lblErfolgreich = new Label();
        lblErgebnisErfolgreich = new Label();
        panel2 = new Panel();
        tableLayoutPanel1.SuspendLayout();
        flowLayoutPanel2.SuspendLayout();
        flowLayoutPanel3.SuspendLayout();
        flowLayoutPanel4.SuspendLayout();
        flowLayoutPanel5.SuspendLayout();
        SuspendLayout();
        // 
        // progressBarWork
        // 
        resources.ApplyResources(progressBarWork, "progressBarWork");
        tableLayoutPanel1.SetColumnSpan(progressBarWork, 2);
        progressBarWork.Name = "progressBarWork";
        // 
        // abbruchButton
        // 
        resources.ApplyResources(abbruchButton, "abbruchButton");
        abbruchButton.DialogResult = DialogResult.Cancel;
        abbruchButton.Name = "abbruchButton";
        abbruchButton.UseVisualStyleBackColor = true;
        abbruchButton.Click += OnCancelButtonClick;
        // 
        // updateTimer
        // 
        updateTimer.Tick += OnTimerTick;
        // 
        // lblProgress
        // 
        resources.ApplyResources(lblProgress, "lblProgress");
        tableLayoutPanel1.SetColumnSpan(lblProgress, 2);
        lblProgress.Name = "lblProgress";
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(resultsLinePanel, 0, 6);
        tableLayoutPanel1.Controls.Add(progressLinePanel, 0, 2);
        tableLayoutPanel1.Controls.Add(flowLayoutPanel2, 0, 5);
        tableLayoutPanel1.Controls.Add(abbruchButton, 1, 8);
        tableLayoutPanel1.Controls.Add(flowLayoutPanel3, 0, 5);
        tableLayoutPanel1.Controls.Add(flowLayoutPanel4, 1, 3);
        tableLayoutPanel1.Controls.Add(lblProgress, 0, 0);
        tableLayoutPanel1.Controls.Add(progressBarWork, 0, 1);
        tableLayoutPanel1.Controls.Add(flowLayoutPanel5, 0, 3);
        tableLayoutPanel1.Controls.Add(panel2, 0, 4);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // resultsLinePanel
        // 
        resultsLinePanel.BackColor = Color.LightGray;
        tableLayoutPanel1.SetColumnSpan(resultsLinePanel, 2);
        resources.ApplyResources(resultsLinePanel, "dje_zR2Q73WH5_ejd");
        resultsLinePanel.Name = "dje_zR2Q73WH5_ejd";
        // 
        // progressLinePanel
        // 
        progressLinePanel.BackColor = Color.LightGray;
        tableLayoutPanel1.SetColumnSpan(progressLinePanel, 2);
        resources.ApplyResources(progressLinePanel, "dje_zGBD4EASM_ejd");
        progressLinePanel.Name = "dje_zGBD4EASM_ejd";
        // 
        // flowLayoutPanel2
        // 
        resources.ApplyResources(flowLayoutPanel2, "flowLayoutPanel2");
        flowLayoutPanel2.Controls.Add(lblProtokollAnlegen);
        flowLayoutPanel2.Controls.Add(lblAktiviert);
        flowLayoutPanel2.Name = "flowLayoutPanel2";
        // 
        // lblProtokollAnlegen
        // 
        resources.ApplyResources(lblProtokollAnlegen, "lblProtokollAnlegen");
        lblProtokollAnlegen.Name = "lblProtokollAnlegen";
        // 
        // lblAktiviert
        // 
        resources.ApplyResources(lblAktiviert, "lblAktiviert");
        lblAktiviert.Name = "lblAktiviert";
        // 
        // flowLayoutPanel3
        // 
        resources.ApplyResources(flowLayoutPanel3, "flowLayoutPanel3");
        flowLayoutPanel3.Controls.Add(lblFehleraufgetreten);
        flowLayoutPanel3.Controls.Add(lblErgebnisFehler);
        flowLayoutPanel3.Name = "flowLayoutPanel3";
        // 
        // lblFehleraufgetreten
        // 
        resources.ApplyResources(lblFehleraufgetreten, "lblFehleraufgetreten");
        lblFehleraufgetreten.Name = "lblFehleraufgetreten";
        // 
        // lblErgebnisFehler
        // 
        resources.ApplyResources(lblErgebnisFehler, "lblErgebnisFehler");
        lblErgebnisFehler.Name = "lblErgebnisFehler";
        // 
        // flowLayoutPanel4
        // 
        resources.ApplyResources(flowLayoutPanel4, "flowLayoutPanel4");
        flowLayoutPanel4.Controls.Add(lblNichtsGefunden);
        flowLayoutPanel4.Controls.Add(lblErgebnisKeinerDatei);
        flowLayoutPanel4.Name = "flowLayoutPanel4";
        // 
        // lblNichtsGefunden
        // 
        resources.ApplyResources(lblNichtsGefunden, "lblNichtsGefunden");
        lblNichtsGefunden.Name = "lblNichtsGefunden";
        // 
        // lblErgebnisKeinerDatei
        // 
        resources.ApplyResources(lblErgebnisKeinerDatei, "lblErgebnisKeinerDatei");
        lblErgebnisKeinerDatei.Name = "lblErgebnisKeinerDatei";
        // 
        // flowLayoutPanel5
        // 
        resources.ApplyResources(flowLayoutPanel5, "flowLayoutPanel5");
        flowLayoutPanel5.Controls.Add(lblErfolgreich);
        flowLayoutPanel5.Controls.Add(lblErgebnisErfolgreich);
        flowLayoutPanel5.Name = "flowLayoutPanel5";
        // 
        // lblErfolgreich
        // 
        resources.ApplyResources(lblErfolgreich, "lblErfolgreich");
        lblErfolgreich.Name = "lblErfolgreich";
        // 
        // lblErgebnisErfolgreich
        // 
        resources.ApplyResources(lblErgebnisErfolgreich, "lblErgebnisErfolgreich");
        lblErgebnisErfolgreich.Name = "lblErgebnisErfolgreich";
        // 
        // panel2
        // 
        panel2.BackColor = Color.LightGray;
        tableLayoutPanel1.SetColumnSpan(panel2, 2);
        resources.ApplyResources(panel2, "panel2");
        panel2.Name = "panel2";
        // 
        // CatchUpProgressForm
        // 
        resources.ApplyResources(this, "DLG_Progress");
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = abbruchButton;
        Controls.Add(tableLayoutPanel1);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        Name = "CatchUpProgressForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        Load += OnFormLoad;
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        flowLayoutPanel2.ResumeLayout(false);
        flowLayoutPanel2.PerformLayout();
        flowLayoutPanel3.ResumeLayout(false);
        flowLayoutPanel3.PerformLayout();
        flowLayoutPanel4.ResumeLayout(false);
        flowLayoutPanel4.PerformLayout();
        flowLayoutPanel5.ResumeLayout(false);
        flowLayoutPanel5.PerformLayout();
        ResumeLayout(false);
    }

    /// <summary>
    /// Covers a form that is disposed without being closed; the holdsOperation flag prevents a
    /// second Exit.
    /// </summary>
    private void OnDisposed(Object sender, EventArgs e)
    {
        ReleaseOperation();
    }

    private void OnResultsListSizeChanged(Object sender, EventArgs e)
    {
        // Recomputes the column widths every time the list is resized.
        AdjustColumnWidths();
    }

    private void OnResultsPanelSizeChanged(Object sender, EventArgs e)
    {
        // Keeps the hint's wrap width equal to the panel width as the panel is resized.
        UpdateLinkLabelMaxWidth();
    }
}
