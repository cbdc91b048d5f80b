/*
 * A WinForms control that previews how a profile sorts files into groups, using one of the
 * profile's example files. LoadProfile rebinds the example-file combo box only when the file list
 * has changed, clears the list and starts a BackgroundWorker with the selected file and the
 * profile. The worker builds a PDFInfo and asks PreviewFileGroupManager for primary and secondary
 * results. The completion handler then shows the status and fills the list view groups on the UI
 * thread. A selection change that arrives while the worker is busy is held in previewPending and
 * replayed after the run finishes.
 */
using System.ComponentModel;
using PDFShared.Classes;
using PDFShared.Classes._Service;

public sealed class FileGroupPreview : UserControl
{
  private Profile profile;
  private List<string> currentExampleFiles = [];
  /// <summary>
  /// Starts true, so selection changes are ignored until the first LoadProfile has finished
  /// binding.
  /// </summary>
  private bool isInitializing = true;
  /// <summary>
  /// Set when the selection changes during a run; RunWorkerCompleted clears it and reruns the
  /// selection handler, so the latest selection gets previewed.
  /// </summary>
  private bool previewPending;

  private IContainer components;
  private Label statusLabel;
  private ScalableToolStrip toolStrip;
  private ListView filesListView;
  private ColumnHeader resultColumn;
  private ColumnHeader fileColumn;
  private ToolStripProgressBar progressBar;
  private BackgroundWorker previewWorker;
  private ToolStripButton previousFileButton;
  private ToolStripLabel exampleFileLabel;
  private ToolStripComboBox exampleFilesComboBox;
  private ToolStripButton nextFileButton;
  private ContextMenuStrip filesListContextMenu;
  private ToolStripMenuItem openFileMenuItem;
  private TableLayoutPanel mainLayout;

  public FileGroupPreview()
  {
    InitializeComponent();
  }

  public void LoadProfile(Profile profile)
  {
    // Must be set before the rebind, because setting SelectedIndex to 0 fires
    // SelectedIndexChanged; otherwise the worker would start there and the RunWorkerAsync call
    // below would find it busy.
    isInitializing = true;
    this.profile = profile;

    RefreshExampleFilesIfNeeded();

    this.statusLabel.Visible = false;
    this.filesListView.Items.Clear();
    this.filesListView.Groups.Clear();
    this.progressBar.Visible = true;
    // With no example files, SelectedValue is null, DoWork returns without a result and the
    // completion handler shows the unknown-result status.
    this.previewWorker.RunWorkerAsync((exampleFilesComboBox.ComboBox.SelectedValue as string, this.profile));

    isInitializing = false;
  }

  private void ExampleFilesDropDownCombobox_SelectedIndexChanged(object sender, EventArgs e)
  {
    // SelectedIndex is -1 while the DataSource is cleared during a rebind.
    if (isInitializing || exampleFilesComboBox.SelectedIndex == -1) { return; }
    if (this.previewWorker.IsBusy) { previewPending = true; return; }

    this.statusLabel.Visible = false;
    this.filesListView.Items.Clear();
    this.progressBar.Visible = true;
    this.previewWorker.RunWorkerAsync((exampleFilesComboBox.ComboBox.SelectedValue as string, profile));
  }

  private void PreviewWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
  {
    // Runs off the UI thread, so every input arrives through the argument tuple and no control is
    // read here.
    var config = ((string, Profile))e.Argument;
    var selectedExampleFile = config.Item1;
    var currentProfile = config.Item2;

    // Skip if no example file is selected
    if (string.IsNullOrWhiteSpace(selectedExampleFile))
    {
      return;
    }

    var pdfInfo = new PDFInfo(selectedExampleFile, -1, out var errorMsg, true);
    var previewFileGroupManager = new PreviewFileGroupManager(currentProfile, pdfInfo);
    previewFileGroupManager.TryGetGroupPreview(out var primaryResults, out var secondaryResults, out var success, out errorMsg);
    // The element types and order must match the pattern tested in RunWorkerCompleted exactly, or
    // the result is reported as unknown.
    e.Result = (success, selectedExampleFile, primaryResults, secondaryResults, errorMsg);
  }

