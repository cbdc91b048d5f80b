/*
 * Supplies seventy-one parameterless accessors that each return one localized string from embedded
 * resources. Every method follows the same path: a fixed integer goes through StringDecoder.Get to
 * produce the resource name, GetResourceManager supplies the ResourceManager, and GetString looks
 * that name up under the shared static resourceCulture field. The methods keep no state of their
 * own and do not depend on one another, so they may be called in any order; only the manager and
 * the culture field are shared. Each call repeats the decode and the lookup, since none of these
 * methods stores a result.
 */
using System.Resources;
internal sealed partial class LocalizedStrings
{
    /// <summary>
    /// Returns null, not an exception, when neither the requested culture nor any culture it falls
    /// back to has an entry under the decoded name. Any caller that formats, concatenates or
    /// measures the text therefore has to allow for a null result.
    /// </summary>
    internal static string ResourceText01()
    {
        // The name is computed before GetString runs. A null name would make GetString throw
        // ArgumentNullException, and an entry stored as a non-string object makes it throw
        // InvalidOperationException rather than convert it.
        return GetResourceManager().GetString(StringDecoder.Get(25365719), resourceCulture);
    }
    /// <summary>
    /// Differs from ResourceText01 only in the integer passed to the decoder, and the integers do
    /// not rise with the method number. ResourceText02 passes 25365531, which is lower than the
    /// 25365719 of ResourceText01, so neither value can be worked out from the other.
    /// </summary>
    internal static string ResourceText02()
    {
        // resourceCulture is read anew on each call, so changing it between two calls changes
        // which language variant the next call returns. When the field is null, the manager uses
        // the current thread's UI culture instead.
        return GetResourceManager().GetString(StringDecoder.Get(25365531), resourceCulture);
    }
    internal static string ResourceText03()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25365519), resourceCulture);
    }
    internal static string ResourceText04()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25365625), resourceCulture);
    }
    internal static string ResourceText05()
    {
        // Culture fallback runs from specific to neutral. With resourceCulture set to fr-CA, the
        // lookup tries the fr-CA resources, then fr, then the neutral set, and returns the first
        // match it finds.
        return GetResourceManager().GetString(StringDecoder.Get(25365587), resourceCulture);
    }
    internal static string ResourceText06()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25365936), resourceCulture);
    }
    internal static string ResourceText07()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25365902), resourceCulture);
    }
    internal static string ResourceText08()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25365993), resourceCulture);
    }
    internal static string ResourceText09()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25365962), resourceCulture);
    }
    /// <summary>
    /// GetResourceManager is invoked at the start of each accessor and its result is used
    /// immediately, so a null manager would raise NullReferenceException before any name is looked
    /// up.
    /// </summary>
    internal static string ResourceText10()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25365809), resourceCulture);
    }
    internal static string ResourceText11()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25365793), resourceCulture);
    }
    internal static string ResourceText12()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25365761), resourceCulture);
    }
    internal static string ResourceText13()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25365859), resourceCulture);
    }
    internal static string ResourceText14()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366205), resourceCulture);
    }
    internal static string ResourceText15()
    {
        // When the neutral resources themselves cannot be located, GetString throws
        // MissingManifestResourceException instead of returning null. That failure surfaces in
        // whichever accessor happens to be called.
        return GetResourceManager().GetString(StringDecoder.Get(25366183), resourceCulture);
    }
    internal static string ResourceText16()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366165), resourceCulture);
    }
    internal static string ResourceText17()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366269), resourceCulture);
    }
    internal static string ResourceText18()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366252), resourceCulture);
    }
    internal static string ResourceText19()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366232), resourceCulture);
    }
    internal static string ResourceText20()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366218), resourceCulture);
    }
    internal static string ResourceText21()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366053), resourceCulture);
    }
    internal static string ResourceText22()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366036), resourceCulture);
    }
    internal static string ResourceText23()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366017), resourceCulture);
    }
    internal static string ResourceText24()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366128), resourceCulture);
    }
    internal static string ResourceText25()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366092), resourceCulture);
    }
    internal static string ResourceText26()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366458), resourceCulture);
    }
    internal static string ResourceText27()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366417), resourceCulture);
    }
    internal static string ResourceText28()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366503), resourceCulture);
    }
    internal static string ResourceText29()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366464), resourceCulture);
    }
    internal static string ResourceText30()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366287), resourceCulture);
    }
    internal static string ResourceText31()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366378), resourceCulture);
    }
    internal static string ResourceText32()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366366), resourceCulture);
    }
    internal static string ResourceText33()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25366345), resourceCulture);
    }
    /// <summary>
    /// To add an accessor, copy this shape with a new integer. The integer must be one that
    /// StringDecoder.Get maps to a name present in the resources; otherwise the new method returns
    /// null under every culture.
    /// </summary>
    internal static string ResourceText34()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362610), resourceCulture);
    }
    internal static string ResourceText35()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362585), resourceCulture);
    }
    internal static string ResourceText36()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362678), resourceCulture);
    }
    internal static string ResourceText37()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362634), resourceCulture);
    }
    internal static string ResourceText38()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362488), resourceCulture);
    }
    internal static string ResourceText39()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362470), resourceCulture);
    }
    internal static string ResourceText40()
    {
        // Nothing in these methods checks for repeated integers, so two accessors given the same
        // value would return the same text.
        return GetResourceManager().GetString(StringDecoder.Get(25350984), resourceCulture);
    }
    internal static string ResourceText41()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362447), resourceCulture);
    }
    internal static string ResourceText42()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362542), resourceCulture);
    }
    internal static string ResourceText43()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362517), resourceCulture);
    }
    internal static string ResourceText44()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362496), resourceCulture);
    }
    internal static string ResourceText45()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362865), resourceCulture);
    }
    internal static string ResourceText46()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362837), resourceCulture);
    }
    internal static string ResourceText47()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362926), resourceCulture);
    }
    internal static string ResourceText48()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362894), resourceCulture);
    }
    /// <summary>
    /// Being internal, these accessors are reachable only from code in the same assembly or its
    /// friend assemblies. Being static, they need no LocalizedStrings instance, and the sealed
    /// class cannot be subclassed to replace them.
    /// </summary>
    internal static string ResourceText49()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362729), resourceCulture);
    }
    internal static string ResourceText50()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362696), resourceCulture);
    }
    internal static string ResourceText51()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362786), resourceCulture);
    }
    internal static string ResourceText52()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363135), resourceCulture);
    }
    internal static string ResourceText53()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363111), resourceCulture);
    }
    internal static string ResourceText54()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363093), resourceCulture);
    }
    internal static string ResourceText55()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363081), resourceCulture);
    }
    internal static string ResourceText56()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363185), resourceCulture);
    }
    internal static string ResourceText57()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363166), resourceCulture);
    }
    internal static string ResourceText58()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25362977), resourceCulture);
    }
    internal static string ResourceText59()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363065), resourceCulture);
    }
    internal static string ResourceText60()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363011), resourceCulture);
    }
    internal static string ResourceText61()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363346), resourceCulture);
    }
    internal static string ResourceText62()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363437), resourceCulture);
    }
    internal static string ResourceText63()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363397), resourceCulture);
    }
    internal static string ResourceText64()
    {
        // An empty string stored under the decoded name is returned as is, which is distinct from
        // the null that signals a missing entry. Callers that test for absence should check for
        // null rather than for empty text.
        return GetResourceManager().GetString(StringDecoder.Get(25363217), resourceCulture);
    }
    internal static string ResourceText65()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363304), resourceCulture);
    }
    internal static string ResourceText66()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363265), resourceCulture);
    }
    internal static string ResourceText67()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363619), resourceCulture);
    }
    internal static string ResourceText68()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363590), resourceCulture);
    }
    internal static string ResourceText69()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363680), resourceCulture);
    }
    internal static string ResourceText70()
    {
        return GetResourceManager().GetString(StringDecoder.Get(25363490), resourceCulture);
    }
    /// <summary>
    /// The last accessor behaves exactly like the first. A translation added for a new culture
    /// reaches all seventy-one methods without any change here, as long as it keeps the same
    /// resource names.
    /// </summary>
    internal static string ResourceText71()
    {
        // Whatever exception GetResourceManager, StringDecoder.Get or GetString raises propagates
        // to the caller unchanged, since none of the accessors catches anything.
        return GetResourceManager().GetString(StringDecoder.Get(25363582), resourceCulture);
    }
}
