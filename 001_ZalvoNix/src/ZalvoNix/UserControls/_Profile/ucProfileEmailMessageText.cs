/*
 * Edits the subject, message body and HTML flag of an email task and lets the user insert
 * placeholders from a context menu. SetControlValues has to run before IsValid or the link
 * handlers, because it fills _data with the profile's example files, extraction rules and password
 * manager, which the placeholder menu and the orphan check both read. Clicking a placeholders link
 * records the target text box, rebuilds the menu from _data and shows it under the link. Choosing
 * an item reaches InsertPropertyText through the callback given to PlaceholderMenuProvider.
 */
using ZalvoNix.Classes;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileEmailMessageText : UserControl
    {
        private PlaceholderMenuProvider _placeholderMenuProvider;
        /// <summary>
        /// The text box that receives the next inserted placeholder; it is set by whichever link
        /// was clicked last and stays null until then.
        /// </summary>
        private TextBox _selectedTextBox;
        private PDFShared.Classes._Data.Data _data = new PDFShared.Classes._Data.Data();

        public ucProfileEmailMessageText()
        {
            InitializeComponent();

            // The menu callback forwards the chosen item's text to InsertPropertyText; FillMenu
            // runs once here, while data-based items are merged in on each link click.
            _placeholderMenuProvider = new PlaceholderMenuProvider(cmsMain, (s, e) => InsertPropertyText(e.Text));
            _placeholderMenuProvider.FillMenu();
        }

        public void GetControlValues(TaskSettingsSendEmail taskSettings)
        {
            taskSettings.Subject = tbSubject.Text;
            taskSettings.Message = tbMessage.Text;
            taskSettings.SendHTMLMessage = chkSendHTMLMessage.Checked;
        }

        public void SetControlValues(Profile profile, TaskSettingsSendEmail taskSettings)
        {
            _data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
            _data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
            _data.PasswordManager = Serializer.GetObjectCopy(profile.General.PasswordManager);

            // Stored subject and message are passed through GetWithPlaceHoldersUpdated against the
            // current extraction rules before they are shown.
            tbSubject.Text = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(taskSettings.Subject, _data.ExtractionRules.Items);
            tbMessage.Text = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(taskSettings.Message, _data.ExtractionRules.Items);
            chkSendHTMLMessage.Checked = taskSettings.SendHTMLMessage;
        }

        public bool IsValid()
        {
            bool rc = true;

            // Because the message check also tests rc, it runs only when the subject passed, so at
            // most one message box appears per call.
            if (rc && !string.IsNullOrWhiteSpace(tbSubject.Text))
            {
                var orphanedPlaceHolders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(tbSubject.Text, _data.ExtractionRules.Items);
                if (orphanedPlaceHolders != null && orphanedPlaceHolders.Any())
                {
                    rc = false;

                    MessageBox.Show(global::ZalvoNix.GlobalStrings.FolgendePlatzhalterSindVerwaist + Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, orphanedPlaceHolders), GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            if (rc && !string.IsNullOrWhiteSpace(tbMessage.Text))
            {
                var orphanedPlaceHolders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(tbMessage.Text, _data.ExtractionRules.Items);
                if (orphanedPlaceHolders != null && orphanedPlaceHolders.Any())
                {
                    rc = false;

                    MessageBox.Show(global::ZalvoNix.GlobalStrings.FolgendePlatzhalterSindVerwaist + Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, orphanedPlaceHolders), GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            return rc;
        }

        private void lblSubjectPlaceholders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _selectedTextBox = tbSubject;
            // Data placeholders are merged on every click, so rule changes made through _data show
            // up without rebuilding the whole menu.
            _placeholderMenuProvider.IntegrateDataPlaceholdersIntoMenu(_data);

            // Find with false searches only top-level items; the item with this name is hidden
            // each time the menu is opened from a link.
            var tmiRawContentMiddle = cmsMain.Items.Find("tmiPfadtrennzeichen", false).FirstOrDefault();
            if (tmiRawContentMiddle != null)
                tmiRawContentMiddle.Visible = false;

            // Opens the menu just under the link: x 0, y the label height plus one pixel.
            cmsMain.Show(lblSubjectPlaceholders, 0, lblSubjectPlaceholders.Height + 1);
        }

        private void lblMessagePlaceholders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _selectedTextBox = tbMessage;
            _placeholderMenuProvider.IntegrateDataPlaceholdersIntoMenu(_data);

            var tmiRawContentMiddle = cmsMain.Items.Find("tmiPfadtrennzeichen", false).FirstOrDefault();
            if (tmiRawContentMiddle != null)
                tmiRawContentMiddle.Visible = false;

            cmsMain.Show(lblMessagePlaceholders, 0, lblMessagePlaceholders.Height + 1);
        }

        private void lblSubjectPlaceholders_MouseUp(object sender, MouseEventArgs e)
        {
            // Moves focus back to the subject box once the link is released, so the insertion
            // point is the box's caret.
            tbSubject.Focus();
        }

        private void lblMessagePlaceholders_MouseUp(object sender, MouseEventArgs e)
        {
            tbMessage.Focus();
        }

        private void InsertPropertyText(string propText)
        {
            // Moves the insertion point out of a placeholder by finding the next "<" and ">" at or
            // after the caret. For "Hi <Name> x" with the caret at 5, there is no later "<" and
            // ">" is at 8, so the text goes in at 9. For "<A> <B>" with the caret at 1, ">" at 2
            // comes before "<" at 4, so the text goes in at 4.
            int selectionStart = _selectedTextBox.SelectionStart;
            int startPlaceholder = _selectedTextBox.Text.IndexOf("<", selectionStart);
            int endPlaceholder = _selectedTextBox.Text.IndexOf(">", selectionStart);
            if (endPlaceholder > -1)
            {
                if (startPlaceholder != -1 && endPlaceholder < startPlaceholder)
                {
                    selectionStart = startPlaceholder;
                }
                else if (startPlaceholder == -1)
                {
                    selectionStart = endPlaceholder + 1;
                }
            }

            // With a selection, the selected text is replaced at its own start and the adjusted
            // position above is not used; the caret ends after the inserted text.
            if (_selectedTextBox.SelectionLength > 0)
            {
                var selStartNew = _selectedTextBox.SelectionStart + propText.Length;
                var selStartOld = _selectedTextBox.SelectionStart;
                _selectedTextBox.Text = _selectedTextBox.Text.Remove(selStartOld, _selectedTextBox.SelectionLength).Insert(selStartOld, propText);
                _selectedTextBox.SelectionStart = selStartNew;
            }
            else
            {
                // Without a selection, the text is inserted at the adjusted position and the caret
                // moves to just after it.
                _selectedTextBox.Text = _selectedTextBox.Text.Insert(selectionStart, propText);
                _selectedTextBox.SelectionStart = selectionStart + propText.Length;
            }
        }

        private void cmsMain_Opening(object sender, CancelEventArgs e)
        {
            // Runs on every opening, whichever link opened the menu, and hides the top-level item
            // with this name if the menu has one.
            var tmiRawContentMiddle = cmsMain.Items.Find("tmiSplittingData", false).FirstOrDefault();
            if (tmiRawContentMiddle != null)
                tmiRawContentMiddle.Visible = false;
        }
    }
}
