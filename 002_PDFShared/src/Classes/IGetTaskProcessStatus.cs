namespace PDFShared.Classes
{
    // Interface for objects used as task data containers, holding the next ProcessStatus and any ErrorMessage property
    public interface IGetTaskProcessStatus
    {
        /// <summary>
        /// The status the task moves to next, with ErrorMessage giving the reason on failure.
        /// </summary>
        TaskData.TaskProcessStatus ProcessStatus { get; set; }
        string ErrorMessage { get; set; }
    }
}
