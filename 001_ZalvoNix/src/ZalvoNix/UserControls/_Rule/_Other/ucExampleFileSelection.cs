/*
 * Shows a list of example file paths by file name in a combo box, with previous and next buttons
 * to step through it. Assigning ExampleFiles rebinds the list and selects the first entry without
 * raising OnSelectedExampleFileChanged. Only selection changes made by the user or the buttons
 * raise it. A _loading flag set around each programmatic change keeps cbFiles_SelectedIndexChanged
 * silent. The label text is shown either above the selection or in front of it.
 */
using ZalvoNix.Classes;
using ZalvoNix.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

namespace ZalvoNix.UserControls._Rule._Other
{
    /// <summary>
    /// User control for selecting example files from a list.
    /// </summary>
    public class ucExampleFileSelection : UserControl
    {
        private IContainer components;
        private TableLayoutPanel tpnlPDFProperties;
        private Label lblInfoTop;
        private Button btnPrev;
        private ComboBox cbFiles;
        private Button btnNext;
        private Label lblInfoLeft;
        private TableLayoutPanel tableLayoutPanel1;

        public ucExampleFileSelection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set while the list or selection is changed in code. The SelectedIndexChanged handler
        /// ignores index changes while it is true.
        /// </summary>
        private bool _loading = true;
        private List<string> _exampleFiles = new List<string>();
        private string _selectedExampleFile = "";

        /// <summary>
        /// Gets or sets the info label text.
        /// </summary>
        public string LabelText
        {
            get => lblInfoLeft.Visible ? lblInfoLeft.Text : lblInfoTop.Text;
            set
            {
                // The text goes only to the label that is currently visible, so call
                // MoveLabelToFront before setting LabelText.
                var lbl = lblInfoLeft.Visible ? lblInfoLeft : lblInfoTop;
                lbl.Text = value;
                // An empty text removes the right margin of the front label, so no gap is left
                // before the combo box.
                lblInfoLeft.Margin = string.IsNullOrEmpty(value) ? new Padding(0, 0, 0, 0) : new Padding(0, 0, 3, 0);
            }
        }

        /// <summary>
        /// Gets or sets the selected example file path.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string SelectedExampleFile
        {
            get => _selectedExampleFile;
            set
            {
                _loading = true;
                // A path that is not in the list, null included, leaves both the combo box and
                // _selectedExampleFile unchanged.
                if (ExampleFiles.Contains(value))
                {
                    cbFiles.SelectedValue = value;
                    _selectedExampleFile = cbFiles.SelectedValue as string;
                }
                _loading = false;
            }
        }

        /// <summary>
        /// Gets or sets the available example files.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public List<string> ExampleFiles
        {
            get => _exampleFiles;
            set
            {
                _loading = true;
                _exampleFiles = value;
                // Rebinding fires SelectedIndexChanged, which _loading suppresses. The nested
                // SelectedExampleFile setter then clears _loading before this setter does.
                FillList();
                // For an empty list FirstOrDefault is null, which fails the Contains check, so the
                // previous path is kept.
                SelectedExampleFile = _exampleFiles.FirstOrDefault();
                _loading = false;
            }
        }

        /// <summary>
        /// Gets or sets the event handler for selection changes.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public EventHandler<StringEventArgs> OnSelectedExampleFileChanged { get; set; }

        /// <summary>
        /// Shows the label in front of the selection instead of above it.
        /// </summary>
        public void MoveLabelToFront()
        {
            lblInfoTop.Visible = false;
            lblInfoLeft.Visible = true;
        }

        /// <summary>
        /// Sets the selected example file by path.
        /// </summary>
        public void SetSelectedExampleFile(string path)
        {
            _loading = true;
            // Skips the list check and does not raise OnSelectedExampleFileChanged.
            cbFiles.SelectedValue = path;
            // If the combo box yields no string value, the last known path is kept.
            _selectedExampleFile = cbFiles.SelectedValue as string ?? _selectedExampleFile;
            _loading = false;
        }

        /// <summary>
        /// Fills the combobox with example files.
        /// </summary>
        private void FillList()
        {
            cbFiles.DisplayMember = "Label";
            cbFiles.ValueMember = "Id";
            cbFiles.DataSource = ExampleFiles.Select(f => new { Id = f, Label = Path.GetFileName(f) }).ToList();
        }

        private void cbFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loading) return;

            // Goes through the property setter, which writes only paths that are in the list.
            SelectedExampleFile = cbFiles.SelectedValue as string;
            // The event carries the path from SelectedValue, not the displayed file name.
            OnSelectedExampleFileChanged?.Invoke(this, new StringEventArgs { Text = cbFiles.SelectedValue as string });
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Stops at the first entry. Changing the index raises SelectedIndexChanged, so the
            // host is notified as with a manual pick.
            if (ExampleFiles.Any() && cbFiles.SelectedIndex > 0)
            {
                cbFiles.SelectedIndex--;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Stops at the last entry. With three files and index 2, the index stays at 2.
            if (ExampleFiles.Any() && cbFiles.SelectedIndex < ExampleFiles.Count - 1)
            {
                cbFiles.SelectedIndex++;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ucExampleFileSelection));
            tpnlPDFProperties = new TableLayoutPanel();
            lblInfoLeft = new Label();
            lblInfoTop = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            btnNext = new Button();
            cbFiles = new ComboBox();
            btnPrev = new Button();
            tpnlPDFProperties.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            // tpnlPDFProperties
            resources.ApplyResources(tpnlPDFProperties, "tpnlPDFProperties");
            tpnlPDFProperties.Controls.Add(lblInfoLeft, 0, 1);
            tpnlPDFProperties.Controls.Add(lblInfoTop, 1, 0);
            tpnlPDFProperties.Controls.Add(tableLayoutPanel1, 1, 1);
            tpnlPDFProperties.Name = "tpnlPDFProperties";

            // lblInfoLeft
            resources.ApplyResources(lblInfoLeft, "lblInfoLeft");
            lblInfoLeft.ForeColor = SystemColors.ControlText;
            lblInfoLeft.Name = "lblInfoLeft";

            // lblInfoTop
            resources.ApplyResources(lblInfoTop, "lblInfoTop");
            lblInfoTop.ForeColor = SystemColors.ControlText;
            lblInfoTop.Name = "lblInfoTop";

            // tableLayoutPanel1
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(btnNext, 2, 0);
            tableLayoutPanel1.Controls.Add(cbFiles, 1, 0);
            tableLayoutPanel1.Controls.Add(btnPrev, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";

            // btnNext
            resources.ApplyResources(btnNext, "btnNext");
            btnNext.Image = Resources.arrowhead_right;
            btnNext.Name = "btnNext";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;

            // cbFiles
            resources.ApplyResources(cbFiles, "cbFiles");
            cbFiles.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFiles.FormattingEnabled = true;
            cbFiles.Name = "cbFiles";
            cbFiles.SelectedIndexChanged += cbFiles_SelectedIndexChanged;

            // btnPrev
            resources.ApplyResources(btnPrev, "btnPrev");
            btnPrev.Image = Resources.arrowhead_left;
            btnPrev.Name = "btnPrev";
            btnPrev.UseVisualStyleBackColor = true;
            btnPrev.Click += btnPrev_Click;

            // ucExampleFileSelection
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(tpnlPDFProperties);
            DoubleBuffered = true;
            Name = "ucExampleFileSelection";

            tpnlPDFProperties.ResumeLayout(false);
            tpnlPDFProperties.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
