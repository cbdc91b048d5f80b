internal sealed partial class LocalizedStrings {
    
    /// <summary>
    /// Gets the key from StringDecoder.Get(25363534) when called, then looks it up through
    /// GetResourceManager() in resourceCulture. The key is not written here, so finding which
    /// resource this reads means passing that integer to StringDecoder.Get. Whatever GetString
    /// returns comes back unchanged, with no null check or default.
    /// </summary>
    internal static string FileMissingMessage() {
        return GetResourceManager().GetString(StringDecoder.Get(25363534), resourceCulture);
    }
    
    /// <summary>
    /// The integer argument is also part of the method's name. When either is changed, keep the
    /// name and the argument 25363885 identical so callers can still tell which key they get.
    /// </summary>
    internal static string Text25363885() {
        return GetResourceManager().GetString(StringDecoder.Get(25363885), resourceCulture);
    }
    
    /// <summary>
    /// Each call repeats the whole lookup: it calls GetResourceManager() again, decodes the key
    /// again and reads resourceCulture at that moment. Nothing is cached at this level, so changing
    /// resourceCulture between two calls changes what the next call returns.
    /// </summary>
    internal static string DuplicateExampleMessage() {
        return GetResourceManager().GetString(StringDecoder.Get(25363851), resourceCulture);
    }
    
    internal static string Text25363935() {
        return GetResourceManager().GetString(StringDecoder.Get(25363935), resourceCulture);
    }
    
    /// <summary>
    /// The methods are not in numeric order (25363935 comes before 25363770). No method calls
    /// another, so reordering or removing one affects only its own callers.
    /// </summary>
    internal static string Text25363770() {
        return GetResourceManager().GetString(StringDecoder.Get(25363770), resourceCulture);
    }
    
    /// <summary>
    /// To add an accessor, repeat this one-line body with a new integer. All of these methods pass
    /// the same resourceCulture, so the integer alone decides which key is looked up.
    /// </summary>
    internal static string Text25363737() {
        return GetResourceManager().GetString(StringDecoder.Get(25363737), resourceCulture);
    }
    
    internal static string Text25363817() {
        return GetResourceManager().GetString(StringDecoder.Get(25363817), resourceCulture);
    }
    
    /// <summary>
    /// There is no try or catch. An exception from GetResourceManager(), StringDecoder.Get or
    /// GetString reaches the caller unchanged, and nothing here substitutes text.
    /// </summary>
    internal static string Text25363788() {
        return GetResourceManager().GetString(StringDecoder.Get(25363788), resourceCulture);
    }
    
    internal static string Text25364135() {
        return GetResourceManager().GetString(StringDecoder.Get(25364135), resourceCulture);
    }
    
    internal static string Text25364201() {
        return GetResourceManager().GetString(StringDecoder.Get(25364201), resourceCulture);
    }
    
    /// <summary>
    /// 25339122 falls outside the range of its neighbours but takes the same path. The value goes
    /// to StringDecoder.Get as written, and its place in the listing has no effect.
    /// </summary>
    internal static string Text25339122() {
        return GetResourceManager().GetString(StringDecoder.Get(25339122), resourceCulture);
    }
    
    internal static string Text25364171() {
        return GetResourceManager().GetString(StringDecoder.Get(25364171), resourceCulture);
    }
    
    internal static string Text25364029() {
        return GetResourceManager().GetString(StringDecoder.Get(25364029), resourceCulture);
    }
    
    /// <summary>
    /// The method holds no state of its own. Its result depends only on what GetResourceManager(),
    /// StringDecoder.Get and resourceCulture give at the time of the call.
    /// </summary>
    internal static string Text25364005() {
        return GetResourceManager().GetString(StringDecoder.Get(25364005), resourceCulture);
    }
    
    internal static string Text25364092() {
        return GetResourceManager().GetString(StringDecoder.Get(25364092), resourceCulture);
    }
    
    internal static string Text25364067() {
        return GetResourceManager().GetString(StringDecoder.Get(25364067), resourceCulture);
    }
    
    internal static string Text25364037() {
        return GetResourceManager().GetString(StringDecoder.Get(25364037), resourceCulture);
    }
    
    /// <summary>
    /// The three steps run in a fixed order: the manager instance, then the decoded key, then the
    /// culture-specific lookup. The key exists only as the argument to GetString and is not kept
    /// after the call.
    /// </summary>
    internal static string Text25364475() {
        return GetResourceManager().GetString(StringDecoder.Get(25364475), resourceCulture);
    }
    
    internal static string Text25364449() {
        return GetResourceManager().GetString(StringDecoder.Get(25364449), resourceCulture);
    }
    
    internal static string Text25364429() {
        return GetResourceManager().GetString(StringDecoder.Get(25364429), resourceCulture);
    }
    
    internal static string Text25364266() {
        return GetResourceManager().GetString(StringDecoder.Get(25364266), resourceCulture);
    }
    
    internal static string Text25364232() {
        return GetResourceManager().GetString(StringDecoder.Get(25364232), resourceCulture);
    }
    
    internal static string Text25364327() {
        return GetResourceManager().GetString(StringDecoder.Get(25364327), resourceCulture);
    }
    
    internal static string Text25364295() {
        return GetResourceManager().GetString(StringDecoder.Get(25364295), resourceCulture);
    }
    
    /// <summary>
    /// From here the integers move into the 25376xxx and 25377xxx range. Nothing in the body
    /// depends on the range, so these accessors behave the same way as those above.
    /// </summary>
    internal static string Text25376941() {
        return GetResourceManager().GetString(StringDecoder.Get(25376941), resourceCulture);
    }
    
    internal static string Text25376918() {
        return GetResourceManager().GetString(StringDecoder.Get(25376918), resourceCulture);
    }
    
    internal static string Text25376900() {
        return GetResourceManager().GetString(StringDecoder.Get(25376900), resourceCulture);
    }
    
    internal static string Text25377006() {
        return GetResourceManager().GetString(StringDecoder.Get(25377006), resourceCulture);
    }
    
    internal static string Text25376974() {
        return GetResourceManager().GetString(StringDecoder.Get(25376974), resourceCulture);
    }
    
    internal static string Text25376831() {
        return GetResourceManager().GetString(StringDecoder.Get(25376831), resourceCulture);
    }
    
    /// <summary>
    /// Callers that need text in one culture and then another must change resourceCulture between
    /// calls, because this method takes no culture argument.
    /// </summary>
    internal static string Text25376811() {
        return GetResourceManager().GetString(StringDecoder.Get(25376811), resourceCulture);
    }
    
    internal static string Text25376798() {
        return GetResourceManager().GetString(StringDecoder.Get(25376798), resourceCulture);
    }
    
    internal static string Text25376784() {
        return GetResourceManager().GetString(StringDecoder.Get(25376784), resourceCulture);
    }
    
    internal static string Text25376883() {
        return GetResourceManager().GetString(StringDecoder.Get(25376883), resourceCulture);
    }
    
    internal static string Text25376847() {
        return GetResourceManager().GetString(StringDecoder.Get(25376847), resourceCulture);
    }
    
    internal static string Text25377212() {
        return GetResourceManager().GetString(StringDecoder.Get(25377212), resourceCulture);
    }
    
    /// <summary>
    /// Two accessors with nearby integers, such as 25377195 and 25377173, are still separate
    /// lookups. Nothing in this code relates neighbouring values or their keys.
    /// </summary>
    internal static string Text25377195() {
        return GetResourceManager().GetString(StringDecoder.Get(25377195), resourceCulture);
    }
    
    internal static string Text25377173() {
        return GetResourceManager().GetString(StringDecoder.Get(25377173), resourceCulture);
    }
    
    internal static string Text25377160() {
        return GetResourceManager().GetString(StringDecoder.Get(25377160), resourceCulture);
    }
    
    internal static string Text25377257() {
        return GetResourceManager().GetString(StringDecoder.Get(25377257), resourceCulture);
    }
    
    internal static string Text25377228() {
        return GetResourceManager().GetString(StringDecoder.Get(25377228), resourceCulture);
    }
    
    internal static string Text25377079() {
        return GetResourceManager().GetString(StringDecoder.Get(25377079), resourceCulture);
    }
    
    /// <summary>
    /// If a caller needs the same text many times, it can keep the result. This method decodes and
    /// looks up again on every call.
    /// </summary>
    internal static string Text25377060() {
        return GetResourceManager().GetString(StringDecoder.Get(25377060), resourceCulture);
    }
    
    internal static string Text25377036() {
        return GetResourceManager().GetString(StringDecoder.Get(25377036), resourceCulture);
    }
    
    internal static string Text25377142() {
        return GetResourceManager().GetString(StringDecoder.Get(25377142), resourceCulture);
    }
    
    internal static string Text25377118() {
        return GetResourceManager().GetString(StringDecoder.Get(25377118), resourceCulture);
    }
    
    internal static string Text25377100() {
        return GetResourceManager().GetString(StringDecoder.Get(25377100), resourceCulture);
    }
    
    internal static string Text25377438() {
        return GetResourceManager().GetString(StringDecoder.Get(25377438), resourceCulture);
    }
    
    /// <summary>
    /// Renaming an accessor like this one means updating every caller. Changing only the integer
    /// keeps callers compiling but points them at whatever key the new value decodes to.
    /// </summary>
    internal static string Text25377530() {
        return GetResourceManager().GetString(StringDecoder.Get(25377530), resourceCulture);
    }
    
    internal static string Text25377501() {
        return GetResourceManager().GetString(StringDecoder.Get(25377501), resourceCulture);
    }
    
    internal static string Text25377325() {
        return GetResourceManager().GetString(StringDecoder.Get(25377325), resourceCulture);
    }
    
    internal static string Text25377280() {
        return GetResourceManager().GetString(StringDecoder.Get(25377280), resourceCulture);
    }
    
    internal static string Text25377370() {
        return GetResourceManager().GetString(StringDecoder.Get(25377370), resourceCulture);
    }
    
    internal static string Text25377712() {
        return GetResourceManager().GetString(StringDecoder.Get(25377712), resourceCulture);
    }
    
    /// <summary>
    /// Being internal and static, this accessor can be called from anywhere in the assembly without
    /// an instance of LocalizedStrings.
    /// </summary>
    internal static string Text25377697() {
        return GetResourceManager().GetString(StringDecoder.Get(25377697), resourceCulture);
    }
    
    internal static string Text25377678() {
        return GetResourceManager().GetString(StringDecoder.Get(25377678), resourceCulture);
    }
    
    internal static string Text25377779() {
        return GetResourceManager().GetString(StringDecoder.Get(25377779), resourceCulture);
    }
    
    internal static string Text25377747() {
        return GetResourceManager().GetString(StringDecoder.Get(25377747), resourceCulture);
    }
    
    internal static string Text25377590() {
        return GetResourceManager().GetString(StringDecoder.Get(25377590), resourceCulture);
    }
    
    internal static string Text25377551() {
        return GetResourceManager().GetString(StringDecoder.Get(25377551), resourceCulture);
    }
    
    /// <summary>
    /// This lookup goes through the shared GetResourceManager() helper rather than a manager held
    /// here. Any change to that helper's culture or fallback handling reaches every accessor in
    /// this list at once.
    /// </summary>
    internal static string Text25377656() {
        return GetResourceManager().GetString(StringDecoder.Get(25377656), resourceCulture);
    }
    
    internal static string Text25377633() {
        return GetResourceManager().GetString(StringDecoder.Get(25377633), resourceCulture);
    }
    
    internal static string Text25377617() {
        return GetResourceManager().GetString(StringDecoder.Get(25377617), resourceCulture);
    }
    
    internal static string Text25377601() {
        return GetResourceManager().GetString(StringDecoder.Get(25377601), resourceCulture);
    }
    
    internal static string Text25377970() {
        return GetResourceManager().GetString(StringDecoder.Get(25377970), resourceCulture);
    }
    
    internal static string Text25377951() {
        return GetResourceManager().GetString(StringDecoder.Get(25377951), resourceCulture);
    }
    
    /// <summary>
    /// A duplicate integer in two methods would make both return the same text. This code does
    /// nothing to prevent such a repeat, so check new values against this list.
    /// </summary>
    internal static string Text25377935() {
        return GetResourceManager().GetString(StringDecoder.Get(25377935), resourceCulture);
    }
    
    internal static string Text25377922() {
        return GetResourceManager().GetString(StringDecoder.Get(25377922), resourceCulture);
    }
    
    internal static string Text25378034() {
        return GetResourceManager().GetString(StringDecoder.Get(25378034), resourceCulture);
    }
    
    internal static string Text25377992() {
        return GetResourceManager().GetString(StringDecoder.Get(25377992), resourceCulture);
    }
    
    internal static string Text25377829() {
        return GetResourceManager().GetString(StringDecoder.Get(25377829), resourceCulture);
    }
    
    internal static string Text25377807() {
        return GetResourceManager().GetString(StringDecoder.Get(25377807), resourceCulture);
    }
    
    /// <summary>
    /// Like every method above it, this one returns GetString's result for the key
    /// StringDecoder.Get(25377897) produces, in whatever resourceCulture holds at the time of the
    /// call.
    /// </summary>
    internal static string Text25377897() {
        return GetResourceManager().GetString(StringDecoder.Get(25377897), resourceCulture);
    }
}
