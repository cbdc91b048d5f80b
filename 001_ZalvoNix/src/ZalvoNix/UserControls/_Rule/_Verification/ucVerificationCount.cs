/*
 * Edits a NumberVerification as a comparison operator picked in a combo box plus one or two
 * whole-number values. The setter fills the combo box from the ComparisonOperators enum on first
 * use, loads the values and sets which inputs are visible. The getter builds a new
 * NumberVerification from the current inputs. User edits go through ValueChanged, which raises
 * OnChange only after the setter has cleared _loading.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Attributes;
using static PDFShared.Classes._Data.NumberVerification;

namespace ZalvoNix.UserControls._Rule._Verification
{
    public partial class ucVerificationCount : UserControl
    {
        /// <summary>
        /// Stays true until the setter finishes, so programmatic changes during loading raise no
        /// OnChange; this includes the combo box binding.
        /// </summary>
        private bool _loading = true;

        #region Public Properties

        [Browsable(false)]
        public PDFShared.Classes._Data.NumberVerification NumberVerification
        {
            get
            {
                // Before the setter binds the combo box, SelectedValue holds no enum to cast, so a
                // default NumberVerification is returned. The decimal values fit in an int because
                // both up-downs cap at 1,000,000.
                return cbComparisonType.DataSource == null ? new PDFShared.Classes._Data.NumberVerification() : 
                    new PDFShared.Classes._Data.NumberVerification
                    {
                        Operator = (ComparisonOperators)cbComparisonType.SelectedValue,
                        Value1 = (int)udValue1.Value,
                        Value2 = (int)udValue2.Value
                    };
            }
            set
            {
                _loading = true;

                // We need to setup up our controls if they're not already setup
                if (cbComparisonType.DataSource == null)
                {
                    SetupControls();
                }

                cbComparisonType.SelectedValue = value.Operator;
                // NumericUpDown throws ArgumentOutOfRangeException for a value outside its
                // Minimum..Maximum range.
                udValue1.Value = value.Value1;
                udValue2.Value = value.Value2;

                // Update our control visibility
                UpdateControlVisibility();

                _loading = false;
            }
        }

        // This will get set when used as a properties panel control
        [Browsable(false)]
        public EventHandler OnChange { get; set; }

        [Localizable(true)]
        public string FilterDescription
        {
            get
            {
                return lblDescription.Text;
            }
            set
            {
                lblDescription.Text = value;
            }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Marks mouse-wheel events on the combo box as handled, so scrolling over it leaves the
        /// operator unchanged.
        /// </summary>
        public ucVerificationCount()
        {
            InitializeComponent();

            // Handle mouse scroll
            cbComparisonType.MouseWheel += (o, e) => ((HandledMouseEventArgs)e).Handled = true;

            // Object Notifications
            cbComparisonType.SelectedIndexChanged += (o, e) => cbComparisonType_SelectedIndexChanged(o, e);
        }

        #endregion

        private void SetupControls()
        {
            cbComparisonType.DisplayMember = "Label";
            cbComparisonType.ValueMember = "Id";
            // ValueMember Id makes SelectedValue the enum value itself, which the getter and
            // UpdateControlVisibility cast back. Setting DataSource can raise
            // SelectedIndexChanged, and _loading keeps that from reaching OnChange.
            cbComparisonType.DataSource = Enum.GetValues(typeof(ComparisonOperators))
                .Cast<ComparisonOperators>()
                .Select(p => new { Id = p, Label = GetOperatorName(p) })
                .ToList();
        }
        
        /// <summary>
        /// None hides both inputs. Between shows udValue1, the "and" label and udValue2. Any other
        /// operator shows only udValue1.
        /// </summary>
        private void UpdateControlVisibility()
        {
            // If nothing is selected, we do not display the number up-downs
            udValue1.Visible = (ComparisonOperators)cbComparisonType.SelectedValue != ComparisonOperators.None;

            // The Between operator needs a second value
            udValue2.Visible = lblAnd.Visible = ((ComparisonOperators)cbComparisonType.SelectedValue == ComparisonOperators.Between);
        }

        /// <summary>
        /// Also fires when the setter assigns SelectedValue; visibility is updated then, while
        /// ValueChanged stays silent.
        /// </summary>
        private void cbComparisonType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlVisibility();
            ValueChanged();
        }

        private void udValue1_ValueChanged(object sender, EventArgs e)
        {
            ValueChanged();
        }

        private void udValue2_ValueChanged(object sender, EventArgs e)
        {
            ValueChanged();
        }

        private void ValueChanged()
        {
            if (!_loading)
            {
                OnChange?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
