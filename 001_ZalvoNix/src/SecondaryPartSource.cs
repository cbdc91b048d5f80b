/// <summary>
/// Which list of secondary task parts EditingTaskControl shows: for replacing, inserting or moving.
/// None, the default, makes the first request bind its list.
/// </summary>
public enum SecondaryPartSource
{
    None,
    Replace,
    Insert,
    Move
}
