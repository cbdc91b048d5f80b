using ZalvoNix.Z._Decryption;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

  public sealed partial class LogFilterForm : Form {
    // Fields
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel;
    private FlowLayoutPanel buttonPanel;
    private Button cancelButton;
    private Button okButton;
    private GroupBox filterGroupBox;
    private Panel filterPanel;
    private LogFilterPanel logFilterPanel;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(LogFilterForm));
      tableLayoutPanel = new TableLayoutPanel();
      buttonPanel = new FlowLayoutPanel();
      cancelButton = new Button();
      okButton = new Button();
      filterGroupBox = new GroupBox();
      filterPanel = new Panel();
      logFilterPanel = new LogFilterPanel();
      tableLayoutPanel.SuspendLayout();
      buttonPanel.SuspendLayout();
      filterGroupBox.SuspendLayout();
      filterPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel
      // 
      resources.ApplyResources(tableLayoutPanel, StringDecryptor.Get(25368598));
      tableLayoutPanel.Controls.Add(buttonPanel, 0, 1);
      tableLayoutPanel.Controls.Add(filterGroupBox, 0, 0);
      tableLayoutPanel.Name = StringDecryptor.Get(25368598);
      // 
      // buttonPanel
      // 
      resources.ApplyResources(buttonPanel, StringDecryptor.Get(25369011));
      buttonPanel.BackColor = SystemColors.Control;
      buttonPanel.Controls.Add(cancelButton);
      buttonPanel.Controls.Add(okButton);
      buttonPanel.Name = StringDecryptor.Get(25369011);
      // 
      // cancelButton
      // 
      resources.ApplyResources(cancelButton, StringDecryptor.Get(25354319));
      cancelButton.DialogResult = DialogResult.Cancel;
      cancelButton.Name = StringDecryptor.Get(25354319);
      cancelButton.UseVisualStyleBackColor = true;
      // 
      // okButton
      // 
      resources.ApplyResources(okButton, StringDecryptor.Get(25356086));
      okButton.Name = StringDecryptor.Get(25356086);
      okButton.UseVisualStyleBackColor = true;
      okButton.Click += new EventHandler(okButton_Click);
      // 
      // filterGroupBox
      // 
      resources.ApplyResources(filterGroupBox, StringDecryptor.Get(25368988));
      filterGroupBox.Controls.Add(filterPanel);
      filterGroupBox.Name = StringDecryptor.Get(25368988);
      filterGroupBox.TabStop = false;
      // 
      // filterPanel
      // 
      resources.ApplyResources(filterPanel, StringDecryptor.Get(25368975));
      filterPanel.Controls.Add(logFilterPanel);
      filterPanel.Name = StringDecryptor.Get(25368975);
      // 
      // logFilterPanel
      // 
      resources.ApplyResources(logFilterPanel, StringDecryptor.Get(25368962));
      logFilterPanel.BackColor = SystemColors.Control;
      logFilterPanel.Name = StringDecryptor.Get(25368962);
      // 
      // LogFilterForm
      // 
      resources.ApplyResources(this, StringDecryptor.Get(25354493));
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(tableLayoutPanel);
      this.DoubleBuffered = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = StringDecryptor.Get(25345289);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.FormClosed += new FormClosedEventHandler(LogFilterForm_FormClosed);
      this.Load += new EventHandler(LogFilterForm_Load);
      tableLayoutPanel.ResumeLayout(false);
      tableLayoutPanel.PerformLayout();
      buttonPanel.ResumeLayout(false);
      filterGroupBox.ResumeLayout(false);
      filterPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
