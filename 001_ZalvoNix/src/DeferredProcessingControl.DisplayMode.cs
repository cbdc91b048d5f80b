/// <summary>
/// The two places the deferred-processing list is shown; each keeps its own column widths.
/// </summary>
public sealed partial class DeferredProcessingControl
{
	public enum DisplayMode
	{
		List,
		ProfilePage,
		// The deferred-processing form's name for List.
		DEFERRED_ONLY = List
	}
}
