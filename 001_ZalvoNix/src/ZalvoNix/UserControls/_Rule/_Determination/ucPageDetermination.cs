/*
 * Lets the user pick how a rule finds its page, either by page number or by keyword search, and
 * builds a DataPageDetermination from those choices. Setting Determination refills the type list,
 * selects the stored type, shows only the matching editor and loads both editors. Edits in the
 * combo box or either child editor pass through ValueChanged and reach the host through OnChange.
 * The _loading flag suppresses OnChange while values are being loaded. Set TextDetermination
 * before Determination, because only FillLists reads it.
 */
using ZalvoNix.Classes;
using ZalvoNix.UserControls._Rule.DeterminationByKeyword;
using ZalvoNix.UserControls._Rule.PartialUserControls;
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule._Determination
{
    /// <summary>
    /// User control for defining how to determine which page to check for a rule.
    /// </summary>
    public class ucPageDetermination : UserControl
    {
        private IContainer components;
        private TableLayoutPanel tpnlPageDetermination;
        private ucDataIndex vwPageIndex;
        private TableLayoutPanel tpnlMethod;
        private Label label2;
        private ComboBox cbTypes;
        private ucDataSearch vwPageSearch;

        public ucPageDetermination()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts true, so no OnChange is raised until the first Determination assignment has
        /// finished loading.
        /// </summary>
        private bool _loading = true;

        /// <summary>
        /// Gets or sets the page determination configuration.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DataPageDetermination Determination
        {
            get
            {
                // The designer gets an empty object because the child editors hold no real values
                // at design time.
                if (DesignMode)
                    return new DataPageDetermination();

                return new DataPageDetermination
                {
                    Type = cbTypes.SelectedValue as DataPageDetermination.Types? ?? default(DataPageDetermination.Types),
                    Index = vwPageIndex.Index,
                    Search = vwPageSearch.Search
                };
            }
            set
            {
                _loading = true;
                // The type list is rebuilt on every set, so a changed TextDetermination takes
                // effect here.
                FillLists();

                cbTypes.SelectedValue = value.Type;
                // Called directly so the visibility is also updated when the selected index stays
                // the same and SelectedIndexChanged does not fire.
                UpdateControlVisibility();

                vwPageIndex.Index = value.Index;
                vwPageIndex.LabelText = GlobalStrings.SeiteNr;
                vwPageSearch.Search = value.Search;

                _loading = false;
            }
        }

        /// <summary>
        /// Gets or sets the text determination mode (0=Standard, 1=OCR).
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DataDetermination.TextDeterminations TextDetermination { get; set; } = DataDetermination.TextDeterminations.Keyword;

        private void ucPageDetermination_Load(object sender, System.EventArgs e)
        {
            // Subscribe to child control change events
            vwPageIndex.OnChange += ValueChanged;
            vwPageSearch.OnChange += ValueChanged;
        }

        /// <summary>
        /// Moves the occurrence info to the right side of the control.
        /// </summary>
        public void MoveOccurenceInfoToRight()
        {
            vwPageSearch.MoveOccurenceInfoToRight();
        }

        /// <summary>
        /// Fills the combo box with the available determination types.
        /// </summary>
        private void FillLists()
        {
            cbTypes.DisplayMember = "Label";
            cbTypes.ValueMember = "Id";

            // In Position mode the enum's default member is left out of the list. Every other mode
            // lists all members.
            if (TextDetermination == DataDetermination.TextDeterminations.Position)
            {
                cbTypes.DataSource = Enum.GetValues(typeof(DataPageDetermination.Types))
                    .Cast<DataPageDetermination.Types>()
                    .Except(new[] { default(DataPageDetermination.Types) })
                    .Select(t => new { Id = t, Label = DataPageDetermination.GetTypeDescription(DataDetermination.Sources.DocumentText, t) })
                    .ToList();
            }
            else
            {
                cbTypes.DataSource = Enum.GetValues(typeof(DataPageDetermination.Types))
                    .Cast<DataPageDetermination.Types>()
                    .Select(t => new { Id = t, Label = DataPageDetermination.GetTypeDescription(DataDetermination.Sources.DocumentText, t) })
                    .ToList();
            }
        }

        private void cbTypes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateControlVisibility();
            ValueChanged(sender, e);
        }

        private void UpdateControlVisibility()
        {
            var type = cbTypes.SelectedValue as DataPageDetermination.Types? ?? default(DataPageDetermination.Types);
            vwPageIndex.Visible = type == DataPageDetermination.Types.Index;
            // Any type other than Index or Keyword hides both editors.
            vwPageSearch.Visible = type == DataPageDetermination.Types.Keyword;
        }

        private void ValueChanged(object sender, System.EventArgs e)
        {
            // A change made during loading is dropped rather than queued, so the host only hears
            // about edits made after loading has finished.
            if (!_loading)
                OnChange?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the event handler for value changes.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.EventHandler OnChange { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ucPageDetermination));
            tpnlPageDetermination = new TableLayoutPanel();
            vwPageIndex = new ucDataIndex();
            tpnlMethod = new TableLayoutPanel();
            label2 = new Label();
            cbTypes = new ComboBox();
            vwPageSearch = new ucDataSearch();
            tpnlPageDetermination.SuspendLayout();
            tpnlMethod.SuspendLayout();
            SuspendLayout();

            // tpnlPageDetermination
            resources.ApplyResources(tpnlPageDetermination, "tpnlPageDetermination");
            tpnlPageDetermination.Controls.Add(vwPageIndex, 1, 0);
            tpnlPageDetermination.Controls.Add(tpnlMethod, 0, 0);
            tpnlPageDetermination.Controls.Add(vwPageSearch, 2, 0);
            tpnlPageDetermination.Name = "tpnlPageDetermination";

            // vwPageIndex
            resources.ApplyResources(vwPageIndex, "vwPageIndex");
            vwPageIndex.BackColor = SystemColors.Window;
            vwPageIndex.LabelText = "Seite Nr.:";
            vwPageIndex.Name = "vwPageIndex";
            vwPageIndex.OnChange = null;

            // tpnlMethod
            resources.ApplyResources(tpnlMethod, "tpnlMethod");
            tpnlMethod.Controls.Add(label2, 0, 0);
            tpnlMethod.Controls.Add(cbTypes, 0, 1);
            tpnlMethod.Name = "tpnlMethod";

            // label2
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";

            // cbTypes
            resources.ApplyResources(cbTypes, "cbTypes");
            cbTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTypes.FormattingEnabled = true;
            cbTypes.Name = "cbTypes";
            cbTypes.SelectedIndexChanged += cbTypes_SelectedIndexChanged;

            // vwPageSearch
            resources.ApplyResources(vwPageSearch, "vwPageSearch");
            vwPageSearch.BackColor = SystemColors.Window;
            vwPageSearch.Name = "vwPageSearch";
            vwPageSearch.OnChange = null;

            // ucPageDetermination
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(tpnlPageDetermination);
            DoubleBuffered = true;
            Name = "ucPageDetermination";
            Load += ucPageDetermination_Load;

            tpnlPageDetermination.ResumeLayout(false);
            tpnlPageDetermination.PerformLayout();
            tpnlMethod.ResumeLayout(false);
            tpnlMethod.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
