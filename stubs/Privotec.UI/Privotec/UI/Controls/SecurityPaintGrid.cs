// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Privotec.ChartComponentAgent;
using Privotec.Core;
using Privotec.Interface.PaintGridInterface;
using Privotec.Sdk.ModuleModel;

namespace Privotec.UI.Controls
{
    /// <summary>
    /// 证券表格: 每个证券一行 (市场:代码); 选中变化时报告
    /// </summary>
    public class SecurityPaintGrid : Widget, ISecurityGrid, ISecurityGridViewInterface, ISecurityGridScrollBar, ISecurityGridSelectionInterface, IBoardTypeSettable, IPaintGridMenuHost
    {
        private readonly ListBox _list = new ListBox();
        private List<Security> _securities = new List<Security>();

        public SecurityPaintGrid()
        {
            this._list.SelectionMode = SelectionMode.Extended;
            this._list.SelectionChanged += (s, e) => this.SecuritySelectionChanged?.Invoke(this, EventArgs.Empty);
            this.Content = this._list;
        }

        public Block GridBlock { get; set; }

        public Market GridMarket { get; set; }

        public string DisplayName { get; set; }

        public List<Security> LocalSecurities
        {
            get => this._securities;
            set
            {
                this._securities = value ?? new List<Security>();
                this._list.ItemsSource = this._securities.ToList();
            }
        }

        public int FrozenColumnCount { get; set; }

        public bool ColumnWidthChangeable { get; set; }

        public bool VerticalScrollbarIsVisible
        {
            get => ScrollViewer.GetVerticalScrollBarVisibility(this._list) != ScrollBarVisibility.Hidden;
            set => ScrollViewer.SetVerticalScrollBarVisibility(this._list, value ? ScrollBarVisibility.Auto : ScrollBarVisibility.Hidden);
        }

        public bool HorizontalScrollbarIsVisible
        {
            get => ScrollViewer.GetHorizontalScrollBarVisibility(this._list) != ScrollBarVisibility.Hidden;
            set => ScrollViewer.SetHorizontalScrollBarVisibility(this._list, value ? ScrollBarVisibility.Auto : ScrollBarVisibility.Hidden);
        }

        public List<Security> SelectedSecurities => this._list.SelectedItems.Cast<Security>().ToList();

        public event EventHandler SecuritySelectionChanged;

        public void SetBoardType(board_type type)
        {
        }

        /// <summary>
        /// 右键菜单: 列出菜单项
        /// </summary>
        public void SetMenus(List<PaintGridMenuType> menus)
        {
            var menu = new ContextMenu();
            foreach (var type in menus)
            {
                menu.Items.Add(new MenuItem { Header = type.ToString(), IsEnabled = false });
            }
            this._list.ContextMenu = menu;
        }
    }
}
