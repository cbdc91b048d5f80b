/*
 * Lets the user choose an import mode with radio buttons, with Cprint checked by default. Save
 * runs ProfileImporter in that mode and closes the dialog with OK. The importer reads the settings
 * path passed to the constructor, or, when no path was given, it uses its own dialog. Close
 * returns Cancel through its DialogResult.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class Print_Escape_Screen : Form
{
    private string _settingsPath;

    private IContainer components;
    private GroupBox groupBox1;
    private TableLayoutPanel tableLayoutPanel1;
    private RadioButton GhostscriptRadioButton;
    private RadioButton CprintRadioButton;
    private Label label1;
    private RadioButton DefaultRadioButton;
    private Button SaveButton;
    private Button CloseButton;

    public Print_Escape_Screen()
    {
        InitializeComponent();
    }

    public Print_Escape_Screen(string settingsPath): this() {
        _settingsPath = settingsPath;
    }

    private void SaveButton_Click(object sender, EventArgs e)
    {
        // Default maps to Standard and Cprint to Cprint. Any other selection, including no button
        // checked, falls through to Ghostscript.
        var printEscapeSelection = this.DefaultRadioButton.Checked ? ProfileImporter.ImportMode.Standard : 
            (this.CprintRadioButton.Checked ? ProfileImporter.ImportMode.Cprint : ProfileImporter.ImportMode.Ghostscript);

        if (_settingsPath != null)
        {
            new ProfileImporter().ImportProfile(printEscapeSelection, _settingsPath);
        } else
        {
            new ProfileImporter().ImportProfileFromDialog(printEscapeSelection);
        }

        // The result is OK once the import call returns.
        base.DialogResult = DialogResult.OK;
        base.Close();

    }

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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(Print_Escape_Screen));
        this.groupBox1 = new GroupBox();
        this.tableLayoutPanel1 = new TableLayoutPanel();
        this.GhostscriptRadioButton = new RadioButton();
        this.CprintRadioButton = new RadioButton();
        this.label1 = new Label();
        this.DefaultRadioButton = new RadioButton();
        this.SaveButton = new Button();
        this.CloseButton = new Button();
        this.groupBox1.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox1
        // 
        resources.ApplyResources(this.groupBox1, "groupBox1");
        this.groupBox1.Controls.Add(this.tableLayoutPanel1);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.GhostscriptRadioButton, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this.CprintRadioButton, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.DefaultRadioButton, 0, 1);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // GhostscriptRadioButton
        // 
        resources.ApplyResources(this.GhostscriptRadioButton, "GhostscriptRadioButton");
        this.GhostscriptRadioButton.Name = "GhostscriptRadioButton";
        this.GhostscriptRadioButton.UseVisualStyleBackColor = true;
        // 
        // CprintRadioButton
        // 
        resources.ApplyResources(this.CprintRadioButton, "CprintRadioButton");
        this.CprintRadioButton.Checked = true;
        this.CprintRadioButton.Name = "CprintRadioButton";
        this.CprintRadioButton.TabStop = true;
        this.CprintRadioButton.UseVisualStyleBackColor = true;
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // DefaultRadioButton
        // 
        resources.ApplyResources(this.DefaultRadioButton, "DefaultRadioButton");
        this.DefaultRadioButton.Name = "DefaultRadioButton";
        this.DefaultRadioButton.UseVisualStyleBackColor = true;
        // 
        // SaveButton
        // 
        resources.ApplyResources(this.SaveButton, "SaveButton");
        this.SaveButton.Name = "SaveButton";
        this.SaveButton.UseVisualStyleBackColor = true;
        this.SaveButton.Click += new EventHandler(this.SaveButton_Click);
        // 
        // CloseButton
        // 
        resources.ApplyResources(this.CloseButton, "CloseButton");
        this.CloseButton.DialogResult = DialogResult.Cancel;
        this.CloseButton.Name = "CloseButton";
        this.CloseButton.UseVisualStyleBackColor = true;
        // 
        // Print_Escape_Screen
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.SaveButton);
        this.Controls.Add(this.CloseButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Print_Escape_Screen";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.groupBox1.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
    }
}
