/*
 * A WinForms user control where the user sets a task's output folder pattern, filename pattern,
 * file-exists behaviour and an overwrite-original option, and sees a live preview of the resulting
 * path. LoadProfile fills the preview data from the profile and fills the text boxes. Text edits,
 * checkbox changes and the SetAttachmentName and SetExtensionOverride setters then feed
 * UpdatePreview. UpdatePreview reads the preferred example file, writes the current control values
 * into the shared StorageManager through ApplyOutputSettings, and shows the test path it returns.
 * The _IsLoading flag is true from construction until LoadProfile finishes and blocks previews
 * until then; a preview requested before the form has a handle is deferred through
 * _PreviewPending. Validate checks the same controls before the settings are accepted.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed partial class TSBasePNF : UserControl, IGroupBoxSource
{
    #region Fields

    /// <summary>
    /// Set through SetTaskType; decides which rows are visible, which Validate rules apply and how
    /// UpdatePreview changes the preview extension.
    /// </summary>
    private PDFShared.Classes.TaskSettings.Types _TaskType;
    /// <summary>
    /// Received in LoadProfile; UpdatePreview writes the current control values into it before
    /// asking it for a test path.
    /// </summary>
    private StorageManager _StorageManager;
    /// <summary>
    /// Reset to empty by LoadProfile and later set by SetAttachmentName; passed to the storage
    /// config as the attachment name.
    /// </summary>
    private string _AttachmentName;
    /// <summary>
    /// When non-empty, UpdatePreview shows this text instead of a computed path once the example
    /// document has been read.
    /// </summary>
    private string _PreviewText;
    /// <summary>
    /// Set by UpdatePreview when no form handle exists yet; RunPendingPreview clears it and reruns
    /// the preview.
    /// </summary>
    private bool _PreviewPending;
    private PlaceholderMenuBuilder _GeneratePathMenu;
    private PlaceholderMenuBuilder _FilenameMenu;
    private Label lblNewDocumentsHint;
    private CheckBox chkOverwriteOriginal;
    /// <summary>
    /// Designer text of the filename label, kept so SetRequiresFilename can restore it when the
    /// requirement is turned off.
    /// </summary>
    private string _DefaultFilenameLabel;
    /// <summary>
    /// When true, Validate rejects a blank filename for every task type, not only for Print.
    /// </summary>
    private bool _RequiresFilename;
    private IContainer components;
    private TableLayoutPanel mainLayout;
    private Label lblOverwriteExisting;
    private ComboBox cboOverwriteExisting;
    private TableLayoutPanel tableLayoutPanelFilename;
    private Label lblFilename;
    private LinkLabel lnkFilename;
    private TableLayoutPanel tableLayoutPanelGeneratePath;
    private Label lblGeneratePath;
    private LinkLabel lnkGeneratePath;
    private TextBox txtGeneratePath;
    private TextBox txtFilename;
    private ContextMenuStrip MenuStripGeneratePath;
    private GroupBox grpStorage;
    private Label lblPreview;
    private Label lblCanvas;
    private ContextMenuStrip MenuStripFilename;
    private Button btnBrowse;
    /// <summary>
    /// For SaveExtract this is always passed to Path.ChangeExtension; for UseTemplate it is used
    /// only when it is not blank.
    /// </summary>
    private string _ExtensionOverride = string.Empty;
    /// <summary>
    /// Starts true so that no preview runs before LoadProfile has supplied a StorageManager and
    /// preview data.
    /// </summary>
    private bool _IsLoading = true;

    // Silent data for preview - kept separate from user-visible controls
    private PDFShared.Classes._Data.Data _PreviewData = new PDFShared.Classes._Data.Data();

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Builds the designer layout, then adds two rows in code below the designer rows 0 to 7: the
    /// overwrite-original checkbox at row 8 and the new-documents hint at row 9.
    /// </summary>
    public TSBasePNF()
    {
        InitializeComponent();

        // Read right after InitializeComponent, before SetRequiresFilename can replace the label
        // text.
        _DefaultFilenameLabel = lblFilename.Text;

        InitializeExistsOptions();

        _GeneratePathMenu =
            new PlaceholderMenuBuilder(MenuStripGeneratePath, txtGeneratePath);
        // Both menus start with no sections; the full placeholder menu is built from the preview
        // data each time a link is clicked.
        _GeneratePathMenu.Generate(Array.Empty<PlaceholderMenuBuilder.MenuSection>());

        _FilenameMenu = new PlaceholderMenuBuilder(MenuStripFilename, txtFilename);
        _FilenameMenu.Generate(Array.Empty<PlaceholderMenuBuilder.MenuSection>());

        // Hidden at first; LoadProfile makes it visible only for task types that support
        // overwriting the original.
        chkOverwriteOriginal = new CheckBox
        {
            Text = LocalizedStrings.OverwriteOriginalText(),
            AutoSize = true,
            Anchor = AnchorStyles.Left,
            Visible = false,
            Margin = new Padding(3, 20, 3, 0)
        };
        chkOverwriteOriginal.CheckedChanged += chkOverwriteOriginal_CheckedChanged;

        // RowCount and a matching AutoSize row style are added before the control is placed at row
        // 8, so the table has a sized row for it.
        mainLayout.RowCount = 9;
        mainLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        mainLayout.Controls.Add(chkOverwriteOriginal, 0, 8);
        mainLayout.SetColumnSpan(chkOverwriteOriginal, 2);

        lblNewDocumentsHint = new Label
        {
            Text = LocalizedStrings.GetResourceString25376331(),
            ForeColor = Color.CadetBlue,
            Font = new Font(DefaultFont.FontFamily, 9f, FontStyle.Italic),
            AutoSize = true,
            Anchor = AnchorStyles.Left | AnchorStyles.Right,
            Visible = false,
            Margin = new Padding(3, 30, 3, 0)
        };

        // Keeps the hint label's maximum width tied to the layout width so its text wraps.
        mainLayout.Resize += mainLayout_Resize;

        // Same pattern as above: one more AutoSize row, then the hint label at row 9 spanning both
        // columns.
        mainLayout.RowCount = 10;
        mainLayout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        mainLayout.Controls.Add(lblNewDocumentsHint, 0, 9);
        mainLayout.SetColumnSpan(lblNewDocumentsHint, 2);
    }

    #endregion Constructors

    #region Methods

    public PDFShared.Classes.TaskSettings.Types GetTaskType()
    {
        return _TaskType;
    }

    public void SetTaskType(PDFShared.Classes.TaskSettings.Types eTaskType)
    {
        _TaskType = eTaskType;
    }

    private void TSBasePNF_Load(object sender, EventArgs e)
    {
        // Marks wheel events as handled so scrolling over the closed combo box does not change the
        // file-exists option.
        cboOverwriteExisting.MouseWheel += (wheelSender, wheelArgs) => ((HandledMouseEventArgs)wheelArgs).Handled = true;
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
        base.OnVisibleChanged(e);
        // A deferred preview needs the control both visible and with a form handle, so it is
        // retried from both events.
        RunPendingPreview();
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        RunPendingPreview();
    }

    /// <summary>
    /// Runs only when a preview is pending, loading has finished and the parent form has a handle,
    /// because BeginInvoke needs a handle.
    /// </summary>
    private void RunPendingPreview()
    {
        if (!_PreviewPending || _IsLoading)
        {
            return;
        }

        Form frm = FindForm();

        if (frm == null || !frm.IsHandleCreated)
        {
            return;
        }

        // The flag is cleared before posting, so a later visibility or handle event does not queue
        // a second preview for the same request.
        _PreviewPending = false;
        // Posted to the message queue so the preview runs after the current event finishes.
        BeginInvoke(new Action(UpdatePreview));
    }

    /// <summary>
    /// Copies the trimmed text of both boxes and the checkbox into the given storage manager;
    /// UpdatePreview calls this on every preview.
    /// </summary>
    public void ApplyOutputSettings(PDFShared.Classes.StorageManager storageManager)
    {
        storageManager.OverwriteOriginal = chkOverwriteOriginal.Checked;
        storageManager.FolderPath = txtGeneratePath.Text.Trim();
        storageManager.Filename = txtFilename.Text.Trim();
        // If nothing is selected, SelectedValue is not the enum type and AddDateProcessed is used.
        storageManager.ExistsOption = (cboOverwriteExisting.SelectedValue is PDFShared.Classes.StorageManager.FileExistsOption selectedExistsOption)
            ? selectedExistsOption
            : PDFShared.Classes.StorageManager.FileExistsOption.AddDateProcessed;
    }

    /// <summary>
    /// Expects SetTaskType to have been called first, since the visibility rules at the end read
    /// the task type.
    /// </summary>
    public void LoadProfile(PDFShared.Classes.Profile profile, PDFShared.Classes.StorageManager storageManager)
    {
        // Blocks UpdatePreview while the text boxes, combo box and checkbox are filled and fire
        // their change events.
        _IsLoading = true;

        // The preview data supplies the rules for the placeholder menus, the orphan check in
        // Validate and the extraction in UpdatePreview.
        _PreviewData.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
        _PreviewData.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
        _PreviewData.ProfileId = profile.General.Id;

        _StorageManager = storageManager;

        _AttachmentName = string.Empty;

        // Silent update of strings
        txtGeneratePath.Text = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(
                storageManager.FolderPath,
                _PreviewData.ExtractionRules.Items);

        // Placeholders in the stored folder and filename patterns are updated against the
        // profile's current extraction rules before display.
        txtFilename.Text = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(
                storageManager.Filename,
                _PreviewData.ExtractionRules.Items);


        // These setters can fire change events, but UpdatePreview returns at once while _IsLoading
        // is still true.
        cboOverwriteExisting.SelectedValue = storageManager.ExistsOption;
        chkOverwriteOriginal.Checked = storageManager.OverwriteOriginal;
        _IsLoading = false;

        // Called directly because CheckedChanged does not fire when the value is unchanged, so
        // enabled states are applied either way.
        chkOverwriteOriginal_CheckedChanged(chkOverwriteOriginal, EventArgs.Empty);

        UpdatePreview();

        // Print has no folder row: the label, link, text box and browse button are hidden
        // together.
        lblGeneratePath.Visible = lnkGeneratePath.Visible = txtGeneratePath.Visible = btnBrowse.Visible = !(GetTaskType() == PDFShared.Classes.TaskSettings.Types.Print);

        if (GetTaskType() == PDFShared.Classes.TaskSettings.Types.Print)
        {
            grpStorage.Text = LocalizedStrings.AlwaysPrintToFolderText();
        }

        chkOverwriteOriginal.Visible = PDFShared.Classes.TaskSettings.SupportsOverwriteOriginal(GetTaskType());

        // Recomputed after the task-type checks; the hint shows only when the original is not
        // overwritten and the task type creates new documents.
        lblNewDocumentsHint.Visible = !chkOverwriteOriginal.Checked
                         && PDFShared.Classes.TaskSettings.CreatesNewDocuments(GetTaskType());
    }

    /// <summary>
    /// Declared with new, so it hides Control.Validate; a caller holding the control as a Control
    /// reaches the base method instead.
    /// </summary>
    public new bool Validate()
    {
        // Overwriting the original uses neither folder nor filename, so every check is skipped.
        if (chkOverwriteOriginal.Checked)
        {
            return true;
        }

        // Checks run in a fixed order and the first failure stops all later ones; each failure
        // shows its own message.
        bool continueOn = true;

        if (continueOn
            && GetTaskType() != PDFShared.Classes.TaskSettings.Types.Print
            && string.IsNullOrWhiteSpace(txtGeneratePath.Text)
            )
        {
            continueOn = false;

            MessageBox.Show(
                LocalizedStrings.FolderPathRequiredMessage(),
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        if (continueOn
            && GetTaskType() == PDFShared.Classes.TaskSettings.Types.Print
            && string.IsNullOrWhiteSpace(txtFilename.Text)
            )
        {
            continueOn = false;

            MessageBox.Show(
                LocalizedStrings.FilenameRequiredMessage(),
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        if (continueOn
            && _RequiresFilename
            && string.IsNullOrWhiteSpace(txtFilename.Text)
            )
        {
            continueOn = false;

            MessageBox.Show(
                LocalizedStrings.FilenameRequiredMessage(),
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        // Print with a fixed filename such as "report" contains no placeholder syntax, so the user
        // must confirm; answering No makes Validate return false.
        if (continueOn
            && GetTaskType() == PDFShared.Classes.TaskSettings.Types.Print
            && !DataPlaceHolderHelper.GetContainsPlaceholderSyntax(txtFilename.Text)
            )
        {
            continueOn = MessageBox.Show(
                LocalizedStrings.NoPlaceholderConfirmMessage(),
                LocalizedStrings.LocalizedText67(),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        // Check if any of the placeholders used no longer exist
        if (continueOn)
        {
            // Placeholders that no longer match any extraction rule are listed in the message, one
            // per line; the folder is checked only for tasks other than Print.
            if (GetTaskType() != PDFShared.Classes.TaskSettings.Types.Print
                && !string.IsNullOrWhiteSpace(txtGeneratePath.Text))
            {
                List<string> orphanedPlaceHolders =
                    DataPlaceHolderHelper.GetOrphanedPlaceHolders(
                        txtGeneratePath.Text,
                        _PreviewData.ExtractionRules.Items);

                if (orphanedPlaceHolders != null && orphanedPlaceHolders.Any())
                {
                    continueOn = false;

                    MessageBox.Show(
                        LocalizedStrings.OrphanedPlaceholdersMessage() + Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, orphanedPlaceHolders),
                        LocalizedStrings.LocalizedText67(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }

            // The filename is checked for orphaned placeholders whenever it is not blank,
            // including for Print.
            if (continueOn && !string.IsNullOrWhiteSpace(txtFilename.Text))
            {
                List<string> orphanedPlaceHolders =
                    DataPlaceHolderHelper.GetOrphanedPlaceHolders(
                        txtFilename.Text,
                        _PreviewData.ExtractionRules.Items);

                if (orphanedPlaceHolders != null && orphanedPlaceHolders.Any())
                {
                    continueOn = false;

                    MessageBox.Show(
                        LocalizedStrings.OrphanedPlaceholdersMessage() + Environment.NewLine + Environment.NewLine + String.Join(Environment.NewLine, orphanedPlaceHolders),
                        LocalizedStrings.LocalizedText67(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
        }

        return continueOn;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    public string Identity(string value)
    {
        return value;
    }

    /// <summary>
    /// Uses IsNullOrEmpty, so a whitespace-only filename counts here, while Validate treats it as
    /// blank.
    /// </summary>
    public bool HasFilename()
    {
        return !string.IsNullOrEmpty(txtFilename.Text);
    }

    /// <summary>
    /// Case-insensitive substring match on either box; an empty search text matches, since IndexOf
    /// returns 0 for an empty string.
    /// </summary>
    public bool MatchesSearch(string searchText)
    {
        return (txtGeneratePath.Text ?? string.Empty).IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0
            || (txtFilename.Text ?? string.Empty).IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// Both values are stored before the preview runs, so the preview uses them at once.
    /// </summary>
    public void SetAttachmentName(string attachmentName, string previewText)
    {
        _AttachmentName = attachmentName;
        _PreviewText = previewText;

        UpdatePreview();
    }

    public void SetExtensionOverride(string extension)
    {
        _ExtensionOverride = extension;

        UpdatePreview();
    }

    public void SetExistsOptionVisible(bool visible)
    {
        lblOverwriteExisting.Visible = cboOverwriteExisting.Visible = visible;
    }

    /// <summary>
    /// When required, the label shows the attachment-name text followed by the printer-name
    /// placeholder; otherwise it returns to the saved designer text.
    /// </summary>
    public void SetRequiresFilename(bool requiresFilename)
    {
        _RequiresFilename = requiresFilename;
        lblFilename.Text = requiresFilename ? LocalizedStrings.AttachmentNameLabel() + PlaceHolderSyntax.PrinterName : _DefaultFilenameLabel;
    }

    /// <summary>
    /// Entries are key/value pairs: the localized text is displayed and the FileExistsOption is the
    /// value.
    /// </summary>
    private void InitializeExistsOptions()
    {
        cboOverwriteExisting.Items.Add(
            new KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>(
                LocalizedStrings.ExistsOptionOverwrite(),
                PDFShared.Classes.StorageManager.FileExistsOption.Overwrite)
            );

        cboOverwriteExisting.Items.Add(
            new KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>(
                LocalizedStrings.ExistsOptionAddDate(),
                PDFShared.Classes.StorageManager.FileExistsOption.AddDateProcessed)
            );

        cboOverwriteExisting.Items.Add(
            new KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>(
                LocalizedStrings.ExistsOptionAddDateWithSeconds(),
                PDFShared.Classes.StorageManager.FileExistsOption.AddTimeProcessed)
            );

        cboOverwriteExisting.Items.Add(
            new KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>(
                LocalizedStrings.ExistsOptionAddDateAndCounter(),
                PDFShared.Classes.StorageManager.FileExistsOption.AddDateProcessed)
            );

        cboOverwriteExisting.Items.Add(
            new KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>(
                LocalizedStrings.ExistsOptionAddCounter(),
                PDFShared.Classes.StorageManager.FileExistsOption.AddNumbering)
            );

        // Set before DataSource so the bound list shows the Key text and SelectedValue returns the
        // enum value.
        cboOverwriteExisting.DisplayMember = "Key";
        cboOverwriteExisting.ValueMember = "Value";
        // ToList takes a snapshot of the added items; binding to it is what makes SelectedValue
        // work in ApplyOutputSettings and LoadProfile.
        cboOverwriteExisting.DataSource = cboOverwriteExisting.Items.Cast<object>().ToList();
    }

    /// <summary>
    /// Rebuilds the placeholder menu from the current preview data on every click, so rule changes
    /// show up without reloading.
    /// </summary>
    private void lnkGeneratePath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        _GeneratePathMenu.BuildExtractionRuleMenu(_PreviewData);

        // For the folder menu the grouped option and its separator are shown; the filename handler
        // hides the same items.
        ToolStripItem hideGrouped =
            MenuStripGeneratePath.Items.Find("hideGrouped", false).FirstOrDefault();

        if (hideGrouped != null)
        {
            hideGrouped.Visible = true;
        }

        // Searched with child items included, unlike hideGrouped, which is looked for only among
        // the top-level items.
        ToolStripItem hideRulesSeparator =
            MenuStripGeneratePath.Items.Find("hideRulesSeparator", true).FirstOrDefault();

        if (hideRulesSeparator != null)
        {
            hideRulesSeparator.Visible = true;
        }

        // Opens the menu just below the link.
        MenuStripGeneratePath.Show(lnkGeneratePath, 0, lnkGeneratePath.Height + 1);
    }

    private void lnkFilename_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        _FilenameMenu.BuildExtractionRuleMenu(_PreviewData);

        ToolStripItem hideGrouped =
            MenuStripFilename.Items.Find("hideGrouped", false).FirstOrDefault();

        if (hideGrouped != null)
        {
            hideGrouped.Visible = false;
        }

        ToolStripItem hideRulesSeparator =
            MenuStripFilename.Items.Find("hideRulesSeparator", true).FirstOrDefault();

        if (hideRulesSeparator != null)
        {
            hideRulesSeparator.Visible = false;
        }

        MenuStripFilename.Show(lnkFilename, 0, lnkFilename.Height + 1);
    }

    /// <summary>
    /// Moves focus to the folder text box after a click on its link.
    /// </summary>
    private void lnkGeneratePath_MouseUp(object sender, MouseEventArgs e)
    {
        txtGeneratePath.Focus();
    }

    /// <summary>
    /// Moves focus to the filename text box after a click on its link.
    /// </summary>
    private void lnkFilename_MouseUp(object sender, MouseEventArgs e)
    {
        txtFilename.Focus();
    }

    private void txtGeneratePath_TextChanged(object sender, EventArgs e)
    {
        UpdatePreview();
    }

    private void txtFilename_TextChanged(object sender, EventArgs e)
    {
        UpdatePreview();
    }

    /// <summary>
    /// Overwriting the original disables every folder, filename and exists-option input. The
    /// filename label is not included, so it stays enabled.
    /// </summary>
    private void chkOverwriteOriginal_CheckedChanged(object sender, EventArgs e)
    {
        bool isChecked = chkOverwriteOriginal.Checked;

        txtGeneratePath.Enabled
        = txtFilename.Enabled
        = btnBrowse.Enabled
        = cboOverwriteExisting.Enabled
        = lnkGeneratePath.Enabled
        = lnkFilename.Enabled
        = lblGeneratePath.Enabled
        = lblOverwriteExisting.Enabled
        = !isChecked;

        lblNewDocumentsHint.Visible = !isChecked && PDFShared.Classes.TaskSettings.CreatesNewDocuments(GetTaskType());

        UpdatePreview();
    }

    /// <summary>
    /// Writes the preview into lblCanvas. It returns early while loading, and defers the preview
    /// when the form has no handle yet.
    /// </summary>
    private void UpdatePreview()
    {
        if (_IsLoading)
        {
            return;
        }

        Form frm = FindForm();

        if (frm == null || !frm.IsHandleCreated)
        {
            _PreviewPending = true; // Canvas shown but form handle not created, preview on load.
            return;
        }

        // When overwriting, no output path is computed; the preferred example path is shown with
        // the path and directory placeholder tokens swapped for their existing-file forms.
        if (chkOverwriteOriginal.Checked)
        {
            if (_PreviewData.ExampleFiles.Any())
            {
                string previewPath =
                    _PreviewData.GetPreferredExampleFile()
                                .Replace(PlaceHolderSyntax.Path, PlaceHolderSyntax.ExistingFilePath)
                                .Replace(PlaceHolderSyntax.Directory, PlaceHolderSyntax.ExistingFileDirectory);

                lblCanvas.Text = previewPath;
            }
            else
            {
                lblCanvas.Text = LocalizedStrings.NoExampleFileText();
            }
        }
        else
        {
            // Set first, so a failed extraction or a blank test path leaves this text showing.
            lblCanvas.Text = LocalizedStrings.NoExampleFileText();

            if (_PreviewData.ExampleFiles.Any())
            {
                string exampleFile =
                    _PreviewData.GetPreferredExampleFile();

                // Reads only the first item of each group, allows failed extractions and runs in
                // preview mode; the content path comes from an OCR host form, when one is found.
                if (PDFShared.Classes._Data.DataReader.TryGetDocumentData(
                    new PDFShared.Classes._Data.DataReaderConfig
                    {
                        Rules = _PreviewData.ExtractionRules,
                        Path = exampleFile,
                        ContentPath = OcrFormLocator.GetOcrHostForm(this)?.GetContentPath(exampleFile),
                        ProfileId = _PreviewData.ProfileId,
                        ReadFirstOfGroupOnly =  true,
                        AllowFailedExtractions = true,
                        IsPreview = true
                    },
                    out List<PDFShared.Classes._Data.DataExtractionResult> dataExtractionResults,
                    out string errorMessage))
                {
                    // Pushes the unsaved control values into the storage manager so GetTestPath
                    // uses what the user is typing.
                    ApplyOutputSettings(_StorageManager);

                    // Reuses errorMessage from the extraction call; only this read's message is
                    // shown below.
                    PDFInfo pdfInfo = new PDFInfo(exampleFile, -1, out errorMessage, true);

                    if (!pdfInfo.HasSuccessfullyRead)
                    {
                        string errorDetail = !string.IsNullOrEmpty(errorMessage)
                                                           ? $" ({errorMessage})"
                                                           : string.Empty;

                        lblCanvas.Text = LocalizedStrings.DocumentCouldNotReadMessage() + errorDetail + Environment.NewLine + Environment.NewLine + exampleFile;

                        return;
                    }

                    // Preview text takes priority over the computed path, but only after the
                    // example document has been read.
                    if (!string.IsNullOrEmpty(_PreviewText))
                    {
                        lblCanvas.Text = _PreviewText;
                        return;
                    }

                    StorageManagerConfig storageManagerConfig =
                            new StorageManagerConfig
                            {
                                DataExtractionResults = dataExtractionResults,
                                PDFInfo = pdfInfo,
                                ProcessedDate = DateTime.Now,
                                AttachmentName = _AttachmentName
                            };

                    // Combines the extraction results, document info, current time and attachment
                    // name into the path the task would write.
                    string testPath =
                        _StorageManager.GetTestPath(storageManagerConfig);

                    if (!string.IsNullOrWhiteSpace(testPath))
                    {
                        // For example, a test path "C:\out\inv.pdf" with override ".xlsx" becomes
                        // "C:\out\inv.xlsx".
                        if (GetTaskType() == PDFShared.Classes.TaskSettings.Types.SaveExtract)
                        {
                            testPath =
                                Path.ChangeExtension(
                                    testPath,
                                    _ExtensionOverride
                                    );
                        }
                        else if (GetTaskType() == PDFShared.Classes.TaskSettings.Types.UseTemplate
                                 && !string.IsNullOrWhiteSpace(_ExtensionOverride))
                        {
                            testPath =
                                Path.ChangeExtension(
                                    testPath,
                                    _ExtensionOverride
                                    );
                        }

                        lblCanvas.Text = testPath;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The extra-options item is shown only for SaveExtract; the filename menu applies the same
    /// rule.
    /// </summary>
    private void MenuStripGeneratePath_Opening(object sender, CancelEventArgs e)
    {
        ToolStripItem extraOptions = MenuStripGeneratePath.Items.Find("extraOptions", false).FirstOrDefault();

        if (extraOptions != null)
        {
            extraOptions.Visible = GetTaskType() == PDFShared.Classes.TaskSettings.Types.SaveExtract;
        }
    }

    private void MenuStripFilename_Opening(object sender, CancelEventArgs e)
    {
        ToolStripItem extraOptions = MenuStripFilename.Items.Find("extraOptions", false).FirstOrDefault();

        if (extraOptions != null)
        {
            extraOptions.Visible = GetTaskType() == PDFShared.Classes.TaskSettings.Types.SaveExtract;
        }
    }

    /// <summary>
    /// The dialog opens at the current folder text; the chosen folder goes through
    /// ReportTextHelper.InsertPlaceholderText into the folder box.
    /// </summary>
    private void btnBrowse_Click(object sender, EventArgs e)
    {
        using FolderBrowserDialog dialog = new FolderBrowserDialog()
        {
            SelectedPath = txtGeneratePath.Text
        };

        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
            ReportTextHelper.InsertPlaceholderText(txtGeneratePath, dialog.SelectedPath);
        }
    }

    public GroupBox GetGroupBox()
    {
        return grpStorage;
    }

    /// <summary>
    /// A height of 0 in MaximumSize leaves height unlimited, so the label grows downward while its
    /// width stays within 99% of the layout.
    /// </summary>
    private void mainLayout_Resize(object sender, EventArgs e)
    {
        lblNewDocumentsHint.MaximumSize = new Size((int)(mainLayout.Width * 0.99), 0);
    }

    #endregion Methods

    #region Destructor

    /// <summary>
    /// The components container owns the two context menus created with it; child controls are
    /// disposed by the base call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Destructor

    #region Component Designer generated code

    /// <summary>
    /// Designer layout for rows 0 to 7 of mainLayout; texts and sizes come from the resource file,
    /// and layout is suspended until all controls are added.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(TSBasePNF));
        mainLayout = new TableLayoutPanel();
        tableLayoutPanelGeneratePath = new TableLayoutPanel();
        lblGeneratePath = new Label();
        lnkGeneratePath = new LinkLabel();
        txtGeneratePath = new TextBox();
        btnBrowse = new Button();
        tableLayoutPanelFilename = new TableLayoutPanel();
        lblFilename = new Label();
        lnkFilename = new LinkLabel();
        txtFilename = new TextBox();
        lblPreview = new Label();
        lblCanvas = new Label();
        lblOverwriteExisting = new Label();
        cboOverwriteExisting = new ComboBox();
        MenuStripGeneratePath = new ContextMenuStrip(components);
        grpStorage = new GroupBox();
        MenuStripFilename = new ContextMenuStrip(components);
        mainLayout.SuspendLayout();
        tableLayoutPanelGeneratePath.SuspendLayout();
        tableLayoutPanelFilename.SuspendLayout();
        grpStorage.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "mainLayout");
        mainLayout.Controls.Add(tableLayoutPanelGeneratePath, 0, 0);
        mainLayout.Controls.Add(txtGeneratePath, 0, 1);
        mainLayout.Controls.Add(btnBrowse, 1, 1);
        mainLayout.Controls.Add(tableLayoutPanelFilename, 0, 2);
        mainLayout.Controls.Add(txtFilename, 0, 3);
        mainLayout.Controls.Add(lblPreview, 0, 4);
        mainLayout.Controls.Add(lblCanvas, 0, 5);
        mainLayout.Controls.Add(lblOverwriteExisting, 0, 6);
        mainLayout.Controls.Add(cboOverwriteExisting, 0, 7);
        mainLayout.ForeColor = SystemColors.ControlText;
        mainLayout.Name = "mainLayout";
        // 
        // tableLayoutPanelGeneratePath
        // 
        resources.ApplyResources(tableLayoutPanelGeneratePath, "tableLayoutPanelGeneratePath");
        tableLayoutPanelGeneratePath.Controls.Add(lblGeneratePath, 0, 0);
        tableLayoutPanelGeneratePath.Controls.Add(lnkGeneratePath, 1, 0);
        tableLayoutPanelGeneratePath.Name = "tableLayoutPanelGeneratePath";
        // 
        // lblGeneratePath
        // 
        resources.ApplyResources(lblGeneratePath, "lblGeneratePath");
        lblGeneratePath.Name = "lblGeneratePath";
        // 
        // lnkGeneratePath
        // 
        resources.ApplyResources(lnkGeneratePath, "lnkGeneratePath");
        lnkGeneratePath.Name = "lnkGeneratePath";
        lnkGeneratePath.TabStop = true;
        lnkGeneratePath.LinkClicked += lnkGeneratePath_LinkClicked;
        lnkGeneratePath.MouseUp += lnkGeneratePath_MouseUp;
        // 
        // txtGeneratePath
        // 
        resources.ApplyResources(txtGeneratePath, "txtGeneratePath");
        txtGeneratePath.Name = "txtGeneratePath";
        txtGeneratePath.TextChanged += txtGeneratePath_TextChanged;
        // 
        // btnBrowse
        // 
        resources.ApplyResources(btnBrowse, "btnBrowse");
        btnBrowse.Name = "btnBrowse";
        btnBrowse.UseVisualStyleBackColor = true;
        btnBrowse.Click += btnBrowse_Click;
        // 
        // tableLayoutPanelFilename
        // 
        resources.ApplyResources(tableLayoutPanelFilename, "tableLayoutPanelFilename");
        tableLayoutPanelFilename.Controls.Add(lblFilename, 0, 0);
        tableLayoutPanelFilename.Controls.Add(lnkFilename, 1, 0);
        tableLayoutPanelFilename.Name = "tableLayoutPanelFilename";
        // 
        // lblFilename
        // 
        resources.ApplyResources(lblFilename, "lblFilename");
        lblFilename.Name = "lblFilename";
        // 
        // lnkFilename
        // 
        resources.ApplyResources(lnkFilename, "lnkFilename");
        lnkFilename.Name = "lnkFilename";
        lnkFilename.TabStop = true;
        lnkFilename.LinkClicked += lnkFilename_LinkClicked;
        lnkFilename.MouseUp += lnkFilename_MouseUp;
        // 
        // txtFilename
        // 
        resources.ApplyResources(txtFilename, "txtFilename");
        txtFilename.Name = "txtFilename";
        txtFilename.TextChanged += txtFilename_TextChanged;
        // 
        // lblPreview
        // 
        resources.ApplyResources(lblPreview, "lblPreview");
        lblPreview.Name = "lblPreview";
        // 
        // lblCanvas
        // 
        resources.ApplyResources(lblCanvas, "lblCanvas");
        lblCanvas.ForeColor = Color.Gray;
        lblCanvas.Name = "lblCanvas";
        // 
        // lblOverwriteExisting
        // 
        resources.ApplyResources(lblOverwriteExisting, "lblOverwriteExisting");
        lblOverwriteExisting.Name = "lblOverwriteExisting";
        // 
        // cboOverwriteExisting
        // 
        cboOverwriteExisting.DropDownStyle = ComboBoxStyle.DropDownList;
        cboOverwriteExisting.FormattingEnabled = true;
        resources.ApplyResources(cboOverwriteExisting, "cboOverwriteExisting");
        cboOverwriteExisting.Name = "cboOverwriteExisting";
        // 
        // MenuStripGeneratePath
        // 
        MenuStripGeneratePath.ImageScalingSize = new Size(18, 18);
        MenuStripGeneratePath.Name = "MenuStripGeneratePath";
        resources.ApplyResources(MenuStripGeneratePath, "MenuStripGeneratePath");
        MenuStripGeneratePath.Tag = "PlaceholderMenu";
        MenuStripGeneratePath.Opening += MenuStripGeneratePath_Opening;
        // 
        // grpStorage
        // 
        resources.ApplyResources(grpStorage, "grpStorage");
        grpStorage.Controls.Add(mainLayout);
        grpStorage.ForeColor = Color.Gray;
        grpStorage.Name = "grpStorage";
        grpStorage.TabStop = false;
        // 
        // MenuStripFilename
        // 
        MenuStripFilename.ImageScalingSize = new Size(18, 18);
        MenuStripFilename.Name = "MenuStripFilename";
        resources.ApplyResources(MenuStripFilename, "MenuStripFilename");
        MenuStripFilename.Tag = "PlaceholderMenu";
        MenuStripFilename.Opening += MenuStripFilename_Opening;
        // 
        // TSBasePNF
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(grpStorage);
        DoubleBuffered = true;
        Name = "TSBasePNF";
        Load += TSBasePNF_Load;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        tableLayoutPanelGeneratePath.ResumeLayout(false);
        tableLayoutPanelGeneratePath.PerformLayout();
        tableLayoutPanelFilename.ResumeLayout(false);
        tableLayoutPanelFilename.PerformLayout();
        grpStorage.ResumeLayout(false);
        grpStorage.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion Component Designer generated code
}
