using Newtonsoft.Json;
using PDFShared.Interfaces;

namespace PDFShared.Classes._Data;

/// <summary>
/// Defines a data type configuration
/// </summary>
public class DataType
	{
		/// <summary>
		/// Data type enumeration
		/// </summary>
		public enum Types
		{
			Text,
			Date,
			Number,
			Query,
			QueryWithList,
			// The main program's editors and menus list these names.
			DataCollection, Image, DocumentType, Language, Table, List, Barcode,
			StringSearch, SpecialDateTimeRegEx, TimeSpanRegEx, HTMLTable, CSVTable,

			// The main program's screenshot captures name these.
			Binary,

			// The older rule settings control (ucRuleSettings) names this.
			ZugferdQuery
		}

		/// <summary>
		/// Default is Text, the first enum member.
		/// </summary>
		private Types _type;

		/// <summary>
		/// Every sub-configuration is created up front, so each stays usable even while Type
		/// selects another one.
		/// </summary>
		private DateData _dateData = new DateData();

		private NumberData _numberData = new NumberData();

		private QueryData _queryData = new QueryData();

		private QueryListData _queryListData = new QueryListData();

		private string _selectedExampleFile = string.Empty;

		/// <summary>
		/// Gets or sets the data type
		/// </summary>
		public Types Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		/// <summary>
		/// Gets or sets date-specific data configuration
		/// </summary>
		public DateData DateData
		{
			get
			{
				return _dateData;
			}
			set
			{
				_dateData = value;
			}
		}

		/// <summary>
		/// Gets or sets number-specific data configuration
		/// </summary>
		public NumberData NumberData
		{
			get
			{
				return _numberData;
			}
			set
			{
				_numberData = value;
			}
		}

		/// <summary>
		/// Gets or sets query-specific data configuration
		/// </summary>
		public QueryData QueryData
		{
			get
			{
				return _queryData;
			}
			set
			{
				_queryData = value;
			}
		}

		/// <summary>
		/// Gets or sets query list-specific data configuration
		/// </summary>
		public QueryListData QueryListData
		{
			get
			{
				return _queryListData;
			}
			set
			{
				_queryListData = value;
			}
		}

		/// <summary>
		/// Gets or sets the selected example file path
		/// </summary>
		[JsonIgnore]
		public string SelectedExampleFile
		{
			get
			{
				return _selectedExampleFile;
			}
			set
			{
				_selectedExampleFile = value;
			}
		}

		/// <summary>
		/// Checks if there is an active date search configuration
		/// </summary>
		/// <returns>True if date search is active</returns>
		public bool GetHasActiveSearchForDates()
		{
			// True only when Type is Date and the date settings report an active search.
			return Type == Types.Date && DateData.GetHasActiveSearch();
		}

		/// <summary>
		/// Checks if there is an active number search configuration
		/// </summary>
		/// <returns>True if number search is active</returns>
		public bool GetHasActiveSearchForNumbers()
		{
			// True only when Type is Number and the number settings report an active search.
			return Type == Types.Number && NumberData.GetHasActiveSearch();
		}

		/// <summary>
		/// Gets the description of the current data type
		/// </summary>
		/// <returns>Localized data type description</returns>
		public string GetTypesDescription()
		{
			return GetTypesDescription(Type);
		}

		/// <summary>
		/// Gets the description of a specific data type
		/// </summary>
		/// <param name="dataType">Data type to describe</param>
		/// <returns>Localized data type description</returns>
		public static string GetTypesDescription(Types dataType)
		{
			switch (dataType)
			{
			case Types.Text:
				return SharedGlobalStrings.Text;
			case Types.Date:
				return SharedGlobalStrings.Datum;
			case Types.Number:
				return SharedGlobalStrings.Zahl;
			case Types.Query:
				return SharedGlobalStrings.Abfrage;
			case Types.QueryWithList:
				return SharedGlobalStrings.AbfrageMitListe;
			default:
				// Covers values outside the enum, such as a cast integer.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the appropriate IQueryData based on the type
		/// </summary>
		/// <returns>Query data interface</returns>
		public IQueryData GetIQueryData()
		{
			// Any Type other than Query, including Text, Date and Number, returns QueryListData.
			if (Type == Types.Query)
			{
				return QueryData;
			}
			return QueryListData;
		}
	}
