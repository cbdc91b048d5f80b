/*
 * Contract for adding, updating and removing log filter rows, including adding an empty row
 * without arguments.
 */
using ZalvoNix.UserControls.LogFilter;
using PDFShared;
using PDFShared.Classes;
using System.Windows.Forms;

namespace ZalvoNix.Classes
{
    public interface IRowManager
    {
        void AddRow();
        void AddRow(LogFilterRow row);
        void UpdateRow(LogFilterRow row);
        void RemoveRow(LogFilterRow row);
    }
}
