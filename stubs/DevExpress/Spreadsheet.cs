// Stand-in for DevExpress.Spreadsheet's Workbook, with the members the code calls: NPOI reads the
// .xls/.xlsx file and each sheet's cells, as shown, become lines of a plain-text PDF (TextPdf);
// formatting and charts are not kept (README).
using System.IO;
using System.Text;
using NPOI.SS.UserModel;

namespace DevExpress.Spreadsheet
{
    public class Workbook : IDisposable
    {
        private readonly StringBuilder _text = new StringBuilder();

        public bool LoadDocument(string path)
        {
            _text.Clear();
            var formatter = new DataFormatter();
            using (FileStream stream = File.OpenRead(path))
            using (IWorkbook workbook = WorkbookFactory.Create(stream))
            {
                for (int s = 0; s < workbook.NumberOfSheets; s++)
                {
                    ISheet sheet = workbook.GetSheetAt(s);
                    _text.Append(sheet.SheetName).Append("\n\n");
                    foreach (IRow row in sheet)
                        _text.Append(string.Join("\t", Enumerable.Range(0, Math.Max(0, (int)row.LastCellNum))
                            .Select(i => row.GetCell(i) is ICell cell ? formatter.FormatCellValue(cell) : string.Empty))).Append('\n');
                    _text.Append('\n');
                }
            }
            return true;
        }

        public void ExportToPdf(string path)
        {
            TextPdf.Write(path, _text.ToString(), 36f, 36f, 36f, 36f, 9f);
        }

        public void Dispose()
        {
        }
    }
}
