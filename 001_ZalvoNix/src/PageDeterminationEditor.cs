using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The page determination of the rule editors (pages by index or by search text).
/// </summary>
public class PageDeterminationEditor : ZalvoNix.UserControls._Rule._Determination.ucPageDetermination
{
    public DataPageDetermination PageDetermination { get => Determination; set => Determination = value; }
    public EventHandler Changed { get => OnChange; set => OnChange = value; }

    /// <summary>
    /// Takes the text determination of the rule, which decides the page types on offer.
    /// </summary>
    public void ApplyDetermination(DataDetermination determination) => TextDetermination = determination.TextDetermination;
    public void SetDataDetermination(DataDetermination determination) => ApplyDetermination(determination);
    public void LoadDataDetermination(DataDetermination determination) => ApplyDetermination(determination);
}
