// Does the report shell's part for VK35AB17: builds the global parameters, sets the document up
// and shows it in a window.
using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Windows;
using ReflectionStudio.Core;
using WPFExcelReport;

namespace VK35AB17Host
{
    public static class Program
    {
        /// <summary>
        /// WPF windows need a single-threaded apartment; building them on an MTA thread throws.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Dictionary<string, object> dicParamater = new Dictionary<string, object>();
            dicParamater["OracleDB"] = new OracleConnection();
            dicParamater["proxy"] = new IntexReptServBLClient();
            dicParamater["Company"] = "ZENVAREL";
            dicParamater["ExcelFile"] = "ZENVAREL\\ZENVARELPlanningReport.xls";
            VK35AB17 document = new VK35AB17();
            // SetUp runs before the window is built, so the Title read on the next line is
            // whatever SetUp leaves.
            document.SetUp(dicParamater);
            new Application().Run(new Window { Title = document.Title, Content = document });
        }
    }
}
