/*
 * A WinForms user control for editing who a send-e-mail task writes to: a fixed address, an
 * address taken from a data placeholder, or an address looked up in a CSV file, plus CC and BCC.
 * SetControlValues copies example files, extraction rules and the password manager from the
 * profile into _data, fills the controls from the task settings, then clears _loading.
 * GetControlValues writes the controls back into a TaskSettingsSendEmail. Edits to the address,
 * placeholder and CSV fields rerun UpdatePreviewText, which reads the first example file and shows
 * the address these settings produce. IsValid checks the chosen mode before saving.
 */
using ZalvoNix.Classes;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static PDFShared.Classes.TaskSettingsSendEmail;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileEmailRecipients : UserControl
    {
        #region Private fields...

        /// <summary>
        /// Profile data for the placeholder menu, IsValid and the preview; it is filled in
        /// SetControlValues, which must run before those read it.
        /// </summary>
        private Data _data = new Data();
        private PlaceholderMenuProvider _placeholderMenuProvider;
        /// <summary>
        /// Stays true until SetControlValues has filled every control, so change events raised
        /// while values are being assigned do not run the preview on half-set input.
        /// </summary>
        private bool _loading = true;

        #endregion

        public ucProfileEmailRecipients()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it fills the combo box created there; every
            // later cast of SelectedValue to RecipientTypes relies on this binding.
            SetupCbRecipientTypes();

            // Each menu entry chosen from cmsMain passes its text to InsertPropertyText.
            _placeholderMenuProvider = new PlaceholderMenuProvider(cmsMain, (sender, e) => InsertPropertyText(e.Text));
        }

        #region Public methods...

        /// <summary>
        /// The fixed address, CSV fields, CC and BCC are copied whatever the mode; only
        /// RecipientPlaceholder depends on it, and in Fixed mode it is left as it was.
        /// UpdatePreviewText also calls this with a fresh settings object to preview the current
        /// input.
        /// </summary>
        public void GetControlValues(TaskSettingsSendEmail taskSettings)
        {
            RecipientTypes recipientType = (RecipientTypes)cbRecipientTypes.SelectedValue;
            taskSettings.RecipientType = recipientType;
            taskSettings.RecipientFixedEmailAddress = tbAddress.Text;

            if (recipientType == RecipientTypes.Placeholder)
                taskSettings.RecipientPlaceholder = tbPlaceholder.Text;
            else if (recipientType == RecipientTypes.CSV)
                taskSettings.RecipientPlaceholder = tbPlaceholderCSV.Text;

            taskSettings.RecipientCSVFilePath = tbCSVFile.Text;
            taskSettings.RecipientCSVDelimiter = tbCSVDelimiter.Text;
            // Both up-downs have a minimum of 1, so the stored indexes are at least 1.
            taskSettings.RecipientCSVIndexPlaceholder = (int)udPlaceholderIndex.Value;
            taskSettings.RecipientCSVIndexEmailAddress = (int)udEmailAddressIndex.Value;
            taskSettings.CC = tbCC.Text;
            taskSettings.BCC = tbBCC.Text;
        }

        public void SetControlValues(Profile profile, TaskSettingsSendEmail taskSettings)
        {
            // Taken through Serializer.GetObjectCopy into _data; the placeholder menu, orphan
            // check and preview read _data from here on.
            _data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
            _data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
            _data.PasswordManager = Serializer.GetObjectCopy(profile.General.PasswordManager);

            cbRecipientTypes.SelectedValue = taskSettings.RecipientType;
            tbAddress.Text = taskSettings.RecipientFixedEmailAddress;
            // Placeholder names are refreshed against the current extraction rules. The result
            // goes only into the box for the saved mode, so the other placeholder box stays as it
            // was.
            string placeholderWithUpdatedNames = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(taskSettings.RecipientPlaceholder, _data.ExtractionRules.Items);
            if (taskSettings.RecipientType == RecipientTypes.Placeholder)
                tbPlaceholder.Text = placeholderWithUpdatedNames;
            else if (taskSettings.RecipientType == RecipientTypes.CSV)
                tbPlaceholderCSV.Text = placeholderWithUpdatedNames;

            tbCSVFile.Text = taskSettings.RecipientCSVFilePath;
            tbCSVDelimiter.Text = taskSettings.RecipientCSVDelimiter;
            // Stored indexes must lie within the up-down range (minimum 1); otherwise
            // NumericUpDown throws when Value is set.
            udPlaceholderIndex.Value = taskSettings.RecipientCSVIndexPlaceholder;
            udEmailAddressIndex.Value = taskSettings.RecipientCSVIndexEmailAddress;
            tbCC.Text = taskSettings.CC;
            tbBCC.Text = taskSettings.BCC;

            // Cleared only after all fields are set, so the preview runs once below instead of
            // once for each assignment.
            _loading = false;

            UpdateControlVisibility();
            UpdatePreviewText();
        }

        /// <summary>
        /// Returns false after showing a message for the first failed check. Fixed mode only needs
        /// a non-blank address. The placeholder modes need a non-blank placeholder, and only then
        /// are its placeholders checked against the extraction rules in _data.
        /// </summary>
        public bool IsValid()
        {
            bool result = true;

            RecipientTypes recipientType = (RecipientTypes)cbRecipientTypes.SelectedValue;
            if (recipientType == RecipientTypes.Fixed)
            {
                if (string.IsNullOrWhiteSpace(tbAddress.Text))
                {
                    result = false;
                    MessageBox.Show(GlobalStrings.NochKeinEmpfängerEingetragen, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (recipientType == RecipientTypes.Placeholder || recipientType == RecipientTypes.CSV)
            {
                string placeholderText = recipientType == RecipientTypes.Placeholder ? tbPlaceholder.Text : tbPlaceholderCSV.Text;
                if (string.IsNullOrWhiteSpace(placeholderText))
                {
                    result = false;
                    MessageBox.Show(GlobalStrings.NochKeinPlatzhalterFürEmpfängerVergeben, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                if (result)
                {
                    List<string> orphanedPlaceHolders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(placeholderText, _data.ExtractionRules.Items);
                    // A null result from the helper counts as no orphaned placeholders.
                    if (orphanedPlaceHolders != null && orphanedPlaceHolders.Any())
                    {
                        result = false;
                        MessageBox.Show(GlobalStrings.FolgendePlatzhalterSindVerwaist + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanedPlaceHolders), GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }

            return result;
        }

        #endregion

        #region Private methods...

        private void SetupCbRecipientTypes()
        {
            // Each item pairs the shown text (Key) with the enum value (Value).
            cbRecipientTypes.Items.Add(new KeyValuePair<string, RecipientTypes>(GlobalStrings.FesteEMailAdresse, RecipientTypes.Fixed));
            cbRecipientTypes.Items.Add(new KeyValuePair<string, RecipientTypes>(GlobalStrings.EMailAdresseAusPlatzhalter, RecipientTypes.Placeholder));
            cbRecipientTypes.Items.Add(new KeyValuePair<string, RecipientTypes>(GlobalStrings.EMailAdresseAusCSVZuordnung, RecipientTypes.CSV));

            cbRecipientTypes.DisplayMember = "Key";
            cbRecipientTypes.ValueMember = "Value";
            // Binding a list of the same items as DataSource lets DisplayMember and ValueMember
            // apply, so SelectedValue returns the RecipientTypes rather than the pair.
            cbRecipientTypes.DataSource = cbRecipientTypes.Items.Cast<object>().ToList();
        }

        private void lblPlaceholders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The menu is rebuilt from _data on every click and opened just below the link label.
            _placeholderMenuProvider.IntegrateDataPlaceholdersIntoMenu(_data);
            cmsMain.Show(lblPlaceholders, 0, lblPlaceholders.Height + 1);
        }

        private void lblPlaceholdersCSV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _placeholderMenuProvider.IntegrateDataPlaceholdersIntoMenu(_data);
            cmsMain.Show(lblPlaceholdersCSV, 0, lblPlaceholdersCSV.Height + 1);
        }

        private void lblPlaceholders_MouseUp(object sender, MouseEventArgs e)
        {
            // Focus moves to the placeholder box when the link is released, so the insertion
            // target is the active box.
            tbPlaceholder.Focus();
        }

        private void lblPlaceholdersCSV_MouseUp(object sender, MouseEventArgs e)
        {
            tbPlaceholderCSV.Focus();
        }

        /// <summary>
        /// Inserts menu text into tbPlaceholder in Placeholder mode, otherwise into
        /// tbPlaceholderCSV. A caret inside a &lt;...&gt; tag is moved so a tag is not split: in
        /// "a&lt;Name&gt;b" with the caret at 3, no "&lt;" follows and "&gt;" is at 6, so the text
        /// goes in at 7. In "&lt;A&gt;x&lt;B&gt;" with the caret at 1, "&gt;" at 2 comes before
        /// "&lt;" at 4, so the text goes in at 4.
        /// </summary>
        private void InsertPropertyText(string propText)
        {
            RecipientTypes recipientType = (RecipientTypes)cbRecipientTypes.SelectedValue;
            TextBox tb = recipientType == RecipientTypes.Placeholder ? tbPlaceholder : tbPlaceholderCSV;

            int selectionPosition = tb.SelectionStart;

            int nextOpenParenthesesPosition = tb.Text.IndexOf("<", selectionPosition);
            int nextCloseParenthesesPosition = tb.Text.IndexOf(">", selectionPosition);

            //Bei nächster Klammer muss der Selektionsstart verschoben werden
            if (nextCloseParenthesesPosition > -1)
            {
                //Wenn vorwärts ein schließeneds-Ende gefunden wird, bevor eine öffnendes-Anfang gefunden wird,
                //befindet man sich in einem PropertyPlaceholder --> Selektionsziel ändern.
                if (nextOpenParenthesesPosition != -1 && nextCloseParenthesesPosition < nextOpenParenthesesPosition)
                {
                    selectionPosition = nextOpenParenthesesPosition;
                }
                //Wenn kein öffnender-Anfang gefunden wird, soll die Selektionsposition direkt hinter der nächsten schließende-Klammer gesetzt werden
                else if (nextOpenParenthesesPosition == -1)
                {
                    selectionPosition = nextCloseParenthesesPosition + 1;
                }
            }

            //Selektion in der TextBox
            if (tb.SelectionLength > 0)
            {
                // With a selection, the selected text is replaced at its own start and the tag
                // adjustment above is not used; the caret ends after the inserted text.
                int newCursorPos = tb.SelectionStart + propText.Length;
                tb.Text = tb.Text.Remove(tb.SelectionStart, tb.SelectionLength).Insert(tb.SelectionStart, propText);
                tb.SelectionStart = newCursorPos;
            }
            else
            {
                //Rest des Eintrages einfach reinkopieren
                tb.Text = tb.Text.Insert(selectionPosition, propText);
                tb.SelectionStart = selectionPosition + propText.Length;
            }
        }

        private void btnSelectCSVFile_Click(object sender, EventArgs e)
        {
            dlgSelectFiles.Filter = GlobalStrings.FilterCSVDateien;
            if (dlgSelectFiles.ShowDialog() == DialogResult.OK)
            {
                // Setting the path raises tbCSVFile_TextChanged, which refreshes the preview.
                tbCSVFile.Text = dlgSelectFiles.FileName;
            }
        }

        private void cbRecipientTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlVisibility();
            UpdatePreviewText();
        }

        /// <summary>
        /// Shows only the input panel for the selected mode; the other two are hidden.
        /// </summary>
        private void UpdateControlVisibility()
        {
            RecipientTypes recipientType = (RecipientTypes)cbRecipientTypes.SelectedValue;

            tpnlFixed.Visible = recipientType == RecipientTypes.Fixed;
            tpnlPlaceholder.Visible = recipientType == RecipientTypes.Placeholder;
            tpnlCSV.Visible = recipientType == RecipientTypes.CSV;
        }

        /// <summary>
        /// Shows "-" unless there is an example file. The first example file is read with the
        /// extraction rules, taking the first of each group and allowing failed extractions. If
        /// that works, the recipient is computed from the current controls, unless PDFInfo cannot
        /// read the file, in which case the error and the path are shown.
        /// </summary>
        private void UpdatePreviewText()
        {
            if (_loading)
                return;

            lblPreview.Text = "-";

            if (_data.ExampleFiles.Any())
            {
                List<DataExtractionResult> data;
                string methodBreakdownText;

                if (_data.PasswordManager != null)
                    PDFPasswordProvider.Instance.AddProfilePasswordManager(_data.PasswordManager);
                DataReaderConfig config = new DataReaderConfig()
                {
                    Rules = _data.ExtractionRules,
                    Path = _data.ExampleFiles.First(),
                    ReadFirstOfGroupOnly = true,
                    AllowFailedExtractions = true
                };

                if (DataReader.TryGetDocumentData(config, out data, out methodBreakdownText))
                {
                    TaskSettingsSendEmail taskSettings = new TaskSettingsSendEmail();
                    GetControlValues(taskSettings);

                    // This reassigns methodBreakdownText, so the check below sees PDFInfo's text
                    // when extraction succeeded and TryGetDocumentData's text when it failed.
                    PDFInfo pdfInfo = new PDFInfo(_data.ExampleFiles.First(), -1, out methodBreakdownText, true);
                    if (!pdfInfo.HasSuccessfullyRead)
                    {
                        string errorText = !string.IsNullOrEmpty(methodBreakdownText) ? $" ({methodBreakdownText})" : "";
                        lblPreview.Text = GlobalStrings.FehlerBeimLesenDerDatei + errorText + Environment.NewLine + Environment.NewLine + _data.ExampleFiles.First();
                    }
                    else
                    {
                        lblPreview.Text = PDFShared.Classes._Service.EmailHelper.GetRecipientEmailAddress(taskSettings, data);
                    }
                }

                // Any non-empty breakdown text replaces whatever the preview showed.
                if (!string.IsNullOrEmpty(methodBreakdownText))
                    lblPreview.Text = methodBreakdownText;
            }
        }

        private void tbAddress_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        private void tbPlaceholder_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        private void tbCSVFile_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        private void tbCSVDelimiter_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        private void tbPlaceholderCSV_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        private void udPlaceholderIndex_ValueChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        private void udEmailAddressIndex_ValueChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        #endregion
    }
}
