internal sealed partial class LocalizedStrings {

    internal static string GetLocalizedText01() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25401684), resourceCulture);
    }

    internal static string GetLocalizedText02() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402016), resourceCulture);
    }

    internal static string GetLocalizedText03() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402093), resourceCulture);
    }

    internal static string GetLocalizedText04() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25401914), resourceCulture);
    }

    internal static string GetLocalizedText05() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25401862), resourceCulture);
    }

    internal static string GetLocalizedText06() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25401952), resourceCulture);
    }

    internal static string GetLocalizedText07() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402302), resourceCulture);
    }

    internal static string GetLocalizedText08() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402261), resourceCulture);
    }

    internal static string GetLocalizedText09() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402355), resourceCulture);
    }

    internal static string GetLocalizedText10() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402320), resourceCulture);
    }

    internal static string GetLocalizedText11() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402164), resourceCulture);
    }

    internal static string GetLocalizedText12() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402134), resourceCulture);
    }

    internal static string GetLocalizedText13() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402233), resourceCulture);
    }

    internal static string GetLocalizedText14() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402202), resourceCulture);
    }

    internal static string GetLocalizedText15() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402546), resourceCulture);
    }

    internal static string GetLocalizedText16() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402621), resourceCulture);
    }

    internal static string GetLocalizedText17() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402575), resourceCulture);
    }

    internal static string GetLocalizedText18() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402419), resourceCulture);
    }

    internal static string GetLocalizedText19() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402382), resourceCulture);
    }

    internal static string GetLocalizedText20() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402464), resourceCulture);
    }

    internal static string GetLocalizedText21() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402812), resourceCulture);
    }

    internal static string GetLocalizedText22() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402770), resourceCulture);
    }

    internal static string GetLocalizedText23() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402847), resourceCulture);
    }

    internal static string GetLocalizedText24() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402680), resourceCulture);
    }

    internal static string GetLocalizedText25() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402627), resourceCulture);
    }

    internal static string GetLocalizedText26() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402701), resourceCulture);
    }

    internal static string GetLocalizedText27() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25403038), resourceCulture);
    }

    internal static string GetLocalizedText28() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25403119), resourceCulture);
    }

    internal static string GetLocalizedText29() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402943), resourceCulture);
    }

    internal static string GetLocalizedText30() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402902), resourceCulture);
    }

    internal static string GetLocalizedText31() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25402978), resourceCulture);
    }

    internal static string GetLocalizedText32() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25403325), resourceCulture);
    }

    internal static string GetLocalizedText33() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25403282), resourceCulture);
    }

    internal static string GetLocalizedText34() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25403369), resourceCulture);
    }

    internal static string GetLocalizedText35() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25403192), resourceCulture);
    }

    internal static string GetLocalizedText36() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25403148), resourceCulture);
    }

    internal static string GetLocalizedText37() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25403233), resourceCulture);
    }

    internal static string GetLocalizedText38() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399478), resourceCulture);
    }

    internal static string GetLocalizedText39() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399430), resourceCulture);
    }

    internal static string GetLocalizedText40() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399520), resourceCulture);
    }

    internal static string GetLocalizedText41() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399349), resourceCulture);
    }

    internal static string GetLocalizedText42() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399305), resourceCulture);
    }

    internal static string GetLocalizedText43() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399407), resourceCulture);
    }

    internal static string GetLocalizedText44() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399369), resourceCulture);
    }

    internal static string GetLocalizedText45() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399714), resourceCulture);
    }

    internal static string GetLocalizedText46() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399688), resourceCulture);
    }

    internal static string GetLocalizedText47() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399796), resourceCulture);
    }

    internal static string GetLocalizedText48() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399762), resourceCulture);
    }

    internal static string GetLocalizedText49() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399603), resourceCulture);
    }

    internal static string GetLocalizedText50() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399570), resourceCulture);
    }

    internal static string GetLocalizedText51() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399667), resourceCulture);
    }

    internal static string GetLocalizedText52() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399636), resourceCulture);
    }

    internal static string GetLocalizedText53() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399997), resourceCulture);
    }

    internal static string GetLocalizedText54() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399974), resourceCulture);
    }

    internal static string GetLocalizedText55() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399951), resourceCulture);
    }

    internal static string GetLocalizedText56() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25400055), resourceCulture);
    }

    internal static string GetLocalizedText57() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25400032), resourceCulture);
    }

    internal static string GetLocalizedText58() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399868), resourceCulture);
    }

    internal static string GetLocalizedText59() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399837), resourceCulture);
    }

    internal static string GetLocalizedText60() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399918), resourceCulture);
    }

    internal static string GetLocalizedText61() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25399887), resourceCulture);
    }

    internal static string GetLocalizedText62() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25400235), resourceCulture);
    }

    internal static string GetLocalizedText63() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25400202), resourceCulture);
    }

    internal static string GetLocalizedText64() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25400304), resourceCulture);
    }

    internal static string GetLocalizedText65() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25400272), resourceCulture);
    }

    internal static string GetLocalizedText66() {
        return GetResourceManager().GetString(EncryptedStrings.Get(25400110), resourceCulture);
    }
}
