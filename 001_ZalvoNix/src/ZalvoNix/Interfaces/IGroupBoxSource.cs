/*
 * Contract for a type that hands out a single WinForms group box.
 */
using System.Windows.Forms;

namespace ZalvoNix.Interfaces;

public interface IGroupBoxSource
{
	GroupBox GetGroupBox();
}