  private void PreviewWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
  {
    // An exception thrown inside DoWork arrives here as e.Error.
    if (e.Error != null)
    {
      // Handle error
      ShowStatus(false, e.Error.Message);
    }
    else if (e.Result is ValueTuple<bool, string, List<string>, Dictionary<SecondarySubgroup, (SecondarySubgroup.Results Results, HashSet<string> List)>, string> result)
    {
      ShowPreview(result.Item1, result.Item2, result.Item3, result.Item4, result.Item5);
    }
    else
    {
      ShowStatus(false, LocalizedStrings.UnknownResultMessage());
    }

    this.progressBar.Visible = false;

    if (previewPending)
    {
      previewPending = false;
      ExampleFilesDropDownCombobox_SelectedIndexChanged(this, EventArgs.Empty);
    }
  }

  /// <summary>
  /// Primary files keep their returned order and are all labelled MatchingFile; secondary groups
  /// follow the profile's subgroup order, and their files are sorted by name.
  /// </summary>
  private void ShowPreview(bool success, string selectedExampleFile,
    List<string> primaryResults, Dictionary<SecondarySubgroup, (SecondarySubgroup.Results Results, HashSet<string> List)> secondaryResults, string errorMessage)
  {
    ShowStatus(success, errorMessage);
    // EndUpdate sits in finally so the list repaints even if filling it throws.
    this.filesListView.BeginUpdate();

    try
    {
      // Primary Grouping
      var primaryGroupName = profile.General.Name;
      this.filesListView.Groups.Add(primaryGroupName, primaryGroupName);
      AddFilesToGroup(primaryGroupName, PDFShared.Classes.SecondarySubgroup.Results.MatchingFile, primaryResults);

      // Secondary Grouping
      foreach (var subgroup in
        secondaryResults.Keys.OrderBy(GetSubgroupIndex))
      {
        var secondaryGroupName = subgroup.Profile.General.Name;
        this.filesListView.Groups.Add(secondaryGroupName, secondaryGroupName);
        AddFilesToGroup(secondaryGroupName, secondaryResults[subgroup].Results,
          secondaryResults[subgroup].List.OrderBy(file => file).ToList());
      }
    }
    finally
    {
      this.filesListView.EndUpdate();
    }
  }

  /// <summary>
  /// An error message takes precedence over the success flag: a successful run that still carries a
  /// message is shown in maroon as an error.
  /// </summary>
  private void ShowStatus(bool success, string errorMessage)
  {
    if (!string.IsNullOrEmpty(errorMessage))
    {
      statusLabel.Text = LocalizedStrings.ErrorTitle() + ProtectedStrings.Get(25302264) + Environment.NewLine + errorMessage;
      statusLabel.Visible = true;
      statusLabel.ForeColor = Color.Maroon;
      return;
    }

    if (!success)
    {
      statusLabel.Text = LocalizedStrings.PreviewFailedMessage() + ProtectedStrings.Get(25404089);
      statusLabel.Visible = true;
      statusLabel.ForeColor = Color.Maroon;
      return;
    }

    if (success)
    {
      statusLabel.Text = LocalizedStrings.LocalizedText62() + ProtectedStrings.Get(25404089);
      statusLabel.Visible = true;
      statusLabel.ForeColor = Color.Green;
    }
  }

  private void AddFilesToGroup(string groupName, SecondarySubgroup.Results result, List<string> files)
  {
    foreach (var file in files)
    {
      // The result description goes in the first column and the path in the second; Tag keeps the
      // path for the open-file menu item.
      var itemRow = filesListView.Items.Add(SecondarySubgroup.GetResultDescription(result));
      itemRow.SubItems.Add(file);
      itemRow.ToolTipText = file;
      itemRow.Tag = file;
      // Groups are looked up by name, so the group must already have been added.
      itemRow.Group = filesListView.Groups[groupName];
    }
  }

