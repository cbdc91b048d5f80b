public sealed partial class UniqueCriteriaControl
{
    /// <summary> 
    /// Variable del diseñador necesaria.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Limpiar los recursos que se estén usando.
    /// </summary>
    /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Código generado por el Diseñador de componentes

    /// <summary> 
    /// Método necesario para admitir el Diseñador. No se puede modificar
    /// el contenido de este método con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UniqueCriteriaControl));
        bottomPanel = new System.Windows.Forms.ToolStripPanel();
        topPanel = new System.Windows.Forms.ToolStripPanel();
        rightPanel = new System.Windows.Forms.ToolStripPanel();
        leftPanel = new System.Windows.Forms.ToolStripPanel();
        contentPanel = new System.Windows.Forms.ToolStripContentPanel();
        criteriaWorker = new System.ComponentModel.BackgroundWorker();
        criteriaTextBox = new System.Windows.Forms.TextBox();
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        footnoteLabel = new System.Windows.Forms.Label();
        headerLabel = new System.Windows.Forms.Label();
        statusToolStrip = new ScalableToolStrip();
        progressBar = new System.Windows.Forms.ToolStripProgressBar();
        mainLayout.SuspendLayout();
        statusToolStrip.SuspendLayout();
        SuspendLayout();
        // 
        // bottomPanel
        // 
        resources.ApplyResources(bottomPanel, "dje_z7X2RQPUPUASRMT8KXLS3A_ejd");
        bottomPanel.Name = "dje_z7X2RQPUPUASRMT8KXLS3A_ejd";
        bottomPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
        bottomPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        // 
        // topPanel
        // 
        resources.ApplyResources(topPanel, "dje_zV7YMVSE3MYZU82UWRDJ8F_ejd");
        topPanel.Name = "dje_zV7YMVSE3MYZU82UWRDJ8F_ejd";
        topPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
        topPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        // 
        // rightPanel
        // 
        resources.ApplyResources(rightPanel, "dje_zJTXNJA89S8RJWJKG5NQZS_ejd");
        rightPanel.Name = "dje_zJTXNJA89S8RJWJKG5NQZS_ejd";
        rightPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
        rightPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        // 
        // leftPanel
        // 
        resources.ApplyResources(leftPanel, "dje_zK6KVLSYL5J3X7QWLRWUWV_ejd");
        leftPanel.Name = "dje_zK6KVLSYL5J3X7QWLRWUWV_ejd";
        leftPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
        leftPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        // 
        // contentPanel
        // 
        resources.ApplyResources(contentPanel, "dje_zQPC2X4HQQ9J9382_ejd");
        // 
        // criteriaWorker
        // 
        criteriaWorker.DoWork += criteriaWorker_DoWork;
        criteriaWorker.RunWorkerCompleted += criteriaWorker_RunWorkerCompleted;
        // 
        // criteriaTextBox
        // 
        resources.ApplyResources(criteriaTextBox, "dje_zGAN2SS2AS4QWHWQ_ejd");
        criteriaTextBox.Name = "dje_zGAN2SS2AS4QWHWQ_ejd";
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "dje_z76F8FZH6HK88ZLZ_ejd");
        mainLayout.Controls.Add(footnoteLabel, 0, 2);
        mainLayout.Controls.Add(criteriaTextBox, 0, 1);
        mainLayout.Controls.Add(headerLabel, 0, 0);
        mainLayout.Name = "dje_z76F8FZH6HK88ZLZ_ejd";
        // 
        // footnoteLabel
        // 
        resources.ApplyResources(footnoteLabel, "dje_z67VC2CTL_ejd");
        footnoteLabel.BackColor = System.Drawing.SystemColors.Window;
        footnoteLabel.ForeColor = System.Drawing.Color.Gray;
        footnoteLabel.Name = "dje_z67VC2CTL_ejd";
        // 
        // headerLabel
        // 
        resources.ApplyResources(headerLabel, "dje_zJVHFAHW8_ejd");
        headerLabel.BackColor = System.Drawing.SystemColors.Window;
        headerLabel.Name = "dje_zJVHFAHW8_ejd";
        // 
        // statusToolStrip
        // 
        statusToolStrip.SetClickActivation(true);
        statusToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        statusToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        statusToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { progressBar });
        statusToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
        resources.ApplyResources(statusToolStrip, "dje_zE8ZFKPFH7DJXCBA_ejd");
        statusToolStrip.Name = "dje_zE8ZFKPFH7DJXCBA_ejd";
        // 
        // progressBar
        // 
        progressBar.Name = "dje_zZEDTC37ZXEVG59A_ejd";
        resources.ApplyResources(progressBar, "dje_zZEDTC37ZXEVG59A_ejd");
        progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        // 
        // UniqueCriteriaControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(mainLayout);
        Controls.Add(statusToolStrip);
        DoubleBuffered = true;
        Name = "dje_zMUB262ZXADD9UMAL6KNBTH65HB7S3RFRCQHU9C4VXTGH4EQ_ejd";
        Load += UniqueCriteriaControl_Load;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        statusToolStrip.ResumeLayout(false);
        statusToolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ToolStripPanel bottomPanel;
    private System.Windows.Forms.ToolStripPanel topPanel;
    private System.Windows.Forms.ToolStripPanel rightPanel;
    private System.Windows.Forms.ToolStripPanel leftPanel;
    private System.Windows.Forms.ToolStripContentPanel contentPanel;
    private System.ComponentModel.BackgroundWorker criteriaWorker;
    private System.Windows.Forms.TextBox criteriaTextBox;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.Label headerLabel;
    private System.Windows.Forms.Label footnoteLabel;
    private ScalableToolStrip statusToolStrip;
    private System.Windows.Forms.ToolStripProgressBar progressBar;
}
