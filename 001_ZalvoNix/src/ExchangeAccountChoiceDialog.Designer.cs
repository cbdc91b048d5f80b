partial class ExchangeAccountChoiceDialog
{
    System.ComponentModel.IContainer components = null;
    System.Windows.Forms.TableLayoutPanel mainLayout;
    System.Windows.Forms.Label headerLabel;
    System.Windows.Forms.TableLayoutPanel servicePanel;
    System.Windows.Forms.Label serviceTitleLabel;
    System.Windows.Forms.Label serviceDescriptionLabel;
    System.Windows.Forms.TableLayoutPanel senderPanel;
    System.Windows.Forms.Label senderTitleLabel;
    System.Windows.Forms.Label senderDescriptionLabel;
    System.Windows.Forms.TableLayoutPanel signedInPanel;
    System.Windows.Forms.Label signedInTitleLabel;
    System.Windows.Forms.Label signedInDescriptionLabel;
    System.Windows.Forms.TableLayoutPanel buttonLayout;
    System.Windows.Forms.Button cancelButton;
    PDFShared.Classes._Service.ExchangeOnlineAccountChoice selectedChoice = PDFShared.Classes._Service.ExchangeOnlineAccountChoice.Cancel;
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeAccountChoiceDialog));
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        headerLabel = new System.Windows.Forms.Label();
        servicePanel = new System.Windows.Forms.TableLayoutPanel();
        serviceTitleLabel = new System.Windows.Forms.Label();
        serviceDescriptionLabel = new System.Windows.Forms.Label();
        senderPanel = new System.Windows.Forms.TableLayoutPanel();
        senderTitleLabel = new System.Windows.Forms.Label();
        senderDescriptionLabel = new System.Windows.Forms.Label();
        signedInPanel = new System.Windows.Forms.TableLayoutPanel();
        signedInTitleLabel = new System.Windows.Forms.Label();
        signedInDescriptionLabel = new System.Windows.Forms.Label();
        buttonLayout = new System.Windows.Forms.TableLayoutPanel();
        cancelButton = new System.Windows.Forms.Button();
        mainLayout.SuspendLayout();
        servicePanel.SuspendLayout();
        senderPanel.SuspendLayout();
        signedInPanel.SuspendLayout();
        buttonLayout.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        mainLayout.AutoSize = true;
        mainLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        mainLayout.ColumnCount = 1;
        mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        mainLayout.Controls.Add(headerLabel, 0, 0);
        mainLayout.Controls.Add(servicePanel, 0, 1);
        mainLayout.Controls.Add(senderPanel, 0, 2);
        mainLayout.Controls.Add(signedInPanel, 0, 3);
        mainLayout.Controls.Add(buttonLayout, 0, 4);
        mainLayout.Dock = System.Windows.Forms.DockStyle.Top;
        mainLayout.Name = "dje_zXAWCVFWTZBSL38QHRA75WK5W4XJPSMQ29_ejd";
        mainLayout.Padding = new System.Windows.Forms.Padding(12, 12, 12, 9);
        mainLayout.RowCount = 5;
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        // 
        // headerLabel
        // 
        resources.ApplyResources(headerLabel, "dje_zLKT5VI5Y_ejd");
        headerLabel.AutoSize = true;
        headerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        headerLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
        headerLabel.Name = "dje_zLKT5VI5Y_ejd";
        // 
        // servicePanel
        // 
        servicePanel.AutoSize = true;
        servicePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        servicePanel.ColumnCount = 1;
        servicePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        servicePanel.Controls.Add(serviceTitleLabel, 0, 0);
        servicePanel.Controls.Add(serviceDescriptionLabel, 0, 1);
        servicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
        servicePanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
        servicePanel.Name = "dje_zNVTY5BAZ67KL5B3B_ejd";
        servicePanel.Padding = new System.Windows.Forms.Padding(12, 10, 12, 10);
        servicePanel.RowCount = 2;
        servicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        servicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        // 
        // serviceTitleLabel
        // 
        resources.ApplyResources(serviceTitleLabel, "dje_zPA3JE64V25LQS_ejd");
        serviceTitleLabel.AutoSize = true;
        serviceTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        serviceTitleLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
        serviceTitleLabel.Name = "dje_zPA3JE64V25LQS_ejd";
        // 
        // serviceDescriptionLabel
        // 
        resources.ApplyResources(serviceDescriptionLabel, "dje_z9F3N3P6N9UJS7WHS9JJD52_ejd");
        serviceDescriptionLabel.AutoSize = true;
        serviceDescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        serviceDescriptionLabel.ForeColor = System.Drawing.SystemColors.GrayText;
        serviceDescriptionLabel.Margin = new System.Windows.Forms.Padding(0);
        serviceDescriptionLabel.Name = "dje_z9F3N3P6N9UJS7WHS9JJD52_ejd";
        // 
        // senderPanel
        // 
        senderPanel.AutoSize = true;
        senderPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        senderPanel.ColumnCount = 1;
        senderPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        senderPanel.Controls.Add(senderTitleLabel, 0, 0);
        senderPanel.Controls.Add(senderDescriptionLabel, 0, 1);
        senderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        senderPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
        senderPanel.Name = "dje_zRA8DY5D272Q6_ejd";
        senderPanel.Padding = new System.Windows.Forms.Padding(12, 10, 12, 10);
        senderPanel.RowCount = 2;
        senderPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        senderPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        // 
        // senderTitleLabel
        // 
        resources.ApplyResources(senderTitleLabel, "dje_z9KMM3DQ3_ejd");
        senderTitleLabel.AutoSize = true;
        senderTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        senderTitleLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
        senderTitleLabel.Name = "dje_z9KMM3DQ3_ejd";
        // 
        // senderDescriptionLabel
        // 
        resources.ApplyResources(senderDescriptionLabel, "dje_zRZHU2RZL75W_ejd");
        senderDescriptionLabel.AutoSize = true;
        senderDescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        senderDescriptionLabel.ForeColor = System.Drawing.SystemColors.GrayText;
        senderDescriptionLabel.Margin = new System.Windows.Forms.Padding(0);
        senderDescriptionLabel.Name = "dje_zRZHU2RZL75W_ejd";
        // 
        // signedInPanel
        // 
        signedInPanel.AutoSize = true;
        signedInPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        signedInPanel.ColumnCount = 1;
        signedInPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        signedInPanel.Controls.Add(signedInTitleLabel, 0, 0);
        signedInPanel.Controls.Add(signedInDescriptionLabel, 0, 1);
        signedInPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        signedInPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
        signedInPanel.Name = "dje_zIG5TN7S89Z_ejd";
        signedInPanel.Padding = new System.Windows.Forms.Padding(12, 10, 12, 10);
        signedInPanel.RowCount = 2;
        signedInPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        signedInPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        // 
        // signedInTitleLabel
        // 
        resources.ApplyResources(signedInTitleLabel, "dje_z47VYPJFWRQ6_ejd");
        signedInTitleLabel.AutoSize = true;
        signedInTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        signedInTitleLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
        signedInTitleLabel.Name = "dje_z47VYPJFWRQ6_ejd";
        // 
        // signedInDescriptionLabel
        // 
        resources.ApplyResources(signedInDescriptionLabel, "dje_zJFM5YMQNND7_ejd");
        signedInDescriptionLabel.AutoSize = true;
        signedInDescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        signedInDescriptionLabel.ForeColor = System.Drawing.SystemColors.GrayText;
        signedInDescriptionLabel.Margin = new System.Windows.Forms.Padding(0);
        signedInDescriptionLabel.Name = "dje_zJFM5YMQNND7_ejd";
        // 
        // buttonLayout
        // 
        buttonLayout.AutoSize = true;
        buttonLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        buttonLayout.ColumnCount = 2;
        buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        buttonLayout.Controls.Add(cancelButton, 1, 0);
        buttonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        buttonLayout.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
        buttonLayout.Name = "dje_zD6QCEJFXEM992L2CE_ejd";
        buttonLayout.RowCount = 1;
        buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        // 
        // cancelButton
        // 
        resources.ApplyResources(cancelButton, "dje_z6CECEFW4QLLD");
        cancelButton.AutoSize = true;
        cancelButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        cancelButton.MinimumSize = new System.Drawing.Size(100, 30);
        cancelButton.Name = "dje_z6CECEFW4QLLD";
        cancelButton.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += new System.EventHandler(OnCancelClick);
        // 
        // ExchangeAccountChoiceDialog
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size(640, 400);
        Controls.Add(mainLayout);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ExchangeAccountChoiceDialog";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        servicePanel.ResumeLayout(false);
        servicePanel.PerformLayout();
        senderPanel.ResumeLayout(false);
        senderPanel.PerformLayout();
        signedInPanel.ResumeLayout(false);
        signedInPanel.PerformLayout();
        buttonLayout.ResumeLayout(false);
        buttonLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