  private void RefreshExampleFilesIfNeeded()
  {
    // Comparing serialized contents means a new list with the same entries keeps the current
    // binding and selection.
    var currentFilesJson = Serializer.GetAsJSON(currentExampleFiles);
    var newFilesJson = Serializer.GetAsJSON(profile.ExampleFiles);

    if (currentFilesJson != newFilesJson)
    {
      currentExampleFiles = profile.ExampleFiles;
      // The DataSource is cleared before the members are set, so SelectedValue yields the full
      // path (Id) while only the file name is shown.
      exampleFilesComboBox.ComboBox.DataSource = null; // Clear existing binding
      exampleFilesComboBox.ComboBox.DisplayMember = "Label";
      exampleFilesComboBox.ComboBox.ValueMember = "Id";
      exampleFilesComboBox.ComboBox.DataSource = currentExampleFiles.Select(file => new IdLabelPair<string, string>(file, Path.GetFileName(file))).ToList();
      if (currentExampleFiles.Any())
      {
        exampleFilesComboBox.SelectedIndex = 0;
      }
    }
  }

  /// <summary>
  /// Changing SelectedIndex fires SelectedIndexChanged, which starts a new preview.
  /// </summary>
  private void PreviousFileButton_Click(object sender, EventArgs e)
  {
    if (currentExampleFiles.Any() &&
        exampleFilesComboBox.SelectedIndex > 0)
    {
      exampleFilesComboBox.SelectedIndex--;
    }
  }

  private void NextFileButton_Click(object sender, EventArgs e)
  {
    if (currentExampleFiles.Any() &&
        exampleFilesComboBox.SelectedIndex < currentExampleFiles.Count - 1)
    {
      exampleFilesComboBox.SelectedIndex++;
    }
  }

  private void FilesListContextMenu_Opening(object sender, CancelEventArgs e)
  {
    // Keeps the menu item disabled with no selection, so SelectedItems[0] in the click handler has
    // an item.
    this.openFileMenuItem.Enabled = this.filesListView.SelectedItems.Count > 0;
  }

