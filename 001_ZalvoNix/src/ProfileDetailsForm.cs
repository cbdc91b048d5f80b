/*
 * Shows a read-only dialog for one profile. On Load it restores the saved window size and column
 * widths, fills the schedule panel from the diagnostics for the current moment, and lists the
 * files processed for the profile over the last eight calendar days. Only after that does Load
 * hook the resize, column-width and closing handlers, which write the size and widths back to the
 * shared settings object. It then clears _isFirstLoad so those handlers may save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Classes;
using ZalvoNix.Classes.Helper;
using ZalvoNix.Classes.Logic;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;

public sealed class ProfileDetailsForm : Form
{
    private readonly Profile _profile;
    /// <summary>
    /// Stays true until Load has finished; the resize and column-width handlers check it so they do
    /// not save while the form is still being set up.
    /// </summary>
    private bool _isFirstLoad = true;

    private IContainer components;
    private Panel pnlSchedule;
    private Label lblNextWindow;
    private Label lblTimeWindowStatus;
    private Label lblStatusCaption;
    private TextBox txtSchedule;
    private Label lblSchedule;
    private Panel pnlButtons;
    private Button btnClose;
    private Panel pnlProcessedFiles;
    private ListView lvProcessedFiles;
    private ColumnHeader colDate;
    private ColumnHeader colTime;
    private ColumnHeader colFileName;
    private ColumnHeader colStatus;
    private Label lblProcessedFiles;

    /// <summary>
    /// The profile is stored after InitializeComponent, and nothing reads it until the Load event,
    /// where the title and the diagnostics use it.
    /// </summary>
    public ProfileDetailsForm(Profile profile)
    {
        InitializeComponent();
        _profile = profile;
    }

    private void DialogProfileDetails_Load(object sender, EventArgs e)
    {
        // Stored sizes are applied before the handlers are hooked, so restoring them does not
        // trigger a save.
        LoadSettings();

        Text = SharedGlobalStrings.ProfilDetails + " - " + _profile.General.Name;

        RefreshScheduleInfo();

        // Event-Handler registrieren (nach dem ersten Laden)
        HookSettingsEvents();

        _isFirstLoad = false;
    }

    private void RefreshScheduleInfo()
    {
        DateTime now = DateTime.Now;
        // A single timestamp feeds the diagnostics, so the active state, the window end and the
        // next start all refer to the same moment.
        ProfileDiagnosticInfo info = ProcessingTimeDiagnostics.GetProfileDiagnostics(_profile, now);

        // HTML line breaks are stripped for the plain text box; a null summary shows the fallback
        // text instead.
        txtSchedule.Text = info.ScheduleSummary?.Replace("<br/>", string.Empty) ?? "Kein Zeitplan konfiguriert.";

        if (info.IsCurrentlyActive)
        {
            lblTimeWindowStatus.Text = SharedGlobalStrings.ZeitfensterAktiv;
            lblTimeWindowStatus.ForeColor = Color.Green;

            // Inside an active window the label shows when it ends, or stays empty if no end is
            // known.
            if (info.CurrentWindowEnd.HasValue)
                lblNextWindow.Text =
                    $"{SharedGlobalStrings.FensterEndet}{info.CurrentWindowEnd.Value:dd.MM.yyyy HH:mm}";
            else
                lblNextWindow.Text = string.Empty;
        }
        else
        {
            lblTimeWindowStatus.Text = SharedGlobalStrings.AusserhalbZeitfenster;
            lblTimeWindowStatus.ForeColor = Color.DarkRed;

            // Outside a window the label shows the next start, or a dash when none is known.
            if (info.NextWindowStart.HasValue)
                lblNextWindow.Text =
                    $"{SharedGlobalStrings.NaechstesZeitfenster}{info.NextWindowStart.Value:dd.MM.yyyy HH:mm}";
            else
                lblNextWindow.Text = $"{SharedGlobalStrings.NaechstesZeitfenster} -";
        }

        // The file list is reloaded as part of every schedule refresh.
        RefreshProcessedFiles();
    }

    private void RefreshProcessedFiles()
    {
        lvProcessedFiles.Items.Clear();

        // Zeitraum: letzte 7 Tage + heute
        DateTime from = DateTime.Today.AddDays(-7);
        // The range runs from midnight seven days ago to midnight tomorrow. For today D that is
        // D-7 00:00 up to D+1 00:00, eight calendar days including all of today.
        DateTime to = DateTime.Now.AddDays(1)
            .Date; // Bis morgen, um auch heutige Dateien einzuschließen

        List<ProcessedFileInfo> files = ProcessingTimeDiagnostics.GetProcessedFiles(_profile.General.Id, from, to);

        foreach (ProcessedFileInfo file in files)
        {
            string statusText;
            Color statusColor;

            // Success, Error and NoMatch get localized text and a colour; any other status falls
            // back to its enum name in the normal text colour.
            switch (file.Status)
            {
                case PDFShared.Classes.TaskData.TaskProcessStatus.Success:
                    statusText = SharedGlobalStrings.Erfolgreich;
                    statusColor = Color.Green;
                    break;
                case PDFShared.Classes.TaskData.TaskProcessStatus.Error:
                    statusText = LocalizedStrings.ChainOfCommandAborted();
                    statusColor = Color.Red;
                    break;
                case PDFShared.Classes.TaskData.TaskProcessStatus.NoMatch:
                    statusText = LocalizedStrings.GetResourceString25373855();
                    statusColor = Color.Orange;
                    break;
                default:
                    statusText = file.Status.ToString();
                    statusColor = SystemColors.ControlText;
                    break;
            }

            // The first column carries both date and time, and the second repeats only the time.
            ListViewItem item = new(file.ProcessedDate.ToString("dd.MM.yyyy HH:mm:ss"));
            item.SubItems.Add(file.ProcessedDate.ToString("HH:mm:ss"));
            item.SubItems.Add(file.FileName);
            item.SubItems.Add(statusText);

            // Farbe nur für Status-Spalte
            item.UseItemStyleForSubItems = false;
            // Index 3 is colStatus because the columns are added as date, time, file name and
            // status.
            item.SubItems[3].ForeColor = statusColor;

            // Each file row keeps its ProcessedFileInfo in Tag.
            item.Tag = file; // Für spätere Verwendung
            lvProcessedFiles.Items.Add(item);
        }

        // Keine Dateien gefunden?
        if (files.Count == 0)
        {
            // The placeholder row has no Tag and no sub-items, so code reading rows cannot assume
            // a file behind every item.
            ListViewItem noFilesItem = new(SharedGlobalStrings.NochNieVerarbeitet);
            noFilesItem.ForeColor = SystemColors.GrayText;
            lvProcessedFiles.Items.Add(noFilesItem);
        }
    }

    private void BtnClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    #region ConfigurationWindow Settings

    /// <summary>
    /// Lädt ViewSettings
    /// </summary>
    private void LoadSettings()
    {
        // The width and height are used only when both are positive, so unset values keep the
        // designer size. Column widths are used only when their count equals the list's four
        // columns; a null or mismatched list is ignored.
        Settings settings = SettingsHelper.Instance.GetSettings();

        // Fenstergröße wiederherstellen
        if (settings.ProcessingTimeProfileDetailsFormWidth > 0 && settings.ProcessingTimeProfileDetailsFormHeight > 0)
        {
            Width = settings.ProcessingTimeProfileDetailsFormWidth;
            Height = settings.ProcessingTimeProfileDetailsFormHeight;
        }

        // ListView Spaltenbreiten wiederherstellen
        if (settings.lvProcessedFiles != null && settings.lvProcessedFiles.Count == lvProcessedFiles.Columns.Count)
            for (int i = 0; i < settings.lvProcessedFiles.Count; i++)
                lvProcessedFiles.Columns[i].Width = settings.lvProcessedFiles[i];
    }

    /// <summary>
    /// Speichert ViewSettings
    /// </summary>
    private void SaveSettings()
    {
        // Changes the shared settings object and persists it with Save. It runs on each qualifying
        // resize, on each column width change and on closing.
        Settings settings = SettingsHelper.Instance.GetSettings();

        // Fenstergröße speichern
        if (WindowState == FormWindowState.Normal)
        {
            // The size is stored only in the normal state, so a maximized or minimized size does
            // not replace the restored one.
            settings.ProcessingTimeProfileDetailsFormWidth = Width;
            settings.ProcessingTimeProfileDetailsFormHeight = Height;
        }

        // ListView Spaltenbreiten speichern
        settings.lvProcessedFiles = lvProcessedFiles.Columns.Cast<ColumnHeader>().Select(c => c.Width).ToList();

        settings.Save();
    }

    /// <summary>
    /// Registriert Event-Handler
    /// </summary>
    private void HookSettingsEvents()
    {
        // These handlers are hooked here rather than in the designer, so restoring settings in
        // LoadSettings cannot trigger saves.
        lvProcessedFiles.ColumnWidthChanged += LvProcessedFiles_ColumnWidthChanged;
        Resize += DialogProfileDetails_Resize;
        FormClosing += DialogProfileDetails_FormClosing;
    }

    /// <summary>
    /// Event-Handler: ListView ColumnWidthChanged
    /// </summary>
    private void LvProcessedFiles_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
    {
        if (!_isFirstLoad)
            SaveSettings();
    }

    /// <summary>
    /// Event-Handler: Form Resize
    /// </summary>
    private void DialogProfileDetails_Resize(object sender, EventArgs e)
    {
        // Resizes while maximized or minimized are not saved.
        if (!_isFirstLoad && WindowState == FormWindowState.Normal)
            SaveSettings();
    }

    /// <summary>
    /// Event-Handler: Form FormClosing
    /// </summary>
    private void DialogProfileDetails_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Saves on every close, including the column widths, even if nothing was resized.
        SaveSettings();
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Most positions, sizes and texts come from the form's resource file through ApplyResources.
    /// Setting CancelButton to btnClose lets Escape close the dialog with DialogResult.Cancel.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ProfileDetailsForm));
        pnlSchedule = new Panel();
        lblNextWindow = new Label();
        lblTimeWindowStatus = new Label();
        lblStatusCaption = new Label();
        txtSchedule = new TextBox();
        lblSchedule = new Label();
        pnlButtons = new Panel();
        btnClose = new Button();
        pnlProcessedFiles = new Panel();
        lvProcessedFiles = new ListView();
        colDate = new ColumnHeader();
        colTime = new ColumnHeader();
        colFileName = new ColumnHeader();
        colStatus = new ColumnHeader();
        lblProcessedFiles = new Label();
        pnlSchedule.SuspendLayout();
        pnlButtons.SuspendLayout();
        pnlProcessedFiles.SuspendLayout();
        SuspendLayout();
        // 
        // pnlSchedule
        // 
        resources.ApplyResources(pnlSchedule, "pnlSchedule");
        pnlSchedule.Controls.Add(lblNextWindow);
        pnlSchedule.Controls.Add(lblTimeWindowStatus);
        pnlSchedule.Controls.Add(lblStatusCaption);
        pnlSchedule.Controls.Add(txtSchedule);
        pnlSchedule.Controls.Add(lblSchedule);
        pnlSchedule.Name = "pnlSchedule";
        // 
        // lblNextWindow
        // 
        resources.ApplyResources(lblNextWindow, "lblNextWindow");
        lblNextWindow.Name = "lblNextWindow";
        // 
        // lblTimeWindowStatus
        // 
        resources.ApplyResources(lblTimeWindowStatus, "lblTimeWindowStatus");
        lblTimeWindowStatus.Name = "lblTimeWindowStatus";
        // 
        // lblStatusCaption
        // 
        resources.ApplyResources(lblStatusCaption, "lblStatusCaption");
        lblStatusCaption.Name = "lblStatusCaption";
        // 
        // txtSchedule
        // 
        resources.ApplyResources(txtSchedule, "txtSchedule");
        txtSchedule.BackColor = SystemColors.Window;
        txtSchedule.Name = "txtSchedule";
        txtSchedule.ReadOnly = true;
        // 
        // lblSchedule
        // 
        resources.ApplyResources(lblSchedule, "lblSchedule");
        lblSchedule.Name = "lblSchedule";
        // 
        // pnlButtons
        // 
        resources.ApplyResources(pnlButtons, "pnlButtons");
        pnlButtons.Controls.Add(btnClose);
        pnlButtons.Name = "pnlButtons";
        // 
        // btnClose
        // 
        resources.ApplyResources(btnClose, "btnClose");
        btnClose.DialogResult = DialogResult.Cancel;
        btnClose.Name = "btnClose";
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += BtnClose_Click;
        // 
        // pnlProcessedFiles
        // 
        resources.ApplyResources(pnlProcessedFiles, "pnlProcessedFiles");
        pnlProcessedFiles.Controls.Add(lvProcessedFiles);
        pnlProcessedFiles.Controls.Add(lblProcessedFiles);
        pnlProcessedFiles.Name = "pnlProcessedFiles";
        // 
        // lvProcessedFiles
        // 
        resources.ApplyResources(lvProcessedFiles, "lvProcessedFiles");
        lvProcessedFiles.Columns.AddRange(new ColumnHeader[] { colDate, colTime, colFileName, colStatus });
        lvProcessedFiles.FullRowSelect = true;
        lvProcessedFiles.GridLines = true;
        lvProcessedFiles.Name = "lvProcessedFiles";
        lvProcessedFiles.UseCompatibleStateImageBehavior = false;
        lvProcessedFiles.View = View.Details;
        // 
        // colDate
        // 
        resources.ApplyResources(colDate, "colDate");
        // 
        // colTime
        // 
        resources.ApplyResources(colTime, "colTime");
        // 
        // colFileName
        // 
        resources.ApplyResources(colFileName, "colFileName");
        // 
        // colStatus
        // 
        resources.ApplyResources(colStatus, "colStatus");
        // 
        // lblProcessedFiles
        // 
        resources.ApplyResources(lblProcessedFiles, "lblProcessedFiles");
        lblProcessedFiles.Name = "lblProcessedFiles";
        // 
        // ProfileDetailsForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnClose;
        Controls.Add(pnlProcessedFiles);
        Controls.Add(pnlButtons);
        Controls.Add(pnlSchedule);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ProfileDetailsForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        Load += DialogProfileDetails_Load;
        pnlSchedule.ResumeLayout(false);
        pnlSchedule.PerformLayout();
        pnlButtons.ResumeLayout(false);
        pnlProcessedFiles.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
