/*
 * Edits a search rule made of a phrase, a case-sensitivity toggle and an occurrence index, and
 * packs them into a DataSearch. Callers assign ExtensionUntil to load values and read it back to
 * get a fresh DataSearch built from the current control state. Edits in the text box, the toggle
 * or the index child are routed through ValueChanged and reported once through OnChange. The
 * shared _loading flag keeps those edits silent while values are being loaded.
 */
#region Usings

using System;
using PDFShared.Classes._Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalvoNix.UserControls._Rule.PartialUserControls;

#endregion

namespace ZalvoNix.UserControls._Rule
{
    public class ucAreaExtensionUntil : UserControl
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox tbSearchPhrase;
        private CheckBox chkCaseSensitive;
        private ucDataIndex vwDataIndex;

        /// <summary>
        /// Reading returns a new DataSearch each time, or an empty one in design mode. Writing
        /// raises _loading around the assignments so their change events do not reach OnChange,
        /// then resets the index label from GlobalStrings.
        /// </summary>
        [Browsable(false)]
        public DataSearch ExtensionUntil
        {
            get => DesignMode ? new DataSearch() : new DataSearch
            {
                Phrase = tbSearchPhrase.Text,
                CaseSensitive = chkCaseSensitive.Checked,
                Occurrence = vwDataIndex.Index
            };
            set
            {
                _loading = true;
                tbSearchPhrase.Text = value.Phrase;
                chkCaseSensitive.Checked = value.CaseSensitive;
                vwDataIndex.Index = value.Occurrence;
                vwDataIndex.LabelText = GlobalStrings.VorkommenNr;
                _loading = false;
            }
        }

        [Browsable(false)]  
        public EventHandler OnChange { get; set; }

        /// <summary>
        /// Starts true, so OnChange stays silent during InitializeComponent and until
        /// ExtensionUntil has been assigned once, because only the setter clears it.
        /// </summary>
        private bool _loading = true;

        public ucAreaExtensionUntil() => InitializeComponent();

        /// <summary>
        /// The label is moved to the front even in the designer. The index child's OnChange is
        /// hooked only at run time, so designer previews never raise this control's event.
        /// </summary>
        private void ucAreaExtenderUntil_Load(object sender, EventArgs e)
        {
            vwDataIndex.MoveLabelToFront();

            if (DesignMode)
            {
                return;
            }

            vwDataIndex.OnChange += ValueChanged;
        }

        private void tbSearchPhrase_TextChanged(object sender, EventArgs e) => ValueChanged(sender, e);

        private void chkCaseSensitive_CheckedChanged(object sender, EventArgs e) => ValueChanged(sender, e);

        /// <summary>
        /// All three inputs end here; the event is re-raised with this control as sender and empty
        /// args, so listeners cannot tell which input changed.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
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

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            chkCaseSensitive = new CheckBox();
            tbSearchPhrase = new TextBox();
            vwDataIndex = new ucDataIndex();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(chkCaseSensitive, 0, 0);
            tableLayoutPanel1.Controls.Add(tbSearchPhrase, 0, 0);
            tableLayoutPanel1.Controls.Add(vwDataIndex, 2, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(414, 44);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // chkCaseSensitive
            // 
            chkCaseSensitive.Appearance = Appearance.Button;
            chkCaseSensitive.AutoSize = true;
            chkCaseSensitive.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkCaseSensitive.Image = Properties.Resources.case_sensitive;
            chkCaseSensitive.ImeMode = ImeMode.NoControl;
            chkCaseSensitive.Location = new System.Drawing.Point(182, 2);
            chkCaseSensitive.Margin = new Padding(0, 2, 9, 2);
            chkCaseSensitive.Name = "chkCaseSensitive";
            chkCaseSensitive.Size = new System.Drawing.Size(26, 25);
            chkCaseSensitive.TabIndex = 50;
            chkCaseSensitive.Text = "   ";
            chkCaseSensitive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkCaseSensitive.UseVisualStyleBackColor = true;
            chkCaseSensitive.CheckedChanged += chkCaseSensitive_CheckedChanged;
            // 
            // tbSearchPhrase
            // 
            tbSearchPhrase.Location = new System.Drawing.Point(3, 3);
            tbSearchPhrase.Name = "tbSearchPhrase";
            tbSearchPhrase.Size = new System.Drawing.Size(176, 23);
            tbSearchPhrase.TabIndex = 0;
            tbSearchPhrase.TextChanged += tbSearchPhrase_TextChanged;
            // 
            // vwDataIndex
            //             
            vwDataIndex.AutoSize = true;
            vwDataIndex.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            vwDataIndex.BackColor = SystemColors.Window;
            vwDataIndex.Font = new Font("Segoe UI", 9F);
            vwDataIndex.Index = new DataIndex
            {
                Number = 1,
                Relation = DataIndex.Relations.Begin
            };
            vwDataIndex.LabelText = "Vorkommen Nr.:";
            vwDataIndex.Location = new Point(217, 0);
            vwDataIndex.Margin = new Padding(0);
            vwDataIndex.Name = "vwDataIndex";
            vwDataIndex.OnChange = null;
            vwDataIndex.Size = new Size(197, 44);
            vwDataIndex.TabIndex = 51;
            // 
            // ucAreaExtensionUntil
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.Window;
            Controls.Add(tableLayoutPanel1);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "ucAreaExtensionUntil";
            Size = new System.Drawing.Size(414, 44);
            Load += ucAreaExtenderUntil_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
