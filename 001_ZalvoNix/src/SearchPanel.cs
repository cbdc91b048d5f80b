/*
 * Edits a search as a phrase text box, a case-sensitivity check box and an occurrence index
 * editor, and raises SearchChanged when any of them changes. The Search getter builds a new
 * DataSearch from the controls, and the setter writes one back into them. A lock flag that starts
 * set means no SearchChanged is raised until Search is first assigned.
 */
using DevExpress.Docs.Model;

using DevExpress.Utils;
using DevExpress.Utils.Extensions;

using PDFShared.Classes._Data;
using System.ComponentModel;

public sealed partial class SearchPanel : UserControl
{
	private EventHandler? m_SearchChanged;
	/// <summary>
	/// Starts true, so edits before the first Search assignment raise nothing; only the Search
	/// setter clears it.
	/// </summary>
	private bool m_LockSearchChanged = true;

	public SearchPanel()
	{
		InitializeComponent();
	}

	#region Properties
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public DataSearch Search
	{
		get
		{
			if (DesignMode)
			{
				return new DataSearch();
			}

			return new DataSearch
			{
				Phrase = TextBoxPhrase.Text,
				CaseSensitive = CheckBoxCaseSensitive.Checked,
				Occurrence = _OCROutputSearchOccurrenceUserControl.Index
			};
		}
		set
		{
			// Writing to the controls fires their change handlers, and the lock keeps these writes
			// from raising SearchChanged.
			m_LockSearchChanged = true;

			TextBoxPhrase.Text = value.Phrase;

			CheckBoxCaseSensitive.Checked = value.CaseSensitive;

			_OCROutputSearchOccurrenceUserControl.Index = value.Occurrence;
			_OCROutputSearchOccurrenceUserControl.SetText(LocalizedStrings.GetOccurrenceText());

			m_LockSearchChanged = false;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public EventHandler? SearchChanged
	{
		get
		{
			return m_SearchChanged;
		}
		set
		{
			m_SearchChanged = value;
		}
	}
	#endregion Properties

	private void OCROutputSearchUserControl_Load(object? sender, EventArgs e)
	{
		_OCROutputSearchOccurrenceUserControl.ShowValue();

		if (DesignMode)
		{
			return;
		}

		// The occurrence editor is hooked up here, and only at run time.
		_OCROutputSearchOccurrenceUserControl.ChangedHandler += new EventHandler(OCROutputSearchUserControlOccurrence_OccurrenceChanged);
	}

	#region Events
	private void OCROutputSearchUserControlPhrase_ValueChanged(object? sender, EventArgs e)
	{
		FireSearchChanged();
	}

	private void OCROutputSearchUserControlOccurrence_OccurrenceChanged(object? sender, EventArgs e)
	{
		FireSearchChanged();
	}

	private void FireSearchChanged()
	{
		if (!m_LockSearchChanged)
		{
			SearchChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components is not null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}
	#endregion Events
}
