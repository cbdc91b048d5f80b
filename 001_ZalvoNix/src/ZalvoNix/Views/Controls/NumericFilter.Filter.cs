// The number filters of the metadata filter (Filter).
global using NumberFilterControl = ZalvoNix.Views.Controls.NumericFilter;

using PDFShared.Classes;

namespace ZalvoNix.Views.Controls;

public sealed partial class NumericFilter
{
    /// <summary>
    /// The filter as the metadata filter panel reads and writes it.
    /// </summary>
    public NumberFilter Filter { get => GetNumberFilter(); set => SetNumberFilter(value); }
}
