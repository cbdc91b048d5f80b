// Stand-in for FlexCel.Render.FlexCelHtmlExport: writes the active sheet of the NPOI workbook as one HTML table
// (README). The sheet has no images, so the image folder stays empty. Only the members the program calls.
using System.IO;
using System.Net;
using System.Text;
using FlexCel.XlsAdapter;
using NPOI.SS.UserModel;

namespace FlexCel.Render
{
    public class FlexCelHtmlExport
    {
        private readonly XlsFile workbook;

        public FlexCelHtmlExport(XlsFile workbook)
        {
            this.workbook = workbook;
        }

        public void Export(string fileName, string imagePath)
        {
            ISheet sheet = workbook.Sheet;
            var html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>")
                .Append(WebUtility.HtmlEncode(sheet.SheetName)).Append("</title></head><body>\n<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">\n");
            for (int row = 1; row <= workbook.RowCount; row++)
            {
                html.Append("<tr>");
                int lastCol = workbook.ColCountInRow(row) > 0 ? workbook.ColFromIndex(row, workbook.ColCountInRow(row)) : 0;
                for (int col = 1; col <= lastCol; col++)
                {
                    int span = 1;
                    bool hidden = false;
                    for (int i = 0; i < sheet.NumMergedRegions; i++)
                    {
                        var region = sheet.GetMergedRegion(i);
                        if (region.IsInRange(row - 1, col - 1))
                        {
                            hidden = region.FirstColumn != col - 1 || region.FirstRow != row - 1;
                            span = region.LastColumn - region.FirstColumn + 1;
                        }
                    }
                    if (hidden)
                    {
                        continue;
                    }
                    ICell cell = sheet.GetRow(row - 1).GetCell(col - 1);
                    bool bold = cell != null && cell.CellStyle.GetFont(workbook.Workbook).IsBold;
                    string text = WebUtility.HtmlEncode(workbook.GetStringFromCell(row, col)?.ToString() ?? string.Empty).Replace("\n", "<br>");
                    html.Append(span > 1 ? $"<td colspan=\"{span}\">" : "<td>").Append(bold ? "<b>" + text + "</b>" : text).Append("</td>");
                }
                html.Append("</tr>\n");
            }
            File.WriteAllText(fileName, html.Append("</table>\n</body></html>\n").ToString(), Encoding.UTF8);
        }
    }
}
