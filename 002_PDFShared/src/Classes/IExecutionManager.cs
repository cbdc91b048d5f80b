namespace PDFShared.Classes
{
    // Add the property ExecutionManager to the implementing class
    public interface IExecutionManager
    {
        /// <summary>
        /// Lets shared code reach an ExecutionManager without knowing the concrete type.
        /// </summary>
        ExecutionManager ExecutionManager { get; set; }
    }
}
