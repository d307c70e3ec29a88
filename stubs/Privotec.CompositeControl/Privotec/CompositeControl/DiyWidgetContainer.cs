// Stand-in for the maker's framework: only the members the program calls.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Flight.Base;
using Privotec.Core;
using Privotec.Interface;
using Privotec.Sdk;
using Privotec.Sdk.ModuleModel;
using Privotec.UI;

namespace Privotec.CompositeControl
{
    /// <summary>
    /// 自定义页里的组件容器: 顶部是组件标签(可拖动容器、拖出标签), 下面是选中组件, 右/下边可拖动改变大小.
    /// 同一容器里的组件共用一个合约、交易账户和品种类别
    /// </summary>
    public class DiyWidgetContainer : UserControl, IDisposable
    {
        /// <summary>标签栏高度</summary>
        public const double HeaderHeight = 24;

        /// <summary>合约搜索栏高度</summary>
        public const double SearchHeight = 32;

        private readonly TabControl _tabControl = new TabControl();
        private readonly Border _dragElement = new Border();
        private readonly Grid _root = new Grid();
        private ObservableCollection<FrameworkElement> _menuItemsSource = new ObservableCollection<FrameworkElement>();
        private double _contentHeight;
        private string _group = string.Empty;
        private Security _selectedSecurity = Security.BadSecurity;
        private bool _isLocked;
        private bool _isHotStatus;

