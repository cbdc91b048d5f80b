/*
 * Edits a profile's print settings. SetControlValues loads a PagePrintSettings into the print
 * dialog's printer settings, a held page range, two checkboxes, a size-mode list and a scaling
 * box. GetControlValues writes them back. The printer button and the range button refresh the
 * labels after their dialogs. The scaling panel shows only while CustomScale is selected.
 */
using ZalvoNix.Forms;
using PDFShared.Classes;
using System;
using System.Linq;
using System.Windows.Forms;
using static PDFShared.Classes.PagePrintSettings;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfilePrintSettings : UserControl
    {
        /// <summary>
        /// Only SetControlValues and an OK from the range dialog assign this. GetControlValues and
        /// UpdateLabels read its members, so SetControlValues must run first.
        /// </summary>
        private PageRange _pageRange;

        public ucProfilePrintSettings()
        {
            InitializeComponent();
        }

        private void btnSetMessagePrintSettings_Click(object sender, EventArgs e)
        {
            dlgPrint.ShowDialog();
            // The labels are refreshed whatever the dialog returns.
            UpdateLabels();
        }

        private void btnPrintRange_Click(object sender, EventArgs e)
        {
            using (frmProfilePageRange frm = new frmProfilePageRange())
            {
                // The form starts from the current range, and only OK replaces it. The using block
                // disposes the form either way.
                frm.SetPageRange(_pageRange);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _pageRange = frm.GetPageRange();
                    UpdateLabels();
                }
            }
        }

        public void GetControlValues(PagePrintSettings pagePrintSettings)
        {
            dlgPrint.PrinterSettings.PrintFileName = "Default";
            pagePrintSettings.AssignFromPageSettings(dlgPrint.PrinterSettings);
            // The range is copied member by member into the target's existing PageRange rather
            // than replacing that object.
            pagePrintSettings.PageRange.Range = _pageRange.Range;
            pagePrintSettings.PageRange.FromPage = _pageRange.FromPage;
            pagePrintSettings.PageRange.FromPageRelation = _pageRange.FromPageRelation;
            pagePrintSettings.PageRange.ToPage = _pageRange.ToPage;
            pagePrintSettings.PageRange.ToPageRelation = _pageRange.ToPageRelation;
            pagePrintSettings.AutoRotateOption = chkAutoRotatePages.Checked ? AutoRotateOptions.DoAutoRotate : AutoRotateOptions.DoNotAutoRotate;
            pagePrintSettings.AutoCenterOption = chkAutoCenterContent.Checked ? AutoCenterOptions.DoAutoCenter : AutoCenterOptions.DoNotAutoCenter;
            // An empty selection (a stored mode such as ManualScaling that the list leaves out)
            // keeps the stored mode.
            pagePrintSettings.PrintSizeModeOption = cbPrintSizeModeOptions.SelectedValue as PrintSizeModeOptions? ?? pagePrintSettings.PrintSizeModeOption;
            // The designer limits this box to 1–400, so the stored percentage stays in that range.
            pagePrintSettings.ScalingInPercent = (int)udMessageScaling.Value;
            pagePrintSettings.UsePrintersDefaultPrintSettings = chkUsePrintersDefaultPrintSettings.Checked;
        }

        public void SetControlValues(PagePrintSettings pagePrintSettings)
        {
            // The list is built only on the first call, while no DataSource is set yet.
            if (cbPrintSizeModeOptions.DataSource == null)
            {
                SetupComboBoxes();
            }

            pagePrintSettings.AssignToPrinterSettings(dlgPrint.PrinterSettings);
            pagePrintSettings.AssignToPageSettings(dlgPrint.PrinterSettings.DefaultPageSettings);
            dlgPrint.PrinterSettings.PrintFileName = "Default";

            _pageRange = pagePrintSettings.PageRange;

            chkAutoRotatePages.Checked = pagePrintSettings.AutoRotateOption == AutoRotateOptions.DoAutoRotate;
            chkAutoCenterContent.Checked = pagePrintSettings.AutoCenterOption == AutoCenterOptions.DoAutoCenter;

            cbPrintSizeModeOptions.SelectedIndexChanged += (o, e) => { UpdateControlVisibility(); };
            cbPrintSizeModeOptions.SelectedValue = pagePrintSettings.PrintSizeModeOption;

            // NumericUpDown throws ArgumentOutOfRangeException when the stored percentage lies
            // outside 1–400.
            udMessageScaling.Value = pagePrintSettings.ScalingInPercent;

            chkUsePrintersDefaultPrintSettings.Checked = pagePrintSettings.UsePrintersDefaultPrintSettings;

            UpdateLabels();
            UpdateControlVisibility();
        }

        private void UpdateControlVisibility()
        {
            // With no selection, the cast yields null, the comparison is false, and the panel is
            // hidden.
            tpnlScaling.Visible = cbPrintSizeModeOptions.SelectedValue as PrintSizeModeOptions? == PrintSizeModeOptions.CustomScale;
        }


        private void UpdateLabels()
        {
            lblPrinterName.Text = dlgPrint.PrinterSettings.PrinterName;
            lblRangeDetails1.Text = _pageRange.GetLine1();
            lblRangeDetails2.Text = _pageRange.GetLine2();
        }

        private void SetupComboBoxes()
        {
            // Each item carries the enum value as Id, so SelectedValue returns a boxed
            // PrintSizeModeOptions that the nullable casts elsewhere read. ManualScaling is left
            // out of the list.
            cbPrintSizeModeOptions.DisplayMember = "Label";
            cbPrintSizeModeOptions.ValueMember = "Id";
            cbPrintSizeModeOptions.DataSource = Enum.GetValues(typeof(PrintSizeModeOptions))
                .Cast<PrintSizeModeOptions>()
                .Except(new PrintSizeModeOptions[] { PrintSizeModeOptions.ManualScaling })
                .Select(p => new { Label = GetPrintSizeModeOptionsDescription(p), Id = p })
                .ToList();
        }
    }
}
