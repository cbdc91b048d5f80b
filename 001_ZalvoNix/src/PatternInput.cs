using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The panel of the date format editors that holds the pattern entry.
/// </summary>
public class PatternInput : UserControl
{
}
