/*
 * Contract for moving a value between a log filter item and something else.
 */
using PDFShared;
using System.Windows.Forms;


namespace ZalvoNix.Classes
{
    interface ILogFilterValue
    {
        void Get(LogFilterItem item);
        void Set(LogFilterItem item);
    }
}
