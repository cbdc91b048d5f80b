/// <summary>
/// Captions of the options dialog. The tree holds no translation table for them, so a caption is
/// shown as written.
/// </summary>
public static class Language
{
    public static string _(string text)
    {
        return text;
    }
}
