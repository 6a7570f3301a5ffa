// Stand-in for Excel's application, a host program that does not run here (the workbook work is done
// by ExcelAgent with NPOI): Visible stands for Excel's window being shown to the user, Workbooks for
// the files opened in it, Running for its process, which Quit ends.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application : _Application
    {
        public bool Visible { get; set; }
        public bool Running { get; private set; } = true;
        public readonly OpenWorkbooks Workbooks = new OpenWorkbooks();
        Workbooks _Application.Workbooks => Workbooks;

        public void Quit()
        {
            Running = false;
        }
    }

    public class OpenWorkbooks : List<string>, Workbooks
    {
        public void Open(string Filename)
        {
            // Only records the name; Excel's Open reads the file.
            Add(Filename);
        }
    }
}
