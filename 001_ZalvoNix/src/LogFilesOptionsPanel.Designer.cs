partial class LogFilesOptionsPanel
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label labelDescription;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.CheckBox checkBoxEnabled;
    private System.Windows.Forms.Label labelFormat;
    private System.Windows.Forms.ComboBox comboBoxFormat;
    private System.Windows.Forms.Label labelDirectory;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutDirectory;
    private System.Windows.Forms.TextBox textBoxDirectory;
    private System.Windows.Forms.Button buttonBrowse;
    private System.Windows.Forms.Label labelDelimiter;
    private System.Windows.Forms.ComboBox comboBoxDelimiter;
    private System.Windows.Forms.Label labelEncoding;
    private System.Windows.Forms.ComboBox comboBoxEncoding;
    private System.Windows.Forms.Label labelRetention;
    private System.Windows.Forms.NumericUpDown numericRetention;

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogFilesOptionsPanel));
        labelDescription = new System.Windows.Forms.Label();
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        checkBoxEnabled = new System.Windows.Forms.CheckBox();
        labelFormat = new System.Windows.Forms.Label();
        comboBoxFormat = new System.Windows.Forms.ComboBox();
        labelDirectory = new System.Windows.Forms.Label();
        flowLayoutDirectory = new System.Windows.Forms.FlowLayoutPanel();
        textBoxDirectory = new System.Windows.Forms.TextBox();
        buttonBrowse = new System.Windows.Forms.Button();
        labelDelimiter = new System.Windows.Forms.Label();
        comboBoxDelimiter = new System.Windows.Forms.ComboBox();
        labelEncoding = new System.Windows.Forms.Label();
        comboBoxEncoding = new System.Windows.Forms.ComboBox();
        labelRetention = new System.Windows.Forms.Label();
        numericRetention = new System.Windows.Forms.NumericUpDown();
        
        mainLayout.SuspendLayout();
        flowLayoutDirectory.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(numericRetention)).BeginInit();
        SuspendLayout();
        // 
        // labelDescription
        // 
        resources.ApplyResources(labelDescription, StringTable.Get(25409820));
        labelDescription.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        labelDescription.ForeColor = System.Drawing.Color.DimGray;
        labelDescription.Name = StringTable.Get(25409820);
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, StringTable.Get(25356024));
        mainLayout.Controls.Add(checkBoxEnabled, 0, 0);
        mainLayout.Controls.Add(labelFormat, 0, 1);
        mainLayout.Controls.Add(comboBoxFormat, 0, 2);
        mainLayout.Controls.Add(labelDirectory, 0, 3);
        mainLayout.Controls.Add(flowLayoutDirectory, 0, 4);
        mainLayout.Controls.Add(labelDelimiter, 0, 5);
        mainLayout.Controls.Add(comboBoxDelimiter, 0, 6);
        mainLayout.Controls.Add(labelEncoding, 0, 7);
        mainLayout.Controls.Add(comboBoxEncoding, 0, 8);
        mainLayout.Controls.Add(labelRetention, 0, 9);
        mainLayout.Controls.Add(numericRetention, 0, 10);
        mainLayout.Name = StringTable.Get(25356024);
        // 
        // checkBoxEnabled
        // 
        resources.ApplyResources(checkBoxEnabled, StringTable.Get(25405672));
        checkBoxEnabled.Name = StringTable.Get(25405672);
        checkBoxEnabled.UseVisualStyleBackColor = true;
        checkBoxEnabled.CheckedChanged += checkBoxEnabled_CheckedChanged;
        // 
        // labelFormat
        // 
        resources.ApplyResources(labelFormat, StringTable.Get(25367098));
        labelFormat.Name = StringTable.Get(25367098);
        // 
        // comboBoxFormat
        // 
        resources.ApplyResources(comboBoxFormat, StringTable.Get(25405655));
        comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBoxFormat.FormattingEnabled = true;
        comboBoxFormat.Name = StringTable.Get(25405655);
        // 
        // labelDirectory
        // 
        resources.ApplyResources(labelDirectory, StringTable.Get(25405640));
        labelDirectory.Name = StringTable.Get(25405640);
        // 
        // flowLayoutDirectory
        // 
        resources.ApplyResources(flowLayoutDirectory, StringTable.Get(25405493));
        flowLayoutDirectory.Controls.Add(textBoxDirectory);
        flowLayoutDirectory.Controls.Add(buttonBrowse);
        flowLayoutDirectory.Name = StringTable.Get(25405493);
        // 
        // textBoxDirectory
        // 
        resources.ApplyResources(textBoxDirectory, StringTable.Get(25405473));
        textBoxDirectory.Name = StringTable.Get(25405473);
        // 
        // buttonBrowse
        // 
        resources.ApplyResources(buttonBrowse, StringTable.Get(25405455));
        buttonBrowse.Name = StringTable.Get(25405455);
        buttonBrowse.UseVisualStyleBackColor = true;
        buttonBrowse.Click += buttonBrowse_Click;
        // 
        // labelDelimiter
        // 
        resources.ApplyResources(labelDelimiter, StringTable.Get(25405567));
        labelDelimiter.Name = StringTable.Get(25405567);
        // 
        // comboBoxDelimiter
        // 
        resources.ApplyResources(comboBoxDelimiter, StringTable.Get(25405548));
        comboBoxDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBoxDelimiter.FormattingEnabled = true;
        comboBoxDelimiter.Name = StringTable.Get(25405548);
        // 
        // labelEncoding
        // 
        resources.ApplyResources(labelEncoding, StringTable.Get(25405530));
        labelEncoding.Name = StringTable.Get(25405530);
        // 
        // comboBoxEncoding
        // 
        resources.ApplyResources(comboBoxEncoding, StringTable.Get(25405512));
        comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBoxEncoding.FormattingEnabled = true;
        comboBoxEncoding.Name = StringTable.Get(25405512);
        // 
        // labelRetention
        // 
        resources.ApplyResources(labelRetention, StringTable.Get(25405879));
        labelRetention.Name = StringTable.Get(25405879);
        // 
        // numericRetention
        // 
        resources.ApplyResources(numericRetention, StringTable.Get(25411185));
        numericRetention.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
        numericRetention.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numericRetention.Name = StringTable.Get(25411185);
        numericRetention.Value = new decimal(new int[] { 30, 0, 0, 0 });
        // 
        // LogFilesOptionsPanel
        // 
        resources.ApplyResources(this, StringTable.Get(25354493));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(mainLayout);
        Controls.Add(labelDescription);
        Name = StringTable.Get(25405854);
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        flowLayoutDirectory.ResumeLayout(false);
        flowLayoutDirectory.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(numericRetention)).EndInit();
        ResumeLayout(false);

    }
}
