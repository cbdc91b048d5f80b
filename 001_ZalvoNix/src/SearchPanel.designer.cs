using System.ComponentModel;
public sealed partial class SearchPanel
{
	private IContainer? components = null;
	private TableLayoutPanel TableLayoutPanelSearch;
	private TextBox TextBoxPhrase;
	private CheckBox CheckBoxCaseSensitive;
	private DataIndexEditor2 _OCROutputSearchOccurrenceUserControl;

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new(typeof(SearchPanel));

		TableLayoutPanelSearch = new TableLayoutPanel();
		CheckBoxCaseSensitive = new CheckBox();
		TextBoxPhrase = new TextBox();
		_OCROutputSearchOccurrenceUserControl = new DataIndexEditor2();
		TableLayoutPanelSearch.SuspendLayout();
		SuspendLayout();
		// 
		// TableLayoutPanelSearch
		// 
		resources.ApplyResources(TableLayoutPanelSearch, "TableLayoutPanelSearch");
		TableLayoutPanelSearch.Controls.Add(CheckBoxCaseSensitive, 1, 0);
		TableLayoutPanelSearch.Controls.Add(TextBoxPhrase, 0, 0);
		TableLayoutPanelSearch.Controls.Add(_OCROutputSearchOccurrenceUserControl, 2, 0);
		TableLayoutPanelSearch.Name = "TableLayoutPanelSearch";
		// 
		// CheckBoxCaseSensitive
		// 
		resources.ApplyResources(CheckBoxCaseSensitive, "CheckBoxCaseSensitive");
		CheckBoxCaseSensitive.Image = ImageResources.TextBoxCaseSensitive();
		CheckBoxCaseSensitive.Name = "CheckBoxCaseSensitive";
		CheckBoxCaseSensitive.UseVisualStyleBackColor = true;
		CheckBoxCaseSensitive.CheckedChanged += new EventHandler(OCROutputSearchUserControlPhrase_ValueChanged);
		// 
		// TextBoxPhrase
		// 
		resources.ApplyResources(TextBoxPhrase, "TextBoxPhrase");
		TextBoxPhrase.Name = "TextBoxPhrase";
		TextBoxPhrase.TextChanged += new EventHandler(OCROutputSearchUserControlPhrase_ValueChanged);
		// 
		// _OCROutputSearchOccurrenceUserControl
		// 
		resources.ApplyResources(_OCROutputSearchOccurrenceUserControl, "_OCROutputSearchOccurrenceUserControl");
		_OCROutputSearchOccurrenceUserControl.BackColor = SystemColors.Window;
		_OCROutputSearchOccurrenceUserControl.SetText("_First");
		_OCROutputSearchOccurrenceUserControl.Name = "_OCROutputSearchOccurrenceUserControl";
		_OCROutputSearchOccurrenceUserControl.ChangedHandler = null;
		// 
		// SearchPanel
		// 
		resources.ApplyResources(this, "$this");
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.Window;
		Controls.Add(TableLayoutPanelSearch);
		DoubleBuffered = true;
		Name = "OCROutputSearchUserControl";
		Load += new EventHandler(OCROutputSearchUserControl_Load);
		TableLayoutPanelSearch.ResumeLayout(false);
		TableLayoutPanelSearch.PerformLayout();
		ResumeLayout(false);
		PerformLayout();

	}
}
