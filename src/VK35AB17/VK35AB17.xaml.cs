/*
 * Code-behind for a WPF window that looks up the yarn requirement of one sales-order position and
 * exports it to Excel. SetUp takes the Oracle connection and service proxy from the parameter
 * dictionary and builds the criteria table; Window_Loaded creates the criteria row dwUI from it.
 * btnQuery_Click fills dwUI, runs VK35AB17Data.BuildWBBST and merges the result into setUI, which
 * the grid shows. GenerateReport later passes that same setUI to VK35AB17Report, so a report
 * reflects the last query. btnRegenerateLastInv_Click reruns the query with
 * flagRegenerateLastMonthData raised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using ReflectionStudio.Components.UserControls;
using ReflectionStudio.Core.Database;
using ReflectionStudio.Core.Enums;
using ReflectionStudio.Core.Events;
using ReflectionStudio.Core.Helpers;
using ReflectionStudio.Core;

using ExcelX.ExcelLib;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;

namespace WPFExcelReport
{    
    /// <summary>
    /// Interaction logic for VK35AB17.xaml
    /// </summary>
    public partial class VK35AB17 : DocumentBase
    {
        public OracleConnection OracleDB;
        private int ThreadCount = 0 ;
        private int finishedcount = 0 ;        
        private Dictionary<string, object> dicParamater;
        private VK35AB17Data m_Data;
        private VK35AB17Data m_DataX;
        public DataSet setResult;
        private DataRow dwUI;
        private VK35AB17Report m_rpt;
        public DataRow dwVKPOS;
        /// <summary>
        /// True only while btnRegenerateLastInv_Click is running its query; btnQuery_Click copies
        /// it into m_Data.
        /// </summary>
        private bool flagRegenerateLastMonthData;
        /// <summary>
        /// Resolved from resources on every read, not cached; the query, the grid binding and the
        /// report all use this dataset.
        /// </summary>
        public INTEXDataSet setUI
        {
            get { return this.TryFindResource("iNTEXDataSet") as INTEXDataSet; }
        }
        private int totalrecord = 0;
        public IntexReptServBLClient proxy;
        public OracleCommand orlReadCommand = new OracleCommand();
        private DataSet setANINFOR = new DataSet();
        private ExcelAgent m_exAgent;
        private DataTable tableUI;
        private string LASTINVDATE;

        public VK35AB17()
        {
            this.InitializeComponent();
            this.Name = "销售单原料需求";
            this.Title = "销售单原料需求";

        }

        public override void SetUp(Dictionary<string, object> dicParamater)
        {
            try
            {
                base.SetUp(dicParamater);
                this.InitializeComponent();
                this.dicParamater = dicParamater;
                this.OracleDB = (OracleConnection)dicParamater["OracleDB"];
                this.proxy = (IntexReptServBLClient)dicParamater["proxy"];

                orlReadCommand = OracleDB.CreateCommand();
                orlReadCommand.Parameters.Add("OrdNum", OracleType.NVarChar).Value = "";
                m_Data = new VK35AB17Data();
                m_Data.OracleDB = this.OracleDB;
                m_Data.proxy = this.proxy;

                // Schema of the criteria row; Window_Loaded creates dwUI from this table, so it
                // relies on SetUp having run.
                tableUI = new DataTable("UIData");
                tableUI.Columns.Add("AUFKRS", typeof(string));
                tableUI.Columns.Add("AUFLFD", typeof(string));
                tableUI.Columns.Add("AUFPOS", typeof(string));
                tableUI.Columns.Add("ARTICLE", typeof(string));
                tableUI.Columns.Add("VAR", typeof(string));
                tableUI.Columns.Add("FARBE", typeof(string));
                tableUI.Columns.Add("ORDERNO", typeof(string));

                flagRegenerateLastMonthData = false;
            }
            catch (Exception ex)
            {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
            
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                finishedcount = 0;
                // Clearing and accepting changes lets the merge below start from an empty dataset
                // with no pending row states.
                this.setUI.Clear();
                this.setUI.AcceptChanges();
             
                string  KRS = this.txtKRS.Text.Trim();
                // Zeros are prepended before m_Data.Right is applied with width 6 (3 for the
                // position); KRS is only trimmed, and GenerateReport uses the unpadded text.
                string  LFD = m_Data.Right("000000"+this.txtLFD.Text.Trim(),6);
                string  POS = m_Data.Right("000" + this.txtPOS.Text.Trim(), 3);
                string  ART = this.txtArt.Text.Trim();
                string  VAR = this.txtVar.Text.Trim();
                string  FARBE = this.txtFarbe.Text.Trim();

                // Joined as article-colour-variant, e.g. A1, RED and 01 give A1-RED-01, the key
                // GetRawData compares with CO_REQ_YARN.ARTICLE.
                string ARTICLE = ART + "-" + FARBE + "-" + VAR;       

                // dwUI is null until Window_Loaded has run; a click before that throws here and is
                // only logged.
                dwUI["AUFKRS"] = KRS ;
                dwUI["AUFLFD"] = LFD ;
                dwUI["AUFPOS"] = POS;
                dwUI["ARTICLE"] = ARTICLE;

                m_Data.flagRegenerateLastMonthData = flagRegenerateLastMonthData;
                using (LongOperation op = new LongOperation(this, "读取符合条件的记录"))
                {
                    // The returned table is named VK35AB17; Merge adds it to setUI and the grid
                    // binds to that table.
                    setResult = m_Data.BuildWBBST(dwUI);
                    this.setUI.Merge(setResult);
                    totalrecord = this.setUI.ABPOS.Rows.Count;
                    this.MasterDg.DataContext = this.setUI.Tables["VK35AB17"];
                }
            }
            catch (Exception ex)
            {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // A missing element gives null; an element of another type makes the cast throw
                // into the catch.
                this.dateChooser = (DatePicker)this.FindName("DateChooser");
                dwUI = tableUI.NewRow();

                if (this.setUI != null)
                {
                }
            }
            catch (Exception ex)
            {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }

        public void ItemsControls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView selectedsrc = null;
            try
            {
                ItemsControl DG = sender as ItemsControl;
                System.ComponentModel.ICollectionView view = System.Windows.Data.CollectionViewSource.GetDefaultView(DG.ItemsSource);
                if (e.AddedItems.Count > 0)
                {
                    selectedsrc = e.AddedItems[0] as DataRowView;
                }
            }
            catch (Exception ex)
            {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }
        private void Date_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.GenerateReport("JustExcel");
            }
            catch (Exception ex)
            {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            GenerateReport("DirectPrint");
        }

        private void btnPrintPreview_Click(object sender, RoutedEventArgs e)
        {
            GenerateReport("OpenExcel");
            
        }

        /// <summary>
        /// Creates a new VK35AB17Data from the parameter dictionary and shares its Excel agent with
        /// a new report. ORDERNO is stored in dicParamater first because the VK35AB17Report
        /// constructor reads it from there. Only btnReport_Click wraps this call in a try/catch;
        /// exceptions from print and preview reach the event caller.
        /// </summary>
        public void GenerateReport(string PrintType)
        {            
            Process[] excels = Process.GetProcessesByName("EXCEL");
            string KRS = this.txtKRS.Text.Trim();
            string LFD = this.txtLFD.Text.Trim();
            string POS = this.txtPOS.Text.Trim();
            string ORDERNO = KRS + "-" + LFD + "-" + POS;

            using (LongOperation op = new LongOperation(this, "读取符合条件的记录"))
            {
                this.dicParamater["ORDERNO"] = ORDERNO;
                m_DataX = new VK35AB17Data(this.dicParamater);
                // Keeps the agent's Excel application hidden while the report is written.
                m_DataX.exAgent._app.Visible = false;

                m_DataX.OracleDB = this.OracleDB;
                m_DataX.proxy = this.proxy;
                m_rpt = new VK35AB17Report(this.dicParamater);
                m_rpt.dsSource = this.setUI;
                // PrintType is JustExcel, DirectPrint or OpenExcel depending on which of the three
                // buttons was pressed, and is left to the base report to act on.
                m_rpt.PrintType = PrintType;
                m_rpt.exAgent = m_DataX.exAgent;
                m_rpt.WriteExcelReport("EXCEL");

            }
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
        }

        private void btnRegenerateLastInv_Click(object sender, RoutedEventArgs e)
        {            
            // The query runs synchronously, so the flag is true for exactly this call; resetting
            // it keeps later plain queries from regenerating.
            flagRegenerateLastMonthData = true;
            btnQuery_Click(null, null);
            flagRegenerateLastMonthData = false;

        }
        private void SUMDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }  
    }   
}
