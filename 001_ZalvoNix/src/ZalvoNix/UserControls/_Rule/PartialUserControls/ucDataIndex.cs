using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule.PartialUserControls
{
    /// <summary>
    /// An occurrence or page number counted from the beginning or the end.
    /// </summary>
    public class ucDataIndex : UserControl
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Dock = DockStyle.Fill };
        private readonly Label label = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly NumericUpDown number = new NumericUpDown { Minimum = 1, Maximum = 1000, Width = 60 };
        private readonly ComboBox relations = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private bool _useOccurrence = true;
        private bool _loading;

        public ucDataIndex()
        {
            panel.Controls.Add(label);
            panel.Controls.Add(number);
            panel.Controls.Add(relations);
            Controls.Add(panel);
            relations.DisplayMember = "Label";
            relations.ValueMember = "Id";
            relations.DataSource = Enum.GetValues(typeof(DataIndex.Relations)).Cast<DataIndex.Relations>()
                .Select(r => new { Id = r, Label = DataIndex.GetRelationDescription(r) }).ToList();
            number.ValueChanged += (s, e) => RaiseChange();
            relations.SelectedIndexChanged += (s, e) => RaiseChange();
        }

        public string LabelText { get => label.Text; set => label.Text = value; }

        [System.ComponentModel.Browsable(false)]
        public DataIndex Index
        {
            get => new DataIndex
            {
                UseOccurrence = _useOccurrence,
                Number = (int)number.Value,
                Relation = relations.SelectedValue is DataIndex.Relations r ? r : DataIndex.Relations.Begin
            };
            set
            {
                _loading = true;
                _useOccurrence = value.UseOccurrence;
                number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, value.Number));
                relations.SelectedValue = value.Relation;
                _loading = false;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public EventHandler OnChange { get; set; }

        /// <summary>
        /// Puts the label in front of the number.
        /// </summary>
        public void MoveLabelToFront()
        {
            panel.Controls.SetChildIndex(label, 0);
        }

        private void RaiseChange()
        {
            if (!_loading)
            {
                OnChange?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
