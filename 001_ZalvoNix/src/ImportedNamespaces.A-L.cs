// Namespaces that files of this part (A-L) import but in which no type is declared (yet);
// declared here, empty, so that those imports bind.
namespace CopyDataStructures { }
namespace DraroTra { }
namespace PDFShared.Classes.Enums.States { }
namespace PDFShared.Classes.Events { }
namespace PDFShared.Classes._Autocapture { }
namespace PDFShared.Classes._Options.Dialogs.Options { }
namespace PDFShared.Classes._Processing { }
namespace PDFShared.Classes._Profiles { }
namespace PDFShared.Classes._States { }
namespace PDFShared.DatabaseAutocaptureStructures { }
namespace PDFShared.Forms { }
namespace PDFShared.Helpers { }
namespace PDFShared.HiddenDescriptionClasses { }
namespace PDFShared.NEW._Enums._FolderWatching { }
namespace PDFShared.Utilities { }
namespace PDFShared.Utilities.Dialogs.Import { }
namespace PDFShared.Windows { }
