using System;
using System.Collections.Generic;
using System.Linq;
using PDFShared.Classes;

/// <summary>
/// Clears the processing log: removes processed items from their records in the history; a
/// record left without items is deleted.
/// </summary>
public sealed class ProcessingLogCleaner
{
    public static readonly ProcessingLogCleaner Instance = new ProcessingLogCleaner();

    public void DeleteAll()
    {
        DeleteItems(ProcessingHistoryStore.Instance.EnumerateInfos()
            .SelectMany(info => info.ProcessedItems)
            .Select(item => item.Id)
            .ToList());
    }

    public void DeleteItems(List<Guid> itemIds)
    {
        var ids = new HashSet<Guid>(itemIds);
        var emptied = new List<int>();
        var deleted = new List<Guid>();
        foreach (PDFInfo info in ProcessingHistoryStore.Instance.EnumerateInfos().ToList())
        {
            var removed = info.ProcessedItems.Where(item => ids.Contains(item.Id)).Select(item => item.Id).ToList();
            if (removed.Count == 0)
                continue;
            info.ProcessedItems.RemoveAll(item => ids.Contains(item.Id));
            deleted.AddRange(removed);
            if (info.ProcessedItems.Count == 0)
                emptied.Add(info.Id);
            else
                ProcessingHistoryStore.Instance.SaveInfo(info);
        }

        ProcessingHistoryStore.Instance.DeleteInfos(emptied, deleted);
    }
}
