/*
 * Edits one filter text in a text box with a caption label and a link that opens a menu of tokens
 * to insert. Menu commands build a token string and pass it to AddLogOperatorAsText, which picks
 * an insertion point near the caret, rewrites the text and places the caret. Every text change,
 * typed or programmatic, raises OnChange.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalvoNix.UserControls
{
    public partial class ucFilterItemText : UserControl
    {
        [System.ComponentModel.Browsable(false)]
        public EventHandler OnChange { get; set; }

        [System.ComponentModel.Browsable(false)]
        public string FilterText
        {
            get
            {
                return tbFilter.Text;
            }
            set
            {
                tbFilter.Text = value;
            }
        }

        [System.ComponentModel.Localizable(true)]
        public string FilterDescription
        {
            get
            {
                return lblFilterDescription.Text;
            }
            set
            {
                lblFilterDescription.Text = value;
            }
        }


        public ucFilterItemText()
        {
            InitializeComponent();
        }

        #region EVENTs
        #region Menu

        private void lblOp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the menu one pixel below the link's bottom edge.
            cmsLogOperators.Show(lblOp, 0, lblOp.Height + 1);
        }

        private void tmiLogOperatorsAnd_Click(object sender, EventArgs e)
        {
            AddLogOperatorAsText("<" + GlobalStrings.UND + ">");
        }

        private void tmiLogOperatorsOr_Click(object sender, EventArgs e)
        {
            AddLogOperatorAsText("<" + GlobalStrings.ODER + ">");
        }

        private void tmiRegex_Click(object sender, EventArgs e)
        {
            AddLogOperatorAsText(string.Format("<{0}><{1}>",
                Filter.Placeholders.BeginOfRegex,
                Filter.Placeholders.EndOfRegex));
        }

        private void tmiNumberRange_Click(object sender, EventArgs e)
        {
            // Doubled braces are format escapes, so the inserted token contains a literal
            // {1960,2100}.
            AddLogOperatorAsText(string.Format("<{0}{{1960,2100}}>", Filter.Placeholders.NumberRange));
        }

        private void AddLogOperatorAsText(string op)
        {
            var insertedText = op;

            var startpos = tbFilter.SelectionStart;

            // A caret at position 0 is treated as the end of the text, so tokens cannot be
            // inserted at the very start this way.
            if (startpos == 0)
            {
                startpos = tbFilter.Text.Length;
            }

            var next = tbFilter.Text.IndexOf("<", startpos);
            var end = tbFilter.Text.IndexOf(">", startpos);

            // If a > follows the caret with no < after it, the caret is inside a token and the
            // insertion moves past it: for ab<UND>cd with the caret at 4, next is -1 and end is 6,
            // so the token goes in at 7. When a < follows that >, the token goes in just before
            // that <. When < comes first, or no > follows, the caret position is kept.
            if (end > -1)
            {
                if (next != -1 && end < next)
                {
                    startpos = next;
                }
                else if (next == -1)
                {
                    startpos = end + 1;
                }
            }

            tbFilter.Text = tbFilter.Text.Insert(startpos, insertedText);

            // For the regex pair the caret lands between its two tokens, after the opening one.
            if (op.Contains(Filter.Placeholders.BeginOfRegex.ToString()))
            {
                tbFilter.SelectionStart = startpos + string.Format("<{0}>", Filter.Placeholders.BeginOfRegex).Length;
            }
            else
            {
                tbFilter.SelectionStart = startpos + insertedText.Length;
            }
        }

        #endregion

        private void lblOp_MouseUp(object sender, MouseEventArgs e)
        {
            tbFilter.Focus();
        }
        /// <summary>
        /// Fires for programmatic FilterText writes and token inserts as well as for typing.
        /// </summary>
        private void tbFilter_TextChanged(object sender, EventArgs e)
        {
            OnChange?.Invoke(this, EventArgs.Empty);
        }

        private void cmsLogOperators_Opening(object sender, CancelEventArgs e)
        {
            // Rebuilt on every opening, so lists added in the options dialog appear the next time
            // the menu opens.
            tmiList.DropDownItems.Clear();

            Options.Instance.DynamicQueryLists.Items.ForEach((list) =>
            {
                var tmi = tmiList.DropDownItems.Add(list.Name);

                tmi.Tag = list.Name;
                tmi.Click += (se, ea) =>
                {
                    this.AddLogOperatorAsText(string.Format("<{0}{{{1}}}>", Filter.Placeholders.EntryFromList, list.Name));
                };
            });

            // The "-" entry becomes a separator before the entry that opens the options dialog.
            tmiList.DropDownItems.Add("-");

            tmiList.DropDownItems.Add(GlobalStrings.ListenVerwalten + "...").Click += (se, ea) =>
            {
                using (var frm = new frmOptions() { SelectedPage = frmOptions.Pages.DynamicQueryLists })
                {
                    frm.ShowDialog();
                }
            };
        }

        #endregion
    }
}
