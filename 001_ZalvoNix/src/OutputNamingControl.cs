/// <summary>
/// Lets the user choose where and under what name a task's output is saved: a base folder, a
/// sub-folder structure and a file name, the last two with placeholders. It also sets what happens
/// when the file already exists and shows a preview of the resulting path. LoadProfile fills the
/// fields from a StorageManager and the profile's extraction data, SaveSettings writes them back,
/// and ValidateInputs checks them, skipping the folder checks for Print tasks. Each edit to the
/// folder, structure or file name box reruns UpdateExample, which pushes the current fields into
/// the shared StorageManager and shows its test path for the first example file. isLoading starts
/// true, so no preview runs until the first LoadProfile has set the StorageManager and rules.
/// </summary>
public sealed class OutputNamingControl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Extension applied to the previewed path for SaveExtract and UseTemplate tasks; empty until
    /// SetFileExtension is called.
    /// </summary>
    private string fileExtension = string.Empty;
    /// <summary>
    /// Starts true so that UpdateExample, reached through TextChanged or the setters, returns early
    /// until LoadProfile has assigned storageManager and the extraction rules it needs.
    /// </summary>
    private bool isLoading = true;

    private PDFShared.Classes.TaskSettings.Types taskType;
    /// <summary>
    /// Shared with the caller through LoadProfile; UpdateExample writes the current field values
    /// into it through SaveSettings before asking it for a test path.
    /// </summary>
    private PDFShared.Classes.StorageManager storageManager;
    /// <summary>
    /// Cleared on every LoadProfile and set again only by SetAttachmentAndOutputPath; it is passed
    /// into the preview config.
    /// </summary>
    private string attachmentName;
    /// <summary>
    /// When non-empty, UpdateExample shows this value as the preview instead of computing a path.
    /// </summary>
    private string outputPath;
    private PlaceholderMenu folderStructureMenu;
    private PlaceholderMenu fileNameMenu;
    /// <summary>
    /// Holds the example files and extraction rules from the last LoadProfile; placeholder
    /// validation, the data menus and the preview all read from it.
    /// </summary>
    private PDFShared.Classes._Data.Data data = new PDFShared.Classes._Data.Data();
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.Label labelExistsOption;
    private System.Windows.Forms.ComboBox comboBoxExistsOption;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFolderPath;
    private System.Windows.Forms.TextBox textBoxFolderPath;
    private System.Windows.Forms.Button buttonSelFolderPath;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFileName;
    private System.Windows.Forms.Label labelFileName;
    private System.Windows.Forms.LinkLabel linkLabelFileNamePlaceholders;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFolderStructure;
    private System.Windows.Forms.Label labelFolderStructure;
    private System.Windows.Forms.LinkLabel linkLabelFolderStructurePlaceholders;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFolderPathHeader;
    private System.Windows.Forms.Label labelFolderPath;
    private System.Windows.Forms.TextBox textBoxFolderStructure;
    private System.Windows.Forms.TextBox textBoxFileName;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripFolderStructure;
    private System.Windows.Forms.GroupBox groupBoxOptions;
    private System.Windows.Forms.Label labelExampleHeader;
    private System.Windows.Forms.Label labelExample;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripFileName;

    /// <summary>
    /// Both placeholder menus are built with no sections here; the data entries are added later by
    /// AddDataMenu each time a placeholder link is clicked.
    /// </summary>
    public OutputNamingControl()
    {
        InitializeComponent();
        InitializeExistsOptions();

        this.folderStructureMenu = new PlaceholderMenu(this.contextMenuStripFolderStructure, this.textBoxFolderStructure);
        this.folderStructureMenu.BuildMenu(new PlaceholderMenu.MenuSection[] { });

        this.fileNameMenu = new PlaceholderMenu(this.contextMenuStripFileName, this.textBoxFileName);
        this.fileNameMenu.BuildMenu(new PlaceholderMenu.MenuSection[] { });
    }

    public PDFShared.Classes.TaskSettings.Types GetTaskType()
    {
        return this.taskType;
    }

    public void SetTaskType(PDFShared.Classes.TaskSettings.Types type)
    {
        this.taskType = type;
    }

    private void OutputNamingControl_Load(object sender, System.EventArgs e)
    {
        // Marking wheel events as handled keeps the mouse wheel from stepping through the exists
        // options while the pointer rests on the combo box.
        this.comboBoxExistsOption.MouseWheel += new System.Windows.Forms.MouseEventHandler(delegate(object wheelSender, System.Windows.Forms.MouseEventArgs wheelArgs)
        {
            ((System.Windows.Forms.HandledMouseEventArgs)wheelArgs).Handled = true;
        });
    }

    /// <summary>
    /// Example: folder "C:\Out\" and structure "\Sub" are trimmed of the inner backslashes and
    /// joined as "C:\Out" + "\" + "Sub", giving "C:\Out\Sub"; a blank structure leaves the trimmed
    /// folder unchanged.
    /// </summary>
    public void SaveSettings(PDFShared.Classes.StorageManager storageManager)
    {
        // 002's folder pattern holds the sub-folders itself, so the structure is joined onto the folder.
        storageManager.FolderPath = this.textBoxFolderStructure.Text.Trim().Length == 0 ? this.textBoxFolderPath.Text.Trim() : this.textBoxFolderPath.Text.Trim().TrimEnd('\\') + "\\" + this.textBoxFolderStructure.Text.Trim().TrimStart('\\');
        storageManager.Filename = this.textBoxFileName.Text.Trim();
        // SelectedValue holds the enum value because of the ValueMember binding set in
        // InitializeExistsOptions.
        storageManager.ExistsOption = (PDFShared.Classes.StorageManager.FileExistsOption)this.comboBoxExistsOption.SelectedValue;
    }

    public void LoadProfile(PDFShared.Classes.Profile profile, PDFShared.Classes.StorageManager storageManager)
    {
        // Setting the text boxes below fires TextChanged; the flag keeps those events from
        // building a preview with half-filled fields.
        this.isLoading = true;

        this.data.ExampleFiles = PDFShared.Classes.Serializer.GetObjectCopy<System.Collections.Generic.List<string>>(profile.ExampleFiles);
        this.data.ExtractionRules = PDFShared.Classes.Serializer.GetObjectCopy<PDFShared.Classes._Data.DataExtractionRules>(profile.ExtractionRules);
		
        this.storageManager = storageManager;
        this.attachmentName = string.Empty;

        this.textBoxFolderPath.Text = storageManager.FolderPath;
        this.textBoxFolderStructure.Text = string.Empty; // the sub-folders stand in FolderPath, shown above
        // The stored file name goes through GetWithPlaceHoldersUpdated with the current extraction
        // rules before it is shown, so the box displays the helper's result, not the raw stored
        // text.
        this.textBoxFileName.Text = PDFShared.Classes.DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(storageManager.Filename, this.data.ExtractionRules.Items);
        this.comboBoxExistsOption.SelectedValue = storageManager.ExistsOption;

        this.isLoading = false;
        // Runs once, after all fields are set, since the preview calls during loading were
        // suppressed.
        this.UpdateExample();

        // For Print tasks the whole folder section is hidden, and the group box title is replaced
        // just below.
        this.labelFolderPath.Visible
            = this.tableLayoutPanelFolderPath.Visible
            = this.labelFolderStructure.Visible
            = this.linkLabelFolderStructurePlaceholders.Visible
            = this.textBoxFolderStructure.Visible
            = !(this.GetTaskType() == PDFShared.Classes.TaskSettings.Types.Print);

        if (this.GetTaskType() == PDFShared.Classes.TaskSettings.Types.Print)
        {
            this.groupBoxOptions.Text = ResourceStrings.MacroOptionsTitle();
        }
    }

    /// <summary>
    /// Checks run in a fixed order, and each one is guarded by isValid, so the first failure shows
    /// one message box and skips all later checks. For Print tasks only the file name checks apply,
    /// and the name becomes required. For other tasks the folder path must be non-blank and must
    /// not contain the looked-up string.
    /// </summary>
    public bool ValidateInputs()
    {
        bool isValid = true;

        if (isValid && this.GetTaskType() != PDFShared.Classes.TaskSettings.Types.Print)
        {
            if (System.String.IsNullOrWhiteSpace(this.textBoxFolderPath.Text))
            {
                isValid = false;
                System.Windows.Forms.MessageBox.Show(
                    ResourceStrings.FolderPathRequired(), 
                    ResourceStrings.ValidationCaption(), 
                    System.Windows.Forms.MessageBoxButtons.OK, 
                    System.Windows.Forms.MessageBoxIcon.Asterisk
                );
            }
        }

        if (isValid && this.GetTaskType() != PDFShared.Classes.TaskSettings.Types.Print && this.textBoxFolderPath.Text.Contains(ResourceStrings2.Lookup(-734789876)))
        {
            isValid = false;
            System.Windows.Forms.MessageBox.Show(
                ResourceStrings.FolderPathInvalid(),
                ResourceStrings.ValidationCaption(),
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Asterisk
            );
        }

        if (isValid && this.GetTaskType() == PDFShared.Classes.TaskSettings.Types.Print && System.String.IsNullOrWhiteSpace(this.textBoxFileName.Text))
        {
            isValid = false;
            System.Windows.Forms.MessageBox.Show(
                ResourceStrings.MacroNameRequired(),
                ResourceStrings.ValidationCaption(),
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Asterisk
            );
        }

        // Placeholders in the folder structure that GetOrphanedPlaceHolders reports against the
        // current rules are listed one per line under the message; a null result counts as none.
        if (isValid && this.GetTaskType() != PDFShared.Classes.TaskSettings.Types.Print && !System.String.IsNullOrWhiteSpace(this.textBoxFolderStructure.Text))
        {
            System.Collections.Generic.List<string> orphanedPlaceHolders = PDFShared.Classes.DataPlaceHolderHelper.GetOrphanedPlaceHolders(
                this.textBoxFolderStructure.Text,
                this.data.ExtractionRules.Items
            );

            if (orphanedPlaceHolders != null && System.Linq.Enumerable.Any(orphanedPlaceHolders))
            {
                isValid = false;
                System.Windows.Forms.MessageBox.Show(
                    ResourceStrings.UnknownPlaceholders() + System.Environment.NewLine + System.Environment.NewLine + System.String.Join(System.Environment.NewLine, orphanedPlaceHolders),
                    ResourceStrings.ValidationCaption(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk
                );
            }
        }

        // The file name placeholder check applies to every task type, Print included, whenever the
        // box is non-blank.
        if (isValid && !System.String.IsNullOrWhiteSpace(this.textBoxFileName.Text))
        {
            System.Collections.Generic.List<string> orphanedPlaceHolders = PDFShared.Classes.DataPlaceHolderHelper.GetOrphanedPlaceHolders(
                this.textBoxFileName.Text,
                this.data.ExtractionRules.Items
            );

            if (orphanedPlaceHolders != null && System.Linq.Enumerable.Any(orphanedPlaceHolders))
            {
                isValid = false;
                System.Windows.Forms.MessageBox.Show(
                    ResourceStrings.UnknownPlaceholders() + System.Environment.NewLine + System.Environment.NewLine + System.String.Join(System.Environment.NewLine, orphanedPlaceHolders),
                    ResourceStrings.ValidationCaption(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk
                );
            }
        }

        return isValid;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    public string PassThrough(string value)
    {
        return value;
    }

    public bool HasFilename()
    {
        // Uses IsNullOrEmpty, so a name of only spaces still counts as present.
        return !System.String.IsNullOrEmpty(this.textBoxFileName.Text);
    }

    /// <summary>
    /// Both values are stored before the preview is refreshed, so it sees them together.
    /// </summary>
    public void SetAttachmentAndOutputPath(string attachmentName, string outputPath)
    {
        this.attachmentName = attachmentName;
        this.outputPath = outputPath;

        this.UpdateExample();
    }

    public void SetFileExtension(string extension)
    {
        this.fileExtension = extension;

        this.UpdateExample();
    }

    /// <summary>
    /// Shows or hides the exists-option label and combo box as a pair.
    /// </summary>
    public void SetExistsOptionVisible(bool visible)
    {
        this.labelExistsOption.Visible
            = this.comboBoxExistsOption.Visible
            = visible;
    }

    /// <summary>
    /// The items are key/value pairs of display text and enum value; the combo box then binds to
    /// a list of its items through DisplayMember and ValueMember, so SelectedValue yields the enum
    /// value.
    /// </summary>
    private void InitializeExistsOptions()
    {
        // The five options are listed here in the order they appear in the dropdown.
        this.comboBoxExistsOption.Items.Add(new System.Collections.Generic.KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>(
            ResourceStrings.ExistsOptionAddSuffix(),
            PDFShared.Classes.StorageManager.FileExistsOption.AddNumbering)
        );

        this.comboBoxExistsOption.Items.Add(new System.Collections.Generic.KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>(
            ResourceStrings.ExistsOptionOverwrite(),
            PDFShared.Classes.StorageManager.FileExistsOption.Overwrite)
        );

        this.comboBoxExistsOption.Items.Add(new System.Collections.Generic.KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>(
            ResourceStrings.ExistsOptionMerge(),
            PDFShared.Classes.StorageManager.FileExistsOption.Merge)
        );

        this.comboBoxExistsOption.Items.Add(new System.Collections.Generic.KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>(
            ResourceStrings.ExistsOptionMergeBehind(),
            PDFShared.Classes.StorageManager.FileExistsOption.MergeBehind)
        );

        this.comboBoxExistsOption.Items.Add(new System.Collections.Generic.KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>(
            ResourceStrings.ExistsOptionAbort(),
            PDFShared.Classes.StorageManager.FileExistsOption.Cancel)
        );

        this.comboBoxExistsOption.DisplayMember = nameof(System.Collections.Generic.KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>.Key);
        this.comboBoxExistsOption.ValueMember = nameof(System.Collections.Generic.KeyValuePair<string, PDFShared.Classes.StorageManager.FileExistsOption>.Value);
        this.comboBoxExistsOption.DataSource = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<object>(this.comboBoxExistsOption.Items));
    }

    /// <summary>
    /// Adds the data entries to the folder structure menu and then shows the two named items. The
    /// first is looked up among top-level items only; the second search also covers nested items.
    /// The menu opens just below the link label, one pixel past its height.
    /// </summary>
    private void linkLabelFolderStructurePlaceholders_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        this.folderStructureMenu.AddDataMenu(this.data);

        System.Windows.Forms.ToolStripItem firstItem = System.Linq.Enumerable.FirstOrDefault(this.contextMenuStripFolderStructure.Items.Find(ResourceStrings2.Lookup(-734789790), false));
        if (firstItem != null)
        {
            firstItem.Visible = true;
        }

        System.Windows.Forms.ToolStripItem secondItem = System.Linq.Enumerable.FirstOrDefault(this.contextMenuStripFolderStructure.Items.Find(ResourceStrings2.Lookup(-734789795), true));
        if (secondItem != null)
        {
            secondItem.Visible = true;
        }

        this.contextMenuStripFolderStructure.Show(
            this.linkLabelFolderStructurePlaceholders,
            0,
            this.linkLabelFolderStructurePlaceholders.Height + 1
        );
    }

    /// <summary>
    /// Same steps as the folder structure link, except the same two named items are hidden in the
    /// file name menu.
    /// </summary>
    private void linkLabelFileNamePlaceholders_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        this.fileNameMenu.AddDataMenu(this.data);

        System.Windows.Forms.ToolStripItem firstItem = System.Linq.Enumerable.FirstOrDefault(this.contextMenuStripFileName.Items.Find(ResourceStrings2.Lookup(-734789790), false));
        if (firstItem != null)
        {
            firstItem.Visible = false;
        }

        System.Windows.Forms.ToolStripItem secondItem = System.Linq.Enumerable.FirstOrDefault(this.contextMenuStripFileName.Items.Find(ResourceStrings2.Lookup(-734789795), true));
        if (secondItem != null)
        {
            secondItem.Visible = false;
        }

        this.contextMenuStripFileName.Show(
            this.linkLabelFileNamePlaceholders,
            0,
            this.linkLabelFileNamePlaceholders.Height + 1
        );
    }

    /// <summary>
    /// Returns focus to the folder structure text box, the box paired with this menu in the
    /// constructor, after the click on the link.
    /// </summary>
    private void linkLabelFolderStructurePlaceholders_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        this.textBoxFolderStructure.Focus();
    }

    private void linkLabelFileNamePlaceholders_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        this.textBoxFileName.Focus();
    }

    /// <summary>
    /// The dialog starts at the current folder text, and only an OK result replaces it. Setting the
    /// text fires TextChanged, which refreshes the preview.
    /// </summary>
    private void buttonSelFolderPath_Click(object sender, System.EventArgs e)
    {
        using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
        {
            dialog.SelectedPath = this.textBoxFolderPath.Text;
            
            if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.textBoxFolderPath.Text = dialog.SelectedPath;
            }
        }
    }

    private void textBoxFolderPath_TextChanged(object sender, System.EventArgs e)
    {
        this.UpdateExample();
    }

    private void textBoxFolderStructure_TextChanged(object sender, System.EventArgs e)
    {
        this.UpdateExample();
    }

    private void textBoxFileName_TextChanged(object sender, System.EventArgs e)
    {
        this.UpdateExample();
    }

    /// <summary>
    /// Builds the preview text in labelExample. It first sets the default looked-up text, which
    /// stays whenever there are no example files or reading the extraction data fails. Only the
    /// first example file is read, with ReadFirstOfGroupOnly and AllowFailedExtractions set.
    /// </summary>
    private void UpdateExample()
    {
        if (this.isLoading)
        {
            return;
        }

        this.labelExample.Text = ResourceStrings2.Lookup(-734790143);

        if (System.Linq.Enumerable.Any(this.data.ExampleFiles))
        {
            System.Collections.Generic.List<PDFShared.Classes._Data.DataExtractionResult> results;

            string error;
            if (PDFShared.Classes._Data.DataReader.TryGetDocumentData(new PDFShared.Classes._Data.DataReaderConfig
            {
                Rules = this.data.ExtractionRules,
                Path = System.Linq.Enumerable.First(this.data.ExampleFiles),
                ReadFirstOfGroupOnly = true,
                AllowFailedExtractions = true,
            }, out results, out error))
            {
                // Writes the fields being edited into the shared storageManager, so GetTestPath
                // reflects edits that have not been saved yet.
                this.SaveSettings(this.storageManager);

                PDFShared.Classes.PDFInfo pdfInfo = new PDFShared.Classes.PDFInfo(
                    System.Linq.Enumerable.First(this.data.ExampleFiles),
                    -1,
                    out error,
                    true);

                // On a read failure the error, if any, is wrapped in two looked-up strings and
                // followed by the example file path after a blank line.
                if (!pdfInfo.HasSuccessfullyRead)
                {
                    var errorDetail = !System.String.IsNullOrEmpty(error) ? ResourceStrings2.Lookup(-734810003) + error + ResourceStrings2.Lookup(-734809996) : System.String.Empty;
                    this.labelExample.Text = ResourceStrings.ExampleReadFailed() + errorDetail + System.Environment.NewLine + System.Environment.NewLine + System.Linq.Enumerable.First(this.data.ExampleFiles);
                    return;
                }

                // A non-empty outputPath takes over the preview, but only after the example file
                // has been read successfully.
                if (!System.String.IsNullOrEmpty(this.outputPath))
                {
                    this.labelExample.Text = this.outputPath;
                    return;
                }

                var config = new PDFShared.Classes.StorageManagerConfig
                {
                    DataExtractionResults = results,
                    PDFInfo = pdfInfo,
                    ProcessedDate = System.DateTime.Now,
                    AttachmentName = this.attachmentName,
                };

                // GetTestPath works from the extraction results, the PDF info, the current time
                // and the attachment name.
                string path = this.storageManager.GetTestPath(config);
                if (path != null && !System.String.IsNullOrWhiteSpace(path))
                {
                    // SaveExtract always swaps the extension; UseTemplate does so only when one is
                    // set. Example: "C:\Out\a.pdf" with ".xlsx" becomes "C:\Out\a.xlsx".
                    if (this.GetTaskType() == PDFShared.Classes.TaskSettings.Types.SaveExtract)
                    {
                        path = System.IO.Path.ChangeExtension(path, this.fileExtension);
                    }
                    else if (this.GetTaskType() == PDFShared.Classes.TaskSettings.Types.UseTemplate && !System.String.IsNullOrWhiteSpace(this.fileExtension))
                    {
                        path = System.IO.Path.ChangeExtension(path, this.fileExtension);
                    }

                    this.labelExample.Text = path;
                }
            }
        }
    }

    /// <summary>
    /// Each time the menu opens, the named item is shown only for SaveExtract tasks and hidden for
    /// all others.
    /// </summary>
    private void contextMenuStripFolderStructure_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        System.Windows.Forms.ToolStripItem item = System.Linq.Enumerable.FirstOrDefault(this.contextMenuStripFolderStructure.Items.Find(ResourceStrings2.Lookup(-734789738), false));
        if (item != null)
        {
            item.Visible = (this.GetTaskType() == PDFShared.Classes.TaskSettings.Types.SaveExtract);
        }
    }

    /// <summary>
    /// Same rule as the folder structure menu, applied to the file name menu.
    /// </summary>
    private void contextMenuStripFileName_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        System.Windows.Forms.ToolStripItem item = System.Linq.Enumerable.FirstOrDefault(this.contextMenuStripFileName.Items.Find(ResourceStrings2.Lookup(-734789738), false));
        if (item != null)
        {
            item.Visible = (this.GetTaskType() == PDFShared.Classes.TaskSettings.Types.SaveExtract);
        }
    }

    /// <summary>
    /// Both context menus were created with the components container, so disposing it here also
    /// releases them.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls with layout suspended, applies localized resources by name and wires
    /// the event handlers. The main table stacks its rows as follows: 0 folder header, 1 folder
    /// path and browse button, 2 structure header, 3 structure box, 4 file name header, 5 file name
    /// box, 6 and 7 preview, 8 and 9 exists option.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();

        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputNamingControl));
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.labelExistsOption = new System.Windows.Forms.Label();
        this.comboBoxExistsOption = new System.Windows.Forms.ComboBox();
        this.tableLayoutPanelFolderPath = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxFolderPath = new System.Windows.Forms.TextBox();
        this.buttonSelFolderPath = new System.Windows.Forms.Button();
        this.tableLayoutPanelFileName = new System.Windows.Forms.TableLayoutPanel();
        this.labelFileName = new System.Windows.Forms.Label();
        this.linkLabelFileNamePlaceholders = new System.Windows.Forms.LinkLabel();
        this.tableLayoutPanelFolderStructure = new System.Windows.Forms.TableLayoutPanel();
        this.labelFolderStructure = new System.Windows.Forms.Label();
        this.linkLabelFolderStructurePlaceholders = new System.Windows.Forms.LinkLabel();
        this.tableLayoutPanelFolderPathHeader = new System.Windows.Forms.TableLayoutPanel();
        this.labelFolderPath = new System.Windows.Forms.Label();
        this.textBoxFolderStructure = new System.Windows.Forms.TextBox();
        this.textBoxFileName = new System.Windows.Forms.TextBox();
        this.labelExampleHeader = new System.Windows.Forms.Label();
        this.labelExample = new System.Windows.Forms.Label();
        this.contextMenuStripFolderStructure = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.groupBoxOptions = new System.Windows.Forms.GroupBox();
        this.contextMenuStripFileName = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tableLayoutPanelMain.SuspendLayout();
        this.tableLayoutPanelFolderPath.SuspendLayout();
        this.tableLayoutPanelFileName.SuspendLayout();
        this.tableLayoutPanelFolderStructure.SuspendLayout();
        this.tableLayoutPanelFolderPathHeader.SuspendLayout();
        this.groupBoxOptions.SuspendLayout();
        this.SuspendLayout();
        resources.ApplyResources(this.tableLayoutPanelMain, ResourceStrings2.Lookup(-734791197));
        this.tableLayoutPanelMain.Controls.Add(this.labelExistsOption, 0, 8);
        this.tableLayoutPanelMain.Controls.Add(this.comboBoxExistsOption, 0, 9);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFolderPath, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFileName, 0, 4);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFolderStructure, 0, 2);
        this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFolderPathHeader, 0, 0);
        this.tableLayoutPanelMain.Controls.Add(this.textBoxFolderStructure, 0, 3);
        this.tableLayoutPanelMain.Controls.Add(this.textBoxFileName, 0, 5);
        this.tableLayoutPanelMain.Controls.Add(this.labelExampleHeader, 0, 6);
        this.tableLayoutPanelMain.Controls.Add(this.labelExample, 0, 7);
        this.tableLayoutPanelMain.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutPanelMain.Name = ResourceStrings2.Lookup(-734791197);
        resources.ApplyResources(this.labelExistsOption, ResourceStrings2.Lookup(-734818297));
        this.labelExistsOption.Name = ResourceStrings2.Lookup(-734818297);
        this.comboBoxExistsOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxExistsOption.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxExistsOption, ResourceStrings2.Lookup(-734818279));
        this.comboBoxExistsOption.Name = ResourceStrings2.Lookup(-734818279);
        resources.ApplyResources(this.tableLayoutPanelFolderPath, ResourceStrings2.Lookup(-734818253));
        this.tableLayoutPanelFolderPath.Controls.Add(this.textBoxFolderPath, 0, 0);
        this.tableLayoutPanelFolderPath.Controls.Add(this.buttonSelFolderPath, 1, 0);
        this.tableLayoutPanelFolderPath.Name = ResourceStrings2.Lookup(-734818253);
        resources.ApplyResources(this.textBoxFolderPath, ResourceStrings2.Lookup(-734805953));
        this.textBoxFolderPath.Name = ResourceStrings2.Lookup(-734805953);
        this.textBoxFolderPath.TextChanged += new System.EventHandler(this.textBoxFolderPath_TextChanged);
        resources.ApplyResources(this.buttonSelFolderPath, ResourceStrings2.Lookup(-734805546));
        this.buttonSelFolderPath.Name = ResourceStrings2.Lookup(-734805546);
        this.buttonSelFolderPath.UseVisualStyleBackColor = true;
        this.buttonSelFolderPath.Click += new System.EventHandler(this.buttonSelFolderPath_Click);
        resources.ApplyResources(this.tableLayoutPanelFileName, ResourceStrings2.Lookup(-734817854));
        this.tableLayoutPanelFileName.Controls.Add(this.labelFileName, 0, 0);
        this.tableLayoutPanelFileName.Controls.Add(this.linkLabelFileNamePlaceholders, 1, 0);
        this.tableLayoutPanelFileName.Name = ResourceStrings2.Lookup(-734817854);
        resources.ApplyResources(this.labelFileName, ResourceStrings2.Lookup(-734791299));
        this.labelFileName.Name = ResourceStrings2.Lookup(-734791299);
        resources.ApplyResources(this.linkLabelFileNamePlaceholders, ResourceStrings2.Lookup(-734817830));
        this.linkLabelFileNamePlaceholders.Name = ResourceStrings2.Lookup(-734817830);
        this.linkLabelFileNamePlaceholders.TabStop = true;
        this.linkLabelFileNamePlaceholders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFileNamePlaceholders_LinkClicked);
        this.linkLabelFileNamePlaceholders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.linkLabelFileNamePlaceholders_MouseUp);
        resources.ApplyResources(this.tableLayoutPanelFolderStructure, ResourceStrings2.Lookup(-734813129));
        this.tableLayoutPanelFolderStructure.Controls.Add(this.labelFolderStructure, 0, 0);
        this.tableLayoutPanelFolderStructure.Controls.Add(this.linkLabelFolderStructurePlaceholders, 1, 0);
        this.tableLayoutPanelFolderStructure.Name = ResourceStrings2.Lookup(-734813129);
        resources.ApplyResources(this.labelFolderStructure, ResourceStrings2.Lookup(-734811438));
        this.labelFolderStructure.Name = ResourceStrings2.Lookup(-734811438);
        resources.ApplyResources(this.linkLabelFolderStructurePlaceholders, ResourceStrings2.Lookup(-734817804));
        this.linkLabelFolderStructurePlaceholders.Name = ResourceStrings2.Lookup(-734817804);
        this.linkLabelFolderStructurePlaceholders.TabStop = true;
        this.linkLabelFolderStructurePlaceholders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFolderStructurePlaceholders_LinkClicked);
        this.linkLabelFolderStructurePlaceholders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.linkLabelFolderStructurePlaceholders_MouseUp);
        resources.ApplyResources(this.tableLayoutPanelFolderPathHeader, ResourceStrings2.Lookup(-734790817));
        this.tableLayoutPanelFolderPathHeader.Controls.Add(this.labelFolderPath, 0, 0);
        this.tableLayoutPanelFolderPathHeader.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tableLayoutPanelFolderPathHeader.Name = ResourceStrings2.Lookup(-734790817);
        resources.ApplyResources(this.labelFolderPath, ResourceStrings2.Lookup(-734817007));
        this.labelFolderPath.Name = ResourceStrings2.Lookup(-734817007);
        resources.ApplyResources(this.textBoxFolderStructure, ResourceStrings2.Lookup(-734817920));
        this.textBoxFolderStructure.Name = ResourceStrings2.Lookup(-734817920);
        this.textBoxFolderStructure.TextChanged += new System.EventHandler(this.textBoxFolderStructure_TextChanged);
        resources.ApplyResources(this.textBoxFileName, ResourceStrings2.Lookup(-734817894));
        this.textBoxFileName.Name = ResourceStrings2.Lookup(-734817894);
        this.textBoxFileName.TextChanged += new System.EventHandler(this.textBoxFileName_TextChanged);
        resources.ApplyResources(this.labelExampleHeader, ResourceStrings2.Lookup(-734791388));
        this.labelExampleHeader.Name = ResourceStrings2.Lookup(-734791388);
        resources.ApplyResources(this.labelExample, ResourceStrings2.Lookup(-734811224));
        this.labelExample.ForeColor = System.Drawing.Color.Gray;
        this.labelExample.Name = ResourceStrings2.Lookup(-734811224);
        this.contextMenuStripFolderStructure.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.contextMenuStripFolderStructure.Name = ResourceStrings2.Lookup(-734810350);
        resources.ApplyResources(this.contextMenuStripFolderStructure, ResourceStrings2.Lookup(-734817870));
        this.contextMenuStripFolderStructure.Tag = ResourceStrings2.Lookup(-734810336);
        this.contextMenuStripFolderStructure.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripFolderStructure_Opening);
        resources.ApplyResources(this.groupBoxOptions, ResourceStrings2.Lookup(-734790660));
        this.groupBoxOptions.Controls.Add(this.tableLayoutPanelMain);
        this.groupBoxOptions.ForeColor = System.Drawing.Color.Gray;
        this.groupBoxOptions.Name = ResourceStrings2.Lookup(-734790660);
        this.groupBoxOptions.TabStop = false;
        this.contextMenuStripFileName.ImageScalingSize = new System.Drawing.Size(18, 18);
        this.contextMenuStripFileName.Name = ResourceStrings2.Lookup(-734810350);
        resources.ApplyResources(this.contextMenuStripFileName, ResourceStrings2.Lookup(-734817970));
        this.contextMenuStripFileName.Tag = ResourceStrings2.Lookup(-734810336);
        this.contextMenuStripFileName.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripFileName_Opening);
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.groupBoxOptions);
        this.DoubleBuffered = true;
        this.Name = ResourceStrings2.Lookup(-734817960);
        this.Load += new System.EventHandler(this.OutputNamingControl_Load);
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.tableLayoutPanelFolderPath.ResumeLayout(false);
        this.tableLayoutPanelFolderPath.PerformLayout();
        this.tableLayoutPanelFileName.ResumeLayout(false);
        this.tableLayoutPanelFileName.PerformLayout();
        this.tableLayoutPanelFolderStructure.ResumeLayout(false);
        this.tableLayoutPanelFolderStructure.PerformLayout();
        this.tableLayoutPanelFolderPathHeader.ResumeLayout(false);
        this.tableLayoutPanelFolderPathHeader.PerformLayout();
        this.groupBoxOptions.ResumeLayout(false);
        this.groupBoxOptions.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
