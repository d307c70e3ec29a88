/*
 * A read-only WPF grid shows a DataTable passed to InitDataGrid, with a text box and two buttons
 * above it for filtering its rows. Pressing Enter in the box, clicking the filter button, or
 * clicking the clear button (which first empties the box) all run DoFilter, which refills the
 * table the grid is bound to from the source table. The grid's ItemsSource is only ever set to the
 * DefaultView of filterDataTable, which holds either a full copy of the source or only the rows
 * where some column contains the filter text, ignoring case. The constructor starts with two empty
 * tables, so the grid shows nothing until InitDataGrid has been called.
 */
using Privotec.Util;
using Privotec.UI.Controls;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Data.Common;
using Privotec.UI;
using Privotec.Sdk;

namespace Privotec.BusinessModule
{
    public class EventInfoGridControl : UserControl
    {
        private DataGrid grid;
        /// <summary>
        /// Holds every row; DoFilter reads it but never changes it.
        /// </summary>
        private DataTable sourceDataTable;
        /// <summary>
        /// The table whose DefaultView the grid shows; DoFilter empties and refills it, or swaps it
        /// for a fresh copy of the source.
        /// </summary>
        private DataTable filterDataTable;
        private TextBox txtFilter;

        /// <summary>
        /// After InitDataGrid this disposes the table the caller passed in, because that table has
        /// become the source.
        /// </summary>
        ~EventInfoGridControl()
        {
            sourceDataTable.Dispose();
        }

        public EventInfoGridControl()
        {
            // 创建数据表格
            grid = new DataGrid
            {

                MinWidth = 400,

                HeadersVisibility = DataGridHeadersVisibility.Column,
                EnableRowVirtualization = true,
                IsReadOnly = true
            };


            // Empty placeholders, so DoFilter and the finalizer have tables to work on before
            // InitDataGrid replaces them.
            sourceDataTable = new DataTable();
            filterDataTable = new DataTable();
            // 创建主面板
            var mainPanel = new DockPanel
            {
                LastChildFill = true
            };

            // 创建顶部面板
            var topPanel = new DockPanel
            {
                LastChildFill = false,
                Margin = new Thickness(0, 5, 0, 5)
            };

            //创建 过滤条件 + txtFilter+筛选+清除条件
            TextBlock fileTextBlock = new TextBlock
            {
                Text = "过滤条件：",
                Margin = new Thickness(5, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
            };
            txtFilter = new TextBox
            {
                Width = 280,
                Margin = new Thickness(5, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
            };

            Button searchTextFilterButton = new Button()
            {
                Content = "筛选",
                Margin = new Thickness(5, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
            };

            Button clearTextFilterButton = new Button()
            {
                Content = "清除条件",
                Margin = new Thickness(5, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center,
            };

            // With LastChildFill false and no Dock set on these children, each defaults to
            // Dock.Left, so they line up left to right at their own widths.
            topPanel.Children.Add(fileTextBlock);
            topPanel.Children.Add(txtFilter);
            topPanel.Children.Add(searchTextFilterButton);
            topPanel.Children.Add(clearTextFilterButton);
            mainPanel.AddChild(topPanel, Dock.Top);
            mainPanel.AddChild(grid, Dock.Bottom);
            // A resource reference rather than a fixed brush, so the background follows the
            // resource if it changes later.
            mainPanel.SetResourceReference(BackgroundProperty, BrushKeys.F1);
            Content = mainPanel;
            // All three triggers go through DoFilter, so filtering behaves the same whichever one
            // the user uses.
            txtFilter.KeyDown += TxtFilter_KeyDown;
            searchTextFilterButton.Click += Button_Click;
            clearTextFilterButton.Click += BtnClear_Click;
        }


        private void TxtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                DoFilter();
            }
        }

        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            // With the box empty, DoFilter takes its copy-all branch and every source row comes
            // back.
            txtFilter.Text = "";
            DoFilter();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DoFilter();
        }

        private void DoFilter()
        {
            // In the else branch this same table, already bound to the grid, receives the matches,
            // so the grid updates without ItemsSource being set again.
            filterDataTable.Rows.Clear();
            if (string.IsNullOrEmpty(txtFilter.Text))
            {
                // A fresh copy keeps the source's schema and all its rows, and it has to be bound
                // again because it is a new table.
                filterDataTable = sourceDataTable.Copy();
                grid.ItemsSource = filterDataTable.DefaultView;
            }
            else
            {
                // Column names are collected once, then used both to test each row and to copy its
                // values.
                List<string> columnNames = new List<string>();
                foreach (var column in sourceDataTable.Columns)
                {
                    if (column == null) continue;
                    var dataColumn = column as DataColumn;
                    columnNames.Add(dataColumn.ColumnName);
                }

                foreach (var row in sourceDataTable.Rows)
                {
                    if (row == null)
                    {
                        continue;
                    }

                    DataRow dataRow = row as DataRow;
                    foreach (string columnName in columnNames)
                    {
                        // The match is a case-insensitive substring test on each value's text: the
                        // filter "abc" matches a cell holding "xABCy".
                        if (dataRow[columnName].ToString().ToUpper().Contains(txtFilter.Text.ToUpper()))
                        {
                            // NewRow takes filterDataTable's schema, which was copied from the
                            // source, so every column name read here exists in it.
                            var newRow = filterDataTable.NewRow();
                            foreach (string columnname in columnNames)
                            {
                                newRow[columnname] = dataRow[columnname];
                            }

                            filterDataTable.Rows.Add(newRow);
                            // Stops at the first matching column, so a row that matches in several
                            // columns is added only once.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化数据表格
        /// </summary>
        public void InitDataGrid(DataTable table)
        {
            // The table is kept, not copied; only filterDataTable is a copy, so filtering never
            // changes the caller's rows.
            sourceDataTable = table;
            filterDataTable = sourceDataTable.Copy();

            // 安装列
            grid.AutoGeneratingColumn += (sender, e) =>
            {
                // 创建列头
                var header = new DataGridColumnHeader
                {
                    Content = e.PropertyName,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    Height = 23
                };

                // 创建绑定列
                var column = new DataGridTextColumn
                {
                    Binding = new Binding(e.PropertyName),
                    Header = header
                };
                // 创建对齐样式
                var style = new Style(typeof(TextBlock));
                style.Setters.Add(new Setter(TextBlock.PaddingProperty, new Thickness(6, 2, 6, 2)));
                // Width and text alignment are chosen by the column name; for example a "委托名称"
                // column gets 360 wide and centred text.
                switch (e.PropertyName)
                {
                    case "类型名称":
                        column.Width = 220;
                        style.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Left));
                        break;
                    case "委托名称":
                        column.Width = 360;
                        style.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Center));
                        break;
                    case "注册方法":
                        column.Width = 600;
                        style.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Left));
                        break;
                    case "方法声明实例":
                        column.Width = 120;
                        style.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Center));
                        break;
                    // Any column not named above gets 90 wide and centred text.
                    default:
                        column.Width = 90;
                        style.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Center));
                        break;
                }

                // ElementStyle styles the TextBlock in each cell, so the padding and alignment
                // apply to cells but not to the header.
                column.ElementStyle = style;
                // 应用生成的列，并不再生成属性默认的列
                e.Column = column;
            };
            // Sorting is turned off, and only one row at a time can be selected.
            grid.CanUserSortColumns = false;
            grid.IsReadOnly = true;
            grid.ItemsSource = filterDataTable.DefaultView;
            grid.SelectionMode = DataGridSelectionMode.Single;
        }
    }
}
