/*
 * Lets the user pick an OCR language whose traineddata file is not yet in the OCR data folder,
 * then downloads and installs it. Load builds the choices from a fixed code list minus the
 * installed files. The Download button starts an asynchronous WebClient download into a temp file,
 * and the client's progress and completion events drive the bar and the install. Closing the form
 * disposes the client and deletes the temp file, and DialogResult is OK only after a successful
 * install.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

public sealed class LanguagePackForm : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.FlowLayoutPanel buttonPanel;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button downloadButton;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.ComboBox languageComboBox;
    private System.Windows.Forms.ProgressBar downloadProgressBar;
    private System.Net.WebClient webClient = new System.Net.WebClient();
    /// <summary>
    /// Empty until a download starts; FormClosed deletes whatever path it holds.
    /// </summary>
    private string tempFilePath = string.Empty;

    public LanguagePackForm()
    {
        InitializeComponent();
    }

    private void LanguagePackForm_Load(object sender, EventArgs e)
    {
        try
        {
            string ocrDataPath = OCRLanguageHelper.GetOcrDataPath();
            var installedLanguages = GetInstalledLanguages(ocrDataPath);
            var missingLanguages = GetMissingLanguages(installedLanguages);
            // Each code is both id and label, so SelectedValue is the bare code string used by the
            // download and install steps.
            languageComboBox.DisplayMember = "Label";
            languageComboBox.ValueMember = "Id";
            languageComboBox.DataSource = missingLanguages
                .Select(code => new IdLabelPair<string, string>(code, code))
                .ToList();
        }
        catch (Exception ex)
        {
            // Any failure, including the wrapped one from GetInstalledLanguages, is shown and the
            // dialog closes without offering choices.
            MessageBox.Show((ex.InnerException ?? ex).Message, LocalizedStrings.ApplicationTitle(), MessageBoxButtons.OK);
            Close();
        }
    }

    private List<string> GetMissingLanguages(List<string> installedLanguages)
    {
        var availableLanguages = new List<string> { "chr", "lij", "ltc", "ltm", "ltg", "lts", "hbo", "hbo_vocal", "lmo", "hbo_old", "nap", "gos", "nap_chrs", "kab", "mhr", "bam", "nci", "ffm", "bho", "guj", "syc_est", "snd", "cgg", "rwr", "rwr_tess", "pnb", "shi", "tuv", "zne", "hne", "tzm", "tt8", "syr-Syrc-heg", "tt8_lat", "tt8_rus", "hat", "dzo", "bod", "snd-Deva", "bod-Deva", "ezo-Latn", "ezo-Ctic", "ezo" };
        // Except drops installed codes and any duplicates, so with "bod" installed it never
        // appears; the rest are sorted by code.
        return availableLanguages.Except(installedLanguages).OrderBy(code => code).ToList();
    }

    private List<string> GetInstalledLanguages(string ocrDataPath)
    {
        try
        {
            // "guj.traineddata" becomes "guj", matching the codes in the fixed list.
            return Directory.GetFiles(ocrDataPath, "*.traineddata").Select(file => Path.GetFileName(file).Replace(".traineddata", string.Empty)).ToList();
        }
        catch (Exception ex)
        {
            var innermost = ex.InnerException ?? ex;
            // The localized reason is put before the underlying message, and LanguagePackForm_Load
            // then shows it.
            throw new Exception(LocalizedStrings.UnableToDetectTrainedDataFiles() + Environment.NewLine + innermost.Message);
        }
    }

    private void DownloadButton_Click(object sender, EventArgs e)
    {
        string downloadUrl = OcrLanguagePackInstaller.GetDownloadUrl((string)languageComboBox.SelectedValue);
        // Inputs stay disabled for the rest of the dialog, so only one download runs and the
        // selected code cannot change before completion reads it.
        languageComboBox.Enabled = false;
        downloadButton.Enabled = false;
        downloadProgressBar.Value = 0;
        downloadProgressBar.Maximum = 100;
        webClient.DownloadProgressChanged += WebClient_DownloadProgressChanged;
        webClient.DownloadFileCompleted += WebClient_DownloadFileCompleted;
        // GetTempFileName creates an empty file, which the download then overwrites.
        tempFilePath = Path.GetTempFileName();
        webClient.DownloadFileAsync(new Uri(downloadUrl), tempFilePath);
    }

    private void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        downloadProgressBar.Value = e.ProgressPercentage;
    }

    private async void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        // The bar is filled and the UI pumped for half a second so the full bar shows before any
        // message box.
        downloadProgressBar.Value = 100;
        System.Threading.Thread.Sleep(500);
        Application.DoEvents();
        // Cancellation comes from CancelButton_Click, which has already asked the form to close.
        if (e.Cancelled)
        {
            Close();
            return;
        }
        bool success = false;
        if (e.Error != null)
        {
            MessageBox.Show(OcrLanguagePackInstaller.GetFailureReason(e.Error), LocalizedStrings.ApplicationTitle(), MessageBoxButtons.OK);
        }
        else
        {
            string languageCode = (string)languageComboBox.SelectedValue;
            string ocrDataPath = OCRLanguageHelper.GetOcrDataPath();
            string downloadedFilePath = tempFilePath;
            string errorMessage = string.Empty;
            try
            {
                // Installing runs on a worker thread; the out message is copied into the local and
                // read after the await.
                success = await Task.Run(() => OcrLanguagePackInstaller.TryInstallDownloadedPackage(ocrDataPath, languageCode, downloadedFilePath, out errorMessage));
            }
            catch (Exception ex)
            {
                errorMessage = (ex.InnerException ?? ex).Message;
            }
            // The user may have closed the form during the install, so the UI is no longer
            // touched.
            if (IsDisposed)
            {
                return;
            }
            if (!success)
            {
                MessageBox.Show(errorMessage, LocalizedStrings.ApplicationTitle(), MessageBoxButtons.OK);
            }
        }

        // A download error or a failed install both end as Cancel.
        DialogResult = success ? DialogResult.OK : DialogResult.Cancel;
    }

    private void LanguagePackForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        try
        {
            webClient?.Dispose();
            // Errors are swallowed so closing cannot fail on cleanup.
            FileHelper.TryDeleteFile(tempFilePath);
        }
        catch
        {
        }
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
        try
        {
            // If a download is running, this raises DownloadFileCompleted with Cancelled set.
            webClient?.CancelAsync();
            Close();
        }
        catch
        {
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The table holds the label, combo box, progress bar and buttons in rows 0 to 3; texts and
    /// sizes come from the form's resources.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguagePackForm));
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
        cancelButton = new System.Windows.Forms.Button();
        downloadButton = new System.Windows.Forms.Button();
        descriptionLabel = new System.Windows.Forms.Label();
        languageComboBox = new System.Windows.Forms.ComboBox();
        downloadProgressBar = new System.Windows.Forms.ProgressBar();
        mainLayout.SuspendLayout();
        buttonPanel.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(mainLayout, "tableLayoutPanel1");
        mainLayout.Controls.Add(buttonPanel, 0, 3);
        mainLayout.Controls.Add(descriptionLabel, 0, 0);
        mainLayout.Controls.Add(languageComboBox, 0, 1);
        mainLayout.Controls.Add(downloadProgressBar, 0, 2);
        mainLayout.Name = "tableLayoutPanel1";
        // 
        // flowLayoutPanel1
        // 
        resources.ApplyResources(buttonPanel, "flowLayoutPanel1");
        buttonPanel.BackColor = System.Drawing.SystemColors.Control;
        buttonPanel.Controls.Add(cancelButton);
        buttonPanel.Controls.Add(downloadButton);
        buttonPanel.Name = "flowLayoutPanel1";
        // 
        // button2
        // 
        resources.ApplyResources(cancelButton, "button2");
        cancelButton.Name = "button2";
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += new EventHandler(CancelButton_Click);
        // 
        // button1
        // 
        resources.ApplyResources(downloadButton, "button1");
        downloadButton.Name = "button1";
        downloadButton.UseVisualStyleBackColor = true;
        downloadButton.Click += new EventHandler(DownloadButton_Click);
        // 
        // label1
        // 
        resources.ApplyResources(descriptionLabel, "label1");
        descriptionLabel.Name = "label1";
        // 
        // comboBox1
        // 
        languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        languageComboBox.FormattingEnabled = true;
        resources.ApplyResources(languageComboBox, "comboBox1");
        languageComboBox.Name = "comboBox1";
        // 
        // progressBar1
        // 
        resources.ApplyResources(downloadProgressBar, "progressBar1");
        downloadProgressBar.Name = "progressBar1";
        // 
        // OcrLanguagePackDownloadForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(mainLayout);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "OcrLanguagePackDownloadForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        FormClosed += new FormClosedEventHandler(LanguagePackForm_FormClosed);
        Load += new EventHandler(LanguagePackForm_Load);
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        buttonPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
