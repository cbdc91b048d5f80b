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
		private Types dje_zCART54Q8QCW9QK4CGHET4_ejd;

		/// <summary>
		/// Every sub-configuration is created up front, so each stays usable even while Type
		/// selects another one.
		/// </summary>
		private DateData dje_zRN2VRVJG6VN7PLH4YDDS2_ejd = new DateData();

		private NumberData dje_zJH3BVS4WSGWEZ3MTCALWE_ejd = new NumberData();

		private QueryData dje_z87SUVKU87PUZSM3CG228R_ejd = new QueryData();

		private QueryListData dje_zXHGCZJNAJPXFC9VJSNN3C_ejd = new QueryListData();

		private string dje_zYAW2NZQR62EWGE9TNJCL7DPWLSBA_ejd = string.Empty;

		/// <summary>
		/// Gets or sets the data type
		/// </summary>
		public Types Type
		{
			get
			{
				return dje_zCART54Q8QCW9QK4CGHET4_ejd;
			}
			set
			{
				dje_zCART54Q8QCW9QK4CGHET4_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets date-specific data configuration
		/// </summary>
		public DateData DateData
		{
			get
			{
				return dje_zRN2VRVJG6VN7PLH4YDDS2_ejd;
			}
			set
			{
				dje_zRN2VRVJG6VN7PLH4YDDS2_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets number-specific data configuration
		/// </summary>
		public NumberData NumberData
		{
			get
			{
				return dje_zJH3BVS4WSGWEZ3MTCALWE_ejd;
			}
			set
			{
				dje_zJH3BVS4WSGWEZ3MTCALWE_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets query-specific data configuration
		/// </summary>
		public QueryData QueryData
		{
			get
			{
				return dje_z87SUVKU87PUZSM3CG228R_ejd;
			}
			set
			{
				dje_z87SUVKU87PUZSM3CG228R_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets query list-specific data configuration
		/// </summary>
		public QueryListData QueryListData
		{
			get
			{
				return dje_zXHGCZJNAJPXFC9VJSNN3C_ejd;
			}
			set
			{
				dje_zXHGCZJNAJPXFC9VJSNN3C_ejd = value;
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
				return dje_zYAW2NZQR62EWGE9TNJCL7DPWLSBA_ejd;
			}
			set
			{
				dje_zYAW2NZQR62EWGE9TNJCL7DPWLSBA_ejd = value;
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
