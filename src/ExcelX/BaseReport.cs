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
        /// Saves the workbook (.xls), then prints it (DirectPrint) or shows Excel (OpenExcel);
        /// for JustExcel the saved file is the result.
        /// </summary>
        public virtual void WriteExcelReport(string fileType)
        {
            string file = exAgent.Save();
            if (PrintType == "DirectPrint")
                Printer.Print(file);
            else if (PrintType == "OpenExcel")
                exAgent._app.Visible = true;
        }
    }
}
