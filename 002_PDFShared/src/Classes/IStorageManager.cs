/*
 * Requires implementers to expose a settable StorageManager property.
 */
namespace PDFShared.Classes
{
    public interface IStorageManager
    {
        StorageManager StorageManager { get; set; }
    }
}
