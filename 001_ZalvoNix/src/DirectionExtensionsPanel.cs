using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The area extensions of a keyword rule in the four directions.
/// </summary>
public class DirectionExtensionsPanel : ZalvoNix.UserControls._Rule.ucAreaExtensions
{
    public DataAreaExtensions GetExtensions() => Extensions;
    public void SetExtensions(DataAreaExtensions extensions) => Extensions = extensions;
    public EventHandler GetChangedHandler() => OnChange;
    public void SetChangedHandler(EventHandler handler) => OnChange = handler;
}
