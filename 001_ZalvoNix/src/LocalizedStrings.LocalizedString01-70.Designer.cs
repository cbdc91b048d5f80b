internal sealed partial class LocalizedStrings {

    internal static string LocalizedString01() {
        return GetResourceManager().GetString(EncodedStrings.Get(25386895), resourceCulture);
    }

    internal static string LocalizedString02() {
        return GetResourceManager().GetString(EncodedStrings.Get(25386983), resourceCulture);
    }

    internal static string LocalizedString03() {
        return GetResourceManager().GetString(EncodedStrings.Get(25386956), resourceCulture);
    }

    internal static string LocalizedString04() {
        return GetResourceManager().GetString(EncodedStrings.Get(25386795), resourceCulture);
    }

    internal static string LocalizedString05() {
        return GetResourceManager().GetString(EncodedStrings.Get(25386760), resourceCulture);
    }

    internal static string LocalizedString06() {
        return GetResourceManager().GetString(EncodedStrings.Get(25386850), resourceCulture);
    }

    internal static string LocalizedString07() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383103), resourceCulture);
    }

    internal static string LocalizedString08() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383063), resourceCulture);
    }

    internal static string LocalizedString09() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383138), resourceCulture);
    }

    internal static string LocalizedString10() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383109), resourceCulture);
    }

    internal static string LocalizedString11() {
        return GetResourceManager().GetString(EncodedStrings.Get(25382946), resourceCulture);
    }

    internal static string LocalizedString12() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383038), resourceCulture);
    }

    internal static string LocalizedString13() {
        return GetResourceManager().GetString(EncodedStrings.Get(25382999), resourceCulture);
    }

    internal static string LocalizedString14() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383345), resourceCulture);
    }

    internal static string LocalizedString15() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383300), resourceCulture);
    }

    internal static string LocalizedString16() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383384), resourceCulture);
    }

    internal static string LocalizedString17() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383218), resourceCulture);
    }

    internal static string LocalizedString18() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383180), resourceCulture);
    }

    internal static string LocalizedString19() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383268), resourceCulture);
    }

    internal static string LocalizedString20() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383237), resourceCulture);
    }

    internal static string LocalizedString21() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383589), resourceCulture);
    }

    internal static string LocalizedString22() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383677), resourceCulture);
    }

    internal static string LocalizedString23() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383637), resourceCulture);
    }

    internal static string LocalizedString24() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383463), resourceCulture);
    }

    internal static string LocalizedString25() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383435), resourceCulture);
    }

    internal static string LocalizedString26() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383529), resourceCulture);
    }

    internal static string LocalizedString27() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383491), resourceCulture);
    }

    internal static string LocalizedString28() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383844), resourceCulture);
    }

    internal static string LocalizedString29() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383811), resourceCulture);
    }

    internal static string LocalizedString30() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383898), resourceCulture);
    }

    internal static string LocalizedString31() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383732), resourceCulture);
    }

    internal static string LocalizedString32() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383700), resourceCulture);
    }

    internal static string LocalizedString33() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383798), resourceCulture);
    }

    internal static string LocalizedString34() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383769), resourceCulture);
    }

    internal static string LocalizedString35() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384126), resourceCulture);
    }

    internal static string LocalizedString36() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384100), resourceCulture);
    }

    internal static string LocalizedString37() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384071), resourceCulture);
    }

    internal static string LocalizedString38() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384159), resourceCulture);
    }

    internal static string LocalizedString39() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384134), resourceCulture);
    }

    internal static string LocalizedString40() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383978), resourceCulture);
    }

    internal static string LocalizedString41() {
        return GetResourceManager().GetString(EncodedStrings.Get(25383954), resourceCulture);
    }

    internal static string LocalizedString42() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384050), resourceCulture);
    }

    internal static string LocalizedString43() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384011), resourceCulture);
    }

    internal static string LocalizedString44() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384351), resourceCulture);
    }

    internal static string LocalizedString45() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384435), resourceCulture);
    }

    internal static string LocalizedString46() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384395), resourceCulture);
    }

    internal static string LocalizedString47() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384224), resourceCulture);
    }

    internal static string LocalizedString48() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384318), resourceCulture);
    }

    internal static string LocalizedString49() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384283), resourceCulture);
    }

    internal static string LocalizedString50() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384628), resourceCulture);
    }

    internal static string LocalizedString51() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384598), resourceCulture);
    }

    internal static string LocalizedString52() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384691), resourceCulture);
    }

    internal static string LocalizedString53() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384653), resourceCulture);
    }

    internal static string LocalizedString54() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384494), resourceCulture);
    }

    internal static string LocalizedString55() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384461), resourceCulture);
    }

    internal static string LocalizedString56() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384554), resourceCulture);
    }

    internal static string LocalizedString57() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384523), resourceCulture);
    }

    internal static string LocalizedString58() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384882), resourceCulture);
    }

    internal static string LocalizedString59() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384847), resourceCulture);
    }

    internal static string LocalizedString60() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384942), resourceCulture);
    }

    internal static string LocalizedString61() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384913), resourceCulture);
    }

    internal static string LocalizedString62() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384751), resourceCulture);
    }

    internal static string LocalizedString63() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384728), resourceCulture);
    }

    internal static string LocalizedString64() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384827), resourceCulture);
    }

    internal static string LocalizedString65() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384797), resourceCulture);
    }

    internal static string LocalizedString66() {
        return GetResourceManager().GetString(EncodedStrings.Get(25384768), resourceCulture);
    }

    internal static string LocalizedString67() {
        return GetResourceManager().GetString(EncodedStrings.Get(25381023), resourceCulture);
    }

    internal static string LocalizedString68() {
        return GetResourceManager().GetString(EncodedStrings.Get(25380997), resourceCulture);
    }

    internal static string LocalizedString69() {
        return GetResourceManager().GetString(EncodedStrings.Get(25381082), resourceCulture);
    }

    internal static string LocalizedString70() {
        return GetResourceManager().GetString(EncodedStrings.Get(25381057), resourceCulture);
    }
}
