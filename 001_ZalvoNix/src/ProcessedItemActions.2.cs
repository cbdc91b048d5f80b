/*
 * Opens or reveals a processed item's file through the shell, and maps processing statuses to
 * display colors. Both file actions resolve the path the same way: the item's first stored path,
 * then the cached PDF info's current path, then, for Backup items only, the original path. If no
 * candidate exists on disk, a message box shows the last path tried. A null item is ignored by the
 * file actions and shown as gray by the color lookup.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class ProcessedItemActions
{
    public static void ShowInExplorer(ProcessedItem item)
    {
        if (item == null)
        {
            return;
        }

        // An empty path list gives null from FirstOrDefault, which becomes an empty string, so
        // File.Exists fails and the cache fallbacks are tried.
        string path = item.GetStoragePaths().FirstOrDefault() ?? string.Empty;
        if (PdfInfoCache.Instance.TryGetInfo(item.PDFInfoId, out var info))
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                path = info.CurrentPath.GetFullPath();
            }

            // This test sees the path left by the step above, so for a Backup item whose current
            // path is also missing, the original location is tried last.
            if (item.GetProcessStatus() == TaskData.TaskProcessStatus.Backup && !File.Exists(path))
            {
                path = info.OriginalPath.GetFullPath();
            }
        }

        if (File.Exists(path))
        {
            // "/select," makes Explorer open the containing folder with the file highlighted, and
            // the quotes keep paths with spaces as one argument.
            System.Diagnostics.Process.Start("explorer", $"/select, \"{path}\"");
            return;
        }

        // The path shown can be empty when the item had no stored path and no cache entry.
        MessageBox.Show(ResourceStrings.FileNotFoundMessage() + System.Environment.NewLine + path);
    }

    public static void OpenFile(ProcessedItem item)
    {
        if (item == null)
        {
            return;
        }

        string path = item.GetStoragePaths().FirstOrDefault() ?? string.Empty;
        if (PdfInfoCache.Instance.TryGetInfo(item.PDFInfoId, out var info))
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                path = info.CurrentPath.GetFullPath();
            }

            if (item.GetProcessStatus() == TaskData.TaskProcessStatus.Backup && !File.Exists(path))
            {
                path = info.OriginalPath.GetFullPath();
            }
        }

        if (File.Exists(path))
        {
            System.Diagnostics.Process.Start(path);
            return;
        }

        MessageBox.Show(ResourceStrings.FileNotFoundMessage() + System.Environment.NewLine + path);
    }

    public static Color GetStatusColor(ProcessedItem item)
    {
        return item == null ? Color.Gray : GetStatusColor(item.GetProcessStatus());
    }

    public static Color GetStatusColor(TaskData.TaskProcessStatus status)
    {
        // Any status without a case below, and any unknown value, stays gray.
        Color color = Color.Gray;

        switch (status)
        {
            case TaskData.TaskProcessStatus.New:
                color = Color.FromArgb(0, 130, 0);
                break;
            case TaskData.TaskProcessStatus.Backup:
                color = Color.FromArgb(180, 0, 0);
                break;
            case TaskData.TaskProcessStatus.Done:
                // Done and BackupFile share the same dark gray, so they look identical in the
                // list.
                color = Color.FromArgb(50, 50, 50);
                break;
            case TaskData.TaskProcessStatus.BackupFile:
                color = Color.FromArgb(50, 50, 50);
                break;
            case TaskData.TaskProcessStatus.ProcessError:
                color = Color.FromArgb(160, 110, 0);
                break;
        }

        return color;
    }
}
