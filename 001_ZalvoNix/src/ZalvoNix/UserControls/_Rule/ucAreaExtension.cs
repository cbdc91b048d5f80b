/*
 * Edits a DataAreaExtension. A drop-down picks the extension type and shows either the by-units
 * editor or the keyword editor beside it. Setting Extension rebinds the list and pushes values
 * into the child editors while change notifications are muted. Reading Extension builds a fresh
 * object from the current selections. Edits in the drop-down or in either child editor reach the
 * host through OnChange.
 */
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule
{
    /// <summary>
    /// Displays the controls for configuring an extender.
    /// </summary>
    public class ucAreaExtension : UserControl
    {
        #region public properties

        [Browsable(false)]
        public DataAreaExtension Extension
        {
            // Each call returns a new object, so changing the result does not change the control.
            // In the designer it returns a default instance without reading the child controls.
            get
            {
                if(DesignMode)
                {
                    return new DataAreaExtension();
                }

                return new DataAreaExtension()
                {
                    Type = (DataAreaExtension.Types)cbTypes.SelectedValue,
                    ExtensionBy = vwExtensionBy.ExtensionBy,
                    ExtensionUntil = vwExtensionUntil.ExtensionUntil
                };
            }
            set
            {
                // _loading mutes OnChange while the list is rebound and values are assigned,
                // because those assignments raise the combo box's SelectedIndexChanged handler.
                _loading = true;
                // The list must be bound before SelectedValue can select the stored type.
                FillList(value);
                cbTypes.SelectedValue = value.Type;
                vwExtensionBy.ExtensionBy = value.ExtensionBy;
                vwExtensionUntil.ExtensionUntil = value.ExtensionUntil;
                _loading = false;
            }
        }

        [Browsable(false)]
        public EventHandler OnChange { get; set; }
        #endregion

        #region private properties
        /// <summary>
        /// Starts true, so nothing is reported before the first Extension assignment finishes.
        /// </summary>
        private bool _loading = true;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private ComboBox cbTypes;
        private ucAreaExtensionBy vwExtensionBy;
        private ucAreaExtensionUntil vwExtensionUntil;
        #endregion

        #region constructor
        public ucAreaExtension()
        {
            InitializeComponent();
        }
        #endregion

        #region private events
        /// <summary>
        /// The child OnChange delegates are chained here because InitializeComponent sets them to
        /// null. This step is skipped in the designer.
        /// </summary>
        private void ucAreaExtender_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            vwExtensionBy.OnChange += ValueChanged;
            vwExtensionUntil.OnChange += ValueChanged;
        }
        /// <summary>
        /// Shows the by-units editor only for By and the keyword editor only for the two UpTo
        /// types; any other type hides both. This handler also runs when the list is rebound, and
        /// _loading keeps ValueChanged silent then.
        /// </summary>
        private void cbTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var type = (DataAreaExtension.Types)cbTypes.SelectedValue;
            vwExtensionBy.Visible = type == DataAreaExtension.Types.By;
            vwExtensionUntil.Visible = type == DataAreaExtension.Types.UpToBeforeKeyword || type == DataAreaExtension.Types.UpToBehindKeyword;

            ValueChanged(this, EventArgs.Empty);
        }
        #endregion

        #region private methods
        private void FillList(DataAreaExtension extender)
        {
            // DisplayMember and ValueMember are set before DataSource, so each item shows its
            // Label and SelectedValue yields the enum value stored in Id.
            cbTypes.DisplayMember = "Label";
            cbTypes.ValueMember = "Id";
            cbTypes.DataSource = Enum.GetValues(typeof(DataAreaExtension.Types)).Cast<DataAreaExtension.Types>().Select(t => new
            {
                Id = t,
                Label = DataAreaExtension.GetTypeDescription(t)
            }).ToList();
        }

        #endregion

        /// <summary>
        /// Single path for change notifications. It reports this control as the sender, not the
        /// inner control that changed.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                OnChange?.Invoke(this, EventArgs.Empty);
            }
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbTypes = new System.Windows.Forms.ComboBox();
            this.vwExtensionBy = new ZalvoNix.UserControls._Rule.ucAreaExtensionBy();
            this.vwExtensionUntil = new ZalvoNix.UserControls._Rule.ucAreaExtensionUntil();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.cbTypes, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.vwExtensionBy, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.vwExtensionUntil, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(894, 29);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cbTypes
            // 
            this.cbTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypes.FormattingEnabled = true;
            this.cbTypes.Location = new System.Drawing.Point(3, 3);
            this.cbTypes.Name = "cbTypes";
            this.cbTypes.Size = new System.Drawing.Size(195, 23);
            this.cbTypes.TabIndex = 0;
            this.cbTypes.SelectedIndexChanged += new System.EventHandler(this.cbTypes_SelectedIndexChanged);
            // 
            // vwExtensionBy
            // 
            this.vwExtensionBy.AutoSize = true;
            this.vwExtensionBy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwExtensionBy.BackColor = System.Drawing.SystemColors.Window;
            this.vwExtensionBy.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwExtensionBy.Location = new System.Drawing.Point(201, 0);
            this.vwExtensionBy.Margin = new System.Windows.Forms.Padding(0);
            this.vwExtensionBy.Name = "vwExtensionBy";
            this.vwExtensionBy.OnChange = null;
            this.vwExtensionBy.Size = new System.Drawing.Size(175, 29);
            this.vwExtensionBy.TabIndex = 1;
            // 
            // vwExtensionUntil
            // 
            this.vwExtensionUntil.AutoSize = true;
            this.vwExtensionUntil.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vwExtensionUntil.BackColor = System.Drawing.SystemColors.Window;
            this.vwExtensionUntil.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwExtensionUntil.Location = new System.Drawing.Point(376, 0);
            this.vwExtensionUntil.Margin = new System.Windows.Forms.Padding(0);
            this.vwExtensionUntil.Name = "vwExtensionUntil";
            this.vwExtensionUntil.OnChange = null;
            this.vwExtensionUntil.Size = new System.Drawing.Size(518, 29);
            this.vwExtensionUntil.TabIndex = 2;
            // 
            // ucAreaExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ucAreaExtension";
            this.Size = new System.Drawing.Size(894, 29);
            this.Load += new System.EventHandler(this.ucAreaExtender_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
