/// <summary>
/// Has no members, and its private constructor stops anyone from creating an instance.
/// </summary>
internal sealed class FilterConstants
{
	private FilterConstants()
	{
	}
}
