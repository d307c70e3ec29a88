// Stand-in for the maker's framework: only the members the program calls.
using System.Windows;
using System.Windows.Controls;

namespace Privotec.UI.Controls
{
    public static class GridExtension
    {
        /// <summary>把表格设成 columnCount 列, rowCount 行 (等宽等高)</summary>
        public static void set_grid_column_row(this Grid grid, int columnCount, int rowCount)
        {
            grid.ColumnDefinitions.Clear();
            grid.RowDefinitions.Clear();
            for (int i = 0; i < columnCount; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }
            for (int i = 0; i < rowCount; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }
        }

        /// <summary>把元素放进表格的 (列, 行)</summary>
        public static void AddChild(this Grid grid, UIElement element, int column, int row)
        {
            Grid.SetColumn(element, column);
            Grid.SetRow(element, row);
            grid.Children.Add(element);
        }

        /// <summary>把元素放进表格, 并跨若干列、行</summary>
        public static void AddChild(this Grid grid, UIElement element, int column, int columnSpan, int row, int rowSpan)
        {
            Grid.SetColumnSpan(element, columnSpan);
            Grid.SetRowSpan(element, rowSpan);
            grid.AddChild(element, column, row);
        }
    }
}
