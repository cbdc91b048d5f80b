using System;
using System.Windows.Forms;

partial class SequentialCountersForm
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
            _layout = new System.Windows.Forms.TableLayoutPanel();
            _listPanel = new System.Windows.Forms.Panel();
            _lvCounters = new System.Windows.Forms.ListView();
            _colName = new System.Windows.Forms.ColumnHeader();
            _colCurrentValue = new System.Windows.Forms.ColumnHeader();
            _toolStrip = new System.Windows.Forms.ToolStrip();
            _btnAdd = new System.Windows.Forms.ToolStripButton();
            _btnDelete = new System.Windows.Forms.ToolStripButton();
            _detailsPanel = new System.Windows.Forms.Panel();
            _detailsTableLayout = new System.Windows.Forms.TableLayoutPanel();
            _lblFormatHint = new System.Windows.Forms.Label();
            _numIncrement = new System.Windows.Forms.NumericUpDown();
            _lblIncrement = new System.Windows.Forms.Label();
            _numStartValue = new System.Windows.Forms.NumericUpDown();
            _lblStartValue = new System.Windows.Forms.Label();
            _txtName = new System.Windows.Forms.TextBox();
            _lblName = new System.Windows.Forms.Label();
            _lblDeleteHint = new System.Windows.Forms.Label();
            _btnReset = new System.Windows.Forms.Button();
            _lblCurrentValue = new System.Windows.Forms.Label();
            _numDeleteAfterDays = new System.Windows.Forms.NumericUpDown();
            _txtFormat = new System.Windows.Forms.TextBox();
            _lblFormat = new System.Windows.Forms.Label();
            _buttonsPanel = new System.Windows.Forms.Panel();
            _btnSave = new System.Windows.Forms.Button();
            _btnCancel = new System.Windows.Forms.Button();
            _layout.SuspendLayout();
            _listPanel.SuspendLayout();
            _toolStrip.SuspendLayout();
            _detailsPanel.SuspendLayout();
            _detailsTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_numIncrement).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_numStartValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_numDeleteAfterDays).BeginInit();
            _buttonsPanel.SuspendLayout();
            SuspendLayout();
            // 
            // _layout
            // 
            _layout.ColumnCount = 2;
            _layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 464F));
            _layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _layout.Controls.Add(_listPanel, 0, 0);
            _layout.Controls.Add(_detailsPanel, 1, 0);
            _layout.Controls.Add(_buttonsPanel, 0, 1);
            _layout.Dock = System.Windows.Forms.DockStyle.Fill;
            _layout.Location = new System.Drawing.Point(19, 21);
            _layout.Margin = new System.Windows.Forms.Padding(6);
            _layout.Name = "_layout";
            _layout.RowCount = 2;
            _layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            _layout.Size = new System.Drawing.Size(1214, 728);
            _layout.TabIndex = 0;
            // 
            // _listPanel
            // 
            _listPanel.Controls.Add(_lvCounters);
            _listPanel.Controls.Add(_toolStrip);
            _listPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _listPanel.Location = new System.Drawing.Point(0, 0);
            _listPanel.Margin = new System.Windows.Forms.Padding(0, 0, 11, 0);
            _listPanel.Name = "_listPanel";
            _listPanel.Size = new System.Drawing.Size(453, 640);
            _listPanel.TabIndex = 0;
            // 
            // _lvCounters
            // 
            _lvCounters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { _colName, _colCurrentValue });
            _lvCounters.Dock = System.Windows.Forms.DockStyle.Fill;
            _lvCounters.FullRowSelect = true;
            _lvCounters.Location = new System.Drawing.Point(0, 42);
            _lvCounters.Margin = new System.Windows.Forms.Padding(6);
            _lvCounters.MultiSelect = false;
            _lvCounters.Name = "_lvCounters";
            _lvCounters.Size = new System.Drawing.Size(453, 598);
            _lvCounters.TabIndex = 0;
            _lvCounters.UseCompatibleStateImageBehavior = false;
            _lvCounters.View = System.Windows.Forms.View.Details;
            _lvCounters.SelectedIndexChanged += LvCounters_SelectedIndexChanged;
            // 
            // _colName
            // 
            _colName.Width = 200;
            // 
            // _colCurrentValue
            // 
            _colCurrentValue.Width = 200;
            // 
            // _toolStrip
            // 
            _toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            _toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            _toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { _btnAdd, _btnDelete });
            _toolStrip.Location = new System.Drawing.Point(0, 0);
            _toolStrip.Name = "_toolStrip";
            _toolStrip.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            _toolStrip.Size = new System.Drawing.Size(453, 42);
            _toolStrip.TabIndex = 1;
            // 
            // _btnAdd
            // 
            _btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            _btnAdd.Name = "_btnAdd";
            _btnAdd.Size = new System.Drawing.Size(78, 36);
            _btnAdd.Text = "Neu";
            _btnAdd.Click += BtnAdd_Click;
            // 
            // _btnDelete
            // 
            _btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            _btnDelete.Name = "_btnDelete";
            _btnDelete.Size = new System.Drawing.Size(122, 36);
            _btnDelete.Text = "Löschen";
            _btnDelete.Click += BtnDelete_Click;
            // 
            // _detailsPanel
            // 
            _detailsPanel.Controls.Add(_detailsTableLayout);
            _detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _detailsPanel.Location = new System.Drawing.Point(470, 6);
            _detailsPanel.Margin = new System.Windows.Forms.Padding(6);
            _detailsPanel.Name = "_detailsPanel";
            _detailsPanel.Size = new System.Drawing.Size(738, 628);
            _detailsPanel.TabIndex = 1;
            // 
            // _detailsTableLayout
            // 
            _detailsTableLayout.ColumnCount = 2;
            _detailsTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            _detailsTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            _detailsTableLayout.Controls.Add(_lblFormatHint, 0, 3);
            _detailsTableLayout.Controls.Add(_numIncrement, 1, 2);
            _detailsTableLayout.Controls.Add(_lblIncrement, 0, 2);
            _detailsTableLayout.Controls.Add(_numStartValue, 1, 1);
            _detailsTableLayout.Controls.Add(_lblStartValue, 0, 1);
            _detailsTableLayout.Controls.Add(_txtName, 1, 0);
            _detailsTableLayout.Controls.Add(_lblName, 0, 0);
            _detailsTableLayout.Controls.Add(_lblDeleteHint, 0, 5);
            _detailsTableLayout.Controls.Add(_btnReset, 0, 7);
            _detailsTableLayout.Controls.Add(_lblCurrentValue, 0, 6);
            _detailsTableLayout.Controls.Add(_numDeleteAfterDays, 1, 5);
            _detailsTableLayout.Controls.Add(_txtFormat, 1, 3);
            _detailsTableLayout.Controls.Add(_lblFormat, 0, 4);
            _detailsTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            _detailsTableLayout.Location = new System.Drawing.Point(0, 0);
            _detailsTableLayout.Name = "_detailsTableLayout";
            _detailsTableLayout.RowCount = 8;
            _detailsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _detailsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _detailsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _detailsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _detailsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _detailsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _detailsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _detailsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _detailsTableLayout.Size = new System.Drawing.Size(738, 628);
            _detailsTableLayout.TabIndex = 13;
            // 
            // _lblFormatHint
            // 
            _lblFormatHint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            _lblFormatHint.AutoSize = true;
            _lblFormatHint.Location = new System.Drawing.Point(6, 153);
            _lblFormatHint.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            _lblFormatHint.Name = "_lblFormatHint";
            _lblFormatHint.Size = new System.Drawing.Size(94, 51);
            _lblFormatHint.TabIndex = 6;
            _lblFormatHint.Text = "Format-String\r\n(z.B. 00000)";
            _lblFormatHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _numIncrement
            // 
            _numIncrement.Location = new System.Drawing.Point(365, 108);
            _numIncrement.Margin = new System.Windows.Forms.Padding(6);
            _numIncrement.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            _numIncrement.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            _numIncrement.Name = "_numIncrement";
            _numIncrement.Size = new System.Drawing.Size(204, 39);
            _numIncrement.TabIndex = 5;
            _numIncrement.Value = new decimal(new int[] { 1, 0, 0, 0 });
            _numIncrement.ValueChanged += NumIncrement_ValueChanged;
            // 
            // _lblIncrement
            // 
            _lblIncrement.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            _lblIncrement.AutoSize = true;
            _lblIncrement.Location = new System.Drawing.Point(6, 102);
            _lblIncrement.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            _lblIncrement.Name = "_lblIncrement";
            _lblIncrement.Size = new System.Drawing.Size(150, 51);
            _lblIncrement.TabIndex = 4;
            _lblIncrement.Text = "Schrittweite";
            _lblIncrement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _numStartValue
            // 
            _numStartValue.Location = new System.Drawing.Point(365, 57);
            _numStartValue.Margin = new System.Windows.Forms.Padding(6);
            _numStartValue.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            _numStartValue.Name = "_numStartValue";
            _numStartValue.Size = new System.Drawing.Size(204, 39);
            _numStartValue.TabIndex = 3;
            _numStartValue.Value = new decimal(new int[] { 1, 0, 0, 0 });
            _numStartValue.ValueChanged += NumStartValue_ValueChanged;
            // 
            // _lblStartValue
            // 
            _lblStartValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            _lblStartValue.AutoSize = true;
            _lblStartValue.Location = new System.Drawing.Point(6, 51);
            _lblStartValue.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            _lblStartValue.Name = "_lblStartValue";
            _lblStartValue.Size = new System.Drawing.Size(113, 51);
            _lblStartValue.TabIndex = 2;
            _lblStartValue.Text = "Startwert";
            _lblStartValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txtName
            // 
            _txtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _txtName.Location = new System.Drawing.Point(365, 6);
            _txtName.Margin = new System.Windows.Forms.Padding(6);
            _txtName.Name = "_txtName";
            _txtName.Size = new System.Drawing.Size(406, 39);
            _txtName.TabIndex = 1;
            _txtName.TextChanged += TxtName_TextChanged;
            // 
            // _lblName
            // 
            _lblName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            _lblName.AutoSize = true;
            _lblName.Location = new System.Drawing.Point(6, 0);
            _lblName.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            _lblName.Name = "_lblName";
            _lblName.Size = new System.Drawing.Size(83, 51);
            _lblName.TabIndex = 0;
            _lblName.Text = "Name";
            _lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblDeleteHint
            // 
            _lblDeleteHint.Location = new System.Drawing.Point(6, 261);
            _lblDeleteHint.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            _lblDeleteHint.Name = "_lblDeleteHint";
            _lblDeleteHint.Size = new System.Drawing.Size(347, 69);
            _lblDeleteHint.TabIndex = 9;
            _lblDeleteHint.Text = "Leer lassen = unbegrenzt";
            _lblDeleteHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btnReset
            // 
            _btnReset.AutoSize = true;
            _btnReset.Location = new System.Drawing.Point(6, 424);
            _btnReset.Margin = new System.Windows.Forms.Padding(6);
            _btnReset.Name = "_btnReset";
            _btnReset.Padding = new System.Windows.Forms.Padding(11, 4, 11, 4);
            _btnReset.Size = new System.Drawing.Size(188, 50);
            _btnReset.TabIndex = 11;
            _btnReset.Text = "Wert zurücksetzen";
            _btnReset.UseVisualStyleBackColor = true;
            _btnReset.Click += BtnReset_Click;
            // 
            // _lblCurrentValue
            // 
            _lblCurrentValue.AutoSize = true;
            _lblCurrentValue.ForeColor = System.Drawing.SystemColors.GrayText;
            _lblCurrentValue.Location = new System.Drawing.Point(6, 380);
            _lblCurrentValue.Margin = new System.Windows.Forms.Padding(6, 50, 6, 6);
            _lblCurrentValue.Name = "_lblCurrentValue";
            _lblCurrentValue.Size = new System.Drawing.Size(171, 32);
            _lblCurrentValue.TabIndex = 12;
            _lblCurrentValue.Text = "Aktueller Wert: –";
            // 
            // _numDeleteAfterDays
            // 
            _numDeleteAfterDays.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            _numDeleteAfterDays.Location = new System.Drawing.Point(365, 285);
            _numDeleteAfterDays.Margin = new System.Windows.Forms.Padding(6);
            _numDeleteAfterDays.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            _numDeleteAfterDays.Name = "_numDeleteAfterDays";
            _numDeleteAfterDays.Size = new System.Drawing.Size(204, 39);
            _numDeleteAfterDays.TabIndex = 10;
            _numDeleteAfterDays.ValueChanged += NumDeleteAfterDays_ValueChanged;
            // 
            // _txtFormat
            // 
            _txtFormat.Location = new System.Drawing.Point(365, 159);
            _txtFormat.Margin = new System.Windows.Forms.Padding(6);
            _txtFormat.Name = "_txtFormat";
            _txtFormat.Size = new System.Drawing.Size(204, 39);
            _txtFormat.TabIndex = 7;
            _txtFormat.TextChanged += TxtFormat_TextChanged;
            // 
            // _lblFormat
            // 
            _lblFormat.AutoSize = true;
            _lblFormat.ForeColor = System.Drawing.SystemColors.GrayText;
            _lblFormat.Location = new System.Drawing.Point(6, 204);
            _lblFormat.Margin = new System.Windows.Forms.Padding(6, 0, 6, 25);
            _lblFormat.Name = "_lblFormat";
            _lblFormat.Size = new System.Drawing.Size(134, 32);
            _lblFormat.TabIndex = 8;
            _lblFormat.Text = "Format String";
            // 
            // _buttonsPanel
            // 
            _buttonsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _layout.SetColumnSpan(_buttonsPanel, 2);
            _buttonsPanel.Controls.Add(_btnSave);
            _buttonsPanel.Controls.Add(_btnCancel);
            _buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            _buttonsPanel.Location = new System.Drawing.Point(6, 654);
            _buttonsPanel.Margin = new System.Windows.Forms.Padding(6);
            _buttonsPanel.Name = "_buttonsPanel";
            _buttonsPanel.Size = new System.Drawing.Size(1202, 68);
            _buttonsPanel.TabIndex = 2;
            // 
            // _btnSave
            // 
            _btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            _btnSave.Location = new System.Drawing.Point(838, 10);
            _btnSave.Margin = new System.Windows.Forms.Padding(6);
            _btnSave.Name = "_btnSave";
            _btnSave.Size = new System.Drawing.Size(176, 53);
            _btnSave.TabIndex = 0;
            _btnSave.Text = "Speichern";
            _btnSave.UseVisualStyleBackColor = true;
            _btnSave.Click += BtnSave_Click;
            // 
            // _btnCancel
            // 
            _btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            _btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _btnCancel.Location = new System.Drawing.Point(1025, 10);
            _btnCancel.Margin = new System.Windows.Forms.Padding(6);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(176, 53);
            _btnCancel.TabIndex = 1;
            _btnCancel.Text = "Abbrechen";
            _btnCancel.UseVisualStyleBackColor = true;
            // 
            // SequentialCountersForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(13F, 32F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = _btnCancel;
            ClientSize = new System.Drawing.Size(1252, 770);
            Controls.Add(_layout);
            Margin = new System.Windows.Forms.Padding(6);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(943, 688);
            Name = "SequentialCountersForm";
            Padding = new System.Windows.Forms.Padding(19, 21, 19, 21);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            _layout.ResumeLayout(false);
            _listPanel.ResumeLayout(false);
            _listPanel.PerformLayout();
            _toolStrip.ResumeLayout(false);
            _toolStrip.PerformLayout();
            _detailsPanel.ResumeLayout(false);
            _detailsTableLayout.ResumeLayout(false);
            _detailsTableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_numIncrement).EndInit();
            ((System.ComponentModel.ISupportInitialize)_numStartValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)_numDeleteAfterDays).EndInit();
            _buttonsPanel.ResumeLayout(false);
            ResumeLayout(false);
    }

    private void SequentialCountersForm_Load(object? sender, EventArgs e) => ApplyFormSize();

    private void SequentialCountersForm_FormClosing(object? sender, FormClosingEventArgs e) => SaveFormSize();

    #endregion

    private System.Windows.Forms.TableLayoutPanel _layout;
    private System.Windows.Forms.Panel _listPanel;
    private System.Windows.Forms.ListView _lvCounters;
    private System.Windows.Forms.ColumnHeader _colName;
    private System.Windows.Forms.ColumnHeader _colCurrentValue;
    private System.Windows.Forms.ToolStrip _toolStrip;
    private System.Windows.Forms.ToolStripButton _btnAdd;
    private System.Windows.Forms.ToolStripButton _btnDelete;
    private System.Windows.Forms.Panel _detailsPanel;
    private System.Windows.Forms.Label _lblName;
    private System.Windows.Forms.TextBox _txtName;
    private System.Windows.Forms.Label _lblStartValue;
    private System.Windows.Forms.NumericUpDown _numStartValue;
    private System.Windows.Forms.Label _lblIncrement;
    private System.Windows.Forms.NumericUpDown _numIncrement;
    private System.Windows.Forms.Label _lblFormatHint;
    private System.Windows.Forms.TextBox _txtFormat;
    private System.Windows.Forms.Label _lblFormat;
    private System.Windows.Forms.Label _lblDeleteHint;
    private System.Windows.Forms.NumericUpDown _numDeleteAfterDays;
    private System.Windows.Forms.Button _btnReset;
    private System.Windows.Forms.Label _lblCurrentValue;
    private System.Windows.Forms.TableLayoutPanel _detailsTableLayout;
    private System.Windows.Forms.Panel _buttonsPanel;
    private System.Windows.Forms.Button _btnSave;
    private System.Windows.Forms.Button _btnCancel;
}
