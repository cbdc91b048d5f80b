/*
 * Holds the settings of a template task. The date, execution and template managers come from field
 * initializers, while the constructor builds the storage manager and tags it with
 * Types.UseTemplate. Path normalization adds the template file path to the base normalization.
 */
namespace PDFShared.Classes;

public class TaskSettingsUseTemplate : TaskSettings, IExecutionManager, IStorageManager
{
	private StorageManager _storageManager;

	private DateManager _dateManager = new DateManager();

	private ExecutionManager _executionManager = new ExecutionManager();

	private TemplateManager _templateManager = new TemplateManager();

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

	public TemplateManager TemplateManager
	{
		get
		{
			return _templateManager;
		}
		set
		{
			_templateManager = value;
		}
	}

	public TaskSettingsUseTemplate()
	{
		StorageManager = new StorageManager
		{
			TaskType = GetTaskType()
		};
	}

	public override Types GetTaskType()
	{
		return Types.UseTemplate;
	}

	public override void NormalizePathPatterns()
	{
		base.NormalizePathPatterns();
		if (TemplateManager != null)
		{
			// Skipped when a setter has set TemplateManager to null; otherwise the template path
			// is replaced with its normalized form.
			TemplateManager.TemplateFilePath = StorageManager.NormalizePathPattern(TemplateManager.TemplateFilePath);
		}
	}
}
