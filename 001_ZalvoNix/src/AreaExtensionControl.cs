using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The area extensions of a keyword rule, as the keyword locator reads them.
/// </summary>
public class AreaExtensionControl : ZalvoNix.UserControls._Rule.ucAreaExtensions
{
    public DataAreaExtensions DataArea { get => Extensions; set => Extensions = value; }
    public EventHandler Changed { get => OnChange; set => OnChange = value; }
}
