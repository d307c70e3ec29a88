/*
 * Builds a toolbox of dockable widget tiles from a fixed catalogue and answers minimum-size
 * queries for those widgets. The static constructor fills shared collections once, with one
 * collection per category. Each tile carries a display name, a themed icon path, its widget key
 * and four sizes. GetToolsWindow then builds a draggable, closable panel whose tabs bind to those
 * same collections. TryGetWidgetMinSizeByKey searches the collections by widget key.
 * DiyToolWidgetItem and DiyTemplateItem are the notifying item models that the tiles and templates
 * bind to.
 */
using Flight.API;
using Flight.BusinessModule.Secondary;
using Privotec.Core;
using Privotec.Core.DataModel;
using Privotec.Interface;
using Privotec.UI;
using Privotec.UI.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Jalsavan.Sdk;
using Path = System.IO.Path;
using Privotec.Sdk;
using Privotec.Sdk.ModuleModel;
using System.Windows.Media;

namespace Product.Base
{
    /// <summary>
    /// Instances hold no state of their own; every toolbox window built from it shares the static
    /// item collections.
    /// </summary>
    public class FuturesToolsClass 
    {
        /// <summary>
        /// Picks the icon folder from the current theme name on each read, so only the exact name
        /// "ThemeLight" selects the White folder and any other name falls back to Dark.
        /// </summary>
        private static string path
        {
            get
            {
                if (ResourcesManager.Current.ThemeName.Equals("ThemeLight"))
                {
                    return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"res\FutureDiy\White");
                }
                else
                {
                    return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"res\FutureDiy\Dark");
                }
            }
        }
        /// <summary>
        /// These collections are the ItemsSource of the tab pages, so adding, removing or changing
        /// items here updates every open toolbox.
        /// </summary>
        public static ObservableCollection<DiyToolWidgetItem> MessageItemsCollection { get; set; } = new ObservableCollection<DiyToolWidgetItem>();
        public static ObservableCollection<DiyToolWidgetItem> TradeItemsCollection { get; set; } = new ObservableCollection<DiyToolWidgetItem>();
        public static ObservableCollection<DiyToolWidgetItem> ToolItemsCollection { get; set; } = new ObservableCollection<DiyToolWidgetItem>();
        public static ObservableCollection<DiyToolWidgetItem> MarketItemsCollection { get; set; } = new ObservableCollection<DiyToolWidgetItem>();
        public static ObservableCollection<DiyToolWidgetItem> StrategyItemsCollection { get; set; } = new ObservableCollection<DiyToolWidgetItem>();
        public static ObservableCollection<DiyToolWidgetItem> OptionItemsCollection { get; set; } = new ObservableCollection<DiyToolWidgetItem>();
        /// <summary>
        /// Runs once, on first use of the class, so icon paths are fixed to the theme active at
        /// that moment and a later theme switch does not rewrite the stored Url values.
        /// </summary>
        static FuturesToolsClass()
        {
            #region 行情列表
            // Arguments after the key are needSearchContact, then minHeight, minWidth, height,
            // width. For this tile that gives a minimum of 390 wide by 270 high and a default of
            // 450 by 365.
            MessageItemsCollection.Add(new DiyToolWidgetItem("走势图表", Path.Combine(path, "走势图表.png"), false, WidgetKeys.MainChartGroup, true, 270, 390, 365, 450));
            MessageItemsCollection.Add(new DiyToolWidgetItem("买卖盘", Path.Combine(path, "买卖盘.png"), false, WidgetKeys.DiyBidAskBoard, true, 62, 80, 296, 249));
            MessageItemsCollection.Add(new DiyToolWidgetItem("报价", Path.Combine(path, "报价.png"), false, WidgetKeys.DiySecurityHeader, true, 28, 200, 57, 270));
            MessageItemsCollection.Add(new DiyToolWidgetItem("行情列表", Path.Combine(path, "行情列表.png"), false, WidgetKeys.DiyCustomSecurityGridList, false, 120, 200, 305, 600));
            MessageItemsCollection.Add(new DiyToolWidgetItem("自选", Path.Combine(path, "自选列表.png"), false, WidgetKeys.DiySecurityGridWatchList, false, 120, 200, 305, 600));           
            MessageItemsCollection.Add(new DiyToolWidgetItem("自选板块", Path.Combine(path, "自选板块.png"), false, WidgetKeys.DiySecurityGridBlock, false, 120, 200, 305, 600));
            MessageItemsCollection.Add(new DiyToolWidgetItem("关键数据", Path.Combine(path, "关键数据.png"), false, WidgetKeys.DiySecurityBriefBoard, true, 45, 155, 330, 255));
            MessageItemsCollection.Add(new DiyToolWidgetItem("成交明细", Path.Combine(path, "成交明细.png"), false, WidgetKeys.DiyTradeHistory, true, 110, 255, 366, 280));            
            #endregion
            #region 交易
            // Trade tiles pass true for isTradeWidget and take their keys from TradeWidgetKeys
            // rather than WidgetKeys.
            TradeItemsCollection.Add(new DiyToolWidgetItem("三键下单", Path.Combine(path, "三键下单.png"), true, TradeWidgetKeys.ThreeKeyBoard, true, 265, 266, 528, 266));
            // The config value acts as a seen-flag for the mouse-order tip: only a null or empty
            // value leaves the notice badge visible.
            string name = FuncGuideConfigManager.instance.GetValue("IsShowDiyMouseOrderTips");
            // Hidden rather than Collapsed keeps the badge's layout space, so the tile's size
            // stays the same either way.
            TradeItemsCollection.Add(new DiyToolWidgetItem("旋风下单", Path.Combine(path, "旋风下单.png"), true, TradeWidgetKeys.MouseOrder, true, 400, 250, 648, 450, string.IsNullOrEmpty(name) ? Visibility.Visible : Visibility.Hidden));
            TradeItemsCollection.Add(new DiyToolWidgetItem("传统下单", Path.Combine(path, "传统下单.png"), true, TradeWidgetKeys.TraditionalBoard, true, 265, 266, 528, 266));
            TradeItemsCollection.Add(new DiyToolWidgetItem("账户信息", Path.Combine(path, "账户信息.png"), true, TradeWidgetKeys.AssetControl, false, 150, 186, 230, 372));
            TradeItemsCollection.Add(new DiyToolWidgetItem("持仓", Path.Combine(path, "持仓.png"), true, TradeWidgetKeys.QryPositionInfo, false, 100, 440, 203, 720));
            TradeItemsCollection.Add(new DiyToolWidgetItem("委托", Path.Combine(path, "委托.png"), true, TradeWidgetKeys.QryOrderInfo, false, 100, 200, 203, 700));
            TradeItemsCollection.Add(new DiyToolWidgetItem("成交", Path.Combine(path, "成交.png"), true, TradeWidgetKeys.QryTradeInfo, false, 100, 200, 203, 610));

            #region 期货条件单、止盈止损
            TradeItemsCollection.Add(new DiyToolWidgetItem("条件单", Path.Combine(path, "条件单.png"), true, TradeWidgetKeys.QryConditionOrder, false, 100, 400, 203, 820));
            TradeItemsCollection.Add(new DiyToolWidgetItem("损盈单", Path.Combine(path, "损盈单.png"), true, TradeWidgetKeys.QryStopOrder, false, 100, 400, 203, 820));
            TradeItemsCollection.Add(new DiyToolWidgetItem("交易记录", Path.Combine(path, "交易记录.png"), true, TradeWidgetKeys.QryTradeLog, false, 95, 260, 162, 350));             
            #endregion
            #endregion
            #region 期权
            OptionItemsCollection.Add(new DiyToolWidgetItem("期权行情", Path.Combine(path, "期权行情.png"), false, WidgetKeys.OptionDataGrid, false, 344, 658, 452, 658));
            OptionItemsCollection.Add(new DiyToolWidgetItem("期权分析", Path.Combine(path, "期权分析.png"), false, WidgetKeys.OptionAnalysis, false, 295, 658, 552 , 658));
            #endregion

            #region 工具
            ToolItemsCollection.Add(new DiyToolWidgetItem("盯盘助手", Path.Combine(path, "盯盘助手.png"), false, WidgetKeys.FuturesSecurityRank, false, 90, 200, 305, 300));
            ToolItemsCollection.Add(new DiyToolWidgetItem("大单统计", Path.Combine(path, "大单统计.png"), false, WidgetKeys.FuturesTradeHistoryPie, true, 155, 160, 210, 255));
            ToolItemsCollection.Add(new DiyToolWidgetItem("主力涨跌", Path.Combine(path, "主力涨跌.png"), false, WidgetKeys.FuturesMainInvest, false, 155, 350, 230, 350));
            ToolItemsCollection.Add(new DiyToolWidgetItem("板块热力图", Path.Combine(path, "热力图.png"), false, WidgetKeys.HeatRectangleMap, false, 300, 268, 300, 409));
            ToolItemsCollection.Add(new DiyToolWidgetItem("商品资金", Path.Combine(path, "商品资金.png"), false, WidgetKeys.DiyCommodityCapitalTrend, false, 155, 230, 230 ,290));
            ToolItemsCollection.Add(new DiyToolWidgetItem("多空分布", Path.Combine(path, "多空分布.png"), false, WidgetKeys.TurnoverStatistic, true, 72, 138, 172,255));
            ToolItemsCollection.Add(new DiyToolWidgetItem("持仓分析", Path.Combine(path, "持仓分析.png"), false, WidgetKeys.DiyPositionAnalysis, false, 425, 486, 720, 486));
            ToolItemsCollection.Add(new DiyToolWidgetItem("短线精灵", Path.Combine(path, "短线精灵.png"), false, WidgetKeys.FuturesWatchAssist, false, 90, 200, 305, 300));            
            #endregion
            #region 策略
            // The strategy tile is also a trade widget, which is why it passes true and uses a
            // TradeWidgetKeys value.
            StrategyItemsCollection.Add(new DiyToolWidgetItem("网格策略", Path.Combine(path, "网格策略.png"), true, TradeWidgetKeys.GridStrategyTrade, true, 410, 266, 666, 266));
            #endregion
            // These three tool tiles are appended last, so they appear at the end of the tool tab
            // and are absent from the collection entirely for ProductType.S8_Lite.
            if (ApiController.Instance.ProductType != ProductType.S8_Lite)
            {
                ToolItemsCollection.Add(new DiyToolWidgetItem("个股资讯", Path.Combine(path, "个股资讯.png"), false, WidgetKeys.DiyFuturesNews, true, 55, 300, 252, 480));
                ToolItemsCollection.Add(new DiyToolWidgetItem("快讯", Path.Combine(path, "快讯.png"), false, WidgetKeys.ExpressNews, false, 210, 200, 500, 250));
                ToolItemsCollection.Add(new DiyToolWidgetItem("直播", Path.Combine(path, "直播.png"), false, WidgetKeys.LiveView, false, 425, 486, 720, 486));
            }
        }
        /// <summary>
        /// Each call builds a new, independent visual tree, while its tab contents share the static
        /// collections. The close button collapses the returned Border instead of removing it, so
        /// the caller can show it again by resetting Visibility.
        /// </summary>
        public Border GetToolsWindow()
        {
            // Width 302 minus the two 1-pixel borders leaves exactly 300 for the items panel width
            // set in GetMenuItemContent. Height 336 minus borders and the 26-pixel header row
            // leaves 308 for the tabs.
            Border border = new Border 
            { 
               Height = 336,
               Width = 302,
               BorderThickness = new Thickness(1),
               HorizontalAlignment = HorizontalAlignment.Right,
               VerticalAlignment = VerticalAlignment.Top
            };
            border.SetBorderBrushKey(BrushKeys.L1);
            border.SetBackgroundKey(BrushKeys.F2);

            var main = new Grid();
            main.RowDefinitions.Add(new RowDefinition { Height = new GridLength(26, GridUnitType.Pixel) });
            main.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var header = new Grid();
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
            var dockPanel = new DockPanel();
            // The zero-opacity Thumb is invisible but still receives mouse input, so it gives the
            // header an invisible drag strip.
            var thumb = new Thumb { Opacity = 0.0 };
            // With right and top alignment, the Border is moved by shifting opposite margins by
            // the same amount. For example, Top 10 with a change of +5 gives Top 15 and Bottom
            // reduced by 5. Top 10 with a change of -15 would reach -5, so Top is clamped to 0 and
            // Bottom is left unchanged.
            thumb.DragDelta += (sender, e) =>
            {
                var margin = border.Margin;
                if (margin.Top + e.VerticalChange > 0)
                {
                    margin.Top += e.VerticalChange;
                    margin.Bottom -= e.VerticalChange;
                }
                else
                {
                    margin.Top = 0;
                }
                // Horizontal movement is not clamped, so the panel can be dragged partly out of
                // its host.
                margin.Left += e.HorizontalChange;
                margin.Right -= e.HorizontalChange;
                border.Margin = margin;
            };
            dockPanel.AddChild(thumb, Dock.Top);

            var close = new PrivotecIcon("DrawingGroup.Window.Close");

            var closeButton = new TransparentButton
            {
                Width = 25,
                Height = 26,
                FontSize = 13,
                Content = close
            };
            closeButton.Click += (sender, e) =>
            {
                border.Visibility = Visibility.Collapsed;
            };
            var title = new TextBlock { Text = "工具箱", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            title.SetForegroundKey(BrushKeys.C1);
            title.SetFontSizeKey(FontKeys.Small);
            // Children added later draw above earlier ones. The title is added first so the drag
            // strip and close button sit over it and receive the clicks.
            header.AddChild(title, 0, 2, 0, 1);
            header.AddChild(dockPanel, 0, 0);
            header.AddChild(closeButton, 1, 0);

            // Only the top edge is drawn, which separates the header from the tab area.
            var content = new Border { BorderThickness = new Thickness(0, 1, 0, 0) };
            content.SetBorderBrushKey(BrushKeys.L1);
            content.SetBackgroundKey(BrushKeys.F3);
            content.Child = GetContent();
            main.AddChild(header, 0, 0);
            main.AddChild(content, 0, 1);
            border.Child = main;
            return border;
        }
        /// <summary>
        /// Returns true with the first match found, scanning categories in the listed order. Width
        /// comes from MinWidth and Height from MinHeight, so the 走势图表 key yields 390 by 270. When
        /// no item has the key, it returns false and leaves size at 0 by 0.
        /// </summary>
        public static bool TryGetWidgetMinSizeByKey(string widgetKey, out Size size)
        {
            size = new Size (); ;
            // The list order decides which item wins when a key appears in more than one category.
            List<ObservableCollection<DiyToolWidgetItem>> items = new List<ObservableCollection<DiyToolWidgetItem>> { MessageItemsCollection, TradeItemsCollection, OptionItemsCollection, ToolItemsCollection, MarketItemsCollection, StrategyItemsCollection };
            foreach (var item in items)
            {
                // Keys are compared with ordinal string equality, so case and exact spelling must
                // match.
                var result = item.FirstOrDefault(r => r.WidgetKeys == widgetKey);
                if (result != null)
                {
                    size.Width = result.MinWidth;
                    size.Height = result.MinHeight;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds five tabs in a fixed order. Tab headers are literal strings, while the tiles
        /// inside come from the bound collections.
        /// </summary>
        private TabControl GetContent()
        {
            TabControl tabControl = new TabControl { BorderThickness = new Thickness(0, 1, 0, 0) };
            tabControl.SetBackgroundKey(BrushKeys.F1);
            tabControl.SetBorderBrushKey(BrushKeys.L1);
            // The container style is looked up by resource key in application resources, so that
            // key must exist there for the tab headers to get their intended look.
            tabControl.SetValue(ItemsControl.ItemContainerStyleProperty, Application.Current.Resources["ToolWidgetTabItemStyle"]);

            // Every tab gets its own ScrollViewer and ItemsControl, but those controls share the
            // static collection, not a copy of it.
            TabItem messageTabItem = new TabItem
            {
                Header = "行情",
                Content = GetMenuItemContent(MessageItemsCollection),
            };

            TabItem tradeTabItem = new TabItem
            {
                Header = "交易",
                Content = GetMenuItemContent(TradeItemsCollection),
            };

            TabItem optionTabItem = new TabItem
            {
                Header = "期权",
                Content = GetMenuItemContent(OptionItemsCollection),
            };

            TabItem toolTabItem = new TabItem
            {
                Header = "工具",
                Content = GetMenuItemContent(ToolItemsCollection),
            };

            TabItem strategyTabItem = new TabItem
            {
                Header = "策略",
                Content = GetMenuItemContent(StrategyItemsCollection),
            };            

            tabControl.Items.Add(messageTabItem);
            tabControl.Items.Add(tradeTabItem);
            tabControl.Items.Add(optionTabItem);
            tabControl.Items.Add(toolTabItem);
            tabControl.Items.Add(strategyTabItem);
            return tabControl;
        }

        /// <summary>
        /// Wraps tiles left to right and then scrolls vertically when the rows exceed the tab
        /// height.
        /// </summary>
        private UIElement GetMenuItemContent(ObservableCollection<DiyToolWidgetItem> items)
        {
            var scrollViewer = new ScrollViewer();
            // A fixed width of 300 with 14-pixel side padding leaves 272 pixels per row, which
            // sets how many tiles fit before the WrapPanel starts a new line.
            var itemsControl = new ItemsControl { Width = 300, Padding = new Thickness(14, 8, 14, 8), ItemsSource = items };

            // Creating the panel through FrameworkElementFactory lets the template make a fresh
            // WrapPanel for each ItemsControl.
            var itemsPanelTemplate = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            itemsControl.ItemsPanel = itemsPanelTemplate;
            itemsControl.SetValue(ItemsControl.ItemTemplateProperty, Application.Current.Resources["DiyToolWidgetTemplate"]);
            scrollViewer.Content = itemsControl;
            return scrollViewer;
        }
    }
    /// <summary>
    /// Model for a saved layout template. Name, TemplateType and TemplateUrl raise change
    /// notifications through the base class helper.
    /// </summary>
    public class DiyTemplateItem : NotifyPropertyChanged
    {
        /// <summary>
        /// TemplateID is a plain field, so assigning it later raises no change notification.
        /// </summary>
        public string TemplateID;

        private string name;

        private int templateType;

        private string templateUrl;
        /// <summary>
        /// The constructor assigns through the properties rather than the backing fields, so the
        /// notifying setters run for the three bound values.
        /// </summary>
        public DiyTemplateItem(string _templateID, string _name, int _templateType, string _templateUrl)
        {
            this.TemplateID = _templateID;
            this.Name = _name;
            this.TemplateType = _templateType;
            this.TemplateUrl = _templateUrl;
        }
        public string Name
        {
            get => name;
            set => OnPropertyChanged(value, ref name);
        }
        public int TemplateType
        {
            get => templateType;
            set => OnPropertyChanged(value, ref templateType);
        }
        public string TemplateUrl
        {
            get => templateUrl;
            set => OnPropertyChanged(value, ref templateUrl);
        }
    }
    /// <summary>
    /// Model for one toolbox tile. Only Name, Url, Opacity and NoticeVisibility are properties that
    /// notify, so they are the only values a template can bind to and see updated.
    /// </summary>
    public class DiyToolWidgetItem : NotifyPropertyChanged
    {
        private string name;
        private string url;
        private double opacity = 1;
        /// <summary>
        /// Key, flags and sizes are public fields with no notification, so changing them after
        /// construction does not refresh any view. TryGetWidgetMinSizeByKey reads MinWidth and
        /// MinHeight from them.
        /// </summary>
        public bool IsTradeWidget;
        public string WidgetKeys;
        public bool NeedSearchContact;
        public double MinHeight;
        public double MinWidth;
        public double Height;
        public double Width;
        /// <summary>
        /// Defaults to Hidden, so a tile shows its notice only when a caller passes Visible, as the
        /// mouse-order tile does.
        /// </summary>
        private Visibility noticeVisibility = Visibility.Hidden;
        /// <summary>
        /// Size arguments come in height-then-width pairs, minimum first, which is easy to swap
        /// when adding a new tile.
        /// </summary>
        public DiyToolWidgetItem(string name, string url, bool isTradeWidget, string widgetKeys, bool needSearchContact, double minHeight, double minWidth, double height, double width, Visibility noticeVisibility = Visibility.Hidden)
        {
            Name = name;
            Url = url;
            IsTradeWidget = isTradeWidget;
            WidgetKeys = widgetKeys;
            NeedSearchContact = needSearchContact;
            MinHeight = minHeight;
            MinWidth = minWidth;
            Height = height;
            Width = width;
            NoticeVisibility = noticeVisibility;
        }
        public string Name
        {
            get => name;
            set => OnPropertyChanged(value, ref name);
        }
        public string Url
        {
            get => url;
            set => OnPropertyChanged(value, ref url);
        }
        /// <summary>
        /// Starts fully opaque at 1. It notifies on change, so a bound tile can dim or restore
        /// itself.
        /// </summary>
        public double Opacity
        {
            get => opacity;
            set => OnPropertyChanged(value, ref opacity);
        }
        /// <summary>
        /// Bound by the tile template to show or hide a notice marker. Setting it updates every
        /// open toolbox that shows this shared item.
        /// </summary>
        public Visibility NoticeVisibility
        {
            get { return noticeVisibility; }
            set => OnPropertyChanged(value, ref noticeVisibility);
        }
    }
}
