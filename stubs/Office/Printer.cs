// Stand-in for the printer, a device: it keeps the files sent to it.
using System.Collections.Generic;

namespace ExcelX.ExcelLib
{
    public static class Printer
    {
        public static readonly List<string> Printed = new List<string>();

        public static void Print(string file)
        {
            Printed.Add(file);
        }
    }
}
