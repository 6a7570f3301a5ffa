/*
 * Helpers shared by report data classes: a right-hand slice of text for padded keys, filling null
 * cells of query tables with defaults, and handing a command's SQL text to the report service
 * proxy, which answers a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using ExcelX.ExcelLib;
using ReflectionStudio.Core;

namespace WPFExcelReport
{
    public class BaseFunction
    {
        public OracleConnection OracleDB;
        public IntexReptServBLClient proxy;
        public ExcelAgent exAgent;
        public string ABPOS;

        public BaseFunction()
        {
        }

        public BaseFunction(Dictionary<string, object> DicGlobalPara)
        {
            exAgent = new ExcelAgent();
        }

        public string Right(string text, int length)
        {
            // Keeps the last length characters, so Right("000000" + "12", 6) gives "000012"; text
            // no longer than length comes back whole.
            return text.Length <= length ? text : text.Substring(text.Length - length);
        }

        public void SetDefault(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                foreach (DataColumn column in table.Columns)
                {
                    // Null string cells become "" and null value-type cells their default, such as
                    // 0.0 for double; cells of other reference types stay null.
                    if (row.IsNull(column) && column.DataType == typeof(string))
                        row[column] = "";
                    else if (row.IsNull(column) && column.DataType.IsValueType)
                        row[column] = Activator.CreateInstance(column.DataType);
                }
            }
        }

        public DataSet Connect2Proxy(OracleCommand command)
        {
            return proxy.ExecuteDataSet(command.CommandText);
        }
    }
}
