// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;

namespace Privotec.Sdk.Internals
{
    public static class controls_helper
    {
        /// <summary>给表格建 rows 行 columns 列; isStar 时各行列按比例平分, 否则自动大小</summary>
        public static void set_grid_column_row(Grid grid, int rows, int columns, bool isStar)
        {
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            var length = isStar ? new GridLength(1, GridUnitType.Star) : GridLength.Auto;
            for (int i = 0; i < rows; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = length });
            }
            for (int i = 0; i < columns; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = length });
            }
        }
    }
}
