// Namespaces that files of this library import but in which no type is declared (yet); declared here,
// empty, so that those imports bind.
namespace AppCryptography { }
namespace PDFShared.Classes.Controls { }
namespace PDFShared.Classes.MainWindow { }
namespace PDFShared.Classes.Office { }
namespace PDFShared.Classes.ThreadManager { }
namespace PDFShared.Classes._Data.CsvImport { }
namespace PDFShared.Classes._DocumentReaders { }
namespace PDFShared.Classes._ErrorHandling { }
namespace PDFShared.Classes._NotificationHandling { }
namespace PDFShared.Classes._OutputFiles { }
namespace PDFShared.Classes._PDFInfo { }
namespace PDFShared.Classes._Service.ClassExtensions { }
namespace PDFShared.Classes._Service._Logging { }
namespace PDFShared.Classes._Service._Processing { }
namespace PDFShared.Classes._Task { }
namespace PDFShared.Classes._Tasks { }
namespace PDFShared.Controls._MainWindowControls { }
namespace PDFShared.Controls.Statistics { }
namespace PDFShared.Enums { }
namespace PDFShared.Helper { }
namespace PDFShared.Language { }
namespace PDFShared.Services.Workflow.Context { }
namespace PDFShared.ValueHoldClasses.Global { }
namespace PDFShared._Helpers { }
