/*
 * Keeps the list of configured tasks and answers three questions about it: whether any task is
 * active, whether every active task prints, and which tasks expose a storage manager. The activity
 * checks go through GetTasks, which views each non-null entry as IActiveStatus.
 */
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes;

public class Tasks
{
	private List<TaskSettings> _list = [];

	public List<TaskSettings> List
	{
		get
		{
			return _list;
		}
		set
		{
			_list = value;
		}
	}

	public bool GetHasActiveTask()
	{
		return GetActiveTasksCount() > 0;
	}

	public List<IStorageManager> GetTaskStorageManagers()
	{
		List<IStorageManager> list = new List<IStorageManager>();
		foreach (TaskSettings item in List)
		{
			IStorageManager storageManager = item as IStorageManager;
			// Null entries and tasks that do not implement IStorageManager are left out, because
			// the as cast yields null for them.
			if (storageManager != null)
			{
				list.Add(storageManager);
			}
		}
		return list;
	}

	/// <summary>
	/// True when there are active tasks and all of them print.
	/// </summary>
	public bool GetHasPrintTaskOnly()
	{
		// The GetHasActiveTask guard matters because All returns true on an empty sequence: with
		// no active tasks the result is false, not true.
		return GetHasActiveTask() && GetTasks().Where((IActiveStatus t) => t.Active).All((IActiveStatus t) => t is TaskSettingsPrint);
	}

	private int GetActiveTasksCount()
	{
		return GetTasks().Count((IActiveStatus t) => t.Active);
	}

	private List<IActiveStatus> GetTasks()
	{
		List<IActiveStatus> list = new List<IActiveStatus>();
		foreach (IActiveStatus item in List)
		{
			if (item != null)
			{
				list.Add(item);
			}
		}
		return list;
	}
}
