// Stand-in for IronSoftware.Drawing (the image type IronBarCode reads): it wraps a System.Drawing bitmap that
// ZXing.Net decodes (README).
using System.Drawing;

namespace IronSoftware.Drawing
{
    public class AnyBitmap
    {
        internal Bitmap Bitmap { get; private set; }

        public static implicit operator AnyBitmap(Bitmap bitmap)
        {
            return new AnyBitmap { Bitmap = bitmap };
        }
    }
}
