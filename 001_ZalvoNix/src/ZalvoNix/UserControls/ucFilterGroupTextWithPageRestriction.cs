/*
 * Groups a "contains" text item, a "does not contain" text item and a page range restriction
 * editor under one group box caption, passing their properties straight through. On Load, outside
 * the designer, it subscribes to each child's OnChange and re-raises it as its own OnChange, so a
 * host needs only one handler for all three. IsValid checks both texts before they are applied. It
 * first tests placeholder syntax, then shows a notice about * and ? once, remembering in the saved
 * settings that it was shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Classes;
using PDFShared.Classes;

namespace ZalvoNix.UserControls
{
    public partial class ucFilterGroupTextWithPageRestriction : UserControl
    {
        public ucFilterGroupTextWithPageRestriction()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event ausgelöst, sobald sich die Werte geändert haben
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public EventHandler OnChange { get; set; }

        /// <summary>
        /// Reads and writes the text of vwContains; FilterTextDNC does the same for
        /// vwDoesNotContain.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string FilterTextC
        {
            get => vwContains.FilterText;
            set => vwContains.FilterText = value;
        }

        [System.ComponentModel.Browsable(false)]
        public string FilterTextDNC
        {
            get => vwDoesNotContain.FilterText;
            set => vwDoesNotContain.FilterText = value;
        }

        [System.ComponentModel.Browsable(false)]
        public PageRangeRestriction PageRangeRestriction
        {
            get => vwPageRangeRestriction.PageRangeRestriction;
            set => vwPageRangeRestriction.PageRangeRestriction = value;
        }

        /// <summary>
        /// Groupbox-Überschrift
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        public string FilterDescription
        {
            get => gbMain.Text;
            set => gbMain.Text = value;
        }

        /// <summary>
        /// Text des ItemTextuntzer den Caption, nach dem das Item sucht
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        public string FilterDescriptionC
        {
            get => vwContains.FilterDescription;
            set => vwContains.FilterDescription = value;
        }

        /// <summary>
        /// Text des ItemTextuntzer den Caption, nach dem das Item NICHT sucht
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        public string FilterDescriptionDNC
        {
            get => vwDoesNotContain.FilterDescription;
            set => vwDoesNotContain.FilterDescription = value;
        }

        private void ucFilterGroupText_Load(object sender, EventArgs e)
        {
            // In the designer no handlers are wired. Because wiring happens on Load, changes made
            // to the children before Load are not relayed.
            if (DesignMode) return;

            // Each child's change is funnelled into ValuesChanged, so the host's handler sees this
            // control as the sender, not the child.
            vwContains.OnChange += (se, ea) => ValuesChanged();
            vwDoesNotContain.OnChange += (se, ea) => ValuesChanged();
            vwPageRangeRestriction.OnChange += (se, ea) => ValuesChanged();
        }

        /// <summary>
        /// Sets both item captions in one call, with the same effect as assigning
        /// FilterDescriptionC and FilterDescriptionDNC.
        /// </summary>
        public void ChangeItemTextDescription(string labelForContains, string labelForDoesNotContain)
        {
            vwContains.FilterDescription = labelForContains;
            vwDoesNotContain.FilterDescription = labelForDoesNotContain;
        }

        /// <summary>
        /// Prüft, ob die Werte ohne Fehler angewendet werden können.
        /// </summary>
        public bool IsValid(bool evaluateLeadingAndTrailingSpaces)
        {
            // Both texts must pass Filter.GetContainsValidPlaceHolders, and the
            // leading/trailing-space flag is passed through unchanged. On the first failure a
            // message naming this group's caption is shown and false is returned without further
            // checks.
            if (!Filter.GetContainsValidPlaceHolders(FilterTextC, evaluateLeadingAndTrailingSpaces) || !Filter.GetContainsValidPlaceHolders(FilterTextDNC, evaluateLeadingAndTrailingSpaces))
            {
                MessageBox.Show($"Filter \"{FilterDescription}\":{Environment.NewLine}{Environment.NewLine}{GlobalStrings.RegexUndEinfacherText}", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            string[] notSupported = { "*", "?" };


            // The notice depends on the settings flag. If "a*" is entered, the first call shows
            // the message, saves the flag and returns false. The next call returns true for the
            // same text.
            if (!App.Instance.Settings.MessageDisplayedPlaceholdersNotSupported && (notSupported.Any(p => FilterTextC.Contains(p)) || notSupported.Any(p => FilterTextDNC.Contains(p))))
            {
                MessageBox.Show($"Filter \"{FilterDescription}\":{Environment.NewLine}{Environment.NewLine}{GlobalStrings.PlatzhalterWerdenNichtUnterstützt}", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                App.Instance.Settings.MessageDisplayedPlaceholdersNotSupported = true;       //Setting speichern
                App.Instance.Settings.Save();

                return false;
            }
            return true;
        }



        private void ValuesChanged()
        {
            // With no subscriber nothing happens; EventArgs.Empty carries no detail of what
            // changed.
            OnChange?.Invoke(this, EventArgs.Empty);    //EventHandler auslösen
        }


    }
}
