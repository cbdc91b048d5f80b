/*
 * Pairs a settings section with an optional index and flag, read back through getters and combined
 * into a display label by ToString.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZalvoNix.Settings.Forms.Profiles;
public sealed class ItemWithIndex
{
    private readonly ProfileSettingsForm.SettingsSection item;
    private readonly int index;
    private readonly bool flagged;

    public ItemWithIndex(ProfileSettingsForm.SettingsSection item, int index = -1, bool flagged = false)
    {
        this.item = item;
        this.index = index;
        this.flagged = flagged;
    }

    public ProfileSettingsForm.SettingsSection GetItem() => item;

    public int GetIndex() => index;
    public bool IsFlagged() => flagged;

    public override string ToString()
    {
        // A negative index, such as the default -1, means no index, so the flag decides whether "
        // Row List" is appended; an index of 2 instead yields the section text followed by " (2)",
        // ignoring the flag.
        if (GetIndex() < 0)
            return IsFlagged() ? $"{GetItem()} Row List" : GetItem().ToString();

        else
            return $"{GetItem()} ({GetIndex()})";
    }
}
