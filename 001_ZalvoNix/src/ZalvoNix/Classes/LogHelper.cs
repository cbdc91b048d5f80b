/*
 * Static helpers that turn a processed log entry into UI actions: showing its file in Explorer,
 * opening the file, and picking a status color. Both file actions find the path the same way. They
 * take the entry's first storage path and, if that is blank, fall back to the current path of its
 * linked PDF info.
 */
using PDFShared.Classes;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace ZalvoNix.Classes
{
    public class LogHelper
    {
        #region ShowFileInExplorer
        public static void ShowFileInExplorer(ProcessedItem processedItem)
        {
            if (processedItem == null) return;
            // FirstOrDefault gives null when there are no storage paths, and the ?? turns that
            // into an empty string so the whitespace check below handles both cases.
            var path = processedItem.GetStoragePaths().FirstOrDefault() ?? "";
            // The PDF info lookup runs only when no storage path exists; if it also fails, path
            // stays empty and File.Exists rejects it.
            if (string.IsNullOrWhiteSpace(path) == true && LocalPDFInfos.Instance.TryGetInfo(processedItem.PDFInfoId, out PDFInfo pdfInfo) == true)
            {
                path = pdfInfo.CurrentPath.GetFullPath();
            }
            if (File.Exists(path) == true)
            {
                // The /select switch makes Explorer open the containing folder with the file
                // highlighted, and the quotes keep paths with spaces intact.
                System.Diagnostics.Process.Start("explorer.exe", string.Format("/select,\"{0}\"", path));
            }
        }
        #endregion
        #region OpenFile
        public static void OpenFile(ProcessedItem processedItem)
        {
            if (processedItem == null) return;
            var path = processedItem.GetStoragePaths().FirstOrDefault() ?? "";
            if (string.IsNullOrWhiteSpace(path) == true && LocalPDFInfos.Instance.TryGetInfo(processedItem.PDFInfoId, out PDFInfo pdfInfo) == true)
            {
                path = pdfInfo.CurrentPath.GetFullPath();
            }
            if (File.Exists(path) == true)
            {
                System.Diagnostics.Process.Start(path);
                return;
            }
            // Reached when the resolved path does not exist; the message appends the path, which
            // is empty if neither source gave one.
            MessageBox.Show(GlobalStrings.DieDateiWurdeNichtGefunden + Environment.NewLine + path);
        }
        #endregion
        #region GetProcessStatusColor
        public static System.Drawing.Color GetProcessStatusColor(ProcessedItem processedItem)
        {
            // Gray is the result for a null entry and for any status not listed below.
            System.Drawing.Color color = System.Drawing.Color.Gray;
            if (processedItem == null) return color;

            switch (processedItem.GetProcessStatus())
            {
                case TaskData.TaskProcessStatus.Success: color = System.Drawing.Color.FromArgb(0, 130, 0); break;
                case TaskData.TaskProcessStatus.Error: color = System.Drawing.Color.FromArgb(180, 0, 0); break;
                case TaskData.TaskProcessStatus.Pending: color = System.Drawing.Color.FromArgb(50, 50, 50); break;
                case TaskData.TaskProcessStatus.Processing: color = System.Drawing.Color.FromArgb(50, 50, 50); break;
                case TaskData.TaskProcessStatus.Waiting: color = System.Drawing.Color.FromArgb(160, 110, 0); break;
                default: break;
            }

            return color;
        }
        #endregion
    }
}
