// Stand-in for FlexCel.XlsAdapter.XlsFile: NPOI reads .xls and .xlsx, writes the .xlsx and sizes the columns
// (README). Rows and columns are 1-based, as the callers count them. Only the members the program calls.
using System.Collections.Generic;
using System.IO;
using FlexCel.Core;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace FlexCel.XlsAdapter
{
    public class XlsFile
    {
        internal IWorkbook Workbook;
        private int activeSheet = 1;
        private readonly DataFormatter formatter = new DataFormatter();
        private IFormulaEvaluator evaluator;
        private readonly List<TFlxFormat> formats = new List<TFlxFormat>();
        private readonly Dictionary<int, ICellStyle> styles = new Dictionary<int, ICellStyle>();
        private readonly Dictionary<ICellStyle, TFlxFormat> formatsOfStyles = new Dictionary<ICellStyle, TFlxFormat>();
        private readonly Dictionary<int, Dictionary<int, double>> autofitColumns = new Dictionary<int, Dictionary<int, double>>();

        public XlsFile()
        {
        }

        public XlsFile(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                Open(stream);
            }
        }

        public XlsFile(int sheetCount, TExcelFileFormat fileFormat, bool allowOverwritingFiles)
        {
            Workbook = new XSSFWorkbook();
            for (int i = 1; i <= sheetCount; i++)
            {
                Workbook.CreateSheet("Sheet" + i);
            }
        }

        public void Open(Stream stream)
        {
            Workbook = WorkbookFactory.Create(stream);
            evaluator = null;
            activeSheet = 1;
        }

        internal ISheet Sheet => Workbook.GetSheetAt(activeSheet - 1);

        public int ActiveSheet
        {
            get => activeSheet;
            set
            {
                activeSheet = value;
                Workbook.SetActiveSheet(value - 1);
                Workbook.SetSelectedTab(value - 1);
            }
        }

        public string SheetName
        {
            get => Workbook.GetSheetName(activeSheet - 1);
            set => Workbook.SetSheetName(activeSheet - 1, value);
        }

        public int RowCount => Sheet.PhysicalNumberOfRows == 0 ? 0 : Sheet.LastRowNum + 1;

        public int ColCountInRow(int row)
        {
            return Sheet.GetRow(row - 1)?.Cells.Count ?? 0;
        }

        public int ColFromIndex(int row, int index)
        {
            return Sheet.GetRow(row - 1).Cells[index - 1].ColumnIndex + 1;
        }

        public TRichString GetStringFromCell(int row, int col)
        {
            ICell cell = Sheet.GetRow(row - 1)?.GetCell(col - 1);
            if (cell == null)
            {
                return null;
            }
            if (evaluator == null)
            {
                evaluator = Workbook.GetCreationHelper().CreateFormulaEvaluator();
            }
            return formatter.FormatCellValue(cell, evaluator);
        }

        public void SetCellValue(int row, int col, object value)
        {
            ICell cell = GetOrCreateCell(row, col);
            switch (value)
            {
                case null:
                    cell.SetBlank();
                    break;
                case string text:
                    cell.SetCellValue(text);
                    break;
                case bool flag:
                    cell.SetCellValue(flag);
                    break;
                case int _:
                case long _:
                case short _:
                case byte _:
                case float _:
                case double _:
                case decimal _:
                    cell.SetCellValue(Convert.ToDouble(value));
                    break;
                default:
                    cell.SetCellValue(value.ToString());
                    break;
            }
        }

        public void SetCellValue(int row, int col, object value, int xf)
        {
            SetCellValue(row, col, value);
            GetOrCreateCell(row, col).CellStyle = GetStyle(xf);
        }

        public TFlxFormat GetDefaultFormat => new TFlxFormat();

        public TFlxFormat GetCellVisibleFormatDef(int row, int col)
        {
            ICellStyle style = Sheet.GetRow(row - 1)?.GetCell(col - 1)?.CellStyle;
            return style != null && formatsOfStyles.TryGetValue(style, out TFlxFormat format) ? format.Clone() : new TFlxFormat();
        }

        public int AddFormat(TFlxFormat format)
        {
            formats.Add(format.Clone());
            return formats.Count - 1;
        }

        public void MergeCells(int firstRow, int firstCol, int lastRow, int lastCol)
        {
            Sheet.AddMergedRegion(new CellRangeAddress(firstRow - 1, lastRow - 1, firstCol - 1, lastCol - 1));
        }

        public void MarkColForAutofit(int col, bool autofit, double adjustment)
        {
            if (!autofitColumns.TryGetValue(activeSheet, out var columns))
            {
                autofitColumns[activeSheet] = columns = new Dictionary<int, double>();
            }
            if (autofit)
            {
                columns[col] = adjustment;
            }
            else
            {
                columns.Remove(col);
            }
        }

        public void AutofitMarkedRowsAndCols()
        {
            if (!autofitColumns.TryGetValue(activeSheet, out var columns))
            {
                return;
            }
            foreach (var column in columns)
            {
                Sheet.AutoSizeColumn(column.Key - 1, true);
                // Excel takes at most 255 characters of 256 units each.
                Sheet.SetColumnWidth(column.Key - 1, (int)Math.Min(255 * 256, Sheet.GetColumnWidth(column.Key - 1) * column.Value));
            }
        }

        public void Save(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Workbook.Write(stream, true);
            }
        }

        private ICell GetOrCreateCell(int row, int col)
        {
            IRow sheetRow = Sheet.GetRow(row - 1) ?? Sheet.CreateRow(row - 1);
            return sheetRow.GetCell(col - 1) ?? sheetRow.CreateCell(col - 1);
        }

        private ICellStyle GetStyle(int xf)
        {
            if (styles.TryGetValue(xf, out ICellStyle style))
            {
                return style;
            }
            TFlxFormat format = formats[xf];
            style = Workbook.CreateCellStyle();
            style.WrapText = format.WrapText;
            if (format.HAlignment == THFlxAlignment.center)
            {
                style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            }
            IFont font = Workbook.CreateFont();
            font.IsBold = format.Font.Style.HasFlag(TFlxFontStyles.Bold);
            if (format.Font.Color.Theme.HasValue && font is XSSFFont xssfFont)
            {
                xssfFont.SetThemeColor((short)format.Font.Color.Theme.Value);
            }
            style.SetFont(font);
            if (format.FillPattern.Pattern == TFlxPatternStyle.Solid)
            {
                style.FillPattern = FillPattern.SolidForeground;
                if (format.FillPattern.FgColor.Theme.HasValue && style is XSSFCellStyle xssfStyle)
                {
                    xssfStyle.SetFillForegroundColor(ToColor(format.FillPattern.FgColor));
                }
            }
            styles[xf] = style;
            formatsOfStyles[style] = format;
            return style;
        }

        private static XSSFColor ToColor(TExcelColor color)
        {
            return new XSSFColor { Theme = (int)color.Theme.Value, Tint = color.Tint };
        }
    }
}
