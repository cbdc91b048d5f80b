namespace PDFShared.Classes
{
    // Add the property DateManager to the implementing class
    public interface IDateManager
    {
        /// <summary>
        /// Lets shared code reach a DateManager without knowing the concrete type.
        /// </summary>
        DateManager DateManager { get; set; }
    }
}