  private void OpenFileMenuItem_Click(object sender, EventArgs e)
  {
    try
    {
      // Any exception while opening the file ends in a generic error box.
      FileHelper.OpenFile(this.filesListView.SelectedItems[0].Tag as string);
    }
    catch
    {
      MessageBox.Show(LocalizedStrings.LocalizedText16(), LocalizedStrings.ErrorTitle(), MessageBoxButtons.OK);
    }
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    components = new Container();
    var resources = new ComponentResourceManager(typeof(FileGroupPreview));
    statusLabel = new Label();
    toolStrip = new ScalableToolStrip();
    progressBar = new ToolStripProgressBar();
    exampleFileLabel = new ToolStripLabel();
    previousFileButton = new ToolStripButton();
    exampleFilesComboBox = new ToolStripComboBox();
    nextFileButton = new ToolStripButton();
    filesListView = new ListView();
    resultColumn = new ColumnHeader();
    fileColumn = new ColumnHeader();
    filesListContextMenu = new ContextMenuStrip(components);
    openFileMenuItem = new ToolStripMenuItem();
    previewWorker = new BackgroundWorker();
    mainLayout = new TableLayoutPanel();
    toolStrip.SuspendLayout();
    filesListContextMenu.SuspendLayout();
    mainLayout.SuspendLayout();
    SuspendLayout();
    // 
    // statusLabel
    // 
    resources.ApplyResources(statusLabel, ProtectedStrings.Get(25354358));
    statusLabel.ForeColor = Color.Maroon;
    statusLabel.Name = ProtectedStrings.Get(25354358);
    // 
    // toolStrip
    // 
    toolStrip.GripStyle = ToolStripGripStyle.Hidden;
    toolStrip.ImageScalingSize = new Size(32, 32);
    toolStrip.Items.AddRange(new ToolStripItem[] { progressBar, exampleFileLabel, previousFileButton, nextFileButton, exampleFilesComboBox });
    resources.ApplyResources(toolStrip, ProtectedStrings.Get(25356097));
    toolStrip.Name = ProtectedStrings.Get(25356097);
    // 
    // progressBar
    // 
    progressBar.Name = ProtectedStrings.Get(25355599);
    resources.ApplyResources(progressBar, ProtectedStrings.Get(25355599));
    progressBar.Style = ProgressBarStyle.Marquee;
    // 
    // exampleFileLabel
    // 
    exampleFileLabel.Name = ProtectedStrings.Get(25404081);
    resources.ApplyResources(exampleFileLabel, ProtectedStrings.Get(25404081));
    // 
    // previousFileButton
    // 
    previousFileButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
    previousFileButton.Image = ImageResources.GetBitmap25401092();
    resources.ApplyResources(previousFileButton, ProtectedStrings.Get(25404060));
    previousFileButton.Name = ProtectedStrings.Get(25404060);
    previousFileButton.Click += PreviousFileButton_Click;
    // 
    // exampleFilesComboBox
    // 
    exampleFilesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    resources.ApplyResources(exampleFilesComboBox, ProtectedStrings.Get(25404046));
    exampleFilesComboBox.Name = ProtectedStrings.Get(25404046);
    exampleFilesComboBox.SelectedIndexChanged += ExampleFilesDropDownCombobox_SelectedIndexChanged;
    // 
    // nextFileButton
    // 
    nextFileButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
    nextFileButton.Image = ImageResources.GetBitmap25401199();
    resources.ApplyResources(nextFileButton, ProtectedStrings.Get(25366774));
    nextFileButton.Margin = new Padding(1, 1, 0, 2);
    nextFileButton.Name = ProtectedStrings.Get(25366774);
    nextFileButton.Click += NextFileButton_Click;
    // 
    // filesListView
    // 
    filesListView.Columns.AddRange(new ColumnHeader[] { resultColumn, fileColumn });
    filesListView.ContextMenuStrip = filesListContextMenu;
    resources.ApplyResources(filesListView, ProtectedStrings.Get(25404032));
    filesListView.FullRowSelect = true;
    filesListView.Groups.AddRange(new ListViewGroup[] { new ListViewGroup(ProtectedStrings.Get(25404145), ProtectedStrings.Get(25404145)) });
    filesListView.HideSelection = false;
    filesListView.MultiSelect = false;
    filesListView.Name = ProtectedStrings.Get(25404032);
    filesListView.UseCompatibleStateImageBehavior = false;
    filesListView.View = View.Details;
    // 
    // resultColumn
    // 
    resources.ApplyResources(resultColumn, ProtectedStrings.Get(25356234));
    // 
    // fileColumn
    // 
    resources.ApplyResources(fileColumn, ProtectedStrings.Get(25366911));
    // 
    // filesListContextMenu
    // 
    filesListContextMenu.ImageScalingSize = new Size(32, 32);
    filesListContextMenu.Items.AddRange(new ToolStripItem[] { openFileMenuItem });
    filesListContextMenu.Name = ProtectedStrings.Get(25404123);
    resources.ApplyResources(filesListContextMenu, ProtectedStrings.Get(25404123));
    filesListContextMenu.Opening += FilesListContextMenu_Opening;
    // 
    // openFileMenuItem
    // 
    openFileMenuItem.Name = ProtectedStrings.Get(25404105);
    resources.ApplyResources(openFileMenuItem, ProtectedStrings.Get(25404105));
    openFileMenuItem.Click += OpenFileMenuItem_Click;
    // 
    // previewWorker
    // 
    previewWorker.DoWork += PreviewWorker_DoWork;
    previewWorker.RunWorkerCompleted += PreviewWorker_RunWorkerCompleted;
    // 
    // mainLayout
    // 
    resources.ApplyResources(mainLayout, ProtectedStrings.Get(25356024));
    mainLayout.Controls.Add(statusLabel, 0, 0);
    mainLayout.Controls.Add(filesListView, 0, 1);
    mainLayout.Name = ProtectedStrings.Get(25356024);
    // 
    // FileGroupPreview
    // 
    resources.ApplyResources(this, ProtectedStrings.Get(25354493));
    AutoScaleMode = AutoScaleMode.Font;
    BackColor = SystemColors.Window;
    Controls.Add(mainLayout);
    Controls.Add(toolStrip);
    Name = ProtectedStrings.Get(25403960);
    toolStrip.ResumeLayout(false);
    toolStrip.PerformLayout();
    filesListContextMenu.ResumeLayout(false);
    mainLayout.ResumeLayout(false);
    mainLayout.PerformLayout();
    ResumeLayout(false);
    PerformLayout();
  }

  private int GetSubgroupIndex(PDFShared.Classes.SecondarySubgroup subgroup)
  {
    // IndexOf returns -1 for a subgroup missing from the profile's list, so such subgroups sort
    // first.
    return this.profile.FileGroup.SecondarySubgroups.IndexOf(subgroup);
  }
}
