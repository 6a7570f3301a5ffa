// Stand-in for Excel's application, a host program that does not run here (the workbook work is done
// by ExcelAgent with NPOI): Visible stands for Excel's window being shown to the user.
namespace Microsoft.Office.Interop.Excel
{
    public class Application : _Application
    {
        public bool Visible { get; set; }
    }
}
