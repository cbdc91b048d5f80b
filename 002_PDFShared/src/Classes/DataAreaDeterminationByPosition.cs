/*
 * Holds a fixed rectangle for a data area, defaulting to origin 0,0, width 200 and height 100.
 */
using System.Drawing;
namespace PDFShared.Classes
{
    namespace _Data
    {
			
		public class DataAreaDeterminationByPosition
		{
			private Rectangle _Rect = new(0, 0, 200, 100);

			public DataAreaDeterminationByPosition()
			{
			}

			public Rectangle Rect
			{
				get { return this._Rect; }
				set { this._Rect = value; }
			}
		}
	}
}
