/// <summary>
/// Which list of secondary task parts EditingTaskEditor last bound after a regular-expression
/// primary part. None, the default, makes the first reload bind its list.
/// </summary>
public enum SecondaryReloadMode
{
    None,
    FromRegexReplace,
    FromRegexInsert,
    FromRegexMove
}
