// Accessors the code calls that the generated pieces beside it lack, keyed by their own names.
internal sealed partial class ImageResources {
    
    internal static System.Drawing.Bitmap GetAddBitmap() { object obj = GetResourceManager().GetObject("GetAddBitmap", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetCaseSensitiveBitmap() { object obj = GetResourceManager().GetObject("GetCaseSensitiveBitmap", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetEditBitmap() { object obj = GetResourceManager().GetObject("GetEditBitmap", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetFirstFileBitmap() { object obj = GetResourceManager().GetObject("GetFirstFileBitmap", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetFolderBitmap() { object obj = GetResourceManager().GetObject("GetFolderBitmap", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetImage2() { object obj = GetResourceManager().GetObject("GetImage2", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetPreviousImage() { object obj = GetResourceManager().GetObject("GetPreviousImage", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetSaveBitmap() { object obj = GetResourceManager().GetObject("GetSaveBitmap", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetSaveSplitBitmap() { object obj = GetResourceManager().GetObject("GetSaveSplitBitmap", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetShowAllExtractionsBitmap() { object obj = GetResourceManager().GetObject("GetShowAllExtractionsBitmap", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetStatusBitmap() { object obj = GetResourceManager().GetObject("GetStatusBitmap", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap GetToolsBitmap() { object obj = GetResourceManager().GetObject("GetToolsBitmap", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
    internal static System.Drawing.Bitmap TextBoxCaseSensitive() { object obj = GetResourceManager().GetObject("TextBoxCaseSensitive", resourceCulture); return ((System.Drawing.Bitmap)(obj)); }
}
