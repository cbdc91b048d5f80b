partial class DateFormatEditor
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateFormatEditor));
        lblDateFormat = new System.Windows.Forms.Label();
        txtFormat = new System.Windows.Forms.TextBox();
        lnkInsert = new System.Windows.Forms.LinkLabel();
        lblDateFormat_Output = new System.Windows.Forms.Label();
        lblOutputOutput = new System.Windows.Forms.Label();
        lblOutput = new System.Windows.Forms.Label();
        ctlPatternInput = new PatternInput();
        mnuFormatInput = new System.Windows.Forms.ContextMenuStrip(components);
        SuspendLayout();
        // 
        // lblDateFormat
        // 
        resources.ApplyResources(lblDateFormat, "lblDateFormat");
        lblDateFormat.AutoSize = true;
        lblDateFormat.Location = new System.Drawing.Point(24, 32);
        lblDateFormat.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        lblDateFormat.Name = "lblDateFormat";
        lblDateFormat.TabIndex = 6;
        // 
        // txtFormat
        // 
        txtFormat.Location = new System.Drawing.Point(30, 70);
        txtFormat.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
        txtFormat.Name = "txtFormat";
        txtFormat.Size = new System.Drawing.Size(832, 39);
        txtFormat.TabIndex = 0;
        txtFormat.TextChanged += Input_TextChanged;
        // 
        // lnkInsert
        // 
        resources.ApplyResources(lnkInsert, "lnkInsert");
        lnkInsert.AutoSize = true;
        lnkInsert.Location = new System.Drawing.Point(545, 32);
        lnkInsert.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        lnkInsert.Name = "lnkInsert";
        lnkInsert.TabIndex = 1;
        lnkInsert.TabStop = true;
        lnkInsert.LinkClicked += btnInsert_Click;
        // 
        // lblDateFormat_Output
        // 
        resources.ApplyResources(lblDateFormat_Output, "lblDateFormat_Output");
        lblDateFormat_Output.AutoSize = true;
        lblDateFormat_Output.ForeColor = System.Drawing.Color.DimGray;
        lblDateFormat_Output.Location = new System.Drawing.Point(24, 132);
        lblDateFormat_Output.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        lblDateFormat_Output.Name = "lblDateFormat_Output";
        lblDateFormat_Output.TabIndex = 5;
        // 
        // lblOutputOutput
        // 
        resources.ApplyResources(lblOutputOutput, "lblOutputOutput");
        lblOutputOutput.AutoSize = true;
        lblOutputOutput.Location = new System.Drawing.Point(24, 196);
        lblOutputOutput.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        lblOutputOutput.Name = "lblOutputOutput";
        lblOutputOutput.TabIndex = 4;
        // 
        // lblOutput
        // 
        lblOutput.AutoSize = true;
        lblOutput.ForeColor = System.Drawing.SystemColors.ControlText;
        lblOutput.Location = new System.Drawing.Point(30, 239);
        lblOutput.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
        lblOutput.Name = "lblOutput";
        lblOutput.Size = new System.Drawing.Size(24, 32);
        lblOutput.TabIndex = 3;
        lblOutput.Text = "...";
        // 
        // ctlPatternInput
        // 
        ctlPatternInput.AutoSize = true;
        ctlPatternInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        ctlPatternInput.BackColor = System.Drawing.SystemColors.Window;
        ctlPatternInput.Font = new System.Drawing.Font("Segoe UI", 9F);
        ctlPatternInput.Location = new System.Drawing.Point(30, 320);
        ctlPatternInput.Margin = new System.Windows.Forms.Padding(11, 13, 11, 13);
        ctlPatternInput.Name = "ctlPatternInput";
        ctlPatternInput.Size = new System.Drawing.Size(567, 358);
        ctlPatternInput.TabIndex = 2;
        // 
        // mnuFormatInput
        // 
        mnuFormatInput.ImageScalingSize = new System.Drawing.Size(32, 32);
        mnuFormatInput.Name = "contextMenuStrip1";
        mnuFormatInput.Size = new System.Drawing.Size(61, 4);
        // 
        // DateFormatEditor
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleDimensions = new System.Drawing.SizeF(13F, 32F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(ctlPatternInput);
        Controls.Add(lblOutput);
        Controls.Add(lblOutputOutput);
        Controls.Add(lblDateFormat_Output);
        Controls.Add(lnkInsert);
        Controls.Add(txtFormat);
        Controls.Add(lblDateFormat);
        Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
        Name = "DateFormatEditor";
        Size = new System.Drawing.Size(1226, 725);
        Load += ctlCellFormating_Date_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label lblDateFormat;
    private System.Windows.Forms.TextBox txtFormat;
    private System.Windows.Forms.LinkLabel lnkInsert;
    private System.Windows.Forms.Label lblDateFormat_Output;
    private System.Windows.Forms.Label lblOutputOutput;
    private System.Windows.Forms.Label lblOutput;
    private PatternInput ctlPatternInput;
    private System.Windows.Forms.ContextMenuStrip mnuFormatInput;
}
