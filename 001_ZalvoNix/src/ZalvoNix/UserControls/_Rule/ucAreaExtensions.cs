/*
 * Edits how an area is extended in four directions and bundles the four settings into a
 * DataAreaExtensions. Each direction has its own ucAreaExtension child, with a label in the column
 * beside it. Change events from the children are funnelled into one OnChange. A shared _loading
 * flag mutes those events while values are being assigned.
 */
#region Usings

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes._Data;

#endregion

namespace ZalvoNix.UserControls._Rule
{
    public class ucAreaExtensions : UserControl
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private ucAreaExtension vwExtensionUpwards;
        private ucAreaExtension vwExtensionDownwards;
        private ucAreaExtension vwExtensionLeft;
        private ucAreaExtension vwExtensionRight;
        private Label lblDirectionDownwards;
        private Label lblDirectionUpwards;
        private Label lblDirectionRight;
        private Label lblDirectionLeft;

        /// <summary>
        /// The getter builds a new object from the four children, or an empty one in design mode.
        /// The setter mutes OnChange while it copies value.Left, Right, Upwards and Downwards into
        /// the matching children.
        /// </summary>
        [Browsable(false)]
        public DataAreaExtensions Extensions
        {
            get => DesignMode ? new DataAreaExtensions() : new DataAreaExtensions
            {
                Left = vwExtensionLeft.Extension,
                Right = vwExtensionRight.Extension,
                Upwards = vwExtensionUpwards.Extension,
                Downwards = vwExtensionDownwards.Extension
            };
            set
            {
                _loading = true;
                vwExtensionLeft.Extension = value.Left;
                vwExtensionRight.Extension = value.Right;
                vwExtensionUpwards.Extension = value.Upwards;
                vwExtensionDownwards.Extension = value.Downwards;
                _loading = false;
            }
        }

        [Browsable(false)]
        public EventHandler OnChange { get; set; }

        /// <summary>
        /// Starts true and is cleared only by the Extensions setter, so OnChange does not fire
        /// until that setter has run at least once.
        /// </summary>
        private bool _loading = true;

        public ucAreaExtensions() => InitializeComponent();

        /// <summary>
        /// Replaces the " - " placeholder labels with the texts from GetDirectionDescription and
        /// hooks all four children. Unlike ucAreaExtensionUntil, it has no DesignMode check.
        /// </summary>
        private void ucAreaExtenderGroup_Load(object sender, EventArgs e)
        {
            lblDirectionLeft.Text = DataAreaExtension.GetDirectionDescription(DataAreaExtension.Directions.Left);
            lblDirectionRight.Text = DataAreaExtension.GetDirectionDescription(DataAreaExtension.Directions.Right);
            lblDirectionUpwards.Text = DataAreaExtension.GetDirectionDescription(DataAreaExtension.Directions.Upwards);
            lblDirectionDownwards.Text = DataAreaExtension.GetDirectionDescription(DataAreaExtension.Directions.Downwards);
            vwExtensionLeft.OnChange += ValueChanged;
            vwExtensionRight.OnChange += ValueChanged;
            vwExtensionUpwards.OnChange += ValueChanged;
            vwExtensionDownwards.OnChange += ValueChanged;
        }

        /// <summary>
        /// Re-raises any child change with this control as sender and empty args, so the listener
        /// must read Extensions to see what changed.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (_loading) return;

