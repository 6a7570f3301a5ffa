using System.Collections;
using System.Collections.Generic;
using System.Data;
using ExcelX.ExcelLib;

namespace ExcelX.ExcelTabularReport
{
    public class BaseReport
    {
        public ArrayList columns = new ArrayList();
        public DataSet dsSource;
        public string PrintType;
        public ExcelAgent exAgent;

        public BaseReport()
        {
        }

        public BaseReport(Dictionary<string, object> dicParamater)
        {
        }

        /// <summary>
        /// Saves the workbook (.xls), then prints it (DirectPrint) or opens it in Excel and shows it
        /// (OpenExcel); for JustExcel the saved file is the result. Excel is quit unless it shows the file.
        /// </summary>
        public virtual void WriteExcelReport(string fileType)
        {
            // Saving comes first, so the printer and Excel both get the file as just written.
            // CreateNewSheet must already have run on exAgent, since it names the file.
            string file = exAgent.Save();
            if (PrintType == "DirectPrint")
                Printer.Print(file);
            // This is not an else-if. DirectPrint and any unknown PrintType also reach Quit.
            if (PrintType == "OpenExcel")
            {
                exAgent._app.Workbooks.Open(file);
                exAgent._app.Visible = true;
            }
            else
                exAgent._app.Quit();
        }
    }
}
