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
		private int dje_z4TZB9KY3EFND35HUGHTQ5GUP26P8FJRE3Q_ejd;

		private bool dje_zMYT3TWWX3DZHEUBCYHRN3_ejd;

		private string dje_zKWQRMJGJ7U68LRQ6MN8CQ_ejd = string.Empty;

		private string dje_zW8KDYGZQ9W9TZJDKWWMCC_ejd = string.Empty;

		private string dje_zQ82M2QWYKTH7MB8YJ5HBA_ejd = string.Empty;

		/// <summary>
		/// Search and result columns default to 1 and 2.
		/// </summary>
		private int dje_zQPCAEJ66QALET8S3DSRE6P5YHVYA_ejd = 1;

		private int dje_zLU95VFC2B6QD57358Q6L5_ejd = 2;

		/// <summary>
		/// UTF8 is the default encoding type.
		/// </summary>
		private EncodingUtils.EncodingTypes dje_z84FT22TCGM625PX5URPHE_ejd = EncodingUtils.EncodingTypes.UTF8;

		/// <summary>
		/// Gets or sets the query list name
		/// </summary>
		public string Name
		{
			get
			{
				return dje_zKWQRMJGJ7U68LRQ6MN8CQ_ejd;
			}
			set
			{
				dje_zKWQRMJGJ7U68LRQ6MN8CQ_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets the file path to the query list
		/// </summary>
		public string Path
		{
			get
			{
				return dje_zW8KDYGZQ9W9TZJDKWWMCC_ejd;
			}
			set
			{
				dje_zW8KDYGZQ9W9TZJDKWWMCC_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets the list separator character
		/// </summary>
		public string ListSeparator
		{
			get
			{
				return dje_zQ82M2QWYKTH7MB8YJ5HBA_ejd;
			}
			set
			{
				dje_zQ82M2QWYKTH7MB8YJ5HBA_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets the search value column index
		/// </summary>
		public int SearchValueColumnIndex
		{
			get
			{
				return dje_zQPCAEJ66QALET8S3DSRE6P5YHVYA_ejd;
			}
			set
			{
				dje_zQPCAEJ66QALET8S3DSRE6P5YHVYA_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets the result column index
		/// </summary>
		public int ResultColumnIndex
		{
			get
			{
				return dje_zLU95VFC2B6QD57358Q6L5_ejd;
			}
			set
			{
				dje_zLU95VFC2B6QD57358Q6L5_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets the encoding type
		/// </summary>
		public EncodingUtils.EncodingTypes EncodingType
		{
			get
			{
				return dje_z84FT22TCGM625PX5URPHE_ejd;
			}
			set
			{
				dje_z84FT22TCGM625PX5URPHE_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets the codepage for character encoding
		/// </summary>
		public int Codepage
		{
			get
			{
				return dje_z4TZB9KY3EFND35HUGHTQ5GUP26P8FJRE3Q_ejd;
			}
			set
			{
				dje_z4TZB9KY3EFND35HUGHTQ5GUP26P8FJRE3Q_ejd = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the list has a header row
		/// </summary>
		public bool HasHeader
		{
			get
			{
				return dje_zMYT3TWWX3DZHEUBCYHRN3_ejd;
			}
			set
			{
				dje_zMYT3TWWX3DZHEUBCYHRN3_ejd = value;
			}
		}
	}
