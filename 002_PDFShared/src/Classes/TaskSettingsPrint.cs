/*
 * Holds print-task settings in a single PagePrintSettings object created in the constructor.
 */
namespace PDFShared.Classes;

public class TaskSettingsPrint : TaskSettings
{
    public TaskSettingsPrint()
    {
        PrintSettings = new PagePrintSettings();
    }

    public PagePrintSettings PrintSettings { get; set; }


    public override TaskSettings.Types GetTaskType()
    {
        return TaskSettings.Types.Print;
    }

    /// <summary>
    /// After base normalization, normalizes the nested print-to-file storage paths and then the
    /// print file name. Both steps skip a null PrintSettings.
    /// </summary>
    public override void NormalizePathPatterns()
    {
        base.NormalizePathPatterns();

        PrintSettings?.PrintToFileStorage?.NormalizePathPatterns();
        if (PrintSettings != null) PrintSettings.PrintFileName = StorageManager.NormalizePathPattern(PrintSettings.PrintFileName);
    }
}
