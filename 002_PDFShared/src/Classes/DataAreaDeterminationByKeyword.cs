/*
 * Pairs a keyword search with a data position, each starting as a new instance so neither is null
 * unless assigned; attributes hide the type from editors and property grids.
 */
namespace PDFShared.Classes
{
    namespace _Data
    {
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[System.ComponentModel.BrowsableAttribute(false)]
	public class DataAreaDeterminationByKeyword
		{

			private DataSearch _Search = new();

			private DataPosition _DataPosition = new();

			public DataAreaDeterminationByKeyword()
			{
			}

			public DataSearch Search
			{
				get { return this._Search; }

				set { this._Search = value; }
			}

			public DataPosition DataPosition
			{
				get { return this._DataPosition; }

				set { this._DataPosition = value; }
			}
		}
	}
}
