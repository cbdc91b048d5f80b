// The app-state singleton under the name the deferred-processing form and the status code use. (shared)
global using Program = ApplicationCore;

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
