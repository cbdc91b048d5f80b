namespace ZalvoNix.UserControls._Profile
{
    partial class ucProfileTaskStore
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.vwSubsequent = new ucProfileSubsequent();
            this.vwDate = new ucProfileDate();
            this.vwSplit = new ucProfileSplitSettings();
            this.vwExtract = new ucProfileExtract();
            this.vwStoreSettings = new ucProfileStorage();
            this.vwAttachments = new ucProfileAttachments();
            this.vwGeneral = new ucProfileTaskGeneral();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.vwSubsequent, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.vwDate, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.vwSplit, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.vwExtract, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.vwStoreSettings, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.vwAttachments, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.vwGeneral, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(699, 1895);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // vwSubsequent
            // 
            this.vwSubsequent.AutoSize = true;
            this.vwSubsequent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwSubsequent.BackColor = System.Drawing.SystemColors.Window;
            this.vwSubsequent.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwSubsequent.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSubsequent.Location = new System.Drawing.Point(3, 1693);
            this.vwSubsequent.Name = "vwSubsequent";
            this.vwSubsequent.Padding = new System.Windows.Forms.Padding(12);
            this.vwSubsequent.Size = new System.Drawing.Size(693, 199);
            this.vwSubsequent.TabIndex = 7;
            this.vwSubsequent.TaskType = default(PDFShared.Classes.TaskSettings.Types);
            // 
            // vwDate
            // 
            this.vwDate.AutoSize = true;
            this.vwDate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwDate.BackColor = System.Drawing.SystemColors.Window;
            this.vwDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwDate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDate.Location = new System.Drawing.Point(3, 1575);
            this.vwDate.Name = "vwDate";
            this.vwDate.Padding = new System.Windows.Forms.Padding(12);
            this.vwDate.Size = new System.Drawing.Size(693, 112);
            this.vwDate.TabIndex = 6;
            this.vwDate.TaskType = default(PDFShared.Classes.TaskSettings.Types);
            // 
            // vwSplit
            // 
            this.vwSplit.AutoSize = true;
            this.vwSplit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwSplit.BackColor = System.Drawing.SystemColors.Window;
            this.vwSplit.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwSplit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwSplit.Location = new System.Drawing.Point(3, 1106);
            this.vwSplit.Name = "vwSplit";
            this.vwSplit.OnSplittingTypeChanged = null;
            this.vwSplit.Padding = new System.Windows.Forms.Padding(12);
            this.vwSplit.Size = new System.Drawing.Size(693, 463);
            this.vwSplit.TabIndex = 8;
            this.vwSplit.Visible = false;
            // 
            // vwExtract
            // 
            this.vwExtract.AutoSize = true;
            this.vwExtract.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwExtract.BackColor = System.Drawing.SystemColors.Window;
            this.vwExtract.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwExtract.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwExtract.Location = new System.Drawing.Point(3, 669);
            this.vwExtract.Name = "vwExtract";
            this.vwExtract.OnFileFormatChanged = null;
            this.vwExtract.Padding = new System.Windows.Forms.Padding(12);
            this.vwExtract.Size = new System.Drawing.Size(693, 431);
            this.vwExtract.TabIndex = 9;
            this.vwExtract.Visible = false;
            // 
            // vwStoreSettings
            // 
            this.vwStoreSettings.AutoSize = true;
            this.vwStoreSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwStoreSettings.BackColor = System.Drawing.SystemColors.Window;
            this.vwStoreSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwStoreSettings.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwStoreSettings.Location = new System.Drawing.Point(3, 343);
            this.vwStoreSettings.Name = "vwStoreSettings";
            this.vwStoreSettings.Padding = new System.Windows.Forms.Padding(12);
            this.vwStoreSettings.Size = new System.Drawing.Size(693, 320);
            this.vwStoreSettings.TabIndex = 4;
            this.vwStoreSettings.TaskType = default(PDFShared.Classes.TaskSettings.Types);
            // 
            // vwAttachments
            // 
            this.vwAttachments.AutoSize = true;
            this.vwAttachments.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwAttachments.BackColor = System.Drawing.SystemColors.Window;
            this.vwAttachments.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwAttachments.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwAttachments.Location = new System.Drawing.Point(3, 140);
            this.vwAttachments.Name = "vwAttachments";
            this.vwAttachments.OnChange = null;
            this.vwAttachments.Padding = new System.Windows.Forms.Padding(12);
            this.vwAttachments.Size = new System.Drawing.Size(693, 197);
            this.vwAttachments.TabIndex = 8;
            this.vwAttachments.Visible = false;
            // 
            // vwGeneral
            // 
            this.vwGeneral.Active = false;
            this.vwGeneral.AutoSize = true;
            this.vwGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.vwGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.vwGeneral.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.vwGeneral.Location = new System.Drawing.Point(3, 0);
            this.vwGeneral.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.vwGeneral.Name = "vwGeneral";
            this.vwGeneral.OnActiveChanged = null;
            this.vwGeneral.Size = new System.Drawing.Size(693, 134);
            this.vwGeneral.TabIndex = 3;
            this.vwGeneral.TaskType = default(PDFShared.Classes.TaskSettings.Types);
            // 
            // ucProfileTaskStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucProfileTaskStore";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.Size = new System.Drawing.Size(699, 1915);
            this.Load += new System.EventHandler(this.ucProfileTaskStore_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ucProfileStorage vwStoreSettings;
        private ucProfileTaskGeneral vwGeneral;
        private ucProfileDate vwDate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ucProfileSubsequent vwSubsequent;
        private ucProfileAttachments vwAttachments;
        private ucProfileExtract vwExtract;
        private ucProfileSplitSettings vwSplit;
    }
}
