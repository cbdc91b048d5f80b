partial class ReportSettingsControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label lRecipientsShortDesc;
    private System.Windows.Forms.Label lRecipientsLongDesc;
    private System.Windows.Forms.ComboBox cmbInterval;
    private System.Windows.Forms.FlowLayoutPanel panelIntervalDayOfWeek;
    private System.Windows.Forms.Label lIntervalDayOfWeek;
    private System.Windows.Forms.ComboBox cmbIntervalDayOfWeek;
    private System.Windows.Forms.ComboBox cmbIntervalDayOfMonth;
    private System.Windows.Forms.FlowLayoutPanel panelIntervalTime;
    private System.Windows.Forms.Label lIntervalTime;
    private System.Windows.Forms.DateTimePicker dtpIntervalTime;
    private System.Windows.Forms.Label lIntervalShortDesc;
    private System.Windows.Forms.ComboBox cmbPeriod;
    private System.Windows.Forms.NumericUpDown numPeriodDays;
    private System.Windows.Forms.Label lPeriodDays;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.TableLayoutPanel layoutPeriodPanel;
    private System.Windows.Forms.TableLayoutPanel layoutIntervalPanel;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    private System.Windows.Forms.Label lStorageLongDesc;
    private System.Windows.Forms.CheckBox chkStoreReports;
    private System.Windows.Forms.TextBox txtRecipients;
    private System.Windows.Forms.TableLayoutPanel layoutStoragePanel;
    private System.Windows.Forms.TableLayoutPanel layoutStorageSubPanel;
    private System.Windows.Forms.Button btnSelectDir;
    private System.Windows.Forms.TextBox txtStorageDIrectory;
    private System.Windows.Forms.CheckBox chkSendReports;
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportSettingsControl));
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        layoutPeriodPanel = new System.Windows.Forms.TableLayoutPanel();
        lPeriodDays = new System.Windows.Forms.Label();
        numPeriodDays = new System.Windows.Forms.NumericUpDown();
        cmbPeriod = new System.Windows.Forms.ComboBox();
        lIntervalShortDesc = new System.Windows.Forms.Label();
        layoutIntervalPanel = new System.Windows.Forms.TableLayoutPanel();
        panelIntervalTime = new System.Windows.Forms.FlowLayoutPanel();
        lIntervalTime = new System.Windows.Forms.Label();
        dtpIntervalTime = new System.Windows.Forms.DateTimePicker();
        panelIntervalDayOfWeek = new System.Windows.Forms.FlowLayoutPanel();
        lIntervalDayOfWeek = new System.Windows.Forms.Label();
        cmbIntervalDayOfWeek = new System.Windows.Forms.ComboBox();
        cmbIntervalDayOfMonth = new System.Windows.Forms.ComboBox();
        cmbInterval = new System.Windows.Forms.ComboBox();
        lRecipientsShortDesc = new System.Windows.Forms.Label();
        layoutStoragePanel = new System.Windows.Forms.TableLayoutPanel();
        layoutStorageSubPanel = new System.Windows.Forms.TableLayoutPanel();
        btnSelectDir = new System.Windows.Forms.Button();
        txtStorageDIrectory = new System.Windows.Forms.TextBox();
        chkStoreReports = new System.Windows.Forms.CheckBox();
        chkSendReports = new System.Windows.Forms.CheckBox();
        lStorageLongDesc = new System.Windows.Forms.Label();
        txtRecipients = new System.Windows.Forms.TextBox();
        lRecipientsLongDesc = new System.Windows.Forms.Label();
        folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
        mainLayout.SuspendLayout();
        layoutPeriodPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numPeriodDays).BeginInit();
        layoutIntervalPanel.SuspendLayout();
        panelIntervalTime.SuspendLayout();
        panelIntervalDayOfWeek.SuspendLayout();
        layoutStoragePanel.SuspendLayout();
        layoutStorageSubPanel.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "layoutMasterPanel");
        mainLayout.Controls.Add(layoutPeriodPanel, 0, 1);
        mainLayout.Controls.Add(layoutIntervalPanel, 0, 0);
        mainLayout.Controls.Add(layoutStoragePanel, 0, 2);
        mainLayout.Name = "layoutMasterPanel";
        // 
        // layoutPeriodPanel
        // 
        resources.ApplyResources(layoutPeriodPanel, "layoutPeriodPanel");
        layoutPeriodPanel.Controls.Add(lPeriodDays, 3, 0);
        layoutPeriodPanel.Controls.Add(numPeriodDays, 2, 0);
        layoutPeriodPanel.Controls.Add(cmbPeriod, 1, 0);
        layoutPeriodPanel.Controls.Add(lIntervalShortDesc, 0, 0);
        layoutPeriodPanel.Name = "layoutPeriodPanel";
        // 
        // lPeriodDays
        // 
        resources.ApplyResources(lPeriodDays, "lPeriodDays");
        lPeriodDays.Name = "lPeriodDays";
        // 
        // numPeriodDays
        // 
        numPeriodDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        resources.ApplyResources(numPeriodDays, "numPeriodDays");
        numPeriodDays.Name = "numPeriodDays";
        numPeriodDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // cmbPeriod
        // 
        cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbPeriod.FormattingEnabled = true;
        resources.ApplyResources(cmbPeriod, "cmbPeriod");
        cmbPeriod.Name = "cmbPeriod";
        cmbPeriod.SelectedIndexChanged += cmbPeriod_SelectedIndexChanged;
        // 
        // lIntervalShortDesc
        // 
        resources.ApplyResources(lIntervalShortDesc, "lIntervalShortDesc");
        lIntervalShortDesc.Name = "lIntervalShortDesc";
        // 
        // layoutIntervalPanel
        // 
        resources.ApplyResources(layoutIntervalPanel, "layoutIntervalPanel");
        layoutIntervalPanel.Controls.Add(panelIntervalTime, 3, 0);
        layoutIntervalPanel.Controls.Add(panelIntervalDayOfWeek, 2, 0);
        layoutIntervalPanel.Controls.Add(cmbInterval, 1, 0);
        layoutIntervalPanel.Controls.Add(lRecipientsShortDesc, 0, 0);
        layoutIntervalPanel.Name = "layoutIntervalPanel";
        // 
        // panelIntervalTime
        // 
        resources.ApplyResources(panelIntervalTime, "panelIntervalTime");
        panelIntervalTime.Controls.Add(lIntervalTime);
        panelIntervalTime.Controls.Add(dtpIntervalTime);
        panelIntervalTime.Name = "panelIntervalTime";
        // 
        // lIntervalTime
        // 
        resources.ApplyResources(lIntervalTime, "lIntervalTime");
        lIntervalTime.Name = "lIntervalTime";
        // 
        // dtpIntervalTime
        // 
        dtpIntervalTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
        resources.ApplyResources(dtpIntervalTime, "dtpIntervalTime");
        dtpIntervalTime.Name = "dtpIntervalTime";
        dtpIntervalTime.ShowUpDown = true;
        // 
        // panelIntervalDayOfWeek
        // 
        resources.ApplyResources(panelIntervalDayOfWeek, "panelIntervalDayOfWeek");
        panelIntervalDayOfWeek.Controls.Add(lIntervalDayOfWeek);
        panelIntervalDayOfWeek.Controls.Add(cmbIntervalDayOfWeek);
        panelIntervalDayOfWeek.Controls.Add(cmbIntervalDayOfMonth);
        panelIntervalDayOfWeek.Name = "panelIntervalDayOfWeek";
        // 
        // lIntervalDayOfWeek
        // 
        resources.ApplyResources(lIntervalDayOfWeek, "lIntervalDayOfWeek");
        lIntervalDayOfWeek.Name = "lIntervalDayOfWeek";
        // 
        // cmbIntervalDayOfWeek
        // 
        cmbIntervalDayOfWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbIntervalDayOfWeek.FormattingEnabled = true;
        resources.ApplyResources(cmbIntervalDayOfWeek, "cmbIntervalDayOfWeek");
        cmbIntervalDayOfWeek.Name = "cmbIntervalDayOfWeek";
        // 
        // cmbIntervalDayOfMonth
        // 
        cmbIntervalDayOfMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbIntervalDayOfMonth.FormattingEnabled = true;
        resources.ApplyResources(cmbIntervalDayOfMonth, "cmbIntervalDayOfMonth");
        cmbIntervalDayOfMonth.Name = "cmbIntervalDayOfMonth";
        // 
        // cmbInterval
        // 
        cmbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cmbInterval.FormattingEnabled = true;
        resources.ApplyResources(cmbInterval, "cmbInterval");
        cmbInterval.Name = "cmbInterval";
        cmbInterval.SelectedIndexChanged += cmbInterval_SelectedIndexChanged;
        // 
        // lRecipientsShortDesc
        // 
        resources.ApplyResources(lRecipientsShortDesc, "lRecipientsShortDesc");
        lRecipientsShortDesc.Name = "lRecipientsShortDesc";
        // 
        // layoutStoragePanel
        // 
        resources.ApplyResources(layoutStoragePanel, "layoutStoragePanel");
        layoutStoragePanel.Controls.Add(layoutStorageSubPanel, 1, 3);
        layoutStoragePanel.Controls.Add(chkStoreReports, 0, 3);
        layoutStoragePanel.Controls.Add(chkSendReports, 0, 1);
        layoutStoragePanel.Controls.Add(lStorageLongDesc, 1, 0);
        layoutStoragePanel.Controls.Add(txtRecipients, 1, 1);
        layoutStoragePanel.Name = "layoutStoragePanel";
        // 
        // layoutStorageSubPanel
        // 
        resources.ApplyResources(layoutStorageSubPanel, "layoutStorageSubPanel");
        layoutStorageSubPanel.Controls.Add(btnSelectDir, 2, 0);
        layoutStorageSubPanel.Controls.Add(txtStorageDIrectory, 1, 0);
        layoutStorageSubPanel.Name = "layoutStorageSubPanel";
        // 
        // btnSelectDir
        // 
        resources.ApplyResources(btnSelectDir, "btnSelectDir");
        btnSelectDir.Name = "btnSelectDir";
        btnSelectDir.UseVisualStyleBackColor = true;
        btnSelectDir.Click += btnSelectDir_Click;
        // 
        // txtStorageDIrectory
        // 
        resources.ApplyResources(txtStorageDIrectory, "txtStorageDIrectory");
        txtStorageDIrectory.Name = "txtStorageDIrectory";
        // 
        // chkStoreReports
        // 
        resources.ApplyResources(chkStoreReports, "chkStoreReports");
        chkStoreReports.Name = "chkStoreReports";
        chkStoreReports.UseVisualStyleBackColor = true;
        chkStoreReports.CheckedChanged += this.sto_CheckedChanged;
        // 
        // chkSendReports
        // 
        resources.ApplyResources(chkSendReports, "chkSendReports");
        chkSendReports.Name = "chkSendReports";
        chkSendReports.UseVisualStyleBackColor = true;
        chkSendReports.CheckedChanged += this.sto_CheckedChanged;
        // 
        // lStorageLongDesc
        // 
        resources.ApplyResources(lStorageLongDesc, "lStorageLongDesc");
        lStorageLongDesc.ForeColor = System.Drawing.Color.Gray;
        lStorageLongDesc.Name = "lStorageLongDesc";
        // 
        // txtRecipients
        // 
        resources.ApplyResources(txtRecipients, "txtRecipients");
        txtRecipients.Name = "txtRecipients";
        // 
        // lRecipientsLongDesc
        // 
        resources.ApplyResources(lRecipientsLongDesc, "lRecipientsLongDesc");
        lRecipientsLongDesc.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        lRecipientsLongDesc.ForeColor = System.Drawing.Color.DimGray;
        lRecipientsLongDesc.Name = "lRecipientsLongDesc";
        // 
        // ReportSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(mainLayout);
        Controls.Add(lRecipientsLongDesc);
        DoubleBuffered = true;
        Name = "ControlOptionsReport";
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        layoutPeriodPanel.ResumeLayout(false);
        layoutPeriodPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numPeriodDays).EndInit();
        layoutIntervalPanel.ResumeLayout(false);
        layoutIntervalPanel.PerformLayout();
        panelIntervalTime.ResumeLayout(false);
        panelIntervalTime.PerformLayout();
        panelIntervalDayOfWeek.ResumeLayout(false);
        panelIntervalDayOfWeek.PerformLayout();
        layoutStoragePanel.ResumeLayout(false);
        layoutStoragePanel.PerformLayout();
        layoutStorageSubPanel.ResumeLayout(false);
        layoutStorageSubPanel.PerformLayout();
        ResumeLayout(false);

    }

    #endregion
}
