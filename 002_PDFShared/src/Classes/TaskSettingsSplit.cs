/*
 * Holds the settings of a split task and builds all four of its parts in the constructor: a
 * storage manager tagged with the split task type, splitting settings, a date manager and an
 * execution manager. The base path normalization is used unchanged.
 */
namespace PDFShared.Classes;

public class TaskSettingsSplit : TaskSettings, IExecutionManager, IStorageManager
{
	private StorageManager _storageManager;

	private SplittingSettings _splittingSettings;

	private DateManager _dateManager;

	private ExecutionManager _executionManager;

	public StorageManager StorageManager
	{
		get
		{
			return _storageManager;
		}
		set
		{
			_storageManager = value;
		}
	}

	public SplittingSettings SplittingSettings
	{
		get
		{
			return _splittingSettings;
		}
		set
		{
			_splittingSettings = value;
		}
	}

	public DateManager DateManager
	{
		get
		{
			return _dateManager;
		}
		set
		{
			_dateManager = value;
		}
	}

	public ExecutionManager ExecutionManager
	{
		get
		{
			return _executionManager;
		}
		set
		{
			_executionManager = value;
		}
	}

	public TaskSettingsSplit()
	{
		// GetTaskType is called from the constructor, and its override returns a constant, so the
		// storage manager is tagged Types.Split.
		StorageManager = new StorageManager
		{
			TaskType = GetTaskType()
		};
		SplittingSettings = new SplittingSettings();
		DateManager = new DateManager();
		ExecutionManager = new ExecutionManager();
	}

	public override Types GetTaskType()
	{
		return Types.Split;
	}
}
