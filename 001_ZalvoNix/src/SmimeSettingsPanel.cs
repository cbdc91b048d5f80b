/*
 * A WinForms user control edits S/MIME signing settings. It covers whether signing is on, whether
 * the certificate comes from a Windows store list or from a PFX/P12 file with a password, and it
 * shows the selected certificate's thumbprint. LoadFromSettings copies a SendSettings into the
 * controls, and ApplyToSettings writes them back. The test button runs ApplyToSettings on a fresh
 * SendSettings and asks SMIMEHelper to resolve a certificate. The combo box and _certificates are
 * kept parallel, so a combo index doubles as a list index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using PDFShared.Classes._Options;

public sealed class SmimeSettingsPanel : UserControl
{
    private System.ComponentModel.IContainer components;
    private CheckBox chkEnableSMIMESigning;
    private GroupBox groupBoxSource;
    private RadioButton radCustomFile;
    private RadioButton radWindowsStore;
    private GroupBox groupBoxWindowsStore;
    private Button btnSelectCertificate;
    private TextBox txtCertificateThumbprint;
    private Label label_Thumbprint;
    private ComboBox cmbCertificates;
    private Label label_Certificates;
    private GroupBox groupBoxCustomFile;
    private TextBox txtCertificatePassword;
    private Label passwordLabel;
    private Button btnSelectCertificateFile;
    private TextBox txtCertificatePath;
    private Label label_CertificateFile;
    private Button btnTestCertificate;
    private Label lblCertificateStatus;
    private TableLayoutPanel mainLayout;

    /// <summary>
    /// Entry i here is shown as item i in cmbCertificates, which is what the index bounds checks
    /// elsewhere rely on; LoadCertificates replaces the whole list.
    /// </summary>
    private List<X509Certificate2> _certificates = new List<X509Certificate2>();
    /// <summary>
    /// Starts as None and is replaced by LoadFromSettings; ApplyToSettings asks it whether the
    /// password box text still refers to the stored value.
    /// </summary>
    private PasswordMigrationHelper.PasswordField _certificatePasswordField = PasswordMigrationHelper.PasswordField.None;

    public SmimeSettingsPanel()
    {
        // Controls must exist before LoadCertificates fills the combo, and UpdateVisibility then
        // matches the designer default of the store source being checked.
        InitializeComponent();
        LoadCertificates();
        UpdateVisibility();
    }

    public void ApplyToSettings(SendSettings settings)
    {
        settings.EnableSMIMESigning = chkEnableSMIMESigning.Checked;
        settings.SMIMECertificateSource = radWindowsStore.Checked
            ? SendSettings.SMIMECertificateSources.WindowsStore
            : SendSettings.SMIMECertificateSources.File;

        // The check covers no selection (-1) or a combo out of step with the list, in which case
        // an empty thumbprint is saved; thumbprint and path are both saved whichever source is
        // chosen.
        if (cmbCertificates.SelectedIndex >= 0 && cmbCertificates.SelectedIndex < _certificates.Count)
        {
            settings.SMIMECertificateThumbprint = _certificates[cmbCertificates.SelectedIndex].Thumbprint;
        }
        else
        {
            settings.SMIMECertificateThumbprint = string.Empty;
        }

        settings.SMIMECertificatePath = txtCertificatePath.Text;

        // When the field says the current text keeps its reference, the stored value and
        // credential target are copied back unchanged; otherwise the box text is encrypted and the
        // credential target is left as the settings object had it.
        if (_certificatePasswordField.KeepsReference(txtCertificatePassword.Text))
        {
            settings.SMIMECertificatePassword = _certificatePasswordField.Stored;
            settings.SMIMECredentialTarget = _certificatePasswordField.Target;
        }
        else
        {
            settings.SMIMECertificatePassword = SendSettings.GetPasswordEncrypted(txtCertificatePassword.Text);
        }
    }

    public void LoadFromSettings(SendSettings settings)
    {
        chkEnableSMIMESigning.Checked = settings.EnableSMIMESigning;

        if (settings.SMIMECertificateSource == SendSettings.SMIMECertificateSources.WindowsStore)
        {
            radWindowsStore.Checked = true;
        }
        else
        {
            radCustomFile.Checked = true;
        }

        // Matched against the list loaded in the constructor, so an unknown or empty thumbprint
        // falls back to the first certificate.
        SelectCertificateByThumbprint(settings.SMIMECertificateThumbprint);
        txtCertificatePath.Text = settings.SMIMECertificatePath;

        _certificatePasswordField = PasswordMigrationHelper.PasswordField.ForSMIMECertificatePassword(settings);
        txtCertificatePassword.Text = _certificatePasswordField.Text;
        txtCertificatePassword.PlaceholderText = _certificatePasswordField.IsMissing
            ? LocalizedStrings.PasswordMissingPlaceholder()
            : string.Empty;

        // CheckedChanged only fires on an actual change, so this call is needed when the loaded
        // values equal the current ones.
        UpdateVisibility();
    }

    private void LoadCertificates()
    {
        _certificates = SMIMEHelper.GetSigningCertificates();
        cmbCertificates.Items.Clear();

        foreach (X509Certificate2 cert in _certificates)
        {
            cmbCertificates.Items.Add(SMIMEHelper.GetCertificateDisplayName(cert));
        }

        // With no signing certificates the combo keeps SelectedIndex -1, and later lookups yield
        // an empty thumbprint.
        if (cmbCertificates.Items.Count > 0)
        {
            cmbCertificates.SelectedIndex = 0;
        }
    }

    private void SelectCertificateByThumbprint(string thumbprint)
    {
        if (string.IsNullOrEmpty(thumbprint))
        {
            if (cmbCertificates.Items.Count > 0)
            {
                cmbCertificates.SelectedIndex = 0;
            }
            return;
        }

        thumbprint = thumbprint.Replace("swp://my/", string.Empty).ToUpperInvariant();

        for (int i = 0; i < _certificates.Count; i++)
        {
            if (_certificates[i].Thumbprint.Equals(thumbprint, StringComparison.OrdinalIgnoreCase))
            {
                cmbCertificates.SelectedIndex = i;
                return;
            }
        }

        // A thumbprint no longer in the list selects the first entry, so a later save stores that
        // certificate's thumbprint instead.
        if (cmbCertificates.Items.Count > 0)
        {
            cmbCertificates.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// With signing off only the checkbox shows; otherwise exactly one of the store and file groups
    /// is visible, following the exclusive radio pair.
    /// </summary>
    private void UpdateVisibility()
    {
        bool enabled = chkEnableSMIMESigning.Checked;
        groupBoxSource.Visible = enabled;
        groupBoxWindowsStore.Visible = enabled && radWindowsStore.Checked;
        groupBoxCustomFile.Visible = enabled && radCustomFile.Checked;
        btnTestCertificate.Visible = enabled;

        UpdateCertificateThumbprint();
    }

    private void UpdateCertificateThumbprint()
    {
        if (cmbCertificates.SelectedIndex >= 0 && cmbCertificates.SelectedIndex < _certificates.Count)
        {
            txtCertificateThumbprint.Text = SMIMEHelper.FormatThumbprint(_certificates[cmbCertificates.SelectedIndex].Thumbprint);
        }
        else
        {
            txtCertificateThumbprint.Text = string.Empty;
        }
    }

    private void OnEnableSMIMESigningChanged(object sender, EventArgs e)
    {
        UpdateVisibility();
    }

    private void OnSourceChanged(object sender, EventArgs e)
    {
        UpdateVisibility();
    }

    private void OnRadioButtonChanged(object sender, EventArgs e)
    {
        UpdateVisibility();
    }

    private void OnCertificateSelectionChanged(object sender, EventArgs e)
    {
        UpdateCertificateThumbprint();
    }

    /// <summary>
    /// Wired to btnSelectCertificate; the thumbprint is read before reloading so the selection
    /// survives a refresh when that certificate is still present.
    /// </summary>
    private void OnRefreshCertificates(object sender, EventArgs e)
    {
        string selectedThumbprint = string.Empty;
        if (cmbCertificates.SelectedIndex >= 0 && cmbCertificates.SelectedIndex < _certificates.Count)
        {
            selectedThumbprint = _certificates[cmbCertificates.SelectedIndex].Thumbprint;
        }

        LoadCertificates();
        SelectCertificateByThumbprint(selectedThumbprint);
    }

    private void OnBrowseCertificateFile(object sender, EventArgs e)
    {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
            // Two filter entries with localized labels, both matching *.pfx and *.p12.
            dialog.Filter = $"{LocalizedStrings.EmailSigningTranslation()}" + "|*.pfx;*.p12|" + $"{LocalizedStrings.CertificateFilesTranslation()}" + "|*.pfx;*.p12";
            dialog.Title = $"{LocalizedStrings.SelectCertificateFileTranslation()}";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtCertificatePath.Text = dialog.FileName;
            }
        }
    }

    /// <summary>
    /// A throwaway SendSettings reflects unsaved edits without touching the caller's settings; the
    /// password is encrypted on the way as in a real save.
    /// </summary>
    private void OnTestCertificate(object sender, EventArgs e)
    {
        lblCertificateStatus.Text = string.Empty;

        SendSettings testSettings = new SendSettings();
        ApplyToSettings(testSettings);

        if (SMIMEHelper.TryGetSigningCertificate(testSettings, out X509Certificate2 cert, out string error))
        {
            lblCertificateStatus.ForeColor = Color.Green;
            lblCertificateStatus.Text = "✓ " + $"{LocalizedStrings.CertificateFoundTranslation()}" + " " + SMIMEHelper.GetCertificateDisplayName(cert);
        }
        else
        {
            lblCertificateStatus.ForeColor = Color.Red;
            lblCertificateStatus.Text = "✗ " + error;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// mainLayout has one column and six auto-sized rows: checkbox, source group, store group, file
    /// group, test button, then status label; most captions come from resources via ApplyResources.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmimeSettingsPanel));
        this.chkEnableSMIMESigning = new System.Windows.Forms.CheckBox();
        this.groupBoxSource = new System.Windows.Forms.GroupBox();
        this.radCustomFile = new System.Windows.Forms.RadioButton();
        this.radWindowsStore = new System.Windows.Forms.RadioButton();
        this.groupBoxWindowsStore = new System.Windows.Forms.GroupBox();
        this.btnSelectCertificate = new System.Windows.Forms.Button();
        this.txtCertificateThumbprint = new System.Windows.Forms.TextBox();
        this.label_Thumbprint = new System.Windows.Forms.Label();
        this.cmbCertificates = new System.Windows.Forms.ComboBox();
        this.label_Certificates = new System.Windows.Forms.Label();
        this.groupBoxCustomFile = new System.Windows.Forms.GroupBox();
        this.txtCertificatePassword = new System.Windows.Forms.TextBox();
        this.passwordLabel = new System.Windows.Forms.Label();
        this.btnSelectCertificateFile = new System.Windows.Forms.Button();
        this.txtCertificatePath = new System.Windows.Forms.TextBox();
        this.label_CertificateFile = new System.Windows.Forms.Label();
        this.btnTestCertificate = new System.Windows.Forms.Button();
        this.lblCertificateStatus = new System.Windows.Forms.Label();
        this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
        this.groupBoxSource.SuspendLayout();
        this.groupBoxWindowsStore.SuspendLayout();
        this.groupBoxCustomFile.SuspendLayout();
        this.mainLayout.SuspendLayout();
        this.SuspendLayout();
        //
        // chkEnableSMIMESigning
        //
        this.chkEnableSMIMESigning.AutoSize = true;
        this.chkEnableSMIMESigning.Location = new System.Drawing.Point(0, 6);
        this.chkEnableSMIMESigning.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
        this.chkEnableSMIMESigning.Name = "chkEnableSMIMESigning";
        this.chkEnableSMIMESigning.Size = new System.Drawing.Size(367, 36);
        this.chkEnableSMIMESigning.TabIndex = 0;
        resources.ApplyResources(this.chkEnableSMIMESigning, "chkEnableSMIMESigning");
        this.chkEnableSMIMESigning.UseVisualStyleBackColor = true;
        this.chkEnableSMIMESigning.CheckedChanged += new System.EventHandler(this.OnEnableSMIMESigningChanged);
        //
        // groupBoxSource
        //
        this.groupBoxSource.Controls.Add(this.radCustomFile);
        this.groupBoxSource.Controls.Add(this.radWindowsStore);
        this.groupBoxSource.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxSource.Location = new System.Drawing.Point(6, 54);
        this.groupBoxSource.Margin = new System.Windows.Forms.Padding(6);
        this.groupBoxSource.Name = "groupBoxSource";
        this.groupBoxSource.Padding = new System.Windows.Forms.Padding(6);
        this.groupBoxSource.Size = new System.Drawing.Size(970, 115);
        this.groupBoxSource.TabIndex = 1;
        this.groupBoxSource.TabStop = false;
        resources.ApplyResources(this.groupBoxSource, "groupBoxSource");
        //
        // radCustomFile
        //
        this.radCustomFile.AutoSize = true;
        this.radCustomFile.Location = new System.Drawing.Point(371, 47);
        this.radCustomFile.Margin = new System.Windows.Forms.Padding(6);
        this.radCustomFile.Name = "radCustomFile";
        this.radCustomFile.Size = new System.Drawing.Size(253, 36);
        this.radCustomFile.TabIndex = 1;
        resources.ApplyResources(this.radCustomFile, "radCustomFile");
        this.radCustomFile.UseVisualStyleBackColor = true;
        this.radCustomFile.CheckedChanged += new System.EventHandler(this.OnRadioButtonChanged);
        //
        // radWindowsStore
        //
        this.radWindowsStore.AutoSize = true;
        this.radWindowsStore.Checked = true;
        this.radWindowsStore.Location = new System.Drawing.Point(19, 47);
        this.radWindowsStore.Margin = new System.Windows.Forms.Padding(6);
        this.radWindowsStore.Name = "radWindowsStore";
        this.radWindowsStore.Size = new System.Drawing.Size(336, 36);
        this.radWindowsStore.TabIndex = 0;
        this.radWindowsStore.TabStop = true;
        resources.ApplyResources(this.radWindowsStore, "radWindowsStore");
        this.radWindowsStore.UseVisualStyleBackColor = true;
        this.radWindowsStore.CheckedChanged += new System.EventHandler(this.OnSourceChanged);
        //
        // groupBoxWindowsStore
        //
        this.groupBoxWindowsStore.Controls.Add(this.btnSelectCertificate);
        this.groupBoxWindowsStore.Controls.Add(this.txtCertificateThumbprint);
        this.groupBoxWindowsStore.Controls.Add(this.label_Thumbprint);
        this.groupBoxWindowsStore.Controls.Add(this.cmbCertificates);
        this.groupBoxWindowsStore.Controls.Add(this.label_Certificates);
        this.groupBoxWindowsStore.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxWindowsStore.Location = new System.Drawing.Point(6, 181);
        this.groupBoxWindowsStore.Margin = new System.Windows.Forms.Padding(6);
        this.groupBoxWindowsStore.Name = "groupBoxWindowsStore";
        this.groupBoxWindowsStore.Padding = new System.Windows.Forms.Padding(6);
        this.groupBoxWindowsStore.Size = new System.Drawing.Size(970, 222);
        this.groupBoxWindowsStore.TabIndex = 2;
        this.groupBoxWindowsStore.TabStop = false;
        resources.ApplyResources(this.groupBoxWindowsStore, "groupBoxWindowsStore");
        //
        // btnSelectCertificate
        //
        this.btnSelectCertificate.Location = new System.Drawing.Point(758, 70);
        this.btnSelectCertificate.Margin = new System.Windows.Forms.Padding(6);
        this.btnSelectCertificate.Name = "btnSelectCertificate";
        this.btnSelectCertificate.Size = new System.Drawing.Size(200, 49);
        this.btnSelectCertificate.TabIndex = 2;
        resources.ApplyResources(this.btnSelectCertificate, "btnSelectCertificate");
        this.btnSelectCertificate.UseVisualStyleBackColor = true;
        this.btnSelectCertificate.Click += new System.EventHandler(this.OnRefreshCertificates);
        //
        // txtCertificateThumbprint
        //
        this.txtCertificateThumbprint.Location = new System.Drawing.Point(19, 160);
        this.txtCertificateThumbprint.Margin = new System.Windows.Forms.Padding(6);
        this.txtCertificateThumbprint.Name = "txtCertificateThumbprint";
        this.txtCertificateThumbprint.ReadOnly = true;
        this.txtCertificateThumbprint.Size = new System.Drawing.Size(727, 39);
        this.txtCertificateThumbprint.TabIndex = 4;
        //
        // label_Thumbprint
        //
        this.label_Thumbprint.AutoSize = true;
        this.label_Thumbprint.Location = new System.Drawing.Point(19, 122);
        this.label_Thumbprint.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        this.label_Thumbprint.Name = "label_Thumbprint";
        this.label_Thumbprint.Size = new System.Drawing.Size(145, 32);
        this.label_Thumbprint.TabIndex = 3;
        resources.ApplyResources(this.label_Thumbprint, "label_Thumbprint");
        //
        // cmbCertificates
        //
        this.cmbCertificates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbCertificates.FormattingEnabled = true;
        this.cmbCertificates.Location = new System.Drawing.Point(19, 75);
        this.cmbCertificates.Margin = new System.Windows.Forms.Padding(6);
        this.cmbCertificates.Name = "cmbCertificates";
        this.cmbCertificates.Size = new System.Drawing.Size(727, 40);
        this.cmbCertificates.TabIndex = 1;
        this.cmbCertificates.SelectedIndexChanged += new System.EventHandler(this.OnCertificateSelectionChanged);
        //
        // label_Certificates
        //
        this.label_Certificates.AutoSize = true;
        this.label_Certificates.Location = new System.Drawing.Point(19, 36);
        this.label_Certificates.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        this.label_Certificates.Name = "label_Certificates";
        this.label_Certificates.Size = new System.Drawing.Size(114, 32);
        this.label_Certificates.TabIndex = 0;
        resources.ApplyResources(this.label_Certificates, "label_Certificates");
        //
        // groupBoxCustomFile
        //
        this.groupBoxCustomFile.Controls.Add(this.txtCertificatePassword);
        this.groupBoxCustomFile.Controls.Add(this.passwordLabel);
        this.groupBoxCustomFile.Controls.Add(this.btnSelectCertificateFile);
        this.groupBoxCustomFile.Controls.Add(this.txtCertificatePath);
        this.groupBoxCustomFile.Controls.Add(this.label_CertificateFile);
        this.groupBoxCustomFile.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxCustomFile.Location = new System.Drawing.Point(6, 415);
        this.groupBoxCustomFile.Margin = new System.Windows.Forms.Padding(6);
        this.groupBoxCustomFile.Name = "groupBoxCustomFile";
        this.groupBoxCustomFile.Padding = new System.Windows.Forms.Padding(6);
        this.groupBoxCustomFile.Size = new System.Drawing.Size(970, 221);
        this.groupBoxCustomFile.TabIndex = 3;
        this.groupBoxCustomFile.TabStop = false;
        resources.ApplyResources(this.groupBoxCustomFile, "groupBoxCustomFile");
        //
        // txtCertificatePassword
        //
        this.txtCertificatePassword.Location = new System.Drawing.Point(19, 168);
        this.txtCertificatePassword.Margin = new System.Windows.Forms.Padding(6);
        this.txtCertificatePassword.Name = "txtCertificatePassword";
        this.txtCertificatePassword.Size = new System.Drawing.Size(727, 39);
        this.txtCertificatePassword.TabIndex = 4;
        this.txtCertificatePassword.UseSystemPasswordChar = true;
        //
        // passwordLabel
        //
        this.passwordLabel.AutoSize = true;
        this.passwordLabel.Location = new System.Drawing.Point(19, 129);
        this.passwordLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        this.passwordLabel.Name = "passwordLabel";
        this.passwordLabel.Size = new System.Drawing.Size(110, 32);
        this.passwordLabel.TabIndex = 3;
        resources.ApplyResources(this.passwordLabel, "passwordLabel");
        //
        // btnSelectCertificateFile
        //
        this.btnSelectCertificateFile.Location = new System.Drawing.Point(758, 77);
        this.btnSelectCertificateFile.Margin = new System.Windows.Forms.Padding(6);
        this.btnSelectCertificateFile.Name = "btnSelectCertificateFile";
        this.btnSelectCertificateFile.Size = new System.Drawing.Size(200, 49);
        this.btnSelectCertificateFile.TabIndex = 2;
        resources.ApplyResources(this.btnSelectCertificateFile, "btnSelectCertificateFile");
        this.btnSelectCertificateFile.UseVisualStyleBackColor = true;
        this.btnSelectCertificateFile.Click += new System.EventHandler(this.OnBrowseCertificateFile);
        //
        // txtCertificatePath
        //
        this.txtCertificatePath.Location = new System.Drawing.Point(19, 82);
        this.txtCertificatePath.Margin = new System.Windows.Forms.Padding(6);
        this.txtCertificatePath.Name = "txtCertificatePath";
        this.txtCertificatePath.Size = new System.Drawing.Size(727, 39);
        this.txtCertificatePath.TabIndex = 1;
        //
        // label_CertificateFile
        //
        this.label_CertificateFile.AutoSize = true;
        this.label_CertificateFile.Location = new System.Drawing.Point(19, 44);
        this.label_CertificateFile.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        this.label_CertificateFile.Name = "label_CertificateFile";
        this.label_CertificateFile.Size = new System.Drawing.Size(123, 32);
        this.label_CertificateFile.TabIndex = 0;
        resources.ApplyResources(this.label_CertificateFile, "label_CertificateFile");
        //
        // btnTestCertificate
        //
        this.btnTestCertificate.Location = new System.Drawing.Point(24, 648);
        this.btnTestCertificate.Margin = new System.Windows.Forms.Padding(24, 6, 6, 6);
        this.btnTestCertificate.Name = "btnTestCertificate";
        this.btnTestCertificate.Size = new System.Drawing.Size(241, 49);
        this.btnTestCertificate.TabIndex = 4;
        resources.ApplyResources(this.btnTestCertificate, "btnTestCertificate");
        this.btnTestCertificate.UseVisualStyleBackColor = true;
        this.btnTestCertificate.Click += new System.EventHandler(this.OnTestCertificate);
        //
        // lblCertificateStatus
        //
        this.lblCertificateStatus.AutoSize = true;
        this.lblCertificateStatus.Location = new System.Drawing.Point(6, 703);
        this.lblCertificateStatus.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        this.lblCertificateStatus.Name = "lblCertificateStatus";
        this.lblCertificateStatus.Size = new System.Drawing.Size(0, 32);
        this.lblCertificateStatus.TabIndex = 5;
        //
        // mainLayout
        //
        this.mainLayout.ColumnCount = 1;
        this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
        this.mainLayout.Controls.Add(this.chkEnableSMIMESigning, 0, 0);
        this.mainLayout.Controls.Add(this.groupBoxSource, 0, 1);
        this.mainLayout.Controls.Add(this.groupBoxWindowsStore, 0, 2);
        this.mainLayout.Controls.Add(this.groupBoxCustomFile, 0, 3);
        this.mainLayout.Controls.Add(this.lblCertificateStatus, 0, 5);
        this.mainLayout.Controls.Add(this.btnTestCertificate, 0, 4);
        this.mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mainLayout.Location = new System.Drawing.Point(0, 0);
        this.mainLayout.Margin = new System.Windows.Forms.Padding(6);
        this.mainLayout.Name = "mainLayout";
        this.mainLayout.RowCount = 6;
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mainLayout.Size = new System.Drawing.Size(982, 747);
        this.mainLayout.TabIndex = 0;
        //
        // SmimeSettingsPanel
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 32F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.mainLayout);
        this.Margin = new System.Windows.Forms.Padding(6);
        this.Name = "SmimeSettingsPanel";
        this.Size = new System.Drawing.Size(982, 747);
        this.groupBoxSource.ResumeLayout(false);
        this.groupBoxSource.PerformLayout();
        this.groupBoxWindowsStore.ResumeLayout(false);
        this.groupBoxWindowsStore.PerformLayout();
        this.groupBoxCustomFile.ResumeLayout(false);
        this.groupBoxCustomFile.PerformLayout();
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        this.ResumeLayout(false);
    }
}
