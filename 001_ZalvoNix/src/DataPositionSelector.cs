using PDFShared.Classes._Data;
using System;

/// <summary>
/// Where the data stands beside the keyword (the position grid of ucDataPosition), under the names
/// the keyword area editor (DataAreaControl) calls.
/// </summary>
public class DataPositionSelector : ZalvoNix.UserControls._Rule.DeterminationByKeyword.ucDataPosition
{
    public DataPosition DataPosition { get => Position; set => Position = value; }
    public EventHandler SelectionChanged { get => OnChange; set => OnChange = value; }
}
