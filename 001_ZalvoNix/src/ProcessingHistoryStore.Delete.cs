using System;
using System.Collections.Generic;
using PDFShared;
using PDFShared.Classes;

public sealed partial class ProcessingHistoryStore
{
    /// <summary>
    /// Deletes whole records from the database and from memory, then reports the deleted items
    /// as the retention policy does, so the views drop them.
    /// </summary>
    public void DeleteInfos(ICollection<int> ids, IReadOnlyCollection<Guid> deletedItemIds)
    {
        lock (_lock_)
        {
            _database_?.DeleteWhere(ids);
            foreach (var id in ids)
                _pdfInfos_.Remove(id);
        }

        if (deletedItemIds.Count > 0)
        {
            try
            {
                _itemsDeleted_?.Invoke(this, deletedItemIds);
            }
            catch (Exception ex)
            {
                PDFShared.ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
    }
}
