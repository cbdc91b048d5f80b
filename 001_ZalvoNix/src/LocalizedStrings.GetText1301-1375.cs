internal sealed partial class LocalizedStrings
{
    /// <summary>
    /// Returns a localized string in two steps. StringTable.Get turns the fixed integer below into
    /// a resource name, and that name is then looked up through the object returned by
    /// GetResourceManager, for the culture held in resourceCulture. The result goes back to the
    /// caller unchanged, with no check, fallback or caching in this method.
    /// </summary>
    internal static string GetText1301()
    {
        // StringTable.Get has to run first because its result is the key that GetString searches
        // for. Editing the integer 25389291 changes which entry GetText1301 returns, while every
        // caller keeps using the same method name.
        return GetResourceManager().GetString(StringTable.Get(25389291), resourceCulture);
    }
    internal static string GetText1302()
    {
        return GetResourceManager().GetString(StringTable.Get(25389271), resourceCulture);
    }
    /// <summary>
    /// Each of the 75 accessors in this file repeats this exact pattern and differs only in its
    /// integer. A change to how one of them resolves its text has to be copied to all of them to
    /// keep them consistent.
    /// </summary>
    internal static string GetText1303()
    {
        return GetResourceManager().GetString(StringTable.Get(25389249), resourceCulture);
    }
    internal static string GetText1304()
    {
        return GetResourceManager().GetString(StringTable.Get(25389106), resourceCulture);
    }
    internal static string GetText1305()
    {
        return GetResourceManager().GetString(StringTable.Get(25389084), resourceCulture);
    }
    /// <summary>
    /// The ids cannot be inferred from the method numbers. GetText1306 passes 25389060, the next
    /// accessor, GetText1307, passes the larger 25389170, and GetText1310 jumps to 25389495. Read
    /// the exact integer in each method instead of interpolating from its neighbours.
    /// </summary>
    internal static string GetText1306()
    {
        return GetResourceManager().GetString(StringTable.Get(25389060), resourceCulture);
    }
    internal static string GetText1307()
    {
        return GetResourceManager().GetString(StringTable.Get(25389170), resourceCulture);
    }
    internal static string GetText1308()
    {
        return GetResourceManager().GetString(StringTable.Get(25389153), resourceCulture);
    }
    internal static string GetText1309()
    {
        return GetResourceManager().GetString(StringTable.Get(25389131), resourceCulture);
    }
    internal static string GetText1310()
    {
        return GetResourceManager().GetString(StringTable.Get(25389495), resourceCulture);
    }
    /// <summary>
    /// resourceCulture is read on each call rather than captured once. A change to that shared
    /// field therefore takes effect on the next call of this and every other accessor here. Two
    /// calls made on either side of such a change can return text for different cultures from the
    /// same id.
    /// </summary>
    internal static string GetText1311()
    {
        return GetResourceManager().GetString(StringTable.Get(25389473), resourceCulture);
    }
    internal static string GetText1312()
    {
        return GetResourceManager().GetString(StringTable.Get(25389444), resourceCulture);
    }
    internal static string GetText1313()
    {
        return GetResourceManager().GetString(StringTable.Get(25389533), resourceCulture);
    }
    internal static string GetText1314()
    {
        return GetResourceManager().GetString(StringTable.Get(25389508), resourceCulture);
    }
    internal static string GetText1315()
    {
        return GetResourceManager().GetString(StringTable.Get(25389351), resourceCulture);
    }
    internal static string GetText1316()
    {
        return GetResourceManager().GetString(StringTable.Get(25389324), resourceCulture);
    }
    internal static string GetText1317()
    {
        return GetResourceManager().GetString(StringTable.Get(25389425), resourceCulture);
    }
    internal static string GetText1318()
    {
        return GetResourceManager().GetString(StringTable.Get(25389401), resourceCulture);
    }
    internal static string GetText1319()
    {
        return GetResourceManager().GetString(StringTable.Get(25389753), resourceCulture);
    }
    /// <summary>
    /// Nothing is stored between calls, so each invocation repeats both the StringTable.Get lookup
    /// and the GetString lookup. Callers that need the same text many times, for example inside a
    /// loop, pay for both lookups each time unless they keep the returned string themselves.
    /// </summary>
    internal static string GetText1320()
    {
        return GetResourceManager().GetString(StringTable.Get(25389733), resourceCulture);
    }
    internal static string GetText1321()
    {
        return GetResourceManager().GetString(StringTable.Get(25389716), resourceCulture);
    }
    internal static string GetText1322()
    {
        return GetResourceManager().GetString(StringTable.Get(25389698), resourceCulture);
    }
    internal static string GetText1323()
    {
        return GetResourceManager().GetString(StringTable.Get(25389805), resourceCulture);
    }
    internal static string GetText1324()
    {
        return GetResourceManager().GetString(StringTable.Get(25389786), resourceCulture);
    }
    internal static string GetText1325()
    {
        return GetResourceManager().GetString(StringTable.Get(25389767), resourceCulture);
    }
    internal static string GetText1326()
    {
        return GetResourceManager().GetString(StringTable.Get(25389619), resourceCulture);
    }
    internal static string GetText1327()
    {
        return GetResourceManager().GetString(StringTable.Get(25389589), resourceCulture);
    }
    internal static string GetText1328()
    {
        return GetResourceManager().GetString(StringTable.Get(25389693), resourceCulture);
    }
    internal static string GetText1329()
    {
        return GetResourceManager().GetString(StringTable.Get(25389675), resourceCulture);
    }
    internal static string GetText1330()
    {
        return GetResourceManager().GetString(StringTable.Get(25389642), resourceCulture);
    }
    internal static string GetText1331()
    {
        return GetResourceManager().GetString(StringTable.Get(25389994), resourceCulture);
    }
    internal static string GetText1332()
    {
        return GetResourceManager().GetString(StringTable.Get(25389968), resourceCulture);
    }
    internal static string GetText1333()
    {
        return GetResourceManager().GetString(StringTable.Get(25389952), resourceCulture);
    }
    internal static string GetText1334()
    {
        return GetResourceManager().GetString(StringTable.Get(25390062), resourceCulture);
    }
    internal static string GetText1335()
    {
        return GetResourceManager().GetString(StringTable.Get(25390043), resourceCulture);
    }
    internal static string GetText1336()
    {
        return GetResourceManager().GetString(StringTable.Get(25390020), resourceCulture);
    }
    internal static string GetText1337()
    {
        return GetResourceManager().GetString(StringTable.Get(25389864), resourceCulture);
    }
    internal static string GetText1338()
    {
        return GetResourceManager().GetString(StringTable.Get(25389847), resourceCulture);
    }
    internal static string GetText1339()
    {
        // Ids that are close in value still belong to different accessors. GetText1339 uses
        // 25389950 and GetText1333 uses 25389952, a difference of only 2. A one-digit slip when
        // editing an id here can select another accessor's entry.
        return GetResourceManager().GetString(StringTable.Get(25389950), resourceCulture);
    }
    internal static string GetText1340()
    {
        return GetResourceManager().GetString(StringTable.Get(25389923), resourceCulture);
    }
    internal static string GetText1341()
    {
        return GetResourceManager().GetString(StringTable.Get(25389889), resourceCulture);
    }
    internal static string GetText1342()
    {
        return GetResourceManager().GetString(StringTable.Get(25390250), resourceCulture);
    }
    internal static string GetText1343()
    {
        return GetResourceManager().GetString(StringTable.Get(25390218), resourceCulture);
    }
    internal static string GetText1344()
    {
        return GetResourceManager().GetString(StringTable.Get(25390320), resourceCulture);
    }
    internal static string GetText1345()
    {
        return GetResourceManager().GetString(StringTable.Get(25390288), resourceCulture);
    }
    internal static string GetText1346()
    {
        return GetResourceManager().GetString(StringTable.Get(25390119), resourceCulture);
    }
    internal static string GetText1347()
    {
        return GetResourceManager().GetString(StringTable.Get(25390087), resourceCulture);
    }
    internal static string GetText1348()
    {
        return GetResourceManager().GetString(StringTable.Get(25390196), resourceCulture);
    }
    internal static string GetText1349()
    {
        return GetResourceManager().GetString(StringTable.Get(25390154), resourceCulture);
    }
    internal static string GetText1350()
    {
        return GetResourceManager().GetString(StringTable.Get(25390500), resourceCulture);
    }
    internal static string GetText1351()
    {
        return GetResourceManager().GetString(StringTable.Get(25390474), resourceCulture);
    }
    internal static string GetText1352()
    {
        return GetResourceManager().GetString(StringTable.Get(25390556), resourceCulture);
    }
    internal static string GetText1353()
    {
        return GetResourceManager().GetString(StringTable.Get(25390398), resourceCulture);
    }
    internal static string GetText1354()
    {
        return GetResourceManager().GetString(StringTable.Get(25390365), resourceCulture);
    }
    internal static string GetText1355()
    {
        return GetResourceManager().GetString(StringTable.Get(25390460), resourceCulture);
    }
    internal static string GetText1356()
    {
        return GetResourceManager().GetString(StringTable.Get(25390437), resourceCulture);
    }
    internal static string GetText1357()
    {
        return GetResourceManager().GetString(StringTable.Get(25390414), resourceCulture);
    }
    internal static string GetText1358()
    {
        return GetResourceManager().GetString(StringTable.Get(25390775), resourceCulture);
    }
    internal static string GetText1359()
    {
        return GetResourceManager().GetString(StringTable.Get(25390748), resourceCulture);
    }
    internal static string GetText1360()
    {
        // Another near match: GetText1360 passes 25390847, which is exactly 1000 more than the
        // 25389847 used by GetText1338. Check all eight digits when copying or editing one of
        // these ids.
        return GetResourceManager().GetString(StringTable.Get(25390847), resourceCulture);
    }
    internal static string GetText1361()
    {
        return GetResourceManager().GetString(StringTable.Get(25390823), resourceCulture);
    }
    internal static string GetText1362()
    {
        return GetResourceManager().GetString(StringTable.Get(25390800), resourceCulture);
    }
    internal static string GetText1363()
    {
        return GetResourceManager().GetString(StringTable.Get(25390645), resourceCulture);
    }
    internal static string GetText1364()
    {
        return GetResourceManager().GetString(StringTable.Get(25390623), resourceCulture);
    }
    internal static string GetText1365()
    {
        return GetResourceManager().GetString(StringTable.Get(25390713), resourceCulture);
    }
    internal static string GetText1366()
    {
        return GetResourceManager().GetString(StringTable.Get(25390690), resourceCulture);
    }
    internal static string GetText1367()
    {
        // Checked across the whole range, no two accessors from GetText1301 to GetText1375 pass
        // the same integer, so each maps to its own StringTable entry. Keep any new id distinct
        // from these, or two method names will resolve to the same key.
        return GetResourceManager().GetString(StringTable.Get(25391037), resourceCulture);
    }
    internal static string GetText1368()
    {
        return GetResourceManager().GetString(StringTable.Get(25391006), resourceCulture);
    }
    internal static string GetText1369()
    {
        return GetResourceManager().GetString(StringTable.Get(25390979), resourceCulture);
    }
    internal static string GetText1370()
    {
        return GetResourceManager().GetString(StringTable.Get(25391080), resourceCulture);
    }
    internal static string GetText1371()
    {
        return GetResourceManager().GetString(StringTable.Get(25391050), resourceCulture);
    }
    internal static string GetText1372()
    {
        return GetResourceManager().GetString(StringTable.Get(25390892), resourceCulture);
    }
    internal static string GetText1373()
    {
        return GetResourceManager().GetString(StringTable.Get(25390858), resourceCulture);
    }
    internal static string GetText1374()
    {
        return GetResourceManager().GetString(StringTable.Get(25390954), resourceCulture);
    }
    /// <summary>
    /// An accessor added after GetText1375 would follow the same shape: a new method name, a
    /// distinct StringTable id, and the shared GetResourceManager and resourceCulture. It belongs
    /// inside this partial class so that those members are reachable without qualification.
    /// </summary>
    internal static string GetText1375()
    {
        // As the last accessor in this range, it passes 25390926. That is lower than the 25390954
        // used by GetText1374 just above, another case where the order of the ids does not follow
        // the order of the methods.
        return GetResourceManager().GetString(StringTable.Get(25390926), resourceCulture);
    }
}
