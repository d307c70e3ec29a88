// Stand-in for the maker's framework: only the members the program calls.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Privotec.Sdk.ModuleModel
{
    /// <summary>
    /// 可递归分割的布局格: 分成两块时中间夹一条分隔条(所以分成两列后右边一块在第 2 列)
    /// </summary>
    public class FuturesLayout : Grid
    {
        private const double SplitterSize = 4;

        /// <summary>沿 dock 方向分成两块, 长度分别为 first 和 second</summary>
        public List<FuturesLayout> DivideToChilds(Dock dock, GridLength first, GridLength second)
        {
            this.Children.Clear();
            this.RowDefinitions.Clear();
            this.ColumnDefinitions.Clear();
            bool horizontal = dock == Dock.Left || dock == Dock.Right;
            var a = new FuturesLayout();
            var b = new FuturesLayout();
            var splitter = new GridSplitter { ResizeBehavior = GridResizeBehavior.PreviousAndNext, HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
            if (horizontal)
            {
                this.ColumnDefinitions.Add(new ColumnDefinition { Width = first });
                this.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(SplitterSize) });
                this.ColumnDefinitions.Add(new ColumnDefinition { Width = second });
                SetColumn(a, 0);
                SetColumn(splitter, 1);
                SetColumn(b, 2);
            }
            else
            {
                this.RowDefinitions.Add(new RowDefinition { Height = first });
                this.RowDefinitions.Add(new RowDefinition { Height = new GridLength(SplitterSize) });
                this.RowDefinitions.Add(new RowDefinition { Height = second });
                SetRow(a, 0);
                SetRow(splitter, 1);
                SetRow(b, 2);
            }
            this.Children.Add(a);
            this.Children.Add(splitter);
            this.Children.Add(b);
            return dock == Dock.Right || dock == Dock.Bottom ? new List<FuturesLayout> { b, a } : new List<FuturesLayout> { a, b };
        }

        /// <summary>沿 dock 方向平分成两块</summary>
        public List<FuturesLayout> DivideToChildsAverage(Dock dock)
        {
            return DivideToChilds(dock, new GridLength(1, GridUnitType.Star), new GridLength(1, GridUnitType.Star));
        }

        /// <summary>这一格显示 content(替换原有的分割)</summary>
        public void SetContent(UIElement content)
        {
            this.Children.Clear();
            this.RowDefinitions.Clear();
            this.ColumnDefinitions.Clear();
            this.Children.Add(content);
        }
    }
}
