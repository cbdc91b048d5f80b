/*
 * Edits a DataAreaExtensionBy as a number plus a unit chosen from a drop-down. Setting ExtensionBy
 * rebinds the unit list and loads both values while OnChange is muted; reading it builds a new
 * object from the current inputs. Edits to either input are reported through OnChange once loading
 * has finished.
 */
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule
{
    /// <summary>
    /// Displays the controls for configuring an extension based on number of units.
    /// </summary>
    public class ucAreaExtensionBy : UserControl
    {
        #region public properties

        [Browsable(false)]
        public DataAreaExtensionBy ExtensionBy
        {
            // Number is the spin box value cast to int. In the designer a default instance is
            // returned.
            get
            {
                if (DesignMode)
                {
                    return new DataAreaExtensionBy();
                }

                return new DataAreaExtensionBy()
                {
                    Number = (int)udNumber.Value,
                    Unit = (DataAreaExtensionBy.Units)cbUnits.SelectedValue
                };
            }
            set
            {
                // OnChange is muted while the list and the values are assigned, because both
                // assignments raise the change handlers below.
                _loading = true;
                FillList(value);
                // The spin box accepts -5000 to 5000. NumericUpDown throws
                // ArgumentOutOfRangeException for any value outside that range.
                udNumber.Value = value.Number;
                cbUnits.SelectedValue = value.Unit;
                _loading = false;
            }
        }

        [Browsable(false)]
        public EventHandler OnChange { get; set; }
        #endregion

        #region private properties
        /// <summary>
        /// True until the first ExtensionBy assignment completes, so the initial binding raises no
        /// OnChange.
        /// </summary>
        private bool _loading = true;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private NumericUpDown udNumber;
        private ComboBox cbUnits;
        #endregion

        #region constructor
        public ucAreaExtensionBy()
        {
            InitializeComponent();
        }

        #endregion

        #region private methods

        private void FillList(DataAreaExtensionBy extenderBy)
        {
            cbUnits.DisplayMember = "Label";
            cbUnits.ValueMember = "Id";
            // Each item is an anonymous Id/Label pair. With ValueMember set to Id, SelectedValue
            // is the Units value itself, which the getter casts back.
            cbUnits.DataSource = Enum.GetValues(typeof(DataAreaExtensionBy.Units)).Cast<DataAreaExtensionBy.Units>().Select(u => new
            {
                Id = u,
                Label = DataAreaExtensionBy.GetUnitDescription(u)
            }).ToList();
        }

        #endregion

        private void udNumber_ValueChanged(object sender, EventArgs e)
        {
            ValueChanged(sender, e);
        }

        private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValueChanged(sender, e);
        }

        /// <summary>
        /// Raises OnChange with this control as the sender unless values are being loaded.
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
            this.udNumber = new System.Windows.Forms.NumericUpDown();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.udNumber, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbUnits, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(175, 29);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // udNumber
            // 
            this.udNumber.Location = new System.Drawing.Point(3, 3);
            this.udNumber.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.udNumber.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
            this.udNumber.Name = "udNumber";
            this.udNumber.Size = new System.Drawing.Size(64, 23);
            this.udNumber.TabIndex = 0;
            this.udNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.udNumber.ValueChanged += new System.EventHandler(this.udNumber_ValueChanged);
            // 
            // cbUnits
            // 
            this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnits.FormattingEnabled = true;
            this.cbUnits.Location = new System.Drawing.Point(73, 3);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(99, 23);
            this.cbUnits.TabIndex = 1;
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // ucAreaExtensionBy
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
            this.Name = "ucAreaExtensionBy";
            this.Size = new System.Drawing.Size(175, 29);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
