namespace PDFShared.Classes._Data;

/// <summary>
/// Represents a dynamic query list configuration
/// </summary>
public class DynamicQueryList
	{
		/// <summary>
		/// Placeholder enumeration for dynamic queries
		/// </summary>
		public enum Placeholders
		{
			RecipientList,

			// The main program's editors and menus list these names.
			DYNAMIC_NAME,
			File
		}

		/// <summary>
		/// Codepage starts at 0 and is held apart from EncodingType.
		/// </summary>
		private int _codepage;

		private bool _hasHeader;

		private string _name = string.Empty;

		private string _path = string.Empty;

		private string _listSeparator = string.Empty;

		/// <summary>
		/// Search and result columns default to 1 and 2.
		/// </summary>
		private int _searchValueColumnIndex = 1;

		private int _resultColumnIndex = 2;

		/// <summary>
		/// UTF8 is the default encoding type.
		/// </summary>
		private EncodingUtils.EncodingTypes _encodingType = EncodingUtils.EncodingTypes.UTF8;

		/// <summary>
		/// Gets or sets the query list name
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// Gets or sets the file path to the query list
		/// </summary>
		public string Path
		{
			get
			{
				return _path;
			}
			set
			{
				_path = value;
			}
		}

		/// <summary>
		/// Gets or sets the list separator character
		/// </summary>
		public string ListSeparator
		{
			get
			{
				return _listSeparator;
			}
			set
			{
				_listSeparator = value;
			}
		}

		/// <summary>
		/// Gets or sets the search value column index
		/// </summary>
		public int SearchValueColumnIndex
		{
			get
			{
				return _searchValueColumnIndex;
			}
			set
			{
				_searchValueColumnIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets the result column index
		/// </summary>
		public int ResultColumnIndex
		{
			get
			{
				return _resultColumnIndex;
			}
			set
			{
				_resultColumnIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets the encoding type
		/// </summary>
		public EncodingUtils.EncodingTypes EncodingType
		{
			get
			{
				return _encodingType;
			}
			set
			{
				_encodingType = value;
			}
		}

		/// <summary>
		/// Gets or sets the codepage for character encoding
		/// </summary>
		public int Codepage
		{
			get
			{
				return _codepage;
			}
			set
			{
				_codepage = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the list has a header row
		/// </summary>
		public bool HasHeader
		{
			get
			{
				return _hasHeader;
			}
			set
			{
				_hasHeader = value;
			}
		}
	}
