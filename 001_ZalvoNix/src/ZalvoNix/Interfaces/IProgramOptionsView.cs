/*
 * Contract for a program options page that loads controls from options, writes them back and
 * reports whether they are valid.
 */
using PDFShared.Classes;
using PDFShared.Classes._Options;
using System.Text;

namespace ZalvoNix.Interfaces
{
    public interface IProgramOptionsView
    {
        void SetControlValues(Options options);
        void GetControlValues(Options options);
        bool GetIsValid();
    }
}
