// Stand-in for the ReflectionStudio framework's FilteringDataGrid: a plain DataGrid.
using System.Windows.Controls;

namespace Labs.Filtering
{
    public class FilteringDataGrid : DataGrid
    {
    }
}
