/*
 * Reads pairs of text values from the first two columns of every row of a spreadsheet loaded with
 * FlexCel. Prefix and bracket text is stripped from both values, and rows with an empty first
 * value are left out. Success is reported as a bool, with any failure text in errorMsg.
 */
using FlexCel.Core;
using FlexCel.XlsAdapter;
using System;
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class ExcelFileReader
    {
        public static bool TryGetValuesFromFile(string path, out List<(string, string)> columnValues, out string errorMsg)
        {
            columnValues = new List<(string, string)>();
            errorMsg = string.Empty;
            bool retval = false;
            try
            {
                XlsFile xlsFile = new XlsFile(path);
                // FlexCel rows and columns are 1-based; the ColCountInRow checks keep a short row
                // from being read past its last column.
                for (int i = 1; i <= xlsFile.RowCount; i++)
                {
                    string value1 = string.Empty;
                    string value2 = string.Empty;
                    if (xlsFile.ColCountInRow(i) >= 1)
                    {
                        // A cell "[0x1F]" becomes "1F"; every "0x", "[" and "]" anywhere in the
                        // text is removed, not only at the ends.
                        value1 = (xlsFile.GetStringFromCell(i, 1) ?? string.Empty).Replace(@"0x", "").Replace(@"[", "").Replace(@"]", "");
                    }
                    if (xlsFile.ColCountInRow(i) >= 2)
                    {
                        value2 = (xlsFile.GetStringFromCell(i, 2) ?? string.Empty).Replace(@"0x", "").Replace(@"[", "").Replace(@"]", "");
                    }
                    // Rows whose first value is empty are skipped, while an empty second value is
                    // kept as an empty string.
                    if (!string.IsNullOrEmpty(value1))
                    {
                        columnValues.Add((value1, value2));
                    }
                }
                retval = true;
            }
            catch (Exception ex)
            {
                // The inner exception's message is used when there is one; columnValues keeps any
                // rows read before the failure.
                Exception? innerEx = ex.InnerException ?? ex;
                errorMsg = innerEx.Message;
            }
            return retval;
        }
    }
}
