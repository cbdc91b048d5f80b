/*
 * Holds settings for embedding attachments: a list of items with file paths, what to do when an
 * attachment already exists, and whether all files from the parent folder are included. The
 * constructor starts with an empty list. NormalizePathPatterns runs base normalization before
 * rewriting each item's path.
 */
namespace PDFShared.Classes;

public class TaskSettingsEmbedAttachments : TaskSettings, IExecutionManager, IStorageManager, IDateManager
{
    public TaskSettingsEmbedAttachments()
    {
        StorageManager = new StorageManager
        {
            TaskType = GetTaskType()
        };
        DateManager = new DateManager();
        ExecutionManager = new ExecutionManager();
        Items = [];
    }

    public StorageManager StorageManager { get; set; }
    public DateManager DateManager { get; set; }
    public ExecutionManager ExecutionManager { get; set; }
    public List<EmbedAttachmentItem> Items { get; set; }
    /// <summary>
    /// Defaults to AddWithNumbering unless another option is set.
    /// </summary>
    public AttachmentExistsOptions AttachmentExistsOption { get; set; } = AttachmentExistsOptions.AddWithNumbering;
    public bool IncludeAllFilesFromParentFolder { get; set; }
    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.EmbedAttachments;
    }


    public override void NormalizePathPatterns()
    {
        base.NormalizePathPatterns();

        // A null list is treated as empty and null entries are skipped, so settings with gaps do
        // not throw here.
        foreach (var item in Items ?? [])
            if (item != null)
            {
                item.FilePath = StorageManager.NormalizePathPattern(item.FilePath);
            }
    }
}
