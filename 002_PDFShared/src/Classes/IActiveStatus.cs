namespace PDFShared.Classes
{
    // Add the property Active to the implementing class
    public interface IActiveStatus
    {
        /// <summary>
        /// Read and written through this interface, so callers need not know the concrete type.
        /// </summary>
        bool Active { get; set; }
    } // #END# IActiveStatus
}
