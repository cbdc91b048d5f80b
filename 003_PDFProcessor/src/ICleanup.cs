/// <summary>
/// Declares one parameterless cleanup operation that implementing types must provide.
/// </summary>
internal interface ICleanup
{
	void Cleanup();
}