            OnChange?.Invoke(this, EventArgs.Empty);
        }

        #region Designercode

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Column 0 holds the direction labels and column 1, which takes the remaining width, holds
        /// the editors in Left, Right, Upwards, Downwards row order. The fifth row has an absolute
        /// height of zero.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            lblDirectionDownwards = new Label();
            lblDirectionUpwards = new Label();
            lblDirectionRight = new Label();
            lblDirectionLeft = new Label();
            vwExtensionLeft = new ucAreaExtension();
            vwExtensionRight = new ucAreaExtension();
            vwExtensionUpwards = new ucAreaExtension();
            vwExtensionDownwards = new ucAreaExtension();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblDirectionDownwards, 0, 3);
            tableLayoutPanel1.Controls.Add(lblDirectionUpwards, 0, 2);
            tableLayoutPanel1.Controls.Add(lblDirectionRight, 0, 1);
            tableLayoutPanel1.Controls.Add(lblDirectionLeft, 0, 0);
            tableLayoutPanel1.Controls.Add(vwExtensionLeft, 1, 0);
            tableLayoutPanel1.Controls.Add(vwExtensionRight, 1, 1);
            tableLayoutPanel1.Controls.Add(vwExtensionUpwards, 1, 2);
            tableLayoutPanel1.Controls.Add(vwExtensionDownwards, 1, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            tableLayoutPanel1.Size = new Size(419, 116);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // lblDirectionDownwards
            // 
            lblDirectionDownwards.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lblDirectionDownwards.AutoSize = true;
            lblDirectionDownwards.Location = new Point(3, 87);
            lblDirectionDownwards.Name = "lblDirectionDownwards";
            lblDirectionDownwards.Size = new Size(18, 29);
            lblDirectionDownwards.TabIndex = 7;
            lblDirectionDownwards.Text = " - ";
            lblDirectionDownwards.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDirectionUpwards
            // 
            lblDirectionUpwards.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lblDirectionUpwards.AutoSize = true;
            lblDirectionUpwards.Location = new Point(3, 58);
            lblDirectionUpwards.Name = "lblDirectionUpwards";
            lblDirectionUpwards.Size = new Size(18, 29);
            lblDirectionUpwards.TabIndex = 6;
            lblDirectionUpwards.Text = " - ";
            lblDirectionUpwards.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDirectionRight
            // 
            lblDirectionRight.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lblDirectionRight.AutoSize = true;
            lblDirectionRight.Location = new Point(3, 29);
            lblDirectionRight.Name = "lblDirectionRight";
            lblDirectionRight.Size = new Size(18, 29);
            lblDirectionRight.TabIndex = 5;
            lblDirectionRight.Text = " - ";
            lblDirectionRight.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDirectionLeft
            // 
            lblDirectionLeft.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lblDirectionLeft.AutoSize = true;
            lblDirectionLeft.Location = new Point(3, 0);
            lblDirectionLeft.Name = "lblDirectionLeft";
            lblDirectionLeft.Size = new Size(18, 29);
            lblDirectionLeft.TabIndex = 4;
            lblDirectionLeft.Text = " - ";
            lblDirectionLeft.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // vwExtensionLeft
            //               
            vwExtensionLeft.AutoSize = true;
            vwExtensionLeft.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            vwExtensionLeft.BackColor = SystemColors.Window;
            vwExtensionLeft.Extension = new DataAreaExtension
            {
                Direction = DataAreaExtension.Directions.Left,
                ExtensionBy = new DataAreaExtensionBy { Number = 0, Unit = DataAreaExtensionBy.Units.Point },
                Type = DataAreaExtension.Types.By
            };
            vwExtensionLeft.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            vwExtensionLeft.Location = new Point(24, 0);
            vwExtensionLeft.Margin = new Padding(0);
            vwExtensionLeft.Name = "vwExtenderLeft";
            vwExtensionLeft.OnChange = null;
            vwExtensionLeft.Size = new Size(395, 29);
            vwExtensionLeft.TabIndex = 2;
            // 
            // vwExtensionRight
            //             
            vwExtensionRight.AutoSize = true;
            vwExtensionRight.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            vwExtensionRight.BackColor = SystemColors.Window;
            vwExtensionRight.Extension = new DataAreaExtension
            {
                Direction = DataAreaExtension.Directions.Left,
                ExtensionBy = new DataAreaExtensionBy { Number = 0, Unit = DataAreaExtensionBy.Units.Point },
                Type = DataAreaExtension.Types.By
            };
            vwExtensionRight.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            vwExtensionRight.Location = new Point(24, 29);
            vwExtensionRight.Margin = new Padding(0);
            vwExtensionRight.Name = "vwExtenderRight";
            vwExtensionRight.OnChange = null;
            vwExtensionRight.Size = new Size(395, 29);
            vwExtensionRight.TabIndex = 3;
            // 
            // vwExtenderUpwards
            //             
            vwExtensionUpwards.AutoSize = true;
            vwExtensionUpwards.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            vwExtensionUpwards.BackColor = SystemColors.Window;
            vwExtensionUpwards.Extension = new DataAreaExtension
            {
                Direction = DataAreaExtension.Directions.Left,
                ExtensionBy = new DataAreaExtensionBy { Number = 0, Unit = DataAreaExtensionBy.Units.Point },
                Type = DataAreaExtension.Types.By
            };
            vwExtensionUpwards.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            vwExtensionUpwards.Location = new Point(24, 58);
            vwExtensionUpwards.Margin = new Padding(0);
            vwExtensionUpwards.Name = "vwExtenderUpwards";
            vwExtensionUpwards.OnChange = null;
            vwExtensionUpwards.Size = new Size(395, 29);
            vwExtensionUpwards.TabIndex = 0;
            // 
            // vwExtenderDownwards
            //         
            vwExtensionDownwards.AutoSize = true;
            vwExtensionDownwards.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            vwExtensionDownwards.BackColor = SystemColors.Window;
            vwExtensionDownwards.Extension = new DataAreaExtension
            {
                Direction = DataAreaExtension.Directions.Left,
                ExtensionBy = new DataAreaExtensionBy { Number = 0, Unit = DataAreaExtensionBy.Units.Point },
                Type = DataAreaExtension.Types.By
            };
            vwExtensionDownwards.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            vwExtensionDownwards.Location = new Point(24, 87);
            vwExtensionDownwards.Margin = new Padding(0);
            vwExtensionDownwards.Name = "vwExtenderDownwards";
            vwExtensionDownwards.OnChange = null;
            vwExtensionDownwards.Size = new Size(395, 29);
            vwExtensionDownwards.TabIndex = 1;
            // 
            // ucAreaExtenderGroup
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.Window;
            Controls.Add(tableLayoutPanel1);
            DoubleBuffered = true;
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "ucAreaExtenderGroup";
            Size = new Size(419, 116);
            Load += ucAreaExtenderGroup_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
