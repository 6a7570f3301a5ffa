/*
 * Tests the VK35AB17 query and report end to end. Query builds the UI row that the query reads and
 * checks the decoded yarn lines against the sample database. Report fills a data set by hand,
 * writes the planning workbook from the template, and checks the cells, the hidden rows, printing
 * and showing.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using ExcelX.ExcelLib;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ReflectionStudio.Core;
using ReflectionStudio.Core.Database;
using WPFExcelReport;
using Xunit;

public class VK35AB17Tests
{
    // The query as btnQuery_Click joins it, against stubs/intex.sql on PostgreSQL.
    private static DataTable Query(string lfd)
    {
        VK35AB17Data data = new VK35AB17Data();
        data.OracleDB = new OracleConnection();
        data.proxy = new IntexReptServBLClient();
        DataTable tableUI = new DataTable("UIData");
        foreach (string column in new[] { "AUFKRS", "AUFLFD", "AUFPOS", "ARTICLE" })
            tableUI.Columns.Add(column, typeof(string));
        DataRow dwUI = tableUI.NewRow();
        dwUI["AUFKRS"] = "01";
        // Pads the order number to six digits and the position to three, so "12" becomes "000012"
        // and "1" becomes "001".
        dwUI["AUFLFD"] = data.Right("000000" + lfd, 6);
        dwUI["AUFPOS"] = data.Right("000" + "1", 3);
        dwUI["ARTICLE"] = "T1001" + "-" + "WHITE" + "-" + "001";
        return data.BuildWBBST(dwUI).Tables["VK35AB17"];
    }

    [Fact]
    public void QueryAnswersTheYarnLinesDecodedAndComputed()
    {
        DataTable table = Query("12");
        Assert.Equal(2, table.Rows.Count);
        Assert.Equal("01-12-1", table.Rows[0]["ORDERNO"]);
        Assert.Equal("经纱", table.Rows[0]["TYPE"]);
        Assert.Equal("精梳棉纱", table.Rows[0]["GSHANDLNR"]);
        Assert.Equal("漂白", table.Rows[0]["GSCBEZ"]);
        Assert.Equal(36.0, table.Rows[0]["SOSTAGE"]);
        Assert.Equal("纬纱", table.Rows[1]["TYPE"]);
        Assert.Equal(0.0, table.Rows[1]["FWASTAGE"]);
    }

    [Fact]
    public void QueryOfAnotherOrderAnswersNoRows()
    {
        // Order 000013 has no sample lines, so the table comes back with no rows rather than as
        // null.
        Assert.Empty(Query("13").Rows);
    }

    // The report as GenerateReport joins it; the template under the name the code gives its path.
    private static VK35AB17Report Report(string printType)
    {
        // Overwrites any earlier copy so that each run starts from the unfilled template.
        File.Copy("ZENVARELPlanningReport.xls", @"C:\intex.w\Report\ZENVAREL\ZENVARELPlanningReport.xls", true);
        Dictionary<string, object> dic = new Dictionary<string, object>
        {
            { "ORDERNO", "01-12-1" }, { "Company", "ZENVAREL" }, { "ExcelFile", @"ZENVAREL\ZENVARELPlanningReport.xls" }
        };
        VK35AB17Data data = new VK35AB17Data(dic);
        INTEXDataSet set = new INTEXDataSet();
        DataTable table = set.Tables.Add("VK35AB17");
        foreach (string column in new[] { "ORDERNO", "ARTICLE", "TYPE", "YARN", "GSHANDLNR", "COLOR", "GSCBEZ" })
            table.Columns.Add(column, typeof(string));
        foreach (string column in new[] { "QTY", "SOSTAGE", "WASTAGE", "KWASTAGE", "FWASTAGE" })
            table.Columns.Add(column, typeof(double));
        table.Rows.Add("01-12-1", "T1001-WHITE-001", "经纱", "CM40S", "精梳棉纱", "WHITE", "漂白", 1200, 36, 300, 0.03, 2);
        // QTY, SOSTAGE, WASTAGE and FWASTAGE are all 0 here, while the next row differs only by
        // WASTAGE 250; the sheet test expects sheet row 4 hidden and row 5 shown.
        table.Rows.Add("01-12-1", "T1001-WHITE-001", "纬纱", "CM32S", "精梳棉纱", "WHITE", "漂白", 0, 0, 0, 0.03, 0);
        table.Rows.Add("01-12-1", "T1001-WHITE-001", "纬纱", "CM32S", "精梳棉纱", "WHITE", "漂白", 0, 0, 250, 0.03, 0);
        VK35AB17Report report = new VK35AB17Report(dic);
        report.dsSource = set;
        report.PrintType = printType;
        // The report has no agent of its own and writes through the one the data object created.
        report.exAgent = data.exAgent;
        report.WriteExcelReport("EXCEL");
        return report;
    }

    private static Microsoft.Office.Interop.Excel.Application Excel(VK35AB17Report report)
    {
        // Reads the public _app field by reflection and casts it to the concrete class, which
        // exposes Running and the list of opened workbooks.
        return (Microsoft.Office.Interop.Excel.Application)typeof(ExcelAgent).GetField("_app").GetValue(report.exAgent);
    }

    [Fact]
    public void ExcelFillsTheNewSheetFromRow3AndHidesTheZeroRows()
    {
        Microsoft.Office.Interop.Excel.Application excel = Excel(Report("JustExcel"));
        Assert.False(excel.Visible);
        Assert.False(excel.Running);
        HSSFWorkbook book;
        using (FileStream stream = File.OpenRead(@"Planning\01-12-1原料需求.xls"))
            book = new HSSFWorkbook(stream);
        Assert.Equal(2, book.NumberOfSheets);
        ISheet sheet = book.GetSheetAt(1);
        // Sheet index 1 is the added copy; NPOI's row 2, cell 2 is Excel's row 3, column 3, so
        // data starts on row 3, below the header on row 2.
        IRow row = sheet.GetRow(2);
        Assert.Equal("ORDERNO", sheet.GetRow(1).GetCell(2).StringCellValue);
        Assert.Equal("01-12-1", row.GetCell(2).StringCellValue);
        // Numbers arrive as text cells: 1200.0 is written as "1200" and 0.03 as "0.03".
        Assert.Equal("1200", row.GetCell(4).StringCellValue);
        Assert.Equal("经纱", row.GetCell(6).StringCellValue);
        Assert.Equal("精梳棉纱", row.GetCell(8).StringCellValue);
        Assert.Equal("36", row.GetCell(11).StringCellValue);
        Assert.Equal("0.03", row.GetCell(16).StringCellValue);
        Assert.Equal("2", row.GetCell(17).StringCellValue);
        Assert.False(row.ZeroHeight);
        Assert.True(sheet.GetRow(3).ZeroHeight);
        Assert.False(sheet.GetRow(4).ZeroHeight);
    }

    [Fact]
    public void PrintSendsTheFileToThePrinterAndPreviewShowsExcel()
    {
        // DirectPrint quits Excel after printing, and Printed, which gathers every file printed in
        // the process, holds just this report.
        Assert.False(Excel(Report("DirectPrint")).Running);
        Assert.Equal(new[] { @"Planning\01-12-1原料需求.xls" }, Printer.Printed);
        Microsoft.Office.Interop.Excel.Application excel = Excel(Report("OpenExcel"));
        // OpenExcel leaves Excel running and visible, with the saved file as its only opened
        // workbook.
        Assert.True(excel.Visible && excel.Running);
        Assert.Equal(new[] { @"Planning\01-12-1原料需求.xls" }, (List<string>)excel.Workbooks);
    }
}
