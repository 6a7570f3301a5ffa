/*
 * Writes the queried requirement rows into an Excel planning template and then calls the base
 * WriteExcelReport with the file type. The window sets dsSource, PrintType and exAgent before
 * calling WriteExcelReport, which opens the template, adds a sheet named after the order, fills it
 * through FillInExcelData and hides rows whose quantity cells read "0".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using ExcelX.ExcelLib;
using ExcelX.ExcelTabularReport;
using ReflectionStudio.Core;
using ReflectionStudio.Core.Events;

using System.Windows;

namespace WPFExcelReport
{
    public class VK35AB17Report : BaseReport
    {
        private string ORDERNO;
        private string strCompany = "ZENVAREL";
        private string strExcelFile = "";
        private string sheetName = "";
        private String Standard = "VK35AB17";
        private String filePath = "C:\\intex.w\\Report\\ZENVAREL\\ZENVARELPlanningReport.xls";
        public VK35AB17Report()
            : base()
        { 
        
        }
        /// <summary>
        /// Indexes ORDERNO, Company and ExcelFile directly, so each key must be present or the
        /// constructor throws; the ExcelFile value is then replaced by a fixed template name.
        /// </summary>
        public VK35AB17Report(Dictionary<String, Object> dicParamater)
            : base(dicParamater) 
        {
            ORDERNO = dicParamater["ORDERNO"].ToString().Trim();
            strCompany = dicParamater["Company"].ToString().Trim();
            strExcelFile = dicParamater["ExcelFile"].ToString().Trim();
            strExcelFile = "ZENVAREL\\ZENVARELPlanningReport.xls";
            columns.Add("ORDERNO");
            columns.Add("ARTICLE");
            columns.Add("QTY");
            columns.Add("WASTAGE");
            columns.Add("TYPE");
            columns.Add("YARN");
            columns.Add("GSGARNBEZ");
            columns.Add("COLOR");
            columns.Add("GSCBEZ");
        }
        
        /// <summary>
        /// Writes one sheet row per row of the VK35AB17 table, starting at row xStart, e.g. xStart
        /// 3 puts the first record on row 3 and the next on row 4. Values go to fixed sheet columns
        /// 3 to 9, 12, 17 and 18 as text, whatever the columns argument holds. A missing table
        /// throws inside the try, is logged, and HideNullRows is skipped.
        /// </summary>
        public void FillInExcelData(ArrayList columns, DataSet setSource, int xStart = 2, int yStart = 1)
        {
            try
            {
                int iXPosition = xStart;
                int iYPosition = yStart;
                DataTable TabularData = setSource.Tables["VK35AB17"];

                foreach (DataRow dwRow in TabularData.Rows)
                {
                    iYPosition = yStart;
                    foreach (DataColumn dcColumn in TabularData.Columns)
                    {
                        exAgent.SetCellValue(iXPosition, 3, dwRow["ORDERNO"].ToString(), false);
                        exAgent.SetCellValue(iXPosition, 4, dwRow["ARTICLE"].ToString(), false);
                        exAgent.SetCellValue(iXPosition, 5, dwRow["QTY"].ToString(), false);
                        exAgent.SetCellValue(iXPosition, 6, dwRow["WASTAGE"].ToString(), false);
                        exAgent.SetCellValue(iXPosition, 7, dwRow["TYPE"].ToString(), false);
                        exAgent.SetCellValue(iXPosition, 8, dwRow["YARN"].ToString(), false);
                        exAgent.SetCellValue(iXPosition, 9, dwRow["GSHANDLNR"].ToString(), false);
                        exAgent.SetCellValue(iXPosition, 12, dwRow["SOSTAGE"].ToString(), false);
                        exAgent.SetCellValue(iXPosition, 17, dwRow["KWASTAGE"].ToString(), false);
                        exAgent.SetCellValue(iXPosition, 18, dwRow["FWASTAGE"].ToString(), false);
                    }
                    iXPosition++;

                }
                HideNullRows();
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
        }
        /// <summary>
        /// Checks sheet rows 3 to 49, reading columns 5 to 6, where FillInExcelData puts QTY and
        /// WASTAGE, as one trimmed string; rows where it equals "0" are hidden. Rows written beyond
        /// 49 are not checked.
        /// </summary>
        private void HideNullRows()
        {
            int icount,jcount,itotal;
            int iFirstColumn,iLastColumn;            
            object curvalue;
            try
            {
                icount = 0;
                jcount = 1;
                itotal = 1;
                curvalue = exAgent.GetCellValue(1, 1);
                jcount = 3;
                itotal = 49;
                iFirstColumn=5;
                iLastColumn =6;

                for (int i=jcount;i <= itotal; i++)
                {
                    curvalue = exAgent.GetRangeValue(i,i,iFirstColumn,iLastColumn).Trim();
                    if((string)curvalue =="0"  )
                    {
                        icount=icount+1;
                        exAgent.HideRows(i,iFirstColumn,i, iLastColumn);                     
                    }
                }
            }
            catch(Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
        }
        /// <summary>
        /// Requires exAgent and dsSource to be set first; the window assigns both. Opens a fixed
        /// template path, then creates a sheet named from ORDERNO; CellsName is the current short
        /// time without colons, e.g. 14:05 becomes 1405 under a 24-hour culture. Data is filled
        /// from row 3 before the base call so the base output includes it.
        /// </summary>
        public override void WriteExcelReport(string fileType)
        {

            string sheetName = "";
            string CellsName = "";
            string CurLib = "VK35AB17";
            strExcelFile = "ZENVAREL\\ZENVARELPlanningReport.xls";            
            string excelFile = "C:\\intex.w\\Report\\" + strExcelFile;
            exAgent.Open(excelFile);
            exAgent.Company = this.strCompany;
            exAgent.strExcelFile = this.strExcelFile;
            sheetName = "Planning\\" + ORDERNO + "原料需求.xls";
            CellsName = System.DateTime.Now.ToShortTimeString().Replace(":", "");
            exAgent.CreateNewSheet(sheetName, CurLib, CellsName, "", "");
            this.FillInExcelData(this.columns, this.dsSource, 3, 3);

            base.WriteExcelReport(fileType);
        }
    }
}
