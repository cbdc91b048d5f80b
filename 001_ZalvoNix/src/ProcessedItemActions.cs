/*
 * Finds the file behind a processed item and either shows it in Explorer or opens it; also maps
 * processing statuses to display colors. Both file actions use the same fallback chain: the item's
 * first stored path, then the history record's current path, and for errored items the original
 * path. If none of these exists, the user sees a missing-file message that includes the last path
 * tried.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class ProcessedItemActions
{
    #region Functions

    public static void ShowInExplorer(ProcessedItem item)
    {
        if (item == null) return;

        var path = item.GetStoragePaths().FirstOrDefault() ?? string.Empty;
        // The fallbacks apply only when the history store has an entry for the item's info id;
        // otherwise only the stored path is checked.
        if (ProcessingHistoryStore.Instance.TryGetInfo(item.PDFInfoId, out PDFInfo info))
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                path = info.CurrentPath.GetFullPath();

            // Only errored items fall back to the original path, and only when the path chosen so
            // far is still missing.
            if (item.GetProcessStatus() == TaskData.TaskProcessStatus.Error && !File.Exists(path))
                path = info.OriginalPath.GetFullPath();
        }

        if (File.Exists(path))
        {
            FileHelper.ShowFileInExplorer(path);
        }
        else
        {
            // The path shown can be empty when the item had no stored path and no history entry
            // was found.
            MessageBox.Show(LocalizedStrings.FileMissingMessage() + Environment.NewLine + path);
        }
    }

    public static void OpenFile(ProcessedItem item)
    {
        if (item == null) return;

        var path = item.GetStoragePaths().FirstOrDefault() ?? string.Empty;
        // Same resolution order as ShowInExplorer; a change to one should be mirrored in the
        // other.
        if (ProcessingHistoryStore.Instance.TryGetInfo(item.PDFInfoId, out PDFInfo info))
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                path = info.CurrentPath.GetFullPath();

            if (item.GetProcessStatus() == TaskData.TaskProcessStatus.Error && !File.Exists(path))
                path = info.OriginalPath.GetFullPath();
        }

        if (File.Exists(path))
        {
            FileHelper.OpenFile(path);
        }
        else
        {
            MessageBox.Show(LocalizedStrings.FileMissingMessage() + Environment.NewLine + path);
        }
    }

    public static Color GetStatusColor(ProcessedItem? item)
    {
        // A null item gets the same gray as a status with no case below.
        return item != null ? GetStatusColor(item.GetProcessStatus()) : Color.Gray;
    }

    /// <summary>
    /// Statuses without a case keep the gray default; NoMatch and NoText share one dark gray.
    /// </summary>
    public static Color GetStatusColor(TaskData.TaskProcessStatus status)
    {
        var color = Color.Gray;

        switch (status)
        {
            case TaskData.TaskProcessStatus.Success:
                color = Color.FromArgb(0, 130, 0);
                break;
            case TaskData.TaskProcessStatus.Error:
                color = Color.FromArgb(180, 0, 0);
                break;
            case TaskData.TaskProcessStatus.NoMatch:
            case TaskData.TaskProcessStatus.NoText:
                color = Color.FromArgb(50, 50, 50);
                break;
            case TaskData.TaskProcessStatus.NotOverwritten:
                color = Color.FromArgb(160, 110, 0);
                break;
        }

        return color;
    }

    #endregion
}
