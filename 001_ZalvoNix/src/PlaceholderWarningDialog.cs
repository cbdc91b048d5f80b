/*
 * A fixed-size, topmost warning form that puts a count into its message and shows an icon, a hint
 * and a checkbox. The caller reads the checkbox state through GetSelection after OK closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class PlaceholderWarningDialog : Form
{
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel mainLayout;
    private Label messageLabel;
    private Label hintLabel;
    private CheckBox optionCheckBox;
    private Button okButton;
    private PictureBox iconPictureBox;
    private FlowLayoutPanel buttonPanel;
    
    public PlaceholderWarningDialog(int count)
    {
        InitializeComponent();
        // The resource text of messageLabel is used as a format string, with count as its only
        // argument.
        messageLabel.Text = string.Format(messageLabel.Text, count);
        // The option starts checked on every open; read GetSelection after the dialog closes
        // to get the user's choice.
        optionCheckBox.Checked = true;
    }
    
    public bool GetSelection()
    {
        return optionCheckBox.Checked;
    }
    
    private void OkButton_Click(object sender, EventArgs e)
    {
        // OK is set before closing so that a ShowDialog caller gets OK as the result.
        DialogResult = DialogResult.OK;
        Close();
    }
    
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaceholderWarningDialog));
        mainLayout = new TableLayoutPanel();
        messageLabel = new Label();
        iconPictureBox = new PictureBox();
        hintLabel = new Label();
        optionCheckBox = new CheckBox();
        okButton = new Button();
        buttonPanel = new FlowLayoutPanel();
        mainLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)iconPictureBox).BeginInit();
        buttonPanel.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, EncodedStrings.Get(25356024));
        mainLayout.Controls.Add(messageLabel, 0, 0);
        mainLayout.Controls.Add(iconPictureBox, 0, 1);
        mainLayout.Controls.Add(hintLabel, 1, 1);
        mainLayout.Controls.Add(optionCheckBox, 0, 2);
        mainLayout.Name = EncodedStrings.Get(25356024);
        // 
        // messageLabel
        // 
        resources.ApplyResources(messageLabel, EncodedStrings.Get(25182848));
        mainLayout.SetColumnSpan(messageLabel, 2);
        messageLabel.Name = EncodedStrings.Get(25182848);
        // 
        // iconPictureBox
        // 
        resources.ApplyResources(iconPictureBox, EncodedStrings.Get(25182954));
        iconPictureBox.Name = EncodedStrings.Get(25182954);
        iconPictureBox.TabStop = false;
        // 
        // hintLabel
        // 
        resources.ApplyResources(hintLabel, EncodedStrings.Get(25182937));
        hintLabel.ForeColor = Color.FromArgb(64, 64, 64);
        hintLabel.Name = EncodedStrings.Get(25182937);
        // 
        // optionCheckBox
        // 
        resources.ApplyResources(optionCheckBox, EncodedStrings.Get(25182920));
        mainLayout.SetColumnSpan(optionCheckBox, 2);
        optionCheckBox.Name = EncodedStrings.Get(25182920);
        optionCheckBox.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        resources.ApplyResources(okButton, EncodedStrings.Get(25180466));
        okButton.Name = EncodedStrings.Get(25180466);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += OkButton_Click;
        // 
        // buttonPanel
        // 
        resources.ApplyResources(buttonPanel, EncodedStrings.Get(25182767));
        buttonPanel.Controls.Add(okButton);
        buttonPanel.Name = EncodedStrings.Get(25182767);
        // 
        // PlaceholderWarningDialog
        // 
        resources.ApplyResources(this, EncodedStrings.Get(25354493));
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(mainLayout);
        Controls.Add(buttonPanel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = EncodedStrings.Get(25182749);
        ShowInTaskbar = false;
        TopMost = true;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)iconPictureBox).EndInit();
        buttonPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
