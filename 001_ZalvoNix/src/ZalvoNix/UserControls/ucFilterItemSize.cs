/*
 * Edits a file size as a whole number plus a unit chosen from a drop-down. The unit list is bound
 * only the first time FileSizeValue is assigned; until then the getter returns a default
 * FileSizeValue.
 */
using PDFShared.Classes;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls
{
    public partial class ucFilterItemSize : UserControl
    {
        public FileSizeValue FileSizeValue
        {
            get
            {
                if (cbFileSizeUnit.DataSource == null)
                {
                    return new FileSizeValue();
                }

                // The decimal spinner value is cast to int, dropping any fraction.
                return new FileSizeValue()
                {
                    Unit = (FileSizeValue.Units)cbFileSizeUnit.SelectedValue,
                    Value = (int)udSize.Value
                };
            }
            set
            {
                if (cbFileSizeUnit.DataSource == null)
                {
                    this.SetupControls();
                }

                cbFileSizeUnit.SelectedValue = value.Unit;
                // Throws if the value lies outside the spinner's range; the designer sets its
                // Maximum to 1000000.
                udSize.Value = value.Value;
            }
        }


        public ucFilterItemSize()
        {
            InitializeComponent();

            // Wheel events are marked handled so scrolling over the list cannot change the unit.
            cbFileSizeUnit.MouseWheel += (o, e) => (e as HandledMouseEventArgs).Handled = true;
        }

        private void SetupControls()
        {
            cbFileSizeUnit.DisplayMember = "Label";
            cbFileSizeUnit.ValueMember = "Id";

            cbFileSizeUnit.DataSource = Enum.GetValues(typeof(FileSizeValue.Units))
                .Cast<FileSizeValue.Units>()
                .Select(p => new { Id = p, Label = p.ToString() })
                .ToList();
        }
    }
}
