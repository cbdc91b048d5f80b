/*
 * Holds a fixed extension amount as a whole number with its unit, millimetres or points, both
 * defaulting to their zero values so a new instance extends by nothing.
 */
using System.ComponentModel;
namespace PDFShared.Classes
{
    namespace _Data
    {
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[System.ComponentModel.BrowsableAttribute(false)]
			public class DataAreaExtensionBy
		{
			public enum Units
			{
				Millimeter = 0,
				Point = 1
			}

			private Units _Unit;
			private int _Number;

			public DataAreaExtensionBy()
			{
			}

			public Units Unit
			{
				get { return this._Unit; }

				set { this._Unit = value; }
			}

			public int Number
			{
				get { return this._Number; }

				set { this._Number = value; }
			}

			/// <summary>
			/// Returns the localized unit name, or an empty string for a value outside the enum.
			/// </summary>
			public static string GetUnitDescription(Units unit)
			{
				switch (unit)
				{
					case Units.Millimeter:
						{
							return PDFShared.SharedGlobalStrings.Millimeter;
						}

					case Units.Point:
						{
							return PDFShared.SharedGlobalStrings.Point;
						}

					default:
						{
							return string.Empty;
						}
				}
			}
		}
	}
}
