public sealed partial class DeferredProcessingControl
{
	/// <summary>
	/// The deferred-processing form's name for SetDisplayMode.
	/// </summary>
	public void SetMode(DisplayMode mode)
	{
		SetDisplayMode(mode);
	}
}
