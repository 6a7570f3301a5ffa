/*
 * Loads the yarn requirement rows for one sales-order position from Oracle through the service
 * proxy and returns them in a dataset table named VK35AB17. BuildWBBST is what the window calls:
 * it raises start and stop status events around GetRawData and merges the result into a new
 * dataset. GetRawData builds the SQL from the criteria row, runs it through Connect2Proxy and
 * re-decodes three text columns as GB2312. The parameterless constructor also builds a
 * transaction-type list and a summary table schema.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Controls;

using ReflectionStudio.Core;
using ReflectionStudio.Core.Helpers;
using ReflectionStudio.Core.Database;
using ReflectionStudio.Core.Enums;
using ReflectionStudio.Core.Events;

namespace WPFExcelReport
{
    public class VK35AB17Data : BaseFunction
    {
        public bool flagRegenerateLastMonthData;  
        private List<WGSummary> ListWGSummary;
        public int ThreadCount ;
        private string OrderNum;
        private DataTable tbWGSummary;

        ArrayList ListTris = new ArrayList();
        String TrisInclude = "";

        /// <summary>
        /// The window's query path uses this constructor. The dictionary overload, used for
        /// reports, skips both steps, so there ListTris is the initialiser's empty list and
        /// tbWGSummary stays null.
        /// </summary>
        public VK35AB17Data()
            : base()
        {
            BuildTrisList();
            tbWGSummary = new DataTable("WGGSUM");
            tbWGSummary.Columns.Add("ARTICLE", typeof(string));
            tbWGSummary.Columns.Add("WBBDPART", typeof(string));
            tbWGSummary.Columns.Add("FACTORY", typeof(string));
            tbWGSummary.Columns.Add("WBEWMTR", typeof(double));
            tbWGSummary.Columns.Add("PCNUM", typeof(int));
        }

        public VK35AB17Data(Dictionary<string, object> DicGlobalPara) : base(DicGlobalPara)
        { 
            
        }        

        /// <summary>
        /// Reassigning ListTris first means a repeat call does not append duplicates. Each TrisType
        /// holds a code, a sign character and a label.
        /// </summary>
        private void BuildTrisList()
        {
            ListTris = new ArrayList();
            TrisType ttrisType = null;

            // Names seven of the codes below, each with sign +, as semicolon-terminated entries;
            // it is written out by hand, not derived from ListTris.
            TrisInclude = "01;10;11;13;21;27;32;";

            ttrisType = new TrisType("01", "+", "净长");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("10", "+", "货物收入");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("11", "+", "货物收入");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("12", "-", "销售返回");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("13", "+", "产品录入");
            ListTris.Add(ttrisType);

            ttrisType = new TrisType("20", "-", "货物发出");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("21", "+", "货物进入");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("26", "-", "旧布卷减少");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("27", "+", "新布卷增加");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("31", "-", "发货");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("32", "+", "退货");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("36", "-", "生产消耗");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("40", "-", "等级修改减少");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("41", "-", "等级修改增加");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("42", "+", "库存修正减少");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("43", "+", "库存修正增加");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("48", "-", "生产差异-");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("49", "+", "生产差异+");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("51", "+", "消耗差异");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("61", "-", "留位");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("62", "+", "取消留位");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("64", "+", "留位剪布");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("65", "+", "锁定");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("66", "+", "解锁");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("69", "+", "其他修正");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("80", "+", "发票数量");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("88", "-", "价值更改-");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("89", "+", "价值更改");
            ListTris.Add(ttrisType);
            ttrisType = new TrisType("IN", "+", "系统自动调节");
            ListTris.Add(ttrisType);
        }

        /// <summary>
        /// Reads AUFKRS, AUFLFD, AUFPOS and ARTICLE from the row, trimming all but ARTICLE. Any
        /// failure is logged and yields an empty dataset, as does a proxy result with no tables.
        /// </summary>
        public DataSet GetRawData(DataRow dwABPOS)
        {
            DataSet setResult = new DataSet();
            DataSet setResultProxy = new DataSet();
            DataSet setKSB3 = new DataSet();
            DataSet setSource = new DataSet();
            DataTable dtRawData = null;

            string AUFKRS = dwABPOS["AUFKRS"].ToString().Trim();
            string AUFLFD = dwABPOS["AUFLFD"].ToString().Trim();
            string AUFPOS = dwABPOS["AUFPOS"].ToString().Trim();
            string ARTICLE = dwABPOS["ARTICLE"].ToString();
            try
            {
                OracleCommand oraSelectCommand = this.OracleDB.CreateCommand();
                // Joins requirement rows to the order position in VKPOS and to WASTKE by
                // rebuilding its article key as WAKART-WAKWCOL-WAKVAR, excluding VKPSA 'AJ' and
                // keeping mandant '00'. QTY is VKPMENGE1/100, e.g. 12345 gives 123.45; SOSTAGE
                // with VKPMENGE1T2 5000 and WASTAGE 300 gives 50*0.03 = 1.5. ORDERNO uses
                // to_number, so run 000123 and position 001 yield KRS-123-1. Inputs are spliced in
                // with single quotes doubled, so O'B becomes 'O''B'.
                oraSelectCommand.CommandText = " SELECT B.VKPAUFKRS||'-'||to_number(B.VKPAUFLFD)||'-'||TO_NUMBER(B.VKPAUFPOS) AS ORDERNO,  A.ARTICLE,"+
                "VKPMENGE1/100 AS QTY, VKPMENGE1T2/100*A.WASTAGE/10000 AS SOSTAGE,  A.WASTAGE,A.TYPE,A.YARN,A.GSHANDLNR,A.COLOR,A.GSCBEZ,C.WAKEAFAKTR*0.001 AS KWASTAGE,A.FWASTAGE "+
                "  FROM CO_REQ_YARN A,VKPOS B,WASTKE C " +
                "  WHERE A.ARTICLE = TRIM(C.WAKART)||'-'||TRIM(C.WAKWCOL)||'-'||C.WAKVAR "+
                "  AND C.WAKMANDANT ='00' AND B.VKPSA <> 'AJ' " +
                "  AND B.VKPAUFKRS = '" + AUFKRS.Replace("'", "''") + "' AND B.VKPAUFLFD = '" + AUFLFD.Replace("'", "''") + "' AND B.VKPAUFPOS = '" + AUFPOS.Replace("'", "''") + "' " +
                " AND A.ARTICLE = '" + ARTICLE.Replace("'", "''") + "' ORDER BY TYPE ";
                setResultProxy = this.Connect2Proxy(oraSelectCommand);

                if (setResultProxy.Tables.Count > 0)
                {
                    // Only the first table of the proxy result is used.
                    dtRawData = setResultProxy.Tables[0];
                    // Renamed so the window's grid binding and the report's FillInExcelData find
                    // it as VK35AB17.
                    dtRawData.TableName = "VK35AB17";
                    SetDefault(dtRawData);  

                    string b2cstring = "";
                    string tempColumn = "";
                    foreach (DataRow dwData in dtRawData.Rows)
                    {
                        tempColumn = "TYPE";
                        // Treats each value as Latin-1 characters holding GB2312 bytes: encoding
                        // with ISO-8859-1 recovers one byte per character, and decoding those
                        // bytes as gb2312 gives the real text. Only TYPE, GSHANDLNR and GSCBEZ are
                        // converted, each trimmed first.
                        byte[] mybytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwData[tempColumn].ToString().Trim());
                        b2cstring = System.Text.Encoding.GetEncoding("gb2312").GetString(mybytes);
                        dwData[tempColumn] = b2cstring;

                        tempColumn = "GSHANDLNR";
                        mybytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwData[tempColumn].ToString().Trim());
                        b2cstring = System.Text.Encoding.GetEncoding("gb2312").GetString(mybytes);
                        dwData[tempColumn] = b2cstring;

                        tempColumn = "GSCBEZ";
                        mybytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwData[tempColumn].ToString().Trim());
                        b2cstring = System.Text.Encoding.GetEncoding("gb2312").GetString(mybytes);
                        dwData[tempColumn] = b2cstring;
                    }

                    // Merging into a fresh dataset returns the renamed, decoded table; if the
                    // proxy returned no table, setSource stays empty.
                    setSource.Merge(setResultProxy);
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.StackTrace, ex);
            }
            return setSource;
        }

        /// <summary>
        /// Hands the criteria row straight to GetRawData, so it must carry the same four columns.
        /// </summary>
        public DataSet BuildWBBST(DataRow dwUI)
        {
            string msg = "查询完成";
            DataSet setSource = new DataSet();
            DataSet setRaw = new DataSet();
            try
            {
                // GetRawData logs and returns empty on its own failures, so StopProgress still
                // fires then; an exception here or in the merge skips it.
                EventDispatcher.Instance.RaiseStatus("查询开始", StatusEventType.StartProgress);
                setRaw = this.GetRawData(dwUI);

                setSource.Merge(setRaw);

                EventDispatcher.Instance.RaiseStatus(msg, StatusEventType.StopProgress);

            }
            catch (Exception ex)
            {
                Tracer.Error(ABPOS + ex.StackTrace, ex);
            }

            return setSource;
        }
    }
}
