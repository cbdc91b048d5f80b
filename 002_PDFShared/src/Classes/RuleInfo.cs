/*
 * Holds a rule's ID and name as a plain settable pair, starting at -1 and empty, with no checks on
 * what is set.
 */
namespace PDFShared.Classes;

public class RuleInfo
{
    private int _mID = -1;
    private string _mName = string.Empty;

    public RuleInfo()
    {
    }

    public int ID
    {
        get => _mID;
        set => _mID = value;
    }

    public string Name
    {
        get => _mName;
        set => _mName = value;
    }
}
