/*
 * Reads a template .xls into memory, copies one of its sheets under a new name, writes and reads
 * cells of that copy, hides rows and writes the whole workbook to a new file. Open must come first
 * because it sets the folder and workbook. CreateNewSheet then sets the sheet and the output path
 * that the cell methods and Save rely on.
 */
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelX.ExcelLib
{
    /// <summary>
    /// The workbook work of a report, on .xls files with NPOI; rows and columns count from 1, as in Excel.
    /// </summary>
    public class ExcelAgent
    {
        public Excel._Application _app = new Excel.Application();
        public string Company;
        public string strExcelFile;
        private string folder;
        private string saveAs;
        private HSSFWorkbook workbook;
        private ISheet sheet;

        public void Open(string file)
        {
            folder = Path.GetDirectoryName(file);
            using (FileStream stream = File.OpenRead(file))
            {
                workbook = new HSSFWorkbook(stream);
            }
        }

        public void CreateNewSheet(string file, string templateSheet, string newSheetName, string option1, string option2)
        {
            saveAs = Path.Combine(folder, file);
            sheet = workbook.CloneSheet(workbook.GetSheetIndex(templateSheet));
            workbook.SetSheetName(workbook.GetSheetIndex(sheet), newSheetName);
        }

        public void SetCellValue(int row, int col, string text, bool flag)
        {
            // Turns Excel's 1-based position into NPOI's 0-based one and creates the row or cell
            // when absent, so row 3, col 5 lands on index 2, 4.
            IRow sheetRow = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
            (sheetRow.GetCell(col - 1) ?? sheetRow.CreateCell(col - 1)).SetCellValue(text);
        }

        public string GetCellValue(int row, int col)
        {
            ICell cell = sheet.GetRow(row - 1)?.GetCell(col - 1);
            // A missing row or cell reads as empty text.
            return cell == null ? "" : cell.ToString();
        }

        /// <summary>
        /// The text that the range's cells share, as Excel's Range.Text; empty where they differ.
        /// </summary>
        public string GetRangeValue(int row1, int row2, int col1, int col2)
        {
            string text = GetCellValue(row1, col1);
            for (int row = row1; row <= row2; row++)
            {
                for (int col = col1; col <= col2; col++)
                {
                    // Each cell is compared with the top-left one; a range 3..3, 5..6 holding
                    // "1200" and "" answers "".
                    if (GetCellValue(row, col) != text)
                        return "";
                }
            }
            return text;
        }

        public void HideRows(int row1, int col1, int row2, int col2)
        {
            // Hides each row from row1 to row2 inclusive by giving it zero height, creating rows
            // that do not exist yet.
            for (int row = row1; row <= row2; row++)
            {
                (sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1)).ZeroHeight = true;
            }
        }

        public string Save()
        {
            using (FileStream stream = File.Create(saveAs))
            {
                workbook.Write(stream);
            }
            return saveAs;
        }
    }
}
