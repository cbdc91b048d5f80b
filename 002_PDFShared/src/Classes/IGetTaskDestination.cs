namespace PDFShared.Classes
{
    // Interface for objects used as task data containers, holding a Destination string property
    public interface IGetTaskDestination : IGetTaskProcessStatus
    {
        /// <summary>
        /// Also carries the status and error members of IGetTaskProcessStatus.
        /// </summary>
        string Destination { get; set; }
    }
}
