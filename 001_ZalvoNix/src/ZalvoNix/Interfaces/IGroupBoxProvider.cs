/*
 * Contract supplying three separate WinForms group boxes: options, output and filter.
 */
using System.Windows.Forms;

namespace ZalvoNix.Interfaces;

public interface IGroupBoxProvider
{
	GroupBox GetOptionsGroupBox();

	GroupBox GetOutputGroupBox();

	GroupBox GetFilterGroupBox();
}
