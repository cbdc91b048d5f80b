// Names under which files of this part call DateFormatsForm; each alias joins the name to that class (one file a
// class, so a name stays out of the build only while its own class does).
// The date format options' editor of the date format lists.
global using DateFormatEditorDialog = DateFormatsForm;

using System;
using PDFShared.Classes;

partial class DateFormatsForm
{
    public void SetLists(DateFormatLists lists, Guid defaultId) => ShowFormats(lists, defaultId);

    public void GetLists(DateFormatLists lists) => CollectFormats(lists);
}
