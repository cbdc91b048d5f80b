namespace PDFShared.Classes
{
    /// <summary>
    /// The settings of one task of a profile (TaskSettings and its per-type subclasses).
    /// </summary>
    public interface ITaskSettings
    {
    }
}
