partial class NumberVerificationEditor2
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberVerificationEditor2));
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.groupBoxVerification = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelVerification = new System.Windows.Forms.TableLayoutPanel();
        this.numericUpDownTo = new System.Windows.Forms.NumericUpDown();
        this.labelAnd = new System.Windows.Forms.Label();
        this.checkBoxNumberBetween = new System.Windows.Forms.CheckBox();
        this.numericUpDownFrom = new System.Windows.Forms.NumericUpDown();
        this.groupBoxPreview = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanelPreview = new System.Windows.Forms.TableLayoutPanel();
        this.labelNumber = new System.Windows.Forms.Label();
        this.labelNumberCaption = new System.Windows.Forms.Label();
        this.richTextBoxExtracted = new System.Windows.Forms.RichTextBox();
        this.labelExtractedCaption = new System.Windows.Forms.Label();
        this.labelStatusCaption = new System.Windows.Forms.Label();
        this.labelStatus = new System.Windows.Forms.Label();
        this.tableLayoutPanelMain.SuspendLayout();
        this.groupBoxVerification.SuspendLayout();
        this.tableLayoutPanelVerification.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).BeginInit();
        this.groupBoxPreview.SuspendLayout();
        this.tableLayoutPanelPreview.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        resources.ApplyResources(this.tableLayoutPanelMain, ProtectedStrings.Get(25368598));
        this.tableLayoutPanelMain.Controls.Add(this.groupBoxVerification, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.groupBoxPreview, 0, 0);
        this.tableLayoutPanelMain.Name = ProtectedStrings.Get(25368598);
        // 
        // groupBoxVerification
        // 
        resources.ApplyResources(this.groupBoxVerification, ProtectedStrings.Get(25181693));
        this.groupBoxVerification.Controls.Add(this.tableLayoutPanelVerification);
        this.groupBoxVerification.Name = ProtectedStrings.Get(25181693);
        this.groupBoxVerification.TabStop = false;
        // 
        // tableLayoutPanelVerification
        // 
        resources.ApplyResources(this.tableLayoutPanelVerification, ProtectedStrings.Get(25370320));
        this.tableLayoutPanelVerification.Controls.Add(this.numericUpDownTo, 3, 0);
        this.tableLayoutPanelVerification.Controls.Add(this.labelAnd, 2, 0);
        this.tableLayoutPanelVerification.Controls.Add(this.checkBoxNumberBetween, 0, 0);
        this.tableLayoutPanelVerification.Controls.Add(this.numericUpDownFrom, 1, 0);
        this.tableLayoutPanelVerification.Name = ProtectedStrings.Get(25370320);
        // 
        // numericUpDownTo
        // 
        resources.ApplyResources(this.numericUpDownTo, ProtectedStrings.Get(25181450));
        this.numericUpDownTo.DecimalPlaces = 2;
        this.numericUpDownTo.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
        this.numericUpDownTo.Minimum = new decimal(new int[] { 2000000000, 0, 0, int.MinValue });
        this.numericUpDownTo.Name = ProtectedStrings.Get(25181450);
        this.numericUpDownTo.ValueChanged += new System.EventHandler(this.numericUpDownTo_ValueChanged);
        // 
        // labelAnd
        // 
        resources.ApplyResources(this.labelAnd, ProtectedStrings.Get(25356110));
        this.labelAnd.Name = ProtectedStrings.Get(25356110);
        // 
        // checkBoxNumberBetween
        // 
        resources.ApplyResources(this.checkBoxNumberBetween, ProtectedStrings.Get(25181561));
        this.checkBoxNumberBetween.Name = ProtectedStrings.Get(25181561);
        this.checkBoxNumberBetween.UseVisualStyleBackColor = true;
        this.checkBoxNumberBetween.CheckedChanged += new System.EventHandler(this.checkBoxNumberBetween_CheckedChanged);
        // 
        // numericUpDownFrom
        // 
        resources.ApplyResources(this.numericUpDownFrom, ProtectedStrings.Get(25181536));
        this.numericUpDownFrom.DecimalPlaces = 2;
        this.numericUpDownFrom.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
        this.numericUpDownFrom.Minimum = new decimal(new int[] { 2000000000, 0, 0, int.MinValue });
        this.numericUpDownFrom.Name = ProtectedStrings.Get(25181536);
        this.numericUpDownFrom.ValueChanged += new System.EventHandler(this.numericUpDownFrom_ValueChanged);
        // 
        // groupBoxPreview
        // 
        resources.ApplyResources(this.groupBoxPreview, ProtectedStrings.Get(25181657));
        this.groupBoxPreview.Controls.Add(this.tableLayoutPanelPreview);
        this.groupBoxPreview.Name = ProtectedStrings.Get(25181657);
        this.groupBoxPreview.TabStop = false;
        // 
        // tableLayoutPanelPreview
        // 
        resources.ApplyResources(this.tableLayoutPanelPreview, ProtectedStrings.Get(25181642));
        this.tableLayoutPanelPreview.Controls.Add(this.labelNumber, 1, 1);
        this.tableLayoutPanelPreview.Controls.Add(this.labelNumberCaption, 0, 1);
        this.tableLayoutPanelPreview.Controls.Add(this.richTextBoxExtracted, 1, 0);
        this.tableLayoutPanelPreview.Controls.Add(this.labelExtractedCaption, 0, 0);
        this.tableLayoutPanelPreview.Controls.Add(this.labelStatusCaption, 0, 2);
        this.tableLayoutPanelPreview.Controls.Add(this.labelStatus, 1, 2);
        this.tableLayoutPanelPreview.Name = ProtectedStrings.Get(25181642);
        // 
        // labelNumber
        // 
        resources.ApplyResources(this.labelNumber, ProtectedStrings.Get(25181497));
        this.labelNumber.Name = ProtectedStrings.Get(25181497);
        // 
        // labelNumberCaption
        // 
        resources.ApplyResources(this.labelNumberCaption, ProtectedStrings.Get(25356138));
        this.labelNumberCaption.Name = ProtectedStrings.Get(25356138);
        // 
        // richTextBoxExtracted
        // 
        resources.ApplyResources(this.richTextBoxExtracted, ProtectedStrings.Get(25168336));
        this.richTextBoxExtracted.BackColor = System.Drawing.SystemColors.Window;
        this.richTextBoxExtracted.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.richTextBoxExtracted.Name = ProtectedStrings.Get(25168336);
        this.richTextBoxExtracted.ReadOnly = true;
        // 
        // labelExtractedCaption
        // 
        resources.ApplyResources(this.labelExtractedCaption, ProtectedStrings.Get(25356151));
        this.labelExtractedCaption.Name = ProtectedStrings.Get(25356151);
        // 
        // labelStatusCaption
        // 
        resources.ApplyResources(this.labelStatusCaption, ProtectedStrings.Get(25356051));
        this.labelStatusCaption.Name = ProtectedStrings.Get(25356051);
        // 
        // labelStatus
        // 
        resources.ApplyResources(this.labelStatus, ProtectedStrings.Get(25358157));
        this.labelStatus.Name = ProtectedStrings.Get(25358157);
        // 
        // NumberVerificationEditor2
        // 
        resources.ApplyResources(this, ProtectedStrings.Get(25354493));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.DoubleBuffered = true;
        this.Name = ProtectedStrings.Get(25181517);
        this.Load += new System.EventHandler(this.NumberVerificationEditor2_Load);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.groupBoxVerification.ResumeLayout(false);
        this.groupBoxVerification.PerformLayout();
        this.tableLayoutPanelVerification.ResumeLayout(false);
        this.tableLayoutPanelVerification.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrom)).EndInit();
        this.groupBoxPreview.ResumeLayout(false);
        this.groupBoxPreview.PerformLayout();
        this.tableLayoutPanelPreview.ResumeLayout(false);
        this.tableLayoutPanelPreview.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelVerification;
    private System.Windows.Forms.GroupBox groupBoxVerification;
    private System.Windows.Forms.GroupBox groupBoxPreview;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPreview;
    private System.Windows.Forms.Label labelExtractedCaption;
    private System.Windows.Forms.Label labelStatusCaption;
    private System.Windows.Forms.Label labelStatus;
    private System.Windows.Forms.RichTextBox richTextBoxExtracted;
    private System.Windows.Forms.Label labelAnd;
    private System.Windows.Forms.CheckBox checkBoxNumberBetween;
    private System.Windows.Forms.NumericUpDown numericUpDownTo;
    private System.Windows.Forms.NumericUpDown numericUpDownFrom;
    private System.Windows.Forms.Label labelNumberCaption;
    private System.Windows.Forms.Label labelNumber;
}
