using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed class DataDeterminationEditor : UserControl
{
	#region Fields

	private Data data;
	private DataExtractionRule selectedRule;
	private string customText = string.Empty;
	private bool isInitializing = true;

	#endregion



	#region Events

	private EventHandler configurationChanged;
	private EventHandler determinationChanged;
	private EventHandler<MultipleFormFieldsSelectionEventArgs> formFieldsSelected;
	private EventHandler<StringEventArgs> selectedFileChanged;

	#endregion



	private DataType.Types currentDataType;

	private DataDetermination.Sources lastSource;

	public DataDeterminationEditor()
	{
		this.InitializeComponent();
	}

	public DataDetermination BuildDetermination()
	{
		if (this.DesignMode)
		{
			return new DataDetermination();
		}

		var res = new DataDetermination()
		{
			Source = (DataDetermination.Sources)comboBoxSource.SelectedValue,

			TextDetermination = radioButtonWholeDocument.Checked ? DataDetermination.TextDeterminations.TextOfPages : DataDetermination.TextDeterminations.Page,

			BarcodeFormat = (Barcode.Formats)comboBoxBarcodeFormat.SelectedValue,

			BarcodePreprocessing = (Barcode.Preprocessings)comboBoxBarcodePreprocessing.SelectedValue,

			PDFProperty = (DataDetermination.PDFProperties)comboBoxPdfProperty.SelectedValue,

			FileProperty = (DataDetermination.FileProperties)comboBoxFileProperty.SelectedValue,

			CustomText = textBoxCustomText.Text,

			PlacholderGroupName = comboBoxPlaceholderGroup.SelectedValue as string ?? string.Empty,

			FormsSettings = new DataDetermination.FormFieldsSettings
			{
				NameInclIndex = comboBoxFormField.SelectedValue as string ?? string.Empty,

				AllowEmptyValues = checkBoxAllowEmptyValues.Checked
			},

			SelectedExampleFile = exampleFileSelector.GetSelectedFile()
		};

		return res;
	}

	public void ApplyDetermination(DataDetermination determination)
	{
		if (GetData() == null)
		{
			return;
		}

		this.isInitializing = true;

		this.FillDataSources();

		this.comboBoxSource.SelectedValue = determination.Source;
		this.lastSource = determination.Source;

		this.radioButtonWholeDocument.Checked = determination.TextDetermination == DataDetermination.TextDeterminations.TextOfPages;
		this.radioButtonPage.Checked = determination.TextDetermination == DataDetermination.TextDeterminations.Page;

		this.comboBoxBarcodeFormat.SelectedValue = determination.BarcodeFormat;

		this.comboBoxBarcodePreprocessing.SelectedValue = determination.BarcodePreprocessing;

		this.comboBoxPdfProperty.SelectedValue = determination.PDFProperty;

		this.comboBoxFileProperty.SelectedValue = determination.FileProperty;

		this.textBoxCustomText.Text = determination.CustomText;

		var index = this.comboBoxPlaceholderGroup.Items.IndexOf(new DisplayItem<string, string>(determination.PlacholderGroupName, determination.PlacholderGroupName));

		if (index > -1)
		{
			this.comboBoxPlaceholderGroup.SelectedIndex = index;
		}
		else if (this.comboBoxPlaceholderGroup.Items.Count > 0)
		{
			this.comboBoxPlaceholderGroup.SelectedIndex = 0;
		}

		var indexFormField = this.comboBoxFormField.Items.IndexOf(new DisplayItem<string, string>(determination.FormsSettings.NameInclIndex, determination.FormsSettings.NameInclIndex));

		if (indexFormField > -1)
		{
			this.comboBoxFormField.SelectedIndex = indexFormField;
		}
		else if (this.comboBoxFormField.Items.Count > 0)
		{
			this.comboBoxFormField.SelectedIndex = 0;
		}

		this.checkBoxAllowEmptyValues.Checked = determination.FormsSettings.AllowEmptyValues;

		this.isInitializing = false;
	}

	public void SetDataType(DataType dataType)
	{
		this.currentDataType = dataType.Type;

		this.UpdateTextDeterminationEnabled();

		this.UpdateSourceControls();
	}



	///Initialisation
	#region Init

	private void DataDeterminationEditor_Load(object sender, EventArgs e)
	{
		//Return if function is called at design time
		if (this.DesignMode)
		{
			return;
		}

		var allowedFileExtensions = ResourceStrings.GetAllowedFileExtensions();

		this.exampleFileSelector.SetFileFilter(allowedFileExtensions);
		var fileSelector = this.exampleFileSelector;
		fileSelector.SetSelectedFileChanged((EventHandler<StringEventArgs>)Delegate.Combine(fileSelector.GetSelectedFileChanged(), new EventHandler<StringEventArgs>(this.exampleFileSelector_SelectedFileChanged)));

		this.comboBoxBarcodeFormat.MouseWheel += (s, e2) => ((HandledMouseEventArgs)e2).Handled = true;
		this.comboBoxBarcodePreprocessing.MouseWheel += (s, e2) => ((HandledMouseEventArgs)e2).Handled = true;
	}

	public void SetPlaceholderNames(List<string> names)
	{
		this.exampleFileSelector.SetItems(names);
	}

	public bool ValidateDetermination()
	{
		var dataDetermination = this.BuildDetermination();

		if (dataDetermination.Source == DataDetermination.Sources.CustomData)
		{
			var rulesBefore = DataDetermination.GetPrecedingPlaceholderNames(this.GetData().ExtractionRules.Items, this.GetSelectedRule());

			var placeholders = DataDetermination.GetNamesOfContainedPlaceholders(dataDetermination.CustomText);

			var placeholdersAfter = placeholders.Except(rulesBefore).ToList();

			if (placeholdersAfter.Any())
			{
				var names = string.Join(ResourceStrings2.Lookup(-734826477), placeholdersAfter);

				MessageBox.Show(this.GetSelectedRule().General.Name + ResourceStrings2.Lookup(-734826470) + ResourceStrings.GetUndefinedPlaceholdersMessage() + ResourceStrings2.Lookup(-734790157) + names);

				return false;
			}
		}

		return true;
	}

	private void FillDataSources()
	{
		this.comboBoxSource.DisplayMember = "Text";
		this.comboBoxSource.ValueMember = "Value";

		this.comboBoxSource.DataSource = Enum.GetValues(typeof(DataDetermination.Sources)).Cast<DataDetermination.Sources>().Select(s => new DisplayItem<DataDetermination.Sources, string>(s, DataDetermination.GetSourceDescription(s))).ToList();
		this.comboBoxBarcodeFormat.DisplayMember = "Text";
		this.comboBoxBarcodeFormat.ValueMember = "Value";
		this.comboBoxBarcodeFormat.DataSource = Enum.GetValues(typeof(Barcode.Formats)).Cast<Barcode.Formats>().Select(s => new DisplayItem<Barcode.Formats, string>(s, Barcode.GetFormatDescription(s))).ToList();

		this.comboBoxBarcodePreprocessing.DisplayMember = "Text";
		this.comboBoxBarcodePreprocessing.ValueMember = "Value";
		this.comboBoxBarcodePreprocessing.DataSource = Enum.GetValues(typeof(Barcode.Preprocessings)).Cast<Barcode.Preprocessings>().Select(s => new DisplayItem<Barcode.Preprocessings, string>(s, Barcode.GetPreprocessingDescription(s))).ToList();

		this.comboBoxPdfProperty.DisplayMember = "Text";
		this.comboBoxPdfProperty.ValueMember = "Value";
		this.comboBoxPdfProperty.DataSource = Enum.GetValues(typeof(DataDetermination.PDFProperties)).Cast<DataDetermination.PDFProperties>().Select(s => new DisplayItem<DataDetermination.PDFProperties, string>(s, DataDetermination.GetPDFPropertyDescription(s))).ToList();
		this.comboBoxFileProperty.DisplayMember = "Text";
		this.comboBoxFileProperty.ValueMember = "Value";
		this.comboBoxFileProperty.DataSource = Enum.GetValues(typeof(DataDetermination.FileProperties)).Cast<DataDetermination.FileProperties>().Select(s => new DisplayItem<DataDetermination.FileProperties, string>(s, DataDetermination.GetFilePropertyDescription(s))).ToList();

		this.comboBoxPlaceholderGroup.DisplayMember = "Text";
		this.comboBoxPlaceholderGroup.ValueMember = "Value";
		this.comboBoxPlaceholderGroup.DataSource = DataDetermination.GetPrecedingPlaceholderNames(this.GetData().ExtractionRules.Items, this.GetSelectedRule()).Select(s => new DisplayItem<string, string>(s, s)).ToList();
		this.comboBoxFormField.DisplayMember = "Text";
		this.comboBoxFormField.ValueMember = "Value";

		var provider = PDFDataProvider.Instance.GetFormsProvider(this.exampleFileSelector.GetSelectedFile(), out string _);

		if (provider != null)
		{
			this.comboBoxFormField.DataSource = provider.Fields.Select(d => new DisplayItem<string, string>(d.GetFullName(), d.GetFullName())).ToList();
		}
	}

	#endregion



	///Input Events
	#region Input

	private void exampleFileSelector_SelectedFileChanged(object sender, StringEventArgs e)
	{
		this.HandleSelectedFileChanged(e.Text);
	}

	private void HandleSelectedFileChanged(string text)
	{
		this.SetCustomText(text);

		this.RaiseConfigurationChanged();

		if (!this.isInitializing)
		{
			this.GetSelectedFileChanged()?.Invoke(this, new StringEventArgs { Text = text });
		}
	}

	private void comboBoxSource_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.comboBoxSource.SelectedValue is DataDetermination.Sources sources && sources == DataDetermination.Sources.FormFieldValue)
		{
			var selectedDocuments = this.exampleFileSelector.GetSelectedFiles();

			if (selectedDocuments != null && !PDFDataProvider.Instance.GetAllDocumentsHaveTheSameFormFields(selectedDocuments, out var error))
			{
				this.comboBoxSource.SelectedValue = this.lastSource;

				MessageBox.Show(ResourceStrings.GetDifferentFormFieldsMessage(), ResourceStrings.GetDifferentFormFieldsCaption(), MessageBoxButtons.OK);
			}
		}


		this.lastSource = (DataDetermination.Sources)this.comboBoxSource.SelectedValue;

		this.UpdateSourceControls();

		this.RaiseDeterminationChanged();
	}

	private void UpdateTextDeterminationEnabled()
	{
		this.radioButtonPage.Enabled = this.radioButtonWholeDocument.Enabled = (this.currentDataType != DataType.Types.DataCollection && this.currentDataType != DataType.Types.Image);
	}

	private void UpdateSourceControls()
	{
		var selectedSource = (DataDetermination.Sources)this.comboBoxSource.SelectedValue;

		this.tableLayoutPanelTextDetermination.Visible = DataDetermination.GetSourceIsDocumentText(selectedSource);
		this.tableLayoutPanelBarcode.Visible = selectedSource == DataDetermination.Sources.Barcode;
		this.tableLayoutPanelPdfProperty.Visible = selectedSource == DataDetermination.Sources.PDFProperty;
		this.tableLayoutPanelFileProperty.Visible = selectedSource == DataDetermination.Sources.FileProperty;
		this.tableLayoutPanelCustomText.Visible = selectedSource == DataDetermination.Sources.CustomData;
		this.tableLayoutPanelPlaceholder.Visible = selectedSource == DataDetermination.Sources.PlaceholderValue;
		this.tableLayoutPanelFormFields.Visible = selectedSource == DataDetermination.Sources.FormFieldValue;

		if (this.tableLayoutPanelPdfProperty.Visible)
		{
			this.panelPdfPropertyExample.Controls.Add(this.exampleFileSelector);
		}
		else if (this.tableLayoutPanelPlaceholder.Visible)
		{
			this.panelPlaceholderExample.Controls.Add(this.exampleFileSelector);
		}
		else if (this.tableLayoutPanelFormFields.Visible)
		{
			this.panelFormFieldsExample.Controls.Add(this.exampleFileSelector);
		}
		else
		{
			this.panelFilePropertyExample.Controls.Add(this.exampleFileSelector);
		}

		this.exampleFileSelector.Visible = (this.currentDataType != DataType.Types.DataCollection && this.currentDataType != DataType.Types.Image);
	}

	private void radioButtonWholeDocument_CheckedChanged(object sender, EventArgs e)
	{
		this.RaiseConfigurationChanged();
	}

	private void radioButtonPage_CheckedChanged(object sender, EventArgs e)
	{
		this.RaiseConfigurationChanged();
	}

	private void comboBoxBarcodeFormat_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.RaiseConfigurationChanged();
	}

	private void comboBoxBarcodePreprocessing_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.RaiseConfigurationChanged();
	}

	private void comboBoxPdfProperty_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.RaiseConfigurationChanged();
	}

	private void comboBoxFileProperty_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.RaiseConfigurationChanged();
	}

	private void comboBoxPlaceholderGroup_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.RaiseConfigurationChanged();
	}

	private void comboBoxFormField_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.RaiseConfigurationChanged();
	}

	private void textBoxCustomText_TextChanged(object sender, EventArgs e)
	{
		this.RaiseConfigurationChanged();
		this.UpdatePreview();
	}

	private void checkBoxAllowEmptyValues_CheckedChanged(object sender, EventArgs e)
	{
		this.RaiseConfigurationChanged();
	}

	private void RaiseConfigurationChanged()
	{
		if (!this.isInitializing)
		{
			this.GetConfigurationChanged()?.Invoke(this, EventArgs.Empty);
		}
	}

	private void RaiseDeterminationChanged()
	{
		if (!this.isInitializing)
		{
			this.GetConfigurationChanged()?.Invoke(this, EventArgs.Empty);
			this.GetDeterminationChanged()?.Invoke(this, EventArgs.Empty);
		}
	}

	private void linkLabelSelectFormFields_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		using (var form = new FieldSelectionDialog())
		{
			form.SetDocumentPath(this.exampleFileSelector.GetSelectedFile());

			form.SetExtractionRules(this.GetData().ExtractionRules.Items);

			if (form.ShowDialog() == DialogResult.OK)
			{
				this.GetFormFieldsSelected().Invoke(this, new MultipleFormFieldsSelectionEventArgs
				{
					SelectedFormFields = form.GetSelectedFields(),

					SelectedRule = this.GetSelectedRule()
				});
			}
		}
	}

	private void linkLabelInsertPlaceholder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.contextMenuStripPlaceholders.Items.Clear();

		foreach (var placeholder in DataDetermination.GetPrecedingPlaceholderNames(this.GetData().ExtractionRules.Items, this.GetSelectedRule()))
		{
			var menuItem = this.contextMenuStripPlaceholders.Items.Add(placeholder);

			menuItem.Tag = placeholder;

			menuItem.Click += this.placeholderMenuItem_Click;
		}

		this.contextMenuStripPlaceholders.Show(this.linkLabelInsertPlaceholder, 0, this.linkLabelInsertPlaceholder.Height + 1);
	}

	private void placeholderMenuItem_Click(object sender, EventArgs e)
	{
		var text = (string)(sender as ToolStripItem).Tag;
		var marker = ResourceStrings2.Lookup(-734789876) + text + ResourceStrings2.Lookup(-734789868);

		PdfFormHelpers.InsertText(this.textBoxCustomText, marker);
	}

	private void UpdatePreview()
	{
		this.richTextBoxPreview.Text = this.textBoxCustomText.Text;

		if (this.GetData().ExampleFiles.Any())
		{
			if (DataReader.TryGetDocumentData(new DataReaderConfig
			{
				Rules = this.GetData().ExtractionRules,
				Path = this.GetData().ExampleFiles.First(),
				ReadFirstOfGroupOnly = false,
				AllowFailedExtractions = false
			}, out var results, out var error))
			{
				var match = results.FirstOrDefault(r => r.Rule.General.Id == this.GetSelectedRule()?.General.Id);
				if (match == null)
					return;
				var value = match.Value;

				var fontHeight = 15;

				using (var g = this.CreateGraphics())
				{
					fontHeight = Convert.ToInt32(g.MeasureString(ResourceStrings2.Lookup(-734826449), this.Font).Height);
				}

				this.richTextBoxPreview.Text = value;

				var linesCount = (value ?? string.Empty).Replace(ResourceStrings2.Lookup(-734826441), ResourceStrings2.Lookup(-734826434)).Replace(ResourceStrings2.Lookup(-734826042), ResourceStrings2.Lookup(-734826434)).Split(new string[] { ResourceStrings2.Lookup(-734826434) }, StringSplitOptions.None).Length;

				this.richTextBoxPreview.Height = Math.Max(1, linesCount) * fontHeight + 3;

				if (!(this.richTextBoxPreview.ClientSize.Height > (this.richTextBoxPreview.Height - SystemInformation.HorizontalScrollBarHeight)))
				{
					this.richTextBoxPreview.Height += SystemInformation.HorizontalScrollBarHeight + 3;
				}

				this.richTextBoxPreview.Select(0, (value ?? string.Empty).Length);
				this.richTextBoxPreview.SelectionBackColor = Color.FromArgb(232, 232, 232);
				this.richTextBoxPreview.Select(0, 0);
			}
			else
			{
				if (!string.IsNullOrEmpty(error))
				{
					this.richTextBoxPreview.Text = error;
				}
			}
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

	#endregion
	/// <summary>
	/// Erforderliche Designervariable.
	/// </summary>
	private IContainer components;

	#region Vom Komponenten-Designer generierter Code
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataDeterminationEditor));
		this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this.tableLayoutPanelCustomText = new System.Windows.Forms.TableLayoutPanel();
		this.richTextBoxPreview = new System.Windows.Forms.RichTextBox();
		this.linkLabelInsertPlaceholder = new System.Windows.Forms.LinkLabel();
		this.textBoxCustomText = new System.Windows.Forms.TextBox();
		this.labelCustomText = new System.Windows.Forms.Label();
		this.labelPreview = new System.Windows.Forms.Label();
		this.tableLayoutPanelBarcode = new System.Windows.Forms.TableLayoutPanel();
		this.comboBoxBarcodeFormat = new System.Windows.Forms.ComboBox();
		this.labelBarcodeFormat = new System.Windows.Forms.Label();
		this.panelSeparator2 = new System.Windows.Forms.Panel();
		this.labelBarcode = new System.Windows.Forms.Label();
		this.comboBoxBarcodePreprocessing = new System.Windows.Forms.ComboBox();
		this.labelBarcodePreprocessing = new System.Windows.Forms.Label();
		this.panelSeparator1 = new System.Windows.Forms.Panel();
		this.tableLayoutPanelFileProperty = new System.Windows.Forms.TableLayoutPanel();
		this.panelFilePropertyExample = new System.Windows.Forms.Panel();
		this.labelFileProperty = new System.Windows.Forms.Label();
		this.comboBoxFileProperty = new System.Windows.Forms.ComboBox();
		this.labelSpacer3 = new System.Windows.Forms.Label();
		this.labelSpacer2 = new System.Windows.Forms.Label();
		this.labelSpacer1 = new System.Windows.Forms.Label();
		this.tableLayoutPanelPdfProperty = new System.Windows.Forms.TableLayoutPanel();
		this.labelPdfProperty = new System.Windows.Forms.Label();
		this.comboBoxPdfProperty = new System.Windows.Forms.ComboBox();
		this.panelPdfPropertyExample = new System.Windows.Forms.Panel();
		this.exampleFileSelector = new ExampleFileSelector();
		this.tableLayoutPanelTextDetermination = new System.Windows.Forms.TableLayoutPanel();
		this.radioButtonWholeDocument = new System.Windows.Forms.RadioButton();
		this.radioButtonPage = new System.Windows.Forms.RadioButton();
		this.comboBoxSource = new System.Windows.Forms.ComboBox();
		this.labelSource = new System.Windows.Forms.Label();
		this.tableLayoutPanelPlaceholder = new System.Windows.Forms.TableLayoutPanel();
		this.panelPlaceholderExample = new System.Windows.Forms.Panel();
		this.comboBoxPlaceholderGroup = new System.Windows.Forms.ComboBox();
		this.labelPlaceholderGroup = new System.Windows.Forms.Label();
		this.tableLayoutPanelFormFields = new System.Windows.Forms.TableLayoutPanel();
		this.panelFormFieldsExample = new System.Windows.Forms.Panel();
		this.comboBoxFormField = new System.Windows.Forms.ComboBox();
		this.labelFormField = new System.Windows.Forms.Label();
		this.checkBoxAllowEmptyValues = new System.Windows.Forms.CheckBox();
		this.linkLabelSelectFormFields = new System.Windows.Forms.LinkLabel();
		this.contextMenuStripPlaceholders = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.tableLayoutPanelMain.SuspendLayout();
		this.tableLayoutPanelCustomText.SuspendLayout();
		this.tableLayoutPanelBarcode.SuspendLayout();
		this.tableLayoutPanelFileProperty.SuspendLayout();
		this.tableLayoutPanelPdfProperty.SuspendLayout();
		this.panelPdfPropertyExample.SuspendLayout();
		this.tableLayoutPanelTextDetermination.SuspendLayout();
		this.tableLayoutPanelPlaceholder.SuspendLayout();
		this.tableLayoutPanelFormFields.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanelMain
		// 
		resources.ApplyResources(this.tableLayoutPanelMain, ResourceStrings2.Lookup(-734791197));
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelCustomText, 0, 9);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelBarcode, 0, 4);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFileProperty, 0, 8);
		this.tableLayoutPanelMain.Controls.Add(this.labelSpacer3, 0, 7);
		this.tableLayoutPanelMain.Controls.Add(this.labelSpacer2, 0, 5);
		this.tableLayoutPanelMain.Controls.Add(this.labelSpacer1, 0, 2);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPdfProperty, 0, 6);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelTextDetermination, 0, 3);
		this.tableLayoutPanelMain.Controls.Add(this.comboBoxSource, 0, 1);
		this.tableLayoutPanelMain.Controls.Add(this.labelSource, 0, 0);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPlaceholder, 0, 10);
		this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFormFields, 0, 11);
		this.tableLayoutPanelMain.Name = ResourceStrings2.Lookup(-734791197);
		// 
		// tableLayoutPanelCustomText
		// 
		resources.ApplyResources(this.tableLayoutPanelCustomText, ResourceStrings2.Lookup(-734826034));
		this.tableLayoutPanelCustomText.Controls.Add(this.richTextBoxPreview, 0, 3);
		this.tableLayoutPanelCustomText.Controls.Add(this.linkLabelInsertPlaceholder, 1, 0);
		this.tableLayoutPanelCustomText.Controls.Add(this.textBoxCustomText, 0, 1);
		this.tableLayoutPanelCustomText.Controls.Add(this.labelCustomText, 0, 0);
		this.tableLayoutPanelCustomText.Controls.Add(this.labelPreview, 0, 2);
		this.tableLayoutPanelCustomText.Name = ResourceStrings2.Lookup(-734826034);
		// 
		// richTextBoxPreview
		// 
		resources.ApplyResources(this.richTextBoxPreview, ResourceStrings2.Lookup(-734826011));
		this.richTextBoxPreview.BackColor = System.Drawing.SystemColors.Window;
		this.richTextBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.tableLayoutPanelCustomText.SetColumnSpan(this.richTextBoxPreview, 2);
		this.richTextBoxPreview.Name = ResourceStrings2.Lookup(-734826011);
		this.richTextBoxPreview.ReadOnly = true;
		// 
		// linkLabelInsertPlaceholder
		// 
		resources.ApplyResources(this.linkLabelInsertPlaceholder, ResourceStrings2.Lookup(-734825986));
		this.linkLabelInsertPlaceholder.Name = ResourceStrings2.Lookup(-734825986);
		this.linkLabelInsertPlaceholder.TabStop = true;
		this.linkLabelInsertPlaceholder.LinkClicked += this.linkLabelInsertPlaceholder_LinkClicked;
		// 
		// textBoxCustomText
		// 
		this.textBoxCustomText.AcceptsReturn = true;
		this.textBoxCustomText.AcceptsTab = true;
		resources.ApplyResources(this.textBoxCustomText, ResourceStrings2.Lookup(-734826082));
		this.textBoxCustomText.AllowDrop = true;
		this.tableLayoutPanelCustomText.SetColumnSpan(this.textBoxCustomText, 2);
		this.textBoxCustomText.Name = ResourceStrings2.Lookup(-734826082);
		this.textBoxCustomText.TextChanged += this.textBoxCustomText_TextChanged;
		// 
		// labelCustomText
		// 
		resources.ApplyResources(this.labelCustomText, ResourceStrings2.Lookup(-734790903));
		this.labelCustomText.Name = ResourceStrings2.Lookup(-734790903);
		// 
		// labelPreview
		// 
		resources.ApplyResources(this.labelPreview, ResourceStrings2.Lookup(-734824340));
		this.labelPreview.Name = ResourceStrings2.Lookup(-734824340);
		// 
		// tableLayoutPanelBarcode
		// 
		resources.ApplyResources(this.tableLayoutPanelBarcode, ResourceStrings2.Lookup(-734809488));
		this.tableLayoutPanelBarcode.Controls.Add(this.comboBoxBarcodeFormat, 0, 4);
		this.tableLayoutPanelBarcode.Controls.Add(this.labelBarcodeFormat, 0, 3);
		this.tableLayoutPanelBarcode.Controls.Add(this.panelSeparator2, 0, 2);
		this.tableLayoutPanelBarcode.Controls.Add(this.labelBarcode, 0, 1);
		this.tableLayoutPanelBarcode.Controls.Add(this.comboBoxBarcodePreprocessing, 0, 6);
		this.tableLayoutPanelBarcode.Controls.Add(this.labelBarcodePreprocessing, 0, 5);
		this.tableLayoutPanelBarcode.Controls.Add(this.panelSeparator1, 0, 0);
		this.tableLayoutPanelBarcode.Name = ResourceStrings2.Lookup(-734809488);
		// 
		// comboBoxBarcodeFormat
		// 
		resources.ApplyResources(this.comboBoxBarcodeFormat, ResourceStrings2.Lookup(-734809598));
		this.comboBoxBarcodeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxBarcodeFormat.FormattingEnabled = true;
		this.comboBoxBarcodeFormat.Name = ResourceStrings2.Lookup(-734809598);
		this.comboBoxBarcodeFormat.SelectedIndexChanged += this.comboBoxBarcodeFormat_SelectedIndexChanged;
		// 
		// labelBarcodeFormat
		// 
		resources.ApplyResources(this.labelBarcodeFormat, ResourceStrings2.Lookup(-734809573));
		this.labelBarcodeFormat.Name = ResourceStrings2.Lookup(-734809573);
		// 
		// panelSeparator2
		// 
		resources.ApplyResources(this.panelSeparator2, ResourceStrings2.Lookup(-734809552));
		this.panelSeparator2.BackColor = System.Drawing.Color.LightGray;
		this.panelSeparator2.Name = ResourceStrings2.Lookup(-734809552);
		// 
		// labelBarcode
		// 
		resources.ApplyResources(this.labelBarcode, ResourceStrings2.Lookup(-734807792));
		this.labelBarcode.Name = ResourceStrings2.Lookup(-734807792);
		// 
		// comboBoxBarcodePreprocessing
		// 
		resources.ApplyResources(this.comboBoxBarcodePreprocessing, ResourceStrings2.Lookup(-734809120));
		this.comboBoxBarcodePreprocessing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxBarcodePreprocessing.FormattingEnabled = true;
		this.comboBoxBarcodePreprocessing.Name = ResourceStrings2.Lookup(-734809120);
		this.comboBoxBarcodePreprocessing.SelectedIndexChanged += this.comboBoxBarcodePreprocessing_SelectedIndexChanged;
		// 
		// labelBarcodePreprocessing
		// 
		resources.ApplyResources(this.labelBarcodePreprocessing, ResourceStrings2.Lookup(-734808837));
		this.labelBarcodePreprocessing.Name = ResourceStrings2.Lookup(-734808837);
		// 
		// panelSeparator1
		// 
		resources.ApplyResources(this.panelSeparator1, ResourceStrings2.Lookup(-734809144));
		this.panelSeparator1.BackColor = System.Drawing.Color.LightGray;
		this.panelSeparator1.Name = ResourceStrings2.Lookup(-734809144);
		// 
		// tableLayoutPanelFileProperty
		// 
		resources.ApplyResources(this.tableLayoutPanelFileProperty, ResourceStrings2.Lookup(-734826069));
		this.tableLayoutPanelFileProperty.Controls.Add(this.panelFilePropertyExample, 1, 0);
		this.tableLayoutPanelFileProperty.Controls.Add(this.labelFileProperty, 0, 0);
		this.tableLayoutPanelFileProperty.Controls.Add(this.comboBoxFileProperty, 0, 1);
		this.tableLayoutPanelFileProperty.Name = ResourceStrings2.Lookup(-734826069);
		// 
		// panelFilePropertyExample
		// 
		resources.ApplyResources(this.panelFilePropertyExample, ResourceStrings2.Lookup(-734826174));
		this.panelFilePropertyExample.Name = ResourceStrings2.Lookup(-734826174);
		this.tableLayoutPanelFileProperty.SetRowSpan(this.panelFilePropertyExample, 2);
		// 
		// labelFileProperty
		// 
		resources.ApplyResources(this.labelFileProperty, ResourceStrings2.Lookup(-734805088));
		this.labelFileProperty.ForeColor = System.Drawing.SystemColors.ControlText;
		this.labelFileProperty.Name = ResourceStrings2.Lookup(-734805088);
		// 
		// comboBoxFileProperty
		// 
		resources.ApplyResources(this.comboBoxFileProperty, ResourceStrings2.Lookup(-734826137));
		this.comboBoxFileProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxFileProperty.FormattingEnabled = true;
		this.comboBoxFileProperty.Name = ResourceStrings2.Lookup(-734826137);
		this.comboBoxFileProperty.SelectedIndexChanged += this.comboBoxFileProperty_SelectedIndexChanged;
		// 
		// labelSpacer3
		// 
		resources.ApplyResources(this.labelSpacer3, ResourceStrings2.Lookup(-734791335));
		this.labelSpacer3.Name = ResourceStrings2.Lookup(-734791335);
		// 
		// labelSpacer2
		// 
		resources.ApplyResources(this.labelSpacer2, ResourceStrings2.Lookup(-734791299));
		this.labelSpacer2.Name = ResourceStrings2.Lookup(-734791299);
		// 
		// labelSpacer1
		// 
		resources.ApplyResources(this.labelSpacer1, ResourceStrings2.Lookup(-734791388));
		this.labelSpacer1.Name = ResourceStrings2.Lookup(-734791388);
		// 
		// tableLayoutPanelPdfProperty
		// 
		resources.ApplyResources(this.tableLayoutPanelPdfProperty, ResourceStrings2.Lookup(-734824433));
		this.tableLayoutPanelPdfProperty.Controls.Add(this.labelPdfProperty, 0, 0);
		this.tableLayoutPanelPdfProperty.Controls.Add(this.comboBoxPdfProperty, 0, 1);
		this.tableLayoutPanelPdfProperty.Controls.Add(this.panelPdfPropertyExample, 1, 0);
		this.tableLayoutPanelPdfProperty.Name = ResourceStrings2.Lookup(-734824433);
		// 
		// labelPdfProperty
		// 
		resources.ApplyResources(this.labelPdfProperty, ResourceStrings2.Lookup(-734805180));
		this.labelPdfProperty.ForeColor = System.Drawing.SystemColors.ControlText;
		this.labelPdfProperty.Name = ResourceStrings2.Lookup(-734805180);
		// 
		// comboBoxPdfProperty
		// 
		resources.ApplyResources(this.comboBoxPdfProperty, ResourceStrings2.Lookup(-734826116));
		this.comboBoxPdfProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxPdfProperty.FormattingEnabled = true;
		this.comboBoxPdfProperty.Name = ResourceStrings2.Lookup(-734826116);
		this.comboBoxPdfProperty.SelectedIndexChanged += this.comboBoxPdfProperty_SelectedIndexChanged;
		// 
		// panelPdfPropertyExample
		// 
		resources.ApplyResources(this.panelPdfPropertyExample, ResourceStrings2.Lookup(-734826230));
		this.panelPdfPropertyExample.Controls.Add(this.exampleFileSelector);
		this.panelPdfPropertyExample.Name = ResourceStrings2.Lookup(-734826230);
		this.tableLayoutPanelPdfProperty.SetRowSpan(this.panelPdfPropertyExample, 2);
		// 
		// exampleFileSelector
		// 
		resources.ApplyResources(this.exampleFileSelector, ResourceStrings2.Lookup(-734823949));
		this.exampleFileSelector.BackColor = System.Drawing.SystemColors.Window;
		this.exampleFileSelector.SetItems((System.Collections.Generic.List<string>)(resources.GetObject(ResourceStrings2.Lookup(-734824042))));
		this.exampleFileSelector.SetFileFilter(ResourceStrings2.Lookup(-734824008));
		this.exampleFileSelector.Name = ResourceStrings2.Lookup(-734823949);
		this.exampleFileSelector.SetSelectedFileChanged(null);
		this.exampleFileSelector.SetSelectedFile("");
		// 
		// tableLayoutPanelTextDetermination
		// 
		resources.ApplyResources(this.tableLayoutPanelTextDetermination, ResourceStrings2.Lookup(-734826193));
		this.tableLayoutPanelTextDetermination.Controls.Add(this.radioButtonWholeDocument, 0, 0);
		this.tableLayoutPanelTextDetermination.Controls.Add(this.radioButtonPage, 0, 1);
		this.tableLayoutPanelTextDetermination.Name = ResourceStrings2.Lookup(-734826193);
		// 
		// radioButtonWholeDocument
		// 
		resources.ApplyResources(this.radioButtonWholeDocument, ResourceStrings2.Lookup(-734825790));
		this.radioButtonWholeDocument.Name = ResourceStrings2.Lookup(-734825790);
		this.radioButtonWholeDocument.UseVisualStyleBackColor = true;
		this.radioButtonWholeDocument.CheckedChanged += this.radioButtonWholeDocument_CheckedChanged;
		// 
		// radioButtonPage
		// 
		resources.ApplyResources(this.radioButtonPage, ResourceStrings2.Lookup(-734825764));
		this.radioButtonPage.Name = ResourceStrings2.Lookup(-734825764);
		this.radioButtonPage.UseVisualStyleBackColor = true;
		this.radioButtonPage.CheckedChanged += this.radioButtonPage_CheckedChanged;
		// 
		// comboBoxSource
		// 
		resources.ApplyResources(this.comboBoxSource, ResourceStrings2.Lookup(-734825751));
		this.comboBoxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxSource.FormattingEnabled = true;
		this.comboBoxSource.Name = ResourceStrings2.Lookup(-734825751);
		this.comboBoxSource.SelectedIndexChanged += this.comboBoxSource_SelectedIndexChanged;
		// 
		// labelSource
		// 
		resources.ApplyResources(this.labelSource, ResourceStrings2.Lookup(-734791424));
		this.labelSource.Name = ResourceStrings2.Lookup(-734791424);
		// 
		// tableLayoutPanelPlaceholder
		// 
		resources.ApplyResources(this.tableLayoutPanelPlaceholder, ResourceStrings2.Lookup(-734825735));
		this.tableLayoutPanelPlaceholder.Controls.Add(this.panelPlaceholderExample, 1, 0);
		this.tableLayoutPanelPlaceholder.Controls.Add(this.comboBoxPlaceholderGroup, 0, 1);
		this.tableLayoutPanelPlaceholder.Controls.Add(this.labelPlaceholderGroup, 0, 0);
		this.tableLayoutPanelPlaceholder.Name = ResourceStrings2.Lookup(-734825735);
		// 
		// panelPlaceholderExample
		// 
		resources.ApplyResources(this.panelPlaceholderExample, ResourceStrings2.Lookup(-734825834));
		this.panelPlaceholderExample.Name = ResourceStrings2.Lookup(-734825834);
		this.tableLayoutPanelPlaceholder.SetRowSpan(this.panelPlaceholderExample, 2);
		// 
		// comboBoxPlaceholderGroup
		// 
		resources.ApplyResources(this.comboBoxPlaceholderGroup, ResourceStrings2.Lookup(-734809257));
		this.comboBoxPlaceholderGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxPlaceholderGroup.FormattingEnabled = true;
		this.comboBoxPlaceholderGroup.Name = ResourceStrings2.Lookup(-734809257);
		this.comboBoxPlaceholderGroup.SelectedIndexChanged += this.comboBoxPlaceholderGroup_SelectedIndexChanged;
		// 
		// labelPlaceholderGroup
		// 
		resources.ApplyResources(this.labelPlaceholderGroup, ResourceStrings2.Lookup(-734812833));
		this.labelPlaceholderGroup.Name = ResourceStrings2.Lookup(-734812833);
		// 
		// tableLayoutPanelFormFields
		// 
		resources.ApplyResources(this.tableLayoutPanelFormFields, ResourceStrings2.Lookup(-734825801));
		this.tableLayoutPanelFormFields.Controls.Add(this.panelFormFieldsExample, 1, 0);
		this.tableLayoutPanelFormFields.Controls.Add(this.comboBoxFormField, 0, 1);
		this.tableLayoutPanelFormFields.Controls.Add(this.labelFormField, 0, 0);
		this.tableLayoutPanelFormFields.Controls.Add(this.checkBoxAllowEmptyValues, 0, 4);
		this.tableLayoutPanelFormFields.Controls.Add(this.linkLabelSelectFormFields, 0, 2);
		this.tableLayoutPanelFormFields.Name = ResourceStrings2.Lookup(-734825801);
		// 
		// panelFormFieldsExample
		// 
		resources.ApplyResources(this.panelFormFieldsExample, ResourceStrings2.Lookup(-734825918));
		this.panelFormFieldsExample.Name = ResourceStrings2.Lookup(-734825918);
		this.tableLayoutPanelFormFields.SetRowSpan(this.panelFormFieldsExample, 4);
		// 
		// comboBoxFormField
		// 
		resources.ApplyResources(this.comboBoxFormField, ResourceStrings2.Lookup(-734825887));
		this.comboBoxFormField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxFormField.FormattingEnabled = true;
		this.comboBoxFormField.Name = ResourceStrings2.Lookup(-734825887);
		this.comboBoxFormField.SelectedIndexChanged += this.comboBoxFormField_SelectedIndexChanged;
		// 
		// labelFormField
		// 
		resources.ApplyResources(this.labelFormField, ResourceStrings2.Lookup(-734792517));
		this.labelFormField.Name = ResourceStrings2.Lookup(-734792517);
		// 
		// checkBoxAllowEmptyValues
		// 
		resources.ApplyResources(this.checkBoxAllowEmptyValues, ResourceStrings2.Lookup(-734825870));
		this.tableLayoutPanelFormFields.SetColumnSpan(this.checkBoxAllowEmptyValues, 2);
		this.checkBoxAllowEmptyValues.Name = ResourceStrings2.Lookup(-734825870);
		this.checkBoxAllowEmptyValues.UseVisualStyleBackColor = true;
		this.checkBoxAllowEmptyValues.CheckedChanged += this.checkBoxAllowEmptyValues_CheckedChanged;
		// 
		// linkLabelSelectFormFields
		// 
		resources.ApplyResources(this.linkLabelSelectFormFields, ResourceStrings2.Lookup(-734825954));
		this.linkLabelSelectFormFields.Name = ResourceStrings2.Lookup(-734825954);
		this.linkLabelSelectFormFields.TabStop = true;
		this.linkLabelSelectFormFields.LinkClicked += this.linkLabelSelectFormFields_LinkClicked;
		// 
		// contextMenuStripPlaceholders
		// 
		resources.ApplyResources(this.contextMenuStripPlaceholders, ResourceStrings2.Lookup(-734825927));
		this.contextMenuStripPlaceholders.ImageScalingSize = new System.Drawing.Size(32, 32);
		this.contextMenuStripPlaceholders.Name = ResourceStrings2.Lookup(-734825927);
		// 
		// DataDeterminationEditor
		// 
		resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.Controls.Add(this.tableLayoutPanelMain);
		this.DoubleBuffered = true;
		this.Name = ResourceStrings2.Lookup(-734825511);
		this.Load += this.DataDeterminationEditor_Load;
		this.tableLayoutPanelMain.ResumeLayout(false);
		this.tableLayoutPanelMain.PerformLayout();
		this.tableLayoutPanelCustomText.ResumeLayout(false);
		this.tableLayoutPanelCustomText.PerformLayout();
		this.tableLayoutPanelBarcode.ResumeLayout(false);
		this.tableLayoutPanelBarcode.PerformLayout();
		this.tableLayoutPanelFileProperty.ResumeLayout(false);
		this.tableLayoutPanelFileProperty.PerformLayout();
		this.tableLayoutPanelPdfProperty.ResumeLayout(false);
		this.tableLayoutPanelPdfProperty.PerformLayout();
		this.panelPdfPropertyExample.ResumeLayout(false);
		this.panelPdfPropertyExample.PerformLayout();
		this.tableLayoutPanelTextDetermination.ResumeLayout(false);
		this.tableLayoutPanelTextDetermination.PerformLayout();
		this.tableLayoutPanelPlaceholder.ResumeLayout(false);
		this.tableLayoutPanelPlaceholder.PerformLayout();
		this.tableLayoutPanelFormFields.ResumeLayout(false);
		this.tableLayoutPanelFormFields.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion

	#region Controls

	private ExampleFileSelector exampleFileSelector;
	private TableLayoutPanel tableLayoutPanelMain;
	private TableLayoutPanel tableLayoutPanelPdfProperty;
	private ComboBox comboBoxPdfProperty;
	private TableLayoutPanel tableLayoutPanelTextDetermination;
	private RadioButton radioButtonWholeDocument;
	private RadioButton radioButtonPage;
	private ComboBox comboBoxSource;
	private Label labelSource;
	private Label labelSpacer3;
	private Label labelSpacer2;
	private Label labelSpacer1;
	private TableLayoutPanel tableLayoutPanelFileProperty;
	private ComboBox comboBoxFileProperty;
	private TableLayoutPanel tableLayoutPanelCustomText;
	private TextBox textBoxCustomText;
	private Label labelCustomText;
	private Label labelFileProperty;
	private Label labelPdfProperty;
	private Panel panelFilePropertyExample;
	private Panel panelPdfPropertyExample;
	private TableLayoutPanel tableLayoutPanelBarcode;
	private Label labelBarcode;
	private ComboBox comboBoxBarcodePreprocessing;
	private Label labelBarcodePreprocessing;
	private Panel panelSeparator1;
	private Panel panelSeparator2;
	private Label labelBarcodeFormat;
	private ComboBox comboBoxBarcodeFormat;
	private TableLayoutPanel tableLayoutPanelPlaceholder;
	private ComboBox comboBoxPlaceholderGroup;
	private Label labelPlaceholderGroup;
	private Panel panelPlaceholderExample;
	private TableLayoutPanel tableLayoutPanelFormFields;
	private Panel panelFormFieldsExample;
	private ComboBox comboBoxFormField;
	private Label labelFormField;
	private CheckBox checkBoxAllowEmptyValues;
	private LinkLabel linkLabelSelectFormFields;
	private LinkLabel linkLabelInsertPlaceholder;
	private ContextMenuStrip contextMenuStripPlaceholders;
	private RichTextBox richTextBoxPreview;
	private Label labelPreview;
	#endregion



	#region Getters/Setters

	public string GetCustomText()
	{
		return this.customText;
	}
	public void SetCustomText(string value){
		this.customText = value;
	}
	public Data GetData()
	{
	    return this.data;
	}
	public void SetData(Data value){
		this.data = value;
	}
	public DataExtractionRule GetSelectedRule()
	{
		return this.selectedRule;
	}
	public void SetSelectedRule(DataExtractionRule value){
		this.selectedRule = value;
	}

	public EventHandler GetConfigurationChanged()
	{
		return this.configurationChanged;
	}
	public void SetConfigurationChanged(EventHandler value){
		this.configurationChanged = value;
	}

	public EventHandler GetDeterminationChanged()
	{
		return this.determinationChanged;
	}
	public void SetDeterminationChanged(EventHandler value){
		this.determinationChanged = value;
	}

	public EventHandler<MultipleFormFieldsSelectionEventArgs> GetFormFieldsSelected()
	{
		return this.formFieldsSelected;
	}
	public void SetFormFieldsSelected(EventHandler<MultipleFormFieldsSelectionEventArgs> value){
		this.formFieldsSelected = value;
	}

	public EventHandler<StringEventArgs> GetSelectedFileChanged()
	{
		return this.selectedFileChanged;
	}
	public void SetSelectedFileChanged(EventHandler<StringEventArgs> value){
		this.selectedFileChanged = value;
	}
	#endregion
}
