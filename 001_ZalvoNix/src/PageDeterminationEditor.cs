using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The page determination of the rule editors (pages by index, by search text or by barcode), as
/// PageDeterminationControl edits it.
/// </summary>
public class PageDeterminationEditor : UserControl
{
    private readonly PageDeterminationControl pageDetermination = new PageDeterminationControl { Dock = DockStyle.Fill };

    public PageDeterminationEditor()
    {
        Controls.Add(pageDetermination);
    }

    [System.ComponentModel.Browsable(false)]
    public DataPageDetermination PageDetermination { get => pageDetermination.BuildPageDetermination(); set => pageDetermination.LoadPageDetermination(value); }

    [System.ComponentModel.Browsable(false)]
    public EventHandler Changed { get => pageDetermination.GetChangedHandler(); set => pageDetermination.SetChangedHandler(value); }

    [System.ComponentModel.Browsable(false)]
    public DataDetermination.TextDeterminations TextDetermination { get => pageDetermination.GetTextDetermination(); set => pageDetermination.SetTextDetermination(value); }

    /// <summary>
    /// Takes the rule's data determination, whose source decides the page types on offer.
    /// </summary>
    public void ApplyDetermination(DataDetermination determination) => pageDetermination.SetDetermination(determination);
    public void SetDataDetermination(DataDetermination determination) => ApplyDetermination(determination);
    public void LoadDataDetermination(DataDetermination determination) => ApplyDetermination(determination);
    public void LoadDetermination(DataDetermination determination) => ApplyDetermination(determination);
}
