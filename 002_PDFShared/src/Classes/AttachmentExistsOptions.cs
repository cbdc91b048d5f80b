/*
 * Lists three choices when an attachment already exists: overwrite, skip or number.
 */
namespace PDFShared.Classes
{
    public enum AttachmentExistsOptions
    {
        Overwrite,
        Skip,
        AddWithNumbering,
    }
}
