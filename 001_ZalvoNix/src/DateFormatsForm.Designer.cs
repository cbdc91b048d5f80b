partial class DateFormatsForm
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateFormatsForm));
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        _previewPanel = new System.Windows.Forms.Panel();
        _previewControl = new System.Windows.Forms.RichTextBox();
        _bottomPanel = new System.Windows.Forms.TableLayoutPanel();
        _okButton = new System.Windows.Forms.Button();
        _cancelButton = new System.Windows.Forms.Button();
        _toolPanel = new ScalableToolStrip();
        _addButton = new System.Windows.Forms.ToolStripButton();
        _separator = new System.Windows.Forms.ToolStripSeparator();
        _editButton = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        _deleteButton = new System.Windows.Forms.ToolStripButton();
        _listLayoutControl = new System.Windows.Forms.ListView();
        _linesHeader = new System.Windows.Forms.ColumnHeader();
        _linesControl = new System.Windows.Forms.TextBox();
        _descriptionPanel = new PatternInput();
        _itemLabel = new System.Windows.Forms.Label();
        _defaultCheckBox = new System.Windows.Forms.CheckBox();
        _headerLabel = new System.Windows.Forms.Label();
        mainLayout.SuspendLayout();
        _previewPanel.SuspendLayout();
        _bottomPanel.SuspendLayout();
        _toolPanel.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "_layoutPanel");
        mainLayout.Controls.Add(_previewPanel, 2, 1);
        mainLayout.Controls.Add(_bottomPanel, 0, 4);
        mainLayout.Controls.Add(_toolPanel, 0, 0);
        mainLayout.Controls.Add(_listLayoutControl, 0, 1);
        mainLayout.Controls.Add(_linesControl, 1, 1);
        mainLayout.Controls.Add(_descriptionPanel, 1, 2);
        mainLayout.Controls.Add(_itemLabel, 1, 0);
        mainLayout.Controls.Add(_defaultCheckBox, 0, 3);
        mainLayout.Controls.Add(_headerLabel, 2, 0);
        mainLayout.Name = "_layoutPanel";
        mainLayout.SizeChanged += LayoutPanel_SizeChanged;
        // 
        // _previewPanel
        // 
        resources.ApplyResources(_previewPanel, "_previewPanel");
        _previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        _previewPanel.Controls.Add(_previewControl);
        _previewPanel.Name = "_previewPanel";
        mainLayout.SetRowSpan(_previewPanel, 2);
        // 
        // _previewControl
        // 
        resources.ApplyResources(_previewControl, "_previewControl");
        _previewControl.BackColor = System.Drawing.Color.WhiteSmoke;
        _previewControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
        _previewControl.ForeColor = System.Drawing.Color.DimGray;
        _previewControl.Name = "_previewControl";
        _previewControl.ReadOnly = true;
        // 
        // _bottomPanel
        // 
        resources.ApplyResources(_bottomPanel, "_bottomPanel");
        mainLayout.SetColumnSpan(_bottomPanel, 3);
        _bottomPanel.Controls.Add(_okButton, 1, 0);
        _bottomPanel.Controls.Add(_cancelButton, 2, 0);
        _bottomPanel.Name = "_bottomPanel";
        // 
        // _okButton
        // 
        resources.ApplyResources(_okButton, "_okButton");
        _okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        _okButton.Name = "_okButton";
        _okButton.UseVisualStyleBackColor = true;
        // 
        // _cancelButton
        // 
        resources.ApplyResources(_cancelButton, "_cancelButton");
        _cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        _cancelButton.Name = "_cancelButton";
        _cancelButton.UseVisualStyleBackColor = true;
        // 
        // _toolPanel
        // 
        resources.ApplyResources(_toolPanel, "_toolPanel");
        _toolPanel.SetClickActivation(true);
        _toolPanel.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        _toolPanel.ImageScalingSize = new System.Drawing.Size(32, 32);
        _toolPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { _addButton, _separator, _editButton, toolStripSeparator1, _deleteButton });
        _toolPanel.Name = "_toolPanel";
        // 
        // _addButton
        // 
        resources.ApplyResources(_addButton, "_addButton");
        _addButton.Image = ImageResources.GetBitmap25401231();
        _addButton.Name = "_addButton";
        _addButton.Click += AddButton_Click;
        // 
        // _separator
        // 
        resources.ApplyResources(_separator, "_separator");
        _separator.Margin = new System.Windows.Forms.Padding(2, 0, 4, 0);
        _separator.Name = "_separator";
        // 
        // _editButton
        // 
        resources.ApplyResources(_editButton, "_editButton");
        _editButton.Image = ImageResources.GetBitmap25397830();
        _editButton.Name = "_editButton";
        _editButton.Click += EditButton_Click;
        // 
        // toolStripSeparator1
        // 
        resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
        toolStripSeparator1.Margin = new System.Windows.Forms.Padding(2, 0, 4, 0);
        toolStripSeparator1.Name = "toolStripSeparator1";
        // 
        // _deleteButton
        // 
        resources.ApplyResources(_deleteButton, "_deleteButton");
        _deleteButton.Image = ImageResources.GetBitmap25397369();
        _deleteButton.Name = "_deleteButton";
        _deleteButton.Click += DeleteButton_Click;
        // 
        // _listLayoutControl
        // 
        resources.ApplyResources(_listLayoutControl, "_listLayoutControl");
        _listLayoutControl.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { _linesHeader });
        _listLayoutControl.MultiSelect = false;
        _listLayoutControl.Name = "_listLayoutControl";
        mainLayout.SetRowSpan(_listLayoutControl, 2);
        _listLayoutControl.UseCompatibleStateImageBehavior = false;
        _listLayoutControl.View = System.Windows.Forms.View.Details;
        _listLayoutControl.ItemSelectionChanged += ListView_ItemSelectionChanged;
        _listLayoutControl.SelectedIndexChanged += ListView_SelectedIndexChanged;
        _listLayoutControl.MouseDoubleClick += ListView_MouseDoubleClick;
        // 
        // _linesHeader
        // 
        resources.ApplyResources(_linesHeader, "_linesHeader");
        // 
        // _linesControl
        // 
        resources.ApplyResources(_linesControl, "_linesControl");
        _linesControl.Name = "_linesControl";
        _linesControl.TextChanged += TextBox_TextChanged;
        // 
        // _descriptionPanel
        // 
        resources.ApplyResources(_descriptionPanel, "_descriptionPanel");
        _descriptionPanel.BackColor = System.Drawing.SystemColors.Control;
        _descriptionPanel.Name = "_descriptionPanel";
        // 
        // _itemLabel
        // 
        resources.ApplyResources(_itemLabel, "_itemLabel");
        _itemLabel.Name = "_itemLabel";
        // 
        // _defaultCheckBox
        // 
        resources.ApplyResources(_defaultCheckBox, "_defaultCheckBox");
        _defaultCheckBox.Name = "_defaultCheckBox";
        _defaultCheckBox.UseVisualStyleBackColor = true;
        _defaultCheckBox.CheckedChanged += DefaultCheckBox_CheckedChanged;
        // 
        // _headerLabel
        // 
        resources.ApplyResources(_headerLabel, "_headerLabel");
        _headerLabel.Name = "_headerLabel";
        // 
        // DateFormatsForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Control;
        Controls.Add(mainLayout);
        DoubleBuffered = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "DateListEditorForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        _previewPanel.ResumeLayout(false);
        _bottomPanel.ResumeLayout(false);
        _toolPanel.ResumeLayout(false);
        _toolPanel.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private ScalableToolStrip _toolPanel;
    private System.Windows.Forms.ToolStripButton _addButton;
    private System.Windows.Forms.ToolStripSeparator _separator;
    private System.Windows.Forms.ToolStripButton _editButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton _deleteButton;
    private System.Windows.Forms.ListView _listLayoutControl;
    private System.Windows.Forms.TextBox _linesControl;
    private System.Windows.Forms.CheckBox _defaultCheckBox;
    private PatternInput _descriptionPanel;
    private System.Windows.Forms.ColumnHeader _linesHeader;
    private System.Windows.Forms.Label _itemLabel;
    private System.Windows.Forms.TableLayoutPanel _bottomPanel;
    private System.Windows.Forms.Button _okButton;
    private System.Windows.Forms.Button _cancelButton;
    private System.Windows.Forms.Label _headerLabel;
    private System.Windows.Forms.Panel _previewPanel;
    private System.Windows.Forms.RichTextBox _previewControl;
}
