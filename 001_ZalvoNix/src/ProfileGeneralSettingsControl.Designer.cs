using System.Drawing;
using System.Windows.Forms;

partial class ProfileGeneralSettingsControl {
    /// <summary> 
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    ///  Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if(disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }



    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileGeneralSettingsControl));
        commentBox = new TextBox();
        commentLabel = new Label();
        nameLabel = new Label();
        nameBox = new TextBox();
        headerLabel = new Label();
        mainLayout = new TableLayoutPanel();
        stopProcessingCheckBox = new CheckBox();
        passwordBox = new TextBox();
        passwordLabel = new Label();
        showColorCheckBox = new CheckBox();
        nameLayout = new TableLayoutPanel();
        nameHintLabel = new Label();
        colorLayout = new TableLayoutPanel();
        chooseColorLink = new LinkLabel();
        colorPanel = new Panel();
        colorDialog = new ColorDialog();
        mainLayout.SuspendLayout();
        nameLayout.SuspendLayout();
        colorLayout.SuspendLayout();
        SuspendLayout();
        // 
        // textBox3
        // 
        resources.ApplyResources(commentBox, "textBox3");
        commentBox.Name = ResourceStrings.Get(25413954);
        // 
        // label2
        // 
        resources.ApplyResources(commentLabel, "label2");
        commentLabel.Name = ResourceStrings.Get(25356151);
        // 
        // label1
        // 
        resources.ApplyResources(nameLabel, "label1");
        nameLabel.Name = ResourceStrings.Get(25356110);
        // 
        // textBox2
        // 
        resources.ApplyResources(nameBox, "textBox2");
        nameBox.Name = ResourceStrings.Get(25367477);
        nameBox.TextChanged += NameBox_TextChanged;
        // 
        // label3
        // 
        headerLabel.BackColor = Color.FromArgb(240, 240, 240);
        resources.ApplyResources(headerLabel, "label3");
        headerLabel.ForeColor = Color.DimGray;
        headerLabel.Name = ResourceStrings.Get(25409820);
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(mainLayout, "tableLayoutPanel1");
        mainLayout.Controls.Add(stopProcessingCheckBox, 0, 11);
        mainLayout.Controls.Add(passwordBox, 0, 7);
        mainLayout.Controls.Add(passwordLabel, 0, 6);
        mainLayout.Controls.Add(commentBox, 0, 3);
        mainLayout.Controls.Add(commentLabel, 0, 2);
        mainLayout.Controls.Add(nameBox, 0, 1);
        mainLayout.Controls.Add(showColorCheckBox, 0, 4);
        mainLayout.Controls.Add(nameLayout, 0, 0);
        mainLayout.Controls.Add(colorLayout, 0, 5);
        mainLayout.Name = ResourceStrings.Get(25368598);
        // 
        // checkBox2
        // 
        resources.ApplyResources(stopProcessingCheckBox, "checkBox2");
        stopProcessingCheckBox.Name = ResourceStrings.Get(25407695);
        stopProcessingCheckBox.UseVisualStyleBackColor = true;
        // 
        // textBox1
        // 
        resources.ApplyResources(passwordBox, "textBox1");
        passwordBox.Name = ResourceStrings.Get(25369259);
        // 
        // label5
        // 
        resources.ApplyResources(passwordLabel, "label5");
        passwordLabel.Name = ResourceStrings.Get(25356138);
        // 
        // checkBox1
        // 
        resources.ApplyResources(showColorCheckBox, "checkBox1");
        showColorCheckBox.Name = ResourceStrings.Get(25414322);
        showColorCheckBox.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(nameLayout, "tableLayoutPanel2");
        nameLayout.Controls.Add(nameLabel, 0, 0);
        nameLayout.Controls.Add(nameHintLabel, 1, 0);
        nameLayout.Name = ResourceStrings.Get(25414303);
        // 
        // label4
        // 
        resources.ApplyResources(nameHintLabel, "label4");
        nameHintLabel.ForeColor = Color.Gray;
        nameHintLabel.Name = ResourceStrings.Get(25354358);
        // 
        // tableLayoutPanel3
        // 
        resources.ApplyResources(colorLayout, "tableLayoutPanel3");
        colorLayout.Controls.Add(chooseColorLink, 0, 0);
        colorLayout.Controls.Add(colorPanel, 0, 0);
        colorLayout.Name = ResourceStrings.Get(25370320);
        // 
        // linkLabel1
        // 
        resources.ApplyResources(chooseColorLink, "linkLabel1");
        chooseColorLink.Name = ResourceStrings.Get(25414288);
        chooseColorLink.TabStop = true;
        chooseColorLink.LinkClicked += ChooseColorLink_LinkClicked;
        // 
        // pnlColor
        // 
        colorPanel.BackColor = Color.LightSkyBlue;
        colorPanel.BorderStyle = BorderStyle.FixedSingle;
        resources.ApplyResources(colorPanel, "pnlColor");
        colorPanel.Name = ResourceStrings.Get(25414395);
        // 
        // ProfileModel
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(mainLayout);
        Controls.Add(headerLabel);
        DoubleBuffered = true;
        Name = ResourceStrings.Get(25414380);
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        nameLayout.ResumeLayout(false);
        nameLayout.PerformLayout();
        colorLayout.ResumeLayout(false);
        colorLayout.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
    private TextBox commentBox;
    private Label commentLabel;
    private Label nameLabel;
    private TextBox nameBox;
    private Label headerLabel;
    private TableLayoutPanel mainLayout;
    private CheckBox showColorCheckBox;
    private ColorDialog colorDialog;
    private Label passwordLabel;
    private TextBox passwordBox;
    private CheckBox stopProcessingCheckBox;
    private TableLayoutPanel nameLayout;
    private Label nameHintLabel;
    private TableLayoutPanel colorLayout;
    private LinkLabel chooseColorLink;
    private Panel colorPanel;
}
