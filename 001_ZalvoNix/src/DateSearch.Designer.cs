partial class DateSearch
{
  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;

  /// <summary> 
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose( bool disposing )
  {
    if( disposing && ( components != null ) )
    {
      components.Dispose();
    }
    base.Dispose( disposing );
  }

  #region Component Designer generated code

  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void Initialize()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateSearch));
    this.layoutControl = new System.Windows.Forms.TableLayoutPanel();
    this.grpOptions = new System.Windows.Forms.GroupBox();
    this.layoutOptions = new System.Windows.Forms.TableLayoutPanel();
    this.dtpFrom = new System.Windows.Forms.DateTimePicker();
    this.lblTo = new System.Windows.Forms.Label();
    this.dtpTo = new System.Windows.Forms.DateTimePicker();
    this.chkDateIsBetween = new System.Windows.Forms.CheckBox();
    this.grpDateSearch = new System.Windows.Forms.GroupBox();
    this.layoutDateSearch = new System.Windows.Forms.TableLayoutPanel();
    this.txtExtractedValue = new System.Windows.Forms.Label();
    this.lblExtractedValue = new System.Windows.Forms.Label();
    this.txtJustExtractedFoundDates = new System.Windows.Forms.RichTextBox();
    this.lblJustExtracted = new System.Windows.Forms.Label();
    this.lblVerification = new System.Windows.Forms.Label();
    this.lblVerificationResult = new System.Windows.Forms.Label();
    this.layoutControl.SuspendLayout();
    this.grpOptions.SuspendLayout();
    this.layoutOptions.SuspendLayout();
    this.grpDateSearch.SuspendLayout();
    this.layoutDateSearch.SuspendLayout();
    this.SuspendLayout();
    // 
    // layoutControl
    // 
    resources.ApplyResources(this.layoutControl, ResourceStrings2.Lookup(-734791046));
    this.layoutControl.Controls.Add(this.grpOptions, 0, 1);
    this.layoutControl.Controls.Add(this.grpDateSearch, 0, 0);
    this.layoutControl.Name = ResourceStrings2.Lookup(-734791046);
    // 
    // grpOptions
    // 
    resources.ApplyResources(this.grpOptions, ResourceStrings2.Lookup(-734828102));
    this.grpOptions.Controls.Add(this.layoutOptions);
    this.grpOptions.Name = ResourceStrings2.Lookup(-734828102);
    this.grpOptions.TabStop = false;
    // 
    // layoutOptions
    // 
    resources.ApplyResources(this.layoutOptions, ResourceStrings2.Lookup(-734790817));
    this.layoutOptions.Controls.Add(this.dtpFrom, 1, 0);
    this.layoutOptions.Controls.Add(this.lblTo, 2, 0);
    this.layoutOptions.Controls.Add(this.dtpTo, 3, 0);
    this.layoutOptions.Controls.Add(this.chkDateIsBetween, 0, 0);
    this.layoutOptions.Name = ResourceStrings2.Lookup(-734790817);
    // 
    // dtpFrom
    // 
    this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
    resources.ApplyResources(this.dtpFrom, ResourceStrings2.Lookup(-734804204));
    this.dtpFrom.Name = ResourceStrings2.Lookup(-734804204);
    this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
    // 
    // lblTo
    // 
    resources.ApplyResources(this.lblTo, ResourceStrings2.Lookup(-734791388));
    this.lblTo.Name = ResourceStrings2.Lookup(-734791388);
    // 
    // dtpTo
    // 
    this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
    resources.ApplyResources(this.dtpTo, ResourceStrings2.Lookup(-734804182));
    this.dtpTo.Name = ResourceStrings2.Lookup(-734804182);
    this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);
    // 
    // chkDateIsBetween
    // 
    resources.ApplyResources(this.chkDateIsBetween, ResourceStrings2.Lookup(-734828215));
    this.chkDateIsBetween.Name = ResourceStrings2.Lookup(-734828215);
    this.chkDateIsBetween.UseVisualStyleBackColor = true;
    this.chkDateIsBetween.CheckedChanged += new System.EventHandler(this.chkDateIsVerified_CheckedChanged);
    // 
    // grpDateSearch
    // 
    resources.ApplyResources(this.grpDateSearch, ResourceStrings2.Lookup(-734828186));
    this.grpDateSearch.Controls.Add(this.layoutDateSearch);
    this.grpDateSearch.Name = ResourceStrings2.Lookup(-734828186);
    this.grpDateSearch.TabStop = false;
    // 
    // layoutDateSearch
    // 
    resources.ApplyResources(this.layoutDateSearch, ResourceStrings2.Lookup(-734828169));
    this.layoutDateSearch.Controls.Add(this.txtExtractedValue, 1, 1);
    this.layoutDateSearch.Controls.Add(this.lblExtractedValue, 0, 1);
    this.layoutDateSearch.Controls.Add(this.txtJustExtractedFoundDates, 1, 0);
    this.layoutDateSearch.Controls.Add(this.lblJustExtracted, 0, 0);
    this.layoutDateSearch.Controls.Add(this.lblVerification, 0, 2);
    this.layoutDateSearch.Controls.Add(this.lblVerificationResult, 1, 2);
    this.layoutDateSearch.Name = ResourceStrings2.Lookup(-734828169);
    // 
    // txtExtractedValue
    // 
    resources.ApplyResources(this.txtExtractedValue, ResourceStrings2.Lookup(-734828282));
    this.txtExtractedValue.Name = ResourceStrings2.Lookup(-734828282);
    // 
    // lblExtractedValue
    // 
    resources.ApplyResources(this.lblExtractedValue, ResourceStrings2.Lookup(-734791424));
    this.lblExtractedValue.Name = ResourceStrings2.Lookup(-734791424);
    // 
    // txtJustExtractedFoundDates
    // 
    this.txtJustExtractedFoundDates.BackColor = System.Drawing.SystemColors.Window;
    this.txtJustExtractedFoundDates.BorderStyle = System.Windows.Forms.BorderStyle.None;
    resources.ApplyResources(this.txtJustExtractedFoundDates, ResourceStrings2.Lookup(-734823749));
    this.txtJustExtractedFoundDates.Name = ResourceStrings2.Lookup(-734823749);
    this.txtJustExtractedFoundDates.ReadOnly = true;
    // 
    // lblJustExtracted
    // 
    resources.ApplyResources(this.lblJustExtracted, ResourceStrings2.Lookup(-734791299));
    this.lblJustExtracted.Name = ResourceStrings2.Lookup(-734791299);
    // 
    // lblVerification
    // 
    resources.ApplyResources(this.lblVerification, ResourceStrings2.Lookup(-734791335));
    this.lblVerification.Name = ResourceStrings2.Lookup(-734791335);
    // 
    // lblVerificationResult
    // 
    resources.ApplyResources(this.lblVerificationResult, ResourceStrings2.Lookup(-734828265));
    this.lblVerificationResult.Name = ResourceStrings2.Lookup(-734828265);
    // 
    // DateSearch
    // 
    resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.BackColor = System.Drawing.SystemColors.Window;
    this.Controls.Add(this.layoutControl);
    this.DoubleBuffered = true;
    this.Name = ResourceStrings2.Lookup(-734828249);
    this.Load += new System.EventHandler(this.DateSearch_Load);
    this.layoutControl.ResumeLayout(false);
    this.layoutControl.PerformLayout();
    this.grpOptions.ResumeLayout(false);
    this.grpOptions.PerformLayout();
    this.layoutOptions.ResumeLayout(false);
    this.layoutOptions.PerformLayout();
    this.grpDateSearch.ResumeLayout(false);
    this.grpDateSearch.PerformLayout();
    this.layoutDateSearch.ResumeLayout(false);
    this.layoutDateSearch.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();

  }

  #endregion

  private System.Windows.Forms.TableLayoutPanel layoutControl;
  private System.Windows.Forms.TableLayoutPanel layoutOptions;
  private System.Windows.Forms.GroupBox grpOptions;
  private System.Windows.Forms.GroupBox grpDateSearch;
  private System.Windows.Forms.TableLayoutPanel layoutDateSearch;
  private System.Windows.Forms.Label lblJustExtracted;
  private System.Windows.Forms.Label lblVerification;
  private System.Windows.Forms.Label lblVerificationResult;
  private System.Windows.Forms.RichTextBox txtJustExtractedFoundDates;
  private System.Windows.Forms.DateTimePicker dtpFrom;
  private System.Windows.Forms.Label lblTo;
  private System.Windows.Forms.DateTimePicker dtpTo;
  private System.Windows.Forms.CheckBox chkDateIsBetween;
  private System.Windows.Forms.Label txtExtractedValue;
  private System.Windows.Forms.Label lblExtractedValue;
}
