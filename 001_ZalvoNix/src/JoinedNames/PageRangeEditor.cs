// Names under which files of this part call PageRangeEditor's members: the e-mail filter reaches the
// restriction and the change handler as PageRange and RangeChanged.
using System;
using PDFShared.Classes;

partial class PageRangeEditor
{
    public PageRangeRestriction PageRange
    {
        get => CreateRestriction();
        set => LoadRestriction(value);
    }

    public EventHandler RangeChanged
    {
        get => GetChangedHandler();
        set => SetChangedHandler(value);
    }
}
