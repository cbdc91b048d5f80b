/*
 * Edits where a processed file is stored: a base folder, a subfolder pattern, a filename pattern
 * and what to do when the file already exists. SetControlValues splits the stored folder pattern
 * into base folder and subfolders, and GetControlValues joins them back into the StorageManager.
 * Each text change rebuilds a preview: the current values are written into the storage manager,
 * the first example file is read, and the manager is asked for a test path. A context menu of
 * placeholders inserts text into whichever box's link was clicked last. No preview is built until
 * SetControlValues has run, because _loading starts true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Classes;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes.Processing;

namespace ZalvoNix.UserControls._Profile
{
	public partial class ucProfileStorage : UserControl
	{
		public ucProfileStorage()
		{
			InitializeComponent();
            SetupCbFileExistsOptions();
            // The callback looks up the target box only when a menu item is clicked, so it follows
            // the _insertionTarget set by the most recent link click.
            _placeholderMenuProvider = new PlaceholderMenuProvider(cmsMain, (s, e) =>
            {
                InsertPropertyText(GetInsertionTarget(), e.Text);
            });
            _placeholderMenuProvider.FillMenu();
		}

        public void GetControlValues(StorageManager storageManager)
        {
            // The storage manager keeps one folder pattern: the base folder, then the subfolders.
            var subfolders = tbStorageSubfolders.Text.Trim();
            // Trailing separators are trimmed so the join never doubles them: "C:\Out\" with
            // "<Kunde>\<Jahr>" becomes "C:\Out\<Kunde>\<Jahr>" on Windows. With empty subfolders
            // the base folder is stored as typed.
            storageManager.FolderPath = subfolders.Length == 0 ? tbStorageDirectory.Text.Trim() : tbStorageDirectory.Text.Trim().TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar + subfolders;
            storageManager.Filename = tbStorageFilename.Text.Trim();
            // SelectedValue is the Value half of the bound pair, set up in
            // SetupCbFileExistsOptions.
            storageManager.ExistsOption = (StorageManager.FileExistsOption) cbFileExistsOptions.SelectedValue;
        }

        public void SetControlValues(Profile profile, StorageManager storageManager)
        {
            // The TextChanged handlers fire while the boxes are filled. _loading makes those
            // refreshes return early, and a single preview is built once every field is set.
            _loading = true;
            // The example files, extraction rules and password manager come from the profile and
            // feed the preview and the placeholder menu.
            _data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
		    _data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
		    _data.PasswordManager = Serializer.GetObjectCopy(profile.General.PasswordManager);
		    _storageManager = storageManager;
            _attachmentName = "";
            // The base folder is the folder pattern up to the folder that holds its first placeholder.
            var folderPath = storageManager.FolderPath;
            // Splits at the last separator before the first '<'. For "C:\Out\<Kunde>\<Jahr>" the
            // '<' is at 7 and the separator at 6, giving base "C:\Out" and subfolders
            // "<Kunde>\<Jahr>". With no '<' the whole path is the base. With a '<' but no
            // separator before it, split is -1, so the base is empty and everything goes to
            // subfolders.
            var split = folderPath.IndexOf('<') < 0 ? folderPath.Length : folderPath.LastIndexOfAny(new[] { '\\', '/' }, folderPath.IndexOf('<'));
            tbStorageDirectory.Text = split < 0 ? "" : folderPath.Substring(0, split);
            tbStorageSubfolders.Text = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(split < folderPath.Length ? folderPath.Substring(split + 1) : "", _data.ExtractionRules.Items);
            tbStorageFilename.Text = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(storageManager.Filename, _data.ExtractionRules.Items);
            cbFileExistsOptions.SelectedValue = storageManager.ExistsOption;
            _loading = false;
            UpdatePreviewText();

		    // For file copying only the filename and the exists option stay visible.
		    lblFolderCaption.Visible =
		        tpnlFolder.Visible =
		        lblSubFolderCaption.Visible =
		        lblSubfolders.Visible =
		        tbStorageSubfolders.Visible =
		            TaskType != TaskSettings.Types.FileCopying;

		    if (TaskType == TaskSettings.Types.FileCopying)
            {
                gbMain.Text = GlobalStrings.Benennung;
            }
        }

		/// <summary>
		/// Each check runs only if the ones before passed, so at most one message is shown. For
		/// file copying the folder checks are skipped and a filename is required instead.
		/// </summary>
		public bool IsValid()
		{
			var isValid = true;

            if (isValid && TaskType != TaskSettings.Types.FileCopying && string.IsNullOrWhiteSpace(tbStorageDirectory.Text))
            {
                isValid = false;
                MessageBox.Show(GlobalStrings.VerzeichnisDarfNichtLeerSein, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // SetControlValues splits the stored pattern at the first '<'. A placeholder in the
            // base folder would therefore come back in the subfolders box on the next load.
            if (isValid && TaskType != TaskSettings.Types.FileCopying && tbStorageDirectory.Text.Contains("<"))
            {
                isValid = false;
                MessageBox.Show(GlobalStrings.BasisverzeichnisDarfKeinePlatzhalter, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (isValid && TaskType == TaskSettings.Types.FileCopying && string.IsNullOrWhiteSpace(tbStorageFilename.Text))
            {
                isValid = false;
                MessageBox.Show(GlobalStrings.DateinameDarfNichtLeerSein, GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (isValid && TaskType != TaskSettings.Types.FileCopying && !string.IsNullOrWhiteSpace(tbStorageSubfolders.Text))
            {
                var orphanedPlaceholders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(tbStorageSubfolders.Text, _data.ExtractionRules.Items);
                if (orphanedPlaceholders != null && orphanedPlaceholders.Any())
                {
                    isValid = false;
                    // The placeholders the helper returns are listed one per line under the
                    // message.
                    MessageBox.Show(GlobalStrings.FolgendePlatzhalterSindVerwaist + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanedPlaceholders), GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // The filename is checked for every task type, but only when it is not blank.
            if (isValid && (!string.IsNullOrWhiteSpace(tbStorageFilename.Text)))
            {
                var orphanedPlaceholders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(tbStorageFilename.Text, _data.ExtractionRules.Items);
                if (orphanedPlaceholders != null && orphanedPlaceholders.Any())
                {
                    isValid = false;
                    MessageBox.Show(GlobalStrings.FolgendePlatzhalterSindVerwaist + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanedPlaceholders), GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

		    return isValid;
		}

        public string GetFormattedCaption(string caption)
        {
            return caption;
        }

        public bool GetHasFileName()
	    {
            // Unlike IsValid, this uses IsNullOrEmpty, so whitespace-only text counts as a
            // filename here.
            return !string.IsNullOrEmpty(tbStorageFilename.Text);
	    }

        /// <summary>
        /// These values are used by the next preview. A non-empty error message is shown instead of
        /// the path.
        /// </summary>
        public void UpdateAttachmentName(string attachmentName, string attachmentErrorMsg)
        {
            _attachmentName = attachmentName;
            _attachmentErrorMsg = attachmentErrorMsg;
            UpdatePreviewText();
        }

        /// <summary>
        /// The format only changes the preview for SaveExtract tasks, where it sets the extension.
        /// </summary>
        public void UpdateExtractFileName(ExtractManager.FileFormats fileFormat)
        {
            _extractFileFormat = fileFormat;
            UpdatePreviewText();
        }

	    public void UpdateFileExistsOptionVisibility(bool visible)
	    {
            lblFileExistsOption.Visible =
            cbFileExistsOptions.Visible =
                visible;
	    }

        /// <summary>
        /// Each item pairs a label from GlobalStrings with an enum value. The Key is displayed and
        /// the Value becomes SelectedValue, in the order added.
        /// </summary>
        private void SetupCbFileExistsOptions()
        {
            cbFileExistsOptions.Items.Add(new KeyValuePair<string, StorageManager.FileExistsOption>(GlobalStrings.Überschreiben, StorageManager.FileExistsOption.Overwrite));
            cbFileExistsOptions.Items.Add(new KeyValuePair<string, StorageManager.FileExistsOption>(GlobalStrings.NummerierungAnfügen, StorageManager.FileExistsOption.AddNumbering));
            cbFileExistsOptions.Items.Add(new KeyValuePair<string, StorageManager.FileExistsOption>(GlobalStrings.VerarbeitungsdatumAnfügen, StorageManager.FileExistsOption.AddDateProcessed));
            cbFileExistsOptions.Items.Add(new KeyValuePair<string, StorageManager.FileExistsOption>(GlobalStrings.VerarbeitungsuhrzeitAnfügen, StorageManager.FileExistsOption.AddTimeProcessed));
            cbFileExistsOptions.Items.Add(new KeyValuePair<string, StorageManager.FileExistsOption>(GlobalStrings.VorgangAbbrechen, StorageManager.FileExistsOption.Cancel));
            cbFileExistsOptions.DisplayMember = "Key";
            cbFileExistsOptions.ValueMember = "Value";
            // ValueMember and SelectedValue only work with a DataSource, so the combo is bound to a
            // list of its own items. After this the Items collection cannot be changed directly.
            cbFileExistsOptions.DataSource = cbFileExistsOptions.Items.Cast<object>().ToList();
        }

        /// <summary>
        /// Selects which text box the placeholder menu writes into.
        /// </summary>
        private enum InsertionTarget
        {
            Subfolders,
            Filename
        };

        #region Methods - Events

        /// <summary>
        /// The path separator item is searched only among top-level items, while the regex item is
        /// also searched in submenus. Both are shown because the subfolder pattern is a path. The
        /// menu opens just below the link.
        /// </summary>
        private void lblSubfolders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _insertionTarget = InsertionTarget.Subfolders;
            _placeholderMenuProvider.IntegrateDataPlaceholdersIntoMenu(_data);

            ToolStripItem tmiPathSeparator = cmsMain.Items.Find("tmiPfadtrennzeichen", false).FirstOrDefault();
            if (tmiPathSeparator != null)
            {
                tmiPathSeparator.Visible = true;
            }
            ToolStripItem tmiRegex = cmsMain.Items.Find("tmiRegex", true).FirstOrDefault();
            if (tmiRegex != null)
            {
                tmiRegex.Visible = true;
            }
            cmsMain.Show(lblSubfolders, 0, lblSubfolders.Height + 1);
        }

        /// <summary>
        /// The path separator and regex items are hidden, since the filename is not a folder path.
        /// </summary>
        private void lblFilename_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _insertionTarget = InsertionTarget.Filename;
            _placeholderMenuProvider.IntegrateDataPlaceholdersIntoMenu(_data);

            ToolStripItem tmiPathSeparator = cmsMain.Items.Find("tmiPfadtrennzeichen", false).FirstOrDefault();
            if (tmiPathSeparator != null)
            {
                tmiPathSeparator.Visible = false;
            }
            ToolStripItem tmiRegex = cmsMain.Items.Find("tmiRegex", true).FirstOrDefault();
            if (tmiRegex != null)
            {
                tmiRegex.Visible = false;
            }
            cmsMain.Show(lblFilename, 0, lblFilename.Height + 1);
        }

        private void lblSubfolders_MouseUp(object sender, MouseEventArgs e)
        {
            // Focus moves to the box, so the caret that InsertPropertyText reads belongs to the
            // box being edited.
            tbStorageSubfolders.Focus();
        }

        private void lblFilename_MouseUp(object sender, MouseEventArgs e)
        {
            tbStorageFilename.Focus();
        }

        private void btnSelectStorageDirectory_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current folder. Its SelectedPath is written back whichever
            // way the dialog is closed.
            var dlg = new FolderBrowserDialog{ SelectedPath = tbStorageDirectory.Text };
            dlg.ShowDialog(this);
            tbStorageDirectory.Text = dlg.SelectedPath;
        }

        /// <summary>
        /// Keeps new text from splitting an existing placeholder. If a '&gt;' comes after the caret
        /// before any '&lt;', the caret is inside one. It then moves forward to the next '&lt;', or
        /// past that '&gt;' when no '&lt;' follows. Example: "A&lt;Name&gt;B" with the caret at 3
        /// finds no '&lt;' and '&gt;' at 6, so the text is inserted at 7.
        /// </summary>
        private void InsertPropertyText(TextBox tbTarget, string propText)
        {
            var currInsertPos = tbTarget.SelectionStart;

            var foundLeftBracketPos = tbTarget.Text.IndexOf("<", currInsertPos);
            var foundRightBracketPos = tbTarget.Text.IndexOf(">", currInsertPos);
            if (foundRightBracketPos > -1) // Wir befinden uns innerhalb einer Eigenschaft
            {
                if (foundLeftBracketPos != -1 && foundRightBracketPos < foundLeftBracketPos) // Undichte Stelle vor uns
                {
                    currInsertPos = foundLeftBracketPos; // Setze die insert position vor die gefundene undichte Stelle
                }
                else if (foundLeftBracketPos == -1) // Undichte Stelle hinter uns
                {
                    currInsertPos = foundRightBracketPos + 1; // Setze die insert position hinter das Ende unserer aktuellen Eigenschaft
                }
            }

            // With a selection, the selected text is replaced at its start and the placeholder
            // adjustment above is ignored. The caret ends after the inserted text.
            if (tbTarget.SelectionLength > 0) // Ersetzt den markierten Text
            {
                var tmpInsertPos = tbTarget.SelectionStart + propText.Length;
                tbTarget.Text = tbTarget.Text.Remove(tbTarget.SelectionStart, tbTarget.SelectionLength).Insert(tbTarget.SelectionStart, propText);
                tbTarget.SelectionStart = tmpInsertPos;
            }
            else // Normales insert
            {
                tbTarget.Text = tbTarget.Text.Insert(currInsertPos, propText);
                tbTarget.SelectionStart = currInsertPos + propText.Length;
            }
        }

        /// <summary>
        /// Anything other than Subfolders, including the default value, targets the filename box.
        /// </summary>
        private TextBox GetInsertionTarget()
        {
            switch (_insertionTarget)
            {
                case InsertionTarget.Subfolders:
                    return tbStorageSubfolders;
                case InsertionTarget.Filename:
                    return tbStorageFilename;
                default:
                    return tbStorageFilename;
            }
        }

        private void tbStorageDirectory_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        private void tbStorageSubfolders_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        private void tbStorageFilename_TextChanged(object sender, EventArgs e)
        {
            UpdatePreviewText();
        }

        /// <summary>
        /// The preview stays "-" when there are no example files, when data extraction fails, or
        /// when the test path is blank.
        /// </summary>
        private void UpdatePreviewText()
        {
            if (_loading) return;

            lblPreview.Text = "-";

            if (_data.ExampleFiles.Any())
            {
                // The readers open a protected file with the passwords the shared provider holds.
                if (_data.PasswordManager != null)
                    PDFPasswordProvider.Instance.AddProfilePasswordManager(_data.PasswordManager);
                if (DataReader.TryGetDocumentData(new DataReaderConfig
                {
                    Rules = _data.ExtractionRules,
                    Path = _data.ExampleFiles.First(),
                    ReadFirstOfGroupOnly = true,
                    AllowFailedExtractions = true
                }, out var dataExtractionResults, out var errorMsg))
                {
                    // Writes the current, unsaved box values into the storage manager given to
                    // SetControlValues, so the test path reflects them. That object is changed on
                    // every refresh, not only when saving.
                    GetControlValues(_storageManager);

                    // This reuses errorMsg from the extraction call and overwrites it with the
                    // reading error.
                    var pdfInfo = new PDFInfo(_data.ExampleFiles.First(), -1, out errorMsg, true);
                    if (!pdfInfo.HasSuccessfullyRead)
                    {
                        var errorMsgPart = !string.IsNullOrEmpty(errorMsg) ? $" ({errorMsg})" : "";
                        lblPreview.Text = GlobalStrings.FehlerBeimLesenDerDatei + errorMsgPart + Environment.NewLine + Environment.NewLine + _data.ExampleFiles.First();
                        return;
                    }

                    // An attachment error takes precedence over the path preview.
                    if (!string.IsNullOrEmpty(_attachmentErrorMsg))
                    {
                        lblPreview.Text = _attachmentErrorMsg;
                        return;
                    }

                    var scm = new StorageManagerConfig
                    {
                        DataExtractionResults = dataExtractionResults,
                        PDFInfo = pdfInfo,
                        ProcessedDate = DateTime.Now,
                        AttachmentName = _attachmentName
                    };

                    var path = _storageManager.GetTestPath(scm);
                    if (path != null && !string.IsNullOrWhiteSpace(path))
                    {
                        if (TaskType == TaskSettings.Types.SaveExtract)
                        {
                            // For an extract, the path keeps its folder and name but takes the
                            // extension of the chosen format, for example "a.pdf" becomes "a.csv"
                            // when that format's extension is ".csv".
                            path = System.IO.Path.ChangeExtension(path, ExtractManager.GetFileExtension(_extractFileFormat));
                        }
                        lblPreview.Text = path;
                    }
                }
            }
        }

        /// <summary>
        /// Checked each time the menu opens, because TaskType can change after the menu was filled.
        /// The splitting data item is only offered for Split tasks.
        /// </summary>
        private void cmsMain_Opening(object sender, CancelEventArgs e)
		{
		    var tmiSplittingData = cmsMain.Items.Find("tmiSplittingData", false).FirstOrDefault();
		    if (tmiSplittingData != null)
		    {
		        tmiSplittingData.Visible = TaskType == TaskSettings.Types.Split;
            }
		}
		#endregion

        #region Members

        private InsertionTarget _insertionTarget;
        /// <summary>
        /// The same object that GetControlValues and each preview write into.
        /// </summary>
        private StorageManager _storageManager; // Wird im Rahmen von SetControlValues() gesetzt
        private readonly Data _data = new Data(); // Inhalt wird im Rahmen von SetControlValues() gesetzt

        private ExtractManager.FileFormats _extractFileFormat;
        private string _attachmentName;
        private string _attachmentErrorMsg;

        private readonly PlaceholderMenuProvider _placeholderMenuProvider;

        /// <summary>
        /// Starting true blocks previews triggered by InitializeComponent and by text changes
        /// before SetControlValues.
        /// </summary>
        private bool _loading = true;
        /// <summary>
        /// Read by SetControlValues, IsValid, the preview and the menu. Set it before
        /// SetControlValues so the folder controls are shown or hidden correctly.
        /// </summary>
        public TaskSettings.Types TaskType { get; set; }

        #endregion
    }
}
