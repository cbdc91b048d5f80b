/*
 * Lets the user edit a DataDetermination. Assigning Determination fills the three combo boxes from
 * their enums and selects the given values. Reading it builds a new DataDetermination from the
 * current state of the controls. Choosing a source shows only the matching panel and moves the
 * single example file selector between the PDF and file property containers. Edits raise OnChange,
 * and a source change also raises OnSourceChanged, but both are held back while _loading is true.
 */
using ZalvoNix.Classes;
using Newtonsoft.Json;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule
{
    public partial class ucRuleDetermination : UserControl
    {
        /// <summary>
        /// Write-only; the list is handed straight to the example file selector.
        /// </summary>
        [Browsable(false)]
        public List<string> ExampleFiles
        {
            set => vwExampleFileSelection.ExampleFiles = value;
        }

        [Browsable(false)]
        public PasswordManager PasswordManager { get; set; }

        /// <summary>
        /// Gets or sets the datadetermination.
        /// </summary>
        [Browsable(false)]
        public DataDetermination Determination
        {
            get
            {
                // In the designer the combo boxes have no data source, so casting SelectedValue
                // would fail; an empty DataDetermination is returned instead.
                if (DesignMode)
                {
                    return new DataDetermination();
                }

                // Keyword is read from rbtnKeyword alone, so any other state, including neither
                // button checked, gives Position. SelectedExampleFile is taken from the selector,
                // not from this control's own SelectedExampleFile property.
                return new DataDetermination()
                {
                    Source = (DataDetermination.Sources)cbSources.SelectedValue,
                    TextDetermination = rbtnKeyword.Checked ? DataDetermination.TextDeterminations.Keyword : DataDetermination.TextDeterminations.Position,

                    PDFProperty = (DataDetermination.PDFProperties)cbPDFProperties.SelectedValue,
                    FileProperty = (DataDetermination.FileProperties)cbFileProperties.SelectedValue,
                    CustomText = tbCustomData.Text,
                    SelectedExampleFile = vwExampleFileSelection.SelectedExampleFile
                };
            }
            set
            {
                // Setting data sources, selections and text below fires SelectedIndexChanged,
                // CheckedChanged and TextChanged. _loading keeps those handlers from calling
                // OnChange or OnSourceChanged until every value is in place, though panel
                // visibility is still updated.
                _loading = true;
                // The lists are rebuilt on every assignment, so each combo box holds all enum
                // values before a selection is made.
                FillLists();

                // SelectedValue is matched against the Id member of the bound items, which is the
                // enum value itself.
                cbSources.SelectedValue = value.Source;
                rbtnKeyword.Checked = value.TextDetermination == DataDetermination.TextDeterminations.Keyword;
                rbtnPosition.Checked = value.TextDetermination == DataDetermination.TextDeterminations.Position;

                cbPDFProperties.SelectedValue = value.PDFProperty;
                cbFileProperties.SelectedValue = value.FileProperty;

                tbCustomData.Text = value.CustomText;

                _loading = false;
            }
        }

        [Browsable(false)]
        public EventHandler OnChange { get; set; }

        [Browsable(false)]
        public EventHandler OnSourceChanged { get; set; }

        [Browsable(false)]
        public string SelectedExampleFile { get; set; } = "";

        /// <summary>
        /// Starts true so nothing is reported before the first Determination assignment; that
        /// setter leaves it false afterwards.
        /// </summary>
        private bool _loading = true;

        public ucRuleDetermination()
        {
            InitializeComponent();
        }

        public void UpdateControlEnablement(DataType dataType)
        {
            // Date and Number types disable the keyword/position choice, and every other type
            // enables it; for example, Number gives false for both buttons.
            rbtnPosition.Enabled = rbtnKeyword.Enabled = (dataType.Type != DataType.Types.Date && dataType.Type != DataType.Types.Number);
        }

        #region Events

        private void ucRuleDetermination_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            vwExampleFileSelection.LabelText = GlobalStrings.BeispieldateiFürVorschau;
            // Subscribed here rather than in the constructor so that it is skipped in design mode.
            vwExampleFileSelection.OnSelectedExampleFileChanged += (object se, StringEventArgs ea) => OnSelectedExampleFileChanged(ea.Text);
        }

        private void OnSelectedExampleFileChanged(string path)
        {
            SelectedExampleFile = path;
            ValuesChanged();
        }

        private void cbSources_SelectedIndexChanged(object sender, EventArgs e)
        {
            var source = (DataDetermination.Sources)cbSources.SelectedValue;

            // Each of the four sources named here shows its own panel, and a source matching none
            // of them hides all four.
            tpnlTextDeterminations.Visible = source == DataDetermination.Sources.DocumentText;
            tpnlPDFProperties.Visible = source == DataDetermination.Sources.PDFProperty;
            tpnlFileProperties.Visible = source == DataDetermination.Sources.FileProperty;
            tpnlCustomData.Visible = source == DataDetermination.Sources.CustomData;

            // A control has only one parent, so Add moves the one selector. For any source other
            // than PDFProperty, it ends up in the file-info container, which is hidden unless
            // FileProperty is chosen.
            if (tpnlPDFProperties.Visible)
            {
                pnlContainerMetadata.Controls.Add(vwExampleFileSelection);
            }
            else
            {
                pnlContainerFileInfo.Controls.Add(vwExampleFileSelection);
            }

            SourceChanged();
        }

        private void rbtnKeyword_CheckedChanged(object sender, EventArgs e)
        {
            ValuesChanged();
        }

        private void rbtnPosition_CheckedChanged(object sender, EventArgs e)
        {
            ValuesChanged();
        }

        private void cbPDFProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValuesChanged();
        }

        private void cbFileProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValuesChanged();
        }

        private void tbCustomData_TextChanged(object sender, EventArgs e)
        {
            ValuesChanged();
        }
        #endregion

        #region Helper
        /// <summary>
        /// Each list binds anonymous items in enum declaration order, with the enum value as Id and
        /// its description as Label.
        /// </summary>
        private void FillLists()
        {
            cbSources.DisplayMember = "Label";
            cbSources.ValueMember = "Id";
            cbSources.DataSource = Enum.GetValues(typeof(DataDetermination.Sources)).Cast<DataDetermination.Sources>()
                                       .Select(s => new { Id = s, Label = DataDetermination.GetSourceDescription(s) }).ToList();

            cbPDFProperties.DisplayMember = "Label";
            cbPDFProperties.ValueMember = "Id";
            cbPDFProperties.DataSource = Enum.GetValues(typeof(DataDetermination.PDFProperties)).Cast<DataDetermination.PDFProperties>()
                                                  .Select(s => new { Id = s, Label = DataDetermination.GetPDFPropertyDescription(s) }).ToList();

            cbFileProperties.DisplayMember = "Label";
            cbFileProperties.ValueMember = "Id";
            cbFileProperties.DataSource = Enum.GetValues(typeof(DataDetermination.FileProperties)).Cast<DataDetermination.FileProperties>()
                                                  .Select(s => new { Id = s, Label = DataDetermination.GetFilePropertyDescription(s) }).ToList();
        }

        private void ValuesChanged()
        {
            if (!_loading)
            {
                OnChange?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// On a source change OnChange is raised first, then OnSourceChanged, both under the same
        /// _loading check as ValuesChanged.
        /// </summary>
        private void SourceChanged()
        {
            if (!_loading)
            {
                OnChange?.Invoke(this, EventArgs.Empty);
                OnSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
