/*
 * Holds a secondary subgroup, its results, a name list and an item list as plain mutable state
 * behind get and set methods.
 */
using System.Collections.Generic;

public sealed class SecondaryGroupState
{
	private PDFShared.Classes.SecondarySubgroup secondarySubgroup;

	private PDFShared.Classes.SecondarySubgroup.Results results;

	private List<string> names = new List<string>();

	/// <summary>
	/// There is no setter, so callers fill this list through the reference that GetItems returns.
	/// </summary>
	private readonly List<SecondaryGroupItem> items = new List<SecondaryGroupItem>();

	public PDFShared.Classes.SecondarySubgroup GetSecondarySubgroup()
	{
		return secondarySubgroup;
	}

	public void SetSecondarySubgroup(PDFShared.Classes.SecondarySubgroup value)
	{
		secondarySubgroup = value;
	}

	public PDFShared.Classes.SecondarySubgroup.Results GetResults()
	{
		return results;
	}

	public void SetResults(PDFShared.Classes.SecondarySubgroup.Results value)
	{
		results = value;
	}

	public List<string> GetNames()
	{
		return names;
	}

	/// <summary>
	/// Replaces the list; references taken earlier from GetNames still point at the old one.
	/// </summary>
	public void SetNames(List<string> value)
	{
		names = value;
	}

	public List<SecondaryGroupItem> GetItems()
	{
		return items;
	}
}
