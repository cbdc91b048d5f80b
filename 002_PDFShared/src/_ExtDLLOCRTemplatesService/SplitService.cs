using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Exceptions;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Service;
using static PDFShared.Classes.TaskDataSplit;
using static PDFShared.Classes.TaskSettingsSplit;

namespace _ExtDLLOCRTemplatesService
{ }
