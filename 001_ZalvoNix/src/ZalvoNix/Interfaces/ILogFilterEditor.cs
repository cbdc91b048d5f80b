/*
 * Internal contract for adding and removing LogFilterItem entries, visible only inside this
 * assembly.
 */
using System.Windows.Forms;
using ZalvoNix.Classes;

namespace ZalvoNix.Interfaces;

internal interface ILogFilterEditor
{
	void AddFilterItem(LogFilterItem item);

	void RemoveFilterItem(LogFilterItem item);
}
