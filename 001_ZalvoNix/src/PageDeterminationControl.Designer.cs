using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes._Data;
using static PDFShared.Classes._Data.DataDetermination;

public sealed class PageDeterminationControl : UserControl
{
  private EventHandler changedHandler;
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.TableLayoutPanel mainLayoutPanel;
  private DataIndexEditor2 indexEditor;
  private System.Windows.Forms.TableLayoutPanel typeLayoutPanel;
  private System.Windows.Forms.Label typeLabel;
  private System.Windows.Forms.ComboBox typeComboBox;
  private SearchOptionsPanel searchPanel;
  private System.Windows.Forms.Label barcodeFormatLabel;
  private System.Windows.Forms.ComboBox barcodeFormatComboBox;
  private TextDeterminations textDetermination = TextDeterminations.Position;
  private bool isLoading = true;
  private DataDetermination determination = new DataDetermination();
  public PageDeterminationControl()
  {
    InitializeComponent();
  }
  public TextDeterminations GetTextDetermination()
  {
    return textDetermination;
  }
  public void SetTextDetermination(TextDeterminations value)
  {
    textDetermination = value;
  }
  public DataPageDetermination BuildPageDetermination()
  {
    if (DesignMode == true)
    {
      return new DataPageDetermination();
    }
    return new DataPageDetermination
    {
      Type = (DataPageDetermination.Types)typeComboBox.SelectedValue,

      Index = indexEditor.GetDataIndex(),
      BarcodeFormat = (Barcode.Formats)barcodeFormatComboBox.SelectedValue,
      Search = searchPanel.BuildSearch()
    };
  }
  public void LoadPageDetermination(DataPageDetermination value)
  {
    isLoading = true;
    FillTypes();
    FillBarcodeFormats();
    try
    {
      typeComboBox.SelectedValue = typeComboBox.Items.Cast<DisplayItem<DataPageDetermination.Types, string>>().Any(item => item.Value == value.Type) ? value.Type : DataPageDetermination.Types.Index;
    }
    catch
    {
      typeComboBox.SelectedValue = DataPageDetermination.Types.Index;
    }
    barcodeFormatComboBox.SelectedValue = value.BarcodeFormat;
    UpdateVisibility();
    indexEditor.SetDataIndex(value.Index);
    indexEditor.SetDisplayText(ResourceStrings.GetPageIndexText());
    searchPanel.LoadSearch(value.Search);
    isLoading = false;
  }
  public EventHandler GetChangedHandler()
  {
    return changedHandler;
  }
  public void SetChangedHandler(EventHandler value)
  {
    changedHandler = value;
  }
  private void PageDeterminationControl_Load(object sender, EventArgs e)
  {
    indexEditor.SetDataChangedHandler(indexEditor.GetDataChangedHandler() + Control_Changed);
    searchPanel.SetChangedHandler(searchPanel.GetChangedHandler() + Control_Changed);
  }
  public void ResetSearch()
  {
    searchPanel.AttachOccurrence();
  }
  public void SetDetermination(DataDetermination value)
  {
    determination = value;
  }
  public void UpdateDetermination(DataDetermination value)
  {
    var sourceChanged = determination.Source != value.Source;
    determination = value;
    if (sourceChanged == true)
    {
      FillTypes();
    }
  }
  private void FillTypes()
  {
    typeComboBox.DisplayMember = "Text";
    typeComboBox.ValueMember = "Value";
    var selectedType = typeComboBox.SelectedValue != null ? (DataPageDetermination.Types)typeComboBox.SelectedValue : DataPageDetermination.Types.UseDataAreaKeyword;
    var types = new List<DataPageDetermination.Types>(Enum.GetValues(typeof(DataPageDetermination.Types)).Cast<DataPageDetermination.Types>());
    if (determination.Source == DataDetermination.Sources.Local)
    {
      types.Remove(DataPageDetermination.Types.BarcodeKeyword);
    }
    if (GetTextDetermination() == TextDeterminations.Position)
    {
      types.Remove(DataPageDetermination.Types.UseDataAreaKeyword);
    }
    typeComboBox.DataSource = types.Select(type => new DisplayItem<DataPageDetermination.Types, string>(type, DataPageDetermination.GetTypeDescription(determination.Source, type))).ToList();
    if (types.Contains(selectedType) == true)
    {
      typeComboBox.SelectedValue = selectedType;
    }
  }
  private void FillBarcodeFormats()
  {
    barcodeFormatComboBox.DisplayMember = "Text";
    barcodeFormatComboBox.ValueMember = "Value";
    barcodeFormatComboBox.DataSource = Enum.GetValues(typeof(Barcode.Formats)).Cast<Barcode.Formats>().Select(format => new DisplayItem<Barcode.Formats, string>(format, Barcode.GetFormatDescription(format))).ToList();
  }
  private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    if ((DataPageDetermination.Types)typeComboBox.SelectedValue == DataPageDetermination.Types.BarcodeKeyword)
    {
      searchPanel.SetIsoDescription(DataDetermination.Sources.Barcode);
    }
    else
    {
      searchPanel.SetIsoDescription(DataDetermination.Sources.DocumentText);
    }
    UpdateVisibility();
    Control_Changed(sender, e);
  }
  private void UpdateVisibility()
  {
    var selectedType = (DataPageDetermination.Types)typeComboBox.SelectedValue;
    indexEditor.Visible = selectedType == DataPageDetermination.Types.Index;
    searchPanel.Visible = selectedType == DataPageDetermination.Types.Keyword || selectedType == DataPageDetermination.Types.BarcodeKeyword;
    barcodeFormatLabel.Visible = barcodeFormatComboBox.Visible = selectedType == DataPageDetermination.Types.BarcodeKeyword;
  }
  private void Control_Changed(object sender, EventArgs e)
  {
    if (isLoading == false)
    {
      GetChangedHandler()?.Invoke(this, EventArgs.Empty);
    }
  }
  private void BarcodeFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    Control_Changed(this, EventArgs.Empty);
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

    var resources = new System.ComponentModel.ComponentResourceManager(typeof(PageDeterminationControl));
    var dataIndex1 = new PDFShared.Classes._Data.DataIndex();
    var dataSearch1 = new PDFShared.Classes._Data.DataSearch();
    var dataIndex2 = new PDFShared.Classes._Data.DataIndex();
    mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    indexEditor = new DataIndexEditor2();
    typeLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
    typeLabel = new System.Windows.Forms.Label();
    typeComboBox = new System.Windows.Forms.ComboBox();
    searchPanel = new SearchOptionsPanel();
    barcodeFormatLabel = new System.Windows.Forms.Label();
    barcodeFormatComboBox = new System.Windows.Forms.ComboBox();
    mainLayoutPanel.SuspendLayout();
    typeLayoutPanel.SuspendLayout();
    SuspendLayout();

    resources.ApplyResources(mainLayoutPanel, ResourceStrings2.Lookup(-734823373));
    mainLayoutPanel.Controls.Add(indexEditor, 1, 0);
    mainLayoutPanel.Controls.Add(typeLayoutPanel, 0, 0);
    mainLayoutPanel.Controls.Add(searchPanel, 2, 0);
    mainLayoutPanel.Name = ResourceStrings2.Lookup(-734823373);

    resources.ApplyResources(indexEditor, ResourceStrings2.Lookup(-734822953));
    indexEditor.BackColor = SystemColors.Window;
    dataIndex1.Number = 1;
    dataIndex1.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
    dataIndex1.UseOccurrence = true;
    indexEditor.SetDataIndex(dataIndex1);
    indexEditor.SetDisplayText(ResourceStrings2.Lookup(-734822943));
    indexEditor.Name = ResourceStrings2.Lookup(-734822953);
    indexEditor.SetDataChangedHandler(null);

    resources.ApplyResources(typeLayoutPanel, ResourceStrings2.Lookup(-734822928));
    typeLayoutPanel.Controls.Add(barcodeFormatComboBox, 0, 3);
    typeLayoutPanel.Controls.Add(barcodeFormatLabel, 0, 2);
    typeLayoutPanel.Controls.Add(typeLabel, 0, 0);
    typeLayoutPanel.Controls.Add(typeComboBox, 0, 1);
    typeLayoutPanel.Name = ResourceStrings2.Lookup(-734822928);

    resources.ApplyResources(typeLabel, ResourceStrings2.Lookup(-734791388));
    typeLabel.Name = ResourceStrings2.Lookup(-734791388);
    typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    typeComboBox.FormattingEnabled = true;

    resources.ApplyResources(typeComboBox, ResourceStrings2.Lookup(-734823037));
    typeComboBox.Name = ResourceStrings2.Lookup(-734823037);
    typeComboBox.SelectedIndexChanged += new System.EventHandler(TypeComboBox_SelectedIndexChanged);

    resources.ApplyResources(searchPanel, ResourceStrings2.Lookup(-734823023));
    searchPanel.BackColor = SystemColors.Window;
    searchPanel.Name = ResourceStrings2.Lookup(-734823023);
    searchPanel.SetChangedHandler(null);
    dataSearch1.CaseSensitive = true;
    dataIndex2.Number = 1;
    dataIndex2.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
    dataIndex2.UseOccurrence = true;
    dataSearch1.Occurrence = dataIndex2;
    dataSearch1.Phrase = string.Empty;
    dataSearch1.SearchInPageAnnotations = false;
    dataSearch1.SearchInPageText = true;
    searchPanel.LoadSearch(dataSearch1);

    resources.ApplyResources(barcodeFormatLabel, ResourceStrings2.Lookup(-734809573));
    barcodeFormatLabel.Name = ResourceStrings2.Lookup(-734809573);
    barcodeFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
    barcodeFormatComboBox.FormattingEnabled = true;

    resources.ApplyResources(barcodeFormatComboBox, ResourceStrings2.Lookup(-734809598));
    barcodeFormatComboBox.Name = ResourceStrings2.Lookup(-734809598);
    barcodeFormatComboBox.SelectedIndexChanged += new System.EventHandler(BarcodeFormatComboBox_SelectedIndexChanged);

    resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    BackColor = SystemColors.Window;
    Controls.Add(mainLayoutPanel);
    DoubleBuffered = true;
    Name = ResourceStrings2.Lookup(-734823006);
    Load += new EventHandler(PageDeterminationControl_Load);
    mainLayoutPanel.ResumeLayout(false);
    mainLayoutPanel.PerformLayout();
    typeLayoutPanel.ResumeLayout(false);
    typeLayoutPanel.PerformLayout();
    ResumeLayout(false);
    PerformLayout();
  }
}
