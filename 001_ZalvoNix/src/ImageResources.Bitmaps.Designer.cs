using ResourcesNs = System.Resources;


internal sealed partial class ImageResources {
    
    private static ResourcesNs.ResourceManager resourceManager;
    
    internal static global::System.Globalization.CultureInfo GetResourceCulture() {
        return resourceCulture;
    }
    
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
    
    internal static System.Drawing.Bitmap GetBitmap01() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803448), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap02() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803438), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap03() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803411), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap04() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803398), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap05() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734802992), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap06() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734802973), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap07() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734802958), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap08() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803060), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap09() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803043), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap10() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803032), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Icon GetIcon11() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803130), resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap12() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803098), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap13() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803093), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap14() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803194), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap15() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803175), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap16() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803150), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap17() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804786), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap18() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804763), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap19() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804749), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap20() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804863), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap21() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804841), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap22() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804838), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap23() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804810), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap24() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804915), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap25() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804891), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap26() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804879), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap27() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804979), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap28() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804975), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap29() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804957), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap30() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804938), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap31() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804934), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap32() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804523), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap33() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804505), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap34() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804489), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap35() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804596), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap36() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804584), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap37() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804562), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap38() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804550), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap39() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804664), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap40() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804640), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap41() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804619), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap42() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804731), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap43() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804713), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap44() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804703), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap45() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804685), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap46() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804285), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap47() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804271), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap48() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804254), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap49() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804238), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap50() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804343), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap51() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804327), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap52() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804299), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap53() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804416), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap54() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804393), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap55() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804381), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap56() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804353), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap57() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804459), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap58() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804444), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap59() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804426), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap60() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804422), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap61() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804018), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap62() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804013), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap63() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804000), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap64() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734803971), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap65() {
        object obj = GetResourceManager().GetObject(ResourceStrings2.Lookup(-734804082), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
}
