partial class ProfileSettingsForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileSettingsForm));
        this.lblHeader = new System.Windows.Forms.Label();
        this.tblNavigation = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.picHeader = new System.Windows.Forms.PictureBox();
        this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        this.lblFormName = new System.Windows.Forms.Label();
        this.lblFormTitle = new System.Windows.Forms.Label();
        this.btnNavigation = new System.Windows.Forms.FlowLayoutPanel();
        this.btnApply = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnSave = new System.Windows.Forms.Button();
        this.grpUserControlContainer = new System.Windows.Forms.GroupBox();
        this.pnlRefresh = new System.Windows.Forms.Panel();
        this.pnlWorkflow = new System.Windows.Forms.Panel();
        this.pnl_Filler = new System.Windows.Forms.Panel();
        this.tmrRefreshCurrentUserControlAfterFormClosed = new System.Windows.Forms.Timer(this.components);
        this.tblNavigation.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
        this.flowLayoutPanel1.SuspendLayout();
        this.btnNavigation.SuspendLayout();
        this.grpUserControlContainer.SuspendLayout();
        this.pnlWorkflow.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblHeader
        // 
        resources.ApplyResources(this.lblHeader, "lblHeader");
        this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        this.lblHeader.ForeColor = System.Drawing.Color.DimGray;
        this.lblHeader.Name = "lblHeader";
        // 
        // tblNavigation
        // 
        resources.ApplyResources(this.tblNavigation, "tblNavigation");
        this.tblNavigation.BackColor = System.Drawing.SystemColors.Window;
        this.tblNavigation.Controls.Add(this.lblHeader, 0, 0);
        this.tblNavigation.Name = "tblNavigation";
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
        this.tableLayoutPanel1.Controls.Add(this.picHeader, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.btnNavigation, 2, 2);
        this.tableLayoutPanel1.Controls.Add(this.grpUserControlContainer, 0, 1);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // picHeader
        // 
        resources.ApplyResources(this.picHeader, "picHeader");
        this.picHeader.Name = "picHeader";
        this.picHeader.TabStop = false;
        // 
        // flowLayoutPanel1
        // 
        resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
        this.flowLayoutPanel1.Controls.Add(this.lblFormName);
        this.flowLayoutPanel1.Controls.Add(this.lblFormTitle);
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        // 
        // lblFormName
        // 
        resources.ApplyResources(this.lblFormName, "lblFormName");
        this.lblFormName.Name = "lblFormName";
        // 
        // lblFormTitle
        // 
        resources.ApplyResources(this.lblFormTitle, "lblFormTitle");
        this.lblFormTitle.ForeColor = System.Drawing.Color.DimGray;
        this.lblFormTitle.Name = "lblFormTitle";
        // 
        // btnNavigation
        // 
        resources.ApplyResources(this.btnNavigation, "btnNavigation");
        this.btnNavigation.BackColor = System.Drawing.SystemColors.Window;
        this.btnNavigation.Controls.Add(this.btnApply);
        this.btnNavigation.Controls.Add(this.btnCancel);
        this.btnNavigation.Controls.Add(this.btnSave);
        this.btnNavigation.Name = "btnNavigation";
        // 
        // btnApply
        // 
        resources.ApplyResources(this.btnApply, "btnApply");
        this.btnApply.Name = "btnApply";
        this.btnApply.UseVisualStyleBackColor = true;
        this.btnApply.Click += new System.EventHandler(this.Button_Click_Apply);
        // 
        // btnCancel
        // 
        resources.ApplyResources(this.btnCancel, "btnCancel");
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.Button_Click_Cancel);
        // 
        // btnSave
        // 
        resources.ApplyResources(this.btnSave, "btnSave");
        this.btnSave.Name = "btnSave";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.Button_Click_Save);
        // 
        // grpUserControlContainer
        // 
        resources.ApplyResources(this.grpUserControlContainer, "grpUserControlContainer");
        this.grpUserControlContainer.BackColor = System.Drawing.SystemColors.Window;
        this.tableLayoutPanel1.SetColumnSpan(this.grpUserControlContainer, 2);
        this.grpUserControlContainer.Controls.Add(this.pnlRefresh);
        this.grpUserControlContainer.Controls.Add(this.tblNavigation);
        this.grpUserControlContainer.Controls.Add(this.pnlWorkflow);
        this.grpUserControlContainer.Name = "grpUserControlContainer";
        this.grpUserControlContainer.TabStop = false;
        // 
        // pnlRefresh
        // 
        resources.ApplyResources(this.pnlRefresh, "pnlRefresh");
        this.pnlRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))));
        this.pnlRefresh.Name = "pnlRefresh";
        // 
        // pnlWorkflow
        // 
        resources.ApplyResources(this.pnlWorkflow, "pnlWorkflow");
        this.pnlWorkflow.Controls.Add(this.pnl_Filler);
        this.pnlWorkflow.Name = "pnlWorkflow";
        // 
        // pnl_Filler
        // 
        resources.ApplyResources(this.pnl_Filler, "pnl_Filler");
        this.pnl_Filler.Name = "pnl_Filler";
        // 
        // tmrRefreshCurrentUserControlAfterFormClosed
        // 
        this.tmrRefreshCurrentUserControlAfterFormClosed.Interval = 1000;
        this.tmrRefreshCurrentUserControlAfterFormClosed.Tick += new System.EventHandler(this.TimerRefreshCurrentUserControlAfterFormClosed_Tick);
        // 
        // ProfileSettingsForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanel1);
        this.DoubleBuffered = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProfileSettingsForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_ProfileSettings_FormClosed);
        this.tblNavigation.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
        this.flowLayoutPanel1.ResumeLayout(false);
        this.flowLayoutPanel1.PerformLayout();
        this.btnNavigation.ResumeLayout(false);
        this.grpUserControlContainer.ResumeLayout(false);
        this.pnlWorkflow.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label lblHeader;
    private System.Windows.Forms.TableLayoutPanel tblNavigation;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.PictureBox picHeader;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Label lblFormName;
    private System.Windows.Forms.Label lblFormTitle;
    private System.Windows.Forms.FlowLayoutPanel btnNavigation;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnApply;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.GroupBox grpUserControlContainer;
    private System.Windows.Forms.Panel pnlWorkflow;
    private System.Windows.Forms.Panel pnl_Filler;
    private System.Windows.Forms.Panel pnlRefresh;
    private System.Windows.Forms.Timer tmrRefreshCurrentUserControlAfterFormClosed;
}
