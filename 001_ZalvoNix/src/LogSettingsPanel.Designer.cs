public sealed partial class LogSettingsPanel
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogSettingsPanel));
        retentionPeriodLabel = new System.Windows.Forms.Label();
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        maxLogEntriesNumeric = new System.Windows.Forms.NumericUpDown();
        maxLogEntriesLabel = new System.Windows.Forms.Label();
        retentionPeriodNumeric = new System.Windows.Forms.NumericUpDown();
        showCurrentFileNameCheckBox = new System.Windows.Forms.CheckBox();
        descriptionLabel = new System.Windows.Forms.Label();
        mainLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(maxLogEntriesNumeric)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(retentionPeriodNumeric)).BeginInit();
        SuspendLayout();
        resources.ApplyResources(retentionPeriodLabel, StringTable.Get(25356110));
        retentionPeriodLabel.Name = StringTable.Get(25356110);
        resources.ApplyResources(mainLayout, StringTable.Get(25356024));
        mainLayout.Controls.Add(maxLogEntriesNumeric, 0, 3);
        mainLayout.Controls.Add(maxLogEntriesLabel, 0, 2);
        mainLayout.Controls.Add(retentionPeriodNumeric, 0, 1);
        mainLayout.Controls.Add(retentionPeriodLabel, 0, 0);
        mainLayout.Controls.Add(showCurrentFileNameCheckBox, 0, 4);
        mainLayout.Name = StringTable.Get(25356024);
        maxLogEntriesNumeric.Increment = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        resources.ApplyResources(maxLogEntriesNumeric, StringTable.Get(25411096));
        maxLogEntriesNumeric.Maximum = new decimal(new int[] {
        1000000,
        0,
        0,
        0});
        maxLogEntriesNumeric.Minimum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        maxLogEntriesNumeric.Name = StringTable.Get(25411096);
        maxLogEntriesNumeric.Value = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        resources.ApplyResources(maxLogEntriesLabel, StringTable.Get(25356138));
        maxLogEntriesLabel.Name = StringTable.Get(25356138);
        resources.ApplyResources(retentionPeriodNumeric, StringTable.Get(25411185));
        retentionPeriodNumeric.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        retentionPeriodNumeric.Minimum = new decimal(new int[] {
        30,
        0,
        0,
        0});
        retentionPeriodNumeric.Name = StringTable.Get(25411185);
        retentionPeriodNumeric.Value = new decimal(new int[] {
        30,
        0,
        0,
        0});
        resources.ApplyResources(showCurrentFileNameCheckBox, StringTable.Get(25411161));
        showCurrentFileNameCheckBox.Name = StringTable.Get(25411161);
        showCurrentFileNameCheckBox.UseVisualStyleBackColor = true;
        descriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
        resources.ApplyResources(descriptionLabel, StringTable.Get(25409820));
        descriptionLabel.ForeColor = System.Drawing.Color.DimGray;
        descriptionLabel.Name = StringTable.Get(25409820);
        resources.ApplyResources(this, StringTable.Get(25354493));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(mainLayout);
        Controls.Add(descriptionLabel);
        Name = StringTable.Get(25411516);
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(maxLogEntriesNumeric)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(retentionPeriodNumeric)).EndInit();
        ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label retentionPeriodLabel;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.NumericUpDown retentionPeriodNumeric;
    private System.Windows.Forms.Label maxLogEntriesLabel;
    private System.Windows.Forms.NumericUpDown maxLogEntriesNumeric;
    private System.Windows.Forms.CheckBox showCurrentFileNameCheckBox;
}
