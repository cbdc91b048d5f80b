// Names under which files of this part call OutlookKeepAlive; each alias joins the name to that class (one file a
// class). PDFShared's own alias of this name does not reach other assemblies.
// The other version's service processor sweeps orphaned Outlook instances under this name at its start.
global using OutlookAnchor = PDFShared.Classes.OutlookKeepAlive;
