using System.Drawing;
using System.Windows.Forms;

partial class FilterResultsPreviewControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel _filterResultsContainer;
    private ToolStripLabel _ocrStatusLabel;
    private System.Windows.Forms.Label _imageFilterHintLabel;
    private System.Windows.Forms.Label _scannedFilterHintLabel;
    private ScalableToolStrip _toolStrip;
    private System.Windows.Forms.ToolStripButton _startToolStripButton;
    private System.Windows.Forms.ToolStripPanel _toolStripPanel1;
    private System.Windows.Forms.ToolStripPanel _toolStripPanel2;
    private System.Windows.Forms.ToolStripPanel _toolStripPanel3;
    private System.Windows.Forms.ToolStripPanel _toolStripPanel4;
    private System.Windows.Forms.ToolStripContentPanel _toolStripContentPanel1;
    private System.ComponentModel.BackgroundWorker _backgroundWorker1;
    private System.Windows.Forms.ToolStripProgressBar _ocrProgressBar;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterResultsPreviewControl));
        _filterResultsContainer = new System.Windows.Forms.TableLayoutPanel();
        _imageFilterHintLabel = new System.Windows.Forms.Label();
        _scannedFilterHintLabel = new System.Windows.Forms.Label();
        _toolStripPanel1 = new System.Windows.Forms.ToolStripPanel();
        _toolStripPanel2 = new System.Windows.Forms.ToolStripPanel();
        _toolStripPanel3 = new System.Windows.Forms.ToolStripPanel();
        _toolStripPanel4 = new System.Windows.Forms.ToolStripPanel();
        _toolStripContentPanel1 = new System.Windows.Forms.ToolStripContentPanel();
        _backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
        _toolStrip = new ScalableToolStrip();
        _startToolStripButton = new System.Windows.Forms.ToolStripButton();
        _ocrProgressBar = new System.Windows.Forms.ToolStripProgressBar();
        _filterResultsContainer.SuspendLayout();
        _toolStrip.SuspendLayout();
        SuspendLayout();
        // 
        // _filterResultsContainer
        // 
        resources.ApplyResources(_filterResultsContainer, "_filterResultsContainer");
        _filterResultsContainer.Controls.Add(_imageFilterHintLabel, 1, 1);
        _filterResultsContainer.Controls.Add(_scannedFilterHintLabel, 0, 1);
        _filterResultsContainer.Name = "_filterResultsContainer";
        // 
        // _imageFilterHintLabel
        // 
        resources.ApplyResources(_imageFilterHintLabel, "_imageFilterHintLabel");
        _imageFilterHintLabel.BackColor = Color.Gainsboro;
        _imageFilterHintLabel.Name = "_imageFilterHintLabel";
        // 
        // _scannedFilterHintLabel
        // 
        resources.ApplyResources(_scannedFilterHintLabel, "_scannedFilterHintLabel");
        _scannedFilterHintLabel.BackColor = Color.Gainsboro;
        _scannedFilterHintLabel.Name = "_scannedFilterHintLabel";
        // 
        // _toolStripPanel1
        // 
        resources.ApplyResources(_toolStripPanel1, "_toolStripPanel1");
        _toolStripPanel1.Name = "_toolStripPanel1";
        _toolStripPanel1.Orientation = System.Windows.Forms.Orientation.Horizontal;
        _toolStripPanel1.RowMargin = new Padding(3, 0, 0, 0);
        // 
        // _toolStripPanel2
        // 
        resources.ApplyResources(_toolStripPanel2, "_toolStripPanel2");
        _toolStripPanel2.Name = "_toolStripPanel2";
        _toolStripPanel2.Orientation = System.Windows.Forms.Orientation.Horizontal;
        _toolStripPanel2.RowMargin = new Padding(3, 0, 0, 0);
        // 
        // _toolStripPanel3
        // 
        resources.ApplyResources(_toolStripPanel3, "_toolStripPanel3");
        _toolStripPanel3.Name = "_toolStripPanel3";
        _toolStripPanel3.Orientation = System.Windows.Forms.Orientation.Horizontal;
        _toolStripPanel3.RowMargin = new Padding(3, 0, 0, 0);
        // 
        // _toolStripPanel4
        // 
        resources.ApplyResources(_toolStripPanel4, "_toolStripPanel4");
        _toolStripPanel4.Name = "_toolStripPanel4";
        _toolStripPanel4.Orientation = System.Windows.Forms.Orientation.Horizontal;
        _toolStripPanel4.RowMargin = new Padding(3, 0, 0, 0);
        // 
        // _toolStripContentPanel1
        // 
        resources.ApplyResources(_toolStripContentPanel1, "_toolStripContentPanel1");
        // 
        // _backgroundWorker1
        // 
        _backgroundWorker1.DoWork += _backgroundWorker1_DoWork;
        _backgroundWorker1.RunWorkerCompleted += _backgroundWorker1_RunWorkerCompleted;
        // 
        // _toolStrip
        // 
        _toolStrip.SetClickActivation(true);
        _toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        _toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        _toolStrip.Items.AddRange(new ToolStripItem[] { _startToolStripButton, _ocrProgressBar });
        _toolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
        resources.ApplyResources(_toolStrip, "_toolStrip");
        _toolStrip.Name = "_toolStrip";
        // 
        // _startToolStripButton
        // 
        _startToolStripButton.Image = ImageResources.GetBitmap25397675();
        resources.ApplyResources(_startToolStripButton, "_startToolStripButton");
        _startToolStripButton.Name = "_startToolStripButton";
        _startToolStripButton.Click += _startToolStripButton_Click;
        // 
        // _ocrProgressBar
        // 
        _ocrProgressBar.Name = "_ocrProgressBar";
        resources.ApplyResources(_ocrProgressBar, "_ocrProgressBar");
        _ocrProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        // 
        // FilterResultsPreviewControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(_filterResultsContainer);
        Controls.Add(_toolStrip);
        DoubleBuffered = true;
        Name = "FilterResultsPreviewControl";
        Load += FilterResultsPreviewControl_Load;
        _filterResultsContainer.ResumeLayout(false);
        _filterResultsContainer.PerformLayout();
        _toolStrip.ResumeLayout(false);
        _toolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