        public DiyWidgetContainer(LayoutWindow ownerWindow)
        {
            _root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(HeaderHeight) });
            _root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            _dragElement.SetResourceReference(Border.BackgroundProperty, BrushKeys.F2);
            _root.Children.Add(_dragElement);
            Grid.SetRowSpan(_tabControl, 2);
            _root.Children.Add(_tabControl);
            AddThumb(DragDirection.right, HorizontalAlignment.Right, VerticalAlignment.Stretch, Cursors.SizeWE);
            AddThumb(DragDirection.bottom, HorizontalAlignment.Stretch, VerticalAlignment.Bottom, Cursors.SizeNS);
            AddThumb(DragDirection.right | DragDirection.bottom, HorizontalAlignment.Right, VerticalAlignment.Bottom, Cursors.SizeNWSE);
            this.Content = _root;
            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.VerticalAlignment = VerticalAlignment.Top;
            _dragElement.MouseLeftButtonDown += (s, e) => DragElementMouseLeftButtonDown?.Invoke(this, e);
            _tabControl.SelectionChanged += (s, e) =>
            {
                if (e.OriginalSource == _tabControl)
                {
                    TabControlSelectionChanged?.Invoke(this, e);
                }
            };
            _menuItemsSource.CollectionChanged += OnItemsChanged;
        }

        public event EventHandler<WidgetRemovedEventArgs> RemoveItemClick;

        public event EventHandler GroupChange;

        public event EventHandler ClickChangeSecurity;

        /// <summary>按住标签栏空白处(拖动整个容器)</summary>
        public event MouseButtonEventHandler DragElementMouseLeftButtonDown;

        /// <summary>按住某个组件标签(可把组件拖出去)</summary>
        public event MouseButtonEventHandler TabItemMouseLeftButtonDown;

        public event SelectionChangedEventHandler TabControlSelectionChanged;

        public event EventHandler<ThumbResizeRoutedEventArgs> ThumbResize;

        public ObservableCollection<FrameworkElement> MenuItemsSource
        {
            get => _menuItemsSource;
            set
            {
                _menuItemsSource.CollectionChanged -= OnItemsChanged;
                _menuItemsSource = value ?? new ObservableCollection<FrameworkElement>();
                _menuItemsSource.CollectionChanged += OnItemsChanged;
                RebuildTabs();
            }
        }

        public int WidgetItemsCount => _menuItemsSource.Count;

        /// <summary>内容区(不含标签栏和搜索栏)的高度</summary>
        public double ContentHeight
        {
            get => _contentHeight;
            set
            {
                _contentHeight = value;
                this.Height = value + HeaderHeight + (NeedSearch ? SearchHeight : 0);
            }
        }

        public double ContentMinHeight { get; set; }

        public bool NeedSearch { get; set; }

        public bool ShowSecurityName { get; set; }

        public bool IsSecurityChangeable { get; set; } = true;

        /// <summary>主图类组件改变大小时延后重绘</summary>
        public bool IsDelayResize { get; set; }

        public int DiyPageHashCode { get; set; }

        /// <summary>联动分组; 改变时 GroupCopy 记下原分组并发出 GroupChange</summary>
        public string Group
        {
            get => _group;
            set
            {
                var old = _group;
                _group = value ?? string.Empty;
                if (old != _group)
                {
                    GroupCopy = old;
                    GroupChange?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public string GroupCopy { get; private set; } = string.Empty;

        /// <summary>锁定后不能改变大小</summary>
        public bool IsLocked
        {
            get => _isLocked;
            set
            {
                _isLocked = value;
                foreach (var thumb in _root.Children.OfType<Thumb>())
                {
                    thumb.IsEnabled = !value;
                }
            }
        }

        /// <summary>拖动合并时的高亮</summary>
        public bool IsHotStatus
        {
            get => _isHotStatus;
            set
            {
                _isHotStatus = value;
                _dragElement.SetResourceReference(Border.BackgroundProperty, value ? BrushKeys.F3 : BrushKeys.F2);
            }
        }

        /// <summary>容器的合约; 改变时设给每个可设合约的组件</summary>
        public Security SelectedSecurity
        {
            get => _selectedSecurity;
            set
            {
                _selectedSecurity = value ?? Security.BadSecurity;
                foreach (var item in _menuItemsSource.OfType<ISecuritySettable>())
                {
                    item.security = _selectedSecurity;
                }
                ClickChangeSecurity?.Invoke(this, EventArgs.Empty);
            }
        }

        public BrokerAccount SelectedTradeAccount { get; private set; }

        public string SelectedTradeGroup { get; private set; }

        public ProductClass ProductClassType { get; private set; }

        public void SetTradeAccount(BrokerAccount account, string group)
        {
            SelectedTradeAccount = account;
            SelectedTradeGroup = group;
            foreach (var item in _menuItemsSource.OfType<ITradeAccountSettable>())
            {
                item.SetTradeAccount(account, group);
            }
        }

        public void SetProductClass(ProductClass productClass)
        {
            ProductClassType = productClass;
            foreach (var item in _menuItemsSource.OfType<IProductClassSettable>())
            {
                item.SetProductClass(productClass);
            }
        }

        /// <summary>组件按标签顺序</summary>
        public IEnumerable<FrameworkElement> GetItemsInOrder()
        {
            return _tabControl.Items.OfType<TabItem>().Select(r => r.Content).OfType<FrameworkElement>().ToList();
        }

        public void SetMainTabControlSelectedItem(FrameworkElement widget)
        {
            _tabControl.SelectedItem = _tabControl.Items.OfType<TabItem>().FirstOrDefault(r => r.Content == widget);
        }

        /// <summary>把组件标签移出容器(组件不释放, 可放进别的容器)</summary>
        public void RemoveMenuItem(TabItem tabItem)
        {
            if (tabItem?.Content is FrameworkElement widget)
            {
                tabItem.Content = null;
                _menuItemsSource.Remove(widget);
            }
        }

        /// <summary>容器将被移除; 这里没有谁会取消</summary>
        public void InvokeRemoving(CancelEventArgs args)
        {
        }

        public void SetWidth(double width)
        {
            this.Width = Math.Max(this.MinWidth, width);
        }

        public void SetHeight(double height)
        {
            this.ContentHeight = Math.Max(ContentMinHeight, height - HeaderHeight - (NeedSearch ? SearchHeight : 0));
        }

        public void Dispose()
        {
            foreach (var widget in _menuItemsSource.OfType<Widget>().ToList())
            {
                widget.Dispose();
            }
        }

        private void AddThumb(DragDirection direction, HorizontalAlignment h, VerticalAlignment v, Cursor cursor)
        {
            var thumb = new Thumb { Opacity = 0, Cursor = cursor, HorizontalAlignment = h, VerticalAlignment = v };
            if (h != HorizontalAlignment.Stretch) thumb.Width = 5;
            if (v != VerticalAlignment.Stretch) thumb.Height = 5;
            Grid.SetRowSpan(thumb, 2);
            thumb.DragDelta += (s, e) =>
            {
                if ((direction & DragDirection.right) != 0) SetWidth(this.ActualWidth + e.HorizontalChange);
                if ((direction & DragDirection.bottom) != 0) SetHeight(this.ActualHeight + e.VerticalChange);
            };
            thumb.DragCompleted += (s, e) => ThumbResize?.Invoke(this, new ThumbResizeRoutedEventArgs(this, direction));
            _root.Children.Add(thumb);
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RebuildTabs();
        }

        private void RebuildTabs()
        {
            foreach (var old in _tabControl.Items.OfType<TabItem>())
            {
                old.Content = null;
            }
            _tabControl.Items.Clear();
            foreach (var widget in _menuItemsSource)
            {
                _tabControl.Items.Add(MakeTabItem(widget));
            }
            if (_tabControl.SelectedIndex < 0 && _tabControl.Items.Count > 0)
            {
                _tabControl.SelectedIndex = 0;
            }
        }

        private TabItem MakeTabItem(FrameworkElement widget)
        {
            var title = (widget.Name ?? string.Empty).Split('_')[0];
            var close = new Button { Content = "×", Padding = new Thickness(4, 0, 4, 0), Margin = new Thickness(4, 0, 0, 0) };
            var header = new StackPanel { Orientation = Orientation.Horizontal };
            header.Children.Add(new TextBlock { Text = title });
            header.Children.Add(close);
            var tabItem = new TabItem { Header = header, Content = widget };
            tabItem.PreviewMouseLeftButtonDown += (s, e) =>
            {
                if (!close.IsMouseOver)
                {
                    TabItemMouseLeftButtonDown?.Invoke(this, e);
                }
            };
            close.Click += (s, e) =>
            {
                _menuItemsSource.Remove(widget);
                RemoveItemClick?.Invoke(this, new WidgetRemovedEventArgs(widget));
            };
            return tabItem;
        }
    }
}
