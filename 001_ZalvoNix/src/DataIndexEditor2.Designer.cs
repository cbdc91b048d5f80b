using System;
using System.Linq;

public sealed class DataIndexEditor2 : System.Windows.Forms.UserControl {
    private System.EventHandler NumberRelationChanged;

    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.ComboBox comboBoxRelation;
    private System.Windows.Forms.Label labelWord;
    private System.Windows.Forms.NumericUpDown numericUpDown;
    private System.Windows.Forms.Label labelEmpty;

    private bool changingNumber = true;

    public DataIndexEditor2() {
        InitializeComponent();
    }

    public string GetWord() {
        return labelWord.Visible ? labelWord.Text : labelEmpty.Text;
    }

    public void SetText(string w) {
        (labelWord.Visible ? labelWord : labelEmpty).Text = w;

        labelWord.Margin = string.IsNullOrEmpty(w) ? new System.Windows.Forms.Padding(0, comboBoxRelation.Margin.Top, 0, comboBoxRelation.Margin.Bottom) : new System.Windows.Forms.Padding(0, comboBoxRelation.Margin.Top, 3, comboBoxRelation.Margin.Bottom);
        numericUpDown.Margin = comboBoxRelation.Margin;
    }

    [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public PDFShared.Classes._Data.DataIndex Index {
        get {
            if (DesignMode) {
                return new PDFShared.Classes._Data.DataIndex();
            } else {
                return new PDFShared.Classes._Data.DataIndex() {
                    Number = (int)numericUpDown.Value,
                    Relation = (comboBoxRelation.SelectedValue as PDFShared.Classes._Data.DataIndex.Relations?) ?? default,
                };
            }
        }
        set {
            changingNumber = true;
            ResetRelationDataSource();
            numericUpDown.Value = value.Number;
            comboBoxRelation.SelectedValue = value.Relation;
            changingNumber = false;
        }
    }

    [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public System.EventHandler ChangedHandler { get => NumberRelationChanged; set => NumberRelationChanged = value; }

    public void ShowValue() {
        labelEmpty.Visible = false;
        labelWord.Visible = true;
    }

    private void ResetRelationDataSource() {
        comboBoxRelation.DisplayMember = @"Description";
        comboBoxRelation.ValueMember = @"Value";
        comboBoxRelation.DataSource = Enum.GetValues(typeof(PDFShared.Classes._Data.DataIndex.Relations)).Cast<PDFShared.Classes._Data.DataIndex.Relations>().Select(hr => new { Value = hr, Description = PDFShared.Classes._Data.DataIndex.GetRelationDescription(hr) }).ToList();
    }

    private void numericUpDown1_ValueChanged(object sender, EventArgs e) {
        if (!changingNumber) {
            ChangedHandler?.Invoke(this, EventArgs.Empty);
        }
    }

    private void comboBoxRelation_SelectedIndexChanged(object sender, EventArgs e) {
        if (!changingNumber) {
            ChangedHandler?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataIndexEditor2));
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        comboBoxRelation = new System.Windows.Forms.ComboBox();
        numericUpDown = new System.Windows.Forms.NumericUpDown();
        labelEmpty = new System.Windows.Forms.Label();
        labelWord = new System.Windows.Forms.Label();
        mainLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDown).BeginInit();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "tableLayout");
        mainLayout.Controls.Add(comboBoxRelation, 2, 1);
        mainLayout.Controls.Add(numericUpDown, 1, 1);
        mainLayout.Controls.Add(labelEmpty, 1, 0);
        mainLayout.Controls.Add(labelWord, 0, 1);
        mainLayout.Name = "tableLayout";
        // 
        // comboBoxRelation
        // 
        comboBoxRelation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        comboBoxRelation.FormattingEnabled = true;
        resources.ApplyResources(comboBoxRelation, "comboBoxRelation");
        comboBoxRelation.Name = "comboBoxRelation";
        comboBoxRelation.SelectedIndexChanged += comboBoxRelation_SelectedIndexChanged;
        // 
        // numericUpDown
        // 
        resources.ApplyResources(numericUpDown, "numericUpDown");
        numericUpDown.Maximum = new decimal(new int[] {
        1000,
        0,
        0,
        0});
        numericUpDown.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        numericUpDown.Name = "numericUpDown";
        numericUpDown.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        numericUpDown.ValueChanged += numericUpDown1_ValueChanged;
        // 
        // labelEmpty
        // 
        resources.ApplyResources(labelEmpty, "labelEmpty");
        mainLayout.SetColumnSpan(labelEmpty, 2);
        labelEmpty.Name = "labelEmpty";
        // 
        // labelWord
        // 
        resources.ApplyResources(labelWord, "labelWord");
        labelWord.Name = "labelWord";
        // 
        // DataIndexEditor2
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(mainLayout);
        DoubleBuffered = true;
        Name = "RelatedInfoControl";
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numericUpDown).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
