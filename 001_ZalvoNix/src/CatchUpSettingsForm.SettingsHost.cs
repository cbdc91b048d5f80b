public sealed partial class CatchUpSettingsForm
{
	/// <summary>
	/// Which profiles of the list the catch-up runs for.
	/// </summary>
	public enum SettingsHost
	{
		AllProfiles,
		SelectedProfiles
	}
}
