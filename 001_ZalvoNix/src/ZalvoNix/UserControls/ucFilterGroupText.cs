/*
 * Groups a contains and a does-not-contain text filter item under a captioned group box, passing
 * caption, labels and texts straight to the child controls instead of storing them. After Load, a
 * text change in either child is forwarded through ValuesChanged to this control's OnChange.
 * IsValid checks both texts and reports the first problem it finds in a message box.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls
{
    public partial class ucFilterGroupText : UserControl
    {
        /// <summary>
        /// A delegate property, not an event, so assigning it with = replaces any handlers added
        /// earlier.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public EventHandler OnChange { get; set; }

        /// <summary>
        /// Reads and writes the contains item's text box; a write after Load also raises OnChange
        /// through that child.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string FilterTextC
        {
            get
            {
                return vwContains.FilterText;
            }
            set
            {
                vwContains.FilterText = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string FilterTextDNC
        {
            get
            {
                return vwDoesNotContain.FilterText;
            }
            set
            {
                vwDoesNotContain.FilterText = value;
            }
        }

        [System.ComponentModel.Localizable(true)]
        public string FilterDescription
        {
            get
            {
                return gbMain.Text;
            }
            set
            {
                gbMain.Text = value;
            }
        }

        [System.ComponentModel.Localizable(true)]
        public string FilterDescriptionC
        {
            get
            {
                return vwContains.FilterDescription;
            }
            set
            {
                vwContains.FilterDescription = value;
            }
        }

        [System.ComponentModel.Localizable(true)]
        public string FilterDescriptionDNC
        {
            get
            {
                return vwDoesNotContain.FilterDescription;
            }
            set
            {
                vwDoesNotContain.FilterDescription = value;
            }
        }


        public ucFilterGroupText()
        {
            InitializeComponent();
        }

        #region EVENTs

        private void ucFilterGroupText_Load(object sender, EventArgs e)
        {
            // In the designer no forwarding is wired, so the design surface never runs
            // ValuesChanged.
            if (DesignMode) { return; }

            // Handlers are attached on Load, so text set before the control loads does not raise
            // OnChange.
            vwContains.OnChange += (se, ea) => { ValuesChanged(); };
            vwDoesNotContain.OnChange += (se, ea) => { ValuesChanged(); };
        }

        #endregion

        #region METHODs

        public void ChangeItemTextDescription(string labelForContains, string labelForDoesNotContain)
        {
            vwContains.FilterDescription = labelForContains;
            vwDoesNotContain.FilterDescription = labelForDoesNotContain;
        }

        /// <summary>
        /// Returns false after a message when either text fails the placeholder check, or, while
        /// the settings flag is unset, when either text holds * or ?; otherwise true. The wildcard
        /// notice appears once: it sets and saves the flag, so later calls no longer reject * or ?.
        /// </summary>
        public bool IsValid(bool evaluateLeadingAndTrailingSpaces)
        {
            if (!PDFShared.Classes.Filter.GetContainsValidPlaceHolders(FilterTextC, evaluateLeadingAndTrailingSpaces)
                    || !PDFShared.Classes.Filter.GetContainsValidPlaceHolders(FilterTextDNC, evaluateLeadingAndTrailingSpaces))
            {
                MessageBox.Show(
                    string.Format("Filter \"{0}\":", FilterDescription) + Environment.NewLine + Environment.NewLine
                    + GlobalStrings.RegexUndEinfacherText, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (!App.Instance.Settings.MessageDisplayedPlaceholdersNotSupported)
            {
                string[] ns = { "*", "?" };

                if (ns.Any(p => FilterTextC.Contains(p)) || ns.Any(p => FilterTextDNC.Contains(p)))
                {
                    MessageBox.Show(
                    string.Format("Filter \"{0}\":", FilterDescription) + Environment.NewLine + Environment.NewLine
                    + GlobalStrings.PlatzhalterWerdenNichtUnterstützt, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    App.Instance.Settings.MessageDisplayedPlaceholdersNotSupported = true;
                    App.Instance.Settings.Save();

                    return false;
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Raises OnChange with this group as sender, not the child item, so subscribers see one
        /// source for both texts.
        /// </summary>
        private void ValuesChanged()
        {
            OnChange?.Invoke(this, EventArgs.Empty);
        }
    }
}
