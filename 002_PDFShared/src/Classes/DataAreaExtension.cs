/*
 * Describes how one side of a data area is extended: a direction, a kind of extension, a fixed
 * amount used by the By kind and a keyword search used by the two keyword kinds. The static
 * description methods map each enum value to a localized string from SharedGlobalStrings and
 * return an empty string for any value outside the enum.
 */
using System.ComponentModel;
namespace PDFShared.Classes
{
    namespace _Data
    {
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[System.ComponentModel.BrowsableAttribute(false)]
			public class DataAreaExtension
		{
			public enum Directions
			{
				Left = 0,
				Right = 1,
				Upwards = 2,
				Downwards = 3
			}

			public enum Types
			{
				By = 0,
				UpToBeforeKeyword = 1,
				UpToBehindKeyword = 2,
				UpToPageMargin = 3
			}

			/// <summary>
			/// Both default to their 0 values, Left and By, so together with a zero amount a new
			/// instance is inactive.
			/// </summary>
			private Directions _Direction;
			private Types _Type;
			private DataAreaExtensionBy _ExtensionBy = new();
			private DataSearch _ExtensionUntil = new();

			public DataAreaExtension()
			{
			}

			public Directions Direction
			{
				get { return this._Direction; }

				set { this._Direction = value; }
			}

			public Types Type
			{
				get { return this._Type; }

				set { this._Type = value; }
			}

			public DataAreaExtensionBy ExtensionBy
			{
				get { return this._ExtensionBy; }

				set { this._ExtensionBy = value; }
			}

			public DataSearch ExtensionUntil
			{
				get { return this._ExtensionUntil; }

				set { this._ExtensionUntil = value; }
			}

			public static string GetTypeDescription(Types type)
			{
				switch (type)
				{
					case Types.By:
						{
							return PDFShared.SharedGlobalStrings.um;
						}

					case Types.UpToBeforeKeyword:
						{
							return PDFShared.SharedGlobalStrings.bisVorSchlüsselwort;
						}

					case Types.UpToBehindKeyword:
						{
							return PDFShared.SharedGlobalStrings.bisHinterSchlüsselwort;
						}

					case Types.UpToPageMargin:
						{
							return PDFShared.SharedGlobalStrings.bisSeitenrand;
						}

					default:
						{
							return string.Empty;
						}
				}
			}

			public static string GetDirectionDescription(Directions direction)
			{
				switch (direction)
				{
					case Directions.Left:
						{
							return PDFShared.SharedGlobalStrings.NachLinks;
						}

					case Directions.Right:
						{
							return PDFShared.SharedGlobalStrings.NachRechts;
						}

					case Directions.Upwards:
						{
							return PDFShared.SharedGlobalStrings.NachOben;
						}

					case Directions.Downwards:
						{
							return PDFShared.SharedGlobalStrings.NachUnten;
						}

					default:
						{
							return string.Empty;
						}
				}
			}

			/// <summary>
			/// Inactive only when the kind is By and its amount is 0, the case where
			/// DataAreaExtensions leaves the coordinate unchanged; every keyword or page-margin
			/// kind counts as active, even with an empty phrase.
			/// </summary>
			public bool GetIsActive()
			{
				return this.Type != 0 || this.ExtensionBy.Number != 0;
			}
		}
	}
}
