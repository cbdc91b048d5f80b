internal sealed partial class LocalizedStrings {
    
    internal static string GetText0601() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374373), resourceCulture);
        }
    
    /// <summary>
    /// Each accessor in this range works the same way: it asks EncodedStrings.Get for the resource
    /// name tied to a fixed number, then looks that name up in the ResourceManager returned by
    /// GetResourceManager, using the culture held in resourceCulture. No text is stored in the
    /// method itself, and the string comes from the resource data at call time.
    /// </summary>
    internal static string GetText0602() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374360), resourceCulture);
        }

    internal static string GetText0603() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374343), resourceCulture);
        }
    
    /// <summary>
    /// The lookup runs again on every call and is not kept in a field. A change to resourceCulture
    /// made between two calls is therefore seen by the second call.
    /// </summary>
    internal static string GetText0604() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374455), resourceCulture);
        }
    
    internal static string GetText0605() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374410), resourceCulture);
        }
    
    internal static string GetText0606() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374259), resourceCulture);
        }
    
    /// <summary>
    /// When resourceCulture is null, ResourceManager.GetString uses the current thread's UI
    /// culture. Otherwise it uses the given culture, and if the name is missing there it falls back
    /// through that culture's parents to the neutral resources.
    /// </summary>
    internal static string GetText0607() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374248), resourceCulture);
        }
    
    internal static string GetText0608() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374232), resourceCulture);
        }
    
    internal static string GetText0609() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374214), resourceCulture);
        }
    
    /// <summary>
    /// If the name is not found in any culture along the fallback chain, GetString returns null
    /// rather than throwing. Callers that format, measure or join the result should be ready for a
    /// null.
    /// </summary>
    internal static string GetText0610() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374314), resourceCulture);
        }
    
    internal static string GetText0611() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374281), resourceCulture);
        }
    
    internal static string GetText0612() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374642), resourceCulture);
        }
    
    internal static string GetText0613() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374617), resourceCulture);
        }
    
    /// <summary>
    /// GetString throws MissingManifestResourceException when it finds no usable resource set at
    /// all, for example when the neutral resources cannot be located. It throws
    /// ArgumentNullException if the name handed to it is null. Neither exception is caught here, so
    /// both reach the caller.
    /// </summary>
    internal static string GetText0614() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374710), resourceCulture);
        }
    
    internal static string GetText0615() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374671), resourceCulture);
        }
    
    internal static string GetText0616() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374507), resourceCulture);
        }
    
    internal static string GetText0617() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374468), resourceCulture);
        }
    
    internal static string GetText0618() {
            return GetResourceManager().GetString(EncodedStrings.Get(25374550), resourceCulture);
        }
    
    /// <summary>
    /// The number passed to EncodedStrings.Get is the only thing that differs between these
    /// methods. No two methods in this range pass the same number, but whether the names they yield
    /// differ depends on what EncodedStrings.Get returns.
    /// </summary>
    internal static string GetText0619() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370812), resourceCulture);
        }
    
    /// <summary>
    /// The numbers do not rise with the method suffixes. GetText0619 passes 25370812 while
    /// GetText0618 passes 25374550, so a method's suffix gives no way to work out its number. When
    /// adding or moving an entry, copy the number exactly as it stands.
    /// </summary>
    internal static string GetText0620() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370771), resourceCulture);
        }
    
    internal static string GetText0621() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370875), resourceCulture);
        }
    
    internal static string GetText0622() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370858), resourceCulture);
        }
    
    internal static string GetText0623() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370816), resourceCulture);
        }
    
    internal static string GetText0624() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370673), resourceCulture);
        }
    
    /// <summary>
    /// Being static, the method can be called without an instance of LocalizedStrings. Because it
    /// is internal, it is visible only inside the same assembly.
    /// </summary>
    internal static string GetText0625() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370662), resourceCulture);
        }
    
    internal static string GetText0626() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370641), resourceCulture);
        }
    
    internal static string GetText0627() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370724), resourceCulture);
        }
    
    internal static string GetText0628() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370701), resourceCulture);
        }
    
    internal static string GetText0629() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371058), resourceCulture);
        }
    
    internal static string GetText0630() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371038), resourceCulture);
        }
    
    /// <summary>
    /// When renaming or reordering these accessors, keep each method paired with its number. A
    /// caller of GetText0631 gets whatever resource that number names, not anything tied to the
    /// method's position in the class.
    /// </summary>
    internal static string GetText0631() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371125), resourceCulture);
        }
    
    internal static string GetText0632() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371094), resourceCulture);
        }
    
    internal static string GetText0633() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370929), resourceCulture);
        }
    
    internal static string GetText0634() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370903), resourceCulture);
        }
    
    internal static string GetText0635() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370888), resourceCulture);
        }
    
    internal static string GetText0636() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370985), resourceCulture);
        }
    
    /// <summary>
    /// EncodedStrings.Get is called on every access, before the resource lookup. A caller that
    /// reads the same text many times, such as in a loop, can hold on to the returned string
    /// instead of calling again.
    /// </summary>
    internal static string GetText0637() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370968), resourceCulture);
        }
    
    internal static string GetText0638() {
            return GetResourceManager().GetString(EncodedStrings.Get(25370953), resourceCulture);
        }
    
    internal static string GetText0639() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371314), resourceCulture);
        }
    
    internal static string GetText0640() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371289), resourceCulture);
        }
    
    internal static string GetText0641() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371271), resourceCulture);
        }
    
    internal static string GetText0642() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371388), resourceCulture);
        }
    
    internal static string GetText0643() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371371), resourceCulture);
        }
    
    internal static string GetText0644() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371353), resourceCulture);
        }
    
    /// <summary>
    /// The result is returned as stored, with no formatting applied. If the text contains composite
    /// format placeholders, the caller must pass it through string.Format itself.
    /// </summary>
    internal static string GetText0645() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371333), resourceCulture);
        }
    
    internal static string GetText0646() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371182), resourceCulture);
        }
    
    internal static string GetText0647() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371164), resourceCulture);
        }
    
    internal static string GetText0648() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371137), resourceCulture);
        }
    
    internal static string GetText0649() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371242), resourceCulture);
        }
    
    internal static string GetText0650() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371202), resourceCulture);
        }
    
    internal static string GetText0651() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371551), resourceCulture);
        }
    
    internal static string GetText0652() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371530), resourceCulture);
        }
    
    /// <summary>
    /// Switching the language for every accessor here means setting resourceCulture once, not
    /// editing each method. For example, with resourceCulture set to fr-FR, this call looks in the
    /// fr-FR resources first, then in fr, then in the invariant resources.
    /// </summary>
    internal static string GetText0653() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371635), resourceCulture);
        }
    
    internal static string GetText0654() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371618), resourceCulture);
        }
    
    internal static string GetText0655() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371601), resourceCulture);
        }
    
    internal static string GetText0656() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371588), resourceCulture);
        }
    
    internal static string GetText0657() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371415), resourceCulture);
        }
    
    internal static string GetText0658() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371466), resourceCulture);
        }
    
    internal static string GetText0659() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371802), resourceCulture);
        }
    
    internal static string GetText0660() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371864), resourceCulture);
        }
    
    /// <summary>
    /// resourceCulture is passed straight through unchanged. The method does no checking of its
    /// own, so an exception thrown by EncodedStrings.Get or by GetResourceManager surfaces directly
    /// to the caller.
    /// </summary>
    internal static string GetText0661() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371840), resourceCulture);
        }
    
    internal static string GetText0662() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371698), resourceCulture);
        }
    
    internal static string GetText0663() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371664), resourceCulture);
        }
    
    internal static string GetText0664() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371775), resourceCulture);
        }
    
    internal static string GetText0665() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371746), resourceCulture);
        }
    
    /// <summary>
    /// The culture that is used is whatever resourceCulture holds at the moment of the call. Code
    /// that changes it on one thread while another thread reads text can therefore get strings in
    /// either culture.
    /// </summary>
    internal static string GetText0666() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371722), resourceCulture);
        }
    
    internal static string GetText0667() {
            return GetResourceManager().GetString(EncodedStrings.Get(25372084), resourceCulture);
        }
    
    internal static string GetText0668() {
            return GetResourceManager().GetString(EncodedStrings.Get(25372060), resourceCulture);
        }
    
    internal static string GetText0669() {
            return GetResourceManager().GetString(EncodedStrings.Get(25372041), resourceCulture);
        }
    
    /// <summary>
    /// A string's language depends only on which resource sets contain its name. If a culture has
    /// no entry for the name this call asks for, it silently receives the parent or neutral text
    /// instead, and no error is raised.
    /// </summary>
    internal static string GetText0670() {
            return GetResourceManager().GetString(EncodedStrings.Get(25372133), resourceCulture);
        }
    
    internal static string GetText0671() {
            return GetResourceManager().GetString(EncodedStrings.Get(25372107), resourceCulture);
        }
    
    internal static string GetText0672() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371947), resourceCulture);
        }
    
    /// <summary>
    /// A new accessor after this one needs three things: its own method, its own number passed to
    /// EncodedStrings.Get, and a matching name in the neutral resources. Without the neutral entry,
    /// any culture lacking a translation for it gets null.
    /// </summary>
    internal static string GetText0673() {
            return GetResourceManager().GetString(EncodedStrings.Get(25371904), resourceCulture);
        }
}
