/*
 * Turns on double buffering for a ListView, which reduces flicker when it redraws.
 */
using System.Windows.Forms;

public sealed class DoubleBufferedListView : ListView
{
  public DoubleBufferedListView() => DoubleBuffered = true;
}
