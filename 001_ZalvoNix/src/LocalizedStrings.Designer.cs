#pragma warning disable 1591

/// <summary>
///   A strongly-typed resource class, for looking up localized strings.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed partial class LocalizedStrings {
    
    private static global::System.Resources.ResourceManager resourceManager;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal LocalizedStrings() {
    }
    
    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceManager, null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(25367617), typeof(LocalizedStrings).Assembly);
            resourceManager = temp;
        }
        return resourceManager;
    }
    
    /// <summary>
    ///   Overrides the current thread's CurrentCulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }
    
    internal static void SetCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
    
    internal static string String01() {
        return GetResourceManager().GetString(StringTable.Get(25367732), resourceCulture);
    }
    
    internal static string String02() {
        return GetResourceManager().GetString(StringTable.Get(25367959), resourceCulture);
    }
    
    internal static string String03() {
        return GetResourceManager().GetString(StringTable.Get(25367945), resourceCulture);
    }

    internal static string String04() {
        return GetResourceManager().GetString(StringTable.Get(25368047), resourceCulture);
    }

    internal static string String05() {
        return GetResourceManager().GetString(StringTable.Get(25368008), resourceCulture);
    }
    
    internal static string String06() {
        return GetResourceManager().GetString(StringTable.Get(25367855), resourceCulture);
    }
    
    internal static string String07() {
        return GetResourceManager().GetString(StringTable.Get(25367823), resourceCulture);
    }
    
    internal static string String08() {
        return GetResourceManager().GetString(StringTable.Get(25367923), resourceCulture);
    }

    internal static string String09() {
        return GetResourceManager().GetString(StringTable.Get(25367895), resourceCulture);
    }
    
    internal static string String10() {
        return GetResourceManager().GetString(StringTable.Get(25368251), resourceCulture);
    }
    
    internal static string String11() {
        return GetResourceManager().GetString(StringTable.Get(25368223), resourceCulture);
    }

    internal static string String12() {
        return GetResourceManager().GetString(StringTable.Get(25368195), resourceCulture);
    }
    
    internal static string String13() {
        return GetResourceManager().GetString(StringTable.Get(25368295), resourceCulture);
    }
    
    internal static string String14() {
        return GetResourceManager().GetString(StringTable.Get(25368267), resourceCulture);
    }

    internal static string String15() {
        return GetResourceManager().GetString(StringTable.Get(25368109), resourceCulture);
    }

    internal static string String16() {
        return GetResourceManager().GetString(StringTable.Get(25368077), resourceCulture);
    }
    
    internal static string String17() {
        return GetResourceManager().GetString(StringTable.Get(25368174), resourceCulture);
    }
    
    internal static string String18() {
        return GetResourceManager().GetString(StringTable.Get(25368136), resourceCulture);
    }
    
    internal static string String19() {
        return GetResourceManager().GetString(StringTable.Get(25368484), resourceCulture);
    }
    
    internal static string String20() {
        return GetResourceManager().GetString(StringTable.Get(25368568), resourceCulture);
    }
    
    internal static string String21() {
        return GetResourceManager().GetString(StringTable.Get(25368546), resourceCulture);
    }
    
    internal static string String22() {
        return GetResourceManager().GetString(StringTable.Get(25368517), resourceCulture);
    }
    
    internal static string String23() {
        return GetResourceManager().GetString(StringTable.Get(25368377), resourceCulture);
    }
    
    internal static string String24() {
        return GetResourceManager().GetString(StringTable.Get(25368349), resourceCulture);
    }
    
    internal static string String25() {
        return GetResourceManager().GetString(StringTable.Get(25368446), resourceCulture);
    }
    
    internal static string String26() {
        return GetResourceManager().GetString(StringTable.Get(25368421), resourceCulture);
    }
    
    internal static string String27() {
        return GetResourceManager().GetString(StringTable.Get(25368401), resourceCulture);
    }
    
    internal static string String28() {
        return GetResourceManager().GetString(StringTable.Get(25364668), resourceCulture);
    }
    
    internal static string String29() {
        return GetResourceManager().GetString(StringTable.Get(25364657), resourceCulture);
    }
    
    internal static string String30() {
        return GetResourceManager().GetString(StringTable.Get(25364639), resourceCulture);
    }

    internal static string String31() {
        return GetResourceManager().GetString(StringTable.Get(25364610), resourceCulture);
    }

    internal static string String32() {
        return GetResourceManager().GetString(StringTable.Get(25364694), resourceCulture);
    }

    internal static string String33() {
        return GetResourceManager().GetString(StringTable.Get(25364528), resourceCulture);
    }

    internal static string String34() {
        return GetResourceManager().GetString(StringTable.Get(25364508), resourceCulture);
    }
    
    internal static string String35() {
        return GetResourceManager().GetString(StringTable.Get(25364603), resourceCulture);
    }

    internal static string String36() {
        return GetResourceManager().GetString(StringTable.Get(25364587), resourceCulture);
    }
    
    internal static string String37() {
        return GetResourceManager().GetString(StringTable.Get(25364571), resourceCulture);
    }

    internal static string String38() {
        return GetResourceManager().GetString(StringTable.Get(25364914), resourceCulture);
    }

    internal static string String39() {
        return GetResourceManager().GetString(StringTable.Get(25364893), resourceCulture);
    }
    
    internal static string String40() {
        return GetResourceManager().GetString(StringTable.Get(25364867), resourceCulture);
    }

    internal static string String41() {
        return GetResourceManager().GetString(StringTable.Get(25364971), resourceCulture);
    }

    internal static string String42() {
        return GetResourceManager().GetString(StringTable.Get(25364949), resourceCulture);
    }

    internal static string String43() {
        return GetResourceManager().GetString(StringTable.Get(25364799), resourceCulture);
    }

    internal static string String44() {
        return GetResourceManager().GetString(StringTable.Get(25364775), resourceCulture);
    }

    internal static string String45() {
        return GetResourceManager().GetString(StringTable.Get(25364752), resourceCulture);
    }

    internal static string String46() {
        return GetResourceManager().GetString(StringTable.Get(25364861), resourceCulture);
    }

    internal static string String47() {
        return GetResourceManager().GetString(StringTable.Get(25364835), resourceCulture);
    }
    
    internal static string String48() {
        return GetResourceManager().GetString(StringTable.Get(25364803), resourceCulture);
    }
    
    internal static string String49() {
        return GetResourceManager().GetString(StringTable.Get(25365152), resourceCulture);
    }
    
    internal static string String50() {
        return GetResourceManager().GetString(StringTable.Get(25365124), resourceCulture);
    }

    internal static string String51() {
        return GetResourceManager().GetString(StringTable.Get(25365238), resourceCulture);
    }
    
    internal static string String52() {
        return GetResourceManager().GetString(StringTable.Get(25365223), resourceCulture);
    }

    internal static string String53() {
        return GetResourceManager().GetString(StringTable.Get(25365205), resourceCulture);
    }

    internal static string String54() {
        return GetResourceManager().GetString(StringTable.Get(25365052), resourceCulture);
    }

    internal static string String55() {
        return GetResourceManager().GetString(StringTable.Get(25365029), resourceCulture);
    }
    
    internal static string String56() {
        return GetResourceManager().GetString(StringTable.Get(25365011), resourceCulture);
    }
    
    internal static string String57() {
        return GetResourceManager().GetString(StringTable.Get(25365107), resourceCulture);
    }

    internal static string String58() {
        return GetResourceManager().GetString(StringTable.Get(25365062), resourceCulture);
    }

    internal static string String59() {
        return GetResourceManager().GetString(StringTable.Get(25365420), resourceCulture);
    }

    internal static string String60() {
        return GetResourceManager().GetString(StringTable.Get(25365392), resourceCulture);
    }
    
    internal static string String61() {
        return GetResourceManager().GetString(StringTable.Get(25365380), resourceCulture);
    }

    internal static string String62() {
        return GetResourceManager().GetString(StringTable.Get(25365476), resourceCulture);
    }

    internal static string String63() {
        return GetResourceManager().GetString(StringTable.Get(25365309), resourceCulture);
    }
    
    internal static string String64() {
        return GetResourceManager().GetString(StringTable.Get(25365280), resourceCulture);
    }
    
    internal static string String65() {
        return GetResourceManager().GetString(StringTable.Get(25365365), resourceCulture);
    }
    
    internal static string String66() {
        return GetResourceManager().GetString(StringTable.Get(25365347), resourceCulture);
    }
    
    internal static string String67() {
        return GetResourceManager().GetString(StringTable.Get(25365323), resourceCulture);
    }
    
    internal static string String68() {
        return GetResourceManager().GetString(StringTable.Get(25365682), resourceCulture);
    }
    
    internal static string String69() {
        return GetResourceManager().GetString(StringTable.Get(25365660), resourceCulture);
    }

    internal static string String70() {
        return GetResourceManager().GetString(StringTable.Get(25365758), resourceCulture);
    }

    internal static string String71() {
        return GetResourceManager().GetString(StringTable.Get(25365741), resourceCulture);
    }
}

#pragma warning restore 1591
