partial class DateExtractionControl
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.GroupBox GroupBox_Settings;
    private System.Windows.Forms.TableLayoutPanel TableLayout_Settings;
    private System.Windows.Forms.ComboBox ComboBox_CreationDate;
    private System.Windows.Forms.ComboBox ComboBox_ModificationDate;
    private System.Windows.Forms.CheckBox CheckBox_ModificationDate;
    private System.Windows.Forms.CheckBox CheckBox_CreationDate;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateExtractionControl));
        this.GroupBox_Settings = new System.Windows.Forms.GroupBox();
        this.TableLayout_Settings = new System.Windows.Forms.TableLayoutPanel();
        this.ComboBox_ModificationDate = new System.Windows.Forms.ComboBox();
        this.CheckBox_ModificationDate = new System.Windows.Forms.CheckBox();
        this.ComboBox_CreationDate = new System.Windows.Forms.ComboBox();
        this.CheckBox_CreationDate = new System.Windows.Forms.CheckBox();
        this.GroupBox_Settings.SuspendLayout();
        this.TableLayout_Settings.SuspendLayout();
        this.SuspendLayout();
        // 
        // GroupBox_Settings
        // 
        resources.ApplyResources(this.GroupBox_Settings, "GroupBox_Settings");
        this.GroupBox_Settings.Controls.Add(this.TableLayout_Settings);
        this.GroupBox_Settings.ForeColor = System.Drawing.Color.Gray;
        this.GroupBox_Settings.Name = "GroupBox_Settings";
        this.GroupBox_Settings.TabStop = false;
        // 
        // TableLayout_Settings
        // 
        resources.ApplyResources(this.TableLayout_Settings, "TableLayout_Settings");
        this.TableLayout_Settings.Controls.Add(this.ComboBox_ModificationDate, 1, 1);
        this.TableLayout_Settings.Controls.Add(this.CheckBox_ModificationDate, 1, 0);
        this.TableLayout_Settings.Controls.Add(this.ComboBox_CreationDate, 0, 1);
        this.TableLayout_Settings.Controls.Add(this.CheckBox_CreationDate, 0, 0);
        this.TableLayout_Settings.ForeColor = System.Drawing.SystemColors.ControlText;
        this.TableLayout_Settings.Name = "TableLayout_Settings";
        // 
        // ComboBox_ModificationDate
        // 
        this.ComboBox_ModificationDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBox_ModificationDate.FormattingEnabled = true;
        resources.ApplyResources(this.ComboBox_ModificationDate, "ComboBox_ModificationDate");
        this.ComboBox_ModificationDate.Name = "ComboBox_ModificationDate";
        // 
        // CheckBox_ModificationDate
        // 
        resources.ApplyResources(this.CheckBox_ModificationDate, "CheckBox_ModificationDate");
        this.CheckBox_ModificationDate.Name = "CheckBox_ModificationDate";
        this.CheckBox_ModificationDate.UseVisualStyleBackColor = true;
        this.CheckBox_ModificationDate.CheckedChanged += new System.EventHandler(this.CheckBox_ModificationDate_CheckedChanged);
        // 
        // ComboBox_CreationDate
        // 
        this.ComboBox_CreationDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBox_CreationDate.FormattingEnabled = true;
        resources.ApplyResources(this.ComboBox_CreationDate, "ComboBox_CreationDate");
        this.ComboBox_CreationDate.Name = "ComboBox_CreationDate";
        // 
        // CheckBox_CreationDate
        // 
        resources.ApplyResources(this.CheckBox_CreationDate, "CheckBox_CreationDate");
        this.CheckBox_CreationDate.Name = "CheckBox_CreationDate";
        this.CheckBox_CreationDate.UseVisualStyleBackColor = true;
        this.CheckBox_CreationDate.CheckedChanged += new System.EventHandler(this.CheckBox_CreationDate_CheckedChanged);
        // 
        // DateExtractionControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.GroupBox_Settings);
        this.DoubleBuffered = true;
        this.Name = "PageControl_DateExtraction2_BasicAlpha";
        this.GroupBox_Settings.ResumeLayout(false);
        this.GroupBox_Settings.PerformLayout();
        this.TableLayout_Settings.ResumeLayout(false);
        this.TableLayout_Settings.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
