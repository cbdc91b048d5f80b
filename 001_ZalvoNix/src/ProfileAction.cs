/// <summary>
/// What the main window's profile dialog is opened for.
/// </summary>
public enum ProfileAction
{
    Add,
    Edit
}
