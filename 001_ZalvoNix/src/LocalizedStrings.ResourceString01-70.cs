internal sealed partial class LocalizedStrings {
    /// <summary>
    /// Each call looks the string up from scratch: StringDecryptor.Get turns the integer 25371985
    /// into the resource name, and the resource manager returns that name's value for
    /// resourceCulture. Nothing is cached, so both steps run again on every call.
    /// </summary>
    internal static string ResourceString01() {
        // The expression is evaluated left to right. GetResourceManager() runs first, then the
        // name is produced, and resourceCulture is read last. A culture assigned between two calls
        // therefore applies to the very next call.
        return GetResourceManager().GetString(StringDecryptor.Get(25371985), resourceCulture);
    }
    internal static string ResourceString02() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372310), resourceCulture);
    }
    internal static string ResourceString03() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372410), resourceCulture);
    }
    internal static string ResourceString04() {
        // The number in a method's name says nothing about its integer. ResourceString04 passes
        // 25372364, which is smaller than ResourceString03's 25372410. When methods are renamed or
        // reordered, each integer must stay with the method whose callers expect that string.
        return GetResourceManager().GetString(StringDecryptor.Get(25372364), resourceCulture);
    }
    internal static string ResourceString05() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372194), resourceCulture);
    }
    internal static string ResourceString06() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372176), resourceCulture);
    }
    internal static string ResourceString07() {
        // The accessor takes no arguments and assigns no field itself. Its inputs are only its
        // integer literal, the resource manager that GetResourceManager returns and the static
        // resourceCulture field. So the methods can be called in any order and as often as needed.
        return GetResourceManager().GetString(StringDecryptor.Get(25372273), resourceCulture);
    }
    internal static string ResourceString08() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372239), resourceCulture);
    }
    internal static string ResourceString09() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372583), resourceCulture);
    }
    internal static string ResourceString10() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372568), resourceCulture);
    }
    internal static string ResourceString11() {
        // To add a string, copy one of these methods and give it an integer that no other method
        // uses. Every integer passed in these seventy methods is distinct. Reusing one would make
        // two accessors look up whatever single name that integer maps to.
        return GetResourceManager().GetString(StringDecryptor.Get(25372671), resourceCulture);
    }
    internal static string ResourceString12() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372641), resourceCulture);
    }
    internal static string ResourceString13() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372614), resourceCulture);
    }
    internal static string ResourceString14() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372439), resourceCulture);
    }
    internal static string ResourceString15() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372532), resourceCulture);
    }
    internal static string ResourceString16() {
        return GetResourceManager().GetString(StringDecryptor.Get(25372491), resourceCulture);
    }
    internal static string ResourceString17() {
        // The value from GetString is returned as it is, with no check, fallback or formatting.
        // Callers get exactly what the lookup yields for the current culture, including a null if
        // the lookup produces one.
        return GetResourceManager().GetString(StringDecryptor.Get(25385129), resourceCulture);
    }
    internal static string ResourceString18() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385094), resourceCulture);
    }
    internal static string ResourceString19() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385181), resourceCulture);
    }
    internal static string ResourceString20() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385021), resourceCulture);
    }
    internal static string ResourceString21() {
        return GetResourceManager().GetString(StringDecryptor.Get(25384993), resourceCulture);
    }
    internal static string ResourceString22() {
        return GetResourceManager().GetString(StringDecryptor.Get(25384967), resourceCulture);
    }
    internal static string ResourceString23() {
        // The culture is not a parameter, so all seventy accessors read the same static
        // resourceCulture. Changing that field switches every accessor's language at once, and no
        // single string can be fetched in another culture through these methods.
        return GetResourceManager().GetString(StringDecryptor.Get(25385063), resourceCulture);
    }
    internal static string ResourceString24() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385031), resourceCulture);
    }
    internal static string ResourceString25() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385375), resourceCulture);
    }
    internal static string ResourceString26() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385466), resourceCulture);
    }
    internal static string ResourceString27() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385444), resourceCulture);
    }
    internal static string ResourceString28() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385424), resourceCulture);
    }
    internal static string ResourceString29() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385269), resourceCulture);
    }
    internal static string ResourceString30() {
        // The resource name is never a literal here. Searching these methods for a name seen in
        // the resources will not find it, so the way to tell which string an accessor returns is
        // to follow its integer through StringDecryptor.Get.
        return GetResourceManager().GetString(StringDecryptor.Get(25385247), resourceCulture);
    }
    internal static string ResourceString31() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385339), resourceCulture);
    }
    internal static string ResourceString32() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385304), resourceCulture);
    }
    internal static string ResourceString33() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385649), resourceCulture);
    }
    internal static string ResourceString34() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385610), resourceCulture);
    }
    internal static string ResourceString35() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385706), resourceCulture);
    }
    internal static string ResourceString36() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385676), resourceCulture);
    }
    internal static string ResourceString37() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385518), resourceCulture);
    }
    internal static string ResourceString38() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385483), resourceCulture);
    }
    internal static string ResourceString39() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385573), resourceCulture);
    }
    internal static string ResourceString40() {
        // These methods take no lock. Two threads calling accessors at the same time depend only
        // on GetResourceManager, StringDecryptor.Get and the lookup itself being fine with
        // concurrent use.
        return GetResourceManager().GetString(StringDecryptor.Get(25385540), resourceCulture);
    }
    internal static string ResourceString41() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385889), resourceCulture);
    }
    internal static string ResourceString42() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385860), resourceCulture);
    }
    internal static string ResourceString43() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385951), resourceCulture);
    }
    internal static string ResourceString44() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385786), resourceCulture);
    }
    internal static string ResourceString45() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385744), resourceCulture);
    }
    internal static string ResourceString46() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385843), resourceCulture);
    }
    internal static string ResourceString47() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385799), resourceCulture);
    }
    internal static string ResourceString48() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386146), resourceCulture);
    }
    internal static string ResourceString49() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386237), resourceCulture);
    }
    internal static string ResourceString50() {
        // The methods are static and internal, so code in the same assembly calls
        // ResourceString50() and the like without an instance. That keeps callers unaware of the
        // integers and of how the resource name is produced.
        return GetResourceManager().GetString(StringDecryptor.Get(25386211), resourceCulture);
    }
    internal static string ResourceString51() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386043), resourceCulture);
    }
    internal static string ResourceString52() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386010), resourceCulture);
    }
    internal static string ResourceString53() {
        return GetResourceManager().GetString(StringDecryptor.Get(25385986), resourceCulture);
    }
    internal static string ResourceString54() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386082), resourceCulture);
    }
    internal static string ResourceString55() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386431), resourceCulture);
    }
    internal static string ResourceString56() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386394), resourceCulture);
    }
    internal static string ResourceString57() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386483), resourceCulture);
    }
    internal static string ResourceString58() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386448), resourceCulture);
    }
    internal static string ResourceString59() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386282), resourceCulture);
    }
    internal static string ResourceString60() {
        // Any exception thrown by GetResourceManager, StringDecryptor.Get or GetString passes
        // straight to the caller. These accessors neither catch nor log it, so a failed lookup
        // shows up at the call site that wanted the string.
        return GetResourceManager().GetString(StringDecryptor.Get(25386253), resourceCulture);
    }
    internal static string ResourceString61() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386344), resourceCulture);
    }
    internal static string ResourceString62() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386316), resourceCulture);
    }
    internal static string ResourceString63() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386653), resourceCulture);
    }
    internal static string ResourceString64() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386734), resourceCulture);
    }
    internal static string ResourceString65() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386704), resourceCulture);
    }
    internal static string ResourceString66() {
        // The integers run in rising runs that restart lower at points: ResourceString66 passes
        // 25386545, which is below ResourceString65's 25386704. Any code that depends on their
        // order should not assume they grow with the method number.
        return GetResourceManager().GetString(StringDecryptor.Get(25386545), resourceCulture);
    }
    internal static string ResourceString67() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386512), resourceCulture);
    }
    internal static string ResourceString68() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386615), resourceCulture);
    }
    internal static string ResourceString69() {
        return GetResourceManager().GetString(StringDecryptor.Get(25386583), resourceCulture);
    }
    internal static string ResourceString70() {
        // Trace for the last accessor: ResourceString70 passes 25386932 to StringDecryptor.Get.
        // The name that comes back goes with resourceCulture into GetString, and that call's
        // result is returned unchanged, just as in the sixty-nine accessors above it.
        return GetResourceManager().GetString(StringDecryptor.Get(25386932), resourceCulture);
    }
}
