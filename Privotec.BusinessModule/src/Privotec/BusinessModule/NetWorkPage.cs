/*
 * Captures the request, response and push packets that NewProtocol.DataCenter raises, and shows
 * them in a grid. The grid is a fixed window of rows over an in-memory list, scrolled by a
 * separate scroll bar. Selecting a row shows that packet's request text and its decoded response
 * in the panels on the right. The capture handlers add to or update the lists under _sync, then
 * hand display work to the UI thread with Dispatcher.BeginInvoke. The FirstIndex setter clamps the
 * window start and rewrites every grid row through ShowDataToView. A filter combo builds
 * FilterPackages; while a filter is active, every lookup by row index goes through that list
 * instead of Packages. Nothing is captured until Start subscribes the handlers. Export and import
 * move single packets through .rq/.rs file pairs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Privotec.Sdk;
using Privotec.Core;
using Privotec.Core.Data;
using Privotec.Core.Protocols;
using Privotec.BusinessModule.Support;
using Privotec.Cbas;
using Privotec.Interface;
using Privotec.UI;
using Privotec.CompositeControl;
using Privotec.UI.Controls;
using Jalsavan.Sdk;

namespace Privotec.BusinessModule
{
    /// <summary>
    /// The constructor builds the whole visual tree in code; the capture state lives in the list
    /// and counter fields below.
    /// </summary>
    internal class NetWorkPage : UserControl
    {
        /// <summary>
        /// The grid never holds one item per packet: its rows are a fixed pool whose cells are
        /// rewritten as the window scrolls.
        /// </summary>
        DataGridHotKeyControl PackageGrid;
        /// <summary>
        /// After the first size change this table holds exactly ViewRowCount rows. It is the
        /// visible window, not the capture history.
        /// </summary>
        private readonly DataTable PackageTable = new DataTable();
        /// <summary>
        /// The scroll bar is bound to L_Manger. Its value becomes the first visible package index,
        /// maximum is set to the active list's count, and viewport_size to the visible row count.
        /// </summary>
        readonly System.Windows.Controls.Primitives.ScrollBar L_ScrollBar = new(); readonly MonitorScrollBarManger L_Manger = new();
        /// <summary>
        /// Number of grid rows that fit the current height. It is set in PackageGrid_SizeChanged
        /// and used both to clamp FirstIndex and as the loop bound in ShowDataToView.
        /// </summary>
        int ViewRowCount;
        /// <summary>
        /// Packages holds every captured packet in arrival order. FilterPackages holds the subset
        /// that matches the current filter and shares the same package objects, so a response
        /// written onto a package shows in both lists. Both lists are only touched under _sync.
        /// </summary>
        List<NetworkPackage> Packages = new(), FilterPackages = new();

        NomalBtn btn_clear = new NomalBtn() { Content = "清空", Margin = new Thickness(10, 5, 10, 5), VerticalAlignment = VerticalAlignment.Center }
            , btn_Stop = new NomalBtn() { Content = "停止", Margin = new Thickness(10, 5, 10, 5), VerticalAlignment = VerticalAlignment.Center };
        /// <summary>
        /// Toggles the static CbasData.IsSendRightNow flag; the page itself does nothing else with
        /// it.
        /// </summary>
        CheckBox btn_Cbas = new CheckBox() { Content = "C11立即发送", IsChecked = false, Margin = new Thickness(10, 5, 10, 5), VerticalAlignment = VerticalAlignment.Center };
        /// <summary>
        /// Unchecking sets IsFilterRequest, which makes HandleRequested drop new requests. Requests
        /// already captured stay in the list and can still receive their responses.
        /// </summary>
        CheckBox btn_request = new CheckBox() { Content = "抓取请求包", Margin = new Thickness(10, 5, 10, 5), VerticalAlignment = VerticalAlignment.Center, IsChecked = true };
        /// <summary>
        /// Unchecking sets IsFilterPush, which makes HandlePushed drop new pushes; packets already
        /// captured stay.
        /// </summary>
        CheckBox btn_push = new CheckBox() { Content = "抓取推送包", Margin = new Thickness(10, 5, 10, 5), VerticalAlignment = VerticalAlignment.Center, IsChecked = true };
        NomalBtn btn_export = new NomalBtn()
        {
            Content = "导出",
            Margin = new Thickness(6, 5, 6, 5),
            VerticalAlignment = VerticalAlignment.Center,
            ToolTip = "导出数据包"
        };
        NomalBtn btn_import = new NomalBtn()
        {
            Content = "导入",
            Margin = new Thickness(6, 5, 6, 5),
            VerticalAlignment = VerticalAlignment.Center,
            ToolTip = "导入数据包"
        };
        System.Windows.Controls.Button SendBtnV2 = new System.Windows.Controls.Button() { Content = "V2协议发送", Margin = new Thickness(6, 2, 6, 2), VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Right }
            , SendBtnV3 = new System.Windows.Controls.Button() { Content = "V3协议发送", Margin = new Thickness(6, 2, 6, 2), VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Right };
        System.Windows.Controls.ListBox RequestListBox = new System.Windows.Controls.ListBox() { Width = 400 };
        System.Windows.Controls.TextBox RequestStringTextBox = new System.Windows.Controls.TextBox() { Height = 100, AcceptsReturn = true };
        /// <summary>
        /// ReqFlowText shows the running total of response sizes for captured requests, and
        /// PushFlowText the total for pushes. Both show "--" until the first packet of their kind
        /// arrives and again after Clear.
        /// </summary>
        System.Windows.Controls.TextBlock ReqFlowText = new TextBlock() { Text = "--", Padding = new Thickness(5, 0, 5, 0) }, PushFlowText = new TextBlock() { Text = "--", Padding = new Thickness(5, 0, 5, 0) };
        /// <summary>
        /// Running totals fed by NetworkPackage.DataNumberSize and formatted by
        /// NetworkPackage.GetSize. They are only changed inside Dispatcher callbacks and in Clear.
        /// </summary>
        double ReqFlowCalc = 0.0;
        double PushFlowCalc = 0.0;

        PrivotecTabControl ResponseTab { get; }
        /// <summary>
        /// Shows the selected response as a table. The grid below shows the same data with the
        /// Field_1 timestamp column converted, and is filled only when its tab becomes visible.
        /// </summary>
        readonly DataGrid ResponseTableDataGrid = new DataGrid() { IsReadOnly = true };
        readonly DataGrid responseTimeTableDataGrid = new DataGrid() { IsReadOnly = true };
        System.Windows.Controls.TextBox ResponseXmlTextBox;

        System.Windows.Controls.Label FilterLab = new System.Windows.Controls.Label { Content = "过滤：", VerticalAlignment = VerticalAlignment.Center, VerticalContentAlignment = VerticalAlignment.Center };
        System.Windows.Controls.ComboBox FilterBox = new System.Windows.Controls.ComboBox
        {
            MinWidth = 150,
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(2, 0, 5, 0)
        };

        /// <summary>
        /// Remembers which state the stop/start toggle button is in.
        /// </summary>
        bool StopCatch = false;
        /// <summary>
        /// Guards both package lists, the filter-state fields read by the handlers, and the window
        /// repaint in the FirstIndex setter. The lock is re-entered on the same thread (Clear sets
        /// FirstIndex while holding it), which Monitor allows.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Backing field of FirstIndex: the index in the active list of the package shown in the
        /// top grid row.
        /// </summary>
        int _FirstIndex;
        /// <summary>
        /// Content text of the selected filter entry; it is reset to empty when "全部" (index 0) is
        /// selected.
        /// </summary>
        string filterString = string.Empty;
        /// <summary>
        /// True while any entry other than the first is selected; it switches every lookup and
        /// repaint from Packages to FilterPackages.
        /// </summary>
        bool IsFilterCombox = false;
        bool IsFilterRequest = false;
        bool IsFilterPush = false;
        /// <summary>
        /// Position, in the active list, of the package shown in the detail panels; -1 means
        /// nothing is selected.
        /// </summary>
        int CurrentSelectedIndex = -1;

        /// <summary>
        /// The order of steps matters: InitDataGrid creates the columns and binds the table before
        /// any SizeChanged can add rows.
        /// </summary>
        public NetWorkPage()
        {
            PackageGrid = new DataGridHotKeyControl { MinWidth = 400, HeadersVisibility = DataGridHeadersVisibility.Column, EnableRowVirtualization = true, IsReadOnly = true };

            ResponseXmlTextBox = new System.Windows.Controls.TextBox() { TextWrapping = TextWrapping.Wrap, IsReadOnly = true };

            TabItem XmltabItem1 = new TabItem
            {
                Header = "以Xml展示",
                Content = ResponseXmlTextBox
            };


            TabItem tableTabItem = new TabItem
            {
                Header = "以表格展示",
                Content = ResponseTableDataGrid,
            };

            TabItem responseTimeTabItem = new TabItem { Header = "以表格展示（时间戳转换为时间显示）", Content = responseTimeTableDataGrid };
            // The time-converted table is built lazily, each time its tab becomes visible, rather
            // than on every selection.
            this.responseTimeTableDataGrid.IsVisibleChanged += this.TimerTagVisibleChanged;
            // The tab order matters: UpdateDetailView picks tab 0 (table) or tab 1 (XML) by index,
            // so reordering these tabs changes what it shows.
            ResponseTab = new PrivotecTabControl();
            ResponseTab.Items.Add(tableTabItem);
            ResponseTab.Items.Add(XmltabItem1);
            ResponseTab.Items.Add(responseTimeTabItem);


            DockPanel buttonPanel = new DockPanel { LastChildFill = false };
            buttonPanel.SetResourceReference(BackgroundProperty, BrushKeys.F3);
            buttonPanel.AddChild(btn_Stop);
            buttonPanel.AddChild(btn_clear);
            buttonPanel.AddChild(btn_request);
            buttonPanel.AddChild(btn_push);
            buttonPanel.AddChild(btn_Cbas);
            buttonPanel.AddChild(btn_export);
            buttonPanel.AddChild(btn_import);
            // With LastChildFill off, right-docked children stack from the right edge, so
            // FilterBox sits rightmost and its label sits to its left.
            buttonPanel.AddChild(FilterBox, Dock.Right);
            buttonPanel.AddChild(FilterLab, Dock.Right);
            btn_clear.Click += (sender, e) => { Clear(); };
            // The handler toggles between capturing and paused; Start unsubscribes first, so a
            // repeated start never adds the handlers twice.
            btn_Stop.Click += (sender, e) =>
            {
                if (StopCatch) { StopCatch = false; Start(); btn_Stop.Content = "停止"; }
                else { StopCatch = true; Stop(); btn_Stop.Content = "开启"; }
            };
            btn_export.Click += BtnExportData;
            btn_import.Click += BtnImportData;
            btn_Cbas.Checked += Btn_Cbas_Checked;
            btn_Cbas.Unchecked += Btn_Cbas_Unchecked;
            btn_request.Checked += Btn_request_Checked;
            btn_request.Unchecked += Btn_request_Unchecked;
            btn_push.Checked += Btn_Push_Checked;
            btn_push.Unchecked += Btn_Push_Unchecked;

            DockPanel sendPanel = new DockPanel { LastChildFill = false };
            sendPanel.AddChild(SendBtnV3, Dock.Right);
            //V2协议
            sendPanel.AddChild(SendBtnV2, Dock.Right);
            SendBtnV2.Click += SendBtnV2_ClickAsync;
            SendBtnV3.Click += SendBtnV3_ClickAsync;

            // The filter logic recognises the first four entries by their exact text. Every later
            // entry has the form "RequestID=Remarks" and matches requests whose
            // "RequestId=MarkName" text is contained in it.
            ComboBoxItem all = new ComboBoxItem { Content = "全部" };
            ComboBoxItem request = new ComboBoxItem { Content = "请求" };
            ComboBoxItem push = new ComboBoxItem { Content = "推送" };
            ComboBoxItem V3 = new ComboBoxItem { Content = "V3协议" };
            all.SetForegroundKey(BrushKeys.DataFieldValue);
            request.SetForegroundKey(BrushKeys.DataFieldValue);
            push.SetForegroundKey(BrushKeys.DataFieldValue);

            FilterBox.Items.Add(all);
            FilterBox.Items.Add(request);
            FilterBox.Items.Add(push);
            FilterBox.Items.Add(V3);
            foreach (var v2 in Constants.RequestTypeV2Dictionary)
            {
                // Request types whose remark is "待废弃" get no filter entry.
                if (v2.Key.Info.Remarks == "待废弃") continue;
                ComboBoxItem v2Item = new ComboBoxItem { Content = $"{v2.Key.RequestID}={v2.Key.Info.Remarks}" };
                FilterBox.Items.Add(v2Item);
            }
            // The initial selection is set before the handler is attached, so building the page
            // does not run the filter.
            FilterBox.SelectedIndex = 0;
            FilterBox.SelectionChanged += FilterBox_SelectionChanged;


            DockPanel LeftPanle = new DockPanel();
            LeftPanle.AddChild(PackageGrid);//添加左侧数据table
            LeftPanle.AddChild(L_ScrollBar, Dock.Right);//添加滚动条
            // The preview wheel event on the panel drives the custom scroll bar, because the
            // grid's own scroll bar is hidden and it only holds the visible rows.
            LeftPanle.PreviewMouseWheel += LeftPanle_PreviewMouseWheel;

            //下面2部分放在右侧
            DockPanel requestPanel = new DockPanel { LastChildFill = true };
            requestPanel.SetBackgroundKey(BrushKeys.F3);
            //请求
            requestPanel.AddChild(RequestStringTextBox, Dock.Top);
            requestPanel.AddChild(sendPanel, Dock.Top);
            //回应
            requestPanel.AddChild(ResponseTab, Dock.Top);

            DockPanel TopFlowPanel = new DockPanel() { LastChildFill = false, Margin = new Thickness(0, 5, 0, 5) };
            TopFlowPanel.SetBackgroundKey(BrushKeys.F3);

            TextBlock FlowText = new TextBlock() { Text = "请求流量统计:", Margin = new Thickness(10, 0, 0, 0) }, PushText = new TextBlock { Text = "推送流量统计:", Margin = new Thickness(10, 0, 0, 0) };
            FlowText.SetForegroundKey(BrushKeys.C2);
            PushText.SetForegroundKey(BrushKeys.C2);

            TopFlowPanel.AddChild(FlowText, Dock.Left);
            TopFlowPanel.AddChild(ReqFlowText, Dock.Left);

            TopFlowPanel.AddChild(PushText, Dock.Left);
            TopFlowPanel.AddChild(PushFlowText, Dock.Left);

            //组合
            DockPanel content = new DockPanel();
            // DockPanel gives full width to children docked earlier, so the toolbar and the flow
            // bar span the page. The request panel is the last child and fills whatever space
            // remains.
            content.AddChild(buttonPanel, Dock.Top);
            content.AddChild(TopFlowPanel, Dock.Bottom);
            content.AddChild(LeftPanle, Dock.Left);
            content.AddChild(requestPanel, Dock.Right);
            content.SetResourceReference(BackgroundProperty, BrushKeys.F3);

            // Must run before the page can be sized: it adds the table columns that SizeChanged
            // later fills with rows.
            this.InitDataGrid();
            Content = content;
        }
        ~NetWorkPage()
        {
            PackageTable.Dispose();
        }
        /// <summary>
        /// Returns a copy of the table in which Field_1 is a string column holding formatted dates.
        /// The caller must make sure Field_1 exists. Each value must convert to Int64; a DBNull or
        /// non-numeric cell makes Convert.ToInt64 throw.
        /// </summary>
        DataTable UpdateDataTable(DataTable dataTable)
        {
            // Clone copies the schema without rows; changing a column's DataType is only allowed
            // while the column has no data, so the type switch has to happen before any row is
            // imported.
            DataTable tempDataTable = dataTable.Clone();
            tempDataTable.Columns["Field_1"].DataType = typeof(String);
            tempDataTable.Columns["Field_1"].ReadOnly = false;
            var index = tempDataTable.Columns.IndexOf(tempDataTable.Columns["Field_1"]);
            foreach (DataRow row in dataTable.Rows)
            {
                // ImportRow copies each row into the string-typed column, so the numeric timestamp
                // is stored as its text.
                tempDataTable.ImportRow(row);
            }
            foreach (DataRow row in tempDataTable.Rows)
            {
                // The stored text is parsed back to a Unix timestamp and replaced with a
                // "yyyy/MM/dd HH:mm:ss" string.
                long timestamp = Convert.ToInt64(row[index]);
                string time = timestamp.UnixTimeStampToDateTime().ToString("yyyy/MM/dd HH:mm:ss");

                row.BeginEdit();
                row[index] = time;
                row.EndEdit();
            }
            return tempDataTable;
        }

        /// <summary>
        /// Only reacts when the tab becomes visible. It rebuilds the time-converted table for the
        /// package at CurrentSelectedIndex in the active list, and clears the grid when there is no
        /// response or no Field_1 column.
        /// </summary>
        private void TimerTagVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            bool isVisible = (bool)args.NewValue;
            if (isVisible)
            {
                var index = this.CurrentSelectedIndex;
                if (index == -1)
                {
                    return;
                }
                NetworkPackage package;
                DataTable dataTable;

                lock (this._sync)
                {
                    var packs = IsFilterCombox ? FilterPackages : Packages;
                    // An index left over from a longer list (for example after a filter change) is
                    // ignored instead of indexing past the end.
                    if (index >= packs.Count) return;
                    package = packs[index];
                }
                if (package.Response is null)
                {
                    this.responseTimeTableDataGrid.ItemsSource = null;
                }
                else
                {
                    // Copy gives a separate table, so converting and renaming columns below cannot
                    // change the table the response returned.
                    dataTable = package.Response.AsMergedSingleDataTable().Copy();
                    if (dataTable.Columns.Contains("Field_1"))
                    {
                        dataTable = UpdateDataTable(dataTable);
                        foreach (DataColumn column in dataTable.Columns)
                        {
                            // Columns are renamed to their captions so the grid's generated
                            // headers show the caption text.
                            column.ColumnName = column.Caption;
                        }
                        this.responseTimeTableDataGrid.ItemsSource = dataTable.DefaultView;
                    }
                    else
                    {
                        this.responseTimeTableDataGrid.ItemsSource = null;
                    }
                }
            }
        }

        private void Btn_Cbas_Unchecked(object sender, RoutedEventArgs e)
        {
            CbasData.IsSendRightNow = false;
        }

        private void Btn_Cbas_Checked(object sender, RoutedEventArgs e)
        {
            CbasData.IsSendRightNow = true;
        }

        /// <summary>
        /// Rebuilds FilterPackages from the full list under the lock. "请求" keeps packages with a
        /// request, "推送" those without one, and "V3协议" those whose response is a DataResponseV3.
        /// Any other entry "A=B" keeps requests whose RequestId is A and MarkName is B. The view
        /// then jumps to the newest match.
        /// </summary>
        private void FilterBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem cbi = ((e.Source as ComboBox).SelectedValue as ComboBoxItem);
            filterString = cbi.Content.ToString();

            lock (_sync)
            {
                FilterPackages.Clear();
                // Index 0 ("全部") turns filtering off; the scroll range goes back to the full list.
                if (FilterBox.SelectedIndex == 0)
                {
                    IsFilterCombox = false;
                    filterString = string.Empty;
                    L_Manger.maximum = Packages.Count;
                }
                else
                {
                    foreach (var item in Packages)
                    {
                        //处理V3数据包
                        if (filterString == "V3协议" && item.Response != null && item.Response is DataResponseV3)
                        {
                            FilterPackages.Add(item);
                        }
                        if (filterString == "请求" && item.Request != null)
                        {
                            FilterPackages.Add(item);
                        }
                        else if (filterString == "推送" && item.Request == null)
                        {
                            FilterPackages.Add(item);
                        }
                        else if (item.Request != null && filterString.Contains($"{item.RequestId}={item.MarkName}"))
                        {
                            FilterPackages.Add(item);
                        }
                    }
                    IsFilterCombox = true;
                    // The scroll range follows the filtered count, so the window can only reach
                    // matching packets.
                    L_Manger.maximum = FilterPackages.Count;
                }
                if (this.FirstIndex == this.L_Manger.maximum)
                {
                    this.FirstIndex = (int)this.L_Manger.maximum;
                }
                // Moving the value to maximum asks for the newest packets. The FirstIndex setter
                // clamps a start of maximum to count - ViewRowCount, so the last full page is
                // shown.
                L_Manger.value = L_Manger.maximum;
            }
        }

        /// <summary>
        /// Sends the text box contents unchanged as a V2 request. If capture is running, the
        /// request shows up in the grid through HandleRequested.
        /// </summary>
        private async void SendBtnV2_ClickAsync(object sender, RoutedEventArgs e)
        {
            await NewProtocol.DataCenter.RequestV2(RequestStringTextBox.Text);
        }

        private async void SendBtnV3_ClickAsync(object sender, RoutedEventArgs e)
        {
            // A multi-line TextBox with AcceptsReturn produces CRLF line breaks; the V3 request is
            // sent with bare LF instead.
            var reqstr = RequestStringTextBox.Text.Replace("\r\n", "\n");
            await NewProtocol.DataCenter.RequestV3(reqstr);
        }

        /// <summary>
        /// The flags are inverted from the check boxes: unchecked means "drop new packets of this
        /// kind".
        /// </summary>
        private void Btn_request_Unchecked(object sender, RoutedEventArgs e)
        {
            IsFilterRequest = true;
        }

        private void Btn_request_Checked(object sender, RoutedEventArgs e)
        {
            IsFilterRequest = false;
        }

        private void Btn_Push_Unchecked(object sender, RoutedEventArgs e)
        {
            IsFilterPush = true;
        }

        private void Btn_Push_Checked(object sender, RoutedEventArgs e)
        {
            IsFilterPush = false;
        }
        /// <summary>
        /// Each wheel notch moves the window three packages: up (positive delta) moves toward older
        /// ones, down toward newer ones. The event is left unhandled when the manager reports value
        /// at actual_maximum; otherwise it is marked handled.
        /// </summary>
        private void LeftPanle_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta > 0)
            {
                this.L_Manger.prior(3);
            }
            else if (e.Delta < 0)
            {
                this.L_Manger.next(3);
            }
            if (this.L_Manger.value == this.L_Manger.actual_maximum) return;
            e.Handled = true;
        }
        /// <summary>
        /// Every column is created with DataColumns.Add(name), so all cells are strings. The
        /// hidden-from-logic "Index" column stores each row's position in the active list and links
        /// a grid row back to its package.
        /// </summary>
        private void InitDataGrid()
        {


            PackageTable.Columns.Add("ID");
            PackageTable.Columns.Add("类型");
            PackageTable.Columns.Add("业务");
            PackageTable.Columns.Add("状态");
            PackageTable.Columns.Add("结构");
            PackageTable.Columns.Add("大小");
            PackageTable.Columns.Add("回包时长");


            PackageTable.Columns.Add("Index");

            // Each generated column gets a fixed width and alignment chosen by its name. The
            // header height is fixed at 23, which is the same header height
            // PackageGrid_SizeChanged subtracts.
            PackageGrid.AutoGeneratingColumn += (sender, e) =>
            {
                DataGridColumnHeader header = new DataGridColumnHeader()
                {
                    Content = e.PropertyName,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    Height = 23
                };
                var _column = new DataGridTextColumn
                {
                    Binding = new Binding(e.PropertyName),
                    Header = header
                };
                var _style = new Style(typeof(System.Windows.Controls.TextBlock));
                _style.Setters.Add(new Setter(System.Windows.Controls.TextBlock.PaddingProperty, new Thickness(6, 2, 6, 2)));
                switch (e.PropertyName)
                {
                    case "ID":
                        _column.Width = 50;
                        _style.Setters.Add(new Setter(System.Windows.Controls.TextBlock.TextAlignmentProperty, TextAlignment.Left));
                        break;
                    case "类型":
                        _column.Width = 50;
                        _style.Setters.Add(new Setter(System.Windows.Controls.TextBlock.TextAlignmentProperty, TextAlignment.Center));
                        break;
                    case "业务":
                        _column.Width = 120;
                        _style.Setters.Add(new Setter(System.Windows.Controls.TextBlock.TextAlignmentProperty, TextAlignment.Left));
                        break;
                    case "状态":
                        _column.Width = 55;
                        _style.Setters.Add(new Setter(System.Windows.Controls.TextBlock.TextAlignmentProperty, TextAlignment.Center));
                        break;
                    case "结构":
                        _column.Width = 60;
                        _style.Setters.Add(new Setter(System.Windows.Controls.TextBlock.TextAlignmentProperty, TextAlignment.Center));
                        break;
                    case "大小":
                        _column.Width = 60;
                        _style.Setters.Add(new Setter(System.Windows.Controls.TextBlock.TextAlignmentProperty, TextAlignment.Right));
                        break;
                    case "回包时长":
                        _column.Width = 65;
                        _style.Setters.Add(new Setter(System.Windows.Controls.TextBlock.TextAlignmentProperty, TextAlignment.Right));
                        break;
                    case "Index":
                        // The Index column is shown like the others.
                        _column.Visibility = Visibility.Visible;
                        _style.Setters.Add(new Setter(System.Windows.Controls.TextBlock.TextAlignmentProperty, TextAlignment.Right));
                        break;
                    default:
                        break;
                }
                _column.ElementStyle = _style;
                e.Column = _column;

            };
            //datagrid必要设置
            PackageGrid.CanUserSortColumns = false;//禁止自动排序功能
            PackageGrid.IsReadOnly = true; //设置为只读模式
            // The grid only ever holds the visible rows, so its own scroll bar would be
            // meaningless; L_ScrollBar scrolls the whole list instead.
            PackageGrid.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;//去除滚动条
            PackageGrid.ItemsSource = PackageTable.DefaultView;//设置数据源
            PackageGrid.SizeChanged += PackageGrid_SizeChanged;//size发生改变触发

            PackageGrid.SelectionMode = DataGridSelectionMode.Single;//设置单选
            // Selection changes flow into UpdateSelectIndex, which refreshes the detail panels
            // only when the selected package changes.
            PackageGrid.SelectionChanged += (object sender, SelectionChangedEventArgs args) => this.UpdateSelectIndex();

            PackageGrid.PreviewKeyDownAction += PackageGrid_PreviewKeyDownAction;//上下键功能
            //ScrollBar
            this.L_ScrollBar.DataContext = this.L_Manger;
            this.L_ScrollBar.Orientation = Orientation.Vertical;
            this.L_ScrollBar.SmallChange = 1;
            Binding _scroll_bar = new Binding("visibility");
            this.L_ScrollBar.SetBinding(UIElement.VisibilityProperty, _scroll_bar);
            _scroll_bar = new Binding("value") { Mode = BindingMode.TwoWay };
            this.L_ScrollBar.SetBinding(RangeBase.ValueProperty, _scroll_bar);
            _scroll_bar = new Binding("viewport_size");
            this.L_ScrollBar.SetBinding(System.Windows.Controls.Primitives.ScrollBar.ViewportSizeProperty, _scroll_bar);
            _scroll_bar = new Binding("maximum");
            this.L_ScrollBar.SetBinding(RangeBase.MaximumProperty, _scroll_bar);
            // Any new scroll value becomes the window start; the cast truncates a fractional thumb
            // position, and the FirstIndex setter clamps it.
            this.L_ScrollBar.ValueChanged += (object sender, RoutedPropertyChangedEventArgs<double> e) =>
            {
                this.FirstIndex = (int)e.NewValue;
            };
        }

        /// <summary>
        /// Up on the top row or Down on the bottom row scrolls the window by one package instead of
        /// leaving the grid. The handler then re-reads the selection, because the same grid row now
        /// holds a different package. Any other key uses normal grid navigation.
        /// </summary>
        private void PackageGrid_PreviewKeyDownAction(HotkeyEnum hotkeyEnum, object o, KeyEventArgs e)
        {
            //点击上或者下可实现一帧一帧的滚动
            if (e.Key == Key.Up)
            {
                if (PackageGrid.SelectedIndex == 0)
                {
                    this.L_Manger.prior(1);
                    this.UpdateSelectIndex();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Down)
            {
                if (PackageGrid.SelectedIndex == this.ViewRowCount - 1)
                {
                    this.L_Manger.next(1);
                    this.UpdateSelectIndex();
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// Works out how many rows fit and resizes the row pool to match. For example, a height of
        /// 300 with 23-pixel rows gives (300 - 23) / 23 = 12.04, so 12 rows. A height under 23
        /// gives 0 rows. The window is then repainted at the current scroll value.
        /// </summary>
        private void PackageGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            double _total_height = e.NewSize.Height - 23;
            double _row_height = 23;
            // When a row has already been realised, its actual height replaces the 23-pixel
            // default.
            DataGridRow _data_grid_row = this.GetFirstVisualChild<DataGridRow>();
            if (_data_grid_row != null)
            {
                _row_height = _data_grid_row.ActualHeight;
            }
            ViewRowCount = (int)(_total_height / _row_height);
            if (PackageTable.Rows.Count < ViewRowCount)
            {
                while (PackageTable.Rows.Count < ViewRowCount)
                    PackageTable.Rows.Add();
            }
            else if (PackageTable.Rows.Count > ViewRowCount)
            {
                while (PackageTable.Rows.Count > ViewRowCount)
                    PackageTable.Rows.RemoveAt(PackageTable.Rows.Count - 1);
            }
            // The viewport size is kept equal to the row count so the scroll bar thumb reflects
            // the share of the list on screen.
            this.L_Manger.viewport_size = ViewRowCount;
            this.FirstIndex = (int)this.L_Manger.value;
        }

        /// <summary>
        /// Setting this clamps the value to the range 0 to count - ViewRowCount of the active list
        /// and repaints every row. With 100 packages and 12 rows, 95 becomes 88. With 5 packages
        /// the upper bound is -7, so the start becomes 0. Assigning the same value again is a way
        /// to force a repaint.
        /// </summary>
        int FirstIndex
        {
            get { return _FirstIndex; }
            set
            {
                lock (_sync)
                {
                    _FirstIndex = IsFilterCombox ? Math.Max(0, Math.Min(value, FilterPackages.Count - ViewRowCount)) : Math.Max(0, Math.Min(value, Packages.Count - ViewRowCount));
                    this.ShowDataToView(_FirstIndex, IsFilterCombox ? FilterPackages : Packages);
                }
            }
        }
        /// <summary>
        /// Maps the selected grid row to a package through its "Index" cell. Blank filler rows hold
        /// "", which fails TryParse, so selecting them does nothing. Re-selecting the same package
        /// also does nothing, which avoids rebuilding the detail tables.
        /// </summary>
        private void UpdateSelectIndex()
        {
            if (PackageGrid.SelectedIndex < 0) return;
            DataRowView dataRow = PackageGrid.SelectedItem as DataRowView;
            int idx = -1;
            if (!int.TryParse(dataRow["Index"].ToString(), out idx)) return;
            if (idx == -1 || idx == CurrentSelectedIndex) return;
            CurrentSelectedIndex = idx;
            UpdateDetailView(CurrentSelectedIndex);
        }
        /// <summary>
        /// Fills both detail panels from one package. For a request, it shows RequestString
        /// followed by any JsonString. For a push, it shows "空包" if the response is bad, otherwise
        /// the push key. The response side is decoded by type. Finally it selects the table tab for
        /// "表结构" data and the XML tab otherwise.
        /// </summary>
        private void UpdateDetailView(NetworkPackage pack)
        {
            if (pack.Request != null)
            {
                RequestStringTextBox.Text = pack.Request.RequestString;
                if (!String.IsNullOrEmpty(pack.Request.JsonString))
                {
                    RequestStringTextBox.Text += pack.Request.JsonString;
                }
            }
            else
            {
                // This branch is only reached for push packages, which always carry a response.
                if (pack.Response.IsBad)
                {
                    RequestStringTextBox.Text = "空包";
                }
                else
                {
                    RequestStringTextBox.Text = pack.Response.PushKey.SharedKey;
                }
            }
            if (pack.Response != null)
            {
                if (pack.Response.IsBad)
                {
                    this.ResponseTableDataGrid.ItemsSource = null;
                    ResponseXmlTextBox.Text = "空包，解析失败！";
                }
                else if (pack.Response is DataResponseV3)
                {
                    var str = (pack.Response as DataResponseV3).AsString();
                    var readingv3 = pack.Response as DataResponseV3;
                    // Only responses whose string form is longer than 4 characters are tabulated;
                    // shorter ones leave the table empty.
                    if (!string.IsNullOrEmpty(str) && str.Length > 4)
                    {
                        var typeDicList = readingv3.AsSecurityDicForBigTrade(0);

                        // The table has one code row per security followed by one row per field
                        // dictionary, with the code column blank. For a code "A" with two
                        // dictionaries {x, y}, the rows are [A, , ], [ , x1, y1], [ , x2, y2].
                        DataTable dtSecurity = new DataTable();
                        var codeColumn = new DataColumn("code", typeof(string)) { ReadOnly = true, ColumnMapping = MappingType.Attribute };
                        dtSecurity.Columns.Add(codeColumn);
                        bool columnsAdded = false;
                        foreach (var item in typeDicList)
                        {
                            string code = item.Key;
                            var fdList = item.Value;

                            var row = dtSecurity.NewRow();
                            row[0] = code;
                            dtSecurity.Rows.Add(row);

                            foreach (var fd in fdList)
                            {
                                row = dtSecurity.NewRow();
                                int index = 1;
                                foreach (var fdItem in fd)
                                {
                                    // Columns are created from the keys of the very first
                                    // dictionary only. Every later dictionary is expected to have
                                    // the same keys in the same order, because values are placed
                                    // by position rather than by name.
                                    if (!columnsAdded)
                                    {
                                        var dc = new DataColumn($"{fdItem.Key}", typeof(string)) { ReadOnly = true, ColumnMapping = MappingType.Attribute };
                                        dtSecurity.Columns.Add(dc);
                                    }
                                    row[index] = fdItem.Value;
                                    index++;
                                }
                                columnsAdded = true;
                                dtSecurity.Rows.Add(row);
                            }
                        }

                        this.ResponseTableDataGrid.ItemsSource = dtSecurity.DefaultView;
                    }
                    else
                    {
                        this.ResponseTableDataGrid.ItemsSource = null;
                    }

                    // The XML view is filled for any V3 response, whether or not a table was
                    // built.
                    ResponseXmlTextBox.Text = pack.Response.ToXml() ?? "";
                }
                else
                {
                    var responseV2 = pack.Response as DataResponseV2;
                    // Binary V2 responses are not decoded; only a notice is shown in the XML box.
                    if (responseV2 != null && responseV2.IsBinary)
                    {
                        ResponseXmlTextBox.Text = "暂不支持二进制解析";
                    }
                    else
                    {
                        var dataTable = pack.Response.AsMergedSingleDataTable().Copy();
                        foreach (var item in dataTable.Columns)
                        {
                            var column = item as DataColumn;
                            // Columns are renamed to their captions so the table grid shows
                            // caption text as headers.
                            column.ColumnName = column.Caption;
                        }
                        this.ResponseTableDataGrid.ItemsSource = dataTable.DefaultView;
                        ResponseXmlTextBox.Text = pack.Response.ToXml() ?? "";
                    }
                }
            }
            else
            {
                this.ResponseTableDataGrid.ItemsSource = null;
                ResponseXmlTextBox.Text = "";
            }

            if (pack.DataStyle == "表结构") ResponseTab.SelectedIndex = 0;
            else ResponseTab.SelectedIndex = 1;
        }

        /// <summary>
        /// Looks the package up in the active list and renders it while still holding _sync, so
        /// capture handlers wait until the panels are built. Out-of-range indexes are ignored.
        /// </summary>
        private void UpdateDetailView(int index)
        {
            lock (_sync)
            {
                var packs = IsFilterCombox ? FilterPackages : Packages;
                if (index >= packs.Count) return;
                var pack = packs[index];
                UpdateDetailView(pack);
            }
        }

        /// <summary>
        /// Unsubscribes first, so calling Start twice never delivers each event twice.
        /// </summary>
        public void Start()
        {
            Stop();
            NewProtocol.DataCenter.Requested += HandleRequested;
            NewProtocol.DataCenter.Responsed += HandleResponsed;
            NewProtocol.DataCenter.Pushed += HandlePushed;
        }

        public void Stop()
        {
            NewProtocol.DataCenter.Requested -= HandleRequested;
            NewProtocol.DataCenter.Responsed -= HandleResponsed;
            NewProtocol.DataCenter.Pushed -= HandlePushed;
        }

        /// <summary>
        /// Runs when DataCenter raises a request. It appends a new package and also adds it to
        /// FilterPackages when the filter is "请求" or the matching business entry; the push and V3
        /// filters never match requests. GoToBottom is captured before the range grows. For
        /// example, value 50 with maximum 50 means the user is following the newest packets, so
        /// after the range grows to 51 the window moves there on the UI thread. Otherwise nothing
        /// is repainted here.
        /// </summary>
        private void HandleRequested(DataRequest data_request)
        {
            if (IsFilterRequest) return;
            lock (this._sync)
            {
                var NetPack = new NetworkPackage() { Request = data_request };
                this.Packages.Add(NetPack);
                if (IsFilterCombox)
                {
                    if (filterString == "请求")
                    {
                        FilterPackages.Add(NetPack);
                    }
                    else if (filterString.Contains($"{NetPack.RequestId}={NetPack.MarkName}"))
                    {
                        FilterPackages.Add(NetPack);
                    }
                }
                bool GoToBottom = ((int)(this.L_Manger.value) == (int)(this.L_Manger.maximum));
                L_Manger.maximum = IsFilterCombox ? FilterPackages.Count : Packages.Count;
                this.Dispatcher.BeginInvoke(() =>
                {
                    if (GoToBottom)
                    {
                        if (this.FirstIndex == this.L_Manger.maximum)
                        {

                            this.FirstIndex = (int)this.L_Manger.maximum;
                        }
                        this.L_Manger.value = this.L_Manger.maximum;
                    }
                });
            }
        }

        private void HandleResponsed(DataResponse data_response)
        {
            lock (this._sync)
            {
                // The response is matched to its request package by instance ID, with a linear
                // search of the full list. A response with no matching package is dropped. The
                // package object is shared, so a filtered view sees the update too.
                var pack = Packages.Find(item => item.InstanceID == NetworkPackage.GetInstanceID(data_response));
                if (pack != null)
                {
                    pack.Response = data_response;
                    this.Dispatcher.BeginInvoke(() =>
                     {
                         // Adds this package's size to the request flow total on the UI thread,
                         // where the text block lives.
                         var calc = ReqFlowCalc + pack.DataNumberSize;
                         ReqFlowText.Text = NetworkPackage.GetSize(calc);
                         ReqFlowCalc = calc;
                     });


                }
                else return;

                // After a response, the window either follows the newest packets or is repainted
                // in place at the current value, so the status, size and time cells of the
                // answered row update.
                bool GoToBottom = ((int)(this.L_Manger.value) == (int)(this.L_Manger.maximum));
                L_Manger.maximum = IsFilterCombox ? FilterPackages.Count : Packages.Count;
                this.Dispatcher.BeginInvoke(() =>
                {
                    if (GoToBottom)
                    {
                        if (this.FirstIndex == this.L_Manger.maximum)
                        {
                            this.FirstIndex = (int)this.L_Manger.maximum;
                        }
                        this.L_Manger.value = this.L_Manger.maximum;
                    }
                    else
                    {
                        FirstIndex = (int)this.L_Manger.value;
                    }
                });
            }
        }

        /// <summary>
        /// Runs when DataCenter raises a push. It appends a package that has only a response. When
        /// filtered, only "推送" and, for V3 responses, "V3协议" take it. Named business entries never
        /// match pushes. The push flow total and bottom-following logic then run on the UI thread.
        /// </summary>
        private void HandlePushed(DataResponse data_response)
        {
            if (IsFilterPush) return;
            lock (this._sync)
            {
                var pack = new NetworkPackage() { Response = data_response };
                this.Packages.Add(pack);
                if (IsFilterCombox)
                {
                    if (filterString == "推送")
                    {
                        FilterPackages.Add(pack);
                    }
                    else if (filterString == "V3协议" && data_response is DataResponseV3)
                    {
                        FilterPackages.Add(pack);
                    }
                }
                bool GoToBottom = ((int)(this.L_Manger.value) == (int)(this.L_Manger.maximum));
                L_Manger.maximum = IsFilterCombox ? FilterPackages.Count : Packages.Count;
                this.Dispatcher.BeginInvoke(() =>
                {
                    var calc = PushFlowCalc + pack.DataNumberSize;
                    PushFlowText.Text = NetworkPackage.GetSize(calc);
                    PushFlowCalc = calc;
                    if (GoToBottom)
                    {
                        if (this.FirstIndex == this.L_Manger.maximum)
                        {

                            this.FirstIndex = (int)this.L_Manger.maximum;
                        }
                        this.L_Manger.value = this.L_Manger.maximum;
                    }
                });
            }
        }

        /// <summary>
        /// Writes packs[CacheIndex + i] into grid row i for each of the ViewRowCount rows. With
        /// CacheIndex 88, 100 packages and 12 rows, the rows show packages 88 to 99. Rows past the
        /// end of the list are blanked, including Index, which UpdateSelectIndex treats as no
        /// selection. Nothing happens before the first size change has created rows.
        /// </summary>
        private void ShowDataToView(int CacheIndex, List<NetworkPackage> packs)
        {
            if (PackageTable.Rows.Count <= 0) return;
            var PackageRowsCount = packs.Count;
            for (var i = 0; i < ViewRowCount; ++i)
            {
                var dr = PackageTable.Rows[i];
                if (i + CacheIndex < PackageRowsCount)
                {
                    var p = packs[i + CacheIndex];
                    dr["ID"] = p.InstanceID;
                    dr["类型"] = p.Type;
                    dr["业务"] = p.MarkName;
                    dr["状态"] = p.Status;
                    dr["结构"] = p.DataStyle;
                    dr["大小"] = p.DataSize;
                    dr["回包时长"] = p.time;
                    dr["Index"] = (i + CacheIndex).ToString();
                }
                else
                {
                    dr["ID"] = "";
                    dr["类型"] = "";
                    dr["业务"] = "";
                    dr["状态"] = "";
                    dr["结构"] = "";
                    dr["大小"] = "";
                    dr["回包时长"] = "";
                    dr["Index"] = "";
                }
            }
        }

        /// <summary>
        /// Empties both lists, resets the scroll range and selection, blanks every grid row through
        /// the FirstIndex setter, and resets the detail panels and flow counters. It does not
        /// change the capture subscription.
        /// </summary>
        public void Clear()
        {
            lock (_sync)
            {
                Packages.Clear();
                FilterPackages.Clear();
                CurrentSelectedIndex = -1;
                this.L_Manger.maximum = 0;
                this.L_Manger.value = 0;
                FirstIndex = 0;
                RequestStringTextBox.Text = "";
                this.ResponseTableDataGrid.ItemsSource = null;
                this.responseTimeTableDataGrid.ItemsSource = null;
                ResponseXmlTextBox.Text = "";
                ReqFlowCalc = 0.0;
                PushFlowCalc = 0.0;
                ReqFlowText.Text = "--";
                PushFlowText.Text = "--";
            }
        }
        /// <summary>
        /// Exports the selected package into a chosen folder. A request package writes its
        /// RequestString as text to a .rq file, plus the response as a binary .rs file when one
        /// exists. A push package writes only a .rs file named after its push key.
        /// </summary>
        private void BtnExportData(object sender, RoutedEventArgs e)
        {
            if (PackageGrid.SelectedIndex < 0) return;
            DataRowView dataRow = PackageGrid.SelectedItem as DataRowView;
            int idx = -1;
            if (!int.TryParse(dataRow["Index"].ToString(), out idx)) return;
            if (idx == -1) return;
            CurrentSelectedIndex = idx;
            var res = GetNetPackage(CurrentSelectedIndex);

            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog()
            {
                Description = "导出文件夹(会生成俩个文件)"
            };
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (res.Request != null)
                {
                    // File names come from the first 20 characters of the request string. For
                    // example, "abc/def?x" keeps all 9 characters, and splitting on invalid
                    // file-name characters and joining the parts yields "abcdefx.rq".
                    string RqFile = res.Request.RequestString.Substring(0, Math.Min(res.Request.RequestString.Length, 20)) + ".rq";
                    string RsFile = res.Request.RequestString.Substring(0, Math.Min(res.Request.RequestString.Length, 20)) + ".rs";
                    string RqFileAllPath = Path.Combine(dlg.SelectedPath, string.Concat(RqFile.Replace("\n", "").Split(Path.GetInvalidFileNameChars())));
                    string RsFileAllPath = Path.Combine(dlg.SelectedPath, string.Concat(RsFile.Replace("\n", "").Split(Path.GetInvalidFileNameChars())));
                    using (var fs = new FileStream(RqFileAllPath, FileMode.Create))
                    {
                        // The request text is written with Encoding.Default, and import reads it
                        // back with the same setting.
                        using (var sw = new StreamWriter(fs, Encoding.Default))
                        {
                            sw.Write(res.Request.RequestString);
                        }
                    }

                    res.Response?.ExportBinaryPack().WriteToBinaryFile(RsFileAllPath);
                }
                else if (res.Response != null)
                {
                    var exportFile = $"{res.Response.PushKey}.rs";
                    string RsFileAllPath = Path.Combine(dlg.SelectedPath, exportFile.Replace("\n", ""));
                    res.Response.ExportBinaryPack().WriteToBinaryFile(RsFileAllPath);
                }
            }
        }
        /// <summary>
        /// Loads a .rq/.rs pair chosen through either file, finding the partner by swapping the
        /// extension. Each file is read only if it exists. The response is parsed as a V2 binary
        /// pack and linked to the imported request. The result is only shown in the detail panels;
        /// it is never added to the captured lists or the grid.
        /// </summary>
        private void BtnImportData(object sender, RoutedEventArgs e)
        {

            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog
            {
                Title = "导入文件",
                Filter = "请求包|*.rq|应答包|*.rs"
            };
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string RequestFileAllPath = string.Empty;
                string ResponseFileAllPath = string.Empty;
                string currentFileExtension = Path.GetExtension(dlg.FileName);
                if (currentFileExtension == ".rq")
                {
                    RequestFileAllPath = dlg.FileName;
                    ResponseFileAllPath = RequestFileAllPath.Replace(".rq", ".rs");
                }
                else
                {
                    RequestFileAllPath = dlg.FileName.Replace(".rs", ".rq");
                    ResponseFileAllPath = dlg.FileName;
                }
                var pack = new NetworkPackage();
                DataRequestV2 tempRequest = null;
                if (!String.IsNullOrEmpty(RequestFileAllPath) && File.Exists(RequestFileAllPath))
                {
                    using (var fs = new FileStream(RequestFileAllPath, FileMode.Open))
                    {
                        using (var sw = new StreamReader(fs, Encoding.Default))
                        {
                            var requestStr = sw.ReadToEnd();
                            tempRequest = new DataRequestV2() { RequestString = requestStr };
                            pack.Request = tempRequest;
                        }
                    }
                }

                if (!String.IsNullOrEmpty(ResponseFileAllPath) && File.Exists(ResponseFileAllPath))
                {
                    var binary_pack = new BinaryPack();
                    binary_pack.ImportBytes(File.ReadAllBytes(ResponseFileAllPath));
                    var response = new DataResponseV2();
                    response.FromBinaryPack(binary_pack);
                    if (tempRequest != null)
                    {
                        response.Request = tempRequest;
                    }
                    pack.Response = response;
                }

                UpdateDetailView(pack);
            }
        }
        /// <summary>
        /// Returns the package at an index in the active list, or null when the index is past its
        /// end.
        /// </summary>
        private NetworkPackage GetNetPackage(int index)
        {
            lock (_sync)
            {
                var packs = IsFilterCombox ? FilterPackages : Packages;
                if (index >= packs.Count)
                {
                    return null;
                }
                return packs[index];
            }
        }

    }
}
