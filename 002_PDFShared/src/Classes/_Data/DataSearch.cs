using System.ComponentModel;

namespace PDFShared.Classes._Data;

/// <summary>
/// Configuration object for searching data within PDF files
/// </summary>
[Browsable(browsable: false)]
[EditorBrowsable(EditorBrowsableState.Never)]
public class DataSearch
	{
		/// <summary>
		/// Page annotations are not searched by default, while page text is.
		/// </summary>
		private bool _searchInPageAnnotations;

		private string _phrase = string.Empty;

		/// <summary>
		/// Searches are case sensitive unless this is switched off.
		/// </summary>
		private bool _caseSensitive = true;

		/// <summary>
		/// Starts with a fresh DataIndex, so Occurrence is never null unless a caller assigns null.
		/// </summary>
		private DataIndex _occurrence = new DataIndex();

		private bool _searchInPageText = true;

		/// <summary>
		/// Gets or sets the search phrase
		/// </summary>
		public string Phrase
		{
			get
			{
				return _phrase;
			}
			set
			{
				_phrase = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the search is case sensitive
		/// </summary>
		public bool CaseSensitive
		{
			get
			{
				return _caseSensitive;
			}
			set
			{
				_caseSensitive = value;
			}
		}

		/// <summary>
		/// Gets or sets the occurrence index to search for
		/// </summary>
		public DataIndex Occurrence
		{
			get
			{
				return _occurrence;
			}
			set
			{
				_occurrence = value;
			}
		}

		/// <summary>
		/// Gets or sets whether to search in page text
		/// </summary>
		public bool SearchInPageText
		{
			get
			{
				return _searchInPageText;
			}
			set
			{
				_searchInPageText = value;
			}
		}

		/// <summary>
		/// Gets or sets whether to search in page annotations
		/// </summary>
		public bool SearchInPageAnnotations
		{
			get
			{
				return _searchInPageAnnotations;
			}
			set
			{
				_searchInPageAnnotations = value;
			}
		}
	}
