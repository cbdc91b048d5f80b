/*
 * Edits how an email task picks its recipient: a fixed address, one address taken from a
 * placeholder, or addresses looked up in a CSV file by a placeholder value, plus CC and BCC lists.
 * LoadSettings takes the profile's example files and extraction rules into data, fills the
 * controls, clears isLoading and refreshes the panels and the preview. After that, each edit
 * handler calls UpdatePreview. UpdatePreview snapshots the controls through SaveSettings, extracts
 * values from the preferred example file and shows the resolved addresses. A preview asked for
 * before the parent form has a handle is recorded in previewPending and replayed later.
 * SaveSettings writes the controls back, and ValidateInput checks them first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._Service;

public sealed class SendEmailSettingsControl : UserControl
{
  /// <summary>
  /// Holds what LoadSettings takes from the profile: example files, extraction rules and profile
  /// id. The insert menus and UpdatePreview read it.
  /// </summary>
  private Data data = new Data();
  private PlaceholderMenuBuilder fixedAddressMenuBuilder;
  /// <summary>
  /// The single-placeholder, CC and BCC builders all fill the same placeholderMenu, each bound to
  /// its own text box. The link handlers therefore rebuild the menu through the clicked link's
  /// builder just before showing it.
  /// </summary>
  private PlaceholderMenuBuilder singlePlaceholderMenuBuilder;
  private PlaceholderMenuBuilder ccMenuBuilder;
  private PlaceholderMenuBuilder bccMenuBuilder;
  private PlaceholderMenuBuilder csvPlaceholderMenuBuilder;
  /// <summary>
  /// Starts true so that TextChanged and ValueChanged events raised while the constructor and
  /// LoadSettings fill the controls do not start previews. Only LoadSettings clears it.
  /// </summary>
  private bool isLoading = true;
  /// <summary>
  /// Set when UpdatePreview could not run because there was no form or form handle yet.
  /// RunPendingPreview consumes it.
  /// </summary>
  private bool previewPending;

  /// <summary>
  /// InitializeComponent must run first, because the recipient list and the menu builders use the
  /// controls it creates. Any SelectedIndexChanged raised while the combo box is bound only changes
  /// panel visibility, because isLoading is still true.
  /// </summary>
  public SendEmailSettingsControl()
  {
    this.InitializeComponent();
    this.InitializeRecipientTypes();
    this.fixedAddressMenuBuilder = new PlaceholderMenuBuilder(this.fixedAddressMenu, this.fixedAddressTextBox);
    this.singlePlaceholderMenuBuilder = new PlaceholderMenuBuilder(this.placeholderMenu, this.singlePlaceholderTextBox);
    this.ccMenuBuilder = new PlaceholderMenuBuilder(this.placeholderMenu, this.ccTextBox);
    this.bccMenuBuilder = new PlaceholderMenuBuilder(this.placeholderMenu, this.bccTextBox);
    this.csvPlaceholderMenuBuilder = new PlaceholderMenuBuilder(this.csvPlaceholderMenu, this.csvPlaceholderTextBox);
  }

  /// <summary>
  /// Falls back to Fixed when SelectedValue is not a RecipientTypes value. RecipientPlaceholder is
  /// written only for the two placeholder types, so with Fixed it keeps its earlier value. The
  /// fixed address, the CSV fields, CC and BCC are written for every type, so values in hidden
  /// panels are kept.
  /// </summary>
  public void SaveSettings(TaskSettingsSendEmail settings)
  {
    TaskSettingsSendEmail.RecipientTypes recipientType = this.recipientTypeComboBox.SelectedValue is TaskSettingsSendEmail.RecipientTypes selected ? selected : TaskSettingsSendEmail.RecipientTypes.Fixed;
    settings.RecipientType = recipientType;
    settings.RecipientFixedEmailAddress = this.fixedAddressTextBox.Text;
    if (recipientType == TaskSettingsSendEmail.RecipientTypes.SingleFromPlaceHolder)
      settings.RecipientPlaceholder = this.singlePlaceholderTextBox.Text;
    else if (recipientType == TaskSettingsSendEmail.RecipientTypes.CSVFromPlaceHolders)
      settings.RecipientPlaceholder = this.csvPlaceholderTextBox.Text;
    settings.RecipientCSVFilePath = this.csvFilePathTextBox.Text;
    settings.RecipientCSVDelimiter = this.delimiterTextBox.Text;
    // The NumericUpDown decimals are cast to int. Their Minimum is 1, set in InitializeComponent,
    // so each index read here is at least 1.
    settings.RecipientCSVIndexPlaceholder = (int) this.placeholderColumnNumeric.Value;
    settings.RecipientCSVIndexEmailAddress = (int) this.emailColumnNumeric.Value;
    settings.CC = this.ccTextBox.Text;
    settings.BCC = this.bccTextBox.Text;
  }

  /// <summary>
  /// Expects a profile whose ExtractionRules is not null, because its Items are used at once to
  /// update the placeholder text.
  /// </summary>
  public void LoadSettings(Profile profile, TaskSettingsSendEmail settings)
  {
    this.data.ExampleFiles = Serializer.GetObjectCopy<List<string>>(profile.ExampleFiles);
    this.data.ExtractionRules = Serializer.GetObjectCopy<DataExtractionRules>(profile.ExtractionRules);
    this.data.ProfileId = profile.General.Id;
    // isLoading is still true, so the SelectedIndexChanged raised here changes panel visibility
    // but skips the preview.
    this.recipientTypeComboBox.SelectedValue = settings.RecipientType;
    this.fixedAddressTextBox.Text = settings.RecipientFixedEmailAddress;
    // The stored placeholder is passed through GetWithPlaceHoldersUpdated against the current
    // rules. It goes only into the text box of the stored type, and the other placeholder box
    // keeps its text.
    string withPlaceHoldersUpdated = DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(settings.RecipientPlaceholder, this.data.ExtractionRules.Items);
    if (settings.RecipientType == TaskSettingsSendEmail.RecipientTypes.SingleFromPlaceHolder)
      this.singlePlaceholderTextBox.Text = withPlaceHoldersUpdated;
    else if (settings.RecipientType == TaskSettingsSendEmail.RecipientTypes.CSVFromPlaceHolders)
      this.csvPlaceholderTextBox.Text = withPlaceHoldersUpdated;
    this.csvFilePathTextBox.Text = settings.RecipientCSVFilePath;
    this.delimiterTextBox.Text = settings.RecipientCSVDelimiter;
    // NumericUpDown rejects a value below its Minimum of 1 with an exception, so a stored index of
    // 0 fails here.
    this.placeholderColumnNumeric.Value = settings.RecipientCSVIndexPlaceholder;
    this.emailColumnNumeric.Value = settings.RecipientCSVIndexEmailAddress;
    this.ccTextBox.Text = settings.CC;
    this.bccTextBox.Text = settings.BCC;
    // Cleared only after every control is filled, so that the events raised above never preview a
    // half-loaded state. One explicit refresh follows.
    this.isLoading = false;
    this.UpdatePanelVisibility();
    this.UpdatePreview();
  }

  /// <summary>
  /// Shows at most one message box and returns false on the first failing check. Unlike
  /// SaveSettings it casts SelectedValue directly, so it expects an item to be selected. Fixed
  /// needs a non-blank address. The placeholder types need non-blank text in their own box, then no
  /// orphans as reported by GetOrphanedPlaceHolders against data's rules.
  /// </summary>
  public bool ValidateInput()
  {
    bool flag = true;
    TaskSettingsSendEmail.RecipientTypes selectedValue = (TaskSettingsSendEmail.RecipientTypes) this.recipientTypeComboBox.SelectedValue;
    TaskSettingsSendEmail.RecipientTypes recipientTypes = selectedValue;
    if (recipientTypes == TaskSettingsSendEmail.RecipientTypes.Fixed)
    {
      if (string.IsNullOrWhiteSpace(this.fixedAddressTextBox.Text))
      {
        flag = false;
        MessageBox.Show(LocalizedStrings.PleaseEnter(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }
    else if (recipientTypes == TaskSettingsSendEmail.RecipientTypes.SingleFromPlaceHolder || recipientTypes == TaskSettingsSendEmail.RecipientTypes.CSVFromPlaceHolders)
    {
      string str = selectedValue == TaskSettingsSendEmail.RecipientTypes.SingleFromPlaceHolder ? this.singlePlaceholderTextBox.Text : this.csvPlaceholderTextBox.Text;
      if (string.IsNullOrWhiteSpace(str))
      {
        flag = false;
        MessageBox.Show(LocalizedStrings.NoPlaceHolderWasSelectedForRecipientAddress(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      // Runs only when the text is not blank, so an empty box gives one message, not two.
      if (flag)
      {
        List<string> orphanedPlaceHolders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(str, this.data.ExtractionRules.Items);
        if (orphanedPlaceHolders != null && orphanedPlaceHolders.Any())
        {
          flag = false;
          MessageBox.Show(LocalizedStrings.ConnotRetrieveValuesOfPlaceHolderTitle() + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine, orphanedPlaceHolders), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }
    return flag;
  }

  /// <summary>
  /// The order of the three items is the order of the drop-down. Key is shown, and Value makes
  /// SelectedValue the enum itself. The DataSource is the combo box's own Items collection.
  /// </summary>
  private void InitializeRecipientTypes()
  {
    this.recipientTypeComboBox.Items.Add(new KeyValuePair<string, TaskSettingsSendEmail.RecipientTypes>(LocalizedStrings.LocalizedText34(), TaskSettingsSendEmail.RecipientTypes.Fixed));
    this.recipientTypeComboBox.Items.Add(new KeyValuePair<string, TaskSettingsSendEmail.RecipientTypes>(LocalizedStrings.UseSingleAddressFromPlaceholder(), TaskSettingsSendEmail.RecipientTypes.SingleFromPlaceHolder));
    this.recipientTypeComboBox.Items.Add(new KeyValuePair<string, TaskSettingsSendEmail.RecipientTypes>(LocalizedStrings.UseAddressesDynamicallyFromPlaceholder(), TaskSettingsSendEmail.RecipientTypes.CSVFromPlaceHolders));
    this.recipientTypeComboBox.DisplayMember = "Key";
    this.recipientTypeComboBox.ValueMember = "Value";
    this.recipientTypeComboBox.DataSource = this.recipientTypeComboBox.Items;
  }

  /// <summary>
  /// The fixed-address menu gets only its dynamic query items refreshed, with no extraction-rule
  /// items. Show places it one pixel below the link's bottom edge.
  /// </summary>
  private void FixedAddressInsertLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
    this.fixedAddressMenuBuilder.RefreshDynamicQueryMenu();
    this.fixedAddressMenu.Show(this.fixedAddressInsertLink, 0, this.fixedAddressInsertLink.Height + 1);
  }

  /// <summary>
  /// Extraction-rule items are rebuilt from data on every click, then the dynamic query items are
  /// refreshed, so the shared placeholderMenu is filled by this link's builder before it opens.
  /// </summary>
  private void SinglePlaceholderInsertLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
    this.singlePlaceholderMenuBuilder.BuildExtractionRuleMenu(this.data);
    this.singlePlaceholderMenuBuilder.RefreshDynamicQueryMenu();
    this.placeholderMenu.Show(this.singlePlaceholderInsertLink, 0, this.singlePlaceholderInsertLink.Height + 1);
  }

  /// <summary>
  /// The CSV placeholder uses its own menu and gets extraction-rule items only, without the dynamic
  /// query refresh.
  /// </summary>
  private void CsvPlaceholderInsertLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
    csvPlaceholderMenuBuilder.BuildExtractionRuleMenu(data);
    csvPlaceholderMenu.Show(csvPlaceholderInsertLink, 0, csvPlaceholderInsertLink.Height + 1);
  }

  private void CcInsertLink_LinkClicked(
    object sender,
    LinkLabelLinkClickedEventArgs e)
  {
    this.ccMenuBuilder.BuildExtractionRuleMenu(this.data);
    this.ccMenuBuilder.RefreshDynamicQueryMenu();
    this.placeholderMenu.Show(this.ccInsertLink, 0, this.ccInsertLink.Height + 1);
  }

  private void BccInsertLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
    this.bccMenuBuilder.BuildExtractionRuleMenu(this.data);
    this.bccMenuBuilder.RefreshDynamicQueryMenu();
    this.placeholderMenu.Show(this.bccInsertLink, 0, this.bccInsertLink.Height + 1);
  }

  /// <summary>
  /// Each MouseUp handler gives focus back to the text box of its link.
  /// </summary>
  private void FixedAddressInsertLink_MouseUp(object sender, MouseEventArgs e) => this.fixedAddressTextBox.Focus();

  private void SinglePlaceholderInsertLink_MouseUp(object sender, MouseEventArgs e) => this.singlePlaceholderTextBox.Focus();

  private void CsvPlaceholderInsertLink_MouseUp(object sender, MouseEventArgs e) => this.csvPlaceholderTextBox.Focus();

  private void CcInsertLink_MouseUp(object sender, MouseEventArgs e) => this.ccTextBox.Focus();

  private void BccInsertLink_MouseUp(object sender, MouseEventArgs e) => this.bccTextBox.Focus();

  /// <summary>
  /// The filter is set again on each click. Cancelling leaves the path unchanged. Accepting sets
  /// Text, which raises CsvFilePathTextBox_TextChanged and so a preview.
  /// </summary>
  private void BrowseCsvButton_Click(object sender, EventArgs e)
  {
    this.openFileDialog.Filter = LocalizedStrings.FilterCSVFiles();
    if (this.openFileDialog.ShowDialog() != DialogResult.OK)
      return;
    this.csvFilePathTextBox.Text = this.openFileDialog.FileName;
  }

  private void RecipientTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    this.UpdatePanelVisibility();
    this.UpdatePreview();
  }

  /// <summary>
  /// Exactly one of the three recipient panels is shown. The CC/BCC panel is not touched here. The
  /// direct cast expects a selected item.
  /// </summary>
  private void UpdatePanelVisibility()
  {
    TaskSettingsSendEmail.RecipientTypes selectedValue = (TaskSettingsSendEmail.RecipientTypes) this.recipientTypeComboBox.SelectedValue;
    this.fixedAddressPanel.Visible = selectedValue == TaskSettingsSendEmail.RecipientTypes.Fixed;
    this.singlePlaceholderPanel.Visible = selectedValue == TaskSettingsSendEmail.RecipientTypes.SingleFromPlaceHolder;
    this.csvPanel.Visible = selectedValue == TaskSettingsSendEmail.RecipientTypes.CSVFromPlaceHolders;
  }

  /// <summary>
  /// Does nothing while loading, and defers through previewPending when there is no form or form
  /// handle. Otherwise it shows the loading text, extracts the first value of each group from the
  /// preferred example file, allows failed extractions, and replaces the label with the recipient,
  /// CC and BCC, or with an error. The extraction runs on the calling thread on every text or value
  /// change.
  /// </summary>
  private void UpdatePreview()
  {
    if (this.isLoading)
      return;
    Form form = this.FindForm();
    if (form == null || !form.IsHandleCreated)
    {
      this.previewPending = true;
    }
    else
    {
      this.previewLabel.Text = LocalizedStrings.Loading();
      // With no example files the label keeps the loading text.
      if (this.data.ExampleFiles.Any())
      {
        string preferredExampleFile = this.data.GetPreferredExampleFile();
        // The content path is null when no OCR host form is found among the parents.
        string profileFilePath = ParentFinder.GetOcrHostForm(this)?.GetProfileFilePath(preferredExampleFile);
        DataReaderConfig cfg = new DataReaderConfig()
        {
          Rules = this.data.ExtractionRules,
          Path = preferredExampleFile,
          ContentPath = profileFilePath,
          ProfileId = this.data.ProfileId,
          ReadFirstOfGroupOnly = true,
          AllowFailedExtractions = true,
          IsPreview = true
        };
        List<DataExtractionResult> result;
        string errorMessage;
        // errorMessage is filled by TryGetDocumentData and filled again by the PDFInfo
        // constructor. The check after this block uses whichever value was written last.
        if (DataReader.TryGetDocumentData(cfg, out result, out errorMessage))
        {
          TaskSettingsSendEmail emailSettings = new TaskSettingsSendEmail();
          // A new settings object takes the unsaved state of the controls, so the preview reflects
          // current edits without touching the caller's settings.
          this.SaveSettings(emailSettings);
          PDFInfo pdfInfo = new PDFInfo(preferredExampleFile, -1, out errorMessage, true);
          if (!pdfInfo.HasSuccessfullyRead)
          {
            // The extra detail and path hint are added only when the PDF reader returned a
            // message.
            string additionalInfo = !string.IsNullOrEmpty(errorMessage) ? LocalizedStrings.AdditionalInfo() + errorMessage + LocalizedStrings.PleaseCheckPathAndFileNameOfPDFsOrProfile() : string.Empty;
            this.previewLabel.Text = LocalizedStrings.WarningCouldNotOpenPDF() + additionalInfo + Environment.NewLine + Environment.NewLine + preferredExampleFile;
          }
          else
          {
            try
            {
              if (emailSettings.RecipientType == TaskSettingsSendEmail.RecipientTypes.CSVFromPlaceHolders)
              {
                (string, string) nameValue = default;
                this.previewLabel.Text = EmailHelper.GetRecipientEmailAddressByCSV(emailSettings, result, ref nameValue);
                string str1 = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced((emailSettings.CC ?? string.Empty).Replace(';', ','), result);
                string str2 = RecipientListHelper.GetWithPlaceholdersReplaced(str1).Trim(new char[2]{ ' ', ',' });
                string str3 = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced((emailSettings.BCC ?? string.Empty).Replace(';', ','), result);
                string str4 = RecipientListHelper.GetWithPlaceholdersReplaced(str3).Trim(new char[2]{ ' ', ',' });
                // A CC or BCC line is appended only when something is left after trimming.
                if (!string.IsNullOrEmpty(str2))
                  this.previewLabel.Text = this.previewLabel.Text + Environment.NewLine + Environment.NewLine + LocalizedStrings.CCListWithPlaceHoldersRuntimeWarning() + str2;
                if (!string.IsNullOrEmpty(str4))
                  this.previewLabel.Text = this.previewLabel.Text + Environment.NewLine + Environment.NewLine + LocalizedStrings.BCCListWithPlaceHoldersRuntimeWarning() + str4;
                this.placeholderColumnValueLabel.Text = nameValue.Item1;
                this.emailColumnValueLabel.Text = nameValue.Item2;
              }
              else
              {
                // The column value labels are cleared because they apply only to the CSV type.
                this.previewLabel.Text = EmailHelper.GetRecipientEmailAddress(emailSettings, result);
                string str5 = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced((emailSettings.CC ?? string.Empty).Replace(';', ','), result);
                string str6 = RecipientListHelper.GetWithPlaceholdersReplaced(str5).Trim(new char[2]{ ' ', ',' });
                string str7 = DataPlaceHolderHelper.GetWithPlaceHoldersReplaced((emailSettings.BCC ?? string.Empty).Replace(';', ','), result);
                string str8 = RecipientListHelper.GetWithPlaceholdersReplaced(str7).Trim(new char[2]{ ' ', ',' });
                if (!string.IsNullOrEmpty(str6))
                  this.previewLabel.Text = this.previewLabel.Text + Environment.NewLine + Environment.NewLine + LocalizedStrings.CCListWithPlaceHoldersRuntimeWarning() + str6;
                if (!string.IsNullOrEmpty(str8))
                  this.previewLabel.Text = this.previewLabel.Text + Environment.NewLine + Environment.NewLine + LocalizedStrings.BCCListWithPlaceHoldersRuntimeWarning() + str8;
                this.placeholderColumnValueLabel.Text = string.Empty;
                this.emailColumnValueLabel.Text = string.Empty;
              }
            }
            catch (MissingCSVFieldException ex)
            {
              this.previewLabel.Text = LocalizedStrings.CouldNotGetEmailAddress() + LocalizedStrings.OriginalErrorMessage() + (ex.InnerException ?? ex).Message;
              this.placeholderColumnValueLabel.Text = string.Empty;
              this.emailColumnValueLabel.Text = string.Empty;
            }
            catch (Exception ex)
            {
              this.previewLabel.Text = LocalizedStrings.CouldNotGetEmailAddress() + LocalizedStrings.OriginalErrorMessage() + (ex.InnerException ?? ex).Message;
              this.placeholderColumnValueLabel.Text = string.Empty;
              this.emailColumnValueLabel.Text = string.Empty;
            }
          }
        }
        // Any non-empty message from either reader replaces the whole label, including a preview
        // built above.
        if (!string.IsNullOrEmpty(errorMessage))
          this.previewLabel.Text = errorMessage;
      }
    }
  }

  /// <summary>
  /// Both this override and OnHandleCreated retry a deferred preview, since either event can be the
  /// first one after the form gets its handle.
  /// </summary>
  protected override void OnVisibleChanged(EventArgs e)
  {
    base.OnVisibleChanged(e);
    this.RunPendingPreview();
  }

  protected override void OnHandleCreated(EventArgs e)
  {
    base.OnHandleCreated(e);
    this.RunPendingPreview();
  }

  /// <summary>
  /// Runs only if a preview is pending, loading is over and the form has a handle. The flag is
  /// cleared before BeginInvoke so that repeated events queue one preview. BeginInvoke runs the
  /// preview after the current event has finished.
  /// </summary>
  private void RunPendingPreview()
  {
    if (!this.previewPending || this.isLoading)
      return;
    Form form = this.FindForm();
    if (form == null || !form.IsHandleCreated)
      return;
    this.previewPending = false;
    this.BeginInvoke((Action) (() => this.UpdatePreview()));
  }

  /// <summary>
  /// Every text and value change runs a full preview, and UpdatePreview ignores changes made while
  /// isLoading is true.
  /// </summary>
  private void FixedAddressTextBox_TextChanged(object sender, EventArgs e) => this.UpdatePreview();

  private void SinglePlaceholderTextBox_TextChanged(object sender, EventArgs e) => this.UpdatePreview();

  private void CsvFilePathTextBox_TextChanged(object sender, EventArgs e) => this.UpdatePreview();

  private void DelimiterTextBox_TextChanged(object sender, EventArgs e) => this.UpdatePreview();

  private void CsvPlaceholderTextBox_TextChanged(object sender, EventArgs e) => this.UpdatePreview();

  private void PlaceholderColumnNumeric_ValueChanged(object sender, EventArgs e) => this.UpdatePreview();

  private void EmailColumnNumeric_ValueChanged(object sender, EventArgs e) => this.UpdatePreview();

  private void CcTextBox_TextChanged(object sender, EventArgs e) => this.UpdatePreview();

  private void BccTextBox_TextChanged(object sender, EventArgs e) => this.UpdatePreview();

  /// <summary>
  /// components owns the three context menus created with it. The other controls are children and
  /// are disposed by base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Fields created by InitializeComponent.
  /// </summary>
  private IContainer components;
  private OpenFileDialog openFileDialog;
  private TableLayoutPanel mainLayout;
  private Label previewLabel;
  private Label previewHeaderLabel;
  private TableLayoutPanel singlePlaceholderPanel;
  private LinkLabel singlePlaceholderInsertLink;
  private Label singlePlaceholderLabel;
  private TextBox singlePlaceholderTextBox;
  private ComboBox recipientTypeComboBox;
  private Label recipientTypeLabel;
  private TableLayoutPanel fixedAddressPanel;
  private TextBox fixedAddressTextBox;
  private TableLayoutPanel fixedAddressHeaderPanel;
  private Label fixedAddressHintLabel;
  private Label fixedAddressLabel;
  private TableLayoutPanel csvPanel;
  private TableLayoutPanel csvFilePanel;
  private TextBox csvFilePathTextBox;
  private Button browseCsvButton;
  private Label csvFileLabel;
  private TableLayoutPanel csvSettingsPanel;
  private Label csvPlaceholderLabel;
  private LinkLabel csvPlaceholderInsertLink;
  private TextBox csvPlaceholderTextBox;
  private Label delimiterLabel;
  private TextBox delimiterTextBox;
  private TableLayoutPanel csvColumnsPanel;
  private TableLayoutPanel emailColumnPanel;
  private NumericUpDown emailColumnNumeric;
  private Label emailColumnValueLabel;
  private Label placeholderColumnLabel;
  private Label emailColumnLabel;
  private TableLayoutPanel placeholderColumnPanel;
  private NumericUpDown placeholderColumnNumeric;
  private Label placeholderColumnValueLabel;
  private ContextMenuStrip csvPlaceholderMenu;
  private TableLayoutPanel ccBccPanel;
  private LinkLabel ccInsertLink;
  private Label ccLabel;
  private TextBox ccTextBox;
  private TextBox bccTextBox;
  private Label bccLabel;
  private LinkLabel bccInsertLink;
  private LinkLabel fixedAddressInsertLink;
  private ContextMenuStrip placeholderMenu;
  private ContextMenuStrip fixedAddressMenu;

  /// <summary>
  /// Builds the layout. mainLayout rows 0 to 7 hold the type label, the combo box, the fixed,
  /// single and CSV panels, the CC/BCC panel, the preview header and the preview text. Both column
  /// numerics start at their Minimum of 1. Layout is suspended while controls are added. BeginInit
  /// and EndInit bracket the numeric setup. Each event handler is attached here.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new Container();
    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (SendEmailSettingsControl));
    this.openFileDialog = new OpenFileDialog();
    this.mainLayout = new TableLayoutPanel();
    this.previewLabel = new Label();
    this.previewHeaderLabel = new Label();
    this.singlePlaceholderPanel = new TableLayoutPanel();
    this.singlePlaceholderInsertLink = new LinkLabel();
    this.singlePlaceholderLabel = new Label();
    this.singlePlaceholderTextBox = new TextBox();
    this.recipientTypeComboBox = new ComboBox();
    this.recipientTypeLabel = new Label();
    this.fixedAddressPanel = new TableLayoutPanel();
    this.fixedAddressInsertLink = new LinkLabel();
    this.fixedAddressTextBox = new TextBox();
    this.fixedAddressHeaderPanel = new TableLayoutPanel();
    this.fixedAddressHintLabel = new Label();
    this.fixedAddressLabel = new Label();
    this.csvPanel = new TableLayoutPanel();
    this.csvFilePanel = new TableLayoutPanel();
    this.csvFilePathTextBox = new TextBox();
    this.browseCsvButton = new Button();
    this.csvFileLabel = new Label();
    this.csvSettingsPanel = new TableLayoutPanel();
    this.csvPlaceholderLabel = new Label();
    this.csvPlaceholderInsertLink = new LinkLabel();
    this.csvPlaceholderTextBox = new TextBox();
    this.delimiterLabel = new Label();
    this.delimiterTextBox = new TextBox();
    this.csvColumnsPanel = new TableLayoutPanel();
    this.emailColumnPanel = new TableLayoutPanel();
    this.emailColumnNumeric = new NumericUpDown();
    this.emailColumnValueLabel = new Label();
    this.placeholderColumnLabel = new Label();
    this.emailColumnLabel = new Label();
    this.placeholderColumnPanel = new TableLayoutPanel();
    this.placeholderColumnNumeric = new NumericUpDown();
    this.placeholderColumnValueLabel = new Label();
    this.placeholderMenu = new ContextMenuStrip(this.components);
    this.csvPlaceholderMenu = new ContextMenuStrip(this.components);
    this.ccBccPanel = new TableLayoutPanel();
    this.ccInsertLink = new LinkLabel();
    this.ccLabel = new Label();
    this.bccTextBox = new TextBox();
    this.ccTextBox = new TextBox();
    this.bccLabel = new Label();
    this.bccInsertLink = new LinkLabel();
    this.fixedAddressMenu = new ContextMenuStrip(this.components);
    this.mainLayout.SuspendLayout();
    this.singlePlaceholderPanel.SuspendLayout();
    this.fixedAddressPanel.SuspendLayout();
    this.fixedAddressHeaderPanel.SuspendLayout();
    this.csvPanel.SuspendLayout();
    this.csvFilePanel.SuspendLayout();
    this.csvSettingsPanel.SuspendLayout();
    this.csvColumnsPanel.SuspendLayout();
    this.emailColumnPanel.SuspendLayout();
    this.emailColumnNumeric.BeginInit();
    this.placeholderColumnPanel.SuspendLayout();
    this.placeholderColumnNumeric.BeginInit();
    this.ccBccPanel.SuspendLayout();
    this.SuspendLayout();
    componentResourceManager.ApplyResources(this.openFileDialog, StringTable.Get(25419761));
    componentResourceManager.ApplyResources(this.mainLayout, StringTable.Get(25356024));
    this.mainLayout.Controls.Add(this.previewLabel, 0, 7);
    this.mainLayout.Controls.Add(this.previewHeaderLabel, 0, 6);
    this.mainLayout.Controls.Add(this.singlePlaceholderPanel, 0, 3);
    this.mainLayout.Controls.Add(this.recipientTypeComboBox, 0, 1);
    this.mainLayout.Controls.Add(this.recipientTypeLabel, 0, 0);
    this.mainLayout.Controls.Add(this.fixedAddressPanel, 0, 2);
    this.mainLayout.Controls.Add(this.csvPanel, 0, 4);
    this.mainLayout.Controls.Add(this.ccBccPanel, 0, 5);
    this.mainLayout.ForeColor = SystemColors.ControlText;
    this.mainLayout.Name = StringTable.Get(25356024);
    componentResourceManager.ApplyResources(this.previewLabel, StringTable.Get(25419740));
    this.previewLabel.ForeColor = Color.DimGray;
    this.previewLabel.Name = StringTable.Get(25419740);
    componentResourceManager.ApplyResources(this.previewHeaderLabel, StringTable.Get(25419723));
    this.previewHeaderLabel.Name = StringTable.Get(25419723);
    componentResourceManager.ApplyResources(this.singlePlaceholderPanel, StringTable.Get(25419581));
    this.singlePlaceholderPanel.Controls.Add(this.singlePlaceholderInsertLink, 1, 0);
    this.singlePlaceholderPanel.Controls.Add(this.singlePlaceholderLabel, 0, 0);
    this.singlePlaceholderPanel.Controls.Add(this.singlePlaceholderTextBox, 0, 1);
    this.singlePlaceholderPanel.Name = StringTable.Get(25419581);
    componentResourceManager.ApplyResources(this.singlePlaceholderInsertLink, StringTable.Get(25419559));
    this.singlePlaceholderInsertLink.Name = StringTable.Get(25419559);
    this.singlePlaceholderInsertLink.TabStop = true;
    this.singlePlaceholderInsertLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SinglePlaceholderInsertLink_LinkClicked);
    this.singlePlaceholderInsertLink.MouseUp += new MouseEventHandler(this.SinglePlaceholderInsertLink_MouseUp);
    componentResourceManager.ApplyResources(this.singlePlaceholderLabel, StringTable.Get(25356110));
    this.singlePlaceholderLabel.Name = StringTable.Get(25356110);
    componentResourceManager.ApplyResources(this.singlePlaceholderTextBox, StringTable.Get(25419525));
    this.singlePlaceholderPanel.SetColumnSpan(this.singlePlaceholderTextBox, 2);
    this.singlePlaceholderTextBox.Name = StringTable.Get(25419525);
    this.singlePlaceholderTextBox.TextChanged += new EventHandler(this.SinglePlaceholderTextBox_TextChanged);
    componentResourceManager.ApplyResources(this.recipientTypeComboBox, StringTable.Get(25419633));
    this.recipientTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    this.recipientTypeComboBox.FormattingEnabled = true;
    this.recipientTypeComboBox.Name = StringTable.Get(25419633);
    this.recipientTypeComboBox.SelectedIndexChanged += new EventHandler(this.RecipientTypeComboBox_SelectedIndexChanged);
    componentResourceManager.ApplyResources(this.recipientTypeLabel, StringTable.Get(25419610));
    this.recipientTypeLabel.Name = StringTable.Get(25419610);
    componentResourceManager.ApplyResources(this.fixedAddressPanel, StringTable.Get(25419596));
    this.fixedAddressPanel.Controls.Add(this.fixedAddressInsertLink, 1, 0);
    this.fixedAddressPanel.Controls.Add(this.fixedAddressTextBox, 0, 1);
    this.fixedAddressPanel.Controls.Add(this.fixedAddressHeaderPanel, 0, 0);
    this.fixedAddressPanel.Name = StringTable.Get(25419596);
    componentResourceManager.ApplyResources(this.fixedAddressInsertLink, StringTable.Get(25415868));
    this.fixedAddressInsertLink.Name = StringTable.Get(25415868);
    this.fixedAddressInsertLink.TabStop = true;
    this.fixedAddressInsertLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.FixedAddressInsertLink_LinkClicked);
    this.fixedAddressInsertLink.MouseUp += new MouseEventHandler(this.FixedAddressInsertLink_MouseUp);
    componentResourceManager.ApplyResources(this.fixedAddressTextBox, StringTable.Get(25415829));
    this.fixedAddressPanel.SetColumnSpan(this.fixedAddressTextBox, 2);
    this.fixedAddressTextBox.Name = StringTable.Get(25415829);
    this.fixedAddressTextBox.TextChanged += new EventHandler(this.FixedAddressTextBox_TextChanged);
    componentResourceManager.ApplyResources(this.fixedAddressHeaderPanel, StringTable.Get(25406126));
    this.fixedAddressHeaderPanel.Controls.Add(this.fixedAddressHintLabel, 0, 0);
    this.fixedAddressHeaderPanel.Controls.Add(this.fixedAddressLabel, 0, 0);
    this.fixedAddressHeaderPanel.Name = StringTable.Get(25406126);
    componentResourceManager.ApplyResources(this.fixedAddressHintLabel, StringTable.Get(25408640));
    this.fixedAddressHintLabel.ForeColor = Color.Gray;
    this.fixedAddressHintLabel.Name = StringTable.Get(25408640);
    componentResourceManager.ApplyResources(this.fixedAddressLabel, StringTable.Get(25356138));
    this.fixedAddressLabel.Name = StringTable.Get(25356138);
    componentResourceManager.ApplyResources(this.csvPanel, StringTable.Get(25415813));
    this.csvPanel.Controls.Add(this.csvFilePanel, 0, 1);
    this.csvPanel.Controls.Add(this.csvFileLabel, 0, 0);
    this.csvPanel.Controls.Add(this.csvSettingsPanel, 0, 2);
    this.csvPanel.Controls.Add(this.csvColumnsPanel, 0, 4);
    this.csvPanel.Name = StringTable.Get(25415813);
    componentResourceManager.ApplyResources(this.csvFilePanel, StringTable.Get(25409605));
    this.csvFilePanel.Controls.Add(this.csvFilePathTextBox, 0, 0);
    this.csvFilePanel.Controls.Add(this.browseCsvButton, 1, 0);
    this.csvFilePanel.Name = StringTable.Get(25409605);
    componentResourceManager.ApplyResources(this.csvFilePathTextBox, StringTable.Get(25415927));
    this.csvFilePathTextBox.Name = StringTable.Get(25415927);
    this.csvFilePathTextBox.TextChanged += new EventHandler(this.CsvFilePathTextBox_TextChanged);
    componentResourceManager.ApplyResources(this.browseCsvButton, StringTable.Get(25415911));
    this.browseCsvButton.Name = StringTable.Get(25415911);
    this.browseCsvButton.UseVisualStyleBackColor = true;
    this.browseCsvButton.Click += new EventHandler(this.BrowseCsvButton_Click);
    componentResourceManager.ApplyResources(this.csvFileLabel, StringTable.Get(25356151));
    this.csvFileLabel.Name = StringTable.Get(25356151);
    componentResourceManager.ApplyResources(this.csvSettingsPanel, StringTable.Get(25415888));
    this.csvSettingsPanel.Controls.Add(this.csvPlaceholderLabel, 1, 0);
    this.csvSettingsPanel.Controls.Add(this.csvPlaceholderInsertLink, 2, 0);
    this.csvSettingsPanel.Controls.Add(this.csvPlaceholderTextBox, 1, 1);
    this.csvSettingsPanel.Controls.Add(this.delimiterLabel, 0, 0);
    this.csvSettingsPanel.Controls.Add(this.delimiterTextBox, 0, 1);
    this.csvSettingsPanel.Name = StringTable.Get(25415888);
    componentResourceManager.ApplyResources(this.csvPlaceholderLabel, StringTable.Get(25370142));
    this.csvPlaceholderLabel.Name = StringTable.Get(25370142);
    componentResourceManager.ApplyResources(this.csvPlaceholderInsertLink, StringTable.Get(25415732));
    this.csvPlaceholderInsertLink.Name = StringTable.Get(25415732);
    this.csvPlaceholderInsertLink.TabStop = true;
    this.csvPlaceholderInsertLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.CsvPlaceholderInsertLink_LinkClicked);
    this.csvPlaceholderInsertLink.MouseUp += new MouseEventHandler(this.CsvPlaceholderInsertLink_MouseUp);
    componentResourceManager.ApplyResources(this.csvPlaceholderTextBox, StringTable.Get(25415707));
    this.csvSettingsPanel.SetColumnSpan(this.csvPlaceholderTextBox, 2);
    this.csvPlaceholderTextBox.Name = StringTable.Get(25415707);
    this.csvPlaceholderTextBox.TextChanged += new EventHandler(this.CsvPlaceholderTextBox_TextChanged);
    componentResourceManager.ApplyResources(this.delimiterLabel, StringTable.Get(25409047));
    this.delimiterLabel.Name = StringTable.Get(25409047);
    componentResourceManager.ApplyResources(this.delimiterTextBox, StringTable.Get(25415684));
    this.delimiterTextBox.Name = StringTable.Get(25415684);
    this.delimiterTextBox.TextChanged += new EventHandler(this.DelimiterTextBox_TextChanged);
    componentResourceManager.ApplyResources(this.csvColumnsPanel, StringTable.Get(25415791));
    this.csvColumnsPanel.Controls.Add(this.emailColumnPanel, 2, 1);
    this.csvColumnsPanel.Controls.Add(this.placeholderColumnLabel, 0, 0);
    this.csvColumnsPanel.Controls.Add(this.emailColumnLabel, 2, 0);
    this.csvColumnsPanel.Controls.Add(this.placeholderColumnPanel, 0, 1);
    this.csvColumnsPanel.Name = StringTable.Get(25415791);
    componentResourceManager.ApplyResources(this.emailColumnPanel, StringTable.Get(25415767));
    this.emailColumnPanel.Controls.Add(this.emailColumnNumeric, 0, 0);
    this.emailColumnPanel.Controls.Add(this.emailColumnValueLabel, 1, 0);
    this.emailColumnPanel.Name = StringTable.Get(25415767);
    componentResourceManager.ApplyResources(this.emailColumnNumeric, StringTable.Get(25416127));
    this.emailColumnNumeric.Minimum = new Decimal(new int[4]{ 1, 0, 0, 0 });
    this.emailColumnNumeric.Name = StringTable.Get(25416127);
    this.emailColumnNumeric.Value = new Decimal(new int[4]{ 1, 0, 0, 0 });
    this.emailColumnNumeric.ValueChanged += new EventHandler(this.EmailColumnNumeric_ValueChanged);
    componentResourceManager.ApplyResources(this.emailColumnValueLabel, StringTable.Get(25416101));
    this.emailColumnValueLabel.ForeColor = Color.DimGray;
    this.emailColumnValueLabel.Name = StringTable.Get(25416101);
    componentResourceManager.ApplyResources(this.placeholderColumnLabel, StringTable.Get(25356051));
    this.placeholderColumnLabel.Name = StringTable.Get(25356051);
    componentResourceManager.ApplyResources(this.emailColumnLabel, StringTable.Get(25366677));
    this.emailColumnLabel.Name = StringTable.Get(25366677);
    componentResourceManager.ApplyResources(this.placeholderColumnPanel, StringTable.Get(25368598));
    this.placeholderColumnPanel.Controls.Add(this.placeholderColumnNumeric, 0, 0);
    this.placeholderColumnPanel.Controls.Add(this.placeholderColumnValueLabel, 1, 0);
    this.placeholderColumnPanel.Name = StringTable.Get(25368598);
    componentResourceManager.ApplyResources(this.placeholderColumnNumeric, StringTable.Get(25416074));
    this.placeholderColumnNumeric.Minimum = new Decimal(new int[4]{ 1, 0, 0, 0 });
    this.placeholderColumnNumeric.Name = StringTable.Get(25416074);
    this.placeholderColumnNumeric.Value = new Decimal(new int[4]{ 1, 0, 0, 0 });
    this.placeholderColumnNumeric.ValueChanged += new EventHandler(this.PlaceholderColumnNumeric_ValueChanged);
    componentResourceManager.ApplyResources(this.placeholderColumnValueLabel, StringTable.Get(25416177));
    this.placeholderColumnValueLabel.ForeColor = Color.DimGray;
    this.placeholderColumnValueLabel.Name = StringTable.Get(25416177);
    componentResourceManager.ApplyResources(this.placeholderMenu, StringTable.Get(25416049));
    this.placeholderMenu.ImageScalingSize = new Size(18, 18);
    this.placeholderMenu.Name = StringTable.Get(25418596);
    this.placeholderMenu.Tag = StringTable.Get(25418582);
    componentResourceManager.ApplyResources(this.csvPlaceholderMenu, StringTable.Get(25416028));
    this.csvPlaceholderMenu.ImageScalingSize = new Size(18, 18);
    this.csvPlaceholderMenu.Name = StringTable.Get(25418596);
    this.csvPlaceholderMenu.Tag = StringTable.Get(25418582);
    componentResourceManager.ApplyResources(this.ccBccPanel, StringTable.Get(25416151));
    this.ccBccPanel.Controls.Add(this.ccInsertLink, 1, 0);
    this.ccBccPanel.Controls.Add(this.ccLabel, 0, 0);
    this.ccBccPanel.Controls.Add(this.bccTextBox, 0, 3);
    this.ccBccPanel.Controls.Add(this.ccTextBox, 0, 1);
    this.ccBccPanel.Controls.Add(this.bccLabel, 0, 2);
    this.ccBccPanel.Controls.Add(this.bccInsertLink, 1, 2);
    this.ccBccPanel.Name = StringTable.Get(25416151);
    componentResourceManager.ApplyResources(this.ccInsertLink, StringTable.Get(25416135));
    this.ccInsertLink.Name = StringTable.Get(25416135);
    this.ccInsertLink.TabStop = true;
    this.ccInsertLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.CcInsertLink_LinkClicked);
    this.ccInsertLink.MouseUp += new MouseEventHandler(this.CcInsertLink_MouseUp);
    componentResourceManager.ApplyResources(this.ccLabel, StringTable.Get(25415983));
    this.ccLabel.Name = StringTable.Get(25415983);
    componentResourceManager.ApplyResources(this.bccTextBox, StringTable.Get(25415969));
    this.ccBccPanel.SetColumnSpan(this.bccTextBox, 2);
    this.bccTextBox.Name = StringTable.Get(25415969);
    this.bccTextBox.TextChanged += new EventHandler(this.BccTextBox_TextChanged);
    componentResourceManager.ApplyResources(this.ccTextBox, StringTable.Get(25415957));
    this.ccBccPanel.SetColumnSpan(this.ccTextBox, 2);
    this.ccTextBox.Name = StringTable.Get(25415957);
    this.ccTextBox.TextChanged += new EventHandler(this.CcTextBox_TextChanged);
    componentResourceManager.ApplyResources(this.bccLabel, StringTable.Get(25410443));
    this.bccLabel.Name = StringTable.Get(25410443);
    componentResourceManager.ApplyResources(this.bccInsertLink, StringTable.Get(25415946));
    this.bccInsertLink.Name = StringTable.Get(25415946);
    this.bccInsertLink.TabStop = true;
    this.bccInsertLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.BccInsertLink_LinkClicked);
    this.bccInsertLink.MouseUp += new MouseEventHandler(this.BccInsertLink_MouseUp);
    componentResourceManager.ApplyResources(this.fixedAddressMenu, StringTable.Get(25416004));
    this.fixedAddressMenu.ImageScalingSize = new Size(18, 18);
    this.fixedAddressMenu.Name = StringTable.Get(25418596);
    this.fixedAddressMenu.Tag = string.Empty;
    componentResourceManager.ApplyResources(this, StringTable.Get(25354493));
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor = SystemColors.Window;
    this.Controls.Add(this.mainLayout);
    this.Name = StringTable.Get(25416364);
    this.mainLayout.ResumeLayout(false);
    this.mainLayout.PerformLayout();
    this.singlePlaceholderPanel.ResumeLayout(false);
    this.singlePlaceholderPanel.PerformLayout();
    this.fixedAddressPanel.ResumeLayout(false);
    this.fixedAddressPanel.PerformLayout();
    this.fixedAddressHeaderPanel.ResumeLayout(false);
    this.fixedAddressHeaderPanel.PerformLayout();
    this.csvPanel.ResumeLayout(false);
    this.csvPanel.PerformLayout();
    this.csvFilePanel.ResumeLayout(false);
    this.csvFilePanel.PerformLayout();
    this.csvSettingsPanel.ResumeLayout(false);
    this.csvSettingsPanel.PerformLayout();
    this.csvColumnsPanel.ResumeLayout(false);
    this.csvColumnsPanel.PerformLayout();
    this.emailColumnPanel.ResumeLayout(false);
    this.emailColumnPanel.PerformLayout();
    this.emailColumnNumeric.EndInit();
    this.placeholderColumnPanel.ResumeLayout(false);
    this.placeholderColumnPanel.PerformLayout();
    this.placeholderColumnNumeric.EndInit();
    this.ccBccPanel.ResumeLayout(false);
    this.ccBccPanel.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
