using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The "extend by" entry of an area extension.
/// </summary>
public class uctlWordTextBox : ZalvoNix.UserControls._Rule.ucAreaExtensionBy
{
    public DataAreaExtensionBy DataArea { get => ExtensionBy; set => ExtensionBy = value; }
    public EventHandler ValueChanged { get => OnChange; set => OnChange = value; }
}
